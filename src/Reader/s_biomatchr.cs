/*
 * Exposes the fields of a native record as properties; each get or set reads or writes the native
 * field directly, so no value is cached in managed memory. The wrapper deletes the record on
 * Dispose or finalization only when it owns it. After every field access it rethrows any pending
 * native exception.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class s_biomatchr : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native record; it is cleared before the delete so the
  /// delete happens once.
  /// </summary>
  private bool swigCMemOwnBase;

  internal s_biomatchr(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(s_biomatchr obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~s_biomatchr() {
    Dispose();
  }

  /// <summary>
  /// Locks on this, deletes an owned pointer once and zeroes the handle, so property access after
  /// disposal passes a null pointer to native code.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_readerPINVOKE.delete_s_biomatchr(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public byte readerNumber {
    set {
      liblogicalaccess_readerPINVOKE.s_biomatchr_readerNumber_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_readerPINVOKE.s_biomatchr_readerNumber_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public BiometricStatus status {
    set {
      // Status crosses as an int; the getter casts it back without a range check.
      liblogicalaccess_readerPINVOKE.s_biomatchr_status_set(swigCPtr, (int)value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      BiometricStatus ret = (BiometricStatus)liblogicalaccess_readerPINVOKE.s_biomatchr_status_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A byte field, so values run from 0 to 255; larger numbers cannot be represented here.
  /// </summary>
  public byte score {
    set {
      liblogicalaccess_readerPINVOKE.s_biomatchr_score_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_readerPINVOKE.s_biomatchr_score_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record owned by this wrapper; a native allocation error is rethrown
  /// after the handle is stored.
  /// </summary>
  public s_biomatchr() : this(liblogicalaccess_readerPINVOKE.new_s_biomatchr(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
