namespace LibLogicalAccess.Card {

/// <summary>
/// Which records READ RECORD(S) reads, from the record number in P1 (ISO 7816-4, P2 bits 3-1).
/// </summary>
public enum ISORecords {
  ISO_RECORD_P1 = 0x04,
  ISO_RECORDS_FROM_P1_TO_LAST = 0x05,
  ISO_RECORDS_FROM_LAST_TO_P1 = 0x06
}

}
