/*
 * Wraps a native object that performs cryptographic operations by key name or key identity. These
 * are: signature verification against a PEM public key, AES encryption and decryption with a
 * caller-supplied IV, two-step ISO and AES authentication exchanges, and building a key-change
 * cryptogram. Every method forwards its arguments to a liblogicalaccess_iksPINVOKE function and
 * rethrows any exception pending from the native call. The void methods hand back their results
 * through the out_ objects the caller supplies, whose native pointers are passed in. The class
 * declares no public constructor, so instances come only from the internal pointer constructor.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class RemoteCrypto : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag checked by Dispose. It is cleared before delete_RemoteCrypto so the native
  /// object is deleted at most once.
  /// </summary>
  private bool swigCMemOwnBase;

  internal RemoteCrypto(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(RemoteCrypto obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~RemoteCrypto() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_iksPINVOKE.delete_RemoteCrypto(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Returns the native verdict directly. A null sr becomes a zero pointer through
  /// SignatureResult.getCPtr.
  /// </summary>
  public virtual bool verify_signature(SignatureResult sr, string pubkey_pem) {
    bool ret = liblogicalaccess_iksPINVOKE.RemoteCrypto_verify_signature(swigCPtr, SignatureResult.getCPtr(sr), pubkey_pem);
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector aes_encrypt(ByteVector arg0, string key_name, ByteVector iv) {
    ByteVector ret = new ByteVector(liblogicalaccess_iksPINVOKE.RemoteCrypto_aes_encrypt(swigCPtr, ByteVector.getCPtr(arg0), key_name, ByteVector.getCPtr(iv)), true);
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload also hands the native call the pointer of out_signature. The three-argument
  /// overload calls a separate entry point with no signature slot.
  /// </summary>
  public virtual ByteVector aes_decrypt(ByteVector arg0, string key_name, ByteVector iv, SignatureResult out_signature) {
    ByteVector ret = new ByteVector(liblogicalaccess_iksPINVOKE.RemoteCrypto_aes_decrypt__SWIG_0(swigCPtr, ByteVector.getCPtr(arg0), key_name, ByteVector.getCPtr(iv), SignatureResult.getCPtr(out_signature)), true);
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector aes_decrypt(ByteVector arg0, string key_name, ByteVector iv) {
    ByteVector ret = new ByteVector(liblogicalaccess_iksPINVOKE.RemoteCrypto_aes_decrypt__SWIG_1(swigCPtr, ByteVector.getCPtr(arg0), key_name, ByteVector.getCPtr(iv)), true);
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// out_success is an opaque pointer wrapper, so success is read from it after the call rather
  /// than from a return value. Because only pointers are passed, the caller creates every out_
  /// object before the call.
  /// </summary>
  public virtual void iso_authenticate_step1(string key_identity, ByteVector random_picc, MyDivInfo div_info, SWIGTYPE_p_bool out_success, ByteVector out_random2, ByteVector out_encrypted_cryptogram, ByteVector out_auth_context_id) {
    liblogicalaccess_iksPINVOKE.RemoteCrypto_iso_authenticate_step1(swigCPtr, key_identity, ByteVector.getCPtr(random_picc), MyDivInfo.getCPtr(div_info), SWIGTYPE_p_bool.getCPtr(out_success), ByteVector.getCPtr(out_random2), ByteVector.getCPtr(out_encrypted_cryptogram), ByteVector.getCPtr(out_auth_context_id));
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes an auth_context_id of the same ByteVector type that step 1 emits as out_auth_context_id,
  /// with key_identity and div_info matching step 1's, so the two calls can be chained. Nothing
  /// here enforces that they are.
  /// </summary>
  public virtual void iso_authenticate_step2(string key_identity, ByteVector picc_cryptogram, ByteVector auth_context_id, MyDivInfo div_info, SWIGTYPE_p_bool out_success, ByteVector out_session_key, ByteVector out_session_key_ref) {
    liblogicalaccess_iksPINVOKE.RemoteCrypto_iso_authenticate_step2(swigCPtr, key_identity, ByteVector.getCPtr(picc_cryptogram), ByteVector.getCPtr(auth_context_id), MyDivInfo.getCPtr(div_info), SWIGTYPE_p_bool.getCPtr(out_success), ByteVector.getCPtr(out_session_key), ByteVector.getCPtr(out_session_key_ref));
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pattern as iso_authenticate_step1, but it starts from encrypted_random_picc and emits no
  /// out_random2.
  /// </summary>
  public virtual void aes_authenticate_step1(string key_identity, ByteVector encrypted_random_picc, MyDivInfo div_info, SWIGTYPE_p_bool out_success, ByteVector out_encrypted_cryptogram, ByteVector out_auth_context_id) {
    liblogicalaccess_iksPINVOKE.RemoteCrypto_aes_authenticate_step1(swigCPtr, key_identity, ByteVector.getCPtr(encrypted_random_picc), MyDivInfo.getCPtr(div_info), SWIGTYPE_p_bool.getCPtr(out_success), ByteVector.getCPtr(out_encrypted_cryptogram), ByteVector.getCPtr(out_auth_context_id));
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void aes_authenticate_step2(string key_identity, ByteVector picc_cryptogram, ByteVector auth_context_id, MyDivInfo div_info, SWIGTYPE_p_bool out_success, ByteVector out_session_key, ByteVector out_session_key_ref) {
    liblogicalaccess_iksPINVOKE.RemoteCrypto_aes_authenticate_step2(swigCPtr, key_identity, ByteVector.getCPtr(picc_cryptogram), ByteVector.getCPtr(auth_context_id), MyDivInfo.getCPtr(div_info), SWIGTYPE_p_bool.getCPtr(out_success), ByteVector.getCPtr(out_session_key), ByteVector.getCPtr(out_session_key_ref));
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// change_same_key and key_no are passed by value, and session_key_uuid and session_key are both
  /// forwarded. Since the method returns void, the pointer of out_cryptogram is its only output
  /// channel.
  /// </summary>
  public virtual void change_key(string old_key_identity, string new_key_identity, bool change_same_key, string session_key_uuid, ByteVector session_key, MyDivInfo old_key_div, MyDivInfo new_key_div, byte key_no, ByteVector iv, ByteVector out_cryptogram) {
    liblogicalaccess_iksPINVOKE.RemoteCrypto_change_key(swigCPtr, old_key_identity, new_key_identity, change_same_key, session_key_uuid, ByteVector.getCPtr(session_key), MyDivInfo.getCPtr(old_key_div), MyDivInfo.getCPtr(new_key_div), key_no, ByteVector.getCPtr(iv), ByteVector.getCPtr(out_cryptogram));
    if (liblogicalaccess_iksPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_iksPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
