/*
 * Wraps a native DESFire chip reached through a smart pointer. Its base Chip wrapper is handed the
 * upcast pointer and owns it, while this class keeps its own handle and ownership flag for the
 * derived object. Dispose releases the derived handle first and then the base. The selected
 * application's location is read from the native chip on each call.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the DESFire chips: a chip whose memory is organised in applications and files.
/// </summary>
public class DESFireChip : Chip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base wrapper always owns its upcast smart pointer; only this class's own handle follows
  /// cMemoryOwn.
  /// </summary>
  internal DESFireChip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireChip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireChip() {
    Dispose();
  }

  /// <summary>
  /// Releases this class's handle first, then lets the base release its own.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The location of the selected application.
  /// </summary>
  public virtual DESFireLocation getApplicationLocation() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireChip_getApplicationLocation(swigCPtr);
    // A zero pointer from the native side becomes null; otherwise the caller gets an owning
    // wrapper.
    DESFireLocation ret = (cPtr == IntPtr.Zero) ? null : new DESFireLocation(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
