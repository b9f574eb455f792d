/*
 * Carries an opaque native pointer under a distinct managed type for passing to and from native
 * calls; it has no Dispose, so the pointer's lifetime is left to native code.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__functionT_void_flogicalaccess__t_bioreadr_RF_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__functionT_void_flogicalaccess__t_bioreadr_RF_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets a subclass start with a zero pointer, which getCPtr then passes on as a native null.
  /// </summary>
  protected SWIGTYPE_p_std__functionT_void_flogicalaccess__t_bioreadr_RF_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__functionT_void_flogicalaccess__t_bioreadr_RF_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
