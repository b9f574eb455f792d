/*
 * Wraps a native OSDP buffer parser so managed code can pull a valid frame out of a native
 * circular buffer. Each call forwards to the native object held in swigCPtr, and any native error
 * is rethrown once the call returns.
 */
namespace LibLogicalAccess.Reader
{
    using System;
    using System.Runtime.InteropServices;

    public class OSDPBufferParser : CircularBufferParser {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal OSDPBufferParser(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.OSDPBufferParser_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OSDPBufferParser obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  ~OSDPBufferParser() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The ownership flag is cleared before the native delete, so a second Dispose from user
          // code or the finalizer cannot free the object twice.
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_OSDPBufferParser(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public OSDPBufferParser() : this(liblogicalaccess_readerPINVOKE.new_OSDPBufferParser(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector getValidBuffer(IntPtr circular_buffer) {
    // circular_buffer is passed through as a raw pointer, and the result comes back as a
    // ByteVector that owns its native data.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.OSDPBufferParser_getValidBuffer(swigCPtr, circular_buffer), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
