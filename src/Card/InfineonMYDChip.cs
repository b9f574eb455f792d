/*
 * Wraps a native Infineon MYD chip object on top of ISO15693Chip. Dispose unwinds three levels:
 * this one, then ISO15693Chip, then Chip, and each deletes only the pointer it owns.
 * getRootLocationNode is the only override. getGenericCardType, getService, createLocation and
 * getISO15693Commands are inherited from ISO15693Chip and use that level's pointer.
 */
namespace LibLogicalAccess.Card {

public class InfineonMYDChip : ISO15693Chip {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal InfineonMYDChip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.InfineonMYDChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal new static System.Runtime.InteropServices.HandleRef getCPtr(InfineonMYDChip obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~InfineonMYDChip() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_InfineonMYDChip(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates the native object and takes ownership; the pending-exception check runs only after
  /// every wrapper level has stored its pointer.
  /// </summary>
  public InfineonMYDChip() : this(liblogicalaccess_cardPINVOKE.new_InfineonMYDChip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.InfineonMYDChip_getRootLocationNode(swigCPtr);
    // A zero pointer yields null; otherwise the node is wrapped with ownership true.
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
