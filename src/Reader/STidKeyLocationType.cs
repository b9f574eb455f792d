namespace LibLogicalAccess.Reader {

/// <summary>
/// Where an STid STR reader takes the key of a DESFire authentication from: the key last loaded
/// in its RAM, or a key of its EEPROM, by index.
/// </summary>
public enum STidKeyLocationType {
  STID_DF_KEYLOC_RAM = 0,
  STID_DF_KEYLOC_INDEXED = 1
}

}
