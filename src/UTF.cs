namespace LibLogicalAccess {

/// <summary>
/// The encoding of a text record, as bit 7 of its status byte (NFC Forum Text RTD).
/// </summary>
public enum UTF {
  UTF8 = 0,
  UTF16 = 1
}

}
