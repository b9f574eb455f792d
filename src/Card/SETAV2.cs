/*
 * Wraps a native SETAV2 record so managed code can read and write its flag bytes and two
 * fixed-size byte arrays. Each property accessor forwards to a matching
 * liblogicalaccess_cardPINVOKE entry point using the native handle in swigCPtr, then rethrows any
 * exception the native side left pending. The public constructor allocates the native object and
 * takes ownership of it. Dispose, called directly or from the finalizer, frees the object at most
 * once and then zeroes the handle, so any later accessor call passes a zero handle to native code.
 */
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class SETAV2 : System.IDisposable {
  /// <summary>
  /// Native object handle. The HandleRef also keeps this wrapper reachable while a native call that
  /// received it is running. Dispose sets it to zero, so a second Dispose does nothing.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object. It is cleared before the delete
  /// call, so the object cannot be deleted twice.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// Wraps an existing native pointer. With cMemoryOwn false, Dispose only drops the handle and
  /// leaves the native object alive for its other owner.
  /// </summary>
  internal SETAV2(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer instead of
  /// managed code throwing.
  /// </summary>
  internal static HandleRef getCPtr(SETAV2 obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SETAV2() {
    Dispose();
  }

  public virtual void Dispose()
 {
    // Locking on the instance serialises concurrent Dispose calls, so only one of them can pass
    // the handle check and delete the native object.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_SETAV2(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      // Runs on every Dispose, including repeat calls, so the finalizer no longer fires once
      // Dispose has completed.
      global::System.GC.SuppressFinalize(this);
    }
  }

  public byte dumpsessionkey {
    set {
      // The byte goes straight to the native field; every value from 0 to 255 is accepted with no
      // range check here.
      liblogicalaccess_cardPINVOKE.SETAV2_dumpsessionkey_set(swigCPtr, value);
      // A native failure is recorded as pending rather than thrown across the boundary. Checking
      // right after the call turns it into a managed exception before the accessor returns.
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_dumpsessionkey_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte allowcrypto {
    set {
      liblogicalaccess_cardPINVOKE.SETAV2_allowcrypto_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_allowcrypto_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte keepIV {
    set {
      liblogicalaccess_cardPINVOKE.SETAV2_keepIV_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_keepIV_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte[] keytype {
set {
      // Length must be exactly 3. A 2- or 4-byte array throws IndexOutOfRangeException before any
      // native call, and a null array throws NullReferenceException when Length is read.
      if (value.Length != 3)
        throw new System.IndexOutOfRangeException();
      liblogicalaccess_cardPINVOKE.SETAV2_keytype_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
} 
    get {
      // Returns a new 3-byte copy of the native array. Setting an element of the result, e.g.
      // ret[0] = 1, leaves the native record unchanged; assign a whole array to the property
      // instead.
      byte[] ret = new byte[3];
      global::System.IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.SETAV2_keytype_get(swigCPtr);
      // Copies exactly 3 bytes from the native array's address into ret.
      System.Runtime.InteropServices.Marshal.Copy(pinnedArrayPtr, ret, 0, 3);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte[] rfu {
set {
      // Same rule as keytype but with length 2, so a 3-byte array throws before reaching native
      // code.
      if (value.Length != 2)
        throw new System.IndexOutOfRangeException();
      liblogicalaccess_cardPINVOKE.SETAV2_rfu_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
} 
    get {
      // As with keytype, the result is a fresh 2-byte copy detached from the native storage.
      byte[] ret = new byte[2];
      global::System.IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.SETAV2_rfu_get(swigCPtr);
      System.Runtime.InteropServices.Marshal.Copy(pinnedArrayPtr, ret, 0, 2);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte authkey {
    set {
      liblogicalaccess_cardPINVOKE.SETAV2_authkey_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_authkey_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte disablekeyentry {
    set {
      liblogicalaccess_cardPINVOKE.SETAV2_disablekeyentry_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_disablekeyentry_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte lockkey {
    set {
      liblogicalaccess_cardPINVOKE.SETAV2_lockkey_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_lockkey_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte disablewritekeytopicc {
    set {
      liblogicalaccess_cardPINVOKE.SETAV2_disablewritekeytopicc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_disablewritekeytopicc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte disabledecryption {
    set {
      liblogicalaccess_cardPINVOKE.SETAV2_disabledecryption_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_disabledecryption_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte disableencryption {
    set {
      liblogicalaccess_cardPINVOKE.SETAV2_disableencryption_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_disableencryption_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte disableverifymac {
    set {
      liblogicalaccess_cardPINVOKE.SETAV2_disableverifymac_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_disableverifymac_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte disablegeneratemac {
    set {
      liblogicalaccess_cardPINVOKE.SETAV2_disablegeneratemac_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SETAV2_disablegeneratemac_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a native SETAV2 and passes ownership true, so this wrapper deletes it on Dispose.
  /// The pending check runs after the chained constructor has already stored the handle.
  /// </summary>
  public SETAV2() : this(liblogicalaccess_cardPINVOKE.new_SETAV2(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
