/*
 * Exposes the fields of a native record (reader number, status, type, quality, length and a
 * template pointer) as properties that read or write the native memory on each access. Enum fields
 * cross the boundary as ints and are cast back without validation. The template is only a pointer:
 * the getter hands out a non-owning wrapper, so the bytes behind it are never copied or freed on
 * the managed side. The record itself is deleted on Dispose or finalization only when this wrapper
 * owns it.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class s_bioreadr : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag for the native record; it is reset before the delete so that a second Dispose
  /// or the finalizer cannot delete again.
  /// </summary>
  private bool swigCMemOwnBase;

  internal s_bioreadr(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(s_bioreadr obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~s_bioreadr() {
    Dispose();
  }

  /// <summary>
  /// Locks on this, deletes only an owned non-zero pointer, then zeroes the handle so later calls
  /// skip the delete.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_readerPINVOKE.delete_s_bioreadr(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public byte readerNumber {
    set {
      liblogicalaccess_readerPINVOKE.s_bioreadr_readerNumber_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_readerPINVOKE.s_bioreadr_readerNumber_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public BiometricStatus status {
    set {
      // The enum is passed as its int value; the getter casts any int back without checking it.
      liblogicalaccess_readerPINVOKE.s_bioreadr_status_set(swigCPtr, (int)value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      BiometricStatus ret = (BiometricStatus)liblogicalaccess_readerPINVOKE.s_bioreadr_status_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public BiometricType bioType {
    set {
      // Same int round trip as status, with no range check in either direction.
      liblogicalaccess_readerPINVOKE.s_bioreadr_bioType_set(swigCPtr, (int)value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      BiometricType ret = (BiometricType)liblogicalaccess_readerPINVOKE.s_bioreadr_bioType_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Stored as a byte, so it is limited to 0 to 255.
  /// </summary>
  public byte bioQuality {
    set {
      liblogicalaccess_readerPINVOKE.s_bioreadr_bioQuality_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_readerPINVOKE.s_bioreadr_bioQuality_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A byte, so at most 255; this setter does not touch bioTemplate, and the managed side never
  /// relates the two fields.
  /// </summary>
  public byte bioLength {
    set {
      liblogicalaccess_readerPINVOKE.s_bioreadr_bioLength_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_readerPINVOKE.s_bioreadr_bioLength_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_unsigned_char bioTemplate {
    set {
      // Only the pointer is passed on, and a null value becomes a zero handle; no bytes are
      // copied.
      liblogicalaccess_readerPINVOKE.s_bioreadr_bioTemplate_set(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_readerPINVOKE.s_bioreadr_bioTemplate_get(swigCPtr);
      // A zero pointer gives null; otherwise the wrapper is created with ownership false and has
      // no Dispose, so nothing on the managed side ever frees this memory.
      SWIGTYPE_p_unsigned_char ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(cPtr, false);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Creates a new native record owned by this wrapper; a pending native error is thrown after the
  /// handle is set.
  /// </summary>
  public s_bioreadr() : this(liblogicalaccess_readerPINVOKE.new_s_bioreadr(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
