/*
 * Wraps a native Mifare location whose sector, block and byte fields are read and written through
 * properties. None of the three fields is stored on the managed side. Each get and each set is a
 * native call followed by a check that rethrows any pending native exception, so a value set
 * through one wrapper is seen by any other wrapper of the same native object. The public
 * constructor makes an owned native location that Dispose deletes before Location releases its
 * upcast handle.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A place on a Mifare card: a sector, a block of it (counted from the sector's first block) and a
/// byte of that block.
/// </summary>
public class MifareLocation : Location {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal MifareLocation(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareLocation_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareLocation obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareLocation() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareLocation(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Nothing is assigned here, so the three fields start with whatever values the native
  /// constructor gives them.
  /// </summary>
  public MifareLocation() : this(liblogicalaccess_cardPINVOKE.new_MifareLocation(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Values are ints and no range is checked here, so a negative sector, or one past the card's
  /// last sector, reaches the native field unchanged.
  /// </summary>
  public int sector {
    set {
      liblogicalaccess_cardPINVOKE.MifareLocation_sector_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }
    get {
      int ret = liblogicalaccess_cardPINVOKE.MifareLocation_sector_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  public int block {
    set {
      liblogicalaccess_cardPINVOKE.MifareLocation_block_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }
    get {
      int ret = liblogicalaccess_cardPINVOKE.MifareLocation_block_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }

  /// <summary>
  /// The name carries a trailing underscore because byte is a C# keyword; it maps to the native
  /// byte_ accessors.
  /// </summary>
  public int byte_ {
    set {
      liblogicalaccess_cardPINVOKE.MifareLocation_byte__set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }
    get {
      int ret = liblogicalaccess_cardPINVOKE.MifareLocation_byte__get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }
  }
}

}
