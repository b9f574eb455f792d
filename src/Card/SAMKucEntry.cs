/*
 * Wraps a native SAMKucEntry that can be built empty or from a SAMKUCEntryStruct. It exposes the
 * entry's update mask, update settings and underlying struct through liblogicalaccess_cardPINVOKE
 * calls. Each call rethrows any exception pending after the native side returns.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class SAMKucEntry : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal SAMKucEntry(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(SAMKucEntry obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SAMKucEntry() {
    Dispose();
  }

  /// <summary>
  /// Disposal deletes the native entry only when this wrapper owns it. The cleared flag and zeroed
  /// handle make later calls skip the delete.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_SAMKucEntry(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public SAMKucEntry() : this(liblogicalaccess_cardPINVOKE.new_SAMKucEntry__SWIG_0(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// k goes across as a handle from getCPtr, so a null k reaches the native constructor as a zero
  /// handle.
  /// </summary>
  public SAMKucEntry(SAMKUCEntryStruct k) : this(liblogicalaccess_cardPINVOKE.new_SAMKucEntry__SWIG_1(SAMKUCEntryStruct.getCPtr(k)), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getUpdateMask() {
    byte ret = liblogicalaccess_cardPINVOKE.SAMKucEntry_getUpdateMask(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setUpdateMask(byte c) {
    // The mask byte is forwarded as given, with no managed check.
    liblogicalaccess_cardPINVOKE.SAMKucEntry_setUpdateMask(swigCPtr, c);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public KucEntryUpdateSettings getUpdateSettings() {
    // The returned settings wrapper owns its native object and frees it on Dispose.
    KucEntryUpdateSettings ret = new KucEntryUpdateSettings(liblogicalaccess_cardPINVOKE.SAMKucEntry_getUpdateSettings(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setUpdateSettings(KucEntryUpdateSettings t) {
    liblogicalaccess_cardPINVOKE.SAMKucEntry_setUpdateSettings(swigCPtr, KucEntryUpdateSettings.getCPtr(t));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public SAMKUCEntryStruct getKucEntryStruct() {
    // The returned struct wrapper is an owner, so it is disposed or finalized independently of
    // this entry. Its array getters read through that wrapper's own handle.
    SAMKUCEntryStruct ret = new SAMKUCEntryStruct(liblogicalaccess_cardPINVOKE.SAMKucEntry_getKucEntryStruct(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setKucEntryStruct(SAMKUCEntryStruct t) {
    // Only t's handle is passed; a null t sends a zero handle.
    liblogicalaccess_cardPINVOKE.SAMKucEntry_setKucEntryStruct(swigCPtr, SAMKUCEntryStruct.getCPtr(t));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
