/*
 * Wraps a native ISO 7816 command object so that .NET callers can run file, record, data-object,
 * challenge, authentication and application-management operations through it. Each public
 * operation follows the same path. It hands the native pointer in swigCPtr and its arguments to a
 * liblogicalaccess_readerPINVOKE entry point, wraps any returned pointer in a ByteVector or
 * adapter wrapper, then checks SWIGPendingException and rethrows the error the native side
 * recorded. The only state is the pointer and the ownership flag. Dispose clears both and then
 * chains to the base class, which holds its own copy of the upcast pointer. Calls made after
 * Dispose pass a zero handle to the native functions.
 */
namespace LibLogicalAccess.Reader {

/// <summary>
/// ISO 7816 commands documentation is highly based on <para>
/// ISO 7816-4 </para>
/// </summary>
public class ISO7816ISO7816Commands : LibLogicalAccess.Card.ISO7816Commands {
  /// <summary>
  /// Native pointer for this derived type. HandleRef ties it to this wrapper, so the garbage
  /// collector cannot finalize the wrapper while a P/Invoke call that uses it is still running.
  /// Dispose resets it to a zero handle.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object. Dispose sets it to false before
  /// deleting, so the delete runs at most once.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class always gets the upcast pointer with ownership true, while this class records
  /// the caller's cMemoryOwn on its own, so the derived and base releases are tracked separately.
  /// The constructor is internal, so only code in this assembly can wrap a raw pointer this way.
  /// </summary>
  internal ISO7816ISO7816Commands(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    // Passing this as the wrapper keeps the managed object reachable for as long as a native call
    // is using the HandleRef.
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns the raw handle for marshalling. A null wrapper yields a HandleRef with a zero pointer
  /// instead of throwing, so native functions receive a null pointer for a missing argument.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ISO7816ISO7816Commands obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer only forwards to Dispose, so a wrapper that was never disposed still releases
  /// its native object when collected, provided it owns it.
  /// </summary>
  ~ISO7816ISO7816Commands() {
    Dispose();
  }

  /// <summary>
  /// Runs under a lock on this so that a finalizer and an explicit call cannot both delete the
  /// native object. The order matters: the flag is cleared before the delete, the handle is zeroed
  /// after it, and base.Dispose runs last. A second call skips the delete but still reaches the
  /// base.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      // A zero handle means disposal already ran or no pointer was ever wrapped, and the whole
      // release step is skipped.
      if (swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_ISO7816ISO7816Commands(swigCPtr);
        }
        // The handle is zeroed even when the native object was not owned, so the check above sees
        // the disposed state on any later call.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      // Once disposal has run, the finalizer is suppressed so that its Dispose call does not
      // repeat the work.
      global::System.GC.SuppressFinalize(this);
      // Chained inside the lock so that the base class releases its own pointer as part of the
      // same disposal.
      base.Dispose();
    }
  }

