/*
 * Wraps a native AES service. Each encrypt or decrypt call passes the native handles of the data,
 * IV and key. The returned native byte vector is wrapped in a ByteVector marked as its owner. A
 * pending native exception is rethrown after the call, so a failed operation ends in an exception
 * rather than a result. Disposal deletes the native service only when this wrapper owns it.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class AESCryptoService : IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal AESCryptoService(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(AESCryptoService obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~AESCryptoService() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock, the cleared flag and the zeroed handle together make repeated or concurrent
    // disposal delete the native service once.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_corePINVOKE.delete_AESCryptoService(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  public ByteVector aes_encrypt(ByteVector data, ByteVector iv, Key key) {
    // The true flag marks the returned native vector as owned by the new ByteVector wrapper, not
    // by this service.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.AESCryptoService_aes_encrypt(swigCPtr, ByteVector.getCPtr(data), ByteVector.getCPtr(iv), Key.getCPtr(key)), true);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector aes_decrypt(ByteVector data, ByteVector iv, Key key) {
    // Mirrors aes_encrypt: the same three handles go in and an owned ByteVector comes back.
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.AESCryptoService_aes_decrypt(swigCPtr, ByteVector.getCPtr(data), ByteVector.getCPtr(iv), Key.getCPtr(key)), true);
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The public constructor always owns the native service it creates.
  /// </summary>
  public AESCryptoService() : this(liblogicalaccess_corePINVOKE.new_AESCryptoService(), true) {
if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }
}

}
