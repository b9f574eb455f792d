/*
 * Wraps a native ISO 7816 card adapter that turns commands into reader frames and answers back
 * into payloads. It also sends commands with an optional code and timeout and computes an HMAC
 * over a buffer. Constructors choose a native overload by the number of arguments, and enum
 * arguments cross as ints. Each call wraps a returned byte vector as owned and then rethrows any
 * pending native error.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

public class STidSTRReaderCardAdapter : LibLogicalAccess.Card.ISO7816ReaderCardAdapter {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base adapter receives the upcast pointer with ownership, and this class tracks its own
  /// pointer and ownership flag.
  /// </summary>
  internal STidSTRReaderCardAdapter(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.STidSTRReaderCardAdapter_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(STidSTRReaderCardAdapter obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~STidSTRReaderCardAdapter() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_STidSTRReaderCardAdapter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// adapterType crosses as its int value. The two shorter constructors call distinct native
  /// overloads, so the native code chooses the values for omitted arguments.
  /// </summary>
  public STidSTRReaderCardAdapter(STidCmdType adapterType, bool iso7816) : this(liblogicalaccess_readerPINVOKE.new_STidSTRReaderCardAdapter__SWIG_0((int)adapterType, iso7816), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public STidSTRReaderCardAdapter(STidCmdType adapterType) : this(liblogicalaccess_readerPINVOKE.new_STidSTRReaderCardAdapter__SWIG_1((int)adapterType), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public STidSTRReaderCardAdapter() : this(liblogicalaccess_readerPINVOKE.new_STidSTRReaderCardAdapter__SWIG_2(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Every read calls into native code, because the value is not cached in C#.
  /// </summary>
  public static byte SOF {
    get {
      byte ret = liblogicalaccess_readerPINVOKE.STidSTRReaderCardAdapter_SOF_get();
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public override ByteVector adaptCommand(ByteVector command) {
    // adaptCommand and adaptAnswer each return a new owned vector, and the input vector is passed
    // by handle.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.STidSTRReaderCardAdapter_adaptCommand(swigCPtr, ByteVector.getCPtr(command)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector adaptAnswer(ByteVector answer) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.STidSTRReaderCardAdapter_adaptAnswer(swigCPtr, ByteVector.getCPtr(answer)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector sendCommand(ushort commandCode, ByteVector command, int timeout) {
    // commandCode is a 16-bit unsigned value passed as is. The overload without timeout uses its
    // own native entry, so the native side chooses the wait.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.STidSTRReaderCardAdapter_sendCommand__SWIG_0(swigCPtr, commandCode, ByteVector.getCPtr(command), timeout), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector sendCommand(ushort commandCode, ByteVector command) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.STidSTRReaderCardAdapter_sendCommand__SWIG_1(swigCPtr, commandCode, ByteVector.getCPtr(command)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector sendCommand(ByteVector command, int timeout) {
    // These overrides take no command code, so the native side supplies the framing for plain
    // commands.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.STidSTRReaderCardAdapter_sendCommand__SWIG_2(swigCPtr, ByteVector.getCPtr(command), timeout), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector sendCommand(ByteVector command) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.STidSTRReaderCardAdapter_sendCommand__SWIG_3(swigCPtr, ByteVector.getCPtr(command)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector calculateHMAC(ByteVector buf) {
    // The HMAC is computed natively over buf and returned in a new owned ByteVector.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.STidSTRReaderCardAdapter_calculateHMAC(swigCPtr, ByteVector.getCPtr(buf)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
