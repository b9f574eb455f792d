/*
 * Declares this module's native entry points as static externs, each bound through
 * [DllImport(Lib)]. The static constructor registers the module's exception and string callbacks.
 * A Type_member entry takes the object it acts on as its first HandleRef; delete_ and new_ entries
 * destroy and create native objects. Numbered suffixes mark the different argument lists of one
 * native member. Object results come back as raw IntPtr; plain results come back as bool, byte,
 * int or string.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The P/Invoke declarations of the crypto module: one extern per native member that its
/// wrappers call, and the factories that build the most derived wrapper of a native object.
/// </summary>
class liblogicalaccess_cryptoPINVOKE : SWIGModule<liblogicalaccess_cryptoPINVOKE> {
  /// <summary>
  /// Both registration externs are private because only the static constructor below calls them;
  /// they take delegates of the ExceptionDelegate, ExceptionArgumentDelegate and StringDelegate
  /// types.
  /// </summary>
  [DllImport(Lib)] static extern void SWIGRegisterExceptionCallbacks_liblogicalaccess_crypto(ExceptionDelegate application, ExceptionArgumentDelegate argument, ExceptionArgumentDelegate argumentOutOfRange);
  [DllImport(Lib)] static extern void SWIGRegisterStringCallback_liblogicalaccess_crypto(StringDelegate callback);

  /// <summary>
  /// An explicit static constructor runs once, before the first call to any member of this class,
  /// so Register has received both callbacks before any other extern here can run.
  /// </summary>
  static liblogicalaccess_cryptoPINVOKE() {
    Register(SWIGRegisterExceptionCallbacks_liblogicalaccess_crypto, SWIGRegisterStringCallback_liblogicalaccess_crypto);
  }
  [DllImport(Lib)] public static extern void delete_ISO24727Crypto(HandleRef arg0);
  /// <summary>
  /// Three argument lists for step1 with four, three and two handles; the suffix picks the one
  /// whose argument count matches the wrapper call.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_step1__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_step1__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_step1__SWIG_2(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// A bool return with no MarshalAs is marshaled as a four-byte Win32 BOOL, so any nonzero native
  /// value becomes true.
  /// </summary>
  [DllImport(Lib)] public static extern bool ISO24727Crypto_step2(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern bool ISO24727Crypto_secureMode(HandleRef arg0);
  /// <summary>
  /// encrypt_apdu and decrypt_rapdu each come in two forms: _0 with only the object and one handle,
  /// _1 with six handles.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_encrypt_apdu__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_decrypt_rapdu__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_encrypt_apdu__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_decrypt_rapdu__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5);
  /// <summary>
  /// These getters take only the object and return a raw pointer to the value it holds.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_get_session_enc_key(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_get_session_mac_key(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_get_send_session_counter(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_auth_pad(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Returns nothing, so its effect shows only in the state of the objects passed in.
  /// </summary>
  [DllImport(Lib)] public static extern void ISO24727Crypto_compute_session_keys(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  /// <summary>
  /// compute_mac comes in three forms with six, five and four handles, each form one handle shorter
  /// than the previous.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_compute_mac__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_compute_mac__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_compute_mac__SWIG_2(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport(Lib)] public static extern void ISO24727Crypto_reset(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_createCipher(HandleRef arg0);
  /// <summary>
  /// pad comes in two forms, with an extra uint argument (_0) or without one (_1).
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_pad__SWIG_0(HandleRef arg0, uint arg1);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_pad__SWIG_1(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_unpad(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_increment_ssc(HandleRef arg0);
  /// <summary>
  /// The string argument is marshaled into a native copy for the length of the call; _1 is the same
  /// member without it.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_hash_data__SWIG_0(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_hash_data__SWIG_1(HandleRef arg0);
  /// <summary>
  /// k_enc and k_mac are each a set/get pair: the setter takes a handle to the new value, the
  /// getter returns a raw pointer.
  /// </summary>
  [DllImport(Lib)] public static extern void ISO24727Crypto_k_enc__set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_k_enc__get(HandleRef arg0);
  [DllImport(Lib)] public static extern void ISO24727Crypto_k_mac__set(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr ISO24727Crypto_k_mac__get(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_InitializationVector(HandleRef arg0);
  /// <summary>
  /// The new InitializationVector is built from an existing object passed by handle.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_InitializationVector(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr InitializationVector_data(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_OpenSSLInitializer(HandleRef arg0);
  /// <summary>
  /// Takes no handle, so it is reached without any instance and returns the pointer of the one it
  /// hands out.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr OpenSSLInitializer_GetInstance();
  /// <summary>
  /// Takes a raw IntPtr rather than a HandleRef, because it converts a pointer before any wrapper
  /// holds it; the result is what a derived constructor hands to its base.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr OpenSSLSymmetricCipher_SWIGSmartPtrUpcast(IntPtr arg0);
  [DllImport(Lib)] public static extern void delete_OpenSSLSymmetricCipher(HandleRef arg0);
  /// <summary>
  /// start takes an int and a bool besides its two handles and returns a raw pointer.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr OpenSSLSymmetricCipher_start(HandleRef arg0, int arg1, HandleRef arg2, HandleRef arg3, bool arg4);
  [DllImport(Lib)] public static extern void OpenSSLSymmetricCipher_update(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr OpenSSLSymmetricCipher_stop(HandleRef arg0);
  /// <summary>
  /// cipher and decipher take four handles plus a trailing bool, the same shape as
  /// SymmetricCipher_cipher__SWIG_0 and SymmetricCipher_decipher__SWIG_0.
  /// </summary>
  [DllImport(Lib)] public static extern void OpenSSLSymmetricCipher_cipher(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, bool arg5);
  [DllImport(Lib)] public static extern void OpenSSLSymmetricCipher_decipher(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, bool arg5);
  [DllImport(Lib)] public static extern void delete_OpenSSLSymmetricCipherContext(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_Pkcs7Certificate(HandleRef arg0);
  /// <summary>
  /// A Pkcs7Certificate is created either empty or from a string; setData later replaces its
  /// contents with a string.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_Pkcs7Certificate__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_Pkcs7Certificate__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern void Pkcs7Certificate_setData(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern string Pkcs7Certificate_getRawData(HandleRef arg0);
  /// <summary>
  /// verify returns the native int unchanged rather than turning it into a bool.
  /// </summary>
  [DllImport(Lib)] public static extern int Pkcs7Certificate_verify(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern string Pkcs7Certificate_getExpiryDate(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_PublicKey(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_PublicKey__SWIG_0();
  /// <summary>
  /// The second PublicKey constructor copies its contents from an object passed by handle.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_PublicKey__SWIG_1(HandleRef arg0);
  [DllImport(Lib)] public static extern void PublicKey_setPublicKey(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern IntPtr PublicKey_getPublicKey(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_RandomHelper(HandleRef arg0);
  /// <summary>
  /// RandomHelper_byte_ and RandomHelper_bytes take no handle, so they are called without an
  /// instance; bytes takes the count as a uint.
  /// </summary>
  [DllImport(Lib)] public static extern byte RandomHelper_byte_();
  [DllImport(Lib)] public static extern IntPtr RandomHelper_bytes(uint arg0);
  [DllImport(Lib)] public static extern IntPtr new_RandomHelper();
  [DllImport(Lib)] public static extern void delete_SignatureHelper(HandleRef arg0);
  /// <summary>
  /// Called without an instance; all three inputs cross as marshaled strings, and the result is a
  /// four-byte BOOL.
  /// </summary>
  [DllImport(Lib)] public static extern bool SignatureHelper_verify_sha512(string arg0, string arg1, string arg2);
  [DllImport(Lib)] public static extern IntPtr new_SignatureHelper();
  [DllImport(Lib)] public static extern void delete_SymmetricCipher(HandleRef arg0);
  /// <summary>
  /// Four forms each of cipher and decipher; _1 and _3 both take four HandleRefs, so the extern
  /// signatures cannot tell them apart and the wrapper's own choice of entry decides.
  /// </summary>
  [DllImport(Lib)] public static extern void SymmetricCipher_cipher__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, bool arg5);
  [DllImport(Lib)] public static extern void SymmetricCipher_cipher__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport(Lib)] public static extern void SymmetricCipher_cipher__SWIG_2(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4);
  [DllImport(Lib)] public static extern void SymmetricCipher_cipher__SWIG_3(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport(Lib)] public static extern void SymmetricCipher_decipher__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, bool arg5);
  [DllImport(Lib)] public static extern void SymmetricCipher_decipher__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport(Lib)] public static extern void SymmetricCipher_decipher__SWIG_2(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4);
  [DllImport(Lib)] public static extern void SymmetricCipher_decipher__SWIG_3(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  /// <summary>
  /// The block size comes back as a single byte.
  /// </summary>
  [DllImport(Lib)] public static extern byte SymmetricCipher_getBlockSize(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_SymmetricKey(HandleRef arg0);
  /// <summary>
  /// A SymmetricKey is created from a uint (_0) or from an object passed by handle (_1).
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr new_SymmetricKey__SWIG_0(uint arg0);
  [DllImport(Lib)] public static extern IntPtr new_SymmetricKey__SWIG_1(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr SymmetricKey_data(HandleRef arg0);
  [DllImport(Lib)] public static extern void delete_X509Certificate(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr new_X509Certificate__SWIG_0();
  [DllImport(Lib)] public static extern IntPtr new_X509Certificate__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern void X509Certificate_setData(HandleRef arg0, string arg1);
  [DllImport(Lib)] public static extern string X509Certificate_getRawData(HandleRef arg0);
  /// <summary>
  /// getKey returns a raw pointer, unlike the string results of the other certificate getters.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr X509Certificate_getKey(HandleRef arg0);
  [DllImport(Lib)] public static extern int X509Certificate_verify(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern string X509Certificate_getExpiryDate(HandleRef arg0);
  /// <summary>
  /// These three free functions have no class prefix; each compares the two objects passed by
  /// handle and returns a four-byte BOOL.
  /// </summary>
  [DllImport(Lib)] public static extern bool IsEqual(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern bool IsDifferent(HandleRef arg0, HandleRef arg1);
  [DllImport(Lib)] public static extern bool CompareTo(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// SHA256Hash accepts either an object passed by handle or a string; SHA1Hash accepts only the
  /// handle form.
  /// </summary>
  [DllImport(Lib)] public static extern IntPtr SHA256Hash__SWIG_0(HandleRef arg0);
  [DllImport(Lib)] public static extern IntPtr SHA256Hash__SWIG_1(string arg0);
  [DllImport(Lib)] public static extern IntPtr SHA1Hash(HandleRef arg0);

}

}
