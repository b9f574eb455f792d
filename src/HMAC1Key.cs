/*
 * Wraps a native HMAC1 key and ties its lifetime to .NET. Each constructor builds the native key,
 * and the Key base gets an upcast pointer to the same object. Dispose releases this class's
 * pointer before the base's. After each native call, a pending native exception is rethrown as a
 * .NET exception.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A key of the HMAC-SHA1 that a reader signs its frames with (10 bytes).
/// </summary>
public class HMAC1Key : Key {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is handed ownership of the upcast pointer whatever cMemoryOwn says; cMemoryOwn
  /// governs only swigCPtr.
  /// </summary>
  internal HMAC1Key(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.HMAC1Key_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(HMAC1Key obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~HMAC1Key() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_HMAC1Key(swigCPtr);
        }
        // Zeroing the handle makes a second Dispose, from the finalizer or a caller, skip the
        // delete.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public HMAC1Key() : this(liblogicalaccess_corePINVOKE.new_HMAC1Key__SWIG_0(), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// str is the key's bytes in hex, spaces between them allowed.
  /// </summary>
  public HMAC1Key(string str) : this(liblogicalaccess_corePINVOKE.new_HMAC1Key__SWIG_1(str), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public HMAC1Key(ByteVector data) : this(liblogicalaccess_corePINVOKE.new_HMAC1Key__SWIG_2(ByteVector.getCPtr(data)), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }
}

}
