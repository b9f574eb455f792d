/*
 * Wraps a native serial port description that holds a device name and a baud rate. It can be
 * created empty or from a device name, read back, and given a new baud rate. Each method forwards
 * to the native object and then rethrows any exception the native side left pending.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A serial port: its device name and baud rate, serialized with the transport that uses it.
/// </summary>
public class SerialPortXml : XmlSerializable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal SerialPortXml(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.SerialPortXml_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    // HandleRef keeps this wrapper reachable for the length of each native call that receives
    // swigCPtr, so the finalizer cannot free the port in the middle of a call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SerialPortXml obj) {
    // A null port maps to a zero handle, so callers such as SerialPortDataTransport.setSerialPort
    // pass a null native pointer instead of throwing a NullReferenceException in C#.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SerialPortXml() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_SerialPortXml(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public SerialPortXml() : this(liblogicalaccess_readerPINVOKE.new_SerialPortXml__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A port of the given device name (e.g. /dev/ttyS0 or COM1).
  /// </summary>
  public SerialPortXml(string dev) : this(liblogicalaccess_readerPINVOKE.new_SerialPortXml__SWIG_1(dev), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public string getName() {
    string ret = liblogicalaccess_readerPINVOKE.SerialPortXml_getName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint getBaudrate() {
    uint ret = liblogicalaccess_readerPINVOKE.SerialPortXml_getBaudrate(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The value is passed through as given; a zero or unusual rate is not rejected on this side.
  /// </summary>
  public void setBaudrate(uint baudrate) {
    liblogicalaccess_readerPINVOKE.SerialPortXml_setBaudrate(swigCPtr, baudrate);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
