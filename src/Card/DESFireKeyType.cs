namespace LibLogicalAccess.Card {

/// <summary>
/// The cipher of a DESFire key, valued as the key-type bits of the card's key settings.
/// </summary>
public enum DESFireKeyType {
  DF_KEY_DES = 0x00,
  DF_KEY_3K3DES = 0x40,
  DF_KEY_AES = 0x80
}

}
