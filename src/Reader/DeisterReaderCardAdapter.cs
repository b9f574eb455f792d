namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The Deister reader's card adapter: a command goes in the reader's frame (STX, its length, the command, a BCC, ETX) and the answer's frame is checked and taken away.
/// </summary>
public class DeisterReaderCardAdapter : ReaderCardAdapter {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal DeisterReaderCardAdapter(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.DeisterReaderCardAdapter_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeisterReaderCardAdapter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DeisterReaderCardAdapter() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_DeisterReaderCardAdapter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

}
