/*
 * Wraps a native NDEF record made of type, id and payload byte vectors plus a TNF value; init sets
 * all four in one call, or the setters set them one at a time. encode turns the record into bytes,
 * taking flags for first and last record, and getEncodedSize reports a size from native code.
 * serialize and unSerialize move the record to and from a native XML node. Every call passes
 * swigCPtr to liblogicalaccess_dataPINVOKE and rethrows any exception the native code left
 * pending.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {

  public class NdefRecord : XmlSerializable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnDerived;

    /// <summary>
    /// The XmlSerializable base gets the upcast pointer with ownership true; cMemoryOwn applies
    /// only to this class's handle, which Dispose releases before calling base.Dispose.
    /// </summary>
    internal NdefRecord(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.NdefRecord_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(NdefRecord obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~NdefRecord() {
      Dispose();
    }

    public override void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnDerived) {
            swigCMemOwnDerived = false;
            liblogicalaccess_dataPINVOKE.delete_NdefRecord(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    /// <summary>
    /// Creates a new native record that this wrapper owns.
    /// </summary>
    public NdefRecord() : this(liblogicalaccess_dataPINVOKE.new_NdefRecord(), true) {
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public uint getEncodedSize() {
      uint ret = liblogicalaccess_dataPINVOKE.NdefRecord_getEncodedSize(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public ByteVector encode(bool firstRecord, bool lastRecord) {
      // Ownership true: the returned byte vector wraps a new native result that its wrapper frees
      // on Dispose, unlike the views returned by the getters below.
      ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.NdefRecord_encode(swigCPtr, firstRecord, lastRecord), true);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public virtual void init(TNF tnf, ByteVector type, ByteVector id, ByteVector payload) {
      // The TNF enum crosses to native code as its int value, and each ByteVector crosses as its
      // raw handle.
      liblogicalaccess_dataPINVOKE.NdefRecord_init(swigCPtr, (int)tnf, ByteVector.getCPtr(type), ByteVector.getCPtr(id), ByteVector.getCPtr(payload));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setTnf(TNF tnf) {
      liblogicalaccess_dataPINVOKE.NdefRecord_setTnf(swigCPtr, (int)tnf);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public TNF getTnf() {
      // The native int is cast back to TNF with no range check, so a value outside the enum still
      // comes through as an unnamed TNF.
      TNF ret = (TNF)liblogicalaccess_dataPINVOKE.NdefRecord_getTnf(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void setType(ByteVector type) {
      liblogicalaccess_dataPINVOKE.NdefRecord_setType(swigCPtr, ByteVector.getCPtr(type));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public ByteVector getType() {
      // Built with ownership false, so disposing this wrapper does not free the native type data;
      // getPayload and getId return their data the same way.
      ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.NdefRecord_getType(swigCPtr), false);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void setPayload(ByteVector payload) {
      liblogicalaccess_dataPINVOKE.NdefRecord_setPayload(swigCPtr, ByteVector.getCPtr(payload));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public ByteVector getPayload() {
      ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.NdefRecord_getPayload(swigCPtr), false);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void setId(ByteVector id) {
      liblogicalaccess_dataPINVOKE.NdefRecord_setId(swigCPtr, ByteVector.getCPtr(id));
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public ByteVector getId() {
      ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.NdefRecord_getId(swigCPtr), false);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// parentNode is a raw native XML node pointer that passes through unchecked.
    /// </summary>
    public void serialize(IntPtr parentNode) {
      liblogicalaccess_dataPINVOKE.NdefRecord_serialize(swigCPtr, parentNode);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    public void unSerialize(IntPtr node) {
      liblogicalaccess_dataPINVOKE.NdefRecord_unSerialize(swigCPtr, node);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Overrides the base member, so callers that go through XmlSerializable get the name returned
    /// by this record's native code.
    /// </summary>
    public override string getDefaultXmlNodeName() {
      string ret = liblogicalaccess_dataPINVOKE.NdefRecord_getDefaultXmlNodeName(swigCPtr);
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

  }

}
