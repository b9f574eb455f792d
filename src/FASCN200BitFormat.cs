/*
 * Wraps a native 200-bit FASCN format object in a managed class and forwards each call through
 * liblogicalaccess_dataPINVOKE with the stored native handle. One native object is seen through
 * two handles: this class keeps its own in swigCPtr, and StaticFormat gets an upcast handle.
 * Dispose releases this level before the base level. After each native call the code checks
 * SWIGPendingException, so an error recorded on the native side is thrown as a managed exception
 * as soon as the call returns. The code and identifier getters and setters read and write state
 * held on the native side, not in this class.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

public class FASCN200BitFormat : StaticFormat {
  /// <summary>
  /// Native handle for this level. HandleRef ties it to this wrapper, so the wrapper stays
  /// reachable while a native call that takes the handle is running. It is replaced by a zero
  /// handle once the object is disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. It is cleared before the delete, so a
  /// second Dispose or a later finalizer run cannot free the object again.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base always gets the upcast handle with ownership true. The caller's cMemoryOwn decides
  /// only whether this level calls delete_FASCN200BitFormat; for example, cMemoryOwn false means
  /// Dispose never calls that delete.
  /// </summary>
  internal FASCN200BitFormat(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_dataPINVOKE.FASCN200BitFormat_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Used when another wrapper passes this object to native code. A null wrapper becomes a zero
  /// handle instead of a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(FASCN200BitFormat obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~FASCN200BitFormat() {
    Dispose();
  }

   public override void Dispose() {
    // Locking on the instance stops two concurrent Dispose calls from both passing the zero-handle
    // check and deleting twice.
    lock(this) {
      // A zero handle means this level is already released. A repeat call skips the delete but
      // still reaches base.Dispose.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_dataPINVOKE.delete_FASCN200BitFormat(swigCPtr);
        }
        // After this, any later method call on the wrapper passes a zero handle to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Base cleanup runs last, so the base handle to the same native object stays intact until
      // this level is done.
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates a new native object and takes ownership of it, so Dispose or the finalizer deletes it.
  /// </summary>
  public FASCN200BitFormat() : this(liblogicalaccess_dataPINVOKE.new_FASCN200BitFormat(), true) {
    // Checked right after construction because a native constructor failure is reported through
    // the pending-exception slot, not through the returned pointer.
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each read of these static properties calls native code again; nothing is cached here. The
  /// *_WITH_PARITY values are separate native values and are not derived from the plain ones in
  /// managed code.
  /// </summary>
  public static byte FASCN_SS {
    get {
      byte ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_FASCN_SS_get();
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static byte FASCN_FS {
    get {
      byte ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_FASCN_FS_get();
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static byte FASCN_ES {
    get {
      byte ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_FASCN_ES_get();
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static byte FASCN_SS_WITH_PARITY {
    get {
      byte ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_FASCN_SS_WITH_PARITY_get();
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static byte FASCN_FS_WITH_PARITY {
    get {
      byte ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_FASCN_FS_WITH_PARITY_get();
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public static byte FASCN_ES_WITH_PARITY {
    get {
      byte ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_FASCN_ES_WITH_PARITY_get();
      if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The getters and setters from here on pass values straight to the native object. This wrapper
  /// does no range checking, so any limit or truncation happens natively.
  /// </summary>
  public ushort getAgencyCode() {
    ushort ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getAgencyCode(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setAgencyCode(ushort agencyCode) {
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_setAgencyCode(swigCPtr, agencyCode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public ushort getSystemCode() {
    ushort ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getSystemCode(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setSystemCode(ushort systemCode) {
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_setSystemCode(swigCPtr, systemCode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getSerieCode() {
    byte ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getSerieCode(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setSerieCode(byte serieCode) {
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_setSerieCode(swigCPtr, serieCode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public byte getCredentialCode() {
    byte ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getCredentialCode(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setCredentialCode(byte credentialCode) {
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_setCredentialCode(swigCPtr, credentialCode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The value is a full ulong, and this wrapper passes it through unchanged in both directions.
  /// </summary>
  public ulong getPersonIdentifier() {
    ulong ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getPersonIdentifier(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setPersonIdentifier(ulong personIdentifier) {
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_setPersonIdentifier(swigCPtr, personIdentifier);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native int is cast to the enum without validation. A number that matches no declared
  /// member still comes back as an enum value with no name.
  /// </summary>
  public FASCNOrganizationalCategory getOrganizationalCategory() {
    FASCNOrganizationalCategory ret = (FASCNOrganizationalCategory)liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getOrganizationalCategory(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setOrganizationalCategory(FASCNOrganizationalCategory organizationalCategory) {
    // The enum crosses to native code as its underlying int.
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_setOrganizationalCategory(swigCPtr, (int)organizationalCategory);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public ushort getOrganizationalIdentifier() {
    ushort ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getOrganizationalIdentifier(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setOrganizationalIdentifier(ushort organizationalIdentifier) {
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_setOrganizationalIdentifier(swigCPtr, organizationalIdentifier);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public FASCNPOAssociationCategory getPOACategory() {
    FASCNPOAssociationCategory ret = (FASCNPOAssociationCategory)liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getPOACategory(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setPOACategory(FASCNPOAssociationCategory organizationalCategory) {
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_setPOACategory(swigCPtr, (int)organizationalCategory);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// These overrides replace Format's versions. A call made through a Format reference still
  /// reaches the FASCN-specific native functions.
  /// </summary>
  public override uint getDataLength() {
    uint ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getDataLength(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override FormatType getType() {
    FormatType ret = (FormatType)liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getType(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode and node are raw native pointers that are passed along unchanged. The caller must
  /// keep them valid for the length of the call.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_unSerialize(swigCPtr, node);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ByteVector getLinearData() {
    // The returned vector is built with ownership flag true around the native result. It is a
    // separate object from this format.
    ByteVector ret = new ByteVector(liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getLinearData(swigCPtr), true);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setLinearData(ByteVector data) {
    // A null ByteVector reaches native code as a zero handle.
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_setLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint getFormatLinearData(ByteVector data) {
    // The native side fills the caller's vector in place; the return value is a native count.
    uint ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_getFormatLinearData(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setFormatLinearData(ByteVector data, ref uint indexByte) {
    // indexByte is passed by reference, so the caller sees whatever position the native call
    // leaves in it after reading data.
    liblogicalaccess_dataPINVOKE.FASCN200BitFormat_setFormatLinearData(swigCPtr, ByteVector.getCPtr(data), ref indexByte);
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool checkSkeleton(Format format) {
    // The other format is passed through Format.getCPtr, so a null argument becomes a zero handle.
    bool ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_checkSkeleton(swigCPtr, Format.getCPtr(format));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public byte calculateLRC(BitsetStream data) {
    // The stream is passed by handle and the native side computes the byte; no bits are copied in
    // managed code.
    byte ret = liblogicalaccess_dataPINVOKE.FASCN200BitFormat_calculateLRC(swigCPtr, BitsetStream.getCPtr(data));
    if (liblogicalaccess_dataPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_dataPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
