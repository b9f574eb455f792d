namespace LibLogicalAccess.Reader {

/// <summary>
/// The serial link to an STid STR reader.
/// </summary>
public enum STidCommunicationType {
  STID_RS232 = 0,
  STID_RS485 = 1
}

}
