/*
 * Exposes the fields of a native settings record as managed properties: single-byte flags, plus
 * two fixed-length byte arrays (keytype of 3 bytes and rfu of 2 bytes). Every accessor forwards to
 * one native getter or setter on the held pointer and then rethrows any error that native code
 * left pending. The array properties copy their data out on each read and check the length on each
 * write, so the managed arrays never alias native memory. Ownership and disposal work as in the
 * other record wrappers: the native record is deleted once, and only when this object owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
  public class SETAV1 : IDisposable {
    /// <summary>
    /// Pointer to the native settings record; zero once the object is disposed.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// Whether Dispose must delete the native record; the public constructor always sets it.
    /// </summary>
    private bool swigCMemOwnBase;

    /// <summary>
    /// cMemoryOwn lets a caller wrap a record it does not own without this wrapper ever deleting
    /// it.
    /// </summary>
    internal SETAV1(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// null becomes a zero pointer so that it can be passed to native calls.
    /// </summary>
    internal static HandleRef getCPtr(SETAV1 obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~SETAV1() {
      Dispose();
    }

    /// <summary>
    /// The lock keeps two concurrent Dispose calls from both seeing a non-zero handle and deleting
    /// twice.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_cardPINVOKE.delete_SETAV1(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Each flag below is stored as a whole byte. Nothing on the managed side limits it to 0 or 1,
    /// so any value from 0 to 255 reaches native code.
    /// </summary>
    public byte dumpsessionkey {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_dumpsessionkey_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_dumpsessionkey_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte allowcrypto {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_allowcrypto_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_allowcrypto_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte keepIV {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_keepIV_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_keepIV_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Arrays are copied in both directions, not shared with native memory.
    /// </summary>
    public byte[] keytype {
      set {
        // Only arrays of 3 bytes are accepted, and another throws before the native call. A
        // null array throws NullReferenceException at this length check.
        if (value.Length != 3)
          throw new System.IndexOutOfRangeException();
        // By this point the array is known to hold exactly 3 bytes, matching what the getter reads
        // back.
        liblogicalaccess_cardPINVOKE.SETAV1_keytype_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // A new 3-byte array is filled on every read, so editing it changes nothing natively until
        // it is assigned back. For example: var t = s.keytype; t[0] = 1; s.keytype = t.
        byte[] __ret = new byte[3];
        // The native getter returns a pointer to the bytes, and Marshal.Copy reads exactly 3 of
        // them into the managed array.
        IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.SETAV1_keytype_get(swigCPtr);
        Marshal.Copy(pinnedArrayPtr, __ret, 0, 3);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return __ret;
      } 
    }

    public byte[] rfu {
      set {
        // Only arrays of 2 bytes are accepted, and another throws before the native call.
        if (value.Length != 2)
          throw new System.IndexOutOfRangeException();
        // The 2-byte array is passed as it is once the length check has passed.
        liblogicalaccess_cardPINVOKE.SETAV1_rfu_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // A fresh 2-byte copy is made each read, as with keytype, so write-back needs an
        // assignment.
        byte[] __ret = new byte[2];
        IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.SETAV1_rfu_get(swigCPtr);
        Marshal.Copy(pinnedArrayPtr, __ret, 0, 2);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return __ret;
      } 
    }

    /// <summary>
    /// The name is kept exactly as the native field is spelled.
    /// </summary>
    public byte hightcommandsecurity {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_hightcommandsecurity_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_hightcommandsecurity_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte disablekeyentry {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_disablekeyentry_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_disablekeyentry_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte hostauthenticationafterreset {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_hostauthenticationafterreset_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_hostauthenticationafterreset_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte disablewritekeytopicc {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_disablewritekeytopicc_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_disablewritekeytopicc_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte disabledecryption {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_disabledecryption_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_disabledecryption_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte disableencryption {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_disableencryption_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_disableencryption_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte disableverifymac {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_disableverifymac_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_disableverifymac_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte disablegeneratemac {
      set {
        liblogicalaccess_cardPINVOKE.SETAV1_disablegeneratemac_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.SETAV1_disablegeneratemac_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates a new native settings record owned by this wrapper.
    /// </summary>
    public SETAV1() : this(liblogicalaccess_cardPINVOKE.new_SETAV1(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}
