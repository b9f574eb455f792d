/*
 * Wraps a native bit-manipulation helper whose static methods each pass a BitsetStream's native
 * handle plus bit counts to the native library. Each result is wrapped in a new BitsetStream that
 * owns its native memory. After every native call the pending-exception slot is checked, so a
 * native error surfaces as a managed exception instead of a returned value. An instance holds only
 * a handle and an ownership flag, which Dispose or the finalizer releases once.
 */
using System;

namespace LibLogicalAccess {

public class BitHelper : IDisposable {
  /// <summary>
  /// HandleRef ties the native pointer to this wrapper so the wrapper stays reachable for the
  /// duration of each native call that receives it.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal BitHelper(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BitHelper obj) {
    // A null wrapper maps to a zero handle, so the native side receives a null pointer rather than
    // the call failing here.
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~BitHelper() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock plus zeroing the handle make a second Dispose, or the finalizer running after an
    // explicit Dispose, skip the native delete; clearing the ownership flag before deleting keeps
    // the delete from running twice.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_BitHelper(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public static BitsetStream align(BitsetStream data, uint dataLengthBits) {
	  // The result is constructed with ownership true, so disposing or finalizing the returned
	  // stream frees its native memory; if an exception is pending, that wrapper is dropped
	  // unreturned and left to its finalizer.
	  BitsetStream ret = new BitsetStream(liblogicalaccess_corePINVOKE.BitHelper_align(BitsetStream.getCPtr(data), dataLengthBits), true);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static BitsetStream revert(BitsetStream data, uint dataLengthBits) {
	  BitsetStream ret = new BitsetStream(liblogicalaccess_corePINVOKE.BitHelper_revert(BitsetStream.getCPtr(data), dataLengthBits), true);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static BitsetStream truncateLittleEndian(BitsetStream data, uint dataLengthBits) {
	  BitsetStream ret = new BitsetStream(liblogicalaccess_corePINVOKE.BitHelper_truncateLittleEndian(BitsetStream.getCPtr(data), dataLengthBits), true);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static BitsetStream swapBytes(BitsetStream data) {
	  BitsetStream ret = new BitsetStream(liblogicalaccess_corePINVOKE.BitHelper_swapBytes(BitsetStream.getCPtr(data)), true);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public static BitsetStream extract(BitsetStream data, uint readPosBits, uint readLengthBits) {
	  BitsetStream ret = new BitsetStream(liblogicalaccess_corePINVOKE.BitHelper_extract(BitsetStream.getCPtr(data), readPosBits, readLengthBits), true);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public BitHelper() : this(liblogicalaccess_corePINVOKE.new_BitHelper(), true) {
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

}

}
