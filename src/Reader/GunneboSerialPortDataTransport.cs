/*
 * Wraps a native serial-port data transport for the Gunnebo reader, built from a port name or with
 * no arguments. setSerialPort and setChecksum pass settings to the native transport. serialize and
 * unSerialize pass raw node pointers through, and getTransportType and getDefaultXmlNodeName read
 * strings from the native transport. The base owns the upcast pointer and swigCMemOwnDerived
 * governs the derived one. Native errors are rethrown after each call.
 */
namespace LibLogicalAccess.Reader {
public class GunneboSerialPortDataTransport : SerialPortDataTransport {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal GunneboSerialPortDataTransport(nint cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.GunneboSerialPortDataTransport_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(GunneboSerialPortDataTransport obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~GunneboSerialPortDataTransport() {  
    Dispose();  
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
		  swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_GunneboSerialPortDataTransport(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// portname is marshalled as a string to the native constructor. The two constructors reach
  /// different native overloads, and each gives an owning wrapper.
  /// </summary>
  public GunneboSerialPortDataTransport(string portname) : this(liblogicalaccess_readerPINVOKE.new_GunneboSerialPortDataTransport__SWIG_0(portname), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public GunneboSerialPortDataTransport() : this(liblogicalaccess_readerPINVOKE.new_GunneboSerialPortDataTransport__SWIG_1(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void setSerialPort(SerialPortXml port) {
    // The port is passed by its handle from SerialPortXml.getCPtr, so a null port reaches the
    // native side as a zero pointer. This wrapper keeps no managed reference to port.
    liblogicalaccess_readerPINVOKE.GunneboSerialPortDataTransport_setSerialPort(swigCPtr, SerialPortXml.getCPtr(port));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setChecksum(bool checksum) {
    // checksum is passed straight to the native transport, and this wrapper keeps no copy of it.
    liblogicalaccess_readerPINVOKE.GunneboSerialPortDataTransport_setChecksum(swigCPtr, checksum);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getTransportType() {
    string ret = liblogicalaccess_readerPINVOKE.GunneboSerialPortDataTransport_getTransportType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is a raw native pointer handed through unchanged. unSerialize below treats node the
  /// same way.
  /// </summary>
  public void serialize(nint parentNode) {
    liblogicalaccess_readerPINVOKE.GunneboSerialPortDataTransport_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(nint node) {
    liblogicalaccess_readerPINVOKE.GunneboSerialPortDataTransport_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_readerPINVOKE.GunneboSerialPortDataTransport_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
