namespace LibLogicalAccess.Card {

/// <summary>
/// What SAMKeyEntrySETAV2Commands.lockUnlock does: unlock the SAM, or lock it, naming the key that
/// may unlock it or not.
/// </summary>
public enum SAMLockUnlock {
  Unlock = 0,
  LockWithoutSpecifyingKey = 1,
  LockWithSpecifyingKey = 2
}

}
