namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A SAM (secure access module) chip, the one that an ISO 7816 reader unit holds beside its card.
/// Its commands come with the SAM support.
/// </summary>
public class SAMChip : Chip {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal SAMChip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.SAMChip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SAMChip obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SAMChip() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_SAMChip(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

}
