/*
 * Wraps a native Elatec reader unit so managed code can connect to the reader, wait for a card to
 * arrive or leave, obtain chips, and read or persist its configuration. Its calls forward the held
 * native handle through P/Invoke and then rethrow any exception the native side left pending, so
 * failures surface as managed exceptions after the call has returned. Single chips come through
 * the core createChip factory, while the configuration, provider and card adapter are wrapped
 * directly and come back as null when the native side returns a zero pointer.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Runtime.InteropServices;

public class ElatecReaderUnit : ReaderUnit {
  /// <summary>
  /// Handle to the derived native object; using this as the HandleRef wrapper keeps the managed
  /// object alive for the length of each native call that uses it.
  /// </summary>
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// Returns a zero handle for null, so callers can pass a missing unit to native code without
  /// their own null check.
  /// </summary>
  internal new static HandleRef getCPtr(ElatecReaderUnit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ElatecReaderUnit() {
    Dispose();
  }

  /// <summary>
  /// Can run more than once: the first call deletes an owned native object and zeroes the handle,
  /// later calls skip both and go straight to base.Dispose.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_ElatecReaderUnit(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The base class always takes ownership of the upcast pointer, while cMemoryOwn only decides
  /// whether this level deletes the derived object.
  /// </summary>
  internal ElatecReaderUnit(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.ElatecReaderUnit_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Creates and owns a new native unit; a native failure during construction is rethrown from
  /// here.
  /// </summary>
  public ElatecReaderUnit() : this(liblogicalaccess_readerPINVOKE.new_ElatecReaderUnit(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getName() {
    string ret = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_getName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getConnectedName() {
    string ret = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_getConnectedName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setCardType(string cardType) {
    liblogicalaccess_readerPINVOKE.ElatecReaderUnit_setCardType(swigCPtr, cardType);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The wait itself is done natively; the returned bool is passed back unchanged, and a pending
  /// native exception takes precedence over it.
  /// </summary>
  public override bool waitInsertion(uint maxwait) {
    bool ret = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_waitInsertion(swigCPtr, maxwait);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool waitRemoval(uint maxwait) {
    bool ret = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_waitRemoval(swigCPtr, maxwait);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Chip createChip(string type) {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_createChip(swigCPtr, type);
    // Passes false to the factory, which builds the managed Chip from the native pointer; the same
    // path serves getSingleChip and getChipInAir.
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Chip getSingleChip() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_getSingleChip(swigCPtr);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ChipVector getChipList() {
    // The returned vector owns its native storage, so disposing it frees the list.
    ChipVector ret = new ChipVector(liblogicalaccess_readerPINVOKE.ElatecReaderUnit_getChipList(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Public only on this class rather than an override; returns whatever Chip the factory builds
  /// from the native pointer.
  /// </summary>
  public Chip getChipInAir() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_getChipInAir(swigCPtr);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ElatecReaderCardAdapter getDefaultElatecReaderCardAdapter() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_getDefaultElatecReaderCardAdapter(swigCPtr);
    // Virtual, unlike the other getters here; a zero pointer gives null, otherwise the new adapter
    // wrapper owns its handle.
    ElatecReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new ElatecReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool connect() {
    bool ret = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_connect(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void disconnect() {
    liblogicalaccess_readerPINVOKE.ElatecReaderUnit_disconnect(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool isConnected() {
    bool ret = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_isConnected(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool connectToReader() {
    bool ret = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_connectToReader(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void disconnectFromReader() {
    liblogicalaccess_readerPINVOKE.ElatecReaderUnit_disconnectFromReader(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector getPingCommand() {
    // The returned ByteVector owns its native buffer.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.ElatecReaderUnit_getPingCommand(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getReaderSerialNumber() {
    string ret = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_getReaderSerialNumber(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode and node are raw native pointers passed through as given, with no managed-side
  /// check.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_readerPINVOKE.ElatecReaderUnit_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_readerPINVOKE.ElatecReaderUnit_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public ElatecReaderUnitConfiguration getElatecConfiguration() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_getElatecConfiguration(swigCPtr);
    // Each call wraps the returned pointer in a new owning wrapper, or returns null when the
    // pointer is zero; the provider getter below follows the same rule.
    ElatecReaderUnitConfiguration ret = (cPtr == IntPtr.Zero) ? null : new ElatecReaderUnitConfiguration(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ElatecReaderProvider getElatecReaderProvider() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.ElatecReaderUnit_getElatecReaderProvider(swigCPtr);
    ElatecReaderProvider ret = (cPtr == IntPtr.Zero) ? null : new ElatecReaderProvider(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
