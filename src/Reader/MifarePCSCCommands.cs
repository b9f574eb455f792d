/*
 * Exposes a native Mifare command set through MifareCommands, forwarding block reads, block writes
 * and value increments or decrements to native calls on the stored handle. After every native call
 * the native pending-exception slot is checked, so a native error surfaces as a managed exception
 * before any result is returned. Both constructors, with or without a string argument, create a
 * native object that this class owns; Dispose releases it once and then disposes the base.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifarePCSCCommands : LibLogicalAccess.Card.MifareCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal MifarePCSCCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifarePCSCCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal new static HandleRef getCPtr(MifarePCSCCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePCSCCommands() {
    Dispose();
  }

  /// <summary>
  /// Clearing the ownership flag before the delete and zeroing the handle make any later Dispose,
  /// such as the finalizer after an explicit call, skip the native delete.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifarePCSCCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifarePCSCCommands() : this(liblogicalaccess_readerPINVOKE.new_MifarePCSCCommands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public MifarePCSCCommands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_MifarePCSCCommands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns null when the native side gives a zero pointer. Otherwise each call builds a new
  /// wrapper that owns the pointer, so two calls give two distinct managed objects.
  /// </summary>
  public PCSCReaderCardAdapter getPCSCReaderCardAdapter() {
    global::System.IntPtr cPtr = liblogicalaccess_readerPINVOKE.MifarePCSCCommands_getPCSCReaderCardAdapter(swigCPtr);
    PCSCReaderCardAdapter ret = (cPtr == global::System.IntPtr.Zero) ? null : new PCSCReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector readBinary(byte blockno, uint len) {
    // The returned native vector is wrapped with ownership true, so disposing ret releases it. If
    // an exception is pending, ret is unreachable after the throw and is left for its finalizer.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.MifarePCSCCommands_readBinary(swigCPtr, blockno, len), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void updateBinary(byte blockno, ByteVector buf) {
    liblogicalaccess_readerPINVOKE.MifarePCSCCommands_updateBinary(swigCPtr, blockno, ByteVector.getCPtr(buf));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void increment(byte blockno, uint value) {
    liblogicalaccess_readerPINVOKE.MifarePCSCCommands_increment(swigCPtr, blockno, value);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void decrement(byte blockno, uint value) {
    liblogicalaccess_readerPINVOKE.MifarePCSCCommands_decrement(swigCPtr, blockno, value);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
