/*
 * Passes outgoing and incoming byte vectors through a native reader-card adapter. adaptCommand
 * handles bytes on their way to the native adapter and adaptAnswer handles the bytes that come
 * back. STX and ETX expose two byte constants held on the native side. Each result is a new
 * ByteVector that owns its native memory, and native errors are rethrown after each call.
 */
namespace LibLogicalAccess.Reader {
public class GunneboReaderCardAdapter : ReaderCardAdapter {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal GunneboReaderCardAdapter(nint cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.GunneboReaderCardAdapter_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(GunneboReaderCardAdapter obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~GunneboReaderCardAdapter() {  
    Dispose();  
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
		  swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_GunneboReaderCardAdapter(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Static and read from the native side on every access. Nothing is cached here, so each get
  /// makes a native call and may throw a pending exception.
  /// </summary>
  public static byte STX {
    get {
      byte ret = liblogicalaccess_readerPINVOKE.GunneboReaderCardAdapter_STX_get();
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static byte ETX {
    get {
      byte ret = liblogicalaccess_readerPINVOKE.GunneboReaderCardAdapter_ETX_get();
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public GunneboReaderCardAdapter() : this(liblogicalaccess_readerPINVOKE.new_GunneboReaderCardAdapter(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector adaptCommand(ByteVector command) {
    // The command is passed by handle, so a null command reaches the native side as a zero
    // pointer. The result is a new ByteVector wrapper that owns what the native call returned.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.GunneboReaderCardAdapter_adaptCommand(swigCPtr, ByteVector.getCPtr(command)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector adaptAnswer(ByteVector answer) {
    // Mirrors adaptCommand for received bytes and returns a new owning ByteVector.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.GunneboReaderCardAdapter_adaptAnswer(swigCPtr, ByteVector.getCPtr(answer)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
