namespace LibLogicalAccess.Card {

/// <summary>
/// How a storage card service goes about a read or a write; flags that a caller may combine.
/// </summary>
public enum CardBehavior {
  CB_DEFAULT = 0x0000
}

}
