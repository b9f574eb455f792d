namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Decimal digit encoding. Conversion runs natively, and dataLengthBits gives the bit width in both
/// directions.
/// </summary>
public class BCDByteDataType : DataType {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal BCDByteDataType(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.BCDByteDataType_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BCDByteDataType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BCDByteDataType() {
    Dispose();
  }

  /// <summary>
  /// The lock plus the zeroed pointer make repeated disposal, including the finalizer's, skip the
  /// native delete.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_BCDByteDataType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public BCDByteDataType() : this(liblogicalaccess_dataPINVOKE.new_BCDByteDataType(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.BCDByteDataType_getName(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override EncodingType getType() {
    EncodingType ret = (EncodingType)liblogicalaccess_dataPINVOKE.BCDByteDataType_getType(swigCPtr); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream convert(ulong data, uint dataLengthBits) {
    // The new stream owns its native buffer and frees it on disposal.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.BCDByteDataType_convert(swigCPtr, data, dataLengthBits), true); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ulong revert(BitsetStream data, uint dataLengthBits) {
    // The decoded value is limited to 64 bits by the ulong return type.
    ulong ret = liblogicalaccess_dataPINVOKE.BCDByteDataType_revert(swigCPtr, BitsetStream.getCPtr(data), dataLengthBits); if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
