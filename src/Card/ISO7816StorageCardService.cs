/*
 * Wraps a native ISO 7816 storage card service: StorageCardService gets the upcast pointer, and
 * this level keeps its own pointer and ownership flag for release in Dispose.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Storage service of an ISO 7816 card: data in a transparent file of the card.
/// </summary>
public class ISO7816StorageCardService : StorageCardService {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal ISO7816StorageCardService(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.ISO7816StorageCardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISO7816StorageCardService obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO7816StorageCardService() {
    Dispose();
  }

  /// <summary>
  /// Releases this level first, then base Dispose releases the base's own handle; lock(this) stops
  /// a finalizer and an explicit call from running these steps at the same time.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_ISO7816StorageCardService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

}
