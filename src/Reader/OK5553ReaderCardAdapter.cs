/*
 * Wraps a native OK5553 reader card adapter under the ReaderCardAdapter wrapper, which holds an
 * upcast pointer to the same object. Types are written fully qualified, so the file needs no using
 * directives.
 */
namespace LibLogicalAccess.Reader {

/// <summary>
/// The reader card adapter of OK5553 readers, as their card commands hand it out.
/// </summary>
public class OK5553ReaderCardAdapter : ReaderCardAdapter {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal OK5553ReaderCardAdapter(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.OK5553ReaderCardAdapter_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(OK5553ReaderCardAdapter obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~OK5553ReaderCardAdapter() {
    Dispose();
  }

  /// <summary>
  /// Deletes the native adapter only when owned, zeroes the handle so later calls skip it, and
  /// always hands on to ReaderCardAdapter's Dispose under the same lock.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_OK5553ReaderCardAdapter(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

}
