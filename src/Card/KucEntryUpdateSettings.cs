/*
 * Lets .NET code read and write the char and string fields of a native record of update settings.
 * Each instance holds a native handle and an ownership flag. Every property calls a native getter
 * or setter and then rethrows any exception the native side left pending. Dispose, called directly
 * or from the finalizer, deletes an owned native object at most once.
 */
using System.Runtime.InteropServices;
using System;

namespace LibLogicalAccess.Card {
public class KucEntryUpdateSettings : IDisposable {
  /// <summary>
  /// Pairs the native pointer with this wrapper so the wrapper stays alive during native calls. It
  /// becomes a zero handle after Dispose.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// When it is true, Dispose deletes the native object. When it is false, the pointer is borrowed.
  /// </summary>
  private bool swigCMemOwnBase;

  internal KucEntryUpdateSettings(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(KucEntryUpdateSettings obj) {
    // Maps a null wrapper to a zero handle for native calls.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~KucEntryUpdateSettings() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock keeps Dispose and the finalizer from racing on the delete.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          // Clearing ownership first means a repeated Dispose cannot delete the object twice.
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_KucEntryUpdateSettings(swigCPtr);
        }
        // The zeroed handle makes later Dispose calls no-ops.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public char limit {
    set {
      // The char is handed to the native setter without any managed-side check, and a native
      // failure is rethrown on the next line.
      liblogicalaccess_cardPINVOKE.KucEntryUpdateSettings_limit_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      char ret = liblogicalaccess_cardPINVOKE.KucEntryUpdateSettings_limit_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public char keynockuc {
    set {
      liblogicalaccess_cardPINVOKE.KucEntryUpdateSettings_keynockuc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      char ret = liblogicalaccess_cardPINVOKE.KucEntryUpdateSettings_keynockuc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public char keyvckuc {
    set {
      liblogicalaccess_cardPINVOKE.KucEntryUpdateSettings_keyvckuc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      char ret = liblogicalaccess_cardPINVOKE.KucEntryUpdateSettings_keyvckuc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public string rfu {
    set {
      // The string goes to native code unchanged, with no length or null check here. Any failure
      // the native side records is thrown as a managed exception.
      liblogicalaccess_cardPINVOKE.KucEntryUpdateSettings_rfu_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = liblogicalaccess_cardPINVOKE.KucEntryUpdateSettings_rfu_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }

  /// <summary>
  /// Creates and owns a new native object, which Dispose later deletes.
  /// </summary>
  public KucEntryUpdateSettings() : this(liblogicalaccess_cardPINVOKE.new_KucEntryUpdateSettings(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
