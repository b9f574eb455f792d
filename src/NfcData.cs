namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of the NFC data that a tag holds (NDEF message, lock and memory control TLVs). The
/// XmlSerializable base holds an upcast handle to the same native object.
/// </summary>
public class NfcData : XmlSerializable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal NfcData(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.NfcData_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(NfcData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~NfcData() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_NfcData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

}
