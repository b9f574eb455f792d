/*
 * Wraps a native parser that takes a raw circular-buffer pointer and returns the bytes it
 * considers a valid frame. The parameterless constructor allocates and owns the native parser.
 * Disposal releases it before the base handle.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

public class STidSTRBufferParser : CircularBufferParser {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal STidSTRBufferParser(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.STidSTRBufferParser_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(STidSTRBufferParser obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~STidSTRBufferParser() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_STidSTRBufferParser(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Allocates a new native parser owned by this wrapper, and rethrows any native construction
  /// error.
  /// </summary>
  public STidSTRBufferParser() : this(liblogicalaccess_readerPINVOKE.new_STidSTRBufferParser(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// circular_buffer is a raw pointer handed on unchecked, so it must point to the native buffer
  /// type the parser expects. The result is a new ByteVector that owns its memory.
  /// </summary>
  public override ByteVector getValidBuffer(IntPtr circular_buffer) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.STidSTRBufferParser_getValidBuffer(swigCPtr, circular_buffer), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
