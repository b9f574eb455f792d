/*
 * Holds an opaque native pointer to a time point value. It has no accessors, no ownership flag and
 * no Dispose, so this wrapper never frees the memory it points to.
 */
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class SWIGTYPE_p_std__chrono__system_clock__time_point {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__chrono__system_clock__time_point(global::System.IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__chrono__system_clock__time_point() {
    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__chrono__system_clock__time_point obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

}
}
