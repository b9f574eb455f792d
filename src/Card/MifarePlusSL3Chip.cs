/*
 * Wraps a native MIFARE Plus chip in security level 3 and answers its queries from native code:
 * security level, card type strings, identifier, command object and card services. The chip's size
 * choice is fixed at construction through is_2k. Objects returned by getCommands and getService
 * are non-owning wrappers made by the core module's factories, so they depend on this chip staying
 * alive.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class MifarePlusSL3Chip : MifarePlusChip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal MifarePlusSL3Chip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifarePlusSL3Chip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusSL3Chip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSL3Chip() {
    Dispose();
  }
  
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifarePlusSL3Chip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// is_2k is forwarded as an int unchanged, and native code interprets it.
  /// </summary>
  public MifarePlusSL3Chip(int is_2k) : this(liblogicalaccess_cardPINVOKE.new_MifarePlusSL3Chip(is_2k), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The level is reported by native code, not fixed in this wrapper.
  /// </summary>
  public override int getSecurityLevel() {
    int ret = liblogicalaccess_cardPINVOKE.MifarePlusSL3Chip_getSecurityLevel(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.MifarePlusSL3Chip_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.MifarePlusSL3Chip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Commands getCommands() {
	global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifarePlusSL3Chip_getCommands(swigCPtr);
    // false marks the Commands wrapper as non-owning, so disposing it does not delete the chip's
    // native command object.
    Commands ret = liblogicalaccess_corePINVOKE.createCommands(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getChipIdentifier() {
    // The identifier vector is owned by the caller (true) and is independent of the chip's
    // lifetime.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifarePlusSL3Chip_getChipIdentifier(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CardService getService(CardServiceType serviceType) {
	// The enum goes across as its int value. A zero result is handed to createCardService as it
	// is, and that factory decides what comes back.
	global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifarePlusSL3Chip_getService(swigCPtr, (int)serviceType);
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

} // MifarePlusSL3Chip

} // namespace LibLogicalAccess.Card
