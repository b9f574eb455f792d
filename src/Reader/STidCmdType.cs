namespace LibLogicalAccess.Reader {

/// <summary>
/// The kind of an STid STR command: for the reader itself or for a card type.
/// </summary>
public enum STidCmdType {
  STID_CMD_READER = 0,
  STID_CMD_MIFARE_CLASSIC = 1,
  STID_CMD_DESFIRE = 2
}

}
