/*
 * Wraps one native struct behind a handle and exposes its fields as properties that read and write
 * native memory directly, with no managed copy kept. Every accessor passes the handle to a native
 * entry point and then rethrows any exception the native side left pending, so errors surface at
 * the call that caused them. The public constructor allocates the struct and takes ownership.
 * Dispose, reached directly or from the finalizer, frees the struct only when this wrapper owns
 * it, then zeroes the handle.
 */
namespace LibLogicalAccess.Card
{

using System;
using System.Runtime.InteropServices;

public class ExtSETStruct : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must free the native struct. The internal constructor lets a
  /// caller wrap a pointer held elsewhere by passing false.
  /// </summary>
  private bool swigCMemOwnBase;

  internal ExtSETStruct(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtSETStruct obj) {
    // A null wrapper maps to a zero handle, so callers can pass null straight into native calls
    // without checking it first.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtSETStruct() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock stops two Dispose calls, or the finalizer and a direct call, from both reaching the
    // delete at the same time.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          // The flag is cleared before the delete, so a repeated Dispose finds it false and cannot
          // free the struct twice.
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_ExtSETStruct(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public byte[] keyclass {
    set {
      // Only arrays of 3 pass this check. A null array fails here with NullReferenceException
      // before any native call.
      if (value.Length != 3)
        throw new global::System.IndexOutOfRangeException();
      liblogicalaccess_cardPINVOKE.ExtSETStruct_keyclass_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Exactly three bytes are copied out of native memory into a fresh array. Editing the
      // returned array changes nothing in the struct; to update the field, assign a whole array
      // through the setter.
      byte[] ret = new byte[3];
      IntPtr ptrToFirstElement = liblogicalaccess_cardPINVOKE.ExtSETStruct_keyclass_get(swigCPtr);
      Marshal.Copy(ptrToFirstElement, ret, 0, 3);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public byte dumpsessionkey {
    set {
      liblogicalaccess_cardPINVOKE.ExtSETStruct_dumpsessionkey_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ExtSETStruct_dumpsessionkey_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public byte diversifieduse {
    set {
      liblogicalaccess_cardPINVOKE.ExtSETStruct_diversifieduse_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.ExtSETStruct_diversifieduse_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public byte[] rfu {
    set {
      // Only arrays of exactly 2 are accepted, which matches the two bytes the getter copies back.
      if (value.Length != 2)
        throw new global::System.IndexOutOfRangeException();
      liblogicalaccess_cardPINVOKE.ExtSETStruct_rfu_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // This uses the same copy-out pattern with two bytes, so the returned array is only a
      // snapshot.
      byte[] ret = new byte[2];
      IntPtr ptrToFirstElement = liblogicalaccess_cardPINVOKE.ExtSETStruct_rfu_get(swigCPtr);
      Marshal.Copy(ptrToFirstElement, ret, 0, 2);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The native allocation happens before the pending-exception check. If that check throws, the
  /// new instance already owns the pointer, and its finalizer later runs Dispose.
  /// </summary>
  public ExtSETStruct() : this(liblogicalaccess_cardPINVOKE.new_ExtSETStruct(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
