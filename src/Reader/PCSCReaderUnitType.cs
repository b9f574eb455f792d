namespace LibLogicalAccess.Reader {

/// <summary>
/// The PC/SC reader families that this library holds a reader unit or commands class for; DEFAULT
/// is a plain PC/SC reader.
/// </summary>
public enum PCSCReaderUnitType {
  PCSC_RUT_DEFAULT = 0,
  PCSC_RUT_OMNIKEY_XX21 = 1,
  PCSC_RUT_OMNIKEY_XX22 = 2,
  PCSC_RUT_OMNIKEY_XX25 = 3,
  PCSC_RUT_OMNIKEY_XX27 = 4,
  PCSC_RUT_SCM = 5,
  PCSC_RUT_SPRINGCARD = 6,
  PCSC_RUT_ACS_ACR = 7,
  PCSC_RUT_ACS_ACR_1222L = 8
}

}
