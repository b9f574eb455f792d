namespace LibLogicalAccess.Card {

/// <summary>
/// How a key is diversified before a key change: not at all, or after NXP's AN10922 (a CMAC of the
/// diversification input under the key).
/// </summary>
public enum NXPKeyDiversificationType {
  NXP_NO_DIVERSIFICATION = 0,
  NXP_AN10922 = 1
}

}
