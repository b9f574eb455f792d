/*
 * Wraps the native base format object that concrete formats such as FASCN200BitFormat extend. Each
 * call is forwarded through liblogicalaccess_dataPINVOKE, and any pending native exception is
 * rethrown afterwards. Field metadata, linear data and skeleton data all live on the native side;
 * this class only converts handles, enums, strings and collections between the two sides. The
 * factory-style calls getByFormatType, getFieldFromName and getFieldList wrap the native pointers
 * they get back with ownership flag false.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class Format : XmlSerializable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// Uses the same split ownership as the derived classes: XmlSerializable receives the upcast
  /// handle with ownership true, and cMemoryOwn governs only delete_Format.
  /// </summary>
  internal Format(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.Format_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(Format obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~Format() {
    Dispose();
  }

   /// <summary>
   /// Derived Dispose methods call this after releasing their own level. This level then clears its
   /// handle and passes on to XmlSerializable's cleanup.
   /// </summary>
   public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_Format(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public virtual uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.Format_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string getName() {
    string ret = liblogicalaccess_dataPINVOKE.Format_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Virtual, so the call goes to the most derived override; for a FASCN format this is
  /// FASCN200BitFormat.getLinearData.
  /// </summary>
  public virtual ByteVector getLinearData() {
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.Format_getLinearData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.Format_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint getSkeletonLinearData(ByteVector data) {
    // Fills the supplied vector and returns a native count. A null vector is sent as a zero
    // handle.
    uint ret = liblogicalaccess_dataPINVOKE.Format_getSkeletonLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setSkeletonLinearData(ByteVector data) {
    liblogicalaccess_dataPINVOKE.Format_setSkeletonLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual FormatType getType() {
    // The native int is cast to FormatType without checking that it names a declared member.
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.Format_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static Format getByFormatType(FormatType type) {
    // Static factory with no instance. The type is sent as its int value.
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.Format_getByFormatType((int)type);
    // The pointer is wrapped with ownership flag false. The pending-exception check runs only
    // after the wrapper has been built.
    Format ret = liblogicalaccess_dataPINVOKE.createFormat(cPtr, false);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual StringCollection getValuesFieldList() {
    StringCollection ret = new StringCollection(liblogicalaccess_dataPINVOKE.Format_getValuesFieldList(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual uint getFieldLength(string field) {
    // The field is looked up by its string name, and native code decides what happens for an
    // unknown name.
    uint ret = liblogicalaccess_dataPINVOKE.Format_getFieldLength(swigCPtr, field);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool checkSkeleton(Format format) {
    bool ret = liblogicalaccess_dataPINVOKE.Format_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static byte calculateParity(BitsetStream data, ParityType parityType, UIntCollection positions) {
    // Static, so it needs no format instance. parityType is sent as its int value, and positions
    // as a handle to the native list.
    byte ret = liblogicalaccess_dataPINVOKE.Format_calculateParity(BitsetStream.getCPtr(data), (int)parityType, UIntCollection.getCPtr(positions));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ByteVector getIdentifier() {
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.Format_getIdentifier(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual DataFieldVector getFieldList() {
    // Copies the native list instead of exposing it. The native vector is read without ownership,
    // and each element is wrapped again, one at a time, with ownership false.
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.Format_getFieldList(swigCPtr);
    DataFieldVector cppVector = new DataFieldVector(cPtr, false);
    // The returned container is separate from the one the format holds. Adding or removing entries
    // in it changes nothing natively unless it is passed to setFieldList.
    DataFieldVector ret = new DataFieldVector();
    // Count is read again from the native vector on every pass of the loop.
    for (int i = 0; i < cppVector.Count; i++)
      ret.Add(liblogicalaccess_dataPINVOKE.createDataField(liblogicalaccess_dataPINVOKE.getVectorDataField(DataFieldVector.getCPtr(cppVector),i), false));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setFieldList(DataFieldVector fields) {
    liblogicalaccess_dataPINVOKE.Format_setFieldList(swigCPtr, DataFieldVector.getCPtr(fields));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public DataField getFieldFromName(string field) {
    IntPtr cPtr = liblogicalaccess_dataPINVOKE.Format_getFieldFromName(swigCPtr, field);
    // The field pointer is wrapped with ownership flag false; what a missing name yields depends
    // on createDataField.
    DataField ret = liblogicalaccess_dataPINVOKE.createDataField(cPtr, false);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool isRepeatable() {
    // Reads a native flag that setRepeatable writes; no copy of it is kept here.
    bool ret = liblogicalaccess_dataPINVOKE.Format_isRepeatable(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setRepeatable(bool v) {
    liblogicalaccess_dataPINVOKE.Format_setRepeatable(swigCPtr, v);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
