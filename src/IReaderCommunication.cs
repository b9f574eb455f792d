namespace LibLogicalAccess {
using System;

/// <summary>
/// What every reader communication answers: the request and anticollision that find a card, and the
/// selection of a card by its UID. The GetInterfaceCPtr member gives the native interface pointer
/// of the implementing object.
/// </summary>
public interface IReaderCommunication {
  IntPtr IReaderCommunication_GetInterfaceCPtr();
  ByteVector request();
  ByteVector anticollision();
  void selectIso(ByteVector uid);
}

}
