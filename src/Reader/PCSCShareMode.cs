namespace LibLogicalAccess.Reader {

/// <summary>
/// How a PC/SC connection to a card is shared with other applications; the values are PC/SC's own.
/// </summary>
public enum PCSCShareMode {
  SC_EXCLUSIVE = 1,
  SC_SHARED = 2,
  SC_DIRECT = 3
}

}
