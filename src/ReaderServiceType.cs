namespace LibLogicalAccess {

/// <summary>
/// The kinds of service that a reader unit offers (ReaderUnit.getService). The values cross to the
/// native side as int.
/// </summary>
public enum ReaderServiceType {
  RST_ACCESS_CONTROL = 0
}

}
