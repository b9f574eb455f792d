/*
 * Wraps a native X.509 certificate that is created empty or from a string. Its data can be
 * replaced, read back raw, verified against a PublicKey, queried for an expiry date and asked for
 * its own public key. Every method passes this wrapper's pointer to a matching native function and
 * rethrows any native error pending after the call.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class X509Certificate : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal X509Certificate(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(X509Certificate obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~X509Certificate() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cryptoPINVOKE.delete_X509Certificate(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public X509Certificate() : this(liblogicalaccess_cryptoPINVOKE.new_X509Certificate__SWIG_0(), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The certificate string is handed to the native constructor in the chained call, so a pending
  /// error is checked only after the pointer has been stored with ownership.
  /// </summary>
  public X509Certificate(string data) : this(liblogicalaccess_cryptoPINVOKE.new_X509Certificate__SWIG_1(data), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setData(string data) {
    liblogicalaccess_cryptoPINVOKE.X509Certificate_setData(swigCPtr, data);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getRawData() {
    string ret = liblogicalaccess_cryptoPINVOKE.X509Certificate_getRawData(swigCPtr);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike PublicKey.getPublicKey, the key returned here is wrapped with ownership, so disposing
  /// it frees the native key. A zero pointer becomes null.
  /// </summary>
  public PublicKey getKey() {
    IntPtr cPtr = liblogicalaccess_cryptoPINVOKE.X509Certificate_getKey(swigCPtr);
    PublicKey ret = (cPtr == IntPtr.Zero) ? null : new PublicKey(cPtr, true);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native integer result unchanged. A null key reaches the native side as a zero
  /// pointer through PublicKey.getCPtr.
  /// </summary>
  public int verify(PublicKey key) {
    int ret = liblogicalaccess_cryptoPINVOKE.X509Certificate_verify(swigCPtr, PublicKey.getCPtr(key));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The expiry date is returned as text, so callers must parse it themselves.
  /// </summary>
  public string getExpiryDate() {
    string ret = liblogicalaccess_cryptoPINVOKE.X509Certificate_getExpiryDate(swigCPtr);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
