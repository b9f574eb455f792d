/*
 * Wraps a native reader-unit object so that managed code can call it through the P/Invoke entry
 * points in liblogicalaccess_readerPINVOKE. The wrapper keeps one handle for this class and passes
 * an upcast pointer to ReaderUnit, which keeps its own handle. Each method forwards swigCPtr and
 * its arguments to a native function. It then checks SWIGPendingException and rethrows any error
 * the native side recorded. Native objects that come back are wrapped as Chip, ChipVector,
 * ByteVector, adapter, configuration or provider objects. Dispose releases this class's handle
 * first and then the base handle.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Reader {

public class DeisterReaderUnit : ReaderUnit {
  /// <summary>
  /// Pointer to the native object as this derived type; wrapping it in a HandleRef keeps this
  /// wrapper reachable for the length of each native call, and Dispose resets it to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; it is cleared before the delete call so
  /// that a second Dispose cannot delete it again.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class receives the pointer returned by the upcast call and always takes ownership of
  /// it (true), while cMemoryOwn only controls the handle held here.
  /// </summary>
  internal DeisterReaderUnit(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.DeisterReaderUnit_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DeisterReaderUnit obj) {
    // A null wrapper maps to a zero handle, so native calls receive a null pointer instead of a
    // NullReferenceException being thrown here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DeisterReaderUnit() {
    // Runs only if Dispose was never called, because Dispose suppresses finalization.
    Dispose();
  }

  public override void Dispose() {
    // Order matters: the derived native object is deleted and the handle zeroed before
    // base.Dispose releases the base handle. A repeated call finds a zero handle, skips deletion,
    // and still reaches base.Dispose.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_DeisterReaderUnit(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates a new native instance owned by this wrapper; the pending-exception check follows
  /// because native failures are recorded rather than thrown across the boundary.
  /// </summary>
  public DeisterReaderUnit() : this(liblogicalaccess_readerPINVOKE.new_DeisterReaderUnit(), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getName() {
    // The pattern used throughout: the native call returns first, and if it recorded an exception,
    // Retrieve throws it as a managed exception and the returned value is discarded.
    string ret = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_getName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getConnectedName() {
    string ret = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_getConnectedName(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void setCardType(string cardType) {
    liblogicalaccess_readerPINVOKE.DeisterReaderUnit_setCardType(swigCPtr, cardType);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool waitInsertion(uint maxwait) {
    // maxwait is passed through unchanged; the boolean result comes from the native side.
    bool ret = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_waitInsertion(swigCPtr, maxwait);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool waitRemoval(uint maxwait) {
    bool ret = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_waitRemoval(swigCPtr, maxwait);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override Chip createChip(string type) {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_createChip(swigCPtr, type);
    // The Chip wrapper is built before the pending check, so if the native call failed, the
    // wrapper is discarded and the exception is thrown; false is passed as the second argument
    // here.
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    
    return ret;
  }

  public override Chip getSingleChip() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_getSingleChip(swigCPtr);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override ChipVector getChipList() {
    // The returned native vector is wrapped with ownership true and without a null check, unlike
    // the adapter, configuration and provider getters.
    ChipVector ret = new ChipVector(liblogicalaccess_readerPINVOKE.DeisterReaderUnit_getChipList(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Chip getChipInAir() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_getChipInAir(swigCPtr);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual DeisterReaderCardAdapter getDefaultDeisterReaderCardAdapter() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_getDefaultDeisterReaderCardAdapter(swigCPtr);
    // A zero pointer yields null, otherwise an owning wrapper; callers must handle a null result.
    DeisterReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new DeisterReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool connect() {
    bool ret = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_connect(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void disconnect() {
    liblogicalaccess_readerPINVOKE.DeisterReaderUnit_disconnect(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool isConnected() {
    bool ret = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_isConnected(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool connectToReader() {
    bool ret = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_connectToReader(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void disconnectFromReader() {
    liblogicalaccess_readerPINVOKE.DeisterReaderUnit_disconnectFromReader(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public override ByteVector getPingCommand() {
    // The command bytes come back as an owned ByteVector.
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.DeisterReaderUnit_getPingCommand(swigCPtr), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getReaderSerialNumber() {
    string ret = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_getReaderSerialNumber(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void serialize(IntPtr parentNode) {
    // parentNode is a raw pointer that is passed without a HandleRef, so the caller must keep the
    // native node alive during the call.
    liblogicalaccess_readerPINVOKE.DeisterReaderUnit_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(IntPtr node) {
    liblogicalaccess_readerPINVOKE.DeisterReaderUnit_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  public DeisterReaderUnitConfiguration getDeisterConfiguration() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_getDeisterConfiguration(swigCPtr);
    // Same null-or-owning-wrapper rule as the adapter getter.
    DeisterReaderUnitConfiguration ret = (cPtr == IntPtr.Zero) ? null : new DeisterReaderUnitConfiguration(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public DeisterReaderProvider getDeisterReaderProvider() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.DeisterReaderUnit_getDeisterReaderProvider(swigCPtr);
    // The provider wrapper is created with ownership true, so disposing it releases its native
    // handle.
    DeisterReaderProvider ret = (cPtr == IntPtr.Zero) ? null : new DeisterReaderProvider(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
