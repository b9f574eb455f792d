/*
 * Exposes a card's ISO 7816 commands by forwarding each call to the native implementation through
 * a handle. Methods that return data wrap the native result in an owning ByteVector. After every
 * call a pending native exception is retrieved and rethrown. Overloads with fewer parameters each
 * go to their own native entry point, so the value an omitted argument takes is decided natively.
 * Enum parameters cross the boundary cast to int, and ByteVector arguments cross as their handles.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the ISO 7816 commands of a card (files, binary data, records). The commands themselves
/// come with the ISO 7816 card support.
/// </summary>
public class ISO7816Commands : Commands {
  /// <summary>
  /// Handle to the native ISO 7816 commands object, kept apart from the base Commands handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the object behind this class's own handle.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base Commands wrapper always owns the upcast smart pointer; this class's deletion follows
  /// cMemoryOwn.
  /// </summary>
  internal ISO7816Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.ISO7816Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(ISO7816Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose if the wrapper was never disposed explicitly.
  /// </summary>
  ~ISO7816Commands() {
    Dispose();
  }

  /// <summary>
  /// Deletes this class's native object once, zeroes the handle, then disposes the base wrapper.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_ISO7816Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Reads length bytes starting at offset from the file named by efid; the result is a new vector
  /// that the caller owns.
  /// </summary>
  public virtual ByteVector readBinary(uint length, uint offset, ushort efid) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_readBinary__SWIG_0(swigCPtr, length, offset, efid), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same read without an efid; it uses a separate native entry point.
  /// </summary>
  public virtual ByteVector readBinary(uint length, uint offset) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_readBinary__SWIG_1(swigCPtr, length, offset), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The data crosses as its native handle, so a null vector reaches the native side as a zero
  /// pointer.
  /// </summary>
  public virtual void writeBinary(ByteVector data, uint offset, ushort efid) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_writeBinary__SWIG_0(swigCPtr, ByteVector.getCPtr(data), offset, efid);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Writes without an efid through its own native entry point.
  /// </summary>
  public virtual void writeBinary(ByteVector data, uint offset) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_writeBinary__SWIG_1(swigCPtr, ByteVector.getCPtr(data), offset);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes data, offset and efid the same way as writeBinary, but calls the native update command.
  /// </summary>
  public virtual void updateBinary(ByteVector data, uint offset, ushort efid) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_updateBinary__SWIG_0(swigCPtr, ByteVector.getCPtr(data), offset, efid);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Update without an efid, on its own native entry point.
  /// </summary>
  public virtual void updateBinary(ByteVector data, uint offset) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_updateBinary__SWIG_1(swigCPtr, ByteVector.getCPtr(data), offset);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only an offset and efid are passed; no data and no length.
  /// </summary>
  public virtual void eraseBinary(uint offset, ushort efid) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_eraseBinary__SWIG_0(swigCPtr, offset, efid);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Erase without an efid.
  /// </summary>
  public virtual void eraseBinary(uint offset) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_eraseBinary__SWIG_1(swigCPtr, offset);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The dataObject tag and the length are passed as given; the returned bytes belong to the
  /// caller.
  /// </summary>
  public virtual ByteVector getData(ushort dataObject, uint length) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_getData(swigCPtr, dataObject, length), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends the data vector along with a length and efid and returns the card's reply as a new
  /// vector.
  /// </summary>
  public virtual ByteVector getDataList(ByteVector data, uint length, ushort efid) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_getDataList__SWIG_0(swigCPtr, ByteVector.getCPtr(data), length, efid), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same request without an efid.
  /// </summary>
  public virtual ByteVector getDataList(ByteVector data, uint length) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_getDataList__SWIG_1(swigCPtr, ByteVector.getCPtr(data), length), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Writes data under the tag dataObject; nothing is returned.
  /// </summary>
  public virtual void putData(ByteVector data, ushort dataObject) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_putData(swigCPtr, ByteVector.getCPtr(data), dataObject);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// maxlength is a byte, so the requested size can range only from 0 to 255.
  /// </summary>
  public virtual ByteVector getResponse(byte maxlength) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_getResponse__SWIG_0(swigCPtr, maxlength), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// No length is passed; the native side decides how much is fetched.
  /// </summary>
  public virtual ByteVector getResponse() {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_getResponse__SWIG_1(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// p1 and p2 are passed through untouched, and the data vector goes across as its handle.
  /// </summary>
  public virtual void selectFile(byte p1, byte p2, ByteVector data) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_selectFile(swigCPtr, p1, p2, ByteVector.getCPtr(data));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// record_number is converted to int before it crosses to the native side.
  /// </summary>
  public virtual ByteVector readRecords(ushort fid, byte start_record, ISORecords record_number) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_readRecords__SWIG_0(swigCPtr, fid, start_record, (int)record_number), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Leaves out record_number and calls its own native entry point.
  /// </summary>
  public virtual ByteVector readRecords(ushort fid, byte start_record) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_readRecords__SWIG_1(swigCPtr, fid, start_record), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Gives only the file identifier.
  /// </summary>
  public virtual ByteVector readRecords(ushort fid) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_readRecords__SWIG_2(swigCPtr, fid), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// No arguments at all; every value is left to the native side.
  /// </summary>
  public virtual ByteVector readRecords() {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_readRecords__SWIG_3(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Appends data as a record to the file fid.
  /// </summary>
  public virtual void appendrecord(ByteVector data, ushort fid) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_appendrecord__SWIG_0(swigCPtr, ByteVector.getCPtr(data), fid);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Appends without a file identifier.
  /// </summary>
  public virtual void appendrecord(ByteVector data) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_appendrecord__SWIG_1(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Appends with neither data nor file identifier.
  /// </summary>
  public virtual void appendrecord() {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_appendrecord__SWIG_2(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Asks for length bytes of challenge, which come back as an owning vector.
  /// </summary>
  public virtual ByteVector getChallenge(uint length) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_getChallenge__SWIG_0(swigCPtr, length), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Requests a challenge without a length.
  /// </summary>
  public virtual ByteVector getChallenge() {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_getChallenge__SWIG_1(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The void externalAuthenticate overloads drop their trailing arguments one at a time: data,
  /// then keyno, globalReference and finally algorithm.
  /// </summary>
  public virtual void externalAuthenticate(byte algorithm, bool globalReference, byte keyno, ByteVector data) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_externalAuthenticate__SWIG_0(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(data));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void externalAuthenticate(byte algorithm, bool globalReference, byte keyno) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_externalAuthenticate__SWIG_1(swigCPtr, algorithm, globalReference, keyno);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void externalAuthenticate(byte algorithm, bool globalReference) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_externalAuthenticate__SWIG_2(swigCPtr, algorithm, globalReference);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void externalAuthenticate(byte algorithm) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_externalAuthenticate__SWIG_3(swigCPtr, algorithm);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void externalAuthenticate() {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_externalAuthenticate__SWIG_4(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The only externalAuthenticate that passes le, and the only one that returns the card's
  /// response.
  /// </summary>
  public virtual ByteVector externalAuthenticate(byte algorithm, bool globalReference, byte keyno, ByteVector data, byte le) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_externalAuthenticate__SWIG_5(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(data), le), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends RPCD2 together with the expected length and returns the card's answer.
  /// </summary>
  public virtual ByteVector internalAuthenticate(byte algorithm, bool globalReference, byte keyno, ByteVector RPCD2, uint length) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_internalAuthenticate__SWIG_0(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(RPCD2), length), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The internalAuthenticate overloads from here on drop trailing arguments in turn; each one
  /// still returns a new vector.
  /// </summary>
  public virtual ByteVector internalAuthenticate(byte algorithm, bool globalReference, byte keyno, ByteVector RPCD2) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_internalAuthenticate__SWIG_1(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(RPCD2)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector internalAuthenticate(byte algorithm, bool globalReference, byte keyno) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_internalAuthenticate__SWIG_2(swigCPtr, algorithm, globalReference, keyno), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector internalAuthenticate(byte algorithm, bool globalReference) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_internalAuthenticate__SWIG_3(swigCPtr, algorithm, globalReference), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector internalAuthenticate(byte algorithm) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_internalAuthenticate__SWIG_4(swigCPtr, algorithm), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector internalAuthenticate() {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_internalAuthenticate__SWIG_5(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes a data field and le, then wraps the card's answer in an owning vector.
  /// </summary>
  public virtual ByteVector generalAuthenticate(byte algorithm, bool globalReference, byte keyno, ByteVector dataField, byte le) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_generalAuthenticate(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(dataField), le), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends no data field and returns the bytes the card answers with.
  /// </summary>
  public virtual ByteVector generalAuthenticate_challenge(byte algorithm, bool globalReference, byte keyno) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_generalAuthenticate_challenge(swigCPtr, algorithm, globalReference, keyno), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sends data along with the algorithm, reference and key number, and returns the reply.
  /// </summary>
  public virtual ByteVector generalAuthenticate_response(byte algorithm, bool globalReference, byte keyno, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_generalAuthenticate_response(swigCPtr, algorithm, globalReference, keyno, ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// p1 is cast to int at the boundary, just like the other enum parameters.
  /// </summary>
  public virtual void removeApplication(ByteVector data, ISORemoveApplicationP1 p1) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_removeApplication__SWIG_0(swigCPtr, ByteVector.getCPtr(data), (int)p1);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Removal without p1, through its own native entry point.
  /// </summary>
  public virtual void removeApplication(ByteVector data) {
    liblogicalaccess_cardPINVOKE.ISO7816Commands_removeApplication__SWIG_1(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The only overload that passes p2, which goes across as a raw byte.
  /// </summary>
  public virtual ByteVector applicationManagementRequest(ByteVector data, ISOApplicationManagementRequestP1 p1, byte p2) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_applicationManagementRequest__SWIG_0(swigCPtr, ByteVector.getCPtr(data), (int)p1, p2), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Leaves out p2.
  /// </summary>
  public virtual ByteVector applicationManagementRequest(ByteVector data, ISOApplicationManagementRequestP1 p1) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_applicationManagementRequest__SWIG_1(swigCPtr, ByteVector.getCPtr(data), (int)p1), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Leaves out both p1 and p2.
  /// </summary>
  public virtual ByteVector applicationManagementRequest(ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO7816Commands_applicationManagementRequest__SWIG_2(swigCPtr, ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
