namespace LibLogicalAccess.Card {

/// <summary>
/// The key settings of a DESFire application (or of the card): bits that free listing, creating and deleting, and that allow changes; the high nibble says which key may change the other keys.
/// </summary>
public enum DESFireKeySettings {
  KS_ALLOW_CHANGE_MK = 0x01,
  KS_FREE_LISTING_WITHOUT_MK = 0x02,
  KS_FREE_CREATE_DELETE_WITHOUT_MK = 0x04,
  KS_CONFIGURATION_CHANGEABLE = 0x08,
  KS_DEFAULT = 0x0F,
  KS_CHANGE_KEY_WITH_MK = 0x00,
  KS_CHANGE_KEY_WITH_TARGETED_KEYNO = 0xE0,
  KS_CHANGE_KEY_FROZEN = 0xF0
}

}
