/*
 * Wraps a native MIFARE Plus SL1 4k chip and adds a lookup of its root location node, forwarded to
 * the native chip. Ownership follows the same split as the other chip wrappers: the base gets an
 * upcast pointer, and this class deletes only what it owns.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class MifarePlusSL1_4kChip : MifarePlusSL1Chip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal MifarePlusSL1_4kChip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifarePlusSL1_4kChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusSL1_4kChip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSL1_4kChip() {
    Dispose();
  }
  
  /// <summary>
  /// The lock keeps the finalizer and an explicit call from running this at the same time. The flag
  /// is cleared before the delete and the handle is zeroed, so a second call skips the native
  /// delete.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifarePlusSL1_4kChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifarePlusSL1_4kChip() : this(liblogicalaccess_cardPINVOKE.new_MifarePlusSL1_4kChip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifarePlusSL1_4kChip_getRootLocationNode(swigCPtr);
    // A zero pointer becomes null, not an empty node. Otherwise the new LocationNode owns the
    // native node, so disposing it frees that node.
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

} // MifarePlusSL1_4kChip

} // namespace LibLogicalAccess.Card
