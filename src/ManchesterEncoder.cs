/*
 * Exposes native Manchester encoding and decoding of byte vectors in two variants chosen by an
 * enum. The static encode and decode calls need no instance; an instance only manages a native
 * object through Dispose.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class ManchesterEncoder : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal ManchesterEncoder(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ManchesterEncoder obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ManchesterEncoder() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_ManchesterEncoder(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Values cross to native code as their int positions, G_E_THOMAS as 0 and IEEE_802 as 1, so
  /// reordering the members changes which variant runs.
  /// </summary>
  public enum Type {
    G_E_THOMAS,
    IEEE_802
  }

  public static ByteVector encode(ByteVector arg0, ManchesterEncoder.Type t) {
    // The result wraps a new native vector that the ByteVector owns and frees on Dispose.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ManchesterEncoder_encode(ByteVector.getCPtr(arg0), (int)t), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ByteVector decode(ByteVector arg0, ManchesterEncoder.Type t) {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ManchesterEncoder_decode(ByteVector.getCPtr(arg0), (int)t), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Creates an owning wrapper; encode and decode work without one.
  /// </summary>
  public ManchesterEncoder() : this(liblogicalaccess_corePINVOKE.new_ManchesterEncoder(), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

}

}
