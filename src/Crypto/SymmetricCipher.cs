/*
 * Base wrapper for a native symmetric cipher, offering cipher and decipher in four forms each,
 * plus the block size. The forms take a SymmetricKey and InitializationVector with a padding flag,
 * a SymmetricKey alone, a raw ByteVector key and IV, or a raw key alone. Only the five-argument
 * forms, getBlockSize and Dispose are virtual, so a subclass such as OpenSSLSymmetricCipher can
 * redirect them. The shorter forms always call their own native entry points on this class's
 * pointer. Results are written into the caller-supplied dest vector rather than returned.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class SymmetricCipher : IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  /// <summary>
  /// Derived classes pass an upcast pointer here, so base-level native calls act on the same object
  /// as the subclass.
  /// </summary>
  internal SymmetricCipher(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SymmetricCipher obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~SymmetricCipher() {
    Dispose();
  }

  /// <summary>
  /// Virtual so a subclass can release its own pointer first and then chain here to free the base
  /// pointer.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cryptoPINVOKE.delete_SymmetricCipher(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// OpenSSLSymmetricCipher overrides this to call its own native entry with its own pointer
  /// instead of the base one.
  /// </summary>
  public virtual void cipher(ByteVector src, ByteVector dest, SymmetricKey key, InitializationVector iv, bool padding) {
    liblogicalaccess_cryptoPINVOKE.SymmetricCipher_cipher__SWIG_0(swigCPtr, ByteVector.getCPtr(src), ByteVector.getCPtr(dest), SymmetricKey.getCPtr(key), InitializationVector.getCPtr(iv), padding);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Non-virtual, so on an OpenSSLSymmetricCipher this still goes to the base native entry with the
  /// upcast pointer, not to the overridden five-argument method.
  /// </summary>
  public void cipher(ByteVector src, ByteVector dest, SymmetricKey key) {
    liblogicalaccess_cryptoPINVOKE.SymmetricCipher_cipher__SWIG_1(swigCPtr, ByteVector.getCPtr(src), ByteVector.getCPtr(dest), SymmetricKey.getCPtr(key));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes the key and IV as plain byte vectors instead of SymmetricKey and InitializationVector
  /// objects, each sent through ByteVector.getCPtr.
  /// </summary>
  public void cipher(ByteVector src, ByteVector dest, ByteVector key, ByteVector iv) {
    liblogicalaccess_cryptoPINVOKE.SymmetricCipher_cipher__SWIG_2(swigCPtr, ByteVector.getCPtr(src), ByteVector.getCPtr(dest), ByteVector.getCPtr(key), ByteVector.getCPtr(iv));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  public void cipher(ByteVector src, ByteVector dest, ByteVector key) {
    liblogicalaccess_cryptoPINVOKE.SymmetricCipher_cipher__SWIG_3(swigCPtr, ByteVector.getCPtr(src), ByteVector.getCPtr(dest), ByteVector.getCPtr(key));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The virtual counterpart of the five-argument cipher; the same override rule applies.
  /// </summary>
  public virtual void decipher(ByteVector src, ByteVector dest, SymmetricKey key, InitializationVector iv, bool padding) {
    liblogicalaccess_cryptoPINVOKE.SymmetricCipher_decipher__SWIG_0(swigCPtr, ByteVector.getCPtr(src), ByteVector.getCPtr(dest), SymmetricKey.getCPtr(key), InitializationVector.getCPtr(iv), padding);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Like the short cipher forms, this and the two decipher overloads below bypass any override.
  /// </summary>
  public void decipher(ByteVector src, ByteVector dest, SymmetricKey key) {
    liblogicalaccess_cryptoPINVOKE.SymmetricCipher_decipher__SWIG_1(swigCPtr, ByteVector.getCPtr(src), ByteVector.getCPtr(dest), SymmetricKey.getCPtr(key));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  public void decipher(ByteVector src, ByteVector dest, ByteVector key, ByteVector iv) {
    liblogicalaccess_cryptoPINVOKE.SymmetricCipher_decipher__SWIG_2(swigCPtr, ByteVector.getCPtr(src), ByteVector.getCPtr(dest), ByteVector.getCPtr(key), ByteVector.getCPtr(iv));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  public void decipher(ByteVector src, ByteVector dest, ByteVector key) {
    liblogicalaccess_cryptoPINVOKE.SymmetricCipher_decipher__SWIG_3(swigCPtr, ByteVector.getCPtr(src), ByteVector.getCPtr(dest), ByteVector.getCPtr(key));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The size comes back as a byte, so it is limited to 0 to 255.
  /// </summary>
  public virtual byte getBlockSize() {
    byte ret = liblogicalaccess_cryptoPINVOKE.SymmetricCipher_getBlockSize(swigCPtr);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
