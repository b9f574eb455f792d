namespace LibLogicalAccess.Card {

/// <summary>
/// Whether a new DESFire EV1 application and its files carry ISO 7816 file identifiers.
/// </summary>
public enum FidSupport {
  FIDS_NO_ISO_FID = 0x00,
  FIDS_ISO_FID = 0x20
}

}
