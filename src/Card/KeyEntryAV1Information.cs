/*
 * Lets .NET code read and write the fields of a native key-entry record. Each instance holds a
 * handle to the native object and a flag saying whether it must delete that object. The public
 * constructor creates and owns a new native object, while the internal constructor may wrap a
 * borrowed pointer. Each property forwards to a native getter or setter and then rethrows any
 * exception the native side left pending. Dispose, called directly or from the finalizer, releases
 * an owned native object at most once.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class KeyEntryAV1Information : IDisposable {
  /// <summary>
  /// HandleRef ties the native pointer to this wrapper, so the wrapper stays alive while a native
  /// call that uses the pointer is still running. Dispose replaces it with a zero handle.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object. When it is false, the pointer is borrowed and
  /// is only forgotten, never deleted.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// Interop code uses this constructor to wrap a pointer it already holds, and cMemoryOwn decides
  /// whether disposal deletes that pointer.
  /// </summary>
  internal KeyEntryAV1Information(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(KeyEntryAV1Information obj) {
    // A null wrapper maps to a zero handle, so the native function receives a null pointer instead
    // of this method throwing.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~KeyEntryAV1Information() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock stops an explicit Dispose and the finalizer from both reaching the delete at the
    // same time.
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          // The flag is cleared before the delete, so a repeated Dispose cannot delete the same
          // native object twice.
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_KeyEntryAV1Information(swigCPtr);
        }
        // A zero handle makes every later Dispose a no-op, and any property used afterwards passes
        // this zero handle to native code.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public byte[] desfireAid {
    set {
      // Only arrays of 3 bytes are accepted. Another throws before native code is reached,
      // and a null array fails at the length check.
      if (value.Length != 3) {
        throw new System.IndexOutOfRangeException();
      }
      liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_desfireAid_set(swigCPtr, value);
      // An exception the native setter recorded is raised here as a managed exception. The same
      // check follows every native call in this class.
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Each read returns a new 3-byte copy, so editing the returned array leaves the native field
      // unchanged. For example, after aid = e.desfireAid; aid[0] = 1; the native field changes
      // only when you assign e.desfireAid = aid.
      byte[] ret = new byte[3];
      IntPtr ptr = liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_desfireAid_get(swigCPtr);
      Marshal.Copy(ptr, ret, 0, 3);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    }
  }
  
  public byte desfirekeyno {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_desfirekeyno_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_desfirekeyno_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    } 
  }

  public byte cekno {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_cekno_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_cekno_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    } 
  }

  public byte cekv {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_cekv_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_cekv_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    } 
  }

  public byte kuc {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_kuc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_kuc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    } 
  }

  /// <summary>
  /// Follows the same rules as desfireAid but with 2 bytes. Any other length throws
  /// IndexOutOfRangeException before native code runs, and each read returns a fresh 2-byte copy.
  /// </summary>
  public byte[] set {
    set {
      if (value.Length != 2) {
        throw new System.IndexOutOfRangeException();
      }
      liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_set_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte[] ret = new byte[2];
      IntPtr ptr = liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_set_get(swigCPtr);
      Marshal.Copy(ptr, ret, 0, 2);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret; 
    }
  }

  public byte vera {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_vera_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_vera_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte verb {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_verb_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_verb_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  public byte verc {
    set {
      liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_verc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.KeyEntryAV1Information_verc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret; 
    } 
  }
  
  /// <summary>
  /// The new native object is owned by this wrapper, so Dispose deletes it. The pending-exception
  /// check runs only after the chained constructor has already stored the handle.
  /// </summary>
  public KeyEntryAV1Information() : this(liblogicalaccess_cardPINVOKE.new_KeyEntryAV1Information(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
