/*
 * Holds a native memory area description made of a signed byte address and an unsigned size. Each
 * property access reads or writes the native object directly; nothing is cached in managed fields.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class MemoryData : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set by the public constructor, so only objects created here, or handed over with ownership,
  /// are deleted on Dispose.
  /// </summary>
  private bool swigCMemOwnBase;

  internal MemoryData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MemoryData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MemoryData() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_MemoryData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Every set and get crosses into native code and then checks for a pending native error, so a
  /// failed access throws instead of returning a value.
  /// </summary>
  public int byteAddr {
    set {
      liblogicalaccess_corePINVOKE.MemoryData_byteAddr_set(swigCPtr, value);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = liblogicalaccess_corePINVOKE.MemoryData_byteAddr_get(swigCPtr);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// size is uint while byteAddr is int. For example, 3000000000 fits here but would not fit in
  /// byteAddr.
  /// </summary>
  public uint size {
    set {
      liblogicalaccess_corePINVOKE.MemoryData_size_set(swigCPtr, value);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = liblogicalaccess_corePINVOKE.MemoryData_size_get(swigCPtr);
      if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public MemoryData() : this(liblogicalaccess_corePINVOKE.new_MemoryData(), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

}

}
