/*
 * Wraps a native Mifare command object so managed code can drive a reader's Mifare operations.
 * Each public method passes this wrapper's handle and its arguments to a matching
 * liblogicalaccess_readerPINVOKE entry. Afterwards it checks SWIGPendingException and throws
 * whatever Retrieve returns. Two native handles coexist: the MifareCommands base holds one from
 * the upcast call, and this class keeps its own with a separate ownership flag. Dispose releases
 * this class's handle before deferring to the base. Byte vectors and adapters come back as new
 * wrappers that own their native memory.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareSTidSTRCommands : LibLogicalAccess.Card.MifareCommands {
  /// <summary>
  /// Native handle as this class sees it; Dispose zeroes it, so any later call passes a zero handle
  /// to native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Tells Dispose whether to delete the native object; it is cleared before the delete so a second
  /// Dispose or the finalizer cannot delete it again.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always receives the upcast pointer with ownership true, while cMemoryOwn only governs
  /// deletion through this class's handle; a wrapper built with false skips
  /// delete_MifareSTidSTRCommands but still runs base.Dispose.
  /// </summary>
  internal MifareSTidSTRCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so passing null as an argument reaches native code as a
  /// null pointer instead of failing here.
  /// </summary>
  internal static HandleRef getCPtr(MifareSTidSTRCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Covers wrappers that were never disposed explicitly by running the same release path during
  /// finalization.
  /// </summary>
  ~MifareSTidSTRCommands() {
    Dispose();
  }

  public override void Dispose() {
    // Locking on the instance keeps an explicit Dispose and the finalizer from changing the flag
    // and handle at the same time.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareSTidSTRCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is suppressed only after the handle is cleared, and base.Dispose runs last so
      // the base's handle outlives this one.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The new native object is owned by this wrapper; if construction left a pending exception, it
  /// is thrown after the managed wrapper already exists.
  /// </summary>
  public MifareSTidSTRCommands() : this(liblogicalaccess_readerPINVOKE.new_MifareSTidSTRCommands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the parameterless constructor, except ct is handed to the native constructor.
  /// </summary>
  public MifareSTidSTRCommands(string ct) : this(liblogicalaccess_readerPINVOKE.new_MifareSTidSTRCommands__SWIG_1(ct), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public STidSTRReaderCardAdapter getSTidSTRReaderCardAdapter() {
    // A zero pointer yields null; any other pointer becomes an adapter wrapper that owns it and
    // deletes it when that wrapper is disposed.
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_getSTidSTRReaderCardAdapter(swigCPtr);
    STidSTRReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new STidSTRReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector scanMifare() {
    // The returned vector is wrapped with ownership, so disposing it frees the native buffer.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_scanMifare(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void releaseRFIDField() {
    liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_releaseRFIDField(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void loadKey(Location location, LibLogicalAccess.Card.MifareKeyType keytype, LibLogicalAccess.Card.MifareKey key) {
    // The key type crosses to native code as its int value, and location and key travel as
    // handles, with null becoming a zero handle through getCPtr.
    liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_loadKey__SWIG_0(swigCPtr, Location.getCPtr(location), (int)keytype, LibLogicalAccess.Card.MifareKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool loadKey(byte keyno, LibLogicalAccess.Card.MifareKeyType keytype, LibLogicalAccess.Card.MifareKey key, bool vol) {
    // Selects a key slot by keyno, passes vol through unchanged, and returns the native bool
    // result as is.
    bool ret = liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_loadKey__SWIG_1(swigCPtr, keyno, (int)keytype, LibLogicalAccess.Card.MifareKey.getCPtr(key), vol);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool loadKey(byte keyno, LibLogicalAccess.Card.MifareKeyType keytype, LibLogicalAccess.Card.MifareKey key) {
    bool ret = liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_loadKey__SWIG_2(swigCPtr, keyno, (int)keytype, LibLogicalAccess.Card.MifareKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void authenticate(byte blockno, byte keyno, LibLogicalAccess.Card.MifareKeyType keytype) {
    liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_authenticate__SWIG_0(swigCPtr, blockno, keyno, (int)keytype);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void authenticate(byte blockno, KeyStorage key_storage, LibLogicalAccess.Card.MifareKeyType keytype) {
    // Identifies the key by a KeyStorage handle rather than a slot number; a null key_storage
    // arrives as a zero handle.
    liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_authenticate__SWIG_1(swigCPtr, blockno, KeyStorage.getCPtr(key_storage), (int)keytype);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector readBinary(byte blockno, uint len) {
    // blockno and len are passed unchanged, and the resulting vector is owned by the new wrapper.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_readBinary(swigCPtr, blockno, len), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void updateBinary(byte blockno, ByteVector buf) {
    // buf goes by handle, so a null buffer reaches native code as a null pointer.
    liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_updateBinary(swigCPtr, blockno, ByteVector.getCPtr(buf));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void increment(byte blockno, uint value) {
    // value is passed as an unsigned 32-bit number with no range check on the managed side.
    liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_increment(swigCPtr, blockno, value);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void decrement(byte blockno, uint value) {
    liblogicalaccess_readerPINVOKE.MifareSTidSTRCommands_decrement(swigCPtr, blockno, value);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
