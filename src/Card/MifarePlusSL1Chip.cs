/*
 * Wraps a native Mifare Plus security level 1 chip and adds no calls to MifarePlusChip; Dispose
 * releases this level, then MifarePlusChip's, then Chip's.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the Mifare Plus chips in security level 1.
/// </summary>
public class MifarePlusSL1Chip : MifarePlusChip {
  private HandleRef swigCPtr;
  /// <summary>
  /// Kept apart from the base's flag because each level holds a different upcast pointer and
  /// decides on its own whether to delete it.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal MifarePlusSL1Chip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifarePlusSL1Chip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifarePlusSL1Chip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSL1Chip() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifarePlusSL1Chip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

}
