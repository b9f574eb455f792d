namespace LibLogicalAccess {
using System;

/// <summary>
/// ISO 15693 (vicinity) reader communication.
/// </summary>
public interface IISO15693ReaderCommunication {
  IntPtr IISO15693ReaderCommunication_GetInterfaceCPtr();
}

}
