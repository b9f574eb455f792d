/*
 * Wraps a native data field that holds a signed 64-bit number, as a subclass of ValueDataField.
 * setValue and getValue move that number across directly. setLinearData loads the field from a
 * byte vector, and getLinearData returns a BitsetStream built by native code from the field and
 * the stream passed in. checkSkeleton returns a native verdict on another DataField, and serialize
 * and unSerialize exchange the field's state with a native XML node.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

  public class NumberDataField : ValueDataField {
    private HandleRef swigCPtr;
    /// <summary>
    /// True only while this wrapper must delete the native field; it is cleared before the delete
    /// so that a second Dispose cannot free the field twice.
    /// </summary>
    private bool swigCMemOwnDerived;

    /// <summary>
    /// ValueDataField gets the upcast pointer with ownership true; cMemoryOwn controls only this
    /// derived handle.
    /// </summary>
    internal NumberDataField(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.NumberDataField_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(NumberDataField obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~NumberDataField() {
      Dispose();
    }

    public override void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnDerived) {
            swigCMemOwnDerived = false;
            liblogicalaccess_dataPINVOKE.delete_NumberDataField(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        // base.Dispose runs inside the same lock after this handle is released, so the base
        // wrapper's handle is released last.
        base.Dispose();
      }
    }

    public NumberDataField() : this(liblogicalaccess_dataPINVOKE.new_NumberDataField(), true) {
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public override DataFieldType getDFType() {
      // The native int is cast to DataFieldType with no range check.
      DataFieldType ret = (DataFieldType)liblogicalaccess_dataPINVOKE.NumberDataField_getDFType(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void setValue(long value) {
      // The value is sent as a 64-bit long with no managed check.
      liblogicalaccess_dataPINVOKE.NumberDataField_setValue(swigCPtr, value);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public long getValue() {
      long ret = liblogicalaccess_dataPINVOKE.NumberDataField_getValue(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override BitsetStream getLinearData(BitsetStream data) {
      // Returned with ownership true, so the new BitsetStream wrapper frees the native result on
      // Dispose.
      BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.NumberDataField_getLinearData(swigCPtr, BitsetStream.getCPtr(data)), true);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override void setLinearData(ByteVector data) {
      liblogicalaccess_dataPINVOKE.NumberDataField_setLinearData(swigCPtr, ByteVector.getCPtr(data));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public override bool checkSkeleton(DataField field) {
      // The other field goes over as its native handle, and the verdict comes entirely from native
      // code.
      bool ret = liblogicalaccess_dataPINVOKE.NumberDataField_checkSkeleton(swigCPtr, DataField.getCPtr(field));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// parentNode and node in unSerialize are raw native XML node pointers passed through
    /// unchecked.
    /// </summary>
    public void serialize(IntPtr parentNode) {
      liblogicalaccess_dataPINVOKE.NumberDataField_serialize(swigCPtr, parentNode);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public void unSerialize(IntPtr node) {
      liblogicalaccess_dataPINVOKE.NumberDataField_unSerialize(swigCPtr, node);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Overrides the base member, so serialization through the base uses the name returned by this
    /// field's native code.
    /// </summary>
    public override string getDefaultXmlNodeName() {
      string ret = liblogicalaccess_dataPINVOKE.NumberDataField_getDefaultXmlNodeName(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
