/*
 * Exposes the Ultralight C command set (authentication, key change, page writes and page locking)
 * as a disposable wrapper over a native commands object. It has no managed base class, so it alone
 * holds the handle and its Dispose makes no base call. Every method forwards to native code and
 * then rethrows any exception the native side left pending.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
///  MifareUltralightC basic commands
/// </summary>
public class MifareUltralightCCommands : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set by whoever creates the wrapper. The chip's getMifareUltralightCCommands passes true, so a
  /// wrapper obtained there deletes the native object when it is disposed.
  /// </summary>
  private bool swigCMemOwnBase;

  internal MifareUltralightCCommands(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightCCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightCCommands() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serializes Dispose from user code and from the finalizer. The zeroed handle and the
    // cleared flag make a repeat call do nothing but suppress finalization.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_MifareUltralightCCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The two authenticate overloads accept either an access info or a key and go to separate native
  /// entry points. Only the key overload is virtual.
  /// </summary>
  public void authenticate(AccessInfo aiToUse) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCCommands_authenticate__SWIG_0(swigCPtr, AccessInfo.getCPtr(aiToUse));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The changeKey overloads split the same way: this one takes an access info and is not virtual.
  /// </summary>
  public void changeKey(AccessInfo aiToWrite) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCCommands_changeKey__SWIG_0(swigCPtr, AccessInfo.getCPtr(aiToWrite));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void changeKey(TripleDESKey key) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCCommands_changeKey__SWIG_1(swigCPtr, TripleDESKey.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The page number is passed as given, with no managed range check.
  /// </summary>
  public virtual void lockPage(int page) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCCommands_lockPage(swigCPtr, page);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void authenticate(TripleDESKey authkey) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCCommands_authenticate__SWIG_1(swigCPtr, TripleDESKey.getCPtr(authkey));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The buffer is passed by handle, and a null ByteVector becomes a zero pointer.
  /// </summary>
  public virtual void writePage(int page, ByteVector buf) {
    liblogicalaccess_cardPINVOKE.MifareUltralightCCommands_writePage(swigCPtr, page, ByteVector.getCPtr(buf));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
