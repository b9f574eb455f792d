namespace LibLogicalAccess.Reader {

/// <summary>
/// The kind of an OSDP biometric template (SIA OSDP osdp_BIOREAD).
/// </summary>
public enum BiometricType {
  BIO_NOT_SPECIFIED = 0,
  BIO_RIGHT_THUMB = 1,
  BIO_RIGHT_INDEX = 2,
  BIO_RIGHT_MIDDLE = 3,
  BIO_RIGHT_RING = 4,
  BIO_RIGHT_LITTLE = 5,
  BIO_LEFT_THUMB = 6,
  BIO_LEFT_INDEX = 7,
  BIO_LEFT_MIDDLE = 8,
  BIO_LEFT_RING = 9,
  BIO_LEFT_LITTLE = 10,
  BIO_RIGHT_IRIS = 11,
  BIO_RIGHT_RETINA = 12,
  BIO_LEFT_IRIS = 13,
  BIO_LEFT_RETINA = 14,
  BIO_FULL_FACE = 15,
  BIO_RIGHT_HAND_GEOMETRY = 16,
  BIO_LEFT_HAND_GEOMETRY = 17
}

}
