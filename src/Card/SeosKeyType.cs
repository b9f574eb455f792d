namespace LibLogicalAccess.Card {

/// <summary>
/// The cipher of a Seos key.
/// </summary>
public enum SeosKeyType {
  SEOS_KEY_2K3DES = 0,
  SEOS_KEY_AES = 1
}

}
