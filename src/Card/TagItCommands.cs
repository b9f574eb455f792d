/*
 * Provides a static block-lock query that takes ISO15693Commands, alongside a disposable wrapper
 * around a native TagItCommands instance. Dispose frees the instance made by the public
 * constructor, but isLocked never uses that instance.
 */
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
public class TagItCommands : System.IDisposable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnBase;

  internal TagItCommands(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwnBase = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(TagItCommands obj) {
    return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~TagItCommands() {
    Dispose();
  }

  public virtual void Dispose()
 {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnBase) {
          swigCMemOwnBase = false;
          liblogicalaccess_cardPINVOKE.delete_TagItCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The command object is passed by its handle, so a null cmd reaches native code as a zero
  /// pointer. block can be any value from 0 to 255 and is not checked here.
  /// </summary>
  public static bool isLocked(ISO15693Commands cmd, byte block) {
    bool ret = liblogicalaccess_cardPINVOKE.TagItCommands_isLocked(ISO15693Commands.getCPtr(cmd), block);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public TagItCommands() : this(liblogicalaccess_cardPINVOKE.new_TagItCommands(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
