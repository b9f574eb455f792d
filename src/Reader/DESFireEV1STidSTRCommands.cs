/*
 * Exposes a native DESFire EV1 command set for an STid STR reader to managed code. Each instance
 * holds a handle to a native object, and every public method forwards its arguments to a matching
 * entry point in liblogicalaccess_readerPINVOKE. Enum arguments cross as int, and wrapper
 * arguments cross as the HandleRef from their getCPtr. Results come back as plain values, as out
 * parameters, or as native pointers wrapped in new managed objects. After each native call,
 * SWIGPendingException.Pending is checked and any queued error is rethrown, so native failures
 * surface only after the call returns. Dispose, which the finalizer also calls, releases the
 * native object and clears the handle.
 */
namespace LibLogicalAccess.Reader {
    using System;
    using System.Runtime.InteropServices;
    
/// <summary>
/// Extends Commands, so two handles live side by side: the base keeps an upcast pointer, and this
/// class keeps the pointer typed as its own native class; both must stay valid until Dispose.
/// </summary>
public class DESFireEV1STidSTRCommands : Commands {
  /// <summary>
  /// The base always receives the pointer returned by DESFireEV1STidSTRCommands_SWIGSmartPtrUpcast
  /// with true, whatever cMemoryOwn says; cMemoryOwn decides only whether this class's Dispose
  /// deletes its own pointer. Pass false when another owner will free the native object, or it is
  /// deleted twice.
  /// </summary>
  internal DESFireEV1STidSTRCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls; a null obj becomes a HandleRef over
  /// IntPtr.Zero, so native code gets a null pointer instead of a NullReferenceException being
  /// thrown here.
  /// </summary>
  internal static HandleRef getCPtr(DESFireEV1STidSTRCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, since Dispose calls GC.SuppressFinalize; it reuses
  /// the same release path so cMemoryOwn is honoured either way.
  /// </summary>
  ~DESFireEV1STidSTRCommands() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance serializes concurrent Dispose calls, so two threads cannot both see
    // a non-zero handle with the ownership flag still set.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // The flag is cleared before the native delete, so a later call finds it false even if
          // it somehow saw a handle, and delete runs at most once per owned pointer.
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_DESFireEV1STidSTRCommands(swigCPtr);
        }
        // The handle is zeroed whether or not this instance owned the object, so a non-owning
        // wrapper also stops referring to it and a repeat Dispose skips this block entirely.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Called after this class has handled its own pointer, so the base sees the object only once
      // the derived handle is already cleared.
      base.Dispose();
    }
  }

  /// <summary>
  /// Handle to the native object typed as this class; distinct from the upcast handle the base
  /// received, and IntPtr.Zero once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object; set from cMemoryOwn and turned
  /// false by the first Dispose.
  /// </summary>
  private bool swigCMemOwnDerived;

/// <summary>
/// Creates a new native object owned by this wrapper. The pending-exception check runs only after
/// the this(...) chain has stored the pointer, so a native construction error is thrown with the
/// handle already set, and .NET still finalizes such an object, which runs Dispose.
/// </summary>
public DESFireEV1STidSTRCommands() : this(liblogicalaccess_readerPINVOKE.new_DESFireEV1STidSTRCommands__SWIG_0(), true) {
if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
}

/// <summary>
/// Same flow as the parameterless constructor, but arg0 is handed to a separate native constructor
/// entry point; its meaning is decided on the native side.
/// </summary>
public DESFireEV1STidSTRCommands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_DESFireEV1STidSTRCommands__SWIG_1(arg0), true) {
if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
}

