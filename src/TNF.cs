namespace LibLogicalAccess {

/// <summary>
/// The type name format of an NDEF record: the three-bit field of its header, NFC Forum values.
/// </summary>
public enum TNF {
  TNF_EMPTY = 0x00,
  TNF_WELL_KNOWN = 0x01,
  TNF_MIME_MEDIA = 0x02,
  TNF_ABSOLUTE_URI = 0x03,
  TNF_EXTERNAL_TYPE = 0x04,
  TNF_UNKNOWN = 0x05,
  TNF_UNCHANGED = 0x06,
  TNF_RESERVED = 0x07
}

}
