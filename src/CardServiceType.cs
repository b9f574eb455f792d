namespace LibLogicalAccess {

/// <summary>
/// The kinds of card service that a chip offers (Chip.getService). The values cross to the native
/// side as int, in this order.
/// </summary>
public enum CardServiceType {
  CST_ACCESS_CONTROL = 0,
  CST_STORAGE = 1,
  CST_NFC_TAG = 2,
  CST_JSON_DUMP = 3,
  CST_CHALLENGE = 4
}

}
