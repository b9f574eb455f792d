namespace LibLogicalAccess.Card {

/// <summary>
/// The key of a Mifare sector that authenticates: key A or key B.
/// </summary>
public enum MifareKeyType {
  KT_KEY_A = 0x60,
  KT_KEY_B = 0x61
}

}
