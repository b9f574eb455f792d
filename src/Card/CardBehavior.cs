namespace LibLogicalAccess.Card {

/// <summary>
/// How a storage service acts on the card: the stand-in's services know the default behaviour only.
/// </summary>
public enum CardBehavior {
  CB_DEFAULT = 0x0000
}

}
