namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Decimal digit encoding at nibble granularity. Both directions take the bit width explicitly.
/// </summary>
public class BCDNibbleDataType : DataType {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal BCDNibbleDataType(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.BCDNibbleDataType_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BCDNibbleDataType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BCDNibbleDataType() {
    Dispose();
  }

  /// <summary>
  /// Finalizer and explicit calls both end here. Only an owning wrapper deletes the native object,
  /// and only once.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_BCDNibbleDataType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public BCDNibbleDataType() : this(liblogicalaccess_dataPINVOKE.new_BCDNibbleDataType(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.BCDNibbleDataType_getName(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override EncodingType getType() {
    EncodingType ret = (EncodingType)liblogicalaccess_dataPINVOKE.BCDNibbleDataType_getType(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream convert(ulong data, uint dataLengthBits) {
    // The returned stream is owned by its wrapper and must be disposed to release native memory.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.BCDNibbleDataType_convert(swigCPtr, data, dataLengthBits), true); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ulong revert(BitsetStream data, uint dataLengthBits) {
    // Results wider than 64 bits cannot be returned, because the return type is ulong.
    ulong ret = liblogicalaccess_dataPINVOKE.BCDNibbleDataType_revert(swigCPtr, BitsetStream.getCPtr(data), dataLengthBits); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
