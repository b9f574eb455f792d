/*
 * Exposes static buffer conversions implemented natively: Base64 and hex encoding, decoding text
 * back into byte buffers, and reading or writing fixed-width integers and strings in a ByteVector.
 * Each method forwards a ByteVector's native handle or a string to the native library. It then
 * checks the pending-exception slot, so a native error is rethrown as a managed exception before
 * any result is returned. Methods returning a ByteVector wrap a freshly returned native pointer
 * with ownership, while string and integer results are plain managed values. The instance side
 * only manages the lifetime of its own handle.
 */
using System;

namespace LibLogicalAccess {

public class BufferHelper : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; Dispose clears it before deleting so the
  /// delete runs at most once.
  /// </summary>
  private bool swigCMemOwnBase;

  internal BufferHelper(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BufferHelper obj) {
    // Passing null yields a zero handle instead of throwing here.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~BufferHelper() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on the instance serialises Dispose with the finalizer; once the handle is zeroed,
    // later calls only suppress finalization.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_BufferHelper(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public static string toBase64(ByteVector buf) {
	  // The returned string is already a managed value, so nothing needs disposing; only the
	  // pending-exception check can turn a native failure into an exception.
	  string ret = liblogicalaccess_corePINVOKE.BufferHelper_toBase64(ByteVector.getCPtr(buf));
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static ByteVector fromBase64(string b64str) {
	  // The decoded bytes come back as a new native vector owned by the returned ByteVector; if a
	  // native error is pending, that wrapper is dropped unreturned and left to its finalizer.
	  ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.BufferHelper_fromBase64(b64str), true);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static string getHex(ByteVector buffer) {
	  // The two getHex overloads map to distinct native entry points, one taking a byte vector
	  // handle and one taking a string marshalled by the runtime.
	  string ret = liblogicalaccess_corePINVOKE.BufferHelper_getHex__SWIG_0(ByteVector.getCPtr(buffer));
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static string getHex(string buffer) {
	  string ret = liblogicalaccess_corePINVOKE.BufferHelper_getHex__SWIG_1(buffer);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static ByteVector fromHexString(string hexString) {
	  ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.BufferHelper_fromHexString(hexString), true);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static string getStdString(ByteVector buffer) {
	  string ret = liblogicalaccess_corePINVOKE.BufferHelper_getStdString(ByteVector.getCPtr(buffer));
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  /// <summary>
  /// Writers return nothing, so the only signal of a native failure is the pending-exception check
  /// that follows the call.
  /// </summary>
  public static void setUShort(ByteVector buffer, ushort value) {
    liblogicalaccess_corePINVOKE.BufferHelper_setUShort(ByteVector.getCPtr(buffer), value);
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// offset is filled by the native call; the getInt32, getUInt32, getUInt64 and getUInt16 readers
  /// below use the same out pattern.
  /// </summary>
  public static ushort getUShort(ByteVector buffer, out uint offset) {
	  ushort ret = liblogicalaccess_corePINVOKE.BufferHelper_getUShort(ByteVector.getCPtr(buffer), out offset);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static void setInt32(ByteVector buffer, int value) {
    liblogicalaccess_corePINVOKE.BufferHelper_setInt32(ByteVector.getCPtr(buffer), value);
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public static int getInt32(ByteVector buffer, out uint offset) {
	  int ret = liblogicalaccess_corePINVOKE.BufferHelper_getInt32(ByteVector.getCPtr(buffer), out offset);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static uint getUInt32(ByteVector buffer, out uint offset) {
	  uint ret = liblogicalaccess_corePINVOKE.BufferHelper_getUInt32(ByteVector.getCPtr(buffer), out offset);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static void setUInt32(ByteVector buffer, uint value) {
    liblogicalaccess_corePINVOKE.BufferHelper_setUInt32(ByteVector.getCPtr(buffer), value);
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public static void setUInt64(ByteVector buffer, ulong value) {
    liblogicalaccess_corePINVOKE.BufferHelper_setUInt64(ByteVector.getCPtr(buffer), value);
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public static ulong getUInt64(ByteVector buffer, out uint offset) {
	  ulong ret = liblogicalaccess_corePINVOKE.BufferHelper_getUInt64(ByteVector.getCPtr(buffer), out offset);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  /// <summary>
  /// Unlike setUShort, this writer takes a uint value, which is passed through unchanged to the
  /// native call.
  /// </summary>
  public static void setUInt16(ByteVector buffer, uint value) {
    liblogicalaccess_corePINVOKE.BufferHelper_setUInt16(ByteVector.getCPtr(buffer), value);
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public static uint getUInt16(ByteVector buffer, out uint offset) {
	  uint ret = liblogicalaccess_corePINVOKE.BufferHelper_getUInt16(ByteVector.getCPtr(buffer), out offset);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  /// <summary>
  /// value is marshalled by the runtime, while buffer is passed by its native handle rather than
  /// copied into managed memory.
  /// </summary>
  public static void setString(ByteVector buffer, string value) {
    liblogicalaccess_corePINVOKE.BufferHelper_setString(ByteVector.getCPtr(buffer), value);
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Allocates a native instance and owns it; the pending check runs only after the chained
  /// constructor has stored the handle, so a failing construction still leaves a finalizable
  /// wrapper.
  /// </summary>
  public BufferHelper() : this(liblogicalaccess_corePINVOKE.new_BufferHelper(), true) {
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

}
}
