namespace LibLogicalAccess {

/// <summary>
/// The kinds of data field.
/// </summary>
public enum DataFieldType {
  DFT_PARITY = 0,
  DFT_NUMBER = 1,
  DFT_BINARY = 2
}

}
