/*
 * Wraps a native command set and forwards to it system code lookup, service requests, a response
 * request, and block reads and writes. Codes and block numbers travel as 16-bit values, either
 * singly or as UShortCollection handles. Read data and collection results come back as owning
 * wrappers. Each call passes this wrapper's handle and the argument handles to a native function,
 * then rethrows any pending native exception. The order of card operations is left entirely to the
 * caller.
 */
namespace LibLogicalAccess.Card
{

using System;
using System.Runtime.InteropServices;

public class FeliCaCommands : Commands {
  private HandleRef swigCPtr;
  /// <summary>
  /// Derived-level ownership, kept apart from the owning flag the base receives with the upcast
  /// pointer.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal FeliCaCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.FeliCaCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(FeliCaCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FeliCaCommands() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_FeliCaCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual UShortCollection getSystemCodes() {
    // The result is wrapped as owning. The caller should Dispose it, or the finalizer will, to
    // release the native collection. If a pending exception is thrown, the wrapper already built
    // is left for the finalizer.
    UShortCollection ret = new UShortCollection(liblogicalaccess_cardPINVOKE.FeliCaCommands_getSystemCodes(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ushort requestService(ushort code) {
    // Returns the native 16-bit result unchanged. No value is treated as an error here; only a
    // pending native exception is.
    ushort ret = liblogicalaccess_cardPINVOKE.FeliCaCommands_requestService(swigCPtr, code);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual UShortCollection requestServices(UShortCollection codes) {
    // A null codes argument becomes a zero handle through getCPtr and reaches the native call
    // unchecked.
    UShortCollection ret = new UShortCollection(liblogicalaccess_cardPINVOKE.FeliCaCommands_requestServices(swigCPtr, UShortCollection.getCPtr(codes)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual byte requestResponse() {
    // Returns the native single-byte result as is.
    byte ret = liblogicalaccess_cardPINVOKE.FeliCaCommands_requestResponse(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector read(ushort code, ushort block) {
    // The three read overloads differ only in whether code and block are single values or
    // collections. Each maps to its own native entry point, and each returns an owning ByteVector.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.FeliCaCommands_read__SWIG_0(swigCPtr, code, block), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector read(ushort code, UShortCollection blocks) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.FeliCaCommands_read__SWIG_1(swigCPtr, code, UShortCollection.getCPtr(blocks)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector read(UShortCollection codes, UShortCollection blocks) {
    // With two collections, pairing codes with blocks is left to the native side. Nothing here
    // compares their lengths.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.FeliCaCommands_read__SWIG_2(swigCPtr, UShortCollection.getCPtr(codes), UShortCollection.getCPtr(blocks)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void write(ushort code, UShortCollection blocks, ByteVector data) {
    // The blocks collection and the data vector cross as handles from getCPtr, so a null for
    // either reaches the native function as a zero handle.
    liblogicalaccess_cardPINVOKE.FeliCaCommands_write__SWIG_0(swigCPtr, code, UShortCollection.getCPtr(blocks), ByteVector.getCPtr(data));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void write(ushort code, ushort block, ByteVector data) {
    liblogicalaccess_cardPINVOKE.FeliCaCommands_write__SWIG_1(swigCPtr, code, block, ByteVector.getCPtr(data));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void write(UShortCollection codes, UShortCollection blocks, ByteVector data) {
    // This is the fully plural form: both codes and blocks are collections. As with the plural
    // read, no length check is made before the native call.
    liblogicalaccess_cardPINVOKE.FeliCaCommands_write__SWIG_2(swigCPtr, UShortCollection.getCPtr(codes), UShortCollection.getCPtr(blocks), ByteVector.getCPtr(data));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
