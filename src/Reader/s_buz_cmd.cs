/*
 * Exposes the byte fields of a native command record as properties, each get or set going straight
 * to the native field with no managed copy. After every access, a pending native exception is
 * rethrown. The wrapper deletes the record on Dispose or finalization only if it owns it, and
 * disposal zeroes the handle so later accesses pass a null pointer.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class s_buz_cmd : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native record; it is cleared before deletion so the
  /// record is deleted once.
  /// </summary>
  private bool swigCMemOwnBase;

  internal s_buz_cmd(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(s_buz_cmd obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~s_buz_cmd() {
    Dispose();
  }

  /// <summary>
  /// The lock on this stops the finalizer and an explicit call from both deleting; zeroing the
  /// handle makes a repeat call a no-op.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_readerPINVOKE.delete_s_buz_cmd(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each field in this record is a byte, so every value is limited to 0 to 255 and is written
  /// unchanged to native memory.
  /// </summary>
  public byte reader {
    set {
      liblogicalaccess_readerPINVOKE.s_buz_cmd_reader_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_readerPINVOKE.s_buz_cmd_reader_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// No validation happens here; any byte value is forwarded and its meaning is decided natively.
  /// </summary>
  public byte toneCode {
    set {
      liblogicalaccess_readerPINVOKE.s_buz_cmd_toneCode_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_readerPINVOKE.s_buz_cmd_toneCode_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Written and read as a raw byte; any unit is decided natively.
  /// </summary>
  public byte onTime {
    set {
      liblogicalaccess_readerPINVOKE.s_buz_cmd_onTime_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_readerPINVOKE.s_buz_cmd_onTime_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same raw byte forwarding as onTime, with no check that the two are consistent.
  /// </summary>
  public byte offTime {
    set {
      liblogicalaccess_readerPINVOKE.s_buz_cmd_offTime_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_readerPINVOKE.s_buz_cmd_offTime_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Stored as a byte, so 255 is the largest count this field can hold.
  /// </summary>
  public byte count {
    set {
      liblogicalaccess_readerPINVOKE.s_buz_cmd_count_set(swigCPtr, value);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_readerPINVOKE.s_buz_cmd_count_get(swigCPtr);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a new native record owned by this wrapper; a native error is rethrown once the
  /// handle is stored.
  /// </summary>
  public s_buz_cmd() : this(liblogicalaccess_readerPINVOKE.new_s_buz_cmd(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
