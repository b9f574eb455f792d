namespace LibLogicalAccess.Reader {

/// <summary>
/// The status of an OSDP biometric read or match (SIA OSDP osdp_BIOREADR, osdp_BIOMATCHR).
/// </summary>
public enum BiometricStatus {
  BIO_SUCCESS = 0,
  BIO_TIMEOUT = 1,
  BIO_UNKNOWN_ERROR = 0xFF
}

}
