namespace LibLogicalAccess {
using System;

/// <summary>
/// ISO 14443 type B reader communication: request, halt, attrib and anticollision, with or without
/// an application family identifier.
/// </summary>
public interface IISO14443BReaderCommunication {
  IntPtr IISO14443BReaderCommunication_GetInterfaceCPtr();
  ByteVector requestB(byte afi);
  ByteVector requestB();
  void haltB();
  void attrib();
  ByteVector anticollisionB(byte afi);
  ByteVector anticollisionB();
}

}
