/*
 * Wraps a native ICode2 chip object on top of ISO15693Chip. This level and the base each hold
 * their own pointer, and ISO15693Chip receives the upcast one. Disposal deletes this level's
 * object only when cMemoryOwn was true, then hands on to ISO15693Chip.Dispose. getRootLocationNode
 * is the only override, and it rethrows any exception the native side left pending.
 */
namespace LibLogicalAccess.Card {

public class ICode2Chip : ISO15693Chip {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal ICode2Chip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.ICode2Chip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal new static System.Runtime.InteropServices.HandleRef getCPtr(ICode2Chip obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICode2Chip() {
    Dispose();
  }

  /// <summary>
  /// The lock serializes an explicit call with the finalizer's call, and SuppressFinalize keeps the
  /// finalizer from repeating the work after an explicit Dispose.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_ICode2Chip(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public ICode2Chip() : this(liblogicalaccess_cardPINVOKE.new_ICode2Chip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.ICode2Chip_getRootLocationNode(swigCPtr);
    // Returns null for a zero pointer rather than a wrapper around nothing.
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