  /// <summary>
  /// Passes length, offset and efid unchanged to the native read, with no range check in C#. The
  /// result is wrapped in a ByteVector built with ownership true, the same as every
  /// ByteVector-returning method here.
  /// </summary>
  public override ByteVector readBinary(uint length, uint offset, ushort efid) {
    // The wrapping happens before the pending-exception check, so on a native error the ByteVector
    // is built but never returned to the caller.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_readBinary__SWIG_0(swigCPtr, length, offset, efid), true);
    // Native errors are not thrown across the P/Invoke boundary. They are recorded as pending and
    // rethrown here as a managed exception, which is why this check follows every native call.
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload has no efid and calls a separate native entry point instead of forwarding to the
  /// three-argument version, so the file that is read is decided on the native side.
  /// </summary>
  public override ByteVector readBinary(uint length, uint offset) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_readBinary__SWIG_1(swigCPtr, length, offset), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void writeBinary(ByteVector data, uint offset, ushort efid) {
    // ByteVector.getCPtr passes the data buffer by handle. Every method that takes a ByteVector
    // uses the same pattern.
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_writeBinary__SWIG_0(swigCPtr, ByteVector.getCPtr(data), offset, efid);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void writeBinary(ByteVector data, uint offset) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_writeBinary__SWIG_1(swigCPtr, ByteVector.getCPtr(data), offset);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// updateBinary takes the same arguments as writeBinary but calls a distinct native function.
  /// </summary>
  public override void updateBinary(ByteVector data, uint offset, ushort efid) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_updateBinary__SWIG_0(swigCPtr, ByteVector.getCPtr(data), offset, efid);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void updateBinary(ByteVector data, uint offset) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_updateBinary__SWIG_1(swigCPtr, ByteVector.getCPtr(data), offset);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// eraseBinary sends only an offset and an optional efid, with no length or data.
  /// </summary>
  public override void eraseBinary(uint offset, ushort efid) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_eraseBinary__SWIG_0(swigCPtr, offset, efid);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void eraseBinary(uint offset) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_eraseBinary__SWIG_1(swigCPtr, offset);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// dataObject is a 16-bit identifier and length a 32-bit count. Both are passed as given.
  /// </summary>
  public override ByteVector getData(ushort dataObject, uint length) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_getData(swigCPtr, dataObject, length), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends the caller's data along with length and efid, and returns the native answer as an owned
  /// ByteVector.
  /// </summary>
  public override ByteVector getDataList(ByteVector data, uint length, ushort efid) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_getDataList__SWIG_0(swigCPtr, ByteVector.getCPtr(data), length, efid), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getDataList(ByteVector data, uint length) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_getDataList__SWIG_1(swigCPtr, ByteVector.getCPtr(data), length), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// putData returns nothing. Success shows only as the absence of an exception from the check
  /// below.
  /// </summary>
  public override void putData(ByteVector data, ushort dataObject) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_putData(swigCPtr, ByteVector.getCPtr(data), dataObject);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// maxlength is a byte, so this overload can request at most 255. The parameterless overload
  /// leaves the size to the native side.
  /// </summary>
  public override ByteVector getResponse(byte maxlength) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_getResponse__SWIG_0(swigCPtr, maxlength), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getResponse() {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_getResponse__SWIG_1(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// p1 and p2 pass through as raw bytes, so the caller chooses their values directly.
  /// </summary>
  public override void selectFile(byte p1, byte p2, ByteVector data) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_selectFile(swigCPtr, p1, p2, ByteVector.getCPtr(data));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The ISORecords enum is cast to int for the native call, so its numeric value is what crosses
  /// the boundary.
  /// </summary>
  public override ByteVector readRecords(ushort fid, byte start_record, LibLogicalAccess.Card.ISORecords record_number) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_readRecords__SWIG_0(swigCPtr, fid, start_record, (int)record_number), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each shorter readRecords overload drops the last parameter and calls its own native entry
  /// point. The parameterless one passes only the object pointer.
  /// </summary>
  public override ByteVector readRecords(ushort fid, byte start_record) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_readRecords__SWIG_1(swigCPtr, fid, start_record), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector readRecords(ushort fid) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_readRecords__SWIG_2(swigCPtr, fid), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector readRecords() {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_readRecords__SWIG_3(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// appendrecord has three forms, the last sending neither data nor a file identifier. None
  /// returns anything, and each reports failure only through the pending-exception check.
  /// </summary>
  public override void appendrecord(ByteVector data, ushort fid) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_appendrecord__SWIG_0(swigCPtr, ByteVector.getCPtr(data), fid);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void appendrecord(ByteVector data) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_appendrecord__SWIG_1(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void appendrecord() {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_appendrecord__SWIG_2(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// length is passed unchecked, and the native result comes back as an owned ByteVector.
  /// </summary>
  public override ByteVector getChallenge(uint length) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_getChallenge__SWIG_0(swigCPtr, length), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getChallenge() {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_getChallenge__SWIG_1(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The void externalAuthenticate overloads drop trailing parameters one at a time, down to the
  /// parameterless form. None of them returns data from the card.
  /// </summary>
  public override void externalAuthenticate(byte algorithm, bool globalReference, byte keyno, ByteVector data) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_externalAuthenticate__SWIG_0(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(data));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void externalAuthenticate(byte algorithm, bool globalReference, byte keyno) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_externalAuthenticate__SWIG_1(swigCPtr, algorithm, globalReference, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void externalAuthenticate(byte algorithm, bool globalReference) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_externalAuthenticate__SWIG_2(swigCPtr, algorithm, globalReference);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void externalAuthenticate(byte algorithm) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_externalAuthenticate__SWIG_3(swigCPtr, algorithm);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void externalAuthenticate() {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_externalAuthenticate__SWIG_4(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This is the only externalAuthenticate overload that returns data. It adds le and wraps the
  /// native result in an owned ByteVector.
  /// </summary>
  public override ByteVector externalAuthenticate(byte algorithm, bool globalReference, byte keyno, ByteVector data, byte le) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_externalAuthenticate__SWIG_5(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(data), le), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// RPCD2 is passed by handle. Through getCPtr, a null ByteVector reaches native code as a zero
  /// pointer.
  /// </summary>
  public override ByteVector internalAuthenticate(byte algorithm, bool globalReference, byte keyno, ByteVector RPCD2, uint length) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_internalAuthenticate__SWIG_0(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(RPCD2), length), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector internalAuthenticate(byte algorithm, bool globalReference, byte keyno, ByteVector RPCD2) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_internalAuthenticate__SWIG_1(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(RPCD2)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector internalAuthenticate(byte algorithm, bool globalReference, byte keyno) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_internalAuthenticate__SWIG_2(swigCPtr, algorithm, globalReference, keyno), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector internalAuthenticate(byte algorithm, bool globalReference) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_internalAuthenticate__SWIG_3(swigCPtr, algorithm, globalReference), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector internalAuthenticate(byte algorithm) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_internalAuthenticate__SWIG_4(swigCPtr, algorithm), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector internalAuthenticate() {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_internalAuthenticate__SWIG_5(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// generalAuthenticate sends dataField and le in one call. The _challenge variant below takes no
  /// data, and the _response variant takes data but no le. Each is a separate native call.
  /// </summary>
  public override ByteVector generalAuthenticate(byte algorithm, bool globalReference, byte keyno, ByteVector dataField, byte le) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_generalAuthenticate(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(dataField), le), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector generalAuthenticate_challenge(byte algorithm, bool globalReference, byte keyno) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_generalAuthenticate_challenge(swigCPtr, algorithm, globalReference, keyno), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector generalAuthenticate_response(byte algorithm, bool globalReference, byte keyno, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_generalAuthenticate_response(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// As with the other enum parameters, ISORemoveApplicationP1 is cast to int.
  /// </summary>
  public override void removeApplication(ByteVector data, LibLogicalAccess.Card.ISORemoveApplicationP1 p1) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_removeApplication__SWIG_0(swigCPtr, ByteVector.getCPtr(data), (int)p1);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void removeApplication(ByteVector data) {
    liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_removeApplication__SWIG_1(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// p1 is an enum converted to int, while p2 is a raw byte. The shorter overloads omit p2, then
  /// p1.
  /// </summary>
  public override ByteVector applicationManagementRequest(ByteVector data, LibLogicalAccess.Card.ISOApplicationManagementRequestP1 p1, byte p2) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_applicationManagementRequest__SWIG_0(swigCPtr, ByteVector.getCPtr(data), (int)p1, p2), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector applicationManagementRequest(ByteVector data, LibLogicalAccess.Card.ISOApplicationManagementRequestP1 p1) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_applicationManagementRequest__SWIG_1(swigCPtr, ByteVector.getCPtr(data), (int)p1), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector applicationManagementRequest(ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_applicationManagementRequest__SWIG_2(swigCPtr, ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Not an override. It asks the native object for its adapter and returns null when the native
  /// side gives a zero pointer.
  /// </summary>
  public LibLogicalAccess.Card.ISO7816ReaderCardAdapter getISO7816ReaderCardAdapter() {
    global::System.IntPtr cPtr = liblogicalaccess_readerPINVOKE.ISO7816ISO7816Commands_getISO7816ReaderCardAdapter(swigCPtr);
    // The adapter wrapper is built with ownership true. The zero check comes before the
    // pending-exception check.
    LibLogicalAccess.Card.ISO7816ReaderCardAdapter ret = (cPtr == global::System.IntPtr.Zero) ? null : new LibLogicalAccess.Card.ISO7816ReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
