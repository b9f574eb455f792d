/*
 * Wraps a native initializer object that is reached only through the static GetInstance call. The
 * wrapper holds the object's pointer in a HandleRef and frees it through the native delete when
 * disposed or finalized.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class OpenSSLInitializer : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal OpenSSLInitializer(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer instead of the
  /// wrapper throwing NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(OpenSSLInitializer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OpenSSLInitializer() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cryptoPINVOKE.delete_OpenSSLInitializer(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each call builds a new wrapper that owns the returned pointer. A native error still pending
  /// after the call is rethrown here as a managed exception.
  /// </summary>
  public static OpenSSLInitializer GetInstance() {
    OpenSSLInitializer ret = new OpenSSLInitializer(liblogicalaccess_cryptoPINVOKE.OpenSSLInitializer_GetInstance(), true);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
