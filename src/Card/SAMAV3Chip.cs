/*
 * Wraps a native SAMAV3Chip object in a managed class derived from SAMChip. Each call goes through
 * liblogicalaccess_cardPINVOKE, then rethrows any exception the native side left pending. The
 * object holds two handles: its own swigCPtr and the upcast pointer given to the base. Each handle
 * is released by its own Dispose step.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class SAMAV3Chip : SAMChip {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the pointer returned by SAMAV3Chip_SWIGSmartPtrUpcast and always owns it,
  /// while this class owns cPtr only when cMemoryOwn is true.
  /// </summary>
  internal SAMAV3Chip(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.SAMAV3Chip_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(SAMAV3Chip obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SAMAV3Chip() {
    Dispose();
  }

  /// <summary>
  /// Releases the derived handle first, then calls base.Dispose so the base frees its upcast
  /// pointer. Clearing the flag and zeroing the handle make a repeat call skip the delete here, for
  /// example the finalizer after an explicit Dispose.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_SAMAV3Chip(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public SAMAV3Chip() : this(liblogicalaccess_cardPINVOKE.new_SAMAV3Chip__SWIG_0(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public SAMAV3Chip(string ct) : this(liblogicalaccess_cardPINVOKE.new_SAMAV3Chip__SWIG_1(ct), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public LibLogicalAccess.Reader.SAMKeyEntrySETAV2Commands getSAMAV3Commands() {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.SAMAV3Chip_getSAMAV3Commands(swigCPtr);
    // A zero native pointer yields null instead of a wrapper; any other pointer is wrapped as an
    // owner of its native object.
    LibLogicalAccess.Reader.SAMKeyEntrySETAV2Commands ret = (cPtr == global::System.IntPtr.Zero) ? null : new LibLogicalAccess.Reader.SAMKeyEntrySETAV2Commands(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
