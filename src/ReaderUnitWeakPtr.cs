namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A weak reference to a native reader unit: it does not keep the reader unit alive. Made from a
/// reader unit; getReaderUnit gives the reader unit back while it lives.
/// </summary>
public class ReaderUnitWeakPtr : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal ReaderUnitWeakPtr(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ReaderUnitWeakPtr obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ReaderUnitWeakPtr() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_ReaderUnitWeakPtr(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ReaderUnitWeakPtr(ReaderUnit unit) : this(liblogicalaccess_corePINVOKE.new_ReaderUnitWeakPtr(ReaderUnit.getCPtr(unit)), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The reader unit (a new strong reference); null once it is gone.
  /// </summary>
  public ReaderUnit getReaderUnit() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderUnitWeakPtr_getReaderUnit(swigCPtr);
    ReaderUnit ret = liblogicalaccess_corePINVOKE.createReaderUnit(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
