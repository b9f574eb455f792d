namespace LibLogicalAccess.Reader {

/// <summary>
/// The cipher of an HID Omnikey reader's secure mode.
/// </summary>
public enum HIDEncryptionMode {
  HID_AES = 0,
  HID_3DES = 1
}

}
