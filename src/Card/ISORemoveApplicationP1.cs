namespace LibLogicalAccess.Card {

/// <summary>
/// P1 of REMOVE APPLICATION (ISO 7816-13): the application's removal as one command.
/// </summary>
public enum ISORemoveApplicationP1 {
  ISO_REMOVE_APPLICATION = 0x00
}

}
