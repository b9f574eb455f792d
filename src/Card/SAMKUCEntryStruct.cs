/*
 * Wraps a native struct with two 4-byte arrays, limit and curval, and two single-byte fields,
 * keynockuc and keyvckuc. Each property reads or writes the native field directly through
 * liblogicalaccess_cardPINVOKE, so no managed copy of the struct's state is kept. The array
 * getters copy into a new managed array on every read.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class SAMKUCEntryStruct : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  /// <summary>
  /// Ownership follows cMemoryOwn: wrappers built as owners delete the native struct on Dispose,
  /// while borrowed ones only drop the handle.
  /// </summary>
  internal SAMKUCEntryStruct(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(SAMKUCEntryStruct obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~SAMKUCEntryStruct() {
    Dispose();
  }

  public virtual void Dispose() {
    // Clearing the ownership flag before the delete and zeroing the handle let Dispose run more
    // than once without a second delete.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_SAMKUCEntryStruct(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public byte[] limit {
    get {
      // Each read allocates a fresh array, so changing its bytes does not touch the native field;
      // to change it, write the whole array back through the setter.
      byte[] arrayGet = new byte [4];
      global::System.IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.SAMKUCEntryStruct_limit_get(swigCPtr);
      // Exactly 4 bytes are copied from the pointer the native getter returns, matching the length
      // the setter enforces.
      System.Runtime.InteropServices.Marshal.Copy(pinnedArrayPtr, arrayGet, 0, 4);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return arrayGet;
    } 
    set {
      // Only a 4-byte array passes this check; any other length throws here before any native
      // call. A null value throws NullReferenceException on Length.
      if (value.Length != 4) {
        throw new System.IndexOutOfRangeException();
      } 
      liblogicalaccess_cardPINVOKE.SAMKUCEntryStruct_limit_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
  }

  public byte keynockuc {
    set {
      // The byte is passed straight through; all 256 values reach the native field with no managed
      // range check.
      liblogicalaccess_cardPINVOKE.SAMKUCEntryStruct_keynockuc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SAMKUCEntryStruct_keynockuc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte keyvckuc {
    set {
      // Like keynockuc, any byte value is forwarded unchecked.
      liblogicalaccess_cardPINVOKE.SAMKUCEntryStruct_keyvckuc_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.SAMKUCEntryStruct_keyvckuc_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte[] curval {
    get {
      // Same as limit: a new 4-byte copy on each read, so edits only take effect when the array is
      // assigned back to curval.
      byte[] arrayGet = new byte [4];
      global::System.IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.SAMKUCEntryStruct_curval_get(swigCPtr);
      System.Runtime.InteropServices.Marshal.Copy(pinnedArrayPtr, arrayGet, 0, 4);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return arrayGet;
    } 
    set {
      // As for limit, any length other than 4 bytes is rejected before it reaches native code.
      if (value.Length != 4) {
        throw new System.IndexOutOfRangeException();
      } 
      liblogicalaccess_cardPINVOKE.SAMKUCEntryStruct_curval_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
  }

  /// <summary>
  /// The public constructor always creates an owned native struct, so disposing this wrapper frees
  /// that struct.
  /// </summary>
  public SAMKUCEntryStruct() : this(liblogicalaccess_cardPINVOKE.new_SAMKUCEntryStruct(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
