/*
 * Exposes native random-byte generation through two static methods: one returns a single byte and
 * one returns a ByteVector of a requested length. Neither needs an instance, so the wrapper and
 * its constructor are not needed to call them.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class RandomHelper : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal RandomHelper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RandomHelper obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RandomHelper() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cryptoPINVOKE.delete_RandomHelper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static byte byte_() {
    byte ret = liblogicalaccess_cryptoPINVOKE.RandomHelper_byte_();
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned ByteVector owns its native buffer, so disposing it frees the memory. The size is
  /// unsigned, so a negative length cannot be passed.
  /// </summary>
  public static ByteVector bytes(uint size) {
    ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.RandomHelper_bytes(size), true);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Builds a native instance owned by this wrapper, which Dispose or the finalizer then frees.
  /// </summary>
  public RandomHelper() : this(liblogicalaccess_cryptoPINVOKE.new_RandomHelper(), true) {
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
