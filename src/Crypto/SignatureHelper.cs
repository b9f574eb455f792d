/*
 * Wraps a native helper whose single operation, the static verify_sha512, checks a signature over
 * data against a PEM-encoded public key. All three inputs are strings and the result is a bool. An
 * instance is not needed for the check.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class SignatureHelper : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal SignatureHelper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignatureHelper obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignatureHelper() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cryptoPINVOKE.delete_SignatureHelper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// A native error still pending after the call is thrown here as a managed exception, before any
  /// bool is returned.
  /// </summary>
  public static bool verify_sha512(string data, string signature, string pem_pubkey) {
    bool ret = liblogicalaccess_cryptoPINVOKE.SignatureHelper_verify_sha512(data, signature, pem_pubkey);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates a native object owned by this wrapper and freed by Dispose or the finalizer.
  /// </summary>
  public SignatureHelper() : this(liblogicalaccess_cryptoPINVOKE.new_SignatureHelper(), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
