/*
 * Wraps a native Mifare Plus chip as a Chip and adds a query of its security level. Dispose
 * deletes the native chip when this wrapper owns it, then lets Chip release its upcast handle.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the Mifare Plus chips.
/// </summary>
public class MifarePlusChip : Chip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal MifarePlusChip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifarePlusChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusChip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusChip() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifarePlusChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Returns the native int unchanged, with no check against a set of valid levels; if the native
  /// call left an exception pending, that exception is thrown instead of a result.
  /// </summary>
  public virtual int getSecurityLevel() {
    int ret = liblogicalaccess_cardPINVOKE.MifarePlusChip_getSecurityLevel(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
