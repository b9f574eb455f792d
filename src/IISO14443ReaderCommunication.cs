namespace LibLogicalAccess {
using System;

/// <summary>
/// ISO 14443 reader communication, of either type A or type B.
/// </summary>
public interface IISO14443ReaderCommunication {
  IntPtr IISO14443ReaderCommunication_GetInterfaceCPtr();
  void halt();
}

}
