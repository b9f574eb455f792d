/*
 * Wraps a native MIFARE Plus X chip and forwards card type, generic type, identifier, command and
 * service queries to it. The upcast pointer goes to MifarePlusChip, while this class keeps its own
 * handle for the derived delete. Command and service results are non-owning wrappers from the core
 * module's factories, so they must not outlive this chip.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class MifarePlusXChip : MifarePlusChip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always gets true for its upcast pointer. cMemoryOwn only controls
  /// delete_MifarePlusXChip in Dispose.
  /// </summary>
  internal MifarePlusXChip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifarePlusXChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusXChip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusXChip() {
    Dispose();
  }
  
  /// <summary>
  /// The derived handle is released first, and only then does base.Dispose run, still inside the
  /// same lock.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifarePlusXChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifarePlusXChip() : this(liblogicalaccess_cardPINVOKE.new_MifarePlusXChip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.MifarePlusXChip_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getGenericCardType() {
    string ret = liblogicalaccess_cardPINVOKE.MifarePlusXChip_getGenericCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Commands getCommands() {
	global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifarePlusXChip_getCommands(swigCPtr);
    // false makes the returned Commands a borrowed view of the chip's native command object.
    Commands ret = liblogicalaccess_corePINVOKE.createCommands(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getChipIdentifier() {
    // The identifier vector is caller-owned and outlives the chip wrapper.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifarePlusXChip_getChipIdentifier(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override CardService getService(CardServiceType serviceType) {
	// serviceType is sent as its int value, and the resulting service wrapper does not own the
	// native service.
	global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifarePlusXChip_getService(swigCPtr, (int)serviceType);
    CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

} // MifarePlusXChip

} // namespace LibLogicalAccess.Card
