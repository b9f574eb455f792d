/*
 * Exposes a native symmetric cipher in two ways. One is the one-shot cipher and decipher overrides
 * of SymmetricCipher. The other is a streaming path: start creates a context, the static update
 * feeds input into it, and stop returns the output. The object carries two native pointers, its
 * own and an upcast one handed to the base class, and each has its own ownership flag. Every call
 * checks for a pending native exception and rethrows it once the call returns.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class OpenSSLSymmetricCipher : SymmetricCipher {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base receives the upcast pointer with ownership true, while this class's own pointer takes
  /// the caller's flag, so disposal frees each side separately.
  /// </summary>
  internal OpenSSLSymmetricCipher(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cryptoPINVOKE.OpenSSLSymmetricCipher_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OpenSSLSymmetricCipher obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~OpenSSLSymmetricCipher() {
    Dispose();
  }

  /// <summary>
  /// Releases this class's pointer first and then calls base.Dispose inside the same lock, so the
  /// base frees the upcast pointer. The cleared flag and zeroed handle make a second call do
  /// nothing.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cryptoPINVOKE.delete_OpenSSLSymmetricCipher(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Explicit values pin each mode's integer, so reordering the members leaves the numbers
  /// unchanged.
  /// </summary>
  public enum EncMode {
    ENC_MODE_CBC = 0,
    ENC_MODE_CFB = 1,
    ENC_MODE_CFB1 = 2,
    ENC_MODE_CFB8 = 3,
    ENC_MODE_ECB = 4,
    ENC_MODE_OFB = 5
  }

  public enum Method {
    M_ENCRYPT,
    M_DECRYPT
  }

  /// <summary>
  /// The method is passed as its int value, 0 for M_ENCRYPT and 1 for M_DECRYPT. The returned
  /// context owns its native object and is the one to hand to update and then to stop.
  /// </summary>
  public OpenSSLSymmetricCipherContext start(OpenSSLSymmetricCipher.Method method, SymmetricKey key, InitializationVector iv, bool padding) {
    OpenSSLSymmetricCipherContext ret = new OpenSSLSymmetricCipherContext(liblogicalaccess_cryptoPINVOKE.OpenSSLSymmetricCipher_start(swigCPtr, (int)method, SymmetricKey.getCPtr(key), InitializationVector.getCPtr(iv), padding), true);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so it works only through the context; the cipher instance that started the context is
  /// not involved.
  /// </summary>
  public static void update(OpenSSLSymmetricCipherContext context, ByteVector src) {
    liblogicalaccess_cryptoPINVOKE.OpenSSLSymmetricCipher_update(OpenSSLSymmetricCipherContext.getCPtr(context), ByteVector.getCPtr(src));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned ByteVector owns its native buffer, so disposing it frees that memory.
  /// </summary>
  public static ByteVector stop(OpenSSLSymmetricCipherContext context) {
    ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.OpenSSLSymmetricCipher_stop(OpenSSLSymmetricCipherContext.getCPtr(context)), true);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void cipher(ByteVector src, ByteVector dest, SymmetricKey key, InitializationVector iv, bool padding) {
    liblogicalaccess_cryptoPINVOKE.OpenSSLSymmetricCipher_cipher(swigCPtr, ByteVector.getCPtr(src), ByteVector.getCPtr(dest), SymmetricKey.getCPtr(key), InitializationVector.getCPtr(iv), padding);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void decipher(ByteVector src, ByteVector dest, SymmetricKey key, InitializationVector iv, bool padding) {
    liblogicalaccess_cryptoPINVOKE.OpenSSLSymmetricCipher_decipher(swigCPtr, ByteVector.getCPtr(src), ByteVector.getCPtr(dest), SymmetricKey.getCPtr(key), InitializationVector.getCPtr(iv), padding);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
