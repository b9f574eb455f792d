/*
 * Gives managed code a FeliCa command set that runs through a native object reached by P/Invoke:
 * listing system codes, requesting services and responses, and reading or writing blocks. Each
 * command call forwards the held handle and rethrows a pending native exception before returning.
 * Code and block lists cross as UShortCollection handles, and results come back as new owning
 * wrappers, so the caller disposes them to free native memory.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class FeliCaSCMCommands : LibLogicalAccess.Card.FeliCaCommands {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from cMemoryOwn; only when true does Dispose delete the derived native object, and it is
  /// cleared before the delete so a repeat call cannot delete it again.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal new static HandleRef getCPtr(FeliCaSCMCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FeliCaSCMCommands() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_FeliCaSCMCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  internal FeliCaSCMCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.FeliCaSCMCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public FeliCaSCMCommands() : this(liblogicalaccess_readerPINVOKE.new_FeliCaSCMCommands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// arg0 is passed to the native constructor as given; its meaning is decided natively.
  /// </summary>
  public FeliCaSCMCommands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_FeliCaSCMCommands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public PCSCReaderCardAdapter getPCSCReaderCardAdapter() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.FeliCaSCMCommands_getPCSCReaderCardAdapter(swigCPtr);
    // Returns null on a zero pointer; otherwise a new wrapper that owns its handle.
    PCSCReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new PCSCReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override UShortCollection getSystemCodes() {
    UShortCollection ret = new UShortCollection(liblogicalaccess_readerPINVOKE.FeliCaSCMCommands_getSystemCodes(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override UShortCollection requestServices(UShortCollection codes) {
    // The codes collection is passed by its native handle; the result is a separate owning
    // collection.
    UShortCollection ret = new UShortCollection(liblogicalaccess_readerPINVOKE.FeliCaSCMCommands_requestServices(swigCPtr, UShortCollection.getCPtr(codes)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override byte requestResponse() {
    byte ret = liblogicalaccess_readerPINVOKE.FeliCaSCMCommands_requestResponse(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector read(UShortCollection codes, UShortCollection blocks) {
    // codes and blocks both go over as native handles, and the bytes read return as a ByteVector
    // that owns its buffer.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.FeliCaSCMCommands_read(swigCPtr, UShortCollection.getCPtr(codes), UShortCollection.getCPtr(blocks)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void write(UShortCollection codes, UShortCollection blocks, ByteVector data) {
    // data crosses by handle like the two collections; the method returns nothing, so a native
    // failure can surface only as a rethrown pending exception.
    liblogicalaccess_readerPINVOKE.FeliCaSCMCommands_write(swigCPtr, UShortCollection.getCPtr(codes), UShortCollection.getCPtr(blocks), ByteVector.getCPtr(data));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
