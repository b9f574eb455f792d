/*
 * Wraps a native Mifare Plus level-3 command object under MifarePlusSL3Commands_NEW and adds no
 * operations beyond construction and disposal. The public constructor creates and owns the native
 * object and rethrows any pending native exception. Dispose deletes the object at most once and
 * zeroes the handle. It then disposes the base, whose handle came from the upcast call in the
 * internal constructor.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifarePlusSL3PCSCCommands : LibLogicalAccess.Card.MifarePlusSL3Commands_NEW {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal MifarePlusSL3PCSCCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifarePlusSL3PCSCCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal new static HandleRef getCPtr(MifarePlusSL3PCSCCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifarePlusSL3PCSCCommands() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifarePlusSL3PCSCCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifarePlusSL3PCSCCommands() : this(liblogicalaccess_readerPINVOKE.new_MifarePlusSL3PCSCCommands(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
