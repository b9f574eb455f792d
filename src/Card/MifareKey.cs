/*
 * Wraps a native Mifare key that is built empty, from a hex string or from bytes, and is released
 * through the Dispose chain this level shares with Key.
 */
namespace LibLogicalAccess.Card {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// A Mifare Classic key (6 bytes).
/// </summary>
public class MifareKey : Key {
  private HandleRef swigCPtr;
  /// <summary>
  /// The public constructors always pass true, so keys built from managed code own their native
  /// object; only the internal constructor can take a borrowed pointer.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal MifareKey(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareKey_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(MifareKey obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~MifareKey() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareKey(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public MifareKey() : this(liblogicalaccess_cardPINVOKE.new_MifareKey__SWIG_0(), true) {
    // This check runs after the native key has been made and wrapped, so if an exception is
    // pending, the throw escapes the constructor and the native key is freed only by the
    // finalizer.
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// str is the key's bytes in hex, spaces between them allowed.
  /// </summary>
  public MifareKey(string str) : this(liblogicalaccess_cardPINVOKE.new_MifareKey__SWIG_1(str), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public MifareKey(ByteVector data) : this(liblogicalaccess_cardPINVOKE.new_MifareKey__SWIG_2(ByteVector.getCPtr(data)), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
