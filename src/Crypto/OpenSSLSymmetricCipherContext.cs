/*
 * Holds a native cipher context created by OpenSSLSymmetricCipher.start and consumed by that
 * class's static update and stop. The class has no operations of its own, only ownership and
 * disposal of the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class OpenSSLSymmetricCipherContext : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal OpenSSLSymmetricCipherContext(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OpenSSLSymmetricCipherContext obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OpenSSLSymmetricCipherContext() {
    Dispose();
  }

  /// <summary>
  /// Clearing the ownership flag before the native delete and then zeroing the handle means
  /// repeated calls, or a finalizer call after an explicit one, free the object at most once.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cryptoPINVOKE.delete_OpenSSLSymmetricCipherContext(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

}

}
