/*
 * Wraps the native storage service for Ultralight C cards, which reads, writes and erases data at
 * a location using access infos. The service is built from a chip. Each operation passes the
 * handles of its location, access infos and data buffer to native code and checks for a pending
 * native exception afterwards. Read results come back as new owning ByteVector wrappers.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
///  Storage Card Service for Mifare Ultralight C.
/// </summary>
public class MifareUltralightCStorageCardService : MifareUltralightStorageCardService {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base gets the upcast pointer with ownership set to true, and cMemoryOwn controls only this
  /// class's delete.
  /// </summary>
  internal MifareUltralightCStorageCardService(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareUltralightCStorageCardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightCStorageCardService obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightCStorageCardService() {
    Dispose();
  }

  /// <summary>
  /// Releases this class's handle first under the lock and then lets the base release its own
  /// handle.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareUltralightCStorageCardService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The chip is passed by handle, and a null chip becomes a zero pointer. The native constructor
  /// runs before the chained constructor, and any error it recorded is thrown only afterwards.
  /// </summary>
  public MifareUltralightCStorageCardService(Chip chip) : this(liblogicalaccess_cardPINVOKE.new_MifareUltralightCStorageCardService(Chip.getCPtr(chip)), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCSType() {
    string ret = liblogicalaccess_cardPINVOKE.MifareUltralightCStorageCardService_getCSType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void erase(Location location, AccessInfo aiToUse) {
    // A null location or a null access info is sent as a zero handle.
    liblogicalaccess_cardPINVOKE.MifareUltralightCStorageCardService_erase(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void writeData(Location location, AccessInfo aiToUse, AccessInfo aiToWrite, ByteVector data, CardBehavior behaviorFlags) {
    // The behavior flags are cast to int. aiToUse and aiToWrite are passed as two separate
    // handles, each zero when null.
    liblogicalaccess_cardPINVOKE.MifareUltralightCStorageCardService_writeData(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse), AccessInfo.getCPtr(aiToWrite), ByteVector.getCPtr(data), (int)behaviorFlags);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector readData(Location location, AccessInfo aiToUse, uint length, CardBehavior behaviorFlags) {
    // The result is wrapped in an owning ByteVector before the pending-exception check. If an
    // exception is then thrown, that wrapper is left unreferenced.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifareUltralightCStorageCardService_readData(swigCPtr, Location.getCPtr(location), AccessInfo.getCPtr(aiToUse), length, (int)behaviorFlags), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
