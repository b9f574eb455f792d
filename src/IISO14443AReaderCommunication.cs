namespace LibLogicalAccess {
using System;

/// <summary>
/// ISO 14443 type A reader communication: request, answer to select, halt and anticollision.
/// </summary>
public interface IISO14443AReaderCommunication {
  IntPtr IISO14443AReaderCommunication_GetInterfaceCPtr();
  ByteVector requestA();
  ByteVector requestATS();
  void haltA();
  ByteVector anticollisionA();
}

}
