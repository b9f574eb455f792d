/*
 * Wraps a native object that offers one AES authentication step for level 1, keyed by an
 * AES128Key, with no managed base class. The constructor creates and owns the native object.
 * AESAuthenticateSL1 passes the key's handle, or a zero handle for null, and returns the native
 * bool. Dispose and the finalizer share one locked path that deletes the object only while it is
 * owned.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifarePlusSpringcardAES_SL1_Auth : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal MifarePlusSpringcardAES_SL1_Auth(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusSpringcardAES_SL1_Auth obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSpringcardAES_SL1_Auth() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_readerPINVOKE.delete_MifarePlusSpringcardAES_SL1_Auth(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// A false return and a thrown exception are separate outcomes; an exception is raised only when
  /// the native side has left one pending.
  /// </summary>
  public bool AESAuthenticateSL1(AES128Key key) {
    bool ret = liblogicalaccess_readerPINVOKE.MifarePlusSpringcardAES_SL1_Auth_AESAuthenticateSL1(swigCPtr, AES128Key.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public MifarePlusSpringcardAES_SL1_Auth() : this(liblogicalaccess_readerPINVOKE.new_MifarePlusSpringcardAES_SL1_Auth(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
