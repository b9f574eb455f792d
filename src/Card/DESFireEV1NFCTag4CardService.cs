/*
 * Wraps a native DESFire EV1 NFC Type 4 card service so .NET code can create and delete an NFC
 * application on the card, read the NDEF file, and write or erase NDEF content. Every method
 * forwards its arguments with this object's native handle to one liblogicalaccess_cardPINVOKE
 * entry. It then checks SWIGPendingException and rethrows any error the native side recorded
 * during that call. The object holds two native references: its own in swigCPtr and an upcast one
 * owned by the ISO7816NFCTag4CardService base. Dispose releases them in that order.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class DESFireEV1NFCTag4CardService : ISO7816NFCTag4CardService {
  /// <summary>
  /// Native pointer of this derived object; once disposed it becomes a zero handle, and any later
  /// call passes that null pointer to the native side.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True while this wrapper must delete the native object; it is cleared before the delete so a
  /// second Dispose does not delete again.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the pointer returned by the upcast call and always takes ownership of it;
  /// cMemoryOwn governs only swigCPtr.
  /// </summary>
  internal DESFireEV1NFCTag4CardService(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireEV1NFCTag4CardService obj) {
    // A null wrapper maps to a zero handle, so a null argument reaches the native call as a null
    // pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireEV1NFCTag4CardService() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance makes concurrent Dispose calls check and clear the ownership flag
    // one at a time.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireEV1NFCTag4CardService(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base releases its own upcast reference only after this object's pointer has been
      // cleared.
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates a new native service for chip and owns it; if the native side recorded an error, the
  /// throw happens after the managed wrapper exists, so its finalizer does the release.
  /// </summary>
  public DESFireEV1NFCTag4CardService(Chip chip) : this(liblogicalaccess_cardPINVOKE.new_DESFireEV1NFCTag4CardService(Chip.getCPtr(chip)), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getCSType() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_getCSType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Five overloads share this name, and each shorter one drops the last argument. Each calls its
  /// own native entry, which alone decides what the omitted identifiers and size become.
  /// </summary>
  public void createNFCApplication(uint aid, DESFireKey masterPICCKey, ushort isoFIDApplication, ushort isoFIDCapabilityContainer, ushort isoFIDNDEFFile, ushort NDEFFileSize) {
    liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_createNFCApplication__SWIG_0(swigCPtr, aid, DESFireKey.getCPtr(masterPICCKey), isoFIDApplication, isoFIDCapabilityContainer, isoFIDNDEFFile, NDEFFileSize);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void createNFCApplication(uint aid, DESFireKey masterPICCKey, ushort isoFIDApplication, ushort isoFIDCapabilityContainer, ushort isoFIDNDEFFile) {
    liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_createNFCApplication__SWIG_1(swigCPtr, aid, DESFireKey.getCPtr(masterPICCKey), isoFIDApplication, isoFIDCapabilityContainer, isoFIDNDEFFile);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void createNFCApplication(uint aid, DESFireKey masterPICCKey, ushort isoFIDApplication, ushort isoFIDCapabilityContainer) {
    liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_createNFCApplication__SWIG_2(swigCPtr, aid, DESFireKey.getCPtr(masterPICCKey), isoFIDApplication, isoFIDCapabilityContainer);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void createNFCApplication(uint aid, DESFireKey masterPICCKey, ushort isoFIDApplication) {
    liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_createNFCApplication__SWIG_3(swigCPtr, aid, DESFireKey.getCPtr(masterPICCKey), isoFIDApplication);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void createNFCApplication(uint aid, DESFireKey masterPICCKey) {
    liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_createNFCApplication__SWIG_4(swigCPtr, aid, DESFireKey.getCPtr(masterPICCKey));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void deleteNFCApplication(uint aid, DESFireKey masterPICCKey) {
    liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_deleteNFCApplication(swigCPtr, aid, DESFireKey.getCPtr(masterPICCKey));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override NdefMessage readNDEFFile(ByteVector appDFName, ushort isoFIDNDEFFile) {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_readNDEFFile__SWIG_0(swigCPtr, ByteVector.getCPtr(appDFName), isoFIDNDEFFile);
    // A zero pointer from the native call yields null rather than an empty message; a non-zero one
    // is wrapped with ownership, so the returned NdefMessage frees it.
    NdefMessage ret = (cPtr == IntPtr.Zero) ? null : new NdefMessage(cPtr, true);
    // The wrapper is built before this check, so when an error is pending the new NdefMessage is
    // dropped and only its finalizer releases the native message.
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override NdefMessage readNDEFFile(ByteVector appDFName) {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_readNDEFFile__SWIG_1(swigCPtr, ByteVector.getCPtr(appDFName));
    NdefMessage ret = (cPtr == IntPtr.Zero) ? null : new NdefMessage(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override NdefMessage readNDEFFile() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_readNDEFFile__SWIG_2(swigCPtr);
    NdefMessage ret = (cPtr == IntPtr.Zero) ? null : new NdefMessage(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void writeNDEF(NdefMessage records) {
    liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_writeNDEF(swigCPtr, NdefMessage.getCPtr(records));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void eraseNDEF() {
    liblogicalaccess_cardPINVOKE.DESFireEV1NFCTag4CardService_eraseNDEF(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
