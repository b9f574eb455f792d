/*
 * Exposes a native SAM command set to C# by forwarding each method to an exported native function
 * through a native handle held in swigCPtr. Every call follows the same path: pass the handle and
 * the arguments, wrap any returned native pointer in a managed object that takes ownership, then
 * check the shared pending-exception slot and rethrow a native error as a managed exception. The
 * constructor must run before any call so the handle is set. After Dispose the handle is zero, and
 * later calls pass a null native pointer.
 */
namespace LibLogicalAccess.Reader {
using System;
using System.Runtime.InteropServices;

public class SAMKeyEntrySETAV2Commands : Commands {
  /// <summary>
  /// Native pointer for this object. It is kept apart from the base class's own handle, and Dispose
  /// resets it to zero.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. It is cleared before the delete so that
  /// a repeated Dispose cannot free the object twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class gets the pointer converted by the native upcast call and is always told it owns
  /// that result, while this class's ownership follows cMemoryOwn.
  /// </summary>
  internal SAMKeyEntrySETAV2Commands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero handle, so passing null to a native call sends a null pointer
  /// instead of throwing in C#.
  /// </summary>
  internal static HandleRef getCPtr(SAMKeyEntrySETAV2Commands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer only runs if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~SAMKeyEntrySETAV2Commands() {
    Dispose();
  }

  public override void Dispose() {
    // Locking serialises explicit Dispose against other Dispose calls on the same object, and the
    // zero-handle check makes repeat calls skip the native delete. base.Dispose still runs each
    // time, so the base class releases its own handle.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_SAMKeyEntrySETAV2Commands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual LibLogicalAccess.Card.SAMVersion getVersion() {
    // The returned version object is created with ownership, so it frees its native memory when it
    // is disposed.
    LibLogicalAccess.Card.SAMVersion ret = new LibLogicalAccess.Card.SAMVersion(liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_getVersion(swigCPtr), true);
    // Native errors are stored in a pending slot instead of crossing the boundary. This check
    // turns a stored error into a thrown managed exception after the result has been wrapped.
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual LibLogicalAccess.Card.AV2SAMKeyEntry getKeyEntry(byte keyno) {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_getKeyEntry(swigCPtr, keyno);
    // A zero pointer from the native side maps to null instead of an empty entry, so callers must
    // test for null.
    LibLogicalAccess.Card.AV2SAMKeyEntry ret = (cPtr == IntPtr.Zero) ? null : new LibLogicalAccess.Card.AV2SAMKeyEntry(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual LibLogicalAccess.Card.SAMKucEntry getKUCEntry(byte keyno) {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_getKUCEntry(swigCPtr, keyno);
    LibLogicalAccess.Card.SAMKucEntry ret = (cPtr == IntPtr.Zero) ? null : new LibLogicalAccess.Card.SAMKucEntry(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void changeKeyEntry(byte keyno, LibLogicalAccess.Card.AV2SAMKeyEntry keyentry, LibLogicalAccess.Card.DESFireKey key) {
    // Null keyentry or key arguments go through getCPtr as null native pointers, and any error the
    // native code raises comes back through the pending check below.
    liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_changeKeyEntry(swigCPtr, keyno, LibLogicalAccess.Card.AV2SAMKeyEntry.getCPtr(keyentry), LibLogicalAccess.Card.DESFireKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void changeKUCEntry(byte keyno, LibLogicalAccess.Card.SAMKucEntry keyentry, LibLogicalAccess.Card.DESFireKey key) {
    liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_changeKUCEntry(swigCPtr, keyno, LibLogicalAccess.Card.SAMKucEntry.getCPtr(keyentry), LibLogicalAccess.Card.DESFireKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void authenticateHost(LibLogicalAccess.Card.DESFireKey key, byte keyno) {
    liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_authenticateHost(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(key), keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual string getSAMTypeFromSAM() {
    string ret = liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_getSAMTypeFromSAM(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void disableKeyEntry(byte keyno) {
    liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_disableKeyEntry(swigCPtr, keyno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void selectApplication(ByteVector aid) {
    liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_selectApplication(swigCPtr, ByteVector.getCPtr(aid));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector dumpSessionKey() {
    // The session key bytes come back in a new ByteVector that owns its native buffer.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_dumpSessionKey(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void loadInitVector(ByteVector iv) {
    liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_loadInitVector(swigCPtr, ByteVector.getCPtr(iv));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector decipherData(ByteVector data, bool islastdata) {
    // The data and the islastdata flag go through unchanged, and the native side decides how
    // chunks are chained. The result is a new owned vector.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_decipherData(swigCPtr, ByteVector.getCPtr(data), islastdata), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector encipherData(ByteVector data, bool islastdata) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_encipherData(swigCPtr, ByteVector.getCPtr(data), islastdata), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector changeKeyPICC(LibLogicalAccess.Card.ChangeKeyInfo info, LibLogicalAccess.Card.ChangeKeyDiversification diversifycation) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_changeKeyPICC(swigCPtr, LibLogicalAccess.Card.ChangeKeyInfo.getCPtr(info), LibLogicalAccess.Card.ChangeKeyDiversification.getCPtr(diversifycation)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void lockUnlock(LibLogicalAccess.Card.DESFireKey masterKey, LibLogicalAccess.Card.SAMLockUnlock state, byte keyno, byte unlockkeyno, byte unlockkeyversion) {
    // The SAMLockUnlock value crosses the boundary as its underlying int, so the native enum must
    // keep the same numbering.
    liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_lockUnlock(swigCPtr, LibLogicalAccess.Card.DESFireKey.getCPtr(masterKey), (int)state, keyno, unlockkeyno, unlockkeyversion);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual ByteVector transmit(ByteVector cmd, bool first, bool last) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_transmit__SWIG_0(swigCPtr, ByteVector.getCPtr(cmd), first, last), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector transmit(ByteVector cmd, bool first) {
    // The shorter transmit overloads call separate native entry points, so the native side decides
    // how the omitted first or last flags are handled.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_transmit__SWIG_1(swigCPtr, ByteVector.getCPtr(cmd), first), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector transmit(ByteVector cmd) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.SAMKeyEntrySETAV2Commands_transmit__SWIG_2(swigCPtr, ByteVector.getCPtr(cmd)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
