/*
 * Holds a native record with a string field, div_type, and a byte-vector field, div_input, whose
 * property accessors read and write the native fields directly. The public constructor creates a
 * native record and owns it. Dispose and the finalizer free that record at most once, then zero
 * the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

  public class MyDivInfo : IDisposable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    internal MyDivInfo(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      // HandleRef ties this wrapper to the pointer, so the garbage collector keeps the wrapper
      // alive during each native call that uses it.
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(MyDivInfo obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~MyDivInfo() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_iksPINVOKE.delete_MyDivInfo(swigCPtr);
          }
          // Zeroing the handle makes later Dispose calls, including the finalizer's, skip the
          // delete.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public string div_type {
      set {
        liblogicalaccess_iksPINVOKE.MyDivInfo_div_type_set(swigCPtr, value);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = liblogicalaccess_iksPINVOKE.MyDivInfo_div_type_get(swigCPtr);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public ByteVector div_input {
      set {
        liblogicalaccess_iksPINVOKE.MyDivInfo_div_input_set(swigCPtr, ByteVector.getCPtr(value));
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        IntPtr cPtr = liblogicalaccess_iksPINVOKE.MyDivInfo_div_input_get(swigCPtr);
        // A zero pointer yields null; otherwise the ByteVector is built with ownership false, so
        // disposing it does not free the native field held by this record.
        ByteVector ret = (cPtr == IntPtr.Zero) ? null : new ByteVector(cPtr, false);
        if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Passes ownership true, so this wrapper deletes the native record on Dispose.
    /// </summary>
    public MyDivInfo() : this(liblogicalaccess_iksPINVOKE.new_MyDivInfo(), true) {
      if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}
