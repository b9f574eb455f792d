/*
 * Wraps a native initialization vector built from a byte vector. data() hands back a view into it,
 * so this object must outlive any use of that view. Dispose deletes the native object only when
 * this wrapper owns it.
 */
namespace LibLogicalAccess.Crypto {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The initialization vector of a block cipher mode.
/// </summary>
public class InitializationVector : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal InitializationVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(InitializationVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~InitializationVector() {
    Dispose();
  }

  /// <summary>
  /// After the first call the handle is zero, so any later call deletes nothing native.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cryptoPINVOKE.delete_InitializationVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The native object already exists when the pending-error check runs, so an error recorded
  /// during construction is thrown from this constructor.
  /// </summary>
  public InitializationVector(ByteVector data) : this(liblogicalaccess_cryptoPINVOKE.new_InitializationVector(ByteVector.getCPtr(data)), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned ByteVector is not an owner; keep this vector alive while it is in use.
  /// </summary>
  public ByteVector data() {
    ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.InitializationVector_data(swigCPtr), false);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
