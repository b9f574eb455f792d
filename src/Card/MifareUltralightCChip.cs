/*
 * Wraps the native Ultralight C chip object and extends the Ultralight chip wrapper with a default
 * key and a C-specific command set. Calls go through the stored handle, and each one checks for a
 * pending native exception before it returns. Services and access infos come back through factory
 * functions that receive false as their ownership flag. The default key, the command object and
 * the root location node come back in new wrappers created with true.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;
/// <summary>
///  Chip instance of MifareUltralightC
/// </summary>
public class MifareUltralightCChip : MifareUltralightChip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the upcast pointer with ownership set to true. cMemoryOwn decides only
  /// whether this class deletes its own pointer.
  /// </summary>
  internal MifareUltralightCChip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareUltralightCChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightCChip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightCChip() {
    Dispose();
  }

  /// <summary>
  /// This class releases its own handle under the lock before calling base.Dispose. The base then
  /// releases the handle it got from the upcast.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareUltralightCChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates the native chip and takes ownership. Any error recorded during native construction is
  /// thrown only after the chained constructor has run.
  /// </summary>
  public MifareUltralightCChip() : this(liblogicalaccess_cardPINVOKE.new_MifareUltralightCChip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override LocationNode getRootLocationNode() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightCChip_getRootLocationNode(swigCPtr);
    LocationNode ret = (cPtr == IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CardService getService(CardServiceType serviceType) {
    // The enum is cast to int for the native call, and the factory receives false as its ownership
    // flag for the returned pointer.
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightCChip_getService(swigCPtr, (int)serviceType);
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override AccessInfo createAccessInfo() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightCChip_createAccessInfo(swigCPtr);
    AccessInfo ret = liblogicalaccess_dataPINVOKE.createAccessInfo(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TripleDESKey getDefaultKey() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightCChip_getDefaultKey(swigCPtr);
    // A new owning wrapper is made on every call, so callers should dispose each key they get. A
    // zero pointer yields null.
    TripleDESKey ret = (cPtr == IntPtr.Zero) ? null : new TripleDESKey(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public MifareUltralightCCommands getMifareUltralightCCommands() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightCChip_getMifareUltralightCCommands(swigCPtr);
    // As with the key, each call returns a fresh owning wrapper, or null when the native side
    // returns a zero pointer.
    MifareUltralightCCommands ret = (cPtr == IntPtr.Zero) ? null : new MifareUltralightCCommands(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
