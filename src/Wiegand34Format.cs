/*
 * Exposes a native Wiegand34Format object to managed code using the same pattern. Each method
 * passes the stored pointer to its liblogicalaccess_dataPINVOKE entry point and rethrows any
 * native exception recorded during the call. Unlike Wiegand26Format, it has no facility-code
 * accessors. Its virtual getFormatLinearData and setFormatLinearData are overridden by
 * Wiegand34WithFacilityFormat, which also inherits getDataLength from here.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class Wiegand34Format : WiegandFormat {
  /// <summary>
  /// Pointer for this level only. Subclasses keep their own, and WiegandFormat holds the upcast
  /// one.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Cleared before deletion so repeated disposal cannot delete twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  internal new static HandleRef getCPtr(Wiegand34Format obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// A subclass passes its own upcast pointer here, so this level never sees the subclass pointer
  /// directly.
  /// </summary>
  internal Wiegand34Format(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.Wiegand34Format_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~Wiegand34Format() {
    Dispose();
  }

  /// <summary>
  /// Releases this level, then calls WiegandFormat.Dispose. A subclass calls this after releasing
  /// its own pointer.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_Wiegand34Format(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Native construction happens first, and the pending exception is checked after the wrapper
  /// exists.
  /// </summary>
  public Wiegand34Format() : this(liblogicalaccess_dataPINVOKE.new_Wiegand34Format(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wiegand34WithFacilityFormat does not override this, so calls on it also land here, using this
  /// level's pointer.
  /// </summary>
  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand34Format_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand34Format_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override BitsetStream getLinearDataWithoutParity() {
    // The result is a new owned wrapper on each call.
    BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.Wiegand34Format_getLinearDataWithoutParity(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearDataWithoutParity(ByteVector data) {
    liblogicalaccess_dataPINVOKE.Wiegand34Format_setLinearDataWithoutParity(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Virtual, so a call through a Wiegand34Format reference to a Wiegand34WithFacilityFormat
  /// reaches the subclass's native entry point instead.
  /// </summary>
  public virtual uint getFormatLinearData(ByteVector data) {
    uint ret = liblogicalaccess_dataPINVOKE.Wiegand34Format_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native side may change indexByte, and the caller sees the new value afterwards.
  /// </summary>
  public virtual void setFormatLinearData(ByteVector data, ref uint indexByte) {
    liblogicalaccess_dataPINVOKE.Wiegand34Format_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The cast to FormatType does not check that the native value names a member.
  /// </summary>
  public override FormatType getType() {
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.Wiegand34Format_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.Wiegand34Format_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.Wiegand34Format_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.Wiegand34Format_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null format is passed as a zero pointer, and native code decides the result.
  /// </summary>
  public override bool checkSkeleton(Format format) {
    bool ret = liblogicalaccess_dataPINVOKE.Wiegand34Format_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
