/*
 * Wraps a native symmetric key, built either from a size or from existing bytes in a ByteVector.
 * Its bytes are exposed through data, and the cipher classes pass it to native code through
 * getCPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class SymmetricKey : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal SymmetricKey(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SymmetricKey obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SymmetricKey() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cryptoPINVOKE.delete_SymmetricKey(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The size is unsigned, so a negative length cannot reach the native constructor.
  /// </summary>
  public SymmetricKey(uint size) : this(liblogicalaccess_cryptoPINVOKE.new_SymmetricKey__SWIG_0(size), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null ByteVector arrives at the native constructor as a zero pointer through
  /// ByteVector.getCPtr.
  /// </summary>
  public SymmetricKey(ByteVector data) : this(liblogicalaccess_cryptoPINVOKE.new_SymmetricKey__SWIG_1(ByteVector.getCPtr(data)), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned ByteVector is created without ownership, so disposing it never frees the native
  /// buffer it points to.
  /// </summary>
  public ByteVector data() {
    ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.SymmetricKey_data(swigCPtr), false);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
