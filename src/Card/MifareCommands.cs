/*
 * Wraps the native Mifare Classic command set, so managed code can load keys, authenticate a block
 * and then read, write, increment or decrement it. Each method passes this wrapper's handle and
 * the handles of its arguments to a matching native entry point, then rethrows any exception the
 * native call left pending. Key types cross as their int values, 0x60 or 0x61. No managed state is
 * kept between calls, so nothing here records which key is loaded or which block is authenticated.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the Mifare Classic commands of every reader family: keys loaded into the reader, a sector
/// authenticated with one of them, then its blocks read, written, incremented and decremented.
/// </summary>
public class MifareCommands : Commands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal MifareCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareCommands() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// This overload names the key's place by a Location and returns nothing, while the keyno
  /// overloads return the bool given back by the native call.
  /// </summary>
  public virtual void loadKey(Location location, MifareKeyType keytype, MifareKey key) {
    liblogicalaccess_cardPINVOKE.MifareCommands_loadKey__SWIG_0(swigCPtr, Location.getCPtr(location), (int)keytype, MifareKey.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// vol is passed straight through; the overload without it calls a different native entry point
  /// rather than calling this one with a default.
  /// </summary>
  public virtual bool loadKey(byte keyno, MifareKeyType keytype, MifareKey key, bool vol) {
    bool ret = liblogicalaccess_cardPINVOKE.MifareCommands_loadKey__SWIG_1(swigCPtr, keyno, (int)keytype, MifareKey.getCPtr(key), vol);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool loadKey(byte keyno, MifareKeyType keytype, MifareKey key) {
    bool ret = liblogicalaccess_cardPINVOKE.MifareCommands_loadKey__SWIG_2(swigCPtr, keyno, (int)keytype, MifareKey.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void authenticate(byte blockno, byte keyno, MifareKeyType keytype) {
    liblogicalaccess_cardPINVOKE.MifareCommands_authenticate__SWIG_0(swigCPtr, blockno, keyno, (int)keytype);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null key_storage reaches the native call as a zero handle, because KeyStorage.getCPtr maps
  /// null that way.
  /// </summary>
  public virtual void authenticate(byte blockno, KeyStorage key_storage, MifareKeyType keytype) {
    liblogicalaccess_cardPINVOKE.MifareCommands_authenticate__SWIG_1(swigCPtr, blockno, KeyStorage.getCPtr(key_storage), (int)keytype);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// blockno is a byte, so only blocks 0 to 255 can be named; the returned ByteVector owns the
  /// native vector it wraps.
  /// </summary>
  public virtual ByteVector readBinary(byte blockno, uint len) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifareCommands_readBinary(swigCPtr, blockno, len), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void updateBinary(byte blockno, ByteVector buf) {
    liblogicalaccess_cardPINVOKE.MifareCommands_updateBinary(swigCPtr, blockno, ByteVector.getCPtr(buf));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// value goes across as an unsigned 32-bit number; increment and decrement differ only in the
  /// native entry point they call.
  /// </summary>
  public virtual void increment(byte blockno, uint value) {
    liblogicalaccess_cardPINVOKE.MifareCommands_increment(swigCPtr, blockno, value);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void decrement(byte blockno, uint value) {
    liblogicalaccess_cardPINVOKE.MifareCommands_decrement(swigCPtr, blockno, value);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
