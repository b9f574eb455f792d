namespace LibLogicalAccess.Reader {

/// <summary>
/// A baud rate between an STid STR reader and a DESFire card, in one direction (PPS).
/// </summary>
public enum STidDESFireBaudrate {
  DF_KBPS_106 = 0,
  DF_KBPS_212 = 1,
  DF_KBPS_424 = 2,
  DF_KBPS_848 = 3
}

}
