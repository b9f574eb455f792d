/*
 * Wraps a native serial-port data transport for managed code. The class keeps its own handle and
 * gives SerialPortDataTransport an upcast pointer with its own ownership. Each method forwards to
 * a native function and then rethrows any pending native exception. The two public constructors
 * differ only in whether a port name is handed to the native constructor. Disposal deletes the
 * owned native object before disposing the base.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Reader {

public class DeisterSerialPortDataTransport : SerialPortDataTransport {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class always owns the upcast pointer, independently of cMemoryOwn.
  /// </summary>
  internal DeisterSerialPortDataTransport(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.DeisterSerialPortDataTransport_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeisterSerialPortDataTransport obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DeisterSerialPortDataTransport() {
    Dispose();
  }

  /// <summary>
  /// Deletion happens at most once because the ownership flag is cleared first; a repeated call
  /// still reaches base.Dispose.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_DeisterSerialPortDataTransport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// portname is passed as is to the native constructor; any native error is thrown after the
  /// object is constructed.
  /// </summary>
  public DeisterSerialPortDataTransport(string portname) : this(liblogicalaccess_readerPINVOKE.new_DeisterSerialPortDataTransport__SWIG_0(portname), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Uses the native constructor that takes no port name.
  /// </summary>
  public DeisterSerialPortDataTransport() : this(liblogicalaccess_readerPINVOKE.new_DeisterSerialPortDataTransport__SWIG_1(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void setSerialPort(SerialPortXml port) {
    // getCPtr turns a null port into a zero pointer, so null reaches the native side rather than
    // failing here.
    liblogicalaccess_readerPINVOKE.DeisterSerialPortDataTransport_setSerialPort(swigCPtr, SerialPortXml.getCPtr(port));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getTransportType() {
    string ret = liblogicalaccess_readerPINVOKE.DeisterSerialPortDataTransport_getTransportType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    // parentNode is not wrapped in a HandleRef, so the caller must keep the node alive for the
    // call.
    liblogicalaccess_readerPINVOKE.DeisterSerialPortDataTransport_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_readerPINVOKE.DeisterSerialPortDataTransport_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_readerPINVOKE.DeisterSerialPortDataTransport_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
