/*
 * Wraps a native Topaz chip as a Chip and adds Topaz-specific calls: block count, access info and
 * location creation, card service lookup and a TopazCommands accessor. Every method passes
 * swigCPtr to its own liblogicalaccess_cardPINVOKE entry point, wraps any returned pointer and
 * then rethrows a pending native exception. Ownership of results differs. LocationNode and
 * TopazCommands wrappers own their native objects. Service, access info and location results are
 * wrapped with ownership false by factory calls in the core and data PINVOKE classes.
 */
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class TopazChip : Chip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal TopazChip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.TopazChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TopazChip obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~TopazChip() {
    Dispose();
  }

  public override void Dispose()
 {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_TopazChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public TopazChip() : this(liblogicalaccess_cardPINVOKE.new_TopazChip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.TopazChip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override LocationNode getRootLocationNode() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.TopazChip_getRootLocationNode(swigCPtr);
    LocationNode ret = (cPtr == global::System.IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CardService getService(CardServiceType serviceType) {
    // The enum is cast to int for the native call, so its numeric values must line up with what
    // the native side expects.
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.TopazChip_getService(swigCPtr, (int)serviceType);
    // The result is wrapped by liblogicalaccess_corePINVOKE.createCardService with ownership
    // false.
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ushort getNbBlocks(bool checkOnCard) {
    // checkOnCard is passed as is. The two overloads call separate native entry points. The count
    // comes back as an unsigned 16-bit value, 0 to 65535.
    ushort ret = liblogicalaccess_cardPINVOKE.TopazChip_getNbBlocks__SWIG_0(swigCPtr, checkOnCard);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ushort getNbBlocks() {
    ushort ret = liblogicalaccess_cardPINVOKE.TopazChip_getNbBlocks__SWIG_1(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override AccessInfo createAccessInfo() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.TopazChip_createAccessInfo(swigCPtr);
    // Wrapped through liblogicalaccess_dataPINVOKE.createAccessInfo with ownership false.
    // createLocation below follows the same pattern.
    AccessInfo ret = liblogicalaccess_dataPINVOKE.createAccessInfo(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Location createLocation() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.TopazChip_createLocation(swigCPtr);
    Location ret = liblogicalaccess_dataPINVOKE.createLocation(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TopazCommands getTopazCommands() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.TopazChip_getTopazCommands(swigCPtr);
    // A zero pointer yields null. Otherwise the TopazCommands wrapper owns the result, so each
    // call returns a separate wrapper that the caller should dispose.
    TopazCommands ret = (cPtr == global::System.IntPtr.Zero) ? null : new TopazCommands(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
