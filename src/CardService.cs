/*
 * Wraps a native card service as a subclass of CardServiceEnableShared and holds two handles: its
 * own, and an upcast one given to the base. Queries pass the derived handle to native code and
 * check the pending-exception slot before returning.
 */
using System;

namespace LibLogicalAccess {

public class CardService : CardServiceEnableShared {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives ownership true for the upcast handle, whatever cMemoryOwn says;
  /// cMemoryOwn governs only this class's handle.
  /// </summary>
  internal CardService(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.CardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(CardService obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~CardService() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_CardService(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      // The derived handle is released before base.Dispose releases the upcast one, all under this
      // instance's lock.
      base.Dispose();
    }
  }

  public virtual string getCSType() {
	  string ret = liblogicalaccess_corePINVOKE.CardService_getCSType(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public Chip getChip() {
    global::System.IntPtr cPtr = liblogicalaccess_corePINVOKE.CardService_getChip(swigCPtr);
    // createChip is given false as its ownership argument; the chip is built before the pending
    // check, so on error it is discarded unreturned.
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual CardServiceType getServiceType() {
	  CardServiceType ret = (CardServiceType)liblogicalaccess_corePINVOKE.CardService_getServiceType(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

}

}
