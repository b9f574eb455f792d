/*
 * Wraps a native DESFire JSON dump card service, adding only creation from a Chip and disposal of
 * its own native pointer; other behaviour is inherited from JsonDumpCardService.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class DESFireJsonDumpCardService : JsonDumpCardService {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base owns the upcast pointer unconditionally; cMemoryOwn only decides whether Dispose
  /// deletes cPtr itself.
  /// </summary>
  internal DESFireJsonDumpCardService(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireJsonDumpCardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireJsonDumpCardService obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireJsonDumpCardService() {
    Dispose();
  }

  /// <summary>
  /// Deletes the derived native object at most once, zeroes the handle, then lets the base release
  /// its reference.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireJsonDumpCardService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// A native error during construction is thrown here, after the wrapper already holds the new
  /// pointer.
  /// </summary>
  public DESFireJsonDumpCardService(Chip chip) : this(liblogicalaccess_cardPINVOKE.new_DESFireJsonDumpCardService(Chip.getCPtr(chip)), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
