/*
 * Wraps a native PC/SC card adapter that this wrapper may own. The upcast pointer goes to the base
 * class, which keeps its own handle. Dispose frees the derived native object and then lets the
 * base release that handle.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The reader card adapter of a PC/SC reader unit: it carries APDUs to the card of the reader.
/// </summary>
public class PCSCReaderCardAdapter : LibLogicalAccess.Card.ISO7816ReaderCardAdapter {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal PCSCReaderCardAdapter(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.PCSCReaderCardAdapter_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(PCSCReaderCardAdapter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PCSCReaderCardAdapter() {
    Dispose();
  }

  /// <summary>
  /// The ownership flag is cleared before deleting, so a second call or the finalizer never deletes
  /// the native object again.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_PCSCReaderCardAdapter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

}
