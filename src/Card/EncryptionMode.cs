namespace LibLogicalAccess.Card {

/// <summary>
/// How a DESFire file's data travels: plain, with a MAC, or enciphered (the card's communication
/// settings values).
/// </summary>
public enum EncryptionMode {
  CM_PLAIN = 0x00,
  CM_MAC = 0x01,
  CM_ENCRYPT = 0x03
}

}
