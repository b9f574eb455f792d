/*
 * Wraps a native LCD display object for setting messages, whole or per row, clearing the screen,
 * and getting or setting its reader card adapter. Each method forwards swigCPtr to native code and
 * rethrows any pending native exception. Disposal deletes the native object only when this wrapper
 * owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {
public class LCDDisplay : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  /// <summary>
  /// Wraps a pointer that already exists. cMemoryOwn decides whether Dispose deletes it.
  /// </summary>
  internal LCDDisplay(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LCDDisplay obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LCDDisplay() {
    Dispose();
  }

  /// <summary>
  /// The flag is cleared before the delete, and the lock serializes this with the finalizer, so the
  /// object is freed at most once.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_LCDDisplay(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void setMessage(string message) {
    liblogicalaccess_corePINVOKE.LCDDisplay_setMessage__SWIG_0(swigCPtr, message);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// rowid picks the native overload that targets a single row. The one-argument setMessage calls a
  /// different overload.
  /// </summary>
  public virtual void setMessage(byte rowid, string message) {
    liblogicalaccess_corePINVOKE.LCDDisplay_setMessage__SWIG_1(swigCPtr, rowid, message);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void clear() {
    liblogicalaccess_corePINVOKE.LCDDisplay_clear(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public ReaderCardAdapter getReaderCardAdapter() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.LCDDisplay_getReaderCardAdapter(swigCPtr);
    // A non-zero pointer is wrapped as owner, and a zero pointer returns null.
    ReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new ReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setReaderCardAdapter(ReaderCardAdapter adapter) {
    // The adapter is passed by its native handle.
    liblogicalaccess_corePINVOKE.LCDDisplay_setReaderCardAdapter(swigCPtr, ReaderCardAdapter.getCPtr(adapter));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

}

}
