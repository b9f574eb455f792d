/*
 * Wraps a native Elatec serial-port transport so managed code can build one for a named port or
 * with no port, attach a serial-port description, and save or load it through native XML nodes.
 * Each native call forwards the held handle through P/Invoke and rethrows any pending native
 * exception afterward. The wrapper is split across two levels: this class may own the derived
 * native object, while the SerialPortDataTransport base always owns the upcast pointer it
 * receives.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class ElatecSerialPortDataTransport : SerialPortDataTransport {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal new static HandleRef getCPtr(ElatecSerialPortDataTransport obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElatecSerialPortDataTransport() {
    Dispose();
  }

  /// <summary>
  /// The lock serialises an explicit Dispose with the finalizer's call; whichever runs first
  /// deletes an owned native object and zeroes the handle.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_ElatecSerialPortDataTransport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  internal ElatecSerialPortDataTransport(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.ElatecSerialPortDataTransport_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// portname is passed to the native constructor as given; the parameterless form below creates a
  /// transport without naming a port here.
  /// </summary>
  public ElatecSerialPortDataTransport(string portname) : this(liblogicalaccess_readerPINVOKE.new_ElatecSerialPortDataTransport__SWIG_0(portname), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElatecSerialPortDataTransport() : this(liblogicalaccess_readerPINVOKE.new_ElatecSerialPortDataTransport__SWIG_1(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void setSerialPort(SerialPortXml port) {
    // Only the port's native handle crosses over, obtained through SerialPortXml.getCPtr.
    liblogicalaccess_readerPINVOKE.ElatecSerialPortDataTransport_setSerialPort(swigCPtr, SerialPortXml.getCPtr(port));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getTransportType() {
    string ret = liblogicalaccess_readerPINVOKE.ElatecSerialPortDataTransport_getTransportType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Node pointers go to native code unchanged.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_readerPINVOKE.ElatecSerialPortDataTransport_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_readerPINVOKE.ElatecSerialPortDataTransport_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_readerPINVOKE.ElatecSerialPortDataTransport_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
