/*
 * Wraps a native reader-card adapter that takes commands as byte vectors and sends them with or
 * without a timeout. It offers virtual hooks to adapt commands and answers, plus a swappable data
 * transport and result checker. Each method passes the held handle to a
 * liblogicalaccess_dataPINVOKE function and rethrows any exception the native side left pending.
 * Dispose deletes the native object only when this wrapper was created as its owner, then clears
 * the handle so repeated calls do nothing.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class ReaderCardAdapter : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper was created as owner of the native object. Only then does Dispose call
  /// delete_ReaderCardAdapter.
  /// </summary>
  private bool swigCMemOwnBase;

  internal ReaderCardAdapter(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ReaderCardAdapter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ReaderCardAdapter() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_dataPINVOKE.delete_ReaderCardAdapter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ReaderCardAdapter() : this(liblogicalaccess_dataPINVOKE.new_ReaderCardAdapter(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector adaptCommand(ByteVector command) {
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.ReaderCardAdapter_adaptCommand(swigCPtr, ByteVector.getCPtr(command)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector adaptAnswer(ByteVector answer) {
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.ReaderCardAdapter_adaptAnswer(swigCPtr, ByteVector.getCPtr(answer)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DataTransport getDataTransport() {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.ReaderCardAdapter_getDataTransport(swigCPtr);
    // The transport is built through createDataTransport with ownership false, so disposing the
    // returned object does not delete the native transport.
    DataTransport ret = liblogicalaccess_dataPINVOKE.createDataTransport(cPtr, false);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setDataTransport(DataTransport dataTransport) {
    liblogicalaccess_dataPINVOKE.ReaderCardAdapter_setDataTransport(swigCPtr, DataTransport.getCPtr(dataTransport));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The two overloads map to separate native entry points. This one forwards the caller's timeout
  /// unchanged; the other passes no timeout argument.
  /// </summary>
  public virtual ByteVector sendCommand(ByteVector command, int timeout) {
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.ReaderCardAdapter_sendCommand__SWIG_0(swigCPtr, ByteVector.getCPtr(command), timeout), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector sendCommand(ByteVector command) {
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.ReaderCardAdapter_sendCommand__SWIG_1(swigCPtr, ByteVector.getCPtr(command)), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ResultChecker getResultChecker() {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.ReaderCardAdapter_getResultChecker(swigCPtr);
    // A zero pointer yields null. Otherwise, unlike getDataTransport, the checker is wrapped with
    // ownership true, so its Dispose runs delete_ResultChecker.
    ResultChecker ret = (cPtr == IntPtr.Zero) ? null : new ResultChecker(cPtr, true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setResultChecker(ResultChecker checker) {
    // Passing null sends a zero pointer through ResultChecker.getCPtr.
    liblogicalaccess_dataPINVOKE.ReaderCardAdapter_setResultChecker(swigCPtr, ResultChecker.getCPtr(checker));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
