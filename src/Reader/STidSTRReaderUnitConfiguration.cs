/*
 * Wraps a native STid STR reader configuration behind a handle and forwards every getter, setter,
 * reset and (de)serialization call through liblogicalaccess_readerPINVOKE. After each forwarded
 * call a pending native error is checked and rethrown as a managed exception, before any result is
 * returned. The native object is freed by Dispose or the finalizer, and only when this wrapper
 * owns it. The ISO7816ReaderUnitConfiguration base keeps its own handle to the upcast pointer and
 * is disposed after this class has cleared its handle.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Reader {
public class STidSTRReaderUnitConfiguration : ISO7816ReaderUnitConfiguration {
  /// <summary>
  /// Handle to the native object as this class's type; it becomes zero after Dispose, so any later
  /// forwarded call passes a null pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; it is cleared before the delete so the
  /// delete can run at most once.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base is built from the pointer converted to the base type, always with ownership true,
  /// while this class's own delete is governed separately by cMemoryOwn.
  /// </summary>
  internal STidSTRReaderUnitConfiguration(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so a missing object reaches native code as a null pointer
  /// instead of raising a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(STidSTRReaderUnitConfiguration obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path: runs the same Dispose, so an undisposed owning wrapper still releases its
  /// native object.
  /// </summary>
  ~STidSTRReaderUnitConfiguration() {
    Dispose();
  }

  /// <summary>
  /// Locking on this keeps the finalizer and an explicit call from both deleting; clearing the
  /// handle makes a repeat call skip the delete, and base.Dispose runs last so the base releases
  /// its own handle after this one.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_STidSTRReaderUnitConfiguration(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates a new native configuration and takes ownership of it; a native construction error is
  /// thrown here, after the wrapper already holds the pointer.
  /// </summary>
  public STidSTRReaderUnitConfiguration() : this(liblogicalaccess_readerPINVOKE.new_STidSTRReaderUnitConfiguration(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The values left after the reset are decided natively; a native error is rethrown here.
  /// </summary>
  public override void resetConfiguration() {
    liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_resetConfiguration(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// parentNode and node are raw native node pointers passed through unchanged; no managed check is
  /// made, so a zero pointer reaches native code as it is.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public byte getRS485Address() {
    byte ret = liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_getRS485Address(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setRS485Address(byte address) {
    liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_setRS485Address(swigCPtr, address);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public STidCommunicationType getCommunicationType() {
    // The native int is cast straight to the enum without a range check, so an unknown value comes
    // back as an undefined member rather than an error.
    STidCommunicationType ret = (STidCommunicationType)liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_getCommunicationType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setCommunicationType(STidCommunicationType ctype) {
    // The enum is sent as its underlying int; for example, a member whose value is 1 is passed as
    // 1.
    liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_setCommunicationType(swigCPtr, (int)ctype);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public STidCommunicationMode getCommunicationMode() {
    STidCommunicationMode ret = (STidCommunicationMode)liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_getCommunicationMode(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setCommunicationMode(STidCommunicationMode cmode) {
    liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_setCommunicationMode(swigCPtr, (int)cmode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public HMAC1Key getHMACKey() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_getHMACKey(swigCPtr);
    // A zero pointer maps to null; otherwise the HMAC1Key wrapper is created as owner of that
    // pointer, so disposing or finalizing the key releases it.
    HMAC1Key ret = (cPtr == IntPtr.Zero) ? null : new HMAC1Key(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setHMACKey(HMAC1Key key) {
    // Passing null sends a zero handle through HMAC1Key.getCPtr; what that does is decided
    // natively.
    liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_setHMACKey(swigCPtr, HMAC1Key.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public AES128Key getAESKey() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_getAESKey(swigCPtr);
    // Same as getHMACKey: null for a zero pointer, otherwise an AES128Key wrapper that owns the
    // pointer.
    AES128Key ret = (cPtr == IntPtr.Zero) ? null : new AES128Key(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setAESKey(AES128Key key) {
    liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_setAESKey(swigCPtr, AES128Key.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool getPN532Direct() {
    // The native flag arrives as a bool; setPN532Direct writes it back the same way.
    bool ret = liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_getPN532Direct(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setPN532Direct(bool direct) {
    liblogicalaccess_readerPINVOKE.STidSTRReaderUnitConfiguration_setPN532Direct(swigCPtr, direct);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
