namespace LibLogicalAccess.Card {

/// <summary>
/// The cipher of an ISO authentication on a DESFire EV1 card.
/// </summary>
public enum DESFireISOAlgorithm {
  DF_ALG_BY_CARD = 0x00,
  DF_ALG_2K3DES = 0x02,
  DF_ALG_3K3DES = 0x04,
  DF_ALG_AES = 0x09
}

}
