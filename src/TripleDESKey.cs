/*
 * Wraps a native triple DES key, made empty, from a hex string or from a byte vector; each public
 * constructor creates a native key that this wrapper owns and throws any failure the native
 * constructor left pending. The base Key keeps the upcast pointer, and Dispose frees the derived
 * key when owned before disposing the base.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A two-key triple DES key (16 bytes).
/// </summary>
public class TripleDESKey : Key {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal TripleDESKey(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.TripleDESKey_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TripleDESKey obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TripleDESKey() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_TripleDESKey(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public TripleDESKey() : this(liblogicalaccess_corePINVOKE.new_TripleDESKey__SWIG_0(), true) {
    // Runs after the returned pointer has been wrapped, so a failure is thrown only once both the
    // derived and base handles are set.
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// str is the key's bytes in hex, spaces between them allowed.
  /// </summary>
  public TripleDESKey(string str) : this(liblogicalaccess_corePINVOKE.new_TripleDESKey__SWIG_1(str), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// data is passed through its handle; a null data passes a zero handle.
  /// </summary>
  public TripleDESKey(ByteVector data) : this(liblogicalaccess_corePINVOKE.new_TripleDESKey__SWIG_2(ByteVector.getCPtr(data)), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }
}

}
