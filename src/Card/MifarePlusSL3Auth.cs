/*
 * Holds native state for MIFARE Plus SL3 authentication on a reader card adapter. It exposes first
 * authentication with an AES-128 key, derivation of the encryption and MAC session keys, write MAC
 * computation and write-data ciphering, and it shares the transaction id and read and write
 * counters with native code. This wrapper passes every call straight through and enforces no call
 * order itself. After each native call a pending native error is rethrown as a managed exception.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

public class MifarePlusSL3Auth : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// When true, Dispose calls delete_MifarePlusSL3Auth. When false, the native object belongs
  /// elsewhere and disposal only drops the handle.
  /// </summary>
  private bool swigCMemOwnBase;

  internal MifarePlusSL3Auth(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    // HandleRef keeps this wrapper reachable for the GC while a P/Invoke call that uses the
    // pointer is in progress.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer instead of the
  /// call throwing here.
  /// </summary>
  internal static HandleRef getCPtr(MifarePlusSL3Auth obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSL3Auth() {
    Dispose();
  }
  
  /// <summary>
  /// This class has no base wrapper, so this is where the chain of Dispose overrides in derived
  /// classes ends. Clearing the flag before the delete stops a re-entrant call from deleting twice.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_MifarePlusSL3Auth(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The adapter is passed by its native pointer. The new native object is owned by this wrapper
  /// and freed when it is disposed.
  /// </summary>
  public MifarePlusSL3Auth(ReaderCardAdapter rca) : this(liblogicalaccess_cardPINVOKE.new_MifarePlusSL3Auth(ReaderCardAdapter.getCPtr(rca)), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The key type enum is passed as its int value. The bool comes straight from native code, and a
  /// native error surfaces as an exception, not as false.
  /// </summary>
  public bool firstAuthenticate(int sector, AES128Key key, MifareKeyType type) {
    bool ret = liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_firstAuthenticate(swigCPtr, sector, AES128Key.getCPtr(key), (int)type);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector deriveKEnc() {
    // The returned ByteVector owns its native vector, so it stays valid after this object is
    // disposed.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_deriveKEnc(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector deriveKMac() {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_deriveKMac(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// command_code, block_number and data go through unchanged; block_number is a ushort, so 0 to
  /// 65535. The resulting MAC vector is owned by the caller.
  /// </summary>
  public ByteVector computeWriteMac(byte command_code, ushort block_number, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_computeWriteMac(swigCPtr, command_code, block_number, ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a new caller-owned vector built from arg0.
  /// </summary>
  public ByteVector cipherWriteData(ByteVector arg0) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_cipherWriteData(swigCPtr, ByteVector.getCPtr(arg0)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector trans_id_ {
    set {
      liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_trans_id__set(swigCPtr, ByteVector.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_trans_id__get(swigCPtr);
      // The getter returns a non-owning view (false) of storage inside the native object. It must
      // not be used after this wrapper is disposed, and disposing the view frees nothing.
      ByteVector ret = (cPtr == global::System.IntPtr.Zero) ? null : new ByteVector(cPtr, false);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The counter is read and written directly on the native object as a 16-bit unsigned value.
  /// </summary>
  public ushort write_counter_ {
    set {
      liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_write_counter__set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      ushort ret = liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_write_counter__get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public ushort read_counter_ {
    set {
      liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_read_counter__set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      ushort ret = liblogicalaccess_cardPINVOKE.MifarePlusSL3Auth_read_counter__get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

} // MifarePlusSL3Auth

} // namespace LibLogicalAccess.Card
