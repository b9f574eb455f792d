/*
 * Wraps an opaque native pointer so it can cross native calls under its own managed type; it
 * neither owns nor frees the pointer.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__vectorT_logicalaccess__t_pdcap_report_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// The bool argument is unused; only the pointer is stored.
  /// </summary>
  internal SWIGTYPE_p_std__vectorT_logicalaccess__t_pdcap_report_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_logicalaccess__t_pdcap_report_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_logicalaccess__t_pdcap_report_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
