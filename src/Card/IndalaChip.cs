/*
 * Wraps a native Indala chip object directly on Chip, not on ISO15693Chip like the ICode and
 * Infineon MYD wrappers. The constructor gives Chip the upcast pointer with ownership true, and
 * keeps the raw pointer and a separate ownership flag. Dispose frees this level first, then calls
 * Chip.Dispose. getGenericCardType and getRootLocationNode forward to native calls and rethrow any
 * pending native exception.
 */
namespace LibLogicalAccess.Card {

public class IndalaChip : Chip {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal IndalaChip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.IndalaChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal new static System.Runtime.InteropServices.HandleRef getCPtr(IndalaChip obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~IndalaChip() {
    Dispose();
  }

  /// <summary>
  /// Zeroing the handle after the delete makes repeat calls skip the native delete, while
  /// Chip.Dispose is still reached on each call.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_IndalaChip(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public IndalaChip() : this(liblogicalaccess_cardPINVOKE.new_IndalaChip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides Chip's version with the string the native call returns, unchanged.
  /// </summary>
  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.IndalaChip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.IndalaChip_getRootLocationNode(swigCPtr);
    // null when the native call returns a zero pointer, otherwise a LocationNode created with
    // ownership true.
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
