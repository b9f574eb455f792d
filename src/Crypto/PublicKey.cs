/*
 * Wraps a native public key that can be created empty or around an EVP_PKEY handle, with
 * setPublicKey and getPublicKey to swap or read that handle. X509Certificate.getKey returns
 * instances of it, and both certificate classes take it for verify.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class PublicKey : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal PublicKey(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PublicKey obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PublicKey() {
    Dispose();
  }

  /// <summary>
  /// The flag is cleared before the native delete, and the handle is then zeroed, so only the first
  /// call frees anything.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cryptoPINVOKE.delete_PublicKey(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public PublicKey() : this(liblogicalaccess_cryptoPINVOKE.new_PublicKey__SWIG_0(), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The EVP_PKEY handle is passed as a raw pointer, and a null handle becomes a zero pointer
  /// through its getCPtr.
  /// </summary>
  public PublicKey(SWIGTYPE_p_EVP_PKEY key) : this(liblogicalaccess_cryptoPINVOKE.new_PublicKey__SWIG_1(SWIGTYPE_p_EVP_PKEY.getCPtr(key)), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setPublicKey(SWIGTYPE_p_EVP_PKEY key) {
    liblogicalaccess_cryptoPINVOKE.PublicKey_setPublicKey(swigCPtr, SWIGTYPE_p_EVP_PKEY.getCPtr(key));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero native pointer yields null. Otherwise the EVP_PKEY wrapper is created without ownership
  /// and has no Dispose, so nothing is ever freed through it.
  /// </summary>
  public SWIGTYPE_p_EVP_PKEY getPublicKey() {
    IntPtr cPtr = liblogicalaccess_cryptoPINVOKE.PublicKey_getPublicKey(swigCPtr);
    SWIGTYPE_p_EVP_PKEY ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_EVP_PKEY(cPtr, false);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
