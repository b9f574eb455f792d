/*
 * Wraps a native DESFire cryptography object held behind a handle and forwards each operation to
 * the liblogicalaccess_cardPINVOKE entry points. Instance members pass swigCPtr as the receiver,
 * and every argument wrapper is passed by the handle its getCPtr returns. After each native call
 * the code checks SWIGPendingException.Pending and, if it is set, rethrows the stored exception,
 * so native errors surface as managed exceptions. Instance methods and the d_ properties read and
 * write state kept inside the native object, while static members receive everything as arguments
 * and can be called without an instance. Results come back as new ByteVector, DESFireKey or
 * SignatureResult wrappers around the returned native pointers.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Pairs one native object with this managed wrapper. The native object is released through Dispose
/// or the finalizer, and only when this wrapper is marked as its owner.
/// </summary>
public class DESFireCrypto : IDisposable {
  /// <summary>
  /// Holding the pointer in a HandleRef keeps this wrapper reachable until each P/Invoke call that
  /// receives it returns. Dispose sets it to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper is responsible for deleting the native object. Dispose clears it
  /// before the delete call, so the delete can be attempted at most once.
  /// </summary>
  private bool swigCMemOwnBase;

  /// <summary>
  /// Adopts an existing native pointer. When cMemoryOwn is false, Dispose only forgets the pointer
  /// and leaves the native object alive.
  /// </summary>
  internal DESFireCrypto(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so null reaches native code as a null pointer and
  /// getCPtr itself never throws on null.
  /// </summary>
  internal static HandleRef getCPtr(DESFireCrypto obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose, so an owning wrapper that was never disposed still deletes its native object
  /// when it is collected.
  /// </summary>
  ~DESFireCrypto() {
    Dispose();
  }

  /// <summary>
  /// Safe to call more than once. The first call deletes the native object if this wrapper owns it
  /// and zeroes the handle; later calls find a zero handle and only suppress finalization.
  /// </summary>
  public virtual void Dispose() {
    // Locking on this instance serialises concurrent Dispose calls, so the handle check, the flag
    // change and the delete happen together.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          // The flag is cleared before deleting. If the delete call throws, a later Dispose still
          // sees a non-zero handle but no longer owns it, so it will not delete again.
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_DESFireCrypto(swigCPtr);
        }
        // The handle is zeroed whether or not it was owned. Any later instance call on this
        // wrapper therefore passes a null receiver to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // After an explicit Dispose the finalizer is unregistered, so the cleanup runs only once.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Creates a fresh native object and passes true as cMemoryOwn, so this wrapper becomes
  /// responsible for deleting it.
  /// </summary>
  public DESFireCrypto() : this(liblogicalaccess_cardPINVOKE.new_DESFireCrypto(), true) {
    // The chained constructor has already stored the pointer and ownership when this check runs.
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns nothing. data is passed by handle, so any effect of the call is on state held by the
  /// native object.
  /// </summary>
  public void appendDecipherData(ByteVector data) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_appendDecipherData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  virtual public ByteVector desfireDecrypt(uint length) {
    // Pattern used by every result-returning member below: the native pointer is wrapped first,
    // passing true for ownership. Then any pending native exception is thrown, which drops the
    // wrapper that was just built; otherwise that wrapper is returned.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfireDecrypt(swigCPtr, length), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native bool as is, and end is forwarded unchanged. No managed validation of data
  /// happens before the call.
  /// </summary>
  virtual public bool verifyMAC(bool end, ByteVector data) {
    bool ret = liblogicalaccess_cardPINVOKE.DESFireCrypto_verifyMAC(swigCPtr, end, ByteVector.getCPtr(data));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// cmd is forwarded as a single byte alongside data, and the MAC comes back as a new ByteVector.
  /// </summary>
  virtual public ByteVector generateMAC(byte cmd, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_generateMAC(swigCPtr, cmd, ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The three desfireEncrypt overloads each call a different native entry point (__SWIG_0, _1,
  /// _2). The shorter forms do not supply param or calccrc on the managed side, so what is used for
  /// them is decided by the entry point they call.
  /// </summary>
  virtual public ByteVector desfireEncrypt(ByteVector data, ByteVector param, bool calccrc) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfireEncrypt__SWIG_0(swigCPtr, ByteVector.getCPtr(data), ByteVector.getCPtr(param), calccrc), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public ByteVector desfireEncrypt(ByteVector data, ByteVector param) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfireEncrypt__SWIG_1(swigCPtr, ByteVector.getCPtr(data), ByteVector.getCPtr(param)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public ByteVector desfireEncrypt(ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfireEncrypt__SWIG_2(swigCPtr, ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same overload pattern as desfireEncrypt: the two-argument form calls its own entry point and
  /// sends no param. Unlike desfireEncrypt, these methods are not virtual, so a subclass cannot
  /// override them.
  /// </summary>
  public ByteVector iso_encipherData(bool end, ByteVector data, ByteVector param) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_iso_encipherData__SWIG_0(swigCPtr, end, ByteVector.getCPtr(data), ByteVector.getCPtr(param)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector iso_encipherData(bool end, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_iso_encipherData__SWIG_1(swigCPtr, end, ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static and independent of any instance. data is a raw unmanaged pointer, so the caller must
  /// keep at least dataLength readable bytes valid for the whole call. The result is a signed
  /// short, so a CRC of 0x8001 comes back as -32767.
  /// </summary>
  public static short desfire_crc16(IntPtr data, uint dataLength) {
    short ret = liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_crc16(data, dataLength);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same contract as desfire_crc16, but the result is an unsigned 32-bit value, so no sign
  /// reinterpretation is needed.
  /// </summary>
  public static uint desfire_crc32(IntPtr data, uint dataLength) {
    uint ret = liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_crc32(data, dataLength);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The static CBC helpers take key, iv and data explicitly and pass no swigCPtr, so they do not
  /// involve any DESFireCrypto instance.
  /// </summary>
  public static ByteVector desfire_CBC_send(ByteVector key, ByteVector iv, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_CBC_send(ByteVector.getCPtr(key), ByteVector.getCPtr(iv), ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ByteVector desfire_CBC_receive(ByteVector key, ByteVector iv, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_CBC_receive(ByteVector.getCPtr(key), ByteVector.getCPtr(iv), ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes the same three inputs as desfire_CBC_send but calls the MAC entry point; the returned
  /// vector is whatever that entry point produces.
  /// </summary>
  public static ByteVector desfire_CBC_mac(ByteVector key, ByteVector iv, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_CBC_mac(ByteVector.getCPtr(key), ByteVector.getCPtr(iv), ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static like the desfire_CBC helpers and with the same key, iv and data inputs, but it calls a
  /// separate sam_ entry point.
  /// </summary>
  public static ByteVector sam_CBC_send(ByteVector key, ByteVector iv, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_sam_CBC_send(ByteVector.getCPtr(key), ByteVector.getCPtr(iv), ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike desfire_CBC_mac, this takes no iv argument; only key and data reach the native call.
  /// </summary>
  public static ByteVector desfire_mac(ByteVector key, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_mac(ByteVector.getCPtr(key), ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static counterpart of desfireEncrypt: the key is passed explicitly rather than coming from an
  /// instance. The two-argument overload omits calccrc and calls its own entry point.
  /// </summary>
  public static ByteVector desfire_encrypt(ByteVector key, ByteVector data, bool calccrc) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_encrypt__SWIG_0(ByteVector.getCPtr(key), ByteVector.getCPtr(data), calccrc), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ByteVector desfire_encrypt(ByteVector key, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_encrypt__SWIG_1(ByteVector.getCPtr(key), ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// These are instance methods even though the key and cipher are explicit: swigCPtr is still
  /// passed, so the native call can also use this object's state. cipher is passed only by handle,
  /// and its wrapper keeps its own ownership flag.
  /// </summary>
  public ByteVector desfire_iso_encrypt(ByteVector key, ByteVector data, LibLogicalAccess.Crypto.OpenSSLSymmetricCipher cipher, ByteVector param, bool calccrc) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_iso_encrypt__SWIG_0(swigCPtr, ByteVector.getCPtr(key), ByteVector.getCPtr(data), LibLogicalAccess.Crypto.OpenSSLSymmetricCipher.getCPtr(cipher), ByteVector.getCPtr(param), calccrc), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector desfire_iso_encrypt(ByteVector key, ByteVector data, LibLogicalAccess.Crypto.OpenSSLSymmetricCipher cipher, ByteVector param) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_iso_encrypt__SWIG_1(swigCPtr, ByteVector.getCPtr(key), ByteVector.getCPtr(data), LibLogicalAccess.Crypto.OpenSSLSymmetricCipher.getCPtr(cipher), ByteVector.getCPtr(param)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector desfire_iso_encrypt(ByteVector key, ByteVector data, LibLogicalAccess.Crypto.OpenSSLSymmetricCipher cipher) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_iso_encrypt__SWIG_2(swigCPtr, ByteVector.getCPtr(key), ByteVector.getCPtr(data), LibLogicalAccess.Crypto.OpenSSLSymmetricCipher.getCPtr(cipher)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, taking only key and data, like desfire_mac.
  /// </summary>
  public static ByteVector sam_encrypt(ByteVector key, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_sam_encrypt(ByteVector.getCPtr(key), ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// datalen is forwarded separately from data, and no check here ties it to the size of data.
  /// </summary>
  public static ByteVector desfire_decrypt(ByteVector key, ByteVector data, uint datalen) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_decrypt(ByteVector.getCPtr(key), ByteVector.getCPtr(data), datalen), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Instance counterpart of desfire_decrypt that also passes a cipher handle and swigCPtr.
  /// </summary>
  public ByteVector desfire_iso_decrypt(ByteVector key, ByteVector data, LibLogicalAccess.Crypto.OpenSSLSymmetricCipher cipher, uint datalen) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_iso_decrypt__SWIG_0(swigCPtr, ByteVector.getCPtr(key), ByteVector.getCPtr(data), LibLogicalAccess.Crypto.OpenSSLSymmetricCipher.getCPtr(cipher), datalen), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only swigCPtr, data and length reach the native call. Any key or cipher used therefore has to
  /// come from the native object, not from the arguments.
  /// </summary>
  public ByteVector desfire_iso_decrypt(ByteVector data, uint length) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_iso_decrypt__SWIG_1(swigCPtr, ByteVector.getCPtr(data), length), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Key and cipher are explicit here. The one-argument overload below sends only data along with
  /// swigCPtr.
  /// </summary>
  public ByteVector desfire_cmac(ByteVector key, LibLogicalAccess.Crypto.OpenSSLSymmetricCipher cipherMAC, ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_cmac__SWIG_0(swigCPtr, ByteVector.getCPtr(key), LibLogicalAccess.Crypto.OpenSSLSymmetricCipher.getCPtr(cipherMAC), ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector desfire_cmac(ByteVector data) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_desfire_cmac__SWIG_1(swigCPtr, ByteVector.getCPtr(data)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// keyno is a single byte, and diversify and encRndB are passed by handle. The returned vector is
  /// a new wrapper owned by the caller.
  /// </summary>
  virtual public ByteVector authenticate_PICC1(byte keyno, ByteVector diversify, ByteVector encRndB) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_authenticate_PICC1(swigCPtr, keyno, ByteVector.getCPtr(diversify), ByteVector.getCPtr(encRndB)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes the same keyno as authenticate_PICC1 but returns nothing. Its only observable outcomes
  /// are changes to native state or a thrown pending exception.
  /// </summary>
  virtual public void authenticate_PICC2(byte keyno, ByteVector encRndA) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_authenticate_PICC2(swigCPtr, keyno, ByteVector.getCPtr(encRndA));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The ISO variant adds randomlen, which is forwarded unchanged to both this call and
  /// iso_authenticate_PICC2.
  /// </summary>
  public ByteVector iso_authenticate_PICC1(byte keyno, ByteVector diversify, ByteVector encRndB, uint randomlen) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_iso_authenticate_PICC1(swigCPtr, keyno, ByteVector.getCPtr(diversify), ByteVector.getCPtr(encRndB), randomlen), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns nothing. Like authenticate_PICC2, its result is either native state or a thrown
  /// exception.
  /// </summary>
  public void iso_authenticate_PICC2(byte keyno, ByteVector encRndA1, uint randomlen) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_iso_authenticate_PICC2(swigCPtr, keyno, ByteVector.getCPtr(encRndA1), randomlen);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// AES variant with the same shape as authenticate_PICC1, except that it is not virtual.
  /// </summary>
  public ByteVector aes_authenticate_PICC1(byte keyno, ByteVector diversify, ByteVector encRndB) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_aes_authenticate_PICC1(swigCPtr, keyno, ByteVector.getCPtr(diversify), ByteVector.getCPtr(encRndB)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The GENERIC variants receive a Key wrapper by handle in place of the diversify vector.
  /// </summary>
  public ByteVector aes_authenticate_PICC1_GENERIC(byte keyno, Key key, ByteVector encRndB) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_aes_authenticate_PICC1_GENERIC(swigCPtr, keyno, Key.getCPtr(key), ByteVector.getCPtr(encRndB)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Second AES call. It takes encRndA1 and keyno and returns nothing.
  /// </summary>
  public void aes_authenticate_PICC2(byte keyno, ByteVector encRndA1) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_aes_authenticate_PICC2(swigCPtr, keyno, ByteVector.getCPtr(encRndA1));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// GENERIC counterpart of aes_authenticate_PICC2, passing the Key handle in addition to encRndA1.
  /// </summary>
  public void aes_authenticate_PICC2_GENERIC(byte keyno, Key key, ByteVector encRndA1) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_aes_authenticate_PICC2_GENERIC(swigCPtr, keyno, Key.getCPtr(key), ByteVector.getCPtr(encRndA1));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes no arguments and returns nothing, so it can act only on the native object's state.
  /// </summary>
  public void initBuf() {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_initBuf(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This static getKey returns nothing, so any output travels through the handles of key,
  /// diversify or keydiv. It is different from the instance getKey(keyslot, keyno) further down,
  /// which returns a DESFireKey.
  /// </summary>
  public static void getKey(DESFireKey key, ByteVector diversify, ByteVector keydiv) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_getKey__SWIG_0(DESFireKey.getCPtr(key), ByteVector.getCPtr(diversify), ByteVector.getCPtr(keydiv));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns nothing. keyversioned is passed by handle like keydiv in getKey.
  /// </summary>
  public static void getKeyVersioned(DESFireKey key, ByteVector keyversioned) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_getKeyVersioned(DESFireKey.getCPtr(key), ByteVector.getCPtr(keyversioned));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// aid is unsigned here but signed in createApplication. A value above int.MaxValue fits this
  /// method but cannot be passed to createApplication without conversion.
  /// </summary>
  public void selectApplication(uint aid) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_selectApplication(swigCPtr, aid);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The five-argument overload is the only one that sends the trailing keysetno byte. The
  /// four-argument form calls a separate entry point without it.
  /// </summary>
  virtual public ByteVector changeKey_PICC(byte keyno, ByteVector oldKeyDiversify, DESFireKey newkey, ByteVector newKeyDiversify, byte keysetno) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_changeKey_PICC__SWIG_0(swigCPtr, keyno, ByteVector.getCPtr(oldKeyDiversify), DESFireKey.getCPtr(newkey), ByteVector.getCPtr(newKeyDiversify), keysetno), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  virtual public ByteVector changeKey_PICC(byte keyno, ByteVector oldKeyDiversify, DESFireKey newkey, ByteVector newKeyDiversify) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_changeKey_PICC__SWIG_1(swigCPtr, keyno, ByteVector.getCPtr(oldKeyDiversify), DESFireKey.getCPtr(newkey), ByteVector.getCPtr(newKeyDiversify)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Receives an identifier vector by handle, as setIdentifier does, but calls a different native
  /// entry point.
  /// </summary>
  public void setCryptoContext(ByteVector identifier) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_setCryptoContext(swigCPtr, ByteVector.getCPtr(identifier));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// cryptoMethod is cast to int for the call, so any integer value of DESFireKeyType, named member
  /// or not, is forwarded without a managed check.
  /// </summary>
  public void createApplication(int aid, byte maxKeySlotNb, byte maxNbKeys, DESFireKeyType cryptoMethod) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_createApplication(swigCPtr, aid, maxKeySlotNb, maxNbKeys, (int)cryptoMethod);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public void setIdentifier(ByteVector identifier) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_setIdentifier(swigCPtr, ByteVector.getCPtr(identifier));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a new owned wrapper on each call, so two reads yield two distinct ByteVector objects.
  /// </summary>
  public ByteVector getIdentifier() {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.DESFireCrypto_getIdentifier(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static. A zero native pointer becomes null instead of a wrapper, so callers must handle a null
  /// result; a non-null key is wrapped with true.
  /// </summary>
  public static DESFireKey getDefaultKey(DESFireKeyType keyType) {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireCrypto_getDefaultKey((int)keyType);
    DESFireKey ret = (cPtr == global::System.IntPtr.Zero) ? null : new DESFireKey(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// location is passed by its handle. The method is virtual, like setKey and clearKeys below.
  /// </summary>
  virtual public void setDefaultKeysAt(Location location) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_setDefaultKeysAt(swigCPtr, Location.getCPtr(location));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// aid, keyslot and keyno are forwarded together with the key handle. There are no range checks
  /// on the managed side.
  /// </summary>
  virtual public void setKey(uint aid, byte keyslot, byte keyno, DESFireKey key) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_setKey(swigCPtr, aid, keyslot, keyno, DESFireKey.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same inputs as setKey, except that a keySlotNb and nbKeys count replace the single slot and
  /// key number.
  /// </summary>
  virtual public void setKeyInAllKeySet(uint aid, byte keySlotNb, byte nbKeys, DESFireKey key) {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_setKeyInAllKeySet(swigCPtr, aid, keySlotNb, nbKeys, DESFireKey.getCPtr(key));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  virtual public void clearKeys() {
    liblogicalaccess_cardPINVOKE.DESFireCrypto_clearKeys(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Instance getKey: a zero pointer becomes null, and otherwise the DESFireKey is wrapped with
  /// true.
  /// </summary>
  public DESFireKey getKey(byte keyslot, byte keyno) {
    global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireCrypto_getKey__SWIG_1(swigCPtr, keyslot, keyno);
    DESFireKey ret = (cPtr == global::System.IntPtr.Zero) ? null : new DESFireKey(cPtr, true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The enum goes through int in both directions, so a native value with no named CryptoMethod
  /// member still casts without error.
  /// </summary>
  public CryptoMethod d_auth_method {
    set {
      liblogicalaccess_cardPINVOKE.DESFireCrypto_d_auth_method_set(swigCPtr, (int)value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      CryptoMethod ret = (CryptoMethod)liblogicalaccess_cardPINVOKE.DESFireCrypto_d_auth_method_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Each read crosses into native code and builds a new wrapper. Unlike the ByteVector properties
  /// below, the getter wraps the pointer with true.
  /// </summary>
  public LibLogicalAccess.Crypto.OpenSSLSymmetricCipher d_cipher {
    set {
      liblogicalaccess_cardPINVOKE.DESFireCrypto_d_cipher_set(swigCPtr, LibLogicalAccess.Crypto.OpenSSLSymmetricCipher.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireCrypto_d_cipher_get(swigCPtr);
      LibLogicalAccess.Crypto.OpenSSLSymmetricCipher ret = (cPtr == global::System.IntPtr.Zero) ? null : new LibLogicalAccess.Crypto.OpenSSLSymmetricCipher(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// No managed copy is kept: every get and set calls native code directly.
  /// </summary>
  public uint d_mac_size {
    set {
      liblogicalaccess_cardPINVOKE.DESFireCrypto_d_mac_size_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = liblogicalaccess_cardPINVOKE.DESFireCrypto_d_mac_size_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// d_sessionKey, d_authkey and d_lastIV all wrap the returned pointer with false instead of the
  /// true used for method results. A zero pointer yields null, and the setter passes value by
  /// handle.
  /// </summary>
  public ByteVector d_sessionKey {
    set {
      liblogicalaccess_cardPINVOKE.DESFireCrypto_d_sessionKey_set(swigCPtr, ByteVector.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireCrypto_d_sessionKey_get(swigCPtr);
      ByteVector ret = (cPtr == global::System.IntPtr.Zero) ? null : new ByteVector(cPtr, false);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same get and set pattern as d_sessionKey: a false ownership flag on read, and a handle
  /// pass-through on write.
  /// </summary>
  public ByteVector d_authkey {
    set {
      liblogicalaccess_cardPINVOKE.DESFireCrypto_d_authkey_set(swigCPtr, ByteVector.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireCrypto_d_authkey_get(swigCPtr);
      ByteVector ret = (cPtr == global::System.IntPtr.Zero) ? null : new ByteVector(cPtr, false);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as d_sessionKey, applied to the d_lastIV member.
  /// </summary>
  public ByteVector d_lastIV {
    set {
      liblogicalaccess_cardPINVOKE.DESFireCrypto_d_lastIV_set(swigCPtr, ByteVector.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.DESFireCrypto_d_lastIV_get(swigCPtr);
      ByteVector ret = (cPtr == global::System.IntPtr.Zero) ? null : new ByteVector(cPtr, false);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A plain uint read and written directly in the native object on each access.
  /// </summary>
  public uint d_currentAid {
    set {
      liblogicalaccess_cardPINVOKE.DESFireCrypto_d_currentAid_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = liblogicalaccess_cardPINVOKE.DESFireCrypto_d_currentAid_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A single byte, read and written in native code each time.
  /// </summary>
  public byte d_currentKeyNo {
    set {
      liblogicalaccess_cardPINVOKE.DESFireCrypto_d_currentKeyNo_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.DESFireCrypto_d_currentKeyNo_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Each call wraps a new SignatureResult with true, so the caller receives an owned wrapper.
  /// </summary>
  public SignatureResult get_last_signature() {
    SignatureResult ret = new SignatureResult(liblogicalaccess_cardPINVOKE.DESFireCrypto_get_last_signature(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
