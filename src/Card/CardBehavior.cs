namespace LibLogicalAccess.Card {

/// <summary>
/// How a storage service goes about a read or a write: the card type's default way.
/// </summary>
public enum CardBehavior {
  CB_DEFAULT = 0
}

}
