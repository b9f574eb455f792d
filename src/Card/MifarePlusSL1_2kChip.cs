/*
 * Wraps a native MIFARE Plus SL1 2k chip object in a managed class. The base class gets an upcast
 * pointer to the same object, and this class keeps its own handle for the derived delete. Disposal
 * deletes the native object only when this wrapper owns it, then clears the handle and hands over
 * to the base class.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class MifarePlusSL1_2kChip : MifarePlusSL1Chip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base wrapper is always passed true, whatever cMemoryOwn says; cMemoryOwn only decides
  /// whether delete_MifarePlusSL1_2kChip runs.
  /// </summary>
  internal MifarePlusSL1_2kChip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifarePlusSL1_2kChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusSL1_2kChip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSL1_2kChip() {
    Dispose();
  }
  
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifarePlusSL1_2kChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifarePlusSL1_2kChip() : this(liblogicalaccess_cardPINVOKE.new_MifarePlusSL1_2kChip(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

} // MifarePlusSL1_2kChip

} // namespace LibLogicalAccess.Card
