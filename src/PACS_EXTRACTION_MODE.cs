namespace LibLogicalAccess {

/// <summary>
/// How AccessControlCardService.getPACSBits gives the PACS bits of a card: as stored on the card
/// (RAW), or trimmed to the bits of the format alone (TRIMMED).
/// </summary>
public enum PACS_EXTRACTION_MODE {
  PEM_RAW = 0,
  PEM_TRIMMED = 1
}

}
