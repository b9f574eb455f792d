/*
 * Wraps a native key storage that names a slot in the reader's own memory, and reads and writes
 * that slot number through the native object. Ownership is split: this class deletes the derived
 * native object, and KeyStorage releases the upcast base pointer.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A key kept in a reader's own memory, at a key slot of the reader.
/// </summary>
public class ReaderMemoryKeyStorage : KeyStorage {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal ReaderMemoryKeyStorage(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.ReaderMemoryKeyStorage_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ReaderMemoryKeyStorage obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ReaderMemoryKeyStorage() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_ReaderMemoryKeyStorage(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// A storage made here is always owned by this wrapper, so disposing it deletes the native
  /// object.
  /// </summary>
  public ReaderMemoryKeyStorage() : this(liblogicalaccess_corePINVOKE.new_ReaderMemoryKeyStorage(), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getKeySlot() {
    byte ret = liblogicalaccess_corePINVOKE.ReaderMemoryKeyStorage_getKeySlot(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Because the slot is a byte, it is limited to 0 through 255 on this side; whether that slot
  /// exists on the reader is not checked here.
  /// </summary>
  public void setKeySlot(byte keySlot) {
    liblogicalaccess_corePINVOKE.ReaderMemoryKeyStorage_setKeySlot(swigCPtr, keySlot);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }
}

}
