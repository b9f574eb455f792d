namespace LibLogicalAccess {

/// <summary>
/// The card number formats; the value crosses to the native library as an int.
/// </summary>
public enum FormatType {
  FT_CUSTOM = 0,
  FT_WIEGAND26 = 1,
  FT_WIEGAND34 = 2,
  FT_WIEGAND34FACILITY = 3,
  FT_WIEGAND35 = 4,
  FT_WIEGAND37 = 5,
  FT_WIEGAND37FACILITY = 6,
  FT_WIEGAND37FACILITY_RIGHTPARITY2 = 7,
  FT_DATACLOCK = 8,
  FT_FASCN200BIT = 9,
  FT_GETRONIK40BIT = 10,
  FT_HIDHONEYWELL40BIT = 11,
  FT_BARIUM_FERRITE_PCSC = 12,
  FT_ASCII = 13,
  FT_RAW = 14
}

}
