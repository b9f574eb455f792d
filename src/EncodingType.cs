namespace LibLogicalAccess {

/// <summary>
/// The number encodings (data types) and bit orders (data representations).
/// </summary>
public enum EncodingType {
  ET_NOENCODING = 0,
  ET_BIGENDIAN = 1,
  ET_LITTLEENDIAN = 2,
  ET_BINARY = 3,
  ET_BCDNIBBLE = 4,
  ET_BCDBYTE = 5
}

}
