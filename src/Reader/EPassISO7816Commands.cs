/*
 * Wraps a native ePassport command object reached through P/Invoke, so managed callers can
 * construct it, fetch its ISO 7816 command set and release it. Each native call forwards the held
 * handle, then rethrows any exception the native side left pending. Ownership is split: the base
 * class always owns the upcast pointer, while swigCMemOwnDerived decides whether Dispose deletes
 * the derived native object.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class EPassISO7816Commands : LibLogicalAccess.Card.EPassCommands {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose deletes the native object once and clears the flag first, so a repeat call
  /// skips the delete.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal new static HandleRef getCPtr(EPassISO7816Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~EPassISO7816Commands() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_EPassISO7816Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  internal EPassISO7816Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.EPassISO7816Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public EPassISO7816Commands() : this(liblogicalaccess_readerPINVOKE.new_EPassISO7816Commands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public EPassISO7816Commands(string ct) : this(liblogicalaccess_readerPINVOKE.new_EPassISO7816Commands__SWIG_1(ct), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override LibLogicalAccess.Card.ISO7816Commands getISO7816Commands() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.EPassISO7816Commands_getISO7816Commands(swigCPtr);
    // A zero pointer maps to null; otherwise the returned wrapper owns its native object and frees
    // it when disposed.
    LibLogicalAccess.Card.ISO7816Commands ret = (cPtr == IntPtr.Zero) ? null : new LibLogicalAccess.Card.ISO7816Commands(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
