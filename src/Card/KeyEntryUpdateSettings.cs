/*
 * Lets .NET code read and write the byte fields of a native record of key-entry update settings.
 * Each instance holds a native handle and a flag saying whether it owns the native object. Every
 * property is a pair of native getter and setter calls, and each call is followed by a check that
 * rethrows any exception the native side left pending. Dispose, called directly or from the
 * finalizer, deletes an owned native object once and then zeroes the handle.
 */
using System.Runtime.InteropServices;
using System;

namespace LibLogicalAccess.Card {
public class KeyEntryUpdateSettings : IDisposable {
  /// <summary>
  /// Keeps this wrapper alive for the duration of each native call that uses the pointer. It is
  /// replaced by a zero handle on Dispose.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Set from cMemoryOwn. Only when it is true does Dispose call the native delete.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// Wraps a pointer supplied by interop code without copying the native object.
  /// </summary>
  internal KeyEntryUpdateSettings(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(KeyEntryUpdateSettings obj) {
    // A null wrapper becomes a zero handle, so the native function receives a null pointer.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalization happens only when Dispose was not called first.
  /// </summary>
  ~KeyEntryUpdateSettings() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock prevents an explicit Dispose and the finalizer from racing on the delete.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          // Clearing ownership before the delete means a second Dispose cannot delete the object
          // again.
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_KeyEntryUpdateSettings(swigCPtr);
        }
        // Once zeroed, the handle turns further Dispose calls into no-ops, and accessors used
        // after disposal pass a zero handle to native code.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public byte keyVa {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_keyVa_set(swigCPtr, value);
      // Native failures are reported as a pending exception and thrown here. Every accessor in
      // this class repeats this check after its native call.
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Scalar byte fields are passed by value, so a read returns the current native value with no
      // copy left to go stale.
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_keyVa_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte keyVb {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_keyVb_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_keyVb_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte keyVc {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_keyVc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_keyVc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte df_aid_keyno {
    set {
      // The setter does not check the value, so any byte from 0 to 255 reaches the native setter
      // unchanged.
      liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_df_aid_keyno_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_df_aid_keyno_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte key_no_v_cek {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_key_no_v_cek_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_key_no_v_cek_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte refkeykuc {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_refkeykuc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_refkeykuc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte updateset {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_updateset_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_updateset_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte keyversionsentseparatly {
    set {
      // This field is stored as a byte rather than a bool. Any byte value passes through, and the
      // native side alone decides how nonzero values are read.
      liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_keyversionsentseparatly_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryUpdateSettings_keyversionsentseparatly_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }

  /// <summary>
  /// Creates a native object that this wrapper owns. The pending-exception check runs after the
  /// chained constructor has stored the handle.
  /// </summary>
  public KeyEntryUpdateSettings() : this(liblogicalaccess_cardPINVOKE.new_KeyEntryUpdateSettings(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
