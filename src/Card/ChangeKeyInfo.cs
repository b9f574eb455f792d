/*
 * Exposes a native structure of seven byte fields as properties. Each get and set makes one call
 * into native code with swigCPtr and then rethrows any pending native exception. Values are never
 * cached in managed memory, so a read reflects the native field at that moment, including changes
 * made by native code. The class stands alone with no base class, and Dispose frees the structure
 * only if this wrapper owns it.
 */
namespace LibLogicalAccess.Card {

using System;
using System.Runtime.InteropServices;

public class ChangeKeyInfo : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native structure; it is set by the public constructor and
  /// cleared on first release.
  /// </summary>
  private bool swigCMemOwn;
  /// <summary>
  /// Used for pointers from native calls; with cMemoryOwn false the structure outlives this
  /// wrapper.
  /// </summary>
  internal ChangeKeyInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ChangeKeyInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ChangeKeyInfo() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle means the wrapper was already disposed, so the body is skipped and only the
      // finalizer is suppressed.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // The flag was cleared just before, so even if this call throws, a later Dispose will
          // not retry the delete.
          liblogicalaccess_cardPINVOKE.delete_ChangeKeyInfo(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Every field is a single byte, so each setter accepts 0 to 255 with no managed range check.
  /// </summary>
  public byte desfireNumber {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyInfo_desfireNumber_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ChangeKeyInfo_desfireNumber_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Exposed as a byte rather than a bool, so callers pass a number; the managed side does not
  /// restrict it to 0 or 1.
  /// </summary>
  public byte isMasterKey {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyInfo_isMasterKey_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ChangeKeyInfo_isMasterKey_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Forwarded unchanged, like every other field; no managed code reads this value to choose a
  /// path.
  /// </summary>
  public byte oldKeyInvolvement {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyInfo_oldKeyInvolvement_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ChangeKeyInfo_oldKeyInvolvement_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The current and new slot fields each have separate setters, and the managed side neither
  /// compares nor orders them.
  /// </summary>
  public byte currentKeySlotNo {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyInfo_currentKeySlotNo_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ChangeKeyInfo_currentKeySlotNo_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte currentKeySlotV {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyInfo_currentKeySlotV_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ChangeKeyInfo_currentKeySlotV_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Setting the new slot fields does not touch the current ones; each property maps to exactly one
  /// native field.
  /// </summary>
  public byte newKeySlotNo {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyInfo_newKeySlotNo_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ChangeKeyInfo_newKeySlotNo_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte newKeySlotV {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyInfo_newKeySlotV_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ChangeKeyInfo_newKeySlotV_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates and owns a new native structure; field values on return are whatever the native
  /// constructor sets.
  /// </summary>
  public ChangeKeyInfo() : this(liblogicalaccess_cardPINVOKE.new_ChangeKeyInfo(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
