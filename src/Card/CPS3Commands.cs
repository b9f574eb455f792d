/*
 * Wraps a native CPS3 command object so it can be passed wherever a Commands is expected. Each of
 * the two public constructors creates and owns a native instance. Dispose releases the derived
 * handle and then the base one.
 */
namespace LibLogicalAccess.Card {

using System;
using System.Runtime.InteropServices;

public class CPS3Commands : Commands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base's upcast pointer is always passed with ownership true; cMemoryOwn only controls
  /// whether Dispose deletes through swigCPtr.
  /// </summary>
  internal CPS3Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.CPS3Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CPS3Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CPS3Commands() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the delete, and the lock serializes callers, so the native
          // object is deleted at most once.
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_CPS3Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public CPS3Commands() : this(liblogicalaccess_cardPINVOKE.new_CPS3Commands__SWIG_0(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public CPS3Commands(string ct) : this(liblogicalaccess_cardPINVOKE.new_CPS3Commands__SWIG_1(ct), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
