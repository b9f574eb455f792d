namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A data transport over a serial port. Opening the port connects the transport to the reader on it.
/// </summary>
public class SerialPortDataTransport : DataTransport {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal SerialPortDataTransport(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.SerialPortDataTransport_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SerialPortDataTransport obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SerialPortDataTransport() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_SerialPortDataTransport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The port to use from now on; the transport is disconnected from the one it had.
  /// </summary>
  public virtual void setSerialPort(SerialPortXml port) {
    liblogicalaccess_readerPINVOKE.SerialPortDataTransport_setSerialPort(swigCPtr, SerialPortXml.getCPtr(port));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public SerialPortXml getSerialPort() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.SerialPortDataTransport_getSerialPort(swigCPtr);
    SerialPortXml ret = (cPtr == IntPtr.Zero) ? null : new SerialPortXml(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
