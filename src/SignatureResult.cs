/*
 * Wraps a native signature result made of a signature byte vector and a nested Description holding
 * payload, nonce, run_uuid and timestamp. Each property getter and setter calls a
 * liblogicalaccess_iksPINVOKE accessor on the held handle and rethrows any pending native
 * exception. The outer and nested classes follow the same ownership rule. Dispose deletes the
 * native object only when the wrapper owns it, then zeroes the handle so later calls and the
 * finalizer do nothing.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class SignatureResult : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set by both constructors; the public one always passes true.
  /// </summary>
  private bool swigCMemOwnBase;

  internal SignatureResult(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SignatureResult obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SignatureResult() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_iksPINVOKE.delete_SignatureResult(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each get wraps the returned pointer in a new Description with ownership true, so every read
  /// yields a separate wrapper that Dispose will delete. Set passes the value's pointer, which is
  /// zero when the value is null.
  /// </summary>
  public SignatureResult.Description desc {
    set {
      liblogicalaccess_iksPINVOKE.SignatureResult_desc_set(swigCPtr, SignatureResult.Description.getCPtr(value));
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SignatureResult.Description ret = new SignatureResult.Description(liblogicalaccess_iksPINVOKE.SignatureResult_desc_get(swigCPtr), true);
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public ByteVector signature {
    set {
      liblogicalaccess_iksPINVOKE.SignatureResult_signature_set(swigCPtr, ByteVector.getCPtr(value));
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_iksPINVOKE.SignatureResult_signature_get(swigCPtr);
      // A zero pointer gives null. Otherwise, unlike desc, the vector is wrapped with ownership
      // false, so disposing it deletes nothing on the native side.
      ByteVector ret = (cPtr == IntPtr.Zero) ? null : new ByteVector(cPtr, false);
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SignatureResult() : this(liblogicalaccess_iksPINVOKE.new_SignatureResult(), true) {
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Nested wrapper with its own handle and ownership flag. It is deleted through
  /// delete_SignatureResult_Description rather than through the outer object.
  /// </summary>
  public class Description : IDisposable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    internal Description(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(SignatureResult.Description obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~Description() {
      Dispose();
    }

    /// <summary>
    /// Same idempotent pattern as the outer Dispose; the finalizer also runs it.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_iksPINVOKE.delete_SignatureResult_Description(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public ByteVector payload {
      set {
        liblogicalaccess_iksPINVOKE.SignatureResult_Description_payload_set(swigCPtr, ByteVector.getCPtr(value));
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        IntPtr cPtr = liblogicalaccess_iksPINVOKE.SignatureResult_Description_payload_get(swigCPtr);
        // As with signature, payload and run_uuid return null for a zero pointer and otherwise a
        // non-owning vector.
        ByteVector ret = (cPtr == IntPtr.Zero) ? null : new ByteVector(cPtr, false);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// nonce and timestamp are plain uint values passed by value, so reads and writes need no
    /// wrapper or ownership handling.
    /// </summary>
    public uint nonce {
      set {
        liblogicalaccess_iksPINVOKE.SignatureResult_Description_nonce_set(swigCPtr, value);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        uint ret = liblogicalaccess_iksPINVOKE.SignatureResult_Description_nonce_get(swigCPtr);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public ByteVector run_uuid {
      set {
        liblogicalaccess_iksPINVOKE.SignatureResult_Description_run_uuid_set(swigCPtr, ByteVector.getCPtr(value));
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        IntPtr cPtr = liblogicalaccess_iksPINVOKE.SignatureResult_Description_run_uuid_get(swigCPtr);
        ByteVector ret = (cPtr == IntPtr.Zero) ? null : new ByteVector(cPtr, false);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public uint timestamp {
      set {
        liblogicalaccess_iksPINVOKE.SignatureResult_Description_timestamp_set(swigCPtr, value);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        uint ret = liblogicalaccess_iksPINVOKE.SignatureResult_Description_timestamp_get(swigCPtr);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Creates a native Description owned by this wrapper. Assigning it through desc passes its
    /// pointer to the outer object without changing this wrapper's ownership flag.
    /// </summary>
    public Description() : this(liblogicalaccess_iksPINVOKE.new_SignatureResult_Description(), true) {
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}

}
