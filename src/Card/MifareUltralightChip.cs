/*
 * Wraps the native base chip for the Ultralight families and gives access to block counts,
 * location and access-info factories, storage services and the basic page commands. It sits
 * between the generic Chip wrapper and the Ultralight C chip wrapper, and each level keeps its own
 * native handle. Dispose releases this level's handle and then calls base.Dispose. Every call
 * forwards through the handle and rethrows any pending native exception before it returns.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
///  Base class for Mifare UL chip families.
/// </summary>
public class MifareUltralightChip : Chip {
  /// <summary>
  /// Handle for this level's native pointer, kept apart from the handle the Chip base holds.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Only this flag decides whether Dispose deletes the pointer. It is cleared before the delete to
  /// prevent a second delete.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The Chip base is always handed the upcast pointer with ownership true, whatever cMemoryOwn
  /// says.
  /// </summary>
  internal MifareUltralightChip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareUltralightChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareUltralightChip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareUltralightChip() {
    Dispose();
  }

  public override void Dispose() {
    // The lock guards against Dispose running from user code and the finalizer at once. After the
    // handle is zeroed, later calls skip straight to base.Dispose.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareUltralightChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates the native chip with no arguments and takes ownership of it.
  /// </summary>
  public MifareUltralightChip() : this(liblogicalaccess_cardPINVOKE.new_MifareUltralightChip__SWIG_0(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes ct unchanged to a separate native constructor.
  /// </summary>
  public MifareUltralightChip(string ct) : this(liblogicalaccess_cardPINVOKE.new_MifareUltralightChip__SWIG_1(ct), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.MifareUltralightChip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override LocationNode getRootLocationNode() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightChip_getRootLocationNode(swigCPtr);
    // A new owning node wrapper is built on every call, so repeated calls give distinct wrappers
    // that each release on dispose. A zero pointer yields null.
    LocationNode ret = (cPtr == IntPtr.Zero) ? null : new LocationNode(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CardService getService(CardServiceType serviceType) {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightChip_getService(swigCPtr, (int)serviceType);
    // The service type enum is cast to int, and the factory receives false as its ownership flag.
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The two getNbBlocks overloads reach different native entry points. This one forwards
  /// checkOnCard, and both return an unsigned 16-bit count.
  /// </summary>
  public virtual ushort getNbBlocks(bool checkOnCard) {
    ushort ret = liblogicalaccess_cardPINVOKE.MifareUltralightChip_getNbBlocks__SWIG_0(swigCPtr, checkOnCard);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ushort getNbBlocks() {
    ushort ret = liblogicalaccess_cardPINVOKE.MifareUltralightChip_getNbBlocks__SWIG_1(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override AccessInfo createAccessInfo() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightChip_createAccessInfo(swigCPtr);
    // Like createLocation below, this passes false to its factory, unlike the getters that wrap
    // their results themselves with true.
    AccessInfo ret = liblogicalaccess_dataPINVOKE.createAccessInfo(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Location createLocation() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightChip_createLocation(swigCPtr);
    Location ret = liblogicalaccess_dataPINVOKE.createLocation(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public MifareUltralightCommands getMifareUltralightCommands() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareUltralightChip_getMifareUltralightCommands(swigCPtr);
    // Returns a fresh owning wrapper on each call, or null for a zero pointer.
    MifareUltralightCommands ret = (cPtr == IntPtr.Zero) ? null : new MifareUltralightCommands(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
