/*
 * Wraps a native ISO 7816 reader card adapter, adding to ReaderCardAdapter only the ownership of
 * its own native pointer, while the base is given the upcast pointer.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the reader card adapters that carry ISO 7816 APDUs to a card.
/// </summary>
public class ISO7816ReaderCardAdapter : ReaderCardAdapter {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from cMemoryOwn; Dispose deletes the native adapter only while this is true, and it clears
  /// the flag first, so the delete happens at most once.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal ISO7816ReaderCardAdapter(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.ISO7816ReaderCardAdapter_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISO7816ReaderCardAdapter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO7816ReaderCardAdapter() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_ISO7816ReaderCardAdapter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

}
