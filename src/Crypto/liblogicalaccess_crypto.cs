/*
 * Static helpers forward key comparisons and SHA-1/SHA-256 hashing to native code through the
 * PINVOKE class, passing each wrapper's native pointer, and turn any error the native side
 * recorded into a managed exception before returning.
 */
namespace LibLogicalAccess.Crypto {
  public class liblogicalaccess_crypto {
  public static bool IsEqual(SymmetricKey lhs, SymmetricKey rhs) {
    bool ret = liblogicalaccess_cryptoPINVOKE.IsEqual(SymmetricKey.getCPtr(lhs), SymmetricKey.getCPtr(rhs));
    // Any error raised during the native call is left pending; checking right after each call
    // rethrows it here, so a failed call never returns a result.
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool IsDifferent(SymmetricKey lhs, SymmetricKey rhs) {
    bool ret = liblogicalaccess_cryptoPINVOKE.IsDifferent(SymmetricKey.getCPtr(lhs), SymmetricKey.getCPtr(rhs));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool CompareTo(SymmetricKey lhs, SymmetricKey rhs) {
    bool ret = liblogicalaccess_cryptoPINVOKE.CompareTo(SymmetricKey.getCPtr(lhs), SymmetricKey.getCPtr(rhs));
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ByteVector SHA256Hash(ByteVector buffer) {
    // Passing true makes the new ByteVector own the native buffer the hash call returns, so it is
    // freed with the wrapper.
    ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.SHA256Hash__SWIG_0(ByteVector.getCPtr(buffer)), true);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ByteVector SHA256Hash(string str) {
    // This overload hands the string straight to native code instead of going through a
    // ByteVector.
    ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.SHA256Hash__SWIG_1(str), true);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static ByteVector SHA1Hash(ByteVector arg0) {
    ByteVector ret = new ByteVector(liblogicalaccess_cryptoPINVOKE.SHA1Hash(ByteVector.getCPtr(arg0)), true);
    if (liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cryptoPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
