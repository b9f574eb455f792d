/*
 * Wraps a native LED and buzzer display with no managed base: it holds one pointer and frees it on
 * Dispose only when it owns it. Each setter passes its flag to the native object and rethrows any
 * exception the native call left pending.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A reader's LEDs and buzzer, switched through the reader's card adapter.
/// </summary>
public class LEDBuzzerDisplay : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  /// <summary>
  /// This constructor wraps an existing native pointer; cMemoryOwn false leaves the native object
  /// to whoever handed it out.
  /// </summary>
  internal LEDBuzzerDisplay(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(LEDBuzzerDisplay obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~LEDBuzzerDisplay() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serializes concurrent Dispose calls, so the delete runs at most once.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_LEDBuzzerDisplay(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void setGreenLed(bool status) {
    liblogicalaccess_corePINVOKE.LEDBuzzerDisplay_setGreenLed(swigCPtr, status);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setRedLed(bool status) {
    liblogicalaccess_corePINVOKE.LEDBuzzerDisplay_setRedLed(swigCPtr, status);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setBuzzer(bool status) {
    liblogicalaccess_corePINVOKE.LEDBuzzerDisplay_setBuzzer(swigCPtr, status);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }
}

}
