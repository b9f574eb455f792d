/*
 * Lets .NET code read and write the fields of a native key-entry record that has one more byte
 * field, ExtSET, than the AV1 record. The wrapper holds a native handle and an ownership flag, and
 * every accessor calls a native getter or setter. After each native call, the accessor rethrows
 * any exception the native side left pending. Array fields are length-checked on write and copied
 * on read. Dispose, or the finalizer when Dispose was skipped, deletes the native object only when
 * this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class KeyEntryAV2Information : IDisposable {
  /// <summary>
  /// Holds the native pointer together with this wrapper, so the wrapper cannot be collected during
  /// a native call that uses the pointer. It becomes a zero handle once disposed.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object. A wrapper built with cMemoryOwn false
  /// leaves the object to whoever owns it.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// Wraps an existing native pointer. Ownership comes from the caller and is never inferred.
  /// </summary>
  internal KeyEntryAV2Information(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(KeyEntryAV2Information obj) {
    // A null wrapper passes a zero handle to native code rather than throwing here.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose has not already suppressed finalization.
  /// </summary>
  ~KeyEntryAV2Information() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serialises an explicit Dispose with a concurrent finalizer run.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          // The flag is reset before the delete call, so no later Dispose can reach the delete
          // again.
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_KeyEntryAV2Information(swigCPtr);
        }
        // A zeroed handle makes repeated Dispose calls harmless, and any accessor used after
        // disposal passes this zero handle to native code.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public byte[] desfireAid {
    set {
      // Any length but 3 bytes throws before the native setter runs, and null fails at the length
      // check.
      if (value.Length != 3) {
        throw new System.IndexOutOfRangeException();
      }
      liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_desfireAid_set(swigCPtr, value);
      // A failure the native setter reported surfaces here as a thrown managed exception.
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // A fresh array is filled on every read, so changes to it are not written back. Writing the
      // field means assigning a full 3-byte array.
      byte[] ret = new byte[3];
      IntPtr ptr = liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_desfireAid_get(swigCPtr);
      // Exactly 3 bytes are copied from the address the native getter returns.
      Marshal.Copy(ptr, ret, 0, 3);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    }
  }
  
  public byte desfirekeyno {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_desfirekeyno_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_desfirekeyno_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    } 
  }

  public byte cekno {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_cekno_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_cekno_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    } 
  }

  public byte cekv {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_cekv_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_cekv_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    } 
  }

  public byte kuc {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_kuc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_kuc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    } 
  }

  /// <summary>
  /// Only 2-byte arrays are accepted. Any other length throws before native code is called, and
  /// null fails at the length check.
  /// </summary>
  public byte[] set {
    set {
      if (value.Length != 2) {
        throw new System.IndexOutOfRangeException();
      }
      liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_set_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Each read copies 2 bytes into a new array, so the caller's copy and the native field stay
      // independent.
      byte[] ret = new byte[2];
      IntPtr ptr = liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_set_get(swigCPtr);
      Marshal.Copy(ptr, ret, 0, 2);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    }
  }

  public byte vera {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_vera_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_vera_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte verb {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_verb_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_verb_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte verc {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_verc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_verc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  /// <summary>
  /// This byte field exists only on the AV2 record. Like the other scalar properties, it is passed
  /// by value and is not range-checked here.
  /// </summary>
  public byte ExtSET 
  {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_ExtSET_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV2Information_ExtSET_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }

  /// <summary>
  /// Creates and owns a new native object. The pending-exception check runs after the chained
  /// constructor has stored the handle, and Dispose later deletes the object.
  /// </summary>
  public KeyEntryAV2Information() : this(liblogicalaccess_cardPINVOKE.new_KeyEntryAV2Information(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
