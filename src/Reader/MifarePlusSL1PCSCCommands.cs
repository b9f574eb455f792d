/*
 * Adapts a native Mifare Plus level-1 command set to MifarePlusSL1Commands, overriding
 * authentication, key loading, block reads and writes, and value changes so that each forwards to
 * a native call on the stored handle. Two properties expose native members: sl1_impl_ as
 * MifarePlusSL1Commands and classic_impl as MifarePCSCCommands. Each is read back as a new owning
 * wrapper and written by passing the value's handle. Every forwarding method checks the native
 * pending-exception slot before returning.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifarePlusSL1PCSCCommands : LibLogicalAccess.Card.MifarePlusSL1Commands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// Wrappers for existing native pointers are built through this internal constructor, which
  /// receives the caller's ownership flag.
  /// </summary>
  internal MifarePlusSL1PCSCCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal new static HandleRef getCPtr(MifarePlusSL1PCSCCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSL1PCSCCommands() {
    Dispose();
  }

  /// <summary>
  /// Only the pointer held here is deleted. base.Dispose then runs inside the same lock and handles
  /// the base wrapper's own handle.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifarePlusSL1PCSCCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public void fixup() {
    liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_fixup(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool AESAuthenticateSL1(AES128Key key) {
    bool ret = liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_AESAuthenticateSL1(swigCPtr, AES128Key.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// keytype is marshalled as its underlying int, so the enum's numeric values have to match the
  /// native side's.
  /// </summary>
  public override void authenticate(byte blockno, byte keyno, LibLogicalAccess.Card.MifareKeyType keytype) {
    liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_authenticate__SWIG_0(swigCPtr, blockno, keyno, (int)keytype);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// len is an unsigned count handed to the native read. The result vector is wrapped with
  /// ownership true, so its Dispose releases the native vector.
  /// </summary>
  public override ByteVector readBinary(byte blockno, uint len) {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_readBinary(swigCPtr, blockno, len), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void updateBinary(byte blockno, ByteVector buf) {
    liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_updateBinary(swigCPtr, blockno, ByteVector.getCPtr(buf));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the Location overload, this overload returns the native bool; keyno, keytype and vol
  /// are passed through unchanged.
  /// </summary>
  public override bool loadKey(byte keyno, LibLogicalAccess.Card.MifareKeyType keytype, LibLogicalAccess.Card.MifareKey key, bool vol) {
    bool ret = liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_loadKey__SWIG_0(swigCPtr, keyno, (int)keytype, LibLogicalAccess.Card.MifareKey.getCPtr(key), vol);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void loadKey(Location location, LibLogicalAccess.Card.MifareKeyType keytype, LibLogicalAccess.Card.MifareKey key) {
    liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_loadKey__SWIG_1(swigCPtr, Location.getCPtr(location), (int)keytype, LibLogicalAccess.Card.MifareKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The key comes from key_storage's handle rather than from a key number, which is what separates
  /// this overload from the byte-keyno form above.
  /// </summary>
  public override void authenticate(byte blockno, KeyStorage key_storage, LibLogicalAccess.Card.MifareKeyType keytype) {
    liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_authenticate__SWIG_1(swigCPtr, blockno, KeyStorage.getCPtr(key_storage), (int)keytype);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The block number and the unsigned amount are forwarded unchanged, and neither is range-checked
  /// here.
  /// </summary>
  public override void increment(byte blockno, uint value) {
    liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_increment(swigCPtr, blockno, value);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void decrement(byte blockno, uint value) {
    liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_decrement(swigCPtr, blockno, value);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The setter passes the value's handle, or a zero handle for null. The getter returns null for a
  /// zero pointer and otherwise a fresh wrapper created with ownership true, so reading the
  /// property twice yields two separate managed objects.
  /// </summary>
  public LibLogicalAccess.Card.MifarePlusSL1Commands sl1_impl_ {
    set {
      liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_sl1_impl__set(swigCPtr, LibLogicalAccess.Card.MifarePlusSL1Commands.getCPtr(value));
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_sl1_impl__get(swigCPtr);
      LibLogicalAccess.Card.MifarePlusSL1Commands ret = (cPtr == IntPtr.Zero) ? null : new LibLogicalAccess.Card.MifarePlusSL1Commands(cPtr, true);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Follows the same pattern with MifarePCSCCommands, reusing that class's internal constructor
  /// and static getCPtr, so a null value is sent as a zero handle.
  /// </summary>
  public MifarePCSCCommands classic_impl {
    set {
      liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_classic_impl_set(swigCPtr, MifarePCSCCommands.getCPtr(value));
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_readerPINVOKE.MifarePlusSL1PCSCCommands_classic_impl_get(swigCPtr);
      MifarePCSCCommands ret = (cPtr == IntPtr.Zero) ? null : new MifarePCSCCommands(cPtr, true);
      if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
