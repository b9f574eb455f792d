/*
 * Wraps the native configuration of a Gunnebo reader unit. It can be reset, written to or read
 * from raw native node pointers, and it reports its default XML node name. The internal
 * constructor gives the base the upcast pointer with ownership, while swigCMemOwnDerived decides
 * whether Dispose deletes the derived object. Native errors are rethrown after each call.
 */
namespace LibLogicalAccess.Reader {
public class GunneboReaderUnitConfiguration : ReaderUnitConfiguration {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal GunneboReaderUnitConfiguration(nint cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.GunneboReaderUnitConfiguration_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(GunneboReaderUnitConfiguration obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~GunneboReaderUnitConfiguration() {  
    Dispose();  
  }

  /// <summary>
  /// Deletes the derived native configuration only when it is owned. The flag is cleared first, so
  /// a second Dispose leaves it alone.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
		  swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_GunneboReaderUnitConfiguration(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public GunneboReaderUnitConfiguration() : this(liblogicalaccess_readerPINVOKE.new_GunneboReaderUnitConfiguration(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Nothing is returned, so an error shows only as a rethrown pending exception.
  /// </summary>
  public override void resetConfiguration() {
    liblogicalaccess_readerPINVOKE.GunneboReaderUnitConfiguration_resetConfiguration(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// parentNode here, and node in unSerialize, are raw native pointers passed through unchanged,
  /// with no null check on this side.
  /// </summary>
  public void serialize(nint parentNode) {
    liblogicalaccess_readerPINVOKE.GunneboReaderUnitConfiguration_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(nint node) {
    liblogicalaccess_readerPINVOKE.GunneboReaderUnitConfiguration_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Fetches the name from the native object on each call; nothing is cached here.
  /// </summary>
  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_readerPINVOKE.GunneboReaderUnitConfiguration_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
