namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Finds the first whole frame of a reader's layout in what a port has received: it takes that
/// frame out of the buffer (with the bytes before it) and leaves the rest; while no whole frame is
/// there, it answers an empty vector and keeps the bytes.
/// </summary>
public class CircularBufferParser : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal CircularBufferParser(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CircularBufferParser obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CircularBufferParser() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_readerPINVOKE.delete_CircularBufferParser(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// circular_buffer is the native buffer of what the port received (a native byte vector).
  /// </summary>
  public virtual ByteVector getValidBuffer(IntPtr circular_buffer) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.CircularBufferParser_getValidBuffer(swigCPtr, circular_buffer), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
