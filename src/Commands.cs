namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of every card commands wrapper: the commands of a card type, sent to the chip through a
/// reader card adapter.
/// </summary>
public class Commands : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal Commands(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Commands() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The adapter that the commands go through; null when none is set.
  /// </summary>
  public virtual ReaderCardAdapter getReaderCardAdapter() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.Commands_getReaderCardAdapter(swigCPtr);
    ReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new ReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The chip that the commands talk to; null when it is gone.
  /// </summary>
  public virtual Chip getChip() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.Commands_getChip(swigCPtr);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
