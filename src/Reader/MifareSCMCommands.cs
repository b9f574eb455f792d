/*
 * Specializes MifarePCSCCommands with a native subtype that adds only constructors, so reads,
 * writes and value operations come from the base wrapper's overrides. Both constructors create and
 * own a native object, and one of them passes a string argument through unchanged. This class
 * holds its own handle and ownership flag; Dispose deletes that object once and then lets the base
 * dispose its view of the upcast pointer.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class MifareSCMCommands : MifarePCSCCommands {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal MifareSCMCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.MifareSCMCommands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal new static HandleRef getCPtr(MifareSCMCommands obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareSCMCommands() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_MifareSCMCommands(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifareSCMCommands() : this(liblogicalaccess_readerPINVOKE.new_MifareSCMCommands__SWIG_0(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// arg0 is marshalled as a string to the native constructor, and a pending native exception
  /// aborts construction.
  /// </summary>
  public MifareSCMCommands(string arg0) : this(liblogicalaccess_readerPINVOKE.new_MifareSCMCommands__SWIG_1(arg0), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
