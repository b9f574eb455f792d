namespace LibLogicalAccess.Card {

/// <summary>
/// The type of a SAM key entry's keys; the value is the key type code of the entry's SET.
/// </summary>
public enum SAMKeyType {
  SAM_KEY_DES = 0,
  SAM_KEY_3K3DES = 3,
  SAM_KEY_AES = 4
}

}
