namespace LibLogicalAccess.Card {

/// <summary>
/// The secure messaging of a DESFire session: legacy DESFire (4-byte MACs, CRC16), or ISO and AES (CMACs, CRC32).
/// </summary>
public enum CryptoMethod {
  CM_LEGACY = 0x00,
  CM_ISO = 0x01
}

}
