/*
 * Wraps a native result checker that inspects a raw response buffer and reports whether an empty
 * result is acceptable. Both methods are virtual, forward to liblogicalaccess_dataPINVOKE, and
 * rethrow any pending native exception.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class ResultChecker : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal ResultChecker(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ResultChecker obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ResultChecker() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_dataPINVOKE.delete_ResultChecker(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The public constructor owns the new native checker, so Dispose deletes it.
  /// </summary>
  public ResultChecker() : this(liblogicalaccess_dataPINVOKE.new_ResultChecker(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// data is a raw pointer that the caller keeps valid for datalen bytes during the call. This
  /// wrapper neither copies nor checks it.
  /// </summary>
  public virtual void CheckResult(IntPtr data, uint datalen) {
    liblogicalaccess_dataPINVOKE.ResultChecker_CheckResult(swigCPtr, data, datalen);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool AllowEmptyResult() {
    bool ret = liblogicalaccess_dataPINVOKE.ResultChecker_AllowEmptyResult(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
