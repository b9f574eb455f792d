/*
 * Wraps a native ISO 7816 result checker under the ResultChecker wrapper, which keeps its own
 * upcast pointer to the same object. The public constructor creates and owns a new native checker;
 * Dispose frees it and then the base's pointer.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A result checker of ISO 7816 answers: an answer whose status word is not a success is refused,
/// with the status word's meaning.
/// </summary>
public class ISO7816ResultChecker : ResultChecker {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal ISO7816ResultChecker(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.ISO7816ResultChecker_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISO7816ResultChecker obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO7816ResultChecker() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_ISO7816ResultChecker(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The native object is already wrapped by the time the pending-exception check runs, so if
  /// creation reported an error, the throw leaves a wrapper for the finalizer to release.
  /// </summary>
  public ISO7816ResultChecker() : this(liblogicalaccess_readerPINVOKE.new_ISO7816ResultChecker(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
