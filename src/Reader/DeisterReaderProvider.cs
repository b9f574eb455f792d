/*
 * Wraps a native Deister reader provider over the ReaderProvider wrapper, which keeps its own
 * upcast pointer to the same object.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The provider of the Deister readers, on serial ports.
/// </summary>
public class DeisterReaderProvider : ReaderProvider {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal DeisterReaderProvider(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.DeisterReaderProvider_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null provider yields a zero handle, which the native side receives as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(DeisterReaderProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DeisterReaderProvider() {
    Dispose();
  }

  /// <summary>
  /// Frees the derived pointer only if owned, clears it so repeat calls do nothing, then always
  /// runs ReaderProvider's Dispose.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_DeisterReaderProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

}
