/*
 * Wraps a native NFC Type 4 card service so managed code can read, write and erase the NDEF
 * message of a card. Each instance holds a native pointer and its own ownership flag. The
 * constructor hands an upcast pointer to CardService, and Dispose releases this level's native
 * object before the base releases its own. Every call passes the handle to the native side, then
 * rethrows any exception that call left pending, before any result is returned.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the NFC Forum Type 4 tag services: an NDEF message in the NDEF file of an ISO 7816 application.
/// </summary>
public class ISO7816NFCTag4CardService : CardService {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete its native object on Dispose; the base is always handed its
  /// upcast pointer with ownership set to true, whatever cMemoryOwn is.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal ISO7816NFCTag4CardService(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.ISO7816NFCTag4CardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ISO7816NFCTag4CardService obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer rather than this
    // line throwing a NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO7816NFCTag4CardService() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // A zero handle means Dispose has already run, whether called directly or by the finalizer;
      // a second call deletes nothing but still reaches base Dispose.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the delete, so no later Dispose can free the same native
          // object twice.
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_ISO7816NFCTag4CardService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual NdefMessage readNDEFFile(ByteVector appDFName, ushort isoFIDNDEFFile) {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.ISO7816NFCTag4CardService_readNDEFFile__SWIG_0(swigCPtr, ByteVector.getCPtr(appDFName), isoFIDNDEFFile);
    // A zero pointer from the native read becomes null; any other pointer is owned by the new
    // NdefMessage, which deletes it on its own Dispose.
    NdefMessage ret = (cPtr == IntPtr.Zero) ? null : new NdefMessage(cPtr, true);
    // The check comes after the message wrapper is built, so if an exception is pending, that
    // wrapper is left to its finalizer.
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual NdefMessage readNDEFFile(ByteVector appDFName) {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.ISO7816NFCTag4CardService_readNDEFFile__SWIG_1(swigCPtr, ByteVector.getCPtr(appDFName));
    NdefMessage ret = (cPtr == IntPtr.Zero) ? null : new NdefMessage(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual NdefMessage readNDEFFile() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.ISO7816NFCTag4CardService_readNDEFFile__SWIG_2(swigCPtr);
    NdefMessage ret = (cPtr == IntPtr.Zero) ? null : new NdefMessage(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void writeNDEF(NdefMessage records) {
    // NdefMessage.getCPtr turns a null records into a zero handle, which goes to the native write
    // unchanged.
    liblogicalaccess_cardPINVOKE.ISO7816NFCTag4CardService_writeNDEF(swigCPtr, NdefMessage.getCPtr(records));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void eraseNDEF() {
    liblogicalaccess_cardPINVOKE.ISO7816NFCTag4CardService_eraseNDEF(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
