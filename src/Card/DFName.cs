/*
 * Holds one native DFName record, with an AID, a file identifier and a DF name string, behind
 * three read-write properties. It has no base class, so its virtual Dispose ends without a base
 * call. The finalizer reaches the same release path.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class DFName : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native record; it is cleared before the delete so
  /// repeated Dispose calls free it once.
  /// </summary>
  private bool swigCMemOwnBase;

  internal DFName(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DFName obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DFName() {
    Dispose();
  }

  /// <summary>
  /// This method zeroes only swigCPtr, so an overriding subclass has to release its own pointer
  /// itself.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_DFName(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Every property read or write calls the native side, so values are never cached here.
  /// </summary>
  public uint AID {
    set {
      liblogicalaccess_cardPINVOKE.DFName_AID_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = liblogicalaccess_cardPINVOKE.DFName_AID_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public ushort FID {
    set {
      liblogicalaccess_cardPINVOKE.DFName_FID_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      ushort ret = liblogicalaccess_cardPINVOKE.DFName_FID_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The string crosses the native boundary on each access; the wrapper keeps no copy.
  /// </summary>
  public string DF_Name {
    set {
      liblogicalaccess_cardPINVOKE.DFName_DF_Name_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = liblogicalaccess_cardPINVOKE.DFName_DF_Name_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates and owns a new native record; a native error recorded during creation is thrown after
  /// the wrapper already holds the pointer.
  /// </summary>
  public DFName() : this(liblogicalaccess_cardPINVOKE.new_DFName(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
