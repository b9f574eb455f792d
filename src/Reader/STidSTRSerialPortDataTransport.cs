/*
 * Wraps a native STid STR serial-port transport and forwards port selection, transport type, XML
 * node name and (de)serialization to liblogicalaccess_readerPINVOKE. Disposal follows one order:
 * this class deletes its own pointer if it owns it, clears its handle, then disposes the
 * SerialPortDataTransport base, which holds the upcast pointer. After every native call, a pending
 * native exception is rethrown before anything is returned.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Reader {
public class STidSTRSerialPortDataTransport : SerialPortDataTransport {
  /// <summary>
  /// Handle to the native transport as this class's type; it is zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set when this wrapper must delete the native transport; it is reset before the delete so the
  /// delete happens once.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always gets the upcast pointer with ownership true; this class's own delete depends
  /// only on cMemoryOwn.
  /// </summary>
  internal STidSTRSerialPortDataTransport(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.STidSTRSerialPortDataTransport_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(STidSTRSerialPortDataTransport obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~STidSTRSerialPortDataTransport() {
    Dispose();
  }

  /// <summary>
  /// Locks on this, deletes only an owned non-zero pointer, zeroes the handle so repeat calls do
  /// nothing here, then lets the base release its reference.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_STidSTRSerialPortDataTransport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Builds the native transport for the named port and takes ownership; the parameterless overload
  /// below builds one without a port name.
  /// </summary>
  public STidSTRSerialPortDataTransport(string portname) : this(liblogicalaccess_readerPINVOKE.new_STidSTRSerialPortDataTransport__SWIG_0(portname), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public STidSTRSerialPortDataTransport() : this(liblogicalaccess_readerPINVOKE.new_STidSTRSerialPortDataTransport__SWIG_1(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null port becomes a zero handle via SerialPortXml.getCPtr rather than a managed exception.
  /// </summary>
  public override void setSerialPort(SerialPortXml port) {
    liblogicalaccess_readerPINVOKE.STidSTRSerialPortDataTransport_setSerialPort(swigCPtr, SerialPortXml.getCPtr(port));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getTransportType() {
    string ret = liblogicalaccess_readerPINVOKE.STidSTRSerialPortDataTransport_getTransportType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The node arguments here and in unSerialize are opaque native pointers handed over unchanged.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_readerPINVOKE.STidSTRSerialPortDataTransport_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_readerPINVOKE.STidSTRSerialPortDataTransport_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_readerPINVOKE.STidSTRSerialPortDataTransport_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
