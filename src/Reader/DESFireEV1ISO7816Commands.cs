/*
 * Wraps a native DESFire EV1 ISO 7816 command object so managed code can drive it. Each method
 * forwards its arguments to a matching entry in liblogicalaccess_readerPINVOKE, passing swigCPtr
 * as the target and casting enum arguments to int. After every native call it checks
 * SWIGPendingException and rethrows any error the native side recorded, before a result is
 * returned. Native pointers that come back are wrapped in managed classes. Most of those wrappers
 * are created with an ownership flag of true, the chip with false. The base class holds an upcast
 * pointer to the same native object, so disposal releases this level first and then calls
 * base.Dispose.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

public class DESFireEV1ISO7816Commands : DESFireISO7816Commands {
  /// <summary>
  /// Handle to the native object at this class's level; HandleRef keeps this wrapper reachable
  /// while a P/Invoke call that uses it is running. Dispose resets it to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object itself. Dispose clears it before
  /// deleting, so a second Dispose or a later finalizer run cannot delete the same object twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base constructor receives the pointer converted by the native upcast helper, always with
  /// ownership true, while the derived ownership follows cMemoryOwn. So one native object is
  /// tracked by two handles, and each is released by its own Dispose.
  /// </summary>
  internal DESFireEV1ISO7816Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls; a null argument becomes a zero handle
  /// instead of throwing.
  /// </summary>
  internal static HandleRef getCPtr(DESFireEV1ISO7816Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path for wrappers that were never disposed; Dispose suppresses finalization, so an
  /// explicit Dispose stops this from running later.
  /// </summary>
  ~DESFireEV1ISO7816Commands() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance serializes an explicit Dispose with any other Dispose on the same
    // object, so the handle check and reset happen as one step.
    lock(this) {
      // A zero handle means this level is already released; deletion is skipped, but finalization
      // is still suppressed and the base is still disposed.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the native delete, so even if the delete is re-entered the
          // object is freed at most once from here.
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_DESFireEV1ISO7816Commands(swigCPtr);
        }
        // The handle is zeroed even when this wrapper did not own the object, so it no longer
        // refers to native memory it may not control.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Releases the upcast handle held by the base class; it runs after this level's cleanup,
      // inside the same lock.
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates a new native object owned by this wrapper. The pending-exception check runs only after
  /// the chained constructor has already wrapped whatever pointer the native call returned.
  /// </summary>
  public DESFireEV1ISO7816Commands() : this(liblogicalaccess_readerPINVOKE.new_DESFireEV1ISO7816Commands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the default constructor, but the string ct is passed unchanged to a separate native
  /// constructor entry.
  /// </summary>
  public DESFireEV1ISO7816Commands(string ct) : this(liblogicalaccess_readerPINVOKE.new_DESFireEV1ISO7816Commands__SWIG_1(ct), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native result is kept in ret and returned only after the pending-exception check, so a
  /// native failure surfaces as an exception rather than a value.
  /// </summary>
  public uint getFreeMem() {
    uint ret = liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getFreeMem(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned vector is wrapped with ownership true, so disposing the managed DFNameVector
  /// frees the native copy handed back here.
  /// </summary>
  public LibLogicalAccess.Card.DFNameVector getDFNames() {
    LibLogicalAccess.Card.DFNameVector ret = new LibLogicalAccess.Card.DFNameVector(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getDFNames(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned list of ISO file IDs is wrapped as an owned UShortCollection; the caller is
  /// responsible for disposing it.
  /// </summary>
  public UShortCollection getISOFileIDs() {
    UShortCollection ret = new UShortCollection(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getISOFileIDs(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Four createApplication overloads share this shape, and each drops one trailing argument from
  /// the previous one. Each overload calls its own native entry (__SWIG_0 to __SWIG_3), so values
  /// for omitted arguments are chosen on the native side. The enums travel as int, and isoDFName is
  /// passed by handle through ByteVector.getCPtr.
  /// </summary>
  public void createApplication(uint aid, LibLogicalAccess.Card.DESFireKeySettings settings, byte maxNbKeys, LibLogicalAccess.Card.DESFireKeyType cryptoMethod, LibLogicalAccess.Card.FidSupport fidSupported, ushort isoFID, ByteVector isoDFName) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_createApplication__SWIG_0(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod, (int)fidSupported, isoFID, ByteVector.getCPtr(isoDFName));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the full overload without the ISO DF name.
  /// </summary>
  public void createApplication(uint aid, LibLogicalAccess.Card.DESFireKeySettings settings, byte maxNbKeys, LibLogicalAccess.Card.DESFireKeyType cryptoMethod, LibLogicalAccess.Card.FidSupport fidSupported, ushort isoFID) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_createApplication__SWIG_1(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod, (int)fidSupported, isoFID);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as above without the ISO file ID.
  /// </summary>
  public void createApplication(uint aid, LibLogicalAccess.Card.DESFireKeySettings settings, byte maxNbKeys, LibLogicalAccess.Card.DESFireKeyType cryptoMethod, LibLogicalAccess.Card.FidSupport fidSupported) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_createApplication__SWIG_2(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod, (int)fidSupported);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shortest form: only the AID, key settings, key count and key type reach the native entry.
  /// </summary>
  public void createApplication(uint aid, LibLogicalAccess.Card.DESFireKeySettings settings, byte maxNbKeys, LibLogicalAccess.Card.DESFireKeyType cryptoMethod) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_createApplication__SWIG_3(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The three out parameters are filled directly by the marshalled native call. The enums come
  /// back typed, not as int, matching the P/Invoke declaration.
  /// </summary>
  public void getKeySettings(out LibLogicalAccess.Card.DESFireKeySettings settings, out byte maxNbKeys, out LibLogicalAccess.Card.DESFireKeyType keyType) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getKeySettings(swigCPtr, out settings, out maxNbKeys, out keyType);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The UID bytes are returned as an owned ByteVector.
  /// </summary>
  public ByteVector getCardUID() {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getCardUID(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// accessRights is passed as a native handle through its own getCPtr, while comSettings is cast
  /// to int. isoFID is forwarded along with the file number.
  /// </summary>
  public void createStdDataFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize, ushort isoFID) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_createStdDataFile(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize, isoFID);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same argument layout as createStdDataFile, but sent to the backup-file native entry.
  /// </summary>
  public void createBackupFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize, ushort isoFID) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_createBackupFile(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize, isoFID);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Record files add maxNumberOfRecords after fileSize; the order of the arguments must match the
  /// native entry exactly.
  /// </summary>
  public void createLinearRecordFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords, ushort isoFID) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_createLinearRecordFile(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords, isoFID);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Identical to createLinearRecordFile except for the native entry called.
  /// </summary>
  public void createCyclicRecordFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords, ushort isoFID) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_createCyclicRecordFile(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords, isoFID);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Four virtual iso_authenticate overloads each drop one trailing argument and map to separate
  /// native entries (__SWIG_0 to __SWIG_3). A managed override of one overload does not change what
  /// the other overloads call.
  /// </summary>
  public virtual void iso_authenticate(LibLogicalAccess.Card.DESFireKey key, LibLogicalAccess.Card.DESFireISOAlgorithm algorithm, bool isMasterCardKey, byte keyno) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_iso_authenticate__SWIG_0(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key), (int)algorithm, isMasterCardKey, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Omits keyno; the native entry supplies its own value.
  /// </summary>
  public virtual void iso_authenticate(LibLogicalAccess.Card.DESFireKey key, LibLogicalAccess.Card.DESFireISOAlgorithm algorithm, bool isMasterCardKey) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_iso_authenticate__SWIG_1(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key), (int)algorithm, isMasterCardKey);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Omits isMasterCardKey and keyno.
  /// </summary>
  public virtual void iso_authenticate(LibLogicalAccess.Card.DESFireKey key, LibLogicalAccess.Card.DESFireISOAlgorithm algorithm) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_iso_authenticate__SWIG_2(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key), (int)algorithm);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the key is passed; the algorithm and the remaining arguments are left to the native side.
  /// </summary>
  public virtual void iso_authenticate(LibLogicalAccess.Card.DESFireKey key) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_iso_authenticate__SWIG_3(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Three pkcs_iso_authenticate overloads follow the same trailing-argument pattern as
  /// iso_authenticate, but without an algorithm argument.
  /// </summary>
  public void pkcs_iso_authenticate(LibLogicalAccess.Card.DESFireKey key, bool isMasterCardKey, byte keyno) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_pkcs_iso_authenticate__SWIG_0(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key), isMasterCardKey, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void pkcs_iso_authenticate(LibLogicalAccess.Card.DESFireKey key, bool isMasterCardKey) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_pkcs_iso_authenticate__SWIG_1(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key), isMasterCardKey);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void pkcs_iso_authenticate(LibLogicalAccess.Card.DESFireKey key) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_pkcs_iso_authenticate__SWIG_2(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overrides the base authenticate so the call reaches the EV1 native entry for this object
  /// rather than the base class's.
  /// </summary>
  public override void authenticate(byte keyno, LibLogicalAccess.Card.DESFireKey key) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_authenticate(swigCPtr, keyno, LibLogicalAccess.Card.DESFireKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Authenticates by key number only; no key object is passed here. The algorithm is cast to int.
  /// </summary>
  public void authenticateISO(byte keyno, LibLogicalAccess.Card.DESFireISOAlgorithm algorithm) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_authenticateISO__SWIG_0(swigCPtr, keyno, (int)algorithm);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Omits the algorithm; a separate native entry handles the shorter form.
  /// </summary>
  public void authenticateISO(byte keyno) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_authenticateISO__SWIG_1(swigCPtr, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes just the key number; unlike iks_authenticateAES below, no key object is passed.
  /// </summary>
  public void authenticateAES(byte keyno) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_authenticateAES(swigCPtr, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes both a key handle and a key number to the native entry.
  /// </summary>
  public void iks_authenticateAES(LibLogicalAccess.Card.DESFireKey key, byte keyno) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_iks_authenticateAES(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key), keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The read is performed natively for the given offset, length and mode, and the bytes come back
  /// as an owned ByteVector.
  /// </summary>
  public override ByteVector readData(byte fileno, uint offset, uint length, LibLogicalAccess.Card.EncryptionMode mode) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_readData(swigCPtr, fileno, offset, length, (int)mode), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same parameter shape as readData, but for record files; the result is owned by the caller.
  /// </summary>
  public override ByteVector readRecords(byte fileno, uint offset, uint length, LibLogicalAccess.Card.EncryptionMode mode) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_readRecords(swigCPtr, fileno, offset, length, (int)mode), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// plain is forwarded unchanged alongside the int-cast comSettings and the access-rights handle.
  /// </summary>
  public override void changeFileSettings(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, bool plain) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_changeFileSettings(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), plain);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void changeKeySettings(LibLogicalAccess.Card.DESFireKeySettings settings) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_changeKeySettings(swigCPtr, (int)settings);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The new key travels by handle; keyno picks the slot on the native side.
  /// </summary>
  public override void changeKey(byte keyno, LibLogicalAccess.Card.DESFireKey key) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_changeKey(swigCPtr, keyno, LibLogicalAccess.Card.DESFireKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The version structure is wrapped with ownership true, so it frees its native copy when
  /// disposed.
  /// </summary>
  public override LibLogicalAccess.Card.DESFireCommands.DESFireCardVersion getVersion() {
    LibLogicalAccess.Card.DESFireCommands.DESFireCardVersion ret = new LibLogicalAccess.Card.DESFireCommands.DESFireCardVersion(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getVersion(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Application IDs come back as an owned UIntCollection.
  /// </summary>
  public override UIntCollection getApplicationIDs() {
    UIntCollection ret = new UIntCollection(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getApplicationIDs(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// File numbers come back as an owned ByteVector.
  /// </summary>
  public override ByteVector getFileIDs() {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getFileIDs(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native value is returned as a signed int, so negative values pass through unchanged.
  /// </summary>
  public override int getValue(byte fileno, LibLogicalAccess.Card.EncryptionMode mode) {
    int ret = liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getValue(swigCPtr, fileno, (int)mode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Three setConfiguration overloads are chosen by argument type: two flags, a default key, or an
  /// ATS byte vector. Each one calls its own native entry.
  /// </summary>
  public void setConfiguration(bool formatCardEnabled, bool randomIdEnabled) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_setConfiguration__SWIG_0(swigCPtr, formatCardEnabled, randomIdEnabled);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setConfiguration(LibLogicalAccess.Card.DESFireKey defaultKey) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_setConfiguration__SWIG_1(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(defaultKey));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setConfiguration(ByteVector ats) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_setConfiguration__SWIG_2(swigCPtr, ByteVector.getCPtr(ats));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Virtual, with a single native entry, so every argument must be supplied.
  /// </summary>
  public virtual void sam_iso_authenticate(LibLogicalAccess.Card.DESFireKey key, LibLogicalAccess.Card.DESFireISOAlgorithm algorithm, bool isMasterCardKey, byte keyno) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_sam_iso_authenticate(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key), (int)algorithm, isMasterCardKey, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Like pkcs_iso_authenticate but with its own native entry; all three arguments are required.
  /// </summary>
  public virtual void iks_iso_authenticate(LibLogicalAccess.Card.DESFireKey key, bool isMasterCardKey, byte keyno) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_iks_iso_authenticate(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key), isMasterCardKey, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// key is passed through Key.getCPtr, and the MyDivInfo result is wrapped with ownership true.
  /// </summary>
  public MyDivInfo extract_iks_div_info(Key key, byte keyno) {
    MyDivInfo ret = new MyDivInfo(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_extract_iks_div_info(swigCPtr, Key.getCPtr(key), keyno), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overrides the base so application selection runs through the EV1 native entry.
  /// </summary>
  public override void selectApplication(uint aid) {
    liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_selectApplication(swigCPtr, aid);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Chip getChip() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getChip(swigCPtr);
	// The Chip wrapper is built by the core module's createChip with ownership false, so disposing
	// the returned Chip does not delete the native chip.
	Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ReaderCardAdapter getReaderCardAdapter() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getReaderCardAdapter(swigCPtr);
    // A zero pointer becomes null. Otherwise a new owned ReaderCardAdapter wrapper is created on
    // every call.
    ReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new ReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public LibLogicalAccess.Card.ISO7816Commands getISO7816Commands() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_getISO7816Commands(swigCPtr);
    // Same zero-to-null mapping as getReaderCardAdapter; each call returns a new owned wrapper.
    LibLogicalAccess.Card.ISO7816Commands ret = (cPtr == IntPtr.Zero) ? null : new LibLogicalAccess.Card.ISO7816Commands(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override SignatureResult IKS_getLastReadSignature() {
    // The signature result is wrapped with ownership true, so the caller's Dispose frees the
    // native copy.
    SignatureResult ret = new SignatureResult(liblogicalaccess_readerPINVOKE.DESFireEV1ISO7816Commands_IKS_getLastReadSignature(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
}
