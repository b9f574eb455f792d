/*
 * Exposes the Gunnebo reader provider, obtained through the static getSingletonInstance, whose
 * methods name it, refresh and list its reader units and create new ones. Reader units come back
 * through liblogicalaccess_corePINVOKE.createReaderUnit rather than a direct constructor.
 * getReaderList copies the native list, element by element, into a new managed ReaderUnitVector.
 * Native errors are stored during each call and rethrown before the result is returned.
 */
namespace LibLogicalAccess.Reader {
public class GunneboReaderProvider : ReaderProvider {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal GunneboReaderProvider(nint cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.GunneboReaderProvider_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(GunneboReaderProvider obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~GunneboReaderProvider() {  
    Dispose();  
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
		  swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_GunneboReaderProvider(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public static GunneboReaderProvider getSingletonInstance() {
    nint cPtr = liblogicalaccess_readerPINVOKE.GunneboReaderProvider_getSingletonInstance();
    // Each call builds a new wrapper that owns the returned pointer, so two calls give two managed
    // objects. A zero pointer gives null.
    GunneboReaderProvider ret = (cPtr == System.IntPtr.Zero) ? null : new GunneboReaderProvider(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls the native release on this provider. The managed wrapper and its handle stay as they are
  /// until Dispose.
  /// </summary>
  public override void release() {
    liblogicalaccess_readerPINVOKE.GunneboReaderProvider_release(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getRPType() {
    string ret = liblogicalaccess_readerPINVOKE.GunneboReaderProvider_getRPType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getRPName() {
    string ret = liblogicalaccess_readerPINVOKE.GunneboReaderProvider_getRPName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool refreshReaderList() {
    bool ret = liblogicalaccess_readerPINVOKE.GunneboReaderProvider_refreshReaderList(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ReaderUnitVector getReaderList() {
    nint cPtr = liblogicalaccess_readerPINVOKE.GunneboReaderProvider_getReaderList(swigCPtr);
    // vec is a non-owning view of the native list, so dropping it frees nothing. Its elements are
    // copied into ret below.
    ReaderUnitVector vec = new ReaderUnitVector(cPtr, false);
    ReaderUnitVector ret = new ReaderUnitVector();
    
    // Each native element is fetched by index and handed to the core factory, so ret gets one
    // ReaderUnit per entry. An empty native list gives an empty ret.
    for (int i = 0; i < vec.Count; i++) {
        ret.Add(liblogicalaccess_corePINVOKE.createReaderUnit(liblogicalaccess_corePINVOKE.getVectorReaderUnit(ReaderUnitVector.getCPtr(vec), i), false));
    }
    // This check runs only after the loop, so an error recorded by the native list call is
    // rethrown after the copy has been made.
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ReaderUnit createReaderUnit() {
    nint cPtr = liblogicalaccess_readerPINVOKE.GunneboReaderProvider_createReaderUnit(swigCPtr);
    ReaderUnit ret = liblogicalaccess_corePINVOKE.createReaderUnit(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
