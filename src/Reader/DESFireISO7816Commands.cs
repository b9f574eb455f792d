/*
 * Wraps a native DESFire ISO 7816 command set on top of the DESFireCommands wrapper, which holds
 * an upcast pointer to the same object. Dispose frees this class's pointer when owned, then lets
 * the base free its own.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the DESFire commands that go through an ISO 7816 reader, wrapped in ISO 7816 APDUs.
/// </summary>
public class DESFireISO7816Commands : LibLogicalAccess.Card.DESFireCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// cMemoryOwn false means this wrapper only borrows the native object and never deletes it.
  /// </summary>
  internal DESFireISO7816Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.DESFireISO7816Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireISO7816Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireISO7816Commands() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_DESFireISO7816Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

}
