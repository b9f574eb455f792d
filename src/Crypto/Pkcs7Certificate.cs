/*
 * Wraps a native PKCS7 certificate that is created empty or from a string. Its data can be
 * replaced, read back raw, checked against a PublicKey and queried for an expiry date as text.
 * Each method forwards the native pointer and turns a pending native error into a managed
 * exception.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class Pkcs7Certificate : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal Pkcs7Certificate(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle so native calls see a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(Pkcs7Certificate obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Pkcs7Certificate() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cryptoPINVOKE.delete_Pkcs7Certificate(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The native object is created in the chained constructor call, so the pending-exception check
  /// runs only after the wrapper already holds the pointer with ownership.
  /// </summary>
  public Pkcs7Certificate() : this(liblogicalaccess_cryptoPINVOKE.new_Pkcs7Certificate__SWIG_0(), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  public Pkcs7Certificate(string data) : this(liblogicalaccess_cryptoPINVOKE.new_Pkcs7Certificate__SWIG_1(data), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Replaces the certificate content in place on the same native object, so no new wrapper is
  /// created.
  /// </summary>
  public void setData(string data) {
    liblogicalaccess_cryptoPINVOKE.Pkcs7Certificate_setData(swigCPtr, data);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getRawData() {
    string ret = liblogicalaccess_cryptoPINVOKE.Pkcs7Certificate_getRawData(swigCPtr);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The integer comes straight from the native verify and is returned unchanged. A null key
  /// reaches the native side as a zero handle through PublicKey.getCPtr.
  /// </summary>
  public int verify(PublicKey key) {
    int ret = liblogicalaccess_cryptoPINVOKE.Pkcs7Certificate_verify(swigCPtr, PublicKey.getCPtr(key));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The expiry date comes back as a string, not a DateTime, so callers must parse it themselves.
  /// </summary>
  public string getExpiryDate() {
    string ret = liblogicalaccess_cryptoPINVOKE.Pkcs7Certificate_getExpiryDate(swigCPtr);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
