namespace LibLogicalAccess {

/// <summary>
/// Where a key storage keeps its keys.
/// </summary>
public enum KeyStorageType {
  KST_COMPUTER_MEMORY = 0,
  KST_READER_MEMORY = 1,
  KST_SERVER = 2
}

}
