/*
 * Exposes a native StmLri512Chip through the Chip base class, overriding the generic card type and
 * the root location node with calls into liblogicalaccess_cardPINVOKE. The constructor gives the
 * base class the pointer obtained from StmLri512Chip_SWIGSmartPtrUpcast with ownership set, while
 * this class keeps the original pointer under swigCMemOwnDerived. Dispose frees the derived
 * handle, zeroes it and then runs base.Dispose.
 */
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class StmLri512Chip : Chip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal StmLri512Chip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.StmLri512Chip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(StmLri512Chip obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~StmLri512Chip() {
    Dispose();
  }

  /// <summary>
  /// base.Dispose is called inside the lock even when this wrapper did not own the derived object,
  /// so the base handle is still released.
  /// </summary>
  public override void Dispose()
 {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_StmLri512Chip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public StmLri512Chip() : this(liblogicalaccess_cardPINVOKE.new_StmLri512Chip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.StmLri512Chip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.StmLri512Chip_getRootLocationNode(swigCPtr);
    // Returns null for a zero native pointer. A non-zero pointer is wrapped with ownership, so the
    // caller should dispose the node.
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
