namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of every serializable wrapper. It owns the upcast pointer that each derived constructor
/// hands it; the native object writes itself as one XML node named getDefaultXmlNodeName.
/// </summary>
public class XmlSerializable : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal XmlSerializable(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(XmlSerializable obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~XmlSerializable() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          liblogicalaccess_corePINVOKE.delete_XmlSerializable(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual string serialize() {
    string ret = liblogicalaccess_corePINVOKE.XmlSerializable_serialize(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The same XML as serialize, as a whole document that starts with its XML declaration.
  /// </summary>
  public virtual string serializeWithHeaders() {
    string ret = liblogicalaccess_corePINVOKE.XmlSerializable_serializeWithHeaders(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Reads the object's node from xmlstring, looked for inside the element named rootNode (the
  /// document's root when rootNode is empty).
  /// </summary>
  public virtual void unSerialize(string xmlstring, string rootNode) {
    liblogicalaccess_corePINVOKE.XmlSerializable_unSerialize(swigCPtr, xmlstring, rootNode);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_corePINVOKE.XmlSerializable_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serializeToFile(string fileName) {
    liblogicalaccess_corePINVOKE.XmlSerializable_serializeToFile(swigCPtr, fileName);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerializeFromFile(string fileName) {
    liblogicalaccess_corePINVOKE.XmlSerializable_unSerializeFromFile(swigCPtr, fileName);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }
}

}
