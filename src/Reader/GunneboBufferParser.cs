/*
 * Wraps a native circular-buffer parser, whose getValidBuffer asks the native object to take a
 * valid ByteVector out of a raw circular-buffer pointer. Ownership of the derived pointer is
 * tracked apart from the base, which always owns the upcast pointer. Native errors are rethrown
 * after each call.
 */
namespace LibLogicalAccess.Reader {
public class GunneboBufferParser : CircularBufferParser {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal GunneboBufferParser(nint cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.GunneboBufferParser_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(GunneboBufferParser obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~GunneboBufferParser() {  
    Dispose();  
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
		  swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_GunneboBufferParser(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public GunneboBufferParser() : this(liblogicalaccess_readerPINVOKE.new_GunneboBufferParser(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// circular_buffer is a raw pointer handed through unchanged, with no check on this side. The
  /// returned ByteVector owns its native memory, so disposing it frees the extracted bytes.
  /// </summary>
  public override ByteVector getValidBuffer(nint circular_buffer) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.GunneboBufferParser_getValidBuffer(swigCPtr, circular_buffer), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
