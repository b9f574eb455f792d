namespace LibLogicalAccess.Reader {

/// <summary>
/// How an STid STR frame is protected: signed with the HMAC key, ciphered with the AES key, or both.
/// </summary>
public enum STidCommunicationMode {
  STID_CM_PLAIN = 0,
  STID_CM_SIGNED = 1,
  STID_CM_CIPHERED = 2,
  STID_CM_CIPHERED_AND_SIGNED = 3
}

}
