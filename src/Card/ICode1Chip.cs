/*
 * Wraps a native ICode1 chip object for managed callers, on top of ISO15693Chip. The constructor
 * passes ISO15693Chip a pointer run through ICode1Chip_SWIGSmartPtrUpcast, always with ownership
 * true. This class keeps the raw pointer and its own ownership flag. Dispose releases this level
 * first and then chains to the base. getRootLocationNode forwards to a native call and rethrows
 * any pending native exception.
 */
namespace LibLogicalAccess.Card {

public class ICode1Chip : ISO15693Chip {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal ICode1Chip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.ICode1Chip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal new static System.Runtime.InteropServices.HandleRef getCPtr(ICode1Chip obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICode1Chip() {
    Dispose();
  }

  /// <summary>
  /// The flag is cleared before the native delete and the handle is zeroed afterwards, so a second
  /// call from the finalizer or the caller does nothing at this level; base.Dispose still runs each
  /// time.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_ICode1Chip(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public ICode1Chip() : this(liblogicalaccess_cardPINVOKE.new_ICode1Chip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.ICode1Chip_getRootLocationNode(swigCPtr);
    // A zero pointer gives null; otherwise the LocationNode is created with ownership true.
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
