/*
 * Wraps a native XX21 reader configuration, extending the PC/SC configuration wrapper with
 * secure-mode settings: an on/off switch, an encryption mode, and separate triple-DES keys for
 * reading and writing. Each getter and setter forwards to the native object through swigCPtr and
 * rethrows any native error afterwards. Settings can also be reset, or written to and read from a
 * node given as a raw pointer, using a node name supplied by native code.
 */
namespace LibLogicalAccess.Reader
{
    using System;
    using System.Runtime.InteropServices;

    public class OmnikeyXX21ReaderUnitConfiguration : PCSCReaderUnitConfiguration {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// Ownership of the upcast pointer passed to the base is always set, whatever cMemoryOwn says.
  /// cMemoryOwn governs only this level's delete.
  /// </summary>
  internal OmnikeyXX21ReaderUnitConfiguration(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(OmnikeyXX21ReaderUnitConfiguration obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  ~OmnikeyXX21ReaderUnitConfiguration() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Cleanup runs once: the zero-handle test skips later calls, and the ownership flag decides
      // whether the native object is deleted or only dropped by this wrapper.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_OmnikeyXX21ReaderUnitConfiguration(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public OmnikeyXX21ReaderUnitConfiguration() : this(liblogicalaccess_readerPINVOKE.new_OmnikeyXX21ReaderUnitConfiguration(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override void resetConfiguration() {
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_resetConfiguration(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// parentNode is a raw native pointer passed through untouched, so the caller must keep it valid
  /// for the call.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Counterpart of serialize, loading settings from node, another raw pointer.
  /// </summary>
  public void unSerialize(IntPtr node) {
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override PCSCReaderUnitType getPCSCType() {
    // The enum comes from casting the native int, with no check that it names a defined member.
    PCSCReaderUnitType ret = (PCSCReaderUnitType)liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_getPCSCType(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool getUseSecureMode() {
    bool ret = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_getUseSecureMode(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setUseSecureMode(bool use_sm) {
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_setUseSecureMode(swigCPtr, use_sm);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public HIDEncryptionMode getEncryptionMode() {
    // The encryption mode travels as an int in both directions and is cast to or from
    // HIDEncryptionMode.
    HIDEncryptionMode ret = (HIDEncryptionMode)liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_getEncryptionMode(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setEncryptionMode(HIDEncryptionMode encryption_mode) {
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_setEncryptionMode(swigCPtr, (int)encryption_mode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public TripleDESKey getSecureReadKey() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_getSecureReadKey(swigCPtr);
    // A zero pointer comes back as null. Otherwise the caller receives a TripleDESKey that owns
    // its native key.
    TripleDESKey ret = (cPtr == IntPtr.Zero) ? null : new TripleDESKey(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setSecureReadKey(TripleDESKey key) {
    // A null key reaches native code as a zero handle.
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_setSecureReadKey(swigCPtr, TripleDESKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public TripleDESKey getSecureWriteKey() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_getSecureWriteKey(swigCPtr);
    // Same handling as the read key, but for the write key; the returned wrapper is also owning.
    TripleDESKey ret = (cPtr == IntPtr.Zero) ? null : new TripleDESKey(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setSecureWriteKey(TripleDESKey key) {
    liblogicalaccess_readerPINVOKE.OmnikeyXX21ReaderUnitConfiguration_setSecureWriteKey(swigCPtr, TripleDESKey.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}
}
