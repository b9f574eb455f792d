/*
 * Exposes native OID encoding as two static methods, one taking the OID as a string and one as a
 * collection of unsigned integers. Each returns the encoded bytes in a ByteVector marked as owning
 * the returned native vector. Instances hold a native handle only so it can be disposed.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class ASN1 : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal ASN1(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ASN1 obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ASN1() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock and the flag cleared before the delete keep the native object from being deleted
    // twice.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_ASN1(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Static, so neither overload uses swigCPtr; no ASN1 instance is needed to encode.
  /// </summary>
  public static ByteVector encode_oid(string oid) {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ASN1_encode_oid__SWIG_0(oid), true);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ByteVector encode_oid(UIntCollection oid) {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ASN1_encode_oid__SWIG_1(UIntCollection.getCPtr(oid)), true);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Constructing allocates a native object that only Dispose or the finalizer releases.
  /// </summary>
  public ASN1() : this(liblogicalaccess_corePINVOKE.new_ASN1(), true) {
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }
}

}
