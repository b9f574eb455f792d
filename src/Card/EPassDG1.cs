/*
 * Exposes the fields of a native record as read-write properties. Each property calls a native
 * getter or setter on every access, so nothing is cached on the managed side, and two reads can
 * differ if native code changes the record in between. After each call the wrapper checks
 * SWIGPendingException and rethrows any native error. Most fields are strings, and the two date
 * fields are opaque wrappers around a native time_point. The public constructor creates the native
 * record, and Dispose deletes it when this wrapper owns it.
 */
namespace LibLogicalAccess.Card {

using System;
using System.Runtime.InteropServices;

public class EPassDG1 : IDisposable {
  /// <summary>
  /// Native address of the record. Dispose clears it, so any later disposal does nothing.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected so derived wrappers can see whether this instance still owns the native record. It
  /// is cleared before the delete, so the delete happens once.
  /// </summary>
  protected bool swigCMemOwnBase;

  /// <summary>
  /// With cMemoryOwn false, the wrapper only views a record owned elsewhere, and Dispose never
  /// deletes it.
  /// </summary>
  internal EPassDG1(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle rather than throwing.
  /// </summary>
  internal static HandleRef getCPtr(EPassDG1 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Fallback for when Dispose was never called; once Dispose has run, finalization is suppressed.
  /// </summary>
  ~EPassDG1() {
    Dispose();
  }

  /// <summary>
  /// Virtual so a derived wrapper can release its own handle and then call this. The lock keeps an
  /// explicit call from racing the finalizer, and the zero check makes repeat calls harmless.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_EPassDG1(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each string property reads and writes straight through to the native field on every access; no
  /// value is held in this wrapper.
  /// </summary>
  public string type_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_type__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_type__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  public string emitter_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_emitter__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_emitter__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  public string owner_name_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_owner_name__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_owner_name__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  public string doc_no_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_doc_no__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_doc_no__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  /// <summary>
  /// Stored independently of doc_no_. This setter writes only the checksum field, and the doc_no_
  /// setter calls no checksum entry point, so keeping the two consistent is up to the caller.
  /// </summary>
  public string checksum_doc_no_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_checksum_doc_no__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_checksum_doc_no__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  public string nationality_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_nationality__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_nationality__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  /// <summary>
  /// The getter wraps the returned native time_point handle with ownership true, so every read
  /// yields a new object that the caller should dispose. The setter passes the handle of value, and
  /// a null value becomes a zero handle through getCPtr.
  /// </summary>
  public SWIGTYPE_p_std__chrono__system_clock__time_point birthdate_ { 
	  get {
		  SWIGTYPE_p_std__chrono__system_clock__time_point ret = new SWIGTYPE_p_std__chrono__system_clock__time_point(liblogicalaccess_cardPINVOKE.EPassDG1_birthdate__get(swigCPtr), true);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_birthdate__set(swigCPtr, SWIGTYPE_p_std__chrono__system_clock__time_point.getCPtr(value));
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  /// <summary>
  /// Like checksum_doc_no_, this is written separately from birthdate_; setting the date does not
  /// update it.
  /// </summary>
  public string checksum_birthdate_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_checksum_birthdate__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_checksum_birthdate__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  public string gender_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_gender__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_gender__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  /// <summary>
  /// Follows the same ownership rules as birthdate_: each read returns a new wrapper that owns its
  /// native time_point.
  /// </summary>
  public SWIGTYPE_p_std__chrono__system_clock__time_point expiration_ { 
	  get {
		  SWIGTYPE_p_std__chrono__system_clock__time_point ret = new SWIGTYPE_p_std__chrono__system_clock__time_point(liblogicalaccess_cardPINVOKE.EPassDG1_expiration__get(swigCPtr), true);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_expiration__set(swigCPtr, SWIGTYPE_p_std__chrono__system_clock__time_point.getCPtr(value));
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  public string checksum_expiration_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_checksum_expiration__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_checksum_expiration__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  public string optional_data_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_optional_data__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_optional_data__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  /// <summary>
  /// Paired with optional_data_ in the same way as the other checksum fields, with neither setter
  /// touching the other.
  /// </summary>
  public string checksum_optional_data_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_checksum_optional_data__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_checksum_optional_data__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  /// <summary>
  /// A field of its own, read and set independently of the per-field checksums above.
  /// </summary>
  public string checksum_ { 
	  get {
		  string ret = liblogicalaccess_cardPINVOKE.EPassDG1_checksum__get(swigCPtr);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
		  return ret;
	  } 
	  set {
		  liblogicalaccess_cardPINVOKE.EPassDG1_checksum__set(swigCPtr, value);
		  if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
	  } 
  }

  /// <summary>
  /// Allocates a new native record owned by this wrapper. A pending native error is rethrown before
  /// the object can be used.
  /// </summary>
  public EPassDG1() : this(liblogicalaccess_cardPINVOKE.new_EPassDG1(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
