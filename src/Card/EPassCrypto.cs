/*
 * Wraps a native crypto object through the liblogicalaccess_cardPINVOKE entry points and derives
 * keys and MACs from inputs passed as ByteVector handles. Each call hands swigCPtr to the native
 * side, then checks SWIGPendingException and rethrows any error parked there. This turns native
 * failures into managed exceptions once the call returns. An instance comes from one of the public
 * constructors, optionally built from an mrz string that reset can later replace. Dispose releases
 * the native object and leaves swigCPtr zero.
 */
namespace LibLogicalAccess.Card {

using System;
using System.Runtime.InteropServices;

public class EPassCrypto : LibLogicalAccess.Crypto.ISO24727Crypto {
  /// <summary>
  /// Native handle for this object. Dispose sets it to zero, which is how a second Dispose knows
  /// there is nothing left to release.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object. It is cleared before the delete,
  /// so the delete runs at most once. It is kept apart from the base class's own ownership.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class gets its own pointer from EPassCrypto_SWIGSmartPtrUpcast and always owns it,
  /// while cMemoryOwn governs only this class's handle. With false, Dispose skips
  /// delete_EPassCrypto but still calls base.Dispose.
  /// </summary>
  internal EPassCrypto(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.EPassCrypto_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a zero handle rather than throwing, so a missing wrapper can still be passed to a
  /// native call.
  /// </summary>
  internal static HandleRef getCPtr(EPassCrypto obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs on the finalizer thread only if Dispose was never called, because Dispose suppresses
  /// finalization.
  /// </summary>
  ~EPassCrypto() {
    Dispose();
  }

  /// <summary>
  /// Locking on the instance keeps an explicit Dispose from racing the finalizer. The base is
  /// disposed last, after this handle is cleared, even when the handle was already zero.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_EPassCrypto(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates a fresh native object and owns it. A native failure during construction is rethrown
  /// here, before the caller gets the instance.
  /// </summary>
  public EPassCrypto() : this(liblogicalaccess_cardPINVOKE.new_EPassCrypto__SWIG_0(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the parameterless form, but the native object is built from mrz.
  /// </summary>
  public EPassCrypto(string mrz) : this(liblogicalaccess_cardPINVOKE.new_EPassCrypto__SWIG_1(mrz), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Replaces the mrz that the native state was built from, on the existing native object rather
  /// than a new one.
  /// </summary>
  public void reset(string mrz) {
    liblogicalaccess_cardPINVOKE.EPassCrypto_reset(swigCPtr, mrz);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static, so it needs no native instance. The result wraps a new native ByteVector with
  /// ownership true, so the caller owns it.
  /// </summary>
  public static ByteVector adjust_key_parity(ByteVector key) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.EPassCrypto_adjust_key_parity(ByteVector.getCPtr(key)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Has no return value, so whatever it computes stays in the native object behind swigCPtr.
  /// </summary>
  public override void compute_session_keys(ByteVector k_icc, ByteVector random_icc) {
    liblogicalaccess_cardPINVOKE.EPassCrypto_compute_session_keys(swigCPtr, ByteVector.getCPtr(k_icc), ByteVector.getCPtr(random_icc));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each overload maps to its own native entry point. The shorter ones omit hash_algo and keylen
  /// and leave those values to the native side.
  /// </summary>
  public ByteVector compute_enc_key(ByteVector seed, string hash_algo, byte keylen) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.EPassCrypto_compute_enc_key__SWIG_0(swigCPtr, ByteVector.getCPtr(seed), hash_algo, keylen), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector compute_enc_key(ByteVector seed, string hash_algo) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.EPassCrypto_compute_enc_key__SWIG_1(swigCPtr, ByteVector.getCPtr(seed), hash_algo), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector compute_enc_key(ByteVector seed) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.EPassCrypto_compute_enc_key__SWIG_2(swigCPtr, ByteVector.getCPtr(seed)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Mirrors compute_enc_key: three overloads, each a separate native entry point, each returning
  /// an owned ByteVector.
  /// </summary>
  public ByteVector compute_mac_key(ByteVector seed, string hash_algo, byte keylen) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.EPassCrypto_compute_mac_key__SWIG_0(swigCPtr, ByteVector.getCPtr(seed), hash_algo, keylen), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector compute_mac_key(ByteVector seed, string hash_algo) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.EPassCrypto_compute_mac_key__SWIG_1(swigCPtr, ByteVector.getCPtr(seed), hash_algo), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ByteVector compute_mac_key(ByteVector seed) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.EPassCrypto_compute_mac_key__SWIG_2(swigCPtr, ByteVector.getCPtr(seed)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This form passes both iv and ssc. The shorter overloads drop ssc, then iv, and each calls a
  /// different native entry point.
  /// </summary>
  public override ByteVector compute_mac(LibLogicalAccess.Crypto.SymmetricCipher cipher, ByteVector arg1, ByteVector k_mac, ByteVector iv, ByteVector ssc) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.EPassCrypto_compute_mac__SWIG_0(swigCPtr, LibLogicalAccess.Crypto.SymmetricCipher.getCPtr(cipher), ByteVector.getCPtr(arg1), ByteVector.getCPtr(k_mac), ByteVector.getCPtr(iv), ByteVector.getCPtr(ssc)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector compute_mac(LibLogicalAccess.Crypto.SymmetricCipher cipher, ByteVector arg1, ByteVector k_mac, ByteVector iv) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.EPassCrypto_compute_mac__SWIG_1(swigCPtr, LibLogicalAccess.Crypto.SymmetricCipher.getCPtr(cipher), ByteVector.getCPtr(arg1), ByteVector.getCPtr(k_mac), ByteVector.getCPtr(iv)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector compute_mac(LibLogicalAccess.Crypto.SymmetricCipher cipher, ByteVector arg1, ByteVector k_mac) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.EPassCrypto_compute_mac__SWIG_2(swigCPtr, LibLogicalAccess.Crypto.SymmetricCipher.getCPtr(cipher), ByteVector.getCPtr(arg1), ByteVector.getCPtr(k_mac)), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
