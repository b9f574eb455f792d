namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the data transports: how frames reach a reader (PC/SC, serial port, network...). It
/// sends a command and answers what the device answers; its settings serialize as XML.
/// </summary>
public class DataTransport : XmlSerializable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal DataTransport(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.DataTransport_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DataTransport obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataTransport() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_DataTransport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual string getTransportType() {
    string ret = liblogicalaccess_corePINVOKE.DataTransport_getTransportType(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Opens the transport; true on success.
  /// </summary>
  public virtual bool connect() {
    bool ret = liblogicalaccess_corePINVOKE.DataTransport_connect(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void disconnect() {
    liblogicalaccess_corePINVOKE.DataTransport_disconnect(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual bool isConnected() {
    bool ret = liblogicalaccess_corePINVOKE.DataTransport_isConnected(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string getName() {
    string ret = liblogicalaccess_corePINVOKE.DataTransport_getName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends a frame and answers the device's answer, waiting up to timeout milliseconds. The
  /// overload without a timeout leaves the choice to the native side.
  /// </summary>
  public virtual ByteVector sendCommand(ByteVector command, int timeout) {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.DataTransport_sendCommand__SWIG_0(swigCPtr, ByteVector.getCPtr(command), timeout), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector sendCommand(ByteVector command) {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.DataTransport_sendCommand__SWIG_1(swigCPtr, ByteVector.getCPtr(command)), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The last frame sent.
  /// </summary>
  public virtual ByteVector getLastCommand() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.DataTransport_getLastCommand(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The last answer received.
  /// </summary>
  public virtual ByteVector getLastResult() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.DataTransport_getLastResult(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
