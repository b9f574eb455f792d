/*
 * Holds an opaque native pointer as a typed token for native calls, with no ownership: nothing
 * here frees the pointer, and the object stays valid only as long as native code keeps the target
 * alive.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__functionT_void_funsigned_char_std__vectorT_unsigned_char_t_unsigned_shortF_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// futureUse has no effect; the pointer is kept exactly as passed in.
  /// </summary>
  internal SWIGTYPE_p_std__functionT_void_funsigned_char_std__vectorT_unsigned_char_t_unsigned_shortF_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__functionT_void_funsigned_char_std__vectorT_unsigned_char_t_unsigned_shortF_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Null maps to a zero handle, so native code receives a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_std__functionT_void_funsigned_char_std__vectorT_unsigned_char_t_unsigned_shortF_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
