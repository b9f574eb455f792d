/*
 * An opaque holder for a native EVP_PKEY pointer, with no ownership flag and no disposal, used to
 * pass that pointer to and from PublicKey.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Crypto {

public class SWIGTYPE_p_EVP_PKEY {
  private HandleRef swigCPtr;

  /// <summary>
  /// The second parameter is ignored, and the wrapper never frees the pointer it holds.
  /// </summary>
  internal SWIGTYPE_p_EVP_PKEY(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_EVP_PKEY() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_EVP_PKEY obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
