/*
 * Exposes the fields of a native structure as read-write properties. No value is kept in managed
 * memory: every get and set crosses into native code through swigCPtr and then rethrows a pending
 * native exception. The class has no base class, so Dispose frees only its own handle. It deletes
 * the structure only when built by the public constructor or with cMemoryOwn true.
 */
namespace LibLogicalAccess.Card {

using System;
using System.Runtime.InteropServices;

public class ChangeKeyDiversification : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set when this wrapper must delete the native structure; the public constructor always sets it.
  /// </summary>
  private bool swigCMemOwn;
  /// <summary>
  /// Used for pointers obtained from native calls; with cMemoryOwn false, Dispose only zeroes the
  /// handle and leaves the structure alive.
  /// </summary>
  internal ChangeKeyDiversification(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ChangeKeyDiversification obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ChangeKeyDiversification() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete so a second Dispose, serialized by the lock, cannot delete
          // the structure twice.
          swigCMemOwn = false;
          liblogicalaccess_cardPINVOKE.delete_ChangeKeyDiversification(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The enum crosses as an int. The getter casts it back without checking, so a native value with
  /// no matching enum member comes back as that raw number.
  /// </summary>
  public NXPKeyDiversificationType divType {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyDiversification_divType_set(swigCPtr, (int)value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      NXPKeyDiversificationType ret = (NXPKeyDiversificationType)liblogicalaccess_cardPINVOKE.ChangeKeyDiversification_divType_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string divInput {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyDiversification_divInput_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Marshal.PtrToStringAnsi copies bytes up to the first zero byte into a new managed string,
      // and returns null for a zero pointer.
      string ret = Marshal.PtrToStringAnsi(liblogicalaccess_cardPINVOKE.ChangeKeyDiversification_divInput_get(swigCPtr));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Set through its own native call; nothing in this class ties it to the length of divInput.
  /// </summary>
  public byte divInputSize {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyDiversification_divInputSize_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ChangeKeyDiversification_divInputSize_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A plain byte field, 0 to 255, with no range check on the managed side.
  /// </summary>
  public byte diversifyCurrent {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyDiversification_diversifyCurrent_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ChangeKeyDiversification_diversifyCurrent_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Read and written independently of diversifyCurrent; the managed code links neither field to
  /// the other.
  /// </summary>
  public byte diversifyNew {
    set {
      liblogicalaccess_cardPINVOKE.ChangeKeyDiversification_diversifyNew_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ChangeKeyDiversification_diversifyNew_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates and owns a new native structure; field values on return are whatever the native
  /// constructor sets.
  /// </summary>
  public ChangeKeyDiversification() : this(liblogicalaccess_cardPINVOKE.new_ChangeKeyDiversification(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
