namespace LibLogicalAccess.Card {

/// <summary>
/// P1 of APPLICATION MANAGEMENT REQUEST (ISO 7816-13): the request as one command.
/// </summary>
public enum ISOApplicationManagementRequestP1 {
  ISO_APPLICATION_MANAGEMENT_REQUEST = 0x00
}

}
