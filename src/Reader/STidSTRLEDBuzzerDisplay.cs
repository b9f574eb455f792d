/*
 * Drives a reader's red LED, green LED and buzzer through native code. The overrides take one
 * status flag each, and the extra overloads add a deferred flag or set all three outputs together
 * through setPort. getSTidSTRReaderCardAdapter exposes the native adapter used by this display.
 * Every call checks the pending-exception slot after returning, and disposal frees the owned
 * native object before the base handle.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

public class STidSTRLEDBuzzerDisplay : LEDBuzzerDisplay {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is told it owns the upcast pointer, and swigCMemOwnDerived decides whether this layer
  /// deletes its own native object.
  /// </summary>
  internal STidSTRLEDBuzzerDisplay(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.STidSTRLEDBuzzerDisplay_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(STidSTRLEDBuzzerDisplay obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~STidSTRLEDBuzzerDisplay() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_STidSTRLEDBuzzerDisplay(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public STidSTRLEDBuzzerDisplay() : this(liblogicalaccess_readerPINVOKE.new_STidSTRLEDBuzzerDisplay(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The single-argument overrides call native variants separate from the two-argument ones below,
  /// so the native side chooses how they behave on deferral.
  /// </summary>
  public override void setGreenLed(bool status) {
    liblogicalaccess_readerPINVOKE.STidSTRLEDBuzzerDisplay_setGreenLed__SWIG_0(swigCPtr, status);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void setRedLed(bool status) {
    liblogicalaccess_readerPINVOKE.STidSTRLEDBuzzerDisplay_setRedLed__SWIG_0(swigCPtr, status);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void setBuzzer(bool status) {
    liblogicalaccess_readerPINVOKE.STidSTRLEDBuzzerDisplay_setBuzzer__SWIG_0(swigCPtr, status);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The deferred flag goes unchanged to the native setter. What deferral means is decided on the
  /// native side, together with setPort.
  /// </summary>
  public void setRedLed(bool status, bool deferred) {
    liblogicalaccess_readerPINVOKE.STidSTRLEDBuzzerDisplay_setRedLed__SWIG_1(swigCPtr, status, deferred);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setGreenLed(bool status, bool deferred) {
    liblogicalaccess_readerPINVOKE.STidSTRLEDBuzzerDisplay_setGreenLed__SWIG_1(swigCPtr, status, deferred);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setBuzzer(bool status, bool deferred) {
    liblogicalaccess_readerPINVOKE.STidSTRLEDBuzzerDisplay_setBuzzer__SWIG_1(swigCPtr, status, deferred);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The parameterless setPort uses a separate native entry from the three-flag form and sends no
  /// states from C#.
  /// </summary>
  public void setPort() {
    liblogicalaccess_readerPINVOKE.STidSTRLEDBuzzerDisplay_setPort__SWIG_0(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The three flags go to native code in one call, so all outputs are set together instead of
  /// through three separate calls.
  /// </summary>
  public void setPort(bool red, bool green, bool buzzer) {
    liblogicalaccess_readerPINVOKE.STidSTRLEDBuzzerDisplay_setPort__SWIG_1(swigCPtr, red, green, buzzer);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public STidSTRReaderCardAdapter getSTidSTRReaderCardAdapter() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.STidSTRLEDBuzzerDisplay_getSTidSTRReaderCardAdapter(swigCPtr);
    // A zero pointer means no adapter and yields null. Otherwise the new wrapper is created with
    // ownership of the returned pointer.
    STidSTRReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new STidSTRReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
