/*
 * Exposes a native DESFire command object and its nested setting structures to .NET code through
 * the liblogicalaccess_cardPINVOKE entry points. DESFireCommands keeps a HandleRef to the native
 * object and forwards each card operation with that handle, casting enum arguments to int. It then
 * checks SWIGPendingException and rethrows anything left pending. Objects returned from native
 * calls, such as FileSetting, ByteVector and DESFireCardVersion, are wrapped with ownership set,
 * so disposing them runs the matching delete entry point. FileSetting hands out DataFileSetting,
 * ValueFileSetting and RecordFileSetting wrappers, whose fixed-length array properties copy bytes
 * between managed arrays and native memory.
 */
namespace LibLogicalAccess.Card {
  using System;
  using System.Runtime.InteropServices;

/// <summary>
/// Derives from Commands but tracks its own native handle and ownership flag next to the base
/// class's. Dispose therefore releases this level first and then calls base.Dispose.
/// </summary>
public class DESFireCommands : Commands {
  /// <summary>
  /// Handle to the native DESFireCommands object, passed as the first argument to each forwarded
  /// call. Holding it in a HandleRef keeps this wrapper reachable for the length of each P/Invoke
  /// call, so the finalizer cannot run and delete the native object mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. Dispose clears it before calling
  /// delete_DESFireCommands, so the delete runs at most once.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base Commands part gets the pointer after DESFireCommands_SWIGSmartPtrUpcast and is always
  /// given ownership true. cMemoryOwn only governs this class's own delete in Dispose. Being
  /// internal, the constructor is only reachable from inside the assembly, for example when a
  /// native call hands back a command object.
  /// </summary>
  internal DESFireCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Unwraps a wrapper for passing to native calls. A null wrapper becomes a HandleRef holding
  /// IntPtr.Zero rather than throwing, so a null argument reaches the native side as a zero
  /// pointer.
  /// </summary>
  internal static HandleRef getCPtr(DESFireCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization; it reuses the
  /// same release path.
  /// </summary>
  ~DESFireCommands() {
    Dispose();
  }

  /// <summary>
  /// Repeated calls are harmless: after the first one the handle is zero, so later calls skip the
  /// delete and only repeat SuppressFinalize and base.Dispose. Locking on this serializes
  /// concurrent calls, so two threads cannot both see a nonzero handle.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // A non-owning wrapper (cMemoryOwn false) only forgets the pointer, and the native object
        // is left in place.
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireCommands(swigCPtr);
        }
        // The handle is zeroed for owning and non-owning wrappers alike. Any method called after
        // Dispose therefore passes IntPtr.Zero to its native entry point.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // base.Dispose runs inside the same lock, after this level's handle has been cleared. The
      // derived delete, when owned, therefore comes before the base wrapper deals with its upcast
      // pointer.
      base.Dispose();
    }
  }

  /// <summary>
  /// Forwards straight to the native erase call, then checks SWIGPendingException.Pending and
  /// throws the retrieved exception. A native-side failure thus surfaces as a managed exception
  /// right after the call returns, and the methods below follow the same pattern.
  /// </summary>
  public virtual void erase() {
    liblogicalaccess_cardPINVOKE.DESFireCommands_erase(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overload taking a DESFireLocation, unwrapped through getCPtr, so a null location is sent as a
  /// zero pointer. The uint aid overload further down uses a separate native entry point
  /// (__SWIG_1).
  /// </summary>
  public virtual void selectApplication(DESFireLocation location) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_selectApplication__SWIG_0(swigCPtr, DESFireLocation.getCPtr(location));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// settings is a DESFireKeySettings enum marshalled as its int value. maxNbKeys is a single byte,
  /// so only 0 to 255 can be expressed.
  /// </summary>
  public virtual void createApplication(DESFireLocation location, DESFireKeySettings settings, byte maxNbKeys) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_createApplication__SWIG_0(swigCPtr, DESFireLocation.getCPtr(location), (int)settings, maxNbKeys);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike createStdDataFile(byte, ...) below, the location-based overload takes no fileno or
  /// comSettings. Both pass accessRights as a native handle, so a disposed DESFireAccessRights
  /// would be sent as a zero pointer.
  /// </summary>
  public virtual void createStdDataFile(DESFireLocation location, DESFireAccessRights accessRights, uint fileSize) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_createStdDataFile__SWIG_0(swigCPtr, DESFireLocation.getCPtr(location), DESFireAccessRights.getCPtr(accessRights), fileSize);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// First of four getEncryptionMode overloads. Two take a file number and two take a FileSetting
  /// already read, and in each pair one also passes needLoadKey by ref. The caller's current
  /// needLoadKey value goes in and whatever the native side writes comes back. The returned int is
  /// cast to EncryptionMode without any range check.
  /// </summary>
  public virtual EncryptionMode getEncryptionMode(byte fileno, bool isReadMode, ref bool needLoadKey) {
    EncryptionMode ret = (EncryptionMode)liblogicalaccess_cardPINVOKE.DESFireCommands_getEncryptionMode__SWIG_0(swigCPtr, fileno, isReadMode, ref needLoadKey);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same lookup without the needLoadKey output, routed to its own native entry point (__SWIG_1).
  /// </summary>
  public virtual EncryptionMode getEncryptionMode(byte fileno, bool isReadMode) {
    EncryptionMode ret = (EncryptionMode)liblogicalaccess_cardPINVOKE.DESFireCommands_getEncryptionMode__SWIG_1(swigCPtr, fileno, isReadMode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a FileSetting wrapper, such as one from getFileSettings, instead of a file number; a
  /// null fileSetting is sent as a zero pointer.
  /// </summary>
  public virtual EncryptionMode getEncryptionMode(DESFireCommands.FileSetting fileSetting, bool isReadMode, ref bool needLoadKey) {
    EncryptionMode ret = (EncryptionMode)liblogicalaccess_cardPINVOKE.DESFireCommands_getEncryptionMode__SWIG_2(swigCPtr, DESFireCommands.FileSetting.getCPtr(fileSetting), isReadMode, ref needLoadKey);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// FileSetting form without needLoadKey; the fourth native entry point (__SWIG_3).
  /// </summary>
  public virtual EncryptionMode getEncryptionMode(DESFireCommands.FileSetting fileSetting, bool isReadMode) {
    EncryptionMode ret = (EncryptionMode)liblogicalaccess_cardPINVOKE.DESFireCommands_getEncryptionMode__SWIG_3(swigCPtr, DESFireCommands.FileSetting.getCPtr(fileSetting), isReadMode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native uint unchanged. Nothing is cached on the managed side, so each call goes to
  /// the native layer.
  /// </summary>
  public virtual uint getFileLength(byte fileno) {
    uint ret = liblogicalaccess_cardPINVOKE.DESFireCommands_getFileLength(swigCPtr, fileno);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Numeric counterpart of selectApplication(DESFireLocation); the aid travels as a full uint with
  /// no range check here.
  /// </summary>
  public virtual void selectApplication(uint aid) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_selectApplication__SWIG_1(swigCPtr, aid);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the location overload, but the application is identified by a uint aid; settings is
  /// again sent as int.
  /// </summary>
  public virtual void createApplication(uint aid, DESFireKeySettings settings, byte maxNbKeys) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_createApplication__SWIG_1(swigCPtr, aid, (int)settings, maxNbKeys);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes only the aid; no DESFireLocation overload of deleteApplication exists in this class.
  /// </summary>
  public virtual void deleteApplication(uint aid) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_deleteApplication(swigCPtr, aid);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The UIntCollection is built with ownership true, so disposing or finalizing it runs its own
  /// delete. It is constructed before the pending check, so if an exception is pending the new
  /// wrapper is simply dropped and left to its finalizer.
  /// </summary>
  public virtual UIntCollection getApplicationIDs() {
    UIntCollection ret = new UIntCollection(liblogicalaccess_cardPINVOKE.DESFireCommands_getApplicationIDs(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// keyno is a byte, and key is unwrapped with DESFireKey.getCPtr, so a null key reaches the
  /// native side as a zero pointer.
  /// </summary>
  public virtual void changeKey(byte keyno, DESFireKey key) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_changeKey(swigCPtr, keyno, DESFireKey.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both results come back through out parameters that the native call fills in. settings arrives
  /// already typed as DESFireKeySettings rather than as a raw int.
  /// </summary>
  public virtual void getKeySettings(out DESFireKeySettings settings, out byte maxNbKeys) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_getKeySettings(swigCPtr, out settings, out maxNbKeys);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Sends only the settings value, cast to int; unlike getKeySettings there is no maxNbKeys
  /// argument.
  /// </summary>
  public virtual void changeKeySettings(DESFireKeySettings settings) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_changeKeySettings(swigCPtr, (int)settings);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns file numbers in an owning ByteVector, one byte each, which matches the byte fileno
  /// parameters the file methods take.
  /// </summary>
  public virtual ByteVector getFileIDs() {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCommands_getFileIDs(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned FileSetting owns its native struct. Its getDataFile, getValueFile and
  /// getRecordFile accessors expose the type-specific parts, and it can be passed back to
  /// getEncryptionMode.
  /// </summary>
  public virtual DESFireCommands.FileSetting getFileSettings(byte fileno) {
    DESFireCommands.FileSetting ret = new DESFireCommands.FileSetting(liblogicalaccess_cardPINVOKE.DESFireCommands_getFileSettings(swigCPtr, fileno), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// comSettings is an EncryptionMode sent as int, and plain is passed through as a bool beside it;
  /// accessRights goes over as a native handle.
  /// </summary>
  public virtual void changeFileSettings(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, bool plain) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_changeFileSettings(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), plain);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// File-number overload of createStdDataFile. createBackupFile below takes the same four
  /// arguments and differs only in its native entry point.
  /// </summary>
  public virtual void createStdDataFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_createStdDataFile__SWIG_1(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same argument list as createStdDataFile(byte, ...); fileSize is a uint here, while
  /// DataFileSetting stores it as a three-byte array.
  /// </summary>
  public virtual void createBackupFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_createBackupFile(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// lowerLimit, upperLimit and value are signed ints passed unchanged. Managed code checks no
  /// ordering such as lowerLimit &lt;= value &lt;= upperLimit, so any such rule is left to the
  /// native side or the card.
  /// </summary>
  public virtual void createValueFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, int lowerLimit, int upperLimit, int value, bool limitedCreditEnabled) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_createValueFile(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), lowerLimit, upperLimit, value, limitedCreditEnabled);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// fileSize and maxNumberOfRecords are uint here, but the matching RecordFileSetting fields are
  /// three-byte arrays. Values read back through getFileSettings have to be converted by the
  /// caller.
  /// </summary>
  public virtual void createLinearRecordFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_createLinearRecordFile(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same argument list as createLinearRecordFile; only the native entry point differs.
  /// </summary>
  public virtual void createCyclicRecordFile(byte fileno, EncryptionMode comSettings, DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_createCyclicRecordFile(swigCPtr, fileno, (int)comSettings, DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes only the file number; no mode or settings are sent.
  /// </summary>
  public virtual void deleteFile(byte fileno) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_deleteFile(swigCPtr, fileno);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a new owning ByteVector. offset and length are uint, mode is sent as int, and no
  /// managed check ties length to the file size.
  /// </summary>
  public virtual ByteVector readData(byte fileno, uint offset, uint length, EncryptionMode mode) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCommands_readData(swigCPtr, fileno, offset, length, (int)mode), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// data is passed as a native ByteVector handle, so the bytes are not copied through a managed
  /// array here; a null data becomes a zero pointer.
  /// </summary>
  public virtual void writeData(byte fileno, uint offset, ByteVector data, EncryptionMode mode) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_writeData(swigCPtr, fileno, offset, ByteVector.getCPtr(data), (int)mode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The value comes back as a signed int, the same type as the limits given to createValueFile.
  /// </summary>
  public virtual int getValue(byte fileno, EncryptionMode mode) {
    int ret = liblogicalaccess_cardPINVOKE.DESFireCommands_getValue(swigCPtr, fileno, (int)mode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// credit and debit take a uint amount, while limitedCredit takes a signed int. For example,
  /// 3000000000 fits credit's parameter but not limitedCredit's.
  /// </summary>
  public virtual void credit(byte fileno, uint value, EncryptionMode mode) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_credit(swigCPtr, fileno, value, (int)mode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same argument types as credit. commitTransaction and abortTransaction are separate calls that
  /// the caller issues afterwards.
  /// </summary>
  public virtual void debit(byte fileno, uint value, EncryptionMode mode) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_debit(swigCPtr, fileno, value, (int)mode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Signed int amount, matching ValueFileSetting.limitedCreditValue's type.
  /// </summary>
  public virtual void limitedCredit(byte fileno, int value, EncryptionMode mode) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_limitedCredit(swigCPtr, fileno, value, (int)mode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same argument shape as writeData, routed to the record entry point; data again stays in native
  /// memory.
  /// </summary>
  public virtual void writeRecord(byte fileno, uint offset, ByteVector data, EncryptionMode mode) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_writeRecord(swigCPtr, fileno, offset, ByteVector.getCPtr(data), (int)mode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same shape as readData; the returned ByteVector owns its native storage.
  /// </summary>
  public virtual ByteVector readRecords(byte fileno, uint offset, uint length, EncryptionMode mode) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCommands_readRecords(swigCPtr, fileno, offset, length, (int)mode), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes only the file number, with no mode argument, unlike the read and write record calls.
  /// </summary>
  public virtual void clearRecordFile(byte fileno) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_clearRecordFile(swigCPtr, fileno);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Sends only the handle, so it acts on whatever the native object holds from earlier calls on
  /// this same wrapper.
  /// </summary>
  public virtual void commitTransaction() {
    liblogicalaccess_cardPINVOKE.DESFireCommands_commitTransaction(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Counterpart of commitTransaction, also taking no arguments beyond the handle.
  /// </summary>
  public virtual void abortTransaction() {
    liblogicalaccess_cardPINVOKE.DESFireCommands_abortTransaction(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Three authenticate overloads exist: by key number, with no arguments, and by key number plus
  /// an explicit DESFireKey. Each goes to its own native entry point.
  /// </summary>
  public virtual void authenticate(byte keyno) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_authenticate__SWIG_0(swigCPtr, keyno);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The no-argument form sends only the handle, so any choice of key is made on the native side.
  /// </summary>
  public virtual void authenticate() {
    liblogicalaccess_cardPINVOKE.DESFireCommands_authenticate__SWIG_1(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// key is unwrapped through DESFireKey.getCPtr, so a null key is sent as a zero pointer.
  /// </summary>
  public virtual void authenticate(byte keyno, DESFireKey key) {
    liblogicalaccess_cardPINVOKE.DESFireCommands_authenticate__SWIG_2(swigCPtr, keyno, DESFireKey.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an owning DESFireCardVersion whose properties read native memory on each access rather
  /// than a managed snapshot.
  /// </summary>
  public virtual DESFireCommands.DESFireCardVersion getVersion() {
    DESFireCommands.DESFireCardVersion ret = new DESFireCommands.DESFireCardVersion(liblogicalaccess_cardPINVOKE.DESFireCommands_getVersion(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// SignatureResult wraps the native result with ownership true. The call takes no arguments, so
  /// it reports whatever the native object kept from an earlier read.
  /// </summary>
  public virtual SignatureResult IKS_getLastReadSignature() {
    SignatureResult ret = new SignatureResult(liblogicalaccess_cardPINVOKE.DESFireCommands_IKS_getLastReadSignature(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wraps a native data-file setting struct. It has no base class, so Dispose only deletes this
  /// object. Instances come from FileSetting.getDataFile or from the public constructor.
  /// </summary>
  public class DataFileSetting : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// When true, Dispose calls delete_DESFireCommands_DataFileSetting; a wrapper built with
    /// cMemoryOwn false never deletes.
    /// </summary>
    private bool swigCMemOwnBase;

    internal DataFileSetting(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// Null maps to a zero handle, as in DESFireCommands.getCPtr; used by FileSetting.setDataFile.
    /// </summary>
    internal static HandleRef getCPtr(DESFireCommands.DataFileSetting obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Runs only when Dispose was skipped, since Dispose suppresses finalization.
    /// </summary>
    ~DataFileSetting() {
      Dispose();
    }

    /// <summary>
    /// Same release order as DESFireCommands.Dispose, without a base call: clear the flag, delete,
    /// zero the handle, then suppress finalization.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_cardPINVOKE.delete_DESFireCommands_DataFileSetting(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// A fixed three-byte field of the native struct, exposed as a byte array.
    /// </summary>
    public byte[] fileSize {
      set {
        // Only a three-byte array is accepted; any other length throws here.
        // A null value throws NullReferenceException here, before any native call is made.
        if (value.Length != 3)
          throw new global::System.IndexOutOfRangeException();

        // The full three-byte array is handed to the native setter.
        liblogicalaccess_cardPINVOKE.DESFireCommands_DataFileSetting_fileSize_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // Each read allocates a fresh three-byte array and copies into it, so changing an element
        // of the returned array leaves the native field alone. Assign it back to apply a change,
        // e.g. var b = s.fileSize; b[0] = 1; s.fileSize = b;
        byte[] ret = new byte[3];
        IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.DESFireCommands_DataFileSetting_fileSize_get(swigCPtr);
        // Copies exactly three bytes from the pointer the native getter returns; the copy happens
        // before the pending-exception check.
        Marshal.Copy(pinnedArrayPtr, ret, 0, 3);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates a new native struct through new_DESFireCommands_DataFileSetting and owns it, so
    /// Dispose or the finalizer deletes it.
    /// </summary>
    public DataFileSetting() : this(liblogicalaccess_cardPINVOKE.new_DESFireCommands_DataFileSetting(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

  /// <summary>
  /// Wraps native value-file settings. The limits and limited-credit fields are int and bool
  /// properties that read and write native memory on each access.
  /// </summary>
  public class ValueFileSetting : IDisposable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    /// <summary>
    /// cMemoryOwn decides whether Dispose deletes the native struct; getValueFile passes true.
    /// </summary>
    internal ValueFileSetting(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(DESFireCommands.ValueFileSetting obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ValueFileSetting() {
      Dispose();
    }

    /// <summary>
    /// Same release order as DataFileSetting.Dispose, using
    /// delete_DESFireCommands_ValueFileSetting.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_cardPINVOKE.delete_DESFireCommands_ValueFileSetting(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Signed int, the same type as createValueFile's lowerLimit. The setter writes straight
    /// through with no check against upperLimit.
    /// </summary>
    public int lowerLimit {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_ValueFileSetting_lowerLimit_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = liblogicalaccess_cardPINVOKE.DESFireCommands_ValueFileSetting_lowerLimit_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Also unchecked: setting upperLimit below lowerLimit is not rejected in managed code.
    /// </summary>
    public int upperLimit {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_ValueFileSetting_upperLimit_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = liblogicalaccess_cardPINVOKE.DESFireCommands_ValueFileSetting_upperLimit_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// limitedCreditValue and limitedCreditEnabled are independent properties, so setting the value
    /// does not change the flag.
    /// </summary>
    public int limitedCreditValue {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_ValueFileSetting_limitedCreditValue_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = liblogicalaccess_cardPINVOKE.DESFireCommands_ValueFileSetting_limitedCreditValue_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Marshalled as a bool in both directions.
    /// </summary>
    public bool limitedCreditEnabled {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_ValueFileSetting_limitedCreditEnabled_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        bool ret = liblogicalaccess_cardPINVOKE.DESFireCommands_ValueFileSetting_limitedCreditEnabled_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates and owns a fresh native struct; the pending check runs after the this(...) call
    /// has stored the handle.
    /// </summary>
    public ValueFileSetting() : this(liblogicalaccess_cardPINVOKE.new_DESFireCommands_ValueFileSetting(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

  /// <summary>
  /// Wraps native record-file settings, whose three fields are all three-byte arrays.
  /// </summary>
  public class RecordFileSetting : IDisposable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    /// <summary>
    /// cMemoryOwn decides deletion in Dispose; getRecordFile passes true.
    /// </summary>
    internal RecordFileSetting(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(DESFireCommands.RecordFileSetting obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~RecordFileSetting() {
      Dispose();
    }

    /// <summary>
    /// Same release order as the other nested wrappers, using
    /// delete_DESFireCommands_RecordFileSetting.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_cardPINVOKE.delete_DESFireCommands_RecordFileSetting(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    public byte[] recordSize {
      set {
        // Same three-byte length as fileSize; null throws before the native call.
        if (value.Length != 3)
          throw new global::System.IndexOutOfRangeException();

        liblogicalaccess_cardPINVOKE.DESFireCommands_RecordFileSetting_recordSize_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      // As with fileSize, each read returns a new three-byte copy, and edits to it stay local
      // until assigned back.
      get {
        byte[] ret = new byte[3];
        IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.DESFireCommands_RecordFileSetting_recordSize_get(swigCPtr);
        Marshal.Copy(pinnedArrayPtr, ret, 0, 3);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Uses the same three-byte array form as recordSize. A null or wrong-length value throws
    /// before the native setter runs.
    /// </summary>
    public byte[] maxNumberRecords {
      set {
        if (value.Length != 3)
          throw new global::System.IndexOutOfRangeException();

        liblogicalaccess_cardPINVOKE.DESFireCommands_RecordFileSetting_maxNumberRecords_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      // Fresh three-byte copy per read, copied before the pending check.
      get {
        byte[] ret = new byte[3];
        IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.DESFireCommands_RecordFileSetting_maxNumberRecords_get(swigCPtr);
        Marshal.Copy(pinnedArrayPtr, ret, 0, 3);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Follows the same copy-in, copy-out rules and the three-byte length check.
    /// </summary>
    public byte[] currentNumberRecords {
      set {
        if (value.Length != 3)
          throw new global::System.IndexOutOfRangeException();

        liblogicalaccess_cardPINVOKE.DESFireCommands_RecordFileSetting_currentNumberRecords_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte[] ret = new byte[3];
        IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.DESFireCommands_RecordFileSetting_currentNumberRecords_get(swigCPtr);
        Marshal.Copy(pinnedArrayPtr, ret, 0, 3);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates and owns a new native record-setting struct.
    /// </summary>
    public RecordFileSetting() : this(liblogicalaccess_cardPINVOKE.new_DESFireCommands_RecordFileSetting(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

  /// <summary>
  /// Wraps the native per-file settings struct returned by getFileSettings. fileType, comSett and
  /// accessRights are direct fields, while the data, value and record parts are reached through get
  /// and set pairs.
  /// </summary>
  public class FileSetting : IDisposable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    internal FileSetting(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(DESFireCommands.FileSetting obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~FileSetting() {
      Dispose();
    }

    /// <summary>
    /// Same release order as the other nested wrappers, using delete_DESFireCommands_FileSetting.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_cardPINVOKE.delete_DESFireCommands_FileSetting(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// A raw byte; no enum is applied to it on the managed side.
    /// </summary>
    public byte fileType {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_fileType_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_fileType_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Returned as a byte, whereas getEncryptionMode and changeFileSettings use the EncryptionMode
    /// enum; the caller converts where needed.
    /// </summary>
    public byte comSett {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_comSett_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_comSett_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// A two-byte array here, not a DESFireAccessRights object. The setter demands exactly two
    /// bytes, throws on null, and the getter copies two.
    /// </summary>
    public byte[] accessRights {
      set {
        if (value.Length != 2)
          throw new global::System.IndexOutOfRangeException();

        liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_accessRights_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // Fresh two-byte array per read; changing it does not touch the native field until it is
        // assigned back.
        byte[] ret = new byte[2];
        IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_accessRights_get(swigCPtr);
        Marshal.Copy(pinnedArrayPtr, ret, 0, 2);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Returns a DataFileSetting built with ownership true, so disposing it runs
    /// delete_DESFireCommands_DataFileSetting on the pointer the native getter returned.
    /// </summary>
    public DESFireCommands.DataFileSetting getDataFile() {
      DESFireCommands.DataFileSetting ret = new DESFireCommands.DataFileSetting(liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_getDataFile(swigCPtr), true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Passes arg0's handle to the native setter, so a null or disposed arg0 is sent as a zero
    /// pointer. arg0 keeps its own ownership flag.
    /// </summary>
    public void setDataFile(DESFireCommands.DataFileSetting arg0) {
      liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_setDataFile(swigCPtr, DESFireCommands.DataFileSetting.getCPtr(arg0));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Returns an owning ValueFileSetting wrapper around the pointer from the native getter.
    /// </summary>
    public DESFireCommands.ValueFileSetting getValueFile() {
      DESFireCommands.ValueFileSetting ret = new DESFireCommands.ValueFileSetting(liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_getValueFile(swigCPtr), true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Sends arg0's handle; a null arg0 becomes a zero pointer.
    /// </summary>
    public void setValueFile(DESFireCommands.ValueFileSetting arg0) {
      liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_setValueFile(swigCPtr, DESFireCommands.ValueFileSetting.getCPtr(arg0));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Returns an owning RecordFileSetting wrapper around the pointer from the native getter.
    /// </summary>
    public DESFireCommands.RecordFileSetting getRecordFile() {
      DESFireCommands.RecordFileSetting ret = new DESFireCommands.RecordFileSetting(liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_getRecordFile(swigCPtr), true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Sends arg0's handle; a null arg0 becomes a zero pointer, and arg0's ownership is not
    /// changed.
    /// </summary>
    public void setRecordFile(DESFireCommands.RecordFileSetting arg0) {
      liblogicalaccess_cardPINVOKE.DESFireCommands_FileSetting_setRecordFile(swigCPtr, DESFireCommands.RecordFileSetting.getCPtr(arg0));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Allocates and owns a new native FileSetting, separate from any card read.
    /// </summary>
    public FileSetting() : this(liblogicalaccess_cardPINVOKE.new_DESFireCommands_FileSetting(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

  /// <summary>
  /// Wraps the native card-version struct returned by getVersion, with one byte property per field
  /// plus the uid and batchNo arrays.
  /// </summary>
  public class DESFireCardVersion : IDisposable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    internal DESFireCardVersion(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(DESFireCommands.DESFireCardVersion obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~DESFireCardVersion() {
      Dispose();
    }

    /// <summary>
    /// Same release order as the other nested wrappers, using
    /// delete_DESFireCommands_DESFireCardVersion.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_cardPINVOKE.delete_DESFireCommands_DESFireCardVersion(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// The getter calls its native accessor on every read, so nothing is cached in the wrapper, and
    /// the setter writes straight into the native struct; the other byte properties below follow
    /// the same pattern.
    /// </summary>
    public byte hardwareVendor {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareVendor_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareVendor_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte hardwareType {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareType_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareType_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte hardwareSubType {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareSubType_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareSubType_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte hardwareMjVersion {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareMjVersion_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareMjVersion_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte hardwareMnVersion {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareMnVersion_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareMnVersion_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte hardwareStorageSize {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareStorageSize_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareStorageSize_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte hardwareProtocol {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareProtocol_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_hardwareProtocol_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// The software fields mirror the hardware fields one for one, each a single byte.
    /// </summary>
    public byte softwareVendor {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareVendor_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareVendor_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte softwareType {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareType_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareType_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte softwareSubType {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareSubType_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareSubType_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte softwareMjVersion {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareMjVersion_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareMjVersion_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte softwareMnVersion {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareMnVersion_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareMnVersion_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte softwareStorageSize {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareStorageSize_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareStorageSize_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte softwareProtocol {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareProtocol_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_softwareProtocol_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte[] uid {
      set {
        // The uid is fixed at seven bytes. The getter copies all seven, and the setter rejects
        // any other length.
        if (value.Length != 7)
          throw new global::System.IndexOutOfRangeException();

        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_uid_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // Fresh seven-byte array per read, filled by Marshal.Copy before the pending check.
        byte[] ret = new byte[7];
        IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_uid_get(swigCPtr);
        Marshal.Copy(pinnedArrayPtr, ret, 0, 7);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Five bytes: the setter rejects any other length or null, and the getter copies five.
    /// </summary>
    public byte[] batchNo {
      set {
        if (value.Length != 5)
          throw new global::System.IndexOutOfRangeException();

        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_batchNo_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // Each read returns a new five-byte copy; assign it back to change the native field.
        byte[] ret = new byte[5];
        IntPtr pinnedArrayPtr = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_batchNo_get(swigCPtr);
        Marshal.Copy(pinnedArrayPtr, ret, 0, 5);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// cwProd and yearProd are single bytes read and written through their native accessors.
    /// </summary>
    public byte cwProd {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_cwProd_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_cwProd_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte yearProd {
      set {
        liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_yearProd_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.DESFireCommands_DESFireCardVersion_yearProd_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates and owns a new native version struct that is not tied to any card; its fields hold
    /// whatever the native constructor sets until they are assigned.
    /// </summary>
    public DESFireCardVersion() : this(liblogicalaccess_cardPINVOKE.new_DESFireCommands_DESFireCardVersion(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}

}