public ByteVector scanDESFire() {
    // The ByteVector is built with true, so the caller's wrapper takes the native result; it is
    // created before the pending check, so on an error it is left for its own finalizer.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_scanDESFire(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void releaseRFIDField() {
    // Returns nothing, so the pending-exception check is the only way a native failure reaches the
    // caller.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_releaseRFIDField(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void changePPS(STidDESFireBaudrate readerToChipKbps, STidDESFireBaudrate chipToReaderKbps) {
    // Order matters: reader-to-chip goes first and chip-to-reader second, each STidDESFireBaudrate
    // cast to its int value; swapping the arguments would set the opposite directions.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_changePPS(swigCPtr, (int)readerToChipKbps, (int)chipToReaderKbps);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint getFreeMem() {
    // A plain uint copied back from native code, so nothing needs disposing; the value is returned
    // only if no exception is pending.
    uint ret = liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getFreeMem(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public LibLogicalAccess.Card.DFNameVector getDFNames() {
    // The native vector is wrapped in a DFNameVector from the Card namespace with true, so the
    // caller disposes it.
    LibLogicalAccess.Card.DFNameVector ret = new LibLogicalAccess.Card.DFNameVector(liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getDFNames(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public UShortCollection getISOFileIDs() {
    // The UShortCollection wrapper is created with true and takes the native collection it was
    // given.
    UShortCollection ret = new UShortCollection(liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getISOFileIDs(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void erase() {
    // Virtual, so subclasses may replace it; this version only forwards to native code and
    // rethrows any pending error.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_erase(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shortest overload: DESFireKeySettings is cast to int and maxNbKeys is a byte, so it cannot
  /// carry more than 255.
  /// </summary>
  public virtual void createApplication(uint aid, LibLogicalAccess.Card.DESFireKeySettings settings, byte maxNbKeys) {
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createApplication__SWIG_0(swigCPtr, aid, (int)settings, maxNbKeys);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Longest overload; isoDFName crosses as the handle from ByteVector.getCPtr, so a null isoDFName
  /// reaches native code as a zero pointer.
  /// </summary>
  public void createApplication(uint aid, LibLogicalAccess.Card.DESFireKeySettings settings, byte maxNbKeys, LibLogicalAccess.Card.DESFireKeyType cryptoMethod, LibLogicalAccess.Card.FidSupport fidSupported, ushort isoFID, ByteVector isoDFName) {
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createApplication__SWIG_1(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod, (int)fidSupported, isoFID, ByteVector.getCPtr(isoDFName));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Drops isoDFName and calls its own native entry point; no default value is filled in on the
  /// managed side.
  /// </summary>
  public void createApplication(uint aid, LibLogicalAccess.Card.DESFireKeySettings settings, byte maxNbKeys, LibLogicalAccess.Card.DESFireKeyType cryptoMethod, LibLogicalAccess.Card.FidSupport fidSupported, ushort isoFID) {
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createApplication__SWIG_2(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod, (int)fidSupported, isoFID);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Drops isoFID as well; each overload maps to a distinct native entry point rather than calling
  /// the longer one.
  /// </summary>
  public void createApplication(uint aid, LibLogicalAccess.Card.DESFireKeySettings settings, byte maxNbKeys, LibLogicalAccess.Card.DESFireKeyType cryptoMethod, LibLogicalAccess.Card.FidSupport fidSupported) {
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createApplication__SWIG_3(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod, (int)fidSupported);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Drops fidSupported too, leaving only cryptoMethod beyond the basic application arguments; the
  /// enum is cast to int.
  /// </summary>
  public void createApplication(uint aid, LibLogicalAccess.Card.DESFireKeySettings settings, byte maxNbKeys, LibLogicalAccess.Card.DESFireKeyType cryptoMethod) {
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createApplication__SWIG_4(swigCPtr, aid, (int)settings, maxNbKeys, (int)cryptoMethod);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void deleteApplication(uint aid) {
    // aid goes to native code unchanged as a uint, with no range check here.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_deleteApplication(swigCPtr, aid);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void selectApplication(uint aid) {
    // Passes aid unchanged; like every method here, it reports failure only through the
    // pending-exception rethrow.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_selectApplication(swigCPtr, aid);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void getKeySettings(out LibLogicalAccess.Card.DESFireKeySettings settings, out byte maxNbKeys) {
    // Both results are written by the native call straight into the caller's out variables;
    // DESFireKeySettings arrives as the enum type, not as int.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getKeySettings__SWIG_0(swigCPtr, out settings, out maxNbKeys);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void getKeySettings(out LibLogicalAccess.Card.DESFireKeySettings settings, out byte maxNbKeys, out LibLogicalAccess.Card.DESFireKeyType keyType) {
    // Same as the two-value overload, plus the key type as a third out parameter, via a separate
    // native entry point.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getKeySettings__SWIG_1(swigCPtr, out settings, out maxNbKeys, out keyType);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public ByteVector getCardUID() {
    // Returns the card UID bytes in a ByteVector built with true, so the caller disposes it.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getCardUID(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void createStdDataFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize) {
    // comSettings is cast to int, and accessRights crosses as the handle from
    // DESFireAccessRights.getCPtr, so a null argument becomes a zero pointer.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createStdDataFile__SWIG_0(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void createStdDataFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize, ushort isoFID) {
    // Adds isoFID and uses a separate native entry point; the other arguments are marshalled as in
    // the four-argument overload.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createStdDataFile__SWIG_1(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize, isoFID);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void commitTransaction() {
    // No arguments beyond the handle; any failure is raised from the pending-exception check.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_commitTransaction(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void abortTransaction() {
    // Forwards to its own native entry point and reports errors the same way as commitTransaction.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_abortTransaction(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createBackupFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize) {
    // Same argument marshalling as createStdDataFile: comSettings as int, accessRights by handle,
    // fileSize as uint.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createBackupFile__SWIG_0(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void createBackupFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize, ushort isoFID) {
    // The isoFID variant, routed to a separate native entry point.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createBackupFile__SWIG_1(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize, isoFID);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createValueFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, int lowerLimit, int upperLimit, int value, bool limitedCreditEnabled) {
    // lowerLimit, upperLimit and value are signed ints passed unchanged, with no check here that
    // value lies between the limits; any such rule is left to native code.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createValueFile(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), lowerLimit, upperLimit, value, limitedCreditEnabled);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createLinearRecordFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords) {
    // fileSize and maxNumberOfRecords are both uints passed as is, with no product or range check
    // on the managed side.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createLinearRecordFile__SWIG_0(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void createLinearRecordFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords, ushort isoFID) {
    // Adds isoFID after maxNumberOfRecords; argument order must match the native entry point.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createLinearRecordFile__SWIG_1(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords, isoFID);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void createCyclicRecordFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords) {
    // Same marshalling as createLinearRecordFile, but it goes to the cyclic-record native entry
    // point.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createCyclicRecordFile__SWIG_0(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void createCyclicRecordFile(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, uint fileSize, uint maxNumberOfRecords, ushort isoFID) {
    // The isoFID variant of the cyclic-record call, routed to its own entry point.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_createCyclicRecordFile__SWIG_1(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), fileSize, maxNumberOfRecords, isoFID);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void loadKey(LibLogicalAccess.Card.DESFireKey key) {
    // key crosses as the handle from DESFireKey.getCPtr, so a null key becomes a zero pointer.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_loadKey__SWIG_0(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void loadKey(ByteVector key, bool diversify, bool isVolatile) {
    // Raw key bytes go as a ByteVector handle, and the diversify and isVolatile flags go
    // unchanged.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_loadKey__SWIG_1(swigCPtr, ByteVector.getCPtr(key), diversify, isVolatile);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void authenticate(STidKeyLocationType keylocation, byte keyno, LibLogicalAccess.Card.DESFireKeyType cryptoMethod, byte keyindex) {
    // keylocation and cryptoMethod are cast to int; keyno and keyindex are separate bytes and must
    // not be swapped.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_authenticate__SWIG_0(swigCPtr, (int)keylocation, keyno, (int)cryptoMethod, keyindex);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void authenticate(byte keyno) {
    // Takes only the key number; the rest of the authentication setup is left to the native side.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_authenticate__SWIG_1(swigCPtr, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void authenticate(byte keyno, LibLogicalAccess.Card.DESFireKey key) {
    // The supplied DESFireKey goes by handle alongside keyno, via its own native entry point.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_authenticate__SWIG_2(swigCPtr, keyno, LibLogicalAccess.Card.DESFireKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void authenticateISO(byte keyno, LibLogicalAccess.Card.DESFireISOAlgorithm algorithm) {
    // algorithm is cast to int; this overload and the one-argument form call different native
    // entry points.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_authenticateISO__SWIG_0(swigCPtr, keyno, (int)algorithm);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void authenticateISO(byte keyno) {
    // Sends only keyno; no algorithm value is supplied from managed code.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_authenticateISO__SWIG_1(swigCPtr, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void authenticateAES(byte keyno) {
    // Sends only keyno to the AES entry point; no key object or algorithm is passed.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_authenticateAES(swigCPtr, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector readData(byte fileno, uint offset, uint length, LibLogicalAccess.Card.EncryptionMode mode) {
    // offset and length are uints passed as is; the returned ByteVector is built with true, so the
    // caller disposes it.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_readData(swigCPtr, fileno, offset, length, (int)mode), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void writeData(byte fileno, uint offset, ByteVector data, LibLogicalAccess.Card.EncryptionMode mode) {
    // data crosses as its ByteVector handle and mode as int; the write length comes from data, not
    // from a separate argument.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_writeData(swigCPtr, fileno, offset, ByteVector.getCPtr(data), (int)mode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void credit(byte fileno, uint value, LibLogicalAccess.Card.EncryptionMode mode) {
    // value is a uint here, while createValueFile takes signed limits; the two are not reconciled
    // on the managed side.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_credit(swigCPtr, fileno, value, (int)mode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void debit(byte fileno, uint value, LibLogicalAccess.Card.EncryptionMode mode) {
    // Same marshalling as credit, through the debit entry point.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_debit(swigCPtr, fileno, value, (int)mode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void limitedCredit(byte fileno, uint value, LibLogicalAccess.Card.EncryptionMode mode) {
    // Same marshalling as credit, through the limitedCredit entry point.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_limitedCredit(swigCPtr, fileno, value, (int)mode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void writeRecord(byte fileno, uint offset, ByteVector data, LibLogicalAccess.Card.EncryptionMode mode) {
    // data goes by handle and offset as a uint, mirroring writeData but through the record entry
    // point.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_writeRecord(swigCPtr, fileno, offset, ByteVector.getCPtr(data), (int)mode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector readRecords(byte fileno, uint offset, uint length, LibLogicalAccess.Card.EncryptionMode mode) {
    // Returns records as a ByteVector built with true; offset and length are uints passed
    // unchanged.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_readRecords(swigCPtr, fileno, offset, length, (int)mode), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void clearRecordFile(byte fileno) {
    // Takes only the file number; the mode and data arguments used by the other record calls are
    // not sent.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_clearRecordFile(swigCPtr, fileno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void changeFileSettings(byte fileno, LibLogicalAccess.Card.EncryptionMode comSettings, LibLogicalAccess.Card.DESFireAccessRights accessRights, bool plain) {
    // The plain flag goes unchanged alongside comSettings cast to int and accessRights by handle.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_changeFileSettings(swigCPtr, fileno, (int)comSettings, LibLogicalAccess.Card.DESFireAccessRights.getCPtr(accessRights), plain);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void deleteFile(byte fileno) {
    // Takes only the file number and forwards it unchanged.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_deleteFile(swigCPtr, fileno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void changeKeySettings(LibLogicalAccess.Card.DESFireKeySettings settings) {
    // DESFireKeySettings is cast to int, the same form createApplication uses.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_changeKeySettings(swigCPtr, (int)settings);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void changeKey(byte keyno, LibLogicalAccess.Card.DESFireKey key) {
    // key goes by handle, so a null key reaches native code as a zero pointer.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_changeKey(swigCPtr, keyno, LibLogicalAccess.Card.DESFireKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void changeKeyIndex(byte keyno, LibLogicalAccess.Card.DESFireKeyType cryptoMethod, byte keyversion, byte newkeyindex, byte oldkeyindex) {
    // Argument order is keyno, cryptoMethod cast to int, keyversion, then newkeyindex before
    // oldkeyindex; swapping the two indexes changes which slot is used.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_changeKeyIndex(swigCPtr, keyno, (int)cryptoMethod, keyversion, newkeyindex, oldkeyindex);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getKeyVersion(byte keyno) {
    // Returns a plain byte copied from native code, with nothing to dispose.
    byte ret = liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getKeyVersion(swigCPtr, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void getVersion(LibLogicalAccess.Card.DESFireCommands.DESFireCardVersion dataVersion) {
    // Returns nothing; the caller supplies a DESFireCardVersion, which crosses by its handle, so
    // it must exist before the call, and a null crosses as a zero pointer.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getVersion(swigCPtr, LibLogicalAccess.Card.DESFireCommands.DESFireCardVersion.getCPtr(dataVersion));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual UIntCollection getApplicationIDs() {
    // The UIntCollection wrapper is created with true and takes the native collection.
    UIntCollection ret = new UIntCollection(liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getApplicationIDs(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector getFileIDs() {
    // File numbers come back as a ByteVector built with true, which the caller disposes.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getFileIDs(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void getFileSettings(byte fileno, LibLogicalAccess.Card.DESFireCommands.FileSetting fileSetting) {
    // As with getVersion, the caller creates the FileSetting and passes it by handle; nothing is
    // returned.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getFileSettings(swigCPtr, fileno, LibLogicalAccess.Card.DESFireCommands.FileSetting.getCPtr(fileSetting));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void getValue(byte fileno, LibLogicalAccess.Card.EncryptionMode mode, out uint value) {
    // The uint goes back through the out parameter, written by the native call into the caller's
    // variable.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getValue(swigCPtr, fileno, (int)mode, out value);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setConfiguration(bool formatCardEnabled, bool randomIdEnabled) {
    // Both bools are passed unchanged to the first configuration entry point.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_setConfiguration__SWIG_0(swigCPtr, formatCardEnabled, randomIdEnabled);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setConfiguration(LibLogicalAccess.Card.DESFireKey defaultKey) {
    // defaultKey goes by handle to a separate entry point; a null value becomes a zero pointer.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_setConfiguration__SWIG_1(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(defaultKey));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setConfiguration(ByteVector ats) {
    // ats goes by its ByteVector handle to a third entry point; each overload sets a different
    // configuration item.
    liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_setConfiguration__SWIG_2(swigCPtr, ByteVector.getCPtr(ats));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override Chip getChip() {
    // Unlike the adapter getters, the pointer is handed to liblogicalaccess_corePINVOKE.createChip
    // with false, and that call runs before the pending check.
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getChip(swigCPtr);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ReaderCardAdapter getReaderCardAdapter() {
    // A zero native pointer gives null rather than a wrapper; otherwise a new ReaderCardAdapter is
    // built with true, so callers must check for null.
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getReaderCardAdapter(swigCPtr);
    ReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new ReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public STidSTRReaderCardAdapter getSTidSTRReaderCardAdapter() {
    // Same null handling, but it builds the more specific STidSTRReaderCardAdapter directly rather
    // than through a factory call.
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_getSTidSTRReaderCardAdapter(swigCPtr);
    STidSTRReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new STidSTRReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static string STidKeyLocationTypeStr(STidKeyLocationType t) {
    // Static: no instance handle is sent, only the enum cast to int, so it can be called without a
    // reader object; the string is marshalled back from native code.
    string ret = liblogicalaccess_readerPINVOKE.DESFireEV1STidSTRCommands_STidKeyLocationTypeStr((int)t);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
