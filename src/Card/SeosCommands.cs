/*
 * Wraps a native command object in the same two-pointer scheme as SeosChip: its own pointer, plus
 * an upcast pointer owned by the Commands base. Constructors allocate the native object,
 * optionally from a command-type string, and take ownership of it. getISO7816Commands wraps
 * whatever command object native code returns, and gives null when there is none.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
  public class SeosCommands : Commands {
    private HandleRef swigCPtr;
    private bool swigCMemOwnDerived;

    /// <summary>
    /// The base gets the upcast pointer with ownership true, and this layer keeps the original
    /// pointer with cMemoryOwn.
    /// </summary>
    internal SeosCommands(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.SeosCommands_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(SeosCommands obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~SeosCommands() {
      Dispose();
    }

    /// <summary>
    /// This layer's pointer is released before base.Dispose runs.
    /// </summary>
    public override void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnDerived) {
            swigCMemOwnDerived = false;
            liblogicalaccess_cardPINVOKE.delete_SeosCommands(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public SeosCommands() : this(liblogicalaccess_cardPINVOKE.new_SeosCommands__SWIG_0(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// The string is passed to the native constructor unchanged; any rejection shows up as the
    /// pending exception thrown below.
    /// </summary>
    public SeosCommands(string cmdtype) : this(liblogicalaccess_cardPINVOKE.new_SeosCommands__SWIG_1(cmdtype), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public virtual ISO7816Commands getISO7816Commands() {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.SeosCommands_getISO7816Commands(swigCPtr);
      // Each call yields a new wrapper with ownership true, or null for a zero pointer.
      ISO7816Commands ret = (cPtr == IntPtr.Zero) ? null : new ISO7816Commands(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
