/*
 * Wraps a native chip object through two pointers: its own pointer, used for the chip-specific
 * calls, and an upcast pointer handed to the Chip base. Each method calls one native function and
 * turns a returned pointer into a managed wrapper, giving null for a zero pointer. Pending native
 * errors are rethrown after each call. Dispose releases the chip-level pointer first and then lets
 * the base class release its own.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Card {
  public class SeosChip : Chip {
    private HandleRef swigCPtr;
    /// <summary>
    /// Separate from any ownership flag in the base class, because each layer holds and releases
    /// its own pointer.
    /// </summary>
    private bool swigCMemOwnDerived;

    /// <summary>
    /// The base always receives the converted pointer with ownership true, while this layer's
    /// ownership comes from cMemoryOwn.
    /// </summary>
    internal SeosChip(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.SeosChip_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(SeosChip obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~SeosChip() {
      Dispose();
    }

    /// <summary>
    /// The chip pointer is released before base.Dispose runs, and both happen inside the same lock.
    /// </summary>
    public override void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnDerived) {
            swigCMemOwnDerived = false;
            liblogicalaccess_cardPINVOKE.delete_SeosChip(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public SeosChip() : this(liblogicalaccess_cardPINVOKE.new_SeosChip(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public override string getGenericCardType() {
      string ret = liblogicalaccess_cardPINVOKE.SeosChip_getGenericCardType(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// A zero pointer from native code gives null; otherwise the node wrapper is created with
    /// ownership true.
    /// </summary>
    public override LocationNode getRootLocationNode() {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.SeosChip_getRootLocationNode(swigCPtr);
      LocationNode ret = (cPtr == IntPtr.Zero) ? null : new LocationNode(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The enum is passed as its int value, and the returned pointer is converted by
    /// createCardService.
    /// </summary>
    public override CardService getService(CardServiceType serviceType) {
      global::System.IntPtr cPtr = liblogicalaccess_cardPINVOKE.SeosChip_getService(swigCPtr, (int)serviceType);
      global::LibLogicalAccess.CardService ret = liblogicalaccess_corePINVOKE.createCardService(cPtr, false);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// A new SeosCommands wrapper is created on each call, or null when native code returns no
    /// commands object.
    /// </summary>
    public SeosCommands getSeosCommands() {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.SeosChip_getSeosCommands(swigCPtr);
      SeosCommands ret = (cPtr == IntPtr.Zero) ? null : new SeosCommands(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
