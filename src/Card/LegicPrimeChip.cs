/*
 * Exposes a native chip object as a Chip subclass that adds a card-type name and a root location
 * node. The derived wrapper keeps its own native handle and ownership flag, while the base Chip
 * receives an upcast pointer that it owns itself. Dispose releases the derived native object first
 * and then calls the base Dispose.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class LegicPrimeChip : Chip {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base constructor receives the pointer returned by the upcast call with ownership true, so
  /// Chip is responsible for releasing that pointer separately from cPtr.
  /// </summary>
  internal LegicPrimeChip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.LegicPrimeChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(LegicPrimeChip obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~LegicPrimeChip() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          // The flag is cleared before the delete, so a repeated Dispose cannot delete the derived
          // object again.
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_LegicPrimeChip(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      // The base Dispose runs inside this lock after the derived handle is cleared, and it
      // releases the pointer that Chip holds.
      base.Dispose();
    }
  }

  public LegicPrimeChip() : this(liblogicalaccess_cardPINVOKE.new_LegicPrimeChip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.LegicPrimeChip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.LegicPrimeChip_getRootLocationNode(swigCPtr);
    // A zero native pointer becomes null. Any other pointer is wrapped as an owned LocationNode,
    // so disposing that node releases the native node.
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
