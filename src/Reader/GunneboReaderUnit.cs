/*
 * Wraps a native Gunnebo reader unit and passes each call through swigCPtr to
 * liblogicalaccess_readerPINVOKE. Any recorded native error is rethrown before a result is
 * returned. connectToReader, disconnectFromReader, connect, disconnect and isConnected are
 * separate native calls. Chips come back through the core createChip factory. The card adapter,
 * configuration and provider accessors wrap fresh owning objects, or give null for a zero pointer.
 * serialize and unSerialize pass raw node pointers straight through.
 */
namespace LibLogicalAccess.Reader {
public class GunneboReaderUnit : ReaderUnit {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal GunneboReaderUnit(nint cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.GunneboReaderUnit_SWIGSmartPtrUpcast(cPtr), true) {
      swigCMemOwnDerived = cMemoryOwn;
      swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(GunneboReaderUnit obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~GunneboReaderUnit() {  
    Dispose();  
  }

  /// <summary>
  /// Releases the derived native unit only when swigCMemOwnDerived is set, then lets base.Dispose
  /// release the upcast pointer that the base owns.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
		  swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_GunneboReaderUnit(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates a native unit that this wrapper owns. The base gets the upcast pointer through the
  /// internal constructor.
  /// </summary>
  public GunneboReaderUnit() : this(liblogicalaccess_readerPINVOKE.new_GunneboReaderUnit(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getName() {
    string ret = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_getName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getConnectedName() {
    string ret = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_getConnectedName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setCardType(string cardType) {
    liblogicalaccess_readerPINVOKE.GunneboReaderUnit_setCardType(swigCPtr, cardType);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// maxwait is handed through unchanged and the bool comes straight from the native call. A native
  /// error is rethrown rather than returned as false.
  /// </summary>
  public override bool waitInsertion(uint maxwait) {
    bool ret = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_waitInsertion(swigCPtr, maxwait);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool waitRemoval(uint maxwait) {
    bool ret = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_waitRemoval(swigCPtr, maxwait);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// type is passed as a string to the native factory. The resulting pointer becomes a Chip through
  /// liblogicalaccess_corePINVOKE.createChip with false as its second argument, unlike the owning
  /// wrappers built elsewhere in this class.
  /// </summary>
  public override Chip createChip(string type) {
    nint cPtr = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_createChip(swigCPtr, type);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wraps the chip that the native getSingleChip returns in the same way as createChip.
  /// </summary>
  public override Chip getSingleChip() {
    nint cPtr = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_getSingleChip(swigCPtr);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ChipVector getChipList() {
    // The chip list comes back as a new ChipVector that owns its native memory.
    ChipVector ret = new ChipVector(liblogicalaccess_readerPINVOKE.GunneboReaderUnit_getChipList(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Declared virtual rather than override, so this member is introduced here. A zero native
  /// pointer gives null; any other pointer gets a new owning adapter wrapper.
  /// </summary>
  public virtual GunneboReaderCardAdapter getDefaultGunneboReaderCardAdapter() {
    nint cPtr = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_getDefaultGunneboReaderCardAdapter(swigCPtr);
    GunneboReaderCardAdapter ret = (cPtr == System.IntPtr.Zero) ? null : new GunneboReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native bool directly; connectToReader below is a different native call.
  /// </summary>
  public override bool connect() {
    bool ret = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_connect(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void disconnect() {
    liblogicalaccess_readerPINVOKE.GunneboReaderUnit_disconnect(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool isConnected() {
    bool ret = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_isConnected(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool connectToReader() {
    bool ret = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_connectToReader(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void disconnectFromReader() {
    liblogicalaccess_readerPINVOKE.GunneboReaderUnit_disconnectFromReader(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector getPingCommand() {
    // Returns a new owning ByteVector holding the bytes the native unit supplies.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.GunneboReaderUnit_getPingCommand(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getReaderSerialNumber() {
    string ret = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_getReaderSerialNumber(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is a raw native pointer passed without any check. unSerialize treats node the same
  /// way.
  /// </summary>
  public void serialize(nint parentNode) {
    liblogicalaccess_readerPINVOKE.GunneboReaderUnit_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(nint node) {
    liblogicalaccess_readerPINVOKE.GunneboReaderUnit_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each call creates a fresh owning wrapper, so repeated calls give distinct managed objects. A
  /// zero pointer gives null.
  /// </summary>
  public GunneboReaderUnitConfiguration getGunneboConfiguration() {
    nint cPtr = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_getGunneboConfiguration(swigCPtr);
    GunneboReaderUnitConfiguration ret = (cPtr == System.IntPtr.Zero) ? null : new GunneboReaderUnitConfiguration(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Follows the same pattern as getGunneboConfiguration, for the provider.
  /// </summary>
  public GunneboReaderProvider getGunneboReaderProvider() {
    nint cPtr = liblogicalaccess_readerPINVOKE.GunneboReaderUnit_getGunneboReaderProvider(swigCPtr);
    GunneboReaderProvider ret = (cPtr == System.IntPtr.Zero) ? null : new GunneboReaderProvider(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setConfiguration(ReaderUnitConfiguration config) {
    // config is passed as the handle of the base ReaderUnitConfiguration, so any subclass of it is
    // accepted here. A null config goes through as a zero pointer.
    liblogicalaccess_readerPINVOKE.GunneboReaderUnit_setConfiguration(swigCPtr, ReaderUnitConfiguration.getCPtr(config));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
