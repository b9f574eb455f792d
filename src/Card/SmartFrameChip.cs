/*
 * Wraps a native SmartFrameChip as a Chip whose card-type and root-location queries call dedicated
 * native entry points. Two handles coexist: the base Chip receives a separately converted pointer
 * that it is told to own, and this class keeps the original pointer, owning it only when the
 * caller says so. Dispose releases this class's handle first and then calls base.Dispose, so one
 * call cleans up both layers.
 */
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class SmartFrameChip : Chip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is always given ownership true; only swigCMemOwnDerived follows the caller's
  /// cMemoryOwn.
  /// </summary>
  internal SmartFrameChip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.SmartFrameChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SmartFrameChip obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SmartFrameChip() {
    Dispose();
  }

  public override void Dispose()
 {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_SmartFrameChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public SmartFrameChip() : this(liblogicalaccess_cardPINVOKE.new_SmartFrameChip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.SmartFrameChip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.SmartFrameChip_getRootLocationNode(swigCPtr);
    // A zero pointer becomes null. Otherwise the node wrapper owns the returned object and frees
    // it when disposed.
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
