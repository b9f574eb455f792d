/*
 * Wraps a native Mifare command object that extends MifarePCSCCommands. It forwards key loading,
 * authentication, restore, increment and decrement to liblogicalaccess_readerPINVOKE with this
 * wrapper's handle, and rethrows any pending native exception after each call. The
 * MifarePCSCCommands base holds one native handle through the upcast call, and this class keeps
 * another with its own ownership flag. Dispose frees this class's handle first and then defers to
 * the base.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareSpringCardCommands : MifarePCSCCommands {
  /// <summary>
  /// Dispose zeroes this handle, so later native calls receive a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Cleared before delete_MifareSpringCardCommands so the native object is deleted at most once,
  /// even if both Dispose and the finalizer run.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// cMemoryOwn only decides whether this class's Dispose deletes; the base always takes ownership
  /// true for the upcast pointer.
  /// </summary>
  internal MifareSpringCardCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareSpringCardCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareSpringCardCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareSpringCardCommands() {
    Dispose();
  }

  public override void Dispose() {
    // The lock keeps an explicit Dispose and the finalizer from changing the handle and flag at
    // the same time.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareSpringCardCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The wrapper owns the new native object; a pending exception from construction is thrown after
  /// the wrapper exists.
  /// </summary>
  public MifareSpringCardCommands() : this(liblogicalaccess_readerPINVOKE.new_MifareSpringCardCommands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public MifareSpringCardCommands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_MifareSpringCardCommands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool loadKey(byte keyno, LibLogicalAccess.Card.MifareKeyType keytype, LibLogicalAccess.Card.MifareKey key, bool vol) {
    // keytype crosses as its int value, keyno and vol are passed unchanged, and the native bool
    // comes back as is.
    bool ret = liblogicalaccess_readerPINVOKE.MifareSpringCardCommands_loadKey__SWIG_0(swigCPtr, keyno, (int)keytype, LibLogicalAccess.Card.MifareKey.getCPtr(key), vol);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool loadKey(byte keyno, LibLogicalAccess.Card.MifareKeyType keytype, LibLogicalAccess.Card.MifareKey key) {
    bool ret = liblogicalaccess_readerPINVOKE.MifareSpringCardCommands_loadKey__SWIG_1(swigCPtr, keyno, (int)keytype, LibLogicalAccess.Card.MifareKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void authenticate(byte blockno, byte keyno, LibLogicalAccess.Card.MifareKeyType keytype) {
    // This overload takes a key slot number and the key type; the block number is passed
    // unchanged.
    liblogicalaccess_readerPINVOKE.MifareSpringCardCommands_authenticate(swigCPtr, blockno, keyno, (int)keytype);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Declared virtual, so subclasses may override it; it takes only the block number.
  /// </summary>
  public virtual void restore(byte blockno) {
    liblogicalaccess_readerPINVOKE.MifareSpringCardCommands_restore(swigCPtr, blockno);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void increment(byte blockno, uint value) {
    liblogicalaccess_readerPINVOKE.MifareSpringCardCommands_increment(swigCPtr, blockno, value);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void decrement(byte blockno, uint value) {
    liblogicalaccess_readerPINVOKE.MifareSpringCardCommands_decrement(swigCPtr, blockno, value);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
