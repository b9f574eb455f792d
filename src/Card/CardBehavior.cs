namespace LibLogicalAccess.Card {

/// <summary>
/// How a storage service may act on the card while it reads or writes (flags).
/// </summary>
public enum CardBehavior {
  CB_DEFAULT = 0
}

}
