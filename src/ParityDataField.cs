/*
 * Wraps a native parity data field derived from DataField, which holds a parity type, a collection
 * of bit positions set with setBitsUsePositions, and its own position. getLinearData and
 * setLinearData move the field's bits between native code and a BitsetStream or a ByteVector.
 * checkFieldDependecy and checkSkeleton ask native code about another DataField, and serialize and
 * unSerialize exchange state with a native XML node. Every method passes swigCPtr to
 * liblogicalaccess_dataPINVOKE and rethrows any exception the native call left pending.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

  public class ParityDataField : DataField {
    private HandleRef swigCPtr;
    /// <summary>
    /// True only while this wrapper must delete the native field; Dispose clears it first, so the
    /// delete runs at most once.
    /// </summary>
    private bool swigCMemOwnDerived;

    /// <summary>
    /// The DataField base gets the upcast pointer with ownership true; cMemoryOwn controls only
    /// this derived handle.
    /// </summary>
    internal ParityDataField(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.ParityDataField_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(ParityDataField obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~ParityDataField() {
      Dispose();
    }

    public override void Dispose() {
      // Locking serializes Dispose from user code with the finalizer's call, and base.Dispose runs
      // last inside the lock.
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnDerived) {
            swigCMemOwnDerived = false;
            liblogicalaccess_dataPINVOKE.delete_ParityDataField(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public ParityDataField() : this(liblogicalaccess_dataPINVOKE.new_ParityDataField(), true) {
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public override DataFieldType getDFType() {
      DataFieldType ret = (DataFieldType)liblogicalaccess_dataPINVOKE.ParityDataField_getDFType(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Overrides the DataField member so native parity logic handles the change; the position is
    /// unsigned, so it cannot be negative.
    /// </summary>
    public override void setPosition(uint position) {
      liblogicalaccess_dataPINVOKE.ParityDataField_setPosition(swigCPtr, position);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setParityType(ParityType type) {
      // The ParityType enum crosses as its int value, and getParityType casts the native int back
      // with no range check.
      liblogicalaccess_dataPINVOKE.ParityDataField_setParityType(swigCPtr, (int)type);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public ParityType getParityType() {
      ParityType ret = (ParityType)liblogicalaccess_dataPINVOKE.ParityDataField_getParityType(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void setBitsUsePositions(UIntCollection positions) {
      // The collection goes over as its native handle.
      liblogicalaccess_dataPINVOKE.ParityDataField_setBitsUsePositions(swigCPtr, UIntCollection.getCPtr(positions));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public UIntCollection getBitsUsePositions() {
      // Returned with ownership true, so the caller's UIntCollection wrapper frees that native
      // collection on Dispose.
      UIntCollection ret = new UIntCollection(liblogicalaccess_dataPINVOKE.ParityDataField_getBitsUsePositions(swigCPtr), true);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public bool checkFieldDependecy(DataField field) {
      // The other field is passed as its native handle, and the answer comes entirely from native
      // code.
      bool ret = liblogicalaccess_dataPINVOKE.ParityDataField_checkFieldDependecy(swigCPtr, DataField.getCPtr(field));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override BitsetStream getLinearData(BitsetStream data) {
      // The resulting BitsetStream is owned by the returned wrapper.
      BitsetStream ret = new BitsetStream(liblogicalaccess_dataPINVOKE.ParityDataField_getLinearData(swigCPtr, BitsetStream.getCPtr(data)), true);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public override void setLinearData(ByteVector data) {
      liblogicalaccess_dataPINVOKE.ParityDataField_setLinearData(swigCPtr, ByteVector.getCPtr(data));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public override bool checkSkeleton(DataField field) {
      bool ret = liblogicalaccess_dataPINVOKE.ParityDataField_checkSkeleton(swigCPtr, DataField.getCPtr(field));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// parentNode and node in unSerialize are raw native XML node pointers passed through
    /// unchecked.
    /// </summary>
    public void serialize(IntPtr parentNode) {
      liblogicalaccess_dataPINVOKE.ParityDataField_serialize(swigCPtr, parentNode);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public void unSerialize(IntPtr node) {
      liblogicalaccess_dataPINVOKE.ParityDataField_unSerialize(swigCPtr, node);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Overrides the base member, so serialization through the base uses the name returned by this
    /// field's native code.
    /// </summary>
    public override string getDefaultXmlNodeName() {
      string ret = liblogicalaccess_dataPINVOKE.ParityDataField_getDefaultXmlNodeName(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
