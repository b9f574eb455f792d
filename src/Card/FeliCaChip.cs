/*
 * Wraps a native chip object and hands out wrappers for what it exposes: its generic card type
 * string, a root location node, card services by type, new locations and its command object.
 * Construction passes an upcast pointer to the base Chip wrapper, while this class keeps its own
 * handle and ownership flag. Dispose releases this level first and then calls the base. Each call
 * forwards to a native function and rethrows any exception the native side left pending.
 */
namespace LibLogicalAccess.Card
{

using System;
using System.Runtime.InteropServices;

public class FeliCaChip : Chip {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership of the derived-level handle only. The base is always given true for the upcast
  /// pointer, so the two levels track release separately.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base constructor runs first with the upcast pointer, so the base part exists before
  /// swigCPtr is set.
  /// </summary>
  internal FeliCaChip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.FeliCaChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FeliCaChip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FeliCaChip() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_FeliCaChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // This runs inside the lock after this level's handle is zeroed, so the base class Dispose
      // always follows the derived release.
      base.Dispose();
    }
  }

  public FeliCaChip(string ct) : this(liblogicalaccess_cardPINVOKE.new_FeliCaChip__SWIG_0(ct), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public FeliCaChip() : this(liblogicalaccess_cardPINVOKE.new_FeliCaChip__SWIG_1(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.FeliCaChip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override LocationNode getRootLocationNode() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.FeliCaChip_getRootLocationNode(swigCPtr);
    // A zero native pointer becomes null. Otherwise the node wrapper is created owning, with its
    // own release on Dispose.
    LocationNode ret = (cPtr == IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CardService getService(CardServiceType serviceType) {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.FeliCaChip_getService(swigCPtr, (int)serviceType);
    // The service wrapper comes from the core module's factory and is given an ownership flag of
    // false. The node and command wrappers in this class are created owning instead.
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Location createLocation() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.FeliCaChip_createLocation(swigCPtr);
    // Same pattern as getService, but through the data module's factory, again with ownership
    // false.
    Location ret = liblogicalaccess_dataPINVOKE.createLocation(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public FeliCaCommands getFeliCaCommands() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.FeliCaChip_getFeliCaCommands(swigCPtr);
    // Returns null for a zero pointer. Otherwise each call builds a separate owning wrapper, each
    // with its own release.
    FeliCaCommands ret = (cPtr == IntPtr.Zero) ? null : new FeliCaCommands(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
