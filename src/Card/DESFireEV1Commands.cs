/*
 * Exposes a card command set to .NET: application selection and creation, creation of standard,
 * backup and record files, authentication, configuration and card queries. Each method passes the
 * native handle and its arguments to one native entry point, casting enums to int and turning
 * wrapper arguments into raw pointers through their getCPtr helpers. It then rethrows any
 * exception the native side left pending. Lifetime follows the same pattern as the other wrappers:
 * the base class holds an upcast handle, and this class deletes its own pointer in Dispose only
 * when it owns it.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class DESFireEV1Commands : ICommands {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from the constructor's cMemoryOwn and cleared in Dispose before the native delete, so the
  /// object is never deleted twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives an upcast pointer it treats as owned, separate from this class's own handle
  /// and flag.
  /// </summary>
  internal DESFireEV1Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireEV1Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireEV1Commands obj) {
    // A null wrapper becomes a zero handle, so native calls get a null pointer rather than the C#
    // side throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireEV1Commands() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Only a live handle is released; after the first Dispose it is zero and only the base class
      // is still called.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireEV1Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base class releases its own upcast handle after this class has dropped its pointer.
      base.Dispose();
    }
  }

  public virtual void selectApplication(DESFireEV1Location location) {
    // A null location reaches native code as a zero pointer through getCPtr.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_selectApplication__SWIG_0(swigCPtr, DESFireEV1Location.getCPtr(location));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createApplication(DESFireEV1Location location, DESFireKeySettings settings, byte maxNbKeys) {
    // The settings enum crosses as its int value, so any value, including one not named in the
    // enum, reaches native code unchanged; maxNbKeys is a byte, limited to 0 to 255.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createApplication__SWIG_0(swigCPtr, DESFireEV1Location.getCPtr(location), (int)settings, maxNbKeys);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createStdDataFile(DESFireEV1Location location, DESFireAccessRights accessRights, uint fileSize) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createStdDataFile__SWIG_0(swigCPtr, DESFireEV1Location.getCPtr(location), DESFireAccessRights.getCPtr(accessRights), fileSize);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint getFreeMem() {
    // The count comes straight back as an unsigned value, with no conversion on this side.
    uint ret = liblogicalaccess_cardPINVOKE.DESFireEV1Commands_getFreeMem(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual DFNameVector getDFNames() {
    // Wrapped with ownership true and no zero check, so a non-null collection object is always
    // returned and owns the native vector it holds.
    DFNameVector ret = new DFNameVector(liblogicalaccess_cardPINVOKE.DESFireEV1Commands_getDFNames(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual UShortCollection getISOFileIDs() {
    UShortCollection ret = new UShortCollection(liblogicalaccess_cardPINVOKE.DESFireEV1Commands_getISOFileIDs(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Selects by numeric application id instead of a location object, through a separate native
  /// entry point.
  /// </summary>
  public virtual void selectApplication(uint aid) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_selectApplication__SWIG_1(swigCPtr, aid);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Full form; each shorter overload below drops the last parameter and calls its own native entry
  /// point, so no value for the dropped argument is sent from C#. For example, leaving out
  /// isoDFName calls entry point 2, which still receives isoFID.
  /// </summary>
  public virtual void createApplication(uint aid, DESFireKeySettings settings, byte maxNbKeys, DESFireKeyType cryptoMethod, FidSupport fidSupported, ushort isoFID, ByteVector isoDFName) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createApplication__SWIG_1(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod, (int)fidSupported, isoFID, ByteVector.getCPtr(isoDFName));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createApplication(uint aid, DESFireKeySettings settings, byte maxNbKeys, DESFireKeyType cryptoMethod, FidSupport fidSupported, ushort isoFID) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createApplication__SWIG_2(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod, (int)fidSupported, isoFID);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createApplication(uint aid, DESFireKeySettings settings, byte maxNbKeys, DESFireKeyType cryptoMethod, FidSupport fidSupported) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createApplication__SWIG_3(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod, (int)fidSupported);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shortest form: only the id, key settings, key count and key type are passed.
  /// </summary>
  public virtual void createApplication(uint aid, DESFireKeySettings settings, byte maxNbKeys, DESFireKeyType cryptoMethod) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createApplication__SWIG_4(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void getKeySettings(out DESFireKeySettings settings, out byte maxNbKeys, out DESFireKeyType keyType) {
    // The three results are written by the native call through out parameters, so no cast is
    // applied and an enum value the enum type doesn't name comes back as it is.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_getKeySettings(swigCPtr, out settings, out maxNbKeys, out keyType);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector getCardUID() {
    // The UID vector is always wrapped and owned by the returned object, with no zero-pointer
    // check.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireEV1Commands_getCardUID(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void createStdDataFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize, ushort isoFID) {
    // The file number is a byte and the size a uint; this overload also passes an ISO file id,
    // which the next overload leaves out.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createStdDataFile__SWIG_1(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize, isoFID);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createStdDataFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createStdDataFile__SWIG_2(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createBackupFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize, ushort isoFID) {
    // Same argument layout as createStdDataFile, with or without the ISO file id, but through the
    // backup-file entry points.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createBackupFile__SWIG_0(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize, isoFID);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createBackupFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createBackupFile__SWIG_1(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createLinearRecordFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords, ushort isoFID) {
    // A record file takes both a size and a maximum record count, each a uint, and optionally an
    // ISO file id.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createLinearRecordFile__SWIG_0(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords, isoFID);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createLinearRecordFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createLinearRecordFile__SWIG_1(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createCyclicRecordFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords, ushort isoFID) {
    // Same arguments as the linear record file, passed to the cyclic-record entry points.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createCyclicRecordFile__SWIG_0(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords, isoFID);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createCyclicRecordFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_createCyclicRecordFile__SWIG_1(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void authenticateISO(byte keyno, DESFireISOAlgorithm algorithm) {
    // The algorithm enum goes across as int; the one-argument overload below calls a separate
    // entry point without it.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_authenticateISO__SWIG_0(swigCPtr, keyno, (int)algorithm);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void authenticateISO(byte keyno) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_authenticateISO__SWIG_1(swigCPtr, keyno);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void authenticateAES(byte keyno) {
    // Only the key number is passed; any algorithm choice is made on the native side.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_authenticateAES(swigCPtr, keyno);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setConfiguration(bool formatCardEnabled, bool randomIdEnabled) {
    // The three setConfiguration overloads differ only in parameter types, and each maps to its
    // own native entry point.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_setConfiguration__SWIG_0(swigCPtr, formatCardEnabled, randomIdEnabled);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setConfiguration(DESFireKey defaultKey) {
    // A null key is sent as a zero pointer through DESFireKey.getCPtr.
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_setConfiguration__SWIG_1(swigCPtr, DESFireKey.getCPtr(defaultKey));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void setConfiguration(ByteVector ats) {
    liblogicalaccess_cardPINVOKE.DESFireEV1Commands_setConfiguration__SWIG_2(swigCPtr, ByteVector.getCPtr(ats));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ISO7816Commands getISO7816Commands() {
    IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireEV1Commands_getISO7816Commands(swigCPtr);
    // A zero pointer yields null; otherwise the returned wrapper owns the native commands object.
    ISO7816Commands ret = (cPtr == IntPtr.Zero) ? null : new ISO7816Commands(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
