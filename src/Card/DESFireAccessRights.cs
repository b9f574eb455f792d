/*
 * Wraps the native access rights of a DESFire file behind a P/Invoke handle. The public
 * constructor creates and owns a native object. Each of the four properties reads or writes its
 * own native field, and afterwards any pending native exception is rethrown. An object initializer
 * can therefore fill all four rights in one expression, as the DESFire example does when it sets
 * every right to key 0.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The access rights of a DESFire file: for reading, writing, both, and changing its settings, the number of the key (0 to 13) that opens it, 14 for free access, 15 for none. A new one is all free.
/// </summary>
public class DESFireAccessRights : IDisposable {
  /// <summary>
  /// Handle to the native access rights; it is reset to zero once the wrapper is disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object; wrappers built around a borrowed pointer
  /// leave it false.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts a native pointer without copying it; cMemoryOwn passes deletion responsibility to this
  /// wrapper.
  /// </summary>
  internal DESFireAccessRights(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper is passed to the native side as a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(DESFireAccessRights obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Lets an undisposed wrapper still free its native object.
  /// </summary>
  ~DESFireAccessRights() {
    Dispose();
  }

  /// <summary>
  /// Ownership is cleared before the delete and the handle is zeroed after it, so a repeated
  /// Dispose deletes nothing.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireAccessRights(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Owns the new native object; any error raised while constructing it is rethrown here.
  /// </summary>
  public DESFireAccessRights() : this(liblogicalaccess_cardPINVOKE.new_DESFireAccessRights(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Every get and set goes straight to the native field; no copy is held on the managed side.
  /// </summary>
  public byte readAccess {
    set {
      liblogicalaccess_cardPINVOKE.DESFireAccessRights_readAccess_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }
    get {
      byte ret = liblogicalaccess_cardPINVOKE.DESFireAccessRights_readAccess_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// Set and read the same way as readAccess.
  /// </summary>
  public byte writeAccess {
    set {
      liblogicalaccess_cardPINVOKE.DESFireAccessRights_writeAccess_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }
    get {
      byte ret = liblogicalaccess_cardPINVOKE.DESFireAccessRights_writeAccess_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// A right that grants both reading and writing, held apart from the two single rights.
  /// </summary>
  public byte readAndWriteAccess {
    set {
      liblogicalaccess_cardPINVOKE.DESFireAccessRights_readAndWriteAccess_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }
    get {
      byte ret = liblogicalaccess_cardPINVOKE.DESFireAccessRights_readAndWriteAccess_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The right to change the file's settings, stored like the others.
  /// </summary>
  public byte changeAccess {
    set {
      liblogicalaccess_cardPINVOKE.DESFireAccessRights_changeAccess_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }
    get {
      byte ret = liblogicalaccess_cardPINVOKE.DESFireAccessRights_changeAccess_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}

}
