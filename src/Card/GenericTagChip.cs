/*
 * Wraps a native generic tag chip. It forwards the card type, the root location node, the tag id
 * bit length, card services by type, and a link to a second chip set through setRealChip.
 * Construction passes an upcast pointer to the base Chip wrapper, and Dispose releases this level
 * and then the base. Every call forwards to a native function and rethrows any exception the
 * native side left pending.
 */
namespace LibLogicalAccess.Card
{

using System;
using System.Runtime.InteropServices;

public class GenericTagChip : Chip {
  private HandleRef swigCPtr;
  /// <summary>
  /// Derived-level ownership, separate from the true flag the base is given for the upcast pointer.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal GenericTagChip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.GenericTagChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GenericTagChip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GenericTagChip() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_GenericTagChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public GenericTagChip(string cardtype) : this(liblogicalaccess_cardPINVOKE.new_GenericTagChip__SWIG_0(cardtype), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public GenericTagChip() : this(liblogicalaccess_cardPINVOKE.new_GenericTagChip__SWIG_1(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.GenericTagChip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override LocationNode getRootLocationNode() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.GenericTagChip_getRootLocationNode(swigCPtr);
    // A zero pointer becomes null. Otherwise the node wrapper is owning and releases its pointer
    // on Dispose.
    LocationNode ret = (cPtr == IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setTagIdBitsLength(uint length) {
    // The length is an unsigned bit count passed through with no range check here.
    // getTagIdBitsLength reads back whatever the native side holds.
    liblogicalaccess_cardPINVOKE.GenericTagChip_setTagIdBitsLength(swigCPtr, length);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint getTagIdBitsLength() {
    uint ret = liblogicalaccess_cardPINVOKE.GenericTagChip_getTagIdBitsLength(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CardService getService(CardServiceType serviceType) {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.GenericTagChip_getService(swigCPtr, (int)serviceType);
    // The result comes from the core module's factory with an ownership flag of false, unlike the
    // owning root node wrapper above.
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setRealChip(Chip real_chip) {
    // Only the real chip's base handle is passed. This wrapper keeps no managed reference to
    // real_chip, so the caller's wrapper can still be disposed or collected on its own. A null
    // becomes a zero handle.
    liblogicalaccess_cardPINVOKE.GenericTagChip_setRealChip(swigCPtr, Chip.getCPtr(real_chip));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
