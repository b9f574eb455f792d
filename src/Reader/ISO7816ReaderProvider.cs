/*
 * Wraps a native ISO 7816 reader provider that creates reader units. The createReaderUnit override
 * returns a base ReaderUnit built by the core module's createReaderUnit helper with ownership
 * false. The named overload returns an ISO7816ReaderUnit wrapper that owns its pointer. Disposal
 * follows the same lock and ownership sequence as the other wrappers.
 */
namespace LibLogicalAccess.Reader {

/// <summary>
/// The Reader provider for generic ISO 7816 reader A factory that creates ISO 7816 reader units
/// </summary>
public class ISO7816ReaderProvider : ReaderProvider {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal ISO7816ReaderProvider(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.ISO7816ReaderProvider_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ISO7816ReaderProvider obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO7816ReaderProvider() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_ISO7816ReaderProvider(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The pointer goes through liblogicalaccess_corePINVOKE.createReaderUnit with ownership false,
  /// so that helper builds the result instead of this method.
  /// </summary>
  public override ReaderUnit createReaderUnit() {
    global::System.IntPtr cPtr = liblogicalaccess_readerPINVOKE.ISO7816ReaderProvider_createReaderUnit__SWIG_0_0(swigCPtr);
    ReaderUnit ret = liblogicalaccess_corePINVOKE.createReaderUnit(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// readerunitname is marshalled as a string. A zero native pointer gives null, and any other
  /// pointer gives an owning ISO7816ReaderUnit.
  /// </summary>
  public virtual ISO7816ReaderUnit createReaderUnit(string readerunitname) {
    global::System.IntPtr cPtr = liblogicalaccess_readerPINVOKE.ISO7816ReaderProvider_createReaderUnit__SWIG_1(swigCPtr, readerunitname);
    ISO7816ReaderUnit ret = (cPtr == global::System.IntPtr.Zero) ? null : new ISO7816ReaderUnit(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
