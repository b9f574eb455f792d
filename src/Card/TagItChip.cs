/*
 * Wraps a native TagItChip as an ISO15693Chip, overriding only the root location node query and
 * inheriting the rest from the ISO15693Chip wrapper. The base receives the pointer from
 * TagItChip_SWIGSmartPtrUpcast as an owned handle. This class's Dispose releases its own handle
 * before delegating to base.Dispose.
 */
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class TagItChip : ISO15693Chip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// cMemoryOwn governs only the derived handle; the base side is always constructed as owning.
  /// </summary>
  internal TagItChip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.TagItChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TagItChip obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~TagItChip() {
    Dispose();
  }

  public override void Dispose()
 {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_TagItChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public TagItChip() : this(liblogicalaccess_cardPINVOKE.new_TagItChip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.TagItChip_getRootLocationNode(swigCPtr);
    // Returns null for a zero pointer, otherwise an owning LocationNode wrapper.
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
