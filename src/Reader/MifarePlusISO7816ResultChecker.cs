/*
 * Wraps a native result checker under ResultChecker; its CheckResult override hands a raw buffer
 * address and a length straight to the native implementation. Creation, ownership and disposal
 * follow the pattern of the sibling wrappers: an owned native object is deleted at most once, and
 * then the base is disposed.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifarePlusISO7816ResultChecker : ResultChecker {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal MifarePlusISO7816ResultChecker(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifarePlusISO7816ResultChecker_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal new static HandleRef getCPtr(MifarePlusISO7816ResultChecker obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusISO7816ResultChecker() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifarePlusISO7816ResultChecker(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifarePlusISO7816ResultChecker() : this(liblogicalaccess_readerPINVOKE.new_MifarePlusISO7816ResultChecker(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// data is an unmanaged address, passed with no copy or bounds check here, so the caller must
  /// keep datalen bytes valid for the whole call. A failure shows up as a pending native exception,
  /// which is rethrown on return.
  /// </summary>
  public override void CheckResult(IntPtr data, uint datalen) {
    liblogicalaccess_readerPINVOKE.MifarePlusISO7816ResultChecker_CheckResult(swigCPtr, data, datalen);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
