/*
 * Exposes a native 40-bit card format as a managed StaticFormat subclass. The constructor gives
 * the base class an upcast pointer to the same native object. Calls specific to this class use its
 * own pointer, and inherited calls use the base's pointer. Data moves between managed and native
 * code as ByteVector and BitsetStream wrappers passed by pointer. After each call the
 * pending-exception slot is checked and any recorded native error is thrown. Dispose releases this
 * class's pointer first and then defers to the base class.
 */
namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class Getronik40BitFormat : StaticFormat {
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag for this class's pointer only; the base class keeps its own flag for the upcast
  /// pointer.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is always told it owns the upcast pointer, whatever cMemoryOwn says; only the derived
  /// pointer follows the caller's flag.
  /// </summary>
  internal Getronik40BitFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.Getronik40BitFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Getronik40BitFormat obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Getronik40BitFormat() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_Getronik40BitFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Runs inside the same lock after the derived pointer is cleared, so one Dispose call
      // handles both levels of the wrapper.
      base.Dispose();
    }
  }

  public Getronik40BitFormat() : this(liblogicalaccess_dataPINVOKE.new_Getronik40BitFormat(), true) {
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.Getronik40BitFormat_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.Getronik40BitFormat_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ushort getField() {
    ushort ret = liblogicalaccess_dataPINVOKE.Getronik40BitFormat_getField(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setField(ushort field) {
    liblogicalaccess_dataPINVOKE.Getronik40BitFormat_setField(swigCPtr, field);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static: it works only on the given stream, needs no format instance, and a null stream becomes
  /// a zero pointer through getCPtr.
  /// </summary>
  public static byte getRightParity(BitsetStream data) {
    byte ret = liblogicalaccess_dataPINVOKE.Getronik40BitFormat_getRightParity(BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getLinearData() {
    // true hands ownership of the native buffer to the returned ByteVector, so the caller disposes
    // it or leaves it to the finalizer.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.Getronik40BitFormat_getLinearData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.Getronik40BitFormat_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Declared virtual, not override, so this introduces the member at this class instead of
  /// overriding one on the base.
  /// </summary>
  public virtual uint getFormatLinearData(ByteVector data) {
    uint ret = liblogicalaccess_dataPINVOKE.Getronik40BitFormat_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// indexByte is passed by reference, so any change the native side makes to it is visible to the
  /// caller after the call.
  /// </summary>
  public virtual void setFormatLinearData(ByteVector data, ref uint indexByte) {
    liblogicalaccess_dataPINVOKE.Getronik40BitFormat_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override FormatType getType() {
    // The native integer is cast to FormatType with no range check, so an unknown value yields an
    // unnamed enum value rather than an error.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.Getronik40BitFormat_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is a raw native pointer passed through unchanged; the caller is responsible for it
  /// pointing at a valid node.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.Getronik40BitFormat_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.Getronik40BitFormat_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.Getronik40BitFormat_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool checkSkeleton(Format format) {
    // A null format becomes a zero pointer through Format.getCPtr before the native comparison
    // runs.
    bool ret = liblogicalaccess_dataPINVOKE.Getronik40BitFormat_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
