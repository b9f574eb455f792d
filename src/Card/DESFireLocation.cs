/*
 * Describes a position on a DESFire card as a native object whose application id, file number,
 * byte offset and security level .NET code reads and edits through properties. The static helpers
 * convert between an AID held in a ByteVector and a uint. Every member calls straight into
 * liblogicalaccess_cardPINVOKE and rethrows native errors. Disposal deletes the owned native
 * object before the Location base releases its upcast reference.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class DESFireLocation : Location {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The Location base always owns the upcast pointer; cMemoryOwn governs only whether Dispose
  /// deletes cPtr.
  /// </summary>
  internal DESFireLocation(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.DESFireLocation_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DESFireLocation obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DESFireLocation() {
    Dispose();
  }

  /// <summary>
  /// The flag is cleared before the delete and the handle zeroed after it, so repeated Dispose
  /// calls delete once, then the base releases its reference.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireLocation(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public DESFireLocation() : this(liblogicalaccess_cardPINVOKE.new_DESFireLocation(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static, working only on the given ByteVector, so no location instance is needed.
  /// </summary>
  public static uint convertAidToUInt(ByteVector aid) {
    uint ret = liblogicalaccess_cardPINVOKE.DESFireLocation_convertAidToUInt(ByteVector.getCPtr(aid));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Writes its result into the caller's aid vector instead of returning one, so an existing
  /// ByteVector must be passed; null arrives natively as a null pointer.
  /// </summary>
  public static void convertUIntToAid(uint i, ByteVector aid) {
    liblogicalaccess_cardPINVOKE.DESFireLocation_convertUIntToAid(i, ByteVector.getCPtr(aid));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void serialize(IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.DESFireLocation_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_cardPINVOKE.DESFireLocation_unSerialize(swigCPtr, node);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireLocation_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.DESFireLocation_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// increment is a signed int, so negative values reach the native side unchanged.
  /// </summary>
  public override void incrementOffset(int increment) {
    liblogicalaccess_cardPINVOKE.DESFireLocation_incrementOffset(swigCPtr, increment);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Accepts any Location and passes it through the base getCPtr, so the native comparison decides
  /// how other location types compare.
  /// </summary>
  public override bool IsEqual(Location location) {
    bool ret = liblogicalaccess_cardPINVOKE.DESFireLocation_IsEqual(swigCPtr, Location.getCPtr(location));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Each get or set is a native call on every access and nothing is cached in the wrapper, so a
  /// read always reflects the native field at that moment.
  /// </summary>
  public uint aid {
    set {
      liblogicalaccess_cardPINVOKE.DESFireLocation_aid_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = liblogicalaccess_cardPINVOKE.DESFireLocation_aid_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public byte file {
    set {
      liblogicalaccess_cardPINVOKE.DESFireLocation_file_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.DESFireLocation_file_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Named byte_ with a trailing underscore; it is a uint, wider than the byte-sized file.
  /// </summary>
  public uint byte_ {
    set {
      liblogicalaccess_cardPINVOKE.DESFireLocation_byte__set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = liblogicalaccess_cardPINVOKE.DESFireLocation_byte__get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Stored natively as an int; the get casts it back without checking that the value names an
  /// EncryptionMode member.
  /// </summary>
  public EncryptionMode securityLevel {
    set {
      liblogicalaccess_cardPINVOKE.DESFireLocation_securityLevel_set(swigCPtr, (int)value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      EncryptionMode ret = (EncryptionMode)liblogicalaccess_cardPINVOKE.DESFireLocation_securityLevel_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }
}
}
