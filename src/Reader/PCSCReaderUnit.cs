/*
 * Wraps a native PC/SC reader unit behind a managed class and forwards each call through
 * liblogicalaccess_readerPINVOKE. After every native call it checks for an exception the native
 * side left pending and rethrows it in managed code. A HandleRef points at the native object, and
 * an ownership flag decides whether Dispose deletes it. Calls also run the other way: the public
 * constructor registers a delegate with the native object for each virtual method a managed
 * subclass overrides, so native code that calls that method reaches the override. Each overridable
 * wrapper uses reflection to find such an override and, if one exists, calls the native "Explicit"
 * entry so control does not loop back into managed code.
 */
using System;
using System.Runtime.InteropServices;

namespace LibLogicalAccess.Reader {

/// <summary>
/// Derives from ISO7816ReaderUnit. The base class keeps its own handle to the same native object,
/// taken after an upcast, so the two levels release their handles separately in Dispose.
/// </summary>
public class PCSCReaderUnit : ISO7816ReaderUnit {
  /// <summary>
  /// Handle to the native PCSCReaderUnit. The HandleRef keeps this wrapper reachable while a native
  /// call that receives it is running. Dispose replaces it with a zero handle, and from then on
  /// every native call in this class gets a null pointer.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for deleting the native object. Dispose clears it before
  /// deleting, so a second Dispose, or the finalizer after a manual Dispose, cannot delete the
  /// object twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// Wraps an existing native pointer. The base class receives the pointer as converted by
  /// PCSCReaderUnit_SWIGSmartPtrUpcast and is always marked as owner, while this class records the
  /// caller's cMemoryOwn. Directors are not connected here, so a wrapper built only through this
  /// constructor (for example by createPCSCReaderUnit or getProxyReaderUnit) never routes native
  /// virtual calls to managed overrides.
  /// </summary>
  internal PCSCReaderUnit(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.PCSCReaderUnit_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper, so callers such as makeProxy can pass an absent
  /// reader unit to native code without a null check of their own.
  /// </summary>
  internal static HandleRef getCPtr(PCSCReaderUnit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer calls the same Dispose, so an owned native object that was never disposed
  /// explicitly is still deleted when the garbage collector reclaims the wrapper.
  /// </summary>
  ~PCSCReaderUnit() {
    Dispose();
  }

  /// <summary>
  /// Locking on this serializes an explicit Dispose with a concurrent one or with the finalizer.
  /// The steps run in a fixed order: delete the derived native object if owned, clear the handle,
  /// suppress finalization, then let base.Dispose release the base handle. A repeated call finds
  /// the zero handle and skips deletion, but it still reaches base.Dispose.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // Only an owning wrapper deletes. A wrapper made with cMemoryOwn false just drops its
        // handle and leaves the native object alive for whoever owns it.
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_PCSCReaderUnit(swigCPtr);
        }
        // The handle is zeroed even when this wrapper does not own the object, so a disposed
        // wrapper never passes a stale pointer to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Once Dispose has run, the finalizer has nothing left to do. Suppressing it keeps the
      // object off the finalization queue.
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Creates a new native reader unit for the given name, owned by this wrapper (ownership flag
  /// true). The pending-exception check runs before SwigDirectorConnect, so a failed native
  /// construction throws before any callbacks are registered.
  /// </summary>
  public PCSCReaderUnit(string name) : this(liblogicalaccess_readerPINVOKE.new_PCSCReaderUnit(name), true) {
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    // Registers delegates for the methods the managed subclass overrides. It must run after the
    // native object exists, because it passes swigCPtr to the native side.
    SwigDirectorConnect();
  }

  /// <summary>
  /// When a subclass declares its own getName(), this body runs only through base.getName() in that
  /// override. In that case it calls the Explicit entry, which runs the native implementation
  /// directly. The plain entry would dispatch virtually, reach the registered delegate and re-enter
  /// the override. With no override, the plain virtual entry is used.
  /// </summary>
  public override string getName() {
    string ret = (SwigDerivedClassHasMethod("getName", swigMethodTypes22) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getNameSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getName(swigCPtr));
    // Native errors are recorded instead of being thrown across the interop boundary. This check
    // turns a recorded error into a managed exception before the result is returned. Every native
    // call below follows it the same way.
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// setName is not virtual here, so there is no override check and the plain native entry is
  /// always called.
  /// </summary>
  public void setName(string name) {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setName(swigCPtr, name);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same override-or-plain choice as getName. The lookup uses swigMethodTypes23, the empty
  /// parameter list, so only a parameterless getConnectedName in a subclass counts.
  /// </summary>
  public override string getConnectedName() {
    string ret = (SwigDerivedClassHasMethod("getConnectedName", swigMethodTypes23) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getConnectedNameSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getConnectedName(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native side returns an int that is cast to PCSCReaderUnitType. A C# enum cast accepts any
  /// int, so a value outside the named members comes back without error.
  /// </summary>
  public virtual PCSCReaderUnitType getPCSCType() {
    PCSCReaderUnitType ret = (PCSCReaderUnitType)(SwigDerivedClassHasMethod("getPCSCType", swigMethodTypes50) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getPCSCTypeSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getPCSCType(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The cardType string goes to native code unchanged. The choice of entry depends on a subclass
  /// declaring setCardType(string), per swigMethodTypes11.
  /// </summary>
  public override void setCardType(string cardType) {
    if (SwigDerivedClassHasMethod("setCardType", swigMethodTypes11)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setCardTypeSwigExplicitPCSCReaderUnit(swigCPtr, cardType); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setCardType(swigCPtr, cardType);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// swigMethodTypes7, holding only uint, matches this overload alone. An override of
  /// waitInsertion(ByteVector, uint) in a subclass therefore does not switch this method to the
  /// Explicit entry. maxwait is passed through unchanged.
  /// </summary>
  public override bool waitInsertion(uint maxwait) {
    bool ret = (SwigDerivedClassHasMethod("waitInsertion", swigMethodTypes7) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_waitInsertionSwigExplicitPCSCReaderUnit(swigCPtr, maxwait) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_waitInsertion(swigCPtr, maxwait));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Mirrors waitInsertion for removal: maxwait goes through unchanged, and the bool result comes
  /// straight from the chosen native entry.
  /// </summary>
  public override bool waitRemoval(uint maxwait) {
    bool ret = (SwigDerivedClassHasMethod("waitRemoval", swigMethodTypes9) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_waitRemovalSwigExplicitPCSCReaderUnit(swigCPtr, maxwait) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_waitRemoval(swigCPtr, maxwait));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The parameterless connect uses the __SWIG_0 entries and swigMethodTypes18, the empty list.
  /// Example: a subclass that overrides only connect(PCSCShareMode) makes the empty-signature
  /// lookup resolve to PCSCReaderUnit.connect(), which is not declared in a subclass, so this
  /// method takes the plain entry.
  /// </summary>
  public override bool connect() {
    bool ret = (SwigDerivedClassHasMethod("connect", swigMethodTypes18) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_connectSwigExplicitPCSCReaderUnit__SWIG_0(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_connect__SWIG_0(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The share mode enum crosses the boundary as an int. This overload uses the __SWIG_1 entries
  /// and its own lookup, swigMethodTypes51, so overriding it is detected independently of
  /// connect().
  /// </summary>
  public virtual bool connect(PCSCShareMode share_mode) {
    bool ret = (SwigDerivedClassHasMethod("connect", swigMethodTypes51) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_connectSwigExplicitPCSCReaderUnit__SWIG_1(swigCPtr, (int)share_mode) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_connect__SWIG_1(swigCPtr, (int)share_mode));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// disconnect returns nothing. Errors surface only through the pending-exception check that
  /// follows the call.
  /// </summary>
  public override void disconnect() {
    if (SwigDerivedClassHasMethod("disconnect", swigMethodTypes19)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_disconnectSwigExplicitPCSCReaderUnit(swigCPtr); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_disconnect(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native connection state as reported by whichever entry the override check selects.
  /// </summary>
  public override bool isConnected() {
    bool ret = (SwigDerivedClassHasMethod("isConnected", swigMethodTypes10) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_isConnectedSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_isConnected(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// connectToReader and disconnectFromReader follow the same dispatch pattern, using lookup slots
  /// 20 and 21.
  /// </summary>
  public override bool connectToReader() {
    bool ret = (SwigDerivedClassHasMethod("connectToReader", swigMethodTypes20) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_connectToReaderSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_connectToReader(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Calls the Explicit entry when a subclass declares disconnectFromReader() (slot 21), otherwise
  /// the plain entry, then checks for a pending error.
  /// </summary>
  public override void disconnectFromReader() {
    if (SwigDerivedClassHasMethod("disconnectFromReader", swigMethodTypes21)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_disconnectFromReaderSwigExplicitPCSCReaderUnit(swigCPtr); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_disconnectFromReader(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Not overridable, so there is no reflection check. The native pointer is returned as a bare
  /// IntPtr rather than wrapped, so nothing on the managed side tracks or releases it.
  /// </summary>
  public IntPtr getHandle() {
    IntPtr ret = liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getHandle(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native value as a raw uint, with no enum conversion.
  /// </summary>
  public uint getActiveProtocol() {
    uint ret = liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getActiveProtocol(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The int from native code is cast to PCSCShareMode, so the same enum-cast rule as getPCSCType
  /// applies.
  /// </summary>
  public PCSCShareMode getShareMode() {
    PCSCShareMode ret = (PCSCShareMode)liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getShareMode(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned pointer is wrapped by the core library's createChip factory with ownership false.
  /// The pending-exception check comes after the wrapping, so an error recorded by the native call
  /// is thrown only once the wrapper already exists.
  /// </summary>
  public override Chip createChip(string type) {
    IntPtr cPtr = (SwigDerivedClassHasMethod("createChip", swigMethodTypes12) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_createChipSwigExplicitPCSCReaderUnit(swigCPtr, type) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_createChip(swigCPtr, type));
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same wrapping as createChip: the core factory builds the Chip wrapper with ownership false.
  /// </summary>
  public override Chip getSingleChip() {
    IntPtr cPtr = (SwigDerivedClassHasMethod("getSingleChip", swigMethodTypes15) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getSingleChipSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getSingleChip(swigCPtr));
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned vector is wrapped with ownership true, so disposing the ChipVector releases its
  /// native storage.
  /// </summary>
  public override ChipVector getChipList() {
    ChipVector ret = new ChipVector((SwigDerivedClassHasMethod("getChipList", swigMethodTypes16) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getChipListSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getChipList(swigCPtr)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wrapped with ownership true, like getChipList. Compare getATR below, which does not own its
  /// vector.
  /// </summary>
  public virtual ByteVector getCardSerialNumber() {
    ByteVector ret = new ByteVector((SwigDerivedClassHasMethod("getCardSerialNumber", swigMethodTypes52) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getCardSerialNumberSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getCardSerialNumber(swigCPtr)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the reader serial number as a string, choosing the entry through lookup slot 30.
  /// </summary>
  public override string getReaderSerialNumber() {
    string ret = (SwigDerivedClassHasMethod("getReaderSerialNumber", swigMethodTypes30) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getReaderSerialNumberSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getReaderSerialNumber(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wrapped with ownership false: disposing this ByteVector never deletes the native bytes it
  /// points to. This differs from getCardSerialNumber, whose vector is owned.
  /// </summary>
  public ByteVector getATR() {
    ByteVector ret = new ByteVector(liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getATR(swigCPtr), false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer becomes null rather than a wrapper around a null handle. A non-zero pointer
  /// gets a wrapper with ownership true.
  /// </summary>
  public virtual PCSCReaderCardAdapter getDefaultPCSCReaderCardAdapter() {
    IntPtr cPtr = (SwigDerivedClassHasMethod("getDefaultPCSCReaderCardAdapter", swigMethodTypes53) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getDefaultPCSCReaderCardAdapterSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getDefaultPCSCReaderCardAdapter(swigCPtr));
    PCSCReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new PCSCReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The adapter type string is passed through as given. A zero result maps to null, and a non-zero
  /// one to an owning ReaderCardAdapter wrapper.
  /// </summary>
  public virtual ReaderCardAdapter getReaderCardAdapter(string type) {
    IntPtr cPtr = (SwigDerivedClassHasMethod("getReaderCardAdapter", swigMethodTypes54) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getReaderCardAdapterSwigExplicitPCSCReaderUnit(swigCPtr, type) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getReaderCardAdapter(swigCPtr, type));
    ReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new ReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a raw native node pointer, not a wrapper, and passes it on unchanged. This overload
  /// differs from the parameterless serialize() that director slot 0 handles.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Counterpart of serialize(IntPtr): the raw node pointer is handed to native code unchanged.
  /// </summary>
  public void unSerialize(IntPtr node) {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_unSerialize(swigCPtr, node);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result is wrapped by the core library's createReaderUnitConfiguration factory with
  /// ownership false, so this wrapper does not delete the configuration.
  /// </summary>
  public override ReaderUnitConfiguration getConfiguration() {
    IntPtr cPtr = (SwigDerivedClassHasMethod("getConfiguration", swigMethodTypes24) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getConfigurationSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getConfiguration(swigCPtr));
    ReaderUnitConfiguration ret = liblogicalaccess_corePINVOKE.createReaderUnitConfiguration(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The wrapper is turned into its native handle before the call, and the same handle goes to
  /// whichever entry the slot-25 check selects.
  /// </summary>
  public override void setConfiguration(ReaderUnitConfiguration config) {
    if (SwigDerivedClassHasMethod("setConfiguration", swigMethodTypes25)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setConfigurationSwigExplicitPCSCReaderUnit(swigCPtr, ReaderUnitConfiguration.getCPtr(config)); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setConfiguration(swigCPtr, ReaderUnitConfiguration.getCPtr(config));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both arguments are reduced to native handles. The override lookup uses the pair in
  /// swigMethodTypes55, ReaderMemoryKeyStorage followed by ByteVector.
  /// </summary>
  public virtual void changeReaderKey(ReaderMemoryKeyStorage keystorage, ByteVector key) {
    if (SwigDerivedClassHasMethod("changeReaderKey", swigMethodTypes55)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_changeReaderKeySwigExplicitPCSCReaderUnit(swigCPtr, ReaderMemoryKeyStorage.getCPtr(keystorage), ByteVector.getCPtr(key)); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_changeReaderKey(swigCPtr, ReaderMemoryKeyStorage.getCPtr(keystorage), ByteVector.getCPtr(key));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Non-virtual accessor. A zero pointer gives null, and any other pointer gives an owning
  /// PCSCReaderUnitConfiguration wrapper.
  /// </summary>
  public PCSCReaderUnitConfiguration getPCSCConfiguration() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getPCSCConfiguration(swigCPtr);
    PCSCReaderUnitConfiguration ret = (cPtr == IntPtr.Zero) ? null : new PCSCReaderUnitConfiguration(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same null-or-owning-wrapper rule as getPCSCConfiguration.
  /// </summary>
  public PCSCReaderProvider getPCSCReaderProvider() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getPCSCReaderProvider(swigCPtr);
    PCSCReaderProvider ret = (cPtr == IntPtr.Zero) ? null : new PCSCReaderProvider(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static factory: the name goes to native code, and a zero pointer returns null. Otherwise the
  /// internal constructor builds an owning wrapper, which has no directors connected, so managed
  /// overrides are not involved.
  /// </summary>
  public static PCSCReaderUnit createPCSCReaderUnit(string readerName) {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.PCSCReaderUnit_createPCSCReaderUnit(readerName);
    PCSCReaderUnit ret = (cPtr == IntPtr.Zero) ? null : new PCSCReaderUnit(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Passes this unit, another reader unit and a configuration as native handles.
  /// PCSCReaderUnit.getCPtr turns a null readerUnit into a zero handle.
  /// </summary>
  public void makeProxy(PCSCReaderUnit readerUnit, PCSCReaderUnitConfiguration readerUnitConfig) {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_makeProxy(swigCPtr, PCSCReaderUnit.getCPtr(readerUnit), PCSCReaderUnitConfiguration.getCPtr(readerUnitConfig));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// cardConnected uses lookup slot 56 and the same Explicit-or-plain choice as the other void
  /// methods.
  /// </summary>
  public virtual void cardConnected() {
    if (SwigDerivedClassHasMethod("cardConnected", swigMethodTypes56)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_cardConnectedSwigExplicitPCSCReaderUnit(swigCPtr); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_cardConnected(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each call builds a fresh owning wrapper through the internal constructor, with no directors
  /// connected. A zero pointer yields null.
  /// </summary>
  public PCSCReaderUnit getProxyReaderUnit() {
    IntPtr cPtr = liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getProxyReaderUnit(swigCPtr);
    PCSCReaderUnit ret = (cPtr == IntPtr.Zero) ? null : new PCSCReaderUnit(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The technology bitset is passed as a plain uint, with no validation on the managed side.
  /// </summary>
  public override void setCardTechnologies(uint bitset) {
    if (SwigDerivedClassHasMethod("setCardTechnologies", swigMethodTypes35)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setCardTechnologiesSwigExplicitPCSCReaderUnit(swigCPtr, bitset); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setCardTechnologies(swigCPtr, bitset);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the bitset exactly as the native entry reports it.
  /// </summary>
  public override uint getCardTechnologies() {
    uint ret = (SwigDerivedClassHasMethod("getCardTechnologies", swigMethodTypes36) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getCardTechnologiesSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getCardTechnologies(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A zero pointer becomes null. Otherwise the LCDDisplay wrapper takes ownership (true).
  /// </summary>
  public override LCDDisplay getLCDDisplay() {
    IntPtr cPtr = (SwigDerivedClassHasMethod("getLCDDisplay", swigMethodTypes31) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getLCDDisplaySwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getLCDDisplay(swigCPtr));
    LCDDisplay ret = (cPtr == IntPtr.Zero) ? null : new LCDDisplay(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The display wrapper is converted with LCDDisplay.getCPtr before either native entry is called.
  /// </summary>
  public override void setLCDDisplay(LCDDisplay d) {
    if (SwigDerivedClassHasMethod("setLCDDisplay", swigMethodTypes32)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setLCDDisplaySwigExplicitPCSCReaderUnit(swigCPtr, LCDDisplay.getCPtr(d)); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setLCDDisplay(swigCPtr, LCDDisplay.getCPtr(d));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same null-or-owning-wrapper rule as getLCDDisplay, for the LED/buzzer display.
  /// </summary>
  public override LEDBuzzerDisplay getLEDBuzzerDisplay() {
    IntPtr cPtr = (SwigDerivedClassHasMethod("getLEDBuzzerDisplay", swigMethodTypes33) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getLEDBuzzerDisplaySwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getLEDBuzzerDisplay(swigCPtr));
    LEDBuzzerDisplay ret = (cPtr == IntPtr.Zero) ? null : new LEDBuzzerDisplay(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Converts the LED/buzzer wrapper to its handle, then dispatches by the slot-34 check.
  /// </summary>
  public override void setLEDBuzzerDisplay(LEDBuzzerDisplay lbd) {
    if (SwigDerivedClassHasMethod("setLEDBuzzerDisplay", swigMethodTypes34)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setLEDBuzzerDisplaySwigExplicitPCSCReaderUnit(swigCPtr, LEDBuzzerDisplay.getCPtr(lbd)); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setLEDBuzzerDisplay(swigCPtr, LEDBuzzerDisplay.getCPtr(lbd));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The enum goes to native code as an int. The result is wrapped by the core library's
  /// createReaderService factory with ownership false.
  /// </summary>
  public override ReaderService getService(ReaderServiceType type) {
    IntPtr cPtr = (SwigDerivedClassHasMethod("getService", swigMethodTypes38) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getServiceSwigExplicitPCSCReaderUnit(swigCPtr, (int)type) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getService(swigCPtr, (int)type));
    ReaderService ret = liblogicalaccess_corePINVOKE.createReaderService(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-virtual. The pair of endTransaction overloads below differ only in whether a dwDisposition
  /// value is sent: __SWIG_0 takes the uint, and __SWIG_1 takes nothing.
  /// </summary>
  public void beginTransaction() {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_beginTransaction(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes dwDisposition unchanged to the __SWIG_0 native entry.
  /// </summary>
  public void endTransaction(uint dwDisposition) {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_endTransaction__SWIG_0(swigCPtr, dwDisposition);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Parameterless form, mapped to the __SWIG_1 native entry.
  /// </summary>
  public void endTransaction() {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_endTransaction__SWIG_1(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// reset mirrors endTransaction: this form passes the int action to __SWIG_0, and the
  /// parameterless form calls __SWIG_1.
  /// </summary>
  public void reset(int action) {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_reset__SWIG_0(swigCPtr, action);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Parameterless reset, mapped to the __SWIG_1 native entry.
  /// </summary>
  public void reset() {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_reset__SWIG_1(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Protected, so it is reachable only from subclasses. A zero pointer yields null, and any other
  /// pointer yields an owning ResultChecker wrapper.
  /// </summary>
  protected virtual ResultChecker createDefaultResultChecker() {
    IntPtr cPtr = (SwigDerivedClassHasMethod("createDefaultResultChecker", swigMethodTypes39) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_createDefaultResultCheckerSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_createDefaultResultChecker(swigCPtr));
    ResultChecker ret = (cPtr == IntPtr.Zero) ? null : new ResultChecker(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same null-or-owning rule for the CardProbe the native side creates.
  /// </summary>
  protected virtual CardProbe createCardProbe() {
    IntPtr cPtr = (SwigDerivedClassHasMethod("createCardProbe", swigMethodTypes40) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_createCardProbeSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_createCardProbe(swigCPtr));
    CardProbe ret = (cPtr == IntPtr.Zero) ? null : new CardProbe(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Protected accessor. A non-zero pointer is wrapped as an owning SAMChip.
  /// </summary>
  protected virtual SAMChip getSAMChip() {
    IntPtr cPtr = (SwigDerivedClassHasMethod("getSAMChip", swigMethodTypes46) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getSAMChipSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getSAMChip(swigCPtr));
    SAMChip ret = (cPtr == IntPtr.Zero) ? null : new SAMChip(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Converts the SAMChip wrapper to a native handle before dispatching by the slot-47 check.
  /// </summary>
  protected virtual void setSAMChip(SAMChip t) {
    if (SwigDerivedClassHasMethod("setSAMChip", swigMethodTypes47)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setSAMChipSwigExplicitPCSCReaderUnit(swigCPtr, SAMChip.getCPtr(t)); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setSAMChip(swigCPtr, SAMChip.getCPtr(t));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The result is always wrapped as the base type ISO7816ReaderUnit, with ownership true, whatever
  /// concrete native type lies behind the pointer.
  /// </summary>
  protected virtual ISO7816ReaderUnit getSAMReaderUnit() {
    IntPtr cPtr = (SwigDerivedClassHasMethod("getSAMReaderUnit", swigMethodTypes48) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getSAMReaderUnitSwigExplicitPCSCReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_getSAMReaderUnit(swigCPtr));
    ISO7816ReaderUnit ret = (cPtr == IntPtr.Zero) ? null : new ISO7816ReaderUnit(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Converts through ISO7816ReaderUnit.getCPtr, then dispatches by the slot-49 check.
  /// </summary>
  protected virtual void setSAMReaderUnit(ISO7816ReaderUnit t) {
    if (SwigDerivedClassHasMethod("setSAMReaderUnit", swigMethodTypes49)) liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setSAMReaderUnitSwigExplicitPCSCReaderUnit(swigCPtr, ISO7816ReaderUnit.getCPtr(t)); else liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setSAMReaderUnit(swigCPtr, ISO7816ReaderUnit.getCPtr(t));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the card type, maxwait and the elapsed counter's handle to native code. The lookup
  /// matches string, uint and ElapsedTimeCounter in that order.
  /// </summary>
  protected virtual bool process_insertion(string cardType, uint maxwait, ElapsedTimeCounter elapsed) {
    bool ret = (SwigDerivedClassHasMethod("process_insertion", swigMethodTypes57) ? liblogicalaccess_readerPINVOKE.PCSCReaderUnit_process_insertionSwigExplicitPCSCReaderUnit(swigCPtr, cardType, maxwait, ElapsedTimeCounter.getCPtr(elapsed)) : liblogicalaccess_readerPINVOKE.PCSCReaderUnit_process_insertion(swigCPtr, cardType, maxwait, ElapsedTimeCounter.getCPtr(elapsed)));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-virtual. The share mode is sent as an int, and teardown_pcsc_connection below takes no
  /// arguments.
  /// </summary>
  public void setup_pcsc_connection(PCSCShareMode share_mode) {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_setup_pcsc_connection(swigCPtr, (int)share_mode);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes no arguments and uses the plain native entry only, since the method is not virtual.
  /// </summary>
  public void teardown_pcsc_connection() {
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_teardown_pcsc_connection(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Fills one delegate per overridden method. Slots for methods the subclass does not declare stay
  /// null. The fields keep each delegate referenced for the wrapper's lifetime; a delegate passed
  /// to native code as a function pointer must stay reachable, or the garbage collector could
  /// reclaim it while the pointer is still held. Slot order matches the delegate types and
  /// PCSCReaderUnit_director_connect's parameters.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("serialize", swigMethodTypes0))
      swigDelegate0 = new SwigDelegatePCSCReaderUnit_0(SwigDirectorserialize__SWIG_0_0);
    if (SwigDerivedClassHasMethod("serializeWithHeaders", swigMethodTypes1))
      swigDelegate1 = new SwigDelegatePCSCReaderUnit_1(SwigDirectorserializeWithHeaders);
    if (SwigDerivedClassHasMethod("serializeToFile", swigMethodTypes2))
      swigDelegate2 = new SwigDelegatePCSCReaderUnit_2(SwigDirectorserializeToFile);
    if (SwigDerivedClassHasMethod("unSerialize", swigMethodTypes3))
      swigDelegate3 = new SwigDelegatePCSCReaderUnit_3(SwigDirectorunSerialize__SWIG_0_0);
    if (SwigDerivedClassHasMethod("unSerializeFromFile", swigMethodTypes4))
      swigDelegate4 = new SwigDelegatePCSCReaderUnit_4(SwigDirectorunSerializeFromFile);
    if (SwigDerivedClassHasMethod("getDefaultXmlNodeName", swigMethodTypes5))
      swigDelegate5 = new SwigDelegatePCSCReaderUnit_5(SwigDirectorgetDefaultXmlNodeName);
    if (SwigDerivedClassHasMethod("getPingCommand", swigMethodTypes6))
      swigDelegate6 = new SwigDelegatePCSCReaderUnit_6(SwigDirectorgetPingCommand);
    // Slots 7 and 8 share the name waitInsertion and are told apart only by their parameter lists,
    // {uint} and {ByteVector, uint}.
    if (SwigDerivedClassHasMethod("waitInsertion", swigMethodTypes7))
      swigDelegate7 = new SwigDelegatePCSCReaderUnit_7(SwigDirectorwaitInsertion);
    if (SwigDerivedClassHasMethod("waitInsertion", swigMethodTypes8))
      swigDelegate8 = new SwigDelegatePCSCReaderUnit_8(SwigDirectorwaitInsertion__SWIG_1);
    if (SwigDerivedClassHasMethod("waitRemoval", swigMethodTypes9))
      swigDelegate9 = new SwigDelegatePCSCReaderUnit_9(SwigDirectorwaitRemoval);
    if (SwigDerivedClassHasMethod("isConnected", swigMethodTypes10))
      swigDelegate10 = new SwigDelegatePCSCReaderUnit_10(SwigDirectorisConnected);
    if (SwigDerivedClassHasMethod("setCardType", swigMethodTypes11))
      swigDelegate11 = new SwigDelegatePCSCReaderUnit_11(SwigDirectorsetCardType);
    // Slots 12 and 13 both cover createChip: {string} versus {string, ByteVector}.
    if (SwigDerivedClassHasMethod("createChip", swigMethodTypes12))
      swigDelegate12 = new SwigDelegatePCSCReaderUnit_12(SwigDirectorcreateChip);
    if (SwigDerivedClassHasMethod("createChip", swigMethodTypes13))
      swigDelegate13 = new SwigDelegatePCSCReaderUnit_13(SwigDirectorcreateChip__SWIG_1);
    // getNumber appears twice, at slot 14 with {Chip} and at slot 17 with {Chip,
    // CardsFormatComposite}.
    if (SwigDerivedClassHasMethod("getNumber", swigMethodTypes14))
      swigDelegate14 = new SwigDelegatePCSCReaderUnit_14(SwigDirectorgetNumber__SWIG_0);
    if (SwigDerivedClassHasMethod("getSingleChip", swigMethodTypes15))
      swigDelegate15 = new SwigDelegatePCSCReaderUnit_15(SwigDirectorgetSingleChip);
    if (SwigDerivedClassHasMethod("getChipList", swigMethodTypes16))
      swigDelegate16 = new SwigDelegatePCSCReaderUnit_16(SwigDirectorgetChipList);
    if (SwigDerivedClassHasMethod("getNumber", swigMethodTypes17))
      swigDelegate17 = new SwigDelegatePCSCReaderUnit_17(SwigDirectorgetNumber__SWIG_1);
    // connect() is slot 18 and connect(PCSCShareMode) is slot 51. Each is registered only if that
    // exact overload is overridden.
    if (SwigDerivedClassHasMethod("connect", swigMethodTypes18))
      swigDelegate18 = new SwigDelegatePCSCReaderUnit_18(SwigDirectorconnect__SWIG_0);
    if (SwigDerivedClassHasMethod("disconnect", swigMethodTypes19))
      swigDelegate19 = new SwigDelegatePCSCReaderUnit_19(SwigDirectordisconnect);
    if (SwigDerivedClassHasMethod("connectToReader", swigMethodTypes20))
      swigDelegate20 = new SwigDelegatePCSCReaderUnit_20(SwigDirectorconnectToReader);
    if (SwigDerivedClassHasMethod("disconnectFromReader", swigMethodTypes21))
      swigDelegate21 = new SwigDelegatePCSCReaderUnit_21(SwigDirectordisconnectFromReader);
    if (SwigDerivedClassHasMethod("getName", swigMethodTypes22))
      swigDelegate22 = new SwigDelegatePCSCReaderUnit_22(SwigDirectorgetName);
    if (SwigDerivedClassHasMethod("getConnectedName", swigMethodTypes23))
      swigDelegate23 = new SwigDelegatePCSCReaderUnit_23(SwigDirectorgetConnectedName);
    if (SwigDerivedClassHasMethod("getConfiguration", swigMethodTypes24))
      swigDelegate24 = new SwigDelegatePCSCReaderUnit_24(SwigDirectorgetConfiguration);
    if (SwigDerivedClassHasMethod("setConfiguration", swigMethodTypes25))
      swigDelegate25 = new SwigDelegatePCSCReaderUnit_25(SwigDirectorsetConfiguration);
    if (SwigDerivedClassHasMethod("getDefaultReaderCardAdapter", swigMethodTypes26))
      swigDelegate26 = new SwigDelegatePCSCReaderUnit_26(SwigDirectorgetDefaultReaderCardAdapter);
    if (SwigDerivedClassHasMethod("setDefaultReaderCardAdapter", swigMethodTypes27))
      swigDelegate27 = new SwigDelegatePCSCReaderUnit_27(SwigDirectorsetDefaultReaderCardAdapter);
    if (SwigDerivedClassHasMethod("getDataTransport", swigMethodTypes28))
      swigDelegate28 = new SwigDelegatePCSCReaderUnit_28(SwigDirectorgetDataTransport);
    if (SwigDerivedClassHasMethod("setDataTransport", swigMethodTypes29))
      swigDelegate29 = new SwigDelegatePCSCReaderUnit_29(SwigDirectorsetDataTransport);
    if (SwigDerivedClassHasMethod("getReaderSerialNumber", swigMethodTypes30))
      swigDelegate30 = new SwigDelegatePCSCReaderUnit_30(SwigDirectorgetReaderSerialNumber);
    if (SwigDerivedClassHasMethod("getLCDDisplay", swigMethodTypes31))
      swigDelegate31 = new SwigDelegatePCSCReaderUnit_31(SwigDirectorgetLCDDisplay);
    if (SwigDerivedClassHasMethod("setLCDDisplay", swigMethodTypes32))
      swigDelegate32 = new SwigDelegatePCSCReaderUnit_32(SwigDirectorsetLCDDisplay);
    if (SwigDerivedClassHasMethod("getLEDBuzzerDisplay", swigMethodTypes33))
      swigDelegate33 = new SwigDelegatePCSCReaderUnit_33(SwigDirectorgetLEDBuzzerDisplay);
    if (SwigDerivedClassHasMethod("setLEDBuzzerDisplay", swigMethodTypes34))
      swigDelegate34 = new SwigDelegatePCSCReaderUnit_34(SwigDirectorsetLEDBuzzerDisplay);
    if (SwigDerivedClassHasMethod("setCardTechnologies", swigMethodTypes35))
      swigDelegate35 = new SwigDelegatePCSCReaderUnit_35(SwigDirectorsetCardTechnologies);
    if (SwigDerivedClassHasMethod("getCardTechnologies", swigMethodTypes36))
      swigDelegate36 = new SwigDelegatePCSCReaderUnit_36(SwigDirectorgetCardTechnologies);
    if (SwigDerivedClassHasMethod("getPossibleCardTechnologies", swigMethodTypes37))
      swigDelegate37 = new SwigDelegatePCSCReaderUnit_37(SwigDirectorgetPossibleCardTechnologies);
    if (SwigDerivedClassHasMethod("getService", swigMethodTypes38))
      swigDelegate38 = new SwigDelegatePCSCReaderUnit_38(SwigDirectorgetService);
    if (SwigDerivedClassHasMethod("createDefaultResultChecker", swigMethodTypes39))
      swigDelegate39 = new SwigDelegatePCSCReaderUnit_39(SwigDirectorcreateDefaultResultChecker);
    if (SwigDerivedClassHasMethod("createCardProbe", swigMethodTypes40))
      swigDelegate40 = new SwigDelegatePCSCReaderUnit_40(SwigDirectorcreateCardProbe);
    if (SwigDerivedClassHasMethod("connectToSAM", swigMethodTypes41))
      swigDelegate41 = new SwigDelegatePCSCReaderUnit_41(SwigDirectorconnectToSAM);
    if (SwigDerivedClassHasMethod("disconnectFromSAM", swigMethodTypes42))
      swigDelegate42 = new SwigDelegatePCSCReaderUnit_42(SwigDirectordisconnectFromSAM);
    if (SwigDerivedClassHasMethod("reloadReaderConfiguration", swigMethodTypes43))
      swigDelegate43 = new SwigDelegatePCSCReaderUnit_43(SwigDirectorreloadReaderConfiguration);
    if (SwigDerivedClassHasMethod("setContext", swigMethodTypes44))
      swigDelegate44 = new SwigDelegatePCSCReaderUnit_44(SwigDirectorsetContext);
    if (SwigDerivedClassHasMethod("getContext", swigMethodTypes45))
      swigDelegate45 = new SwigDelegatePCSCReaderUnit_45(SwigDirectorgetContext);
    if (SwigDerivedClassHasMethod("getSAMChip", swigMethodTypes46))
      swigDelegate46 = new SwigDelegatePCSCReaderUnit_46(SwigDirectorgetSAMChip);
    if (SwigDerivedClassHasMethod("setSAMChip", swigMethodTypes47))
      swigDelegate47 = new SwigDelegatePCSCReaderUnit_47(SwigDirectorsetSAMChip);
    if (SwigDerivedClassHasMethod("getSAMReaderUnit", swigMethodTypes48))
      swigDelegate48 = new SwigDelegatePCSCReaderUnit_48(SwigDirectorgetSAMReaderUnit);
    if (SwigDerivedClassHasMethod("setSAMReaderUnit", swigMethodTypes49))
      swigDelegate49 = new SwigDelegatePCSCReaderUnit_49(SwigDirectorsetSAMReaderUnit);
    if (SwigDerivedClassHasMethod("getPCSCType", swigMethodTypes50))
      swigDelegate50 = new SwigDelegatePCSCReaderUnit_50(SwigDirectorgetPCSCType);
    if (SwigDerivedClassHasMethod("connect", swigMethodTypes51))
      swigDelegate51 = new SwigDelegatePCSCReaderUnit_51(SwigDirectorconnect__SWIG_1);
    if (SwigDerivedClassHasMethod("getCardSerialNumber", swigMethodTypes52))
      swigDelegate52 = new SwigDelegatePCSCReaderUnit_52(SwigDirectorgetCardSerialNumber);
    if (SwigDerivedClassHasMethod("getDefaultPCSCReaderCardAdapter", swigMethodTypes53))
      swigDelegate53 = new SwigDelegatePCSCReaderUnit_53(SwigDirectorgetDefaultPCSCReaderCardAdapter);
    if (SwigDerivedClassHasMethod("getReaderCardAdapter", swigMethodTypes54))
      swigDelegate54 = new SwigDelegatePCSCReaderUnit_54(SwigDirectorgetReaderCardAdapter);
    if (SwigDerivedClassHasMethod("changeReaderKey", swigMethodTypes55))
      swigDelegate55 = new SwigDelegatePCSCReaderUnit_55(SwigDirectorchangeReaderKey);
    if (SwigDerivedClassHasMethod("cardConnected", swigMethodTypes56))
      swigDelegate56 = new SwigDelegatePCSCReaderUnit_56(SwigDirectorcardConnected);
    if (SwigDerivedClassHasMethod("process_insertion", swigMethodTypes57))
      swigDelegate57 = new SwigDelegatePCSCReaderUnit_57(SwigDirectorprocess_insertion);
    // Hands all 58 delegate fields to native code in slot order, including the null ones, as a
    // single call on this object's handle.
    liblogicalaccess_readerPINVOKE.PCSCReaderUnit_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9, swigDelegate10, swigDelegate11, swigDelegate12, swigDelegate13, swigDelegate14, swigDelegate15, swigDelegate16, swigDelegate17, swigDelegate18, swigDelegate19, swigDelegate20, swigDelegate21, swigDelegate22, swigDelegate23, swigDelegate24, swigDelegate25, swigDelegate26, swigDelegate27, swigDelegate28, swigDelegate29, swigDelegate30, swigDelegate31, swigDelegate32, swigDelegate33, swigDelegate34, swigDelegate35, swigDelegate36, swigDelegate37, swigDelegate38, swigDelegate39, swigDelegate40, swigDelegate41, swigDelegate42, swigDelegate43, swigDelegate44, swigDelegate45, swigDelegate46, swigDelegate47, swigDelegate48, swigDelegate49, swigDelegate50, swigDelegate51, swigDelegate52, swigDelegate53, swigDelegate54, swigDelegate55, swigDelegate56, swigDelegate57);
  }

  /// <summary>
  /// Looks up a public or non-public instance method on the runtime type, matching name and exact
  /// parameter types. It reports true only when the declaring type is a strict subclass of
  /// PCSCReaderUnit. Example: class MyUnit : PCSCReaderUnit declaring getName() gives DeclaringType
  /// MyUnit, so the result is true. A plain PCSCReaderUnit gives false, because IsSubclassOf
  /// excludes the type itself.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(PCSCReaderUnit));
    return hasDerivedMethod;
  }

  /// <summary>
  /// The SwigDirector methods below are what native code calls. Each one turns native pointers into
  /// wrappers, calls the virtual managed method, which runs the subclass override, and turns any
  /// object result back into a raw handle.
  /// </summary>
  private string SwigDirectorserialize__SWIG_0_0() {
    return serialize();
  }

  private string SwigDirectorserializeWithHeaders() {
    return serializeWithHeaders();
  }

  private void SwigDirectorserializeToFile(string filename) {
    serializeToFile(filename);
  }

  private void SwigDirectorunSerialize__SWIG_0_0(string xmlstring, string rootNode) {
    unSerialize(xmlstring, rootNode);
  }

  private void SwigDirectorunSerializeFromFile(string filename) {
    unSerializeFromFile(filename);
  }

  private string SwigDirectorgetDefaultXmlNodeName() {
    return getDefaultXmlNodeName();
  }

  /// <summary>
  /// The returned IntPtr is the handle held by the managed ByteVector result, so the native side
  /// receives a pointer to an object that a managed wrapper holds.
  /// </summary>
  private IntPtr SwigDirectorgetPingCommand() {
    return ByteVector.getCPtr(getPingCommand()).Handle;
  }

  /// <summary>
  /// Native-facing callback for the uint overload: it returns the override's bool unchanged.
  /// </summary>
  private bool SwigDirectorwaitInsertion(uint maxwait) {
    return waitInsertion(maxwait);
  }

  /// <summary>
  /// The incoming identifier is wrapped with ownership false, so collecting or disposing this
  /// temporary wrapper does not delete the caller's native vector.
  /// </summary>
  private bool SwigDirectorwaitInsertion__SWIG_1(IntPtr identifier, uint maxwait) {
    return waitInsertion(new ByteVector(identifier, false), maxwait);
  }

  private bool SwigDirectorwaitRemoval(uint maxwait) {
    return waitRemoval(maxwait);
  }

  private bool SwigDirectorisConnected() {
    return isConnected();
  }

  private void SwigDirectorsetCardType(string cardType) {
    setCardType(cardType);
  }

  /// <summary>
  /// The override's Chip result is reduced to its native handle through Chip.getCPtr.
  /// </summary>
  private IntPtr SwigDirectorcreateChip(string type) {
    return Chip.getCPtr(createChip(type)).Handle;
  }

  /// <summary>
  /// As in the waitInsertion callback, the identifier vector is wrapped without ownership before
  /// the two-argument createChip is called.
  /// </summary>
  private IntPtr SwigDirectorcreateChip__SWIG_1(string type, IntPtr identifier) {
    return Chip.getCPtr(createChip(type, new ByteVector(identifier, false))).Handle;
  }

  /// <summary>
  /// A zero chip pointer becomes null. Otherwise the chip is wrapped with ownership true before
  /// getNumber runs.
  /// </summary>
  private IntPtr SwigDirectorgetNumber__SWIG_0(IntPtr chip) {
    return ByteVector.getCPtr(getNumber((chip == IntPtr.Zero) ? null : new Chip(chip, true))).Handle;
  }

  private IntPtr SwigDirectorgetSingleChip() {
    return Chip.getCPtr(getSingleChip()).Handle;
  }

  private IntPtr SwigDirectorgetChipList() {
    return ChipVector.getCPtr(getChipList()).Handle;
  }

  /// <summary>
  /// Both pointers map to null when zero. Non-zero ones are wrapped as owning Chip and
  /// CardsFormatComposite objects.
  /// </summary>
  private IntPtr SwigDirectorgetNumber__SWIG_1(IntPtr chip, IntPtr composite) {
    return ByteVector.getCPtr(getNumber((chip == IntPtr.Zero) ? null : new Chip(chip, true), (composite == IntPtr.Zero) ? null : new CardsFormatComposite(composite, true))).Handle;
  }

  private bool SwigDirectorconnect__SWIG_0() {
    return connect();
  }

  private void SwigDirectordisconnect() {
    disconnect();
  }

  private bool SwigDirectorconnectToReader() {
    return connectToReader();
  }

  private void SwigDirectordisconnectFromReader() {
    disconnectFromReader();
  }

  private string SwigDirectorgetName() {
    return getName();
  }

  private string SwigDirectorgetConnectedName() {
    return getConnectedName();
  }

  private IntPtr SwigDirectorgetConfiguration() {
    return ReaderUnitConfiguration.getCPtr(getConfiguration()).Handle;
  }

  /// <summary>
  /// Incoming configuration pointers become null when zero, or an owning ReaderUnitConfiguration
  /// otherwise. The same pattern applies to the setters that follow.
  /// </summary>
  private void SwigDirectorsetConfiguration(IntPtr config) {
    setConfiguration((config == IntPtr.Zero) ? null : new ReaderUnitConfiguration(config, true));
  }

  private IntPtr SwigDirectorgetDefaultReaderCardAdapter() {
    return ReaderCardAdapter.getCPtr(getDefaultReaderCardAdapter()).Handle;
  }

  /// <summary>
  /// The adapter pointer maps to null when zero, or to an owning ReaderCardAdapter, before the
  /// override runs.
  /// </summary>
  private void SwigDirectorsetDefaultReaderCardAdapter(IntPtr defaultRca) {
    setDefaultReaderCardAdapter((defaultRca == IntPtr.Zero) ? null : new ReaderCardAdapter(defaultRca, true));
  }

  private IntPtr SwigDirectorgetDataTransport() {
    return DataTransport.getCPtr(getDataTransport()).Handle;
  }

  /// <summary>
  /// The transport pointer is converted with the same null-or-owning rule before setDataTransport
  /// runs.
  /// </summary>
  private void SwigDirectorsetDataTransport(IntPtr dataTransport) {
    setDataTransport((dataTransport == IntPtr.Zero) ? null : new DataTransport(dataTransport, true));
  }

  private string SwigDirectorgetReaderSerialNumber() {
    return getReaderSerialNumber();
  }

  private IntPtr SwigDirectorgetLCDDisplay() {
    return LCDDisplay.getCPtr(getLCDDisplay()).Handle;
  }

  private void SwigDirectorsetLCDDisplay(IntPtr d) {
    // The display pointer becomes null when zero, otherwise an owning LCDDisplay, before the
    // override runs.
    setLCDDisplay((d == IntPtr.Zero) ? null : new LCDDisplay(d, true));
  }

  private IntPtr SwigDirectorgetLEDBuzzerDisplay() {
    return LEDBuzzerDisplay.getCPtr(getLEDBuzzerDisplay()).Handle;
  }

  private void SwigDirectorsetLEDBuzzerDisplay(IntPtr lbd) {
    // Same conversion for the LED/buzzer display pointer.
    setLEDBuzzerDisplay((lbd == IntPtr.Zero) ? null : new LEDBuzzerDisplay(lbd, true));
  }

  /// <summary>
  /// Bitsets cross unchanged as uint in both directions, as do the getters below.
  /// </summary>
  private void SwigDirectorsetCardTechnologies(uint bitset) {
    setCardTechnologies(bitset);
  }

  private uint SwigDirectorgetCardTechnologies() {
    return getCardTechnologies();
  }

  private uint SwigDirectorgetPossibleCardTechnologies() {
    return getPossibleCardTechnologies();
  }

  /// <summary>
  /// Native code sends the service type as an int. It is cast back to ReaderServiceType before the
  /// override runs, and the result is returned as a handle.
  /// </summary>
  private IntPtr SwigDirectorgetService(int type) {
    return ReaderService.getCPtr(getService((ReaderServiceType)type)).Handle;
  }

  /// <summary>
  /// The override's ResultChecker is reduced to its native handle through ResultChecker.getCPtr.
  /// </summary>
  private IntPtr SwigDirectorcreateDefaultResultChecker() {
    return ResultChecker.getCPtr(createDefaultResultChecker()).Handle;
  }

  /// <summary>
  /// The override's CardProbe is reduced to its native handle the same way.
  /// </summary>
  private IntPtr SwigDirectorcreateCardProbe() {
    return CardProbe.getCPtr(createCardProbe()).Handle;
  }

  /// <summary>
  /// connectToSAM, disconnectFromSAM and reloadReaderConfiguration take no data, so their callbacks
  /// only invoke the managed method.
  /// </summary>
  private void SwigDirectorconnectToSAM() {
    connectToSAM();
  }

  private void SwigDirectordisconnectFromSAM() {
    disconnectFromSAM();
  }

  private void SwigDirectorreloadReaderConfiguration() {
    reloadReaderConfiguration();
  }

  /// <summary>
  /// The context string is handed to the override as received.
  /// </summary>
  private void SwigDirectorsetContext(string context) {
    setContext(context);
  }

  private string SwigDirectorgetContext() {
    return getContext();
  }

  private IntPtr SwigDirectorgetSAMChip() {
    // The override's SAMChip is returned to native code as its handle.
    return SAMChip.getCPtr(getSAMChip()).Handle;
  }

  private void SwigDirectorsetSAMChip(IntPtr t) {
    // The incoming SAM chip pointer is converted to null or to an owning SAMChip wrapper.
    setSAMChip((t == IntPtr.Zero) ? null : new SAMChip(t, true));
  }

  private IntPtr SwigDirectorgetSAMReaderUnit() {
    return ISO7816ReaderUnit.getCPtr(getSAMReaderUnit()).Handle;
  }

  private void SwigDirectorsetSAMReaderUnit(IntPtr t) {
    // The SAM reader pointer is always wrapped as ISO7816ReaderUnit with ownership true.
    setSAMReaderUnit((t == IntPtr.Zero) ? null : new ISO7816ReaderUnit(t, true));
  }

  /// <summary>
  /// The enum result is widened to int, the form the slot-50 delegate returns.
  /// </summary>
  private int SwigDirectorgetPCSCType() {
    return (int)getPCSCType();
  }

  /// <summary>
  /// The int from native code is cast back to PCSCShareMode, which selects the connect overload
  /// that takes a share mode.
  /// </summary>
  private bool SwigDirectorconnect__SWIG_1(int share_mode) {
    return connect((PCSCShareMode)share_mode);
  }

  /// <summary>
  /// The override's serial-number vector is returned to native code as its handle.
  /// </summary>
  private IntPtr SwigDirectorgetCardSerialNumber() {
    return ByteVector.getCPtr(getCardSerialNumber()).Handle;
  }

  /// <summary>
  /// The override's adapter is returned to native code as its handle.
  /// </summary>
  private IntPtr SwigDirectorgetDefaultPCSCReaderCardAdapter() {
    return PCSCReaderCardAdapter.getCPtr(getDefaultPCSCReaderCardAdapter()).Handle;
  }

  /// <summary>
  /// The adapter type string goes to the override, and its ReaderCardAdapter comes back as a native
  /// handle.
  /// </summary>
  private IntPtr SwigDirectorgetReaderCardAdapter(string type) {
    return ReaderCardAdapter.getCPtr(getReaderCardAdapter(type)).Handle;
  }

  /// <summary>
  /// The key storage pointer becomes null or an owning wrapper. The key vector is wrapped without
  /// ownership, so the managed side never deletes the native key bytes.
  /// </summary>
  private void SwigDirectorchangeReaderKey(IntPtr keystorage, IntPtr key) {
    changeReaderKey((keystorage == IntPtr.Zero) ? null : new ReaderMemoryKeyStorage(keystorage, true), new ByteVector(key, false));
  }

  /// <summary>
  /// Runs the override with no conversion, since cardConnected takes and returns nothing.
  /// </summary>
  private void SwigDirectorcardConnected() {
    cardConnected();
  }

  /// <summary>
  /// A zero elapsed pointer becomes null, and a non-zero one an owning ElapsedTimeCounter. The card
  /// type and maxwait pass through unchanged.
  /// </summary>
  private bool SwigDirectorprocess_insertion(string cardType, uint maxwait, IntPtr elapsed) {
    return process_insertion(cardType, maxwait, (elapsed == IntPtr.Zero) ? null : new ElapsedTimeCounter(elapsed, true));
  }

  /// <summary>
  /// Delegate signatures seen by native code. Objects travel as IntPtr and enums as int, while
  /// strings, bool and uint use default interop marshalling. Delegate N serves director slot N.
  /// </summary>
  public delegate string SwigDelegatePCSCReaderUnit_0();
  public delegate string SwigDelegatePCSCReaderUnit_1();
  public delegate void SwigDelegatePCSCReaderUnit_2(string filename);
  public delegate void SwigDelegatePCSCReaderUnit_3(string xmlstring, string rootNode);
  public delegate void SwigDelegatePCSCReaderUnit_4(string filename);
  public delegate string SwigDelegatePCSCReaderUnit_5();
  public delegate IntPtr SwigDelegatePCSCReaderUnit_6();
  public delegate bool SwigDelegatePCSCReaderUnit_7(uint maxwait);
  public delegate bool SwigDelegatePCSCReaderUnit_8(IntPtr identifier, uint maxwait);
  public delegate bool SwigDelegatePCSCReaderUnit_9(uint maxwait);
  public delegate bool SwigDelegatePCSCReaderUnit_10();
  public delegate void SwigDelegatePCSCReaderUnit_11(string cardType);
  public delegate IntPtr SwigDelegatePCSCReaderUnit_12(string type);
  public delegate IntPtr SwigDelegatePCSCReaderUnit_13(string type, IntPtr identifier);
  public delegate IntPtr SwigDelegatePCSCReaderUnit_14(IntPtr chip);
  public delegate IntPtr SwigDelegatePCSCReaderUnit_15();
  public delegate IntPtr SwigDelegatePCSCReaderUnit_16();
  public delegate IntPtr SwigDelegatePCSCReaderUnit_17(IntPtr chip, IntPtr composite);
  public delegate bool SwigDelegatePCSCReaderUnit_18();
  public delegate void SwigDelegatePCSCReaderUnit_19();
  public delegate bool SwigDelegatePCSCReaderUnit_20();
  public delegate void SwigDelegatePCSCReaderUnit_21();
  public delegate string SwigDelegatePCSCReaderUnit_22();
  public delegate string SwigDelegatePCSCReaderUnit_23();
  public delegate IntPtr SwigDelegatePCSCReaderUnit_24();
  public delegate void SwigDelegatePCSCReaderUnit_25(IntPtr config);
  public delegate IntPtr SwigDelegatePCSCReaderUnit_26();
  public delegate void SwigDelegatePCSCReaderUnit_27(IntPtr defaultRca);
  public delegate IntPtr SwigDelegatePCSCReaderUnit_28();
  public delegate void SwigDelegatePCSCReaderUnit_29(IntPtr dataTransport);
  public delegate string SwigDelegatePCSCReaderUnit_30();
  public delegate IntPtr SwigDelegatePCSCReaderUnit_31();
  public delegate void SwigDelegatePCSCReaderUnit_32(IntPtr d);
  public delegate IntPtr SwigDelegatePCSCReaderUnit_33();
  public delegate void SwigDelegatePCSCReaderUnit_34(IntPtr lbd);
  public delegate void SwigDelegatePCSCReaderUnit_35(uint bitset);
  public delegate uint SwigDelegatePCSCReaderUnit_36();
  public delegate uint SwigDelegatePCSCReaderUnit_37();
  public delegate IntPtr SwigDelegatePCSCReaderUnit_38(int type);
  public delegate IntPtr SwigDelegatePCSCReaderUnit_39();
  public delegate IntPtr SwigDelegatePCSCReaderUnit_40();
  public delegate void SwigDelegatePCSCReaderUnit_41();
  public delegate void SwigDelegatePCSCReaderUnit_42();
  public delegate void SwigDelegatePCSCReaderUnit_43();
  public delegate void SwigDelegatePCSCReaderUnit_44(string context);
  public delegate string SwigDelegatePCSCReaderUnit_45();
  public delegate IntPtr SwigDelegatePCSCReaderUnit_46();
  public delegate void SwigDelegatePCSCReaderUnit_47(IntPtr t);
  public delegate IntPtr SwigDelegatePCSCReaderUnit_48();
  public delegate void SwigDelegatePCSCReaderUnit_49(IntPtr t);
  public delegate int SwigDelegatePCSCReaderUnit_50();
  public delegate bool SwigDelegatePCSCReaderUnit_51(int share_mode);
  public delegate IntPtr SwigDelegatePCSCReaderUnit_52();
  public delegate IntPtr SwigDelegatePCSCReaderUnit_53();
  public delegate IntPtr SwigDelegatePCSCReaderUnit_54(string type);
  public delegate void SwigDelegatePCSCReaderUnit_55(IntPtr keystorage, IntPtr key);
  public delegate void SwigDelegatePCSCReaderUnit_56();
  public delegate bool SwigDelegatePCSCReaderUnit_57(string cardType, uint maxwait, IntPtr elapsed);

  /// <summary>
  /// One field per slot. A null field means the subclass does not override that method, and a
  /// non-null one keeps its delegate alive while native code may call it.
  /// </summary>
  private SwigDelegatePCSCReaderUnit_0 swigDelegate0;
  private SwigDelegatePCSCReaderUnit_1 swigDelegate1;
  private SwigDelegatePCSCReaderUnit_2 swigDelegate2;
  private SwigDelegatePCSCReaderUnit_3 swigDelegate3;
  private SwigDelegatePCSCReaderUnit_4 swigDelegate4;
  private SwigDelegatePCSCReaderUnit_5 swigDelegate5;
  private SwigDelegatePCSCReaderUnit_6 swigDelegate6;
  private SwigDelegatePCSCReaderUnit_7 swigDelegate7;
  private SwigDelegatePCSCReaderUnit_8 swigDelegate8;
  private SwigDelegatePCSCReaderUnit_9 swigDelegate9;
  private SwigDelegatePCSCReaderUnit_10 swigDelegate10;
  private SwigDelegatePCSCReaderUnit_11 swigDelegate11;
  private SwigDelegatePCSCReaderUnit_12 swigDelegate12;
  private SwigDelegatePCSCReaderUnit_13 swigDelegate13;
  private SwigDelegatePCSCReaderUnit_14 swigDelegate14;
  private SwigDelegatePCSCReaderUnit_15 swigDelegate15;
  private SwigDelegatePCSCReaderUnit_16 swigDelegate16;
  private SwigDelegatePCSCReaderUnit_17 swigDelegate17;
  private SwigDelegatePCSCReaderUnit_18 swigDelegate18;
  private SwigDelegatePCSCReaderUnit_19 swigDelegate19;
  private SwigDelegatePCSCReaderUnit_20 swigDelegate20;
  private SwigDelegatePCSCReaderUnit_21 swigDelegate21;
  private SwigDelegatePCSCReaderUnit_22 swigDelegate22;
  private SwigDelegatePCSCReaderUnit_23 swigDelegate23;
  private SwigDelegatePCSCReaderUnit_24 swigDelegate24;
  private SwigDelegatePCSCReaderUnit_25 swigDelegate25;
  private SwigDelegatePCSCReaderUnit_26 swigDelegate26;
  private SwigDelegatePCSCReaderUnit_27 swigDelegate27;
  private SwigDelegatePCSCReaderUnit_28 swigDelegate28;
  private SwigDelegatePCSCReaderUnit_29 swigDelegate29;
  private SwigDelegatePCSCReaderUnit_30 swigDelegate30;
  private SwigDelegatePCSCReaderUnit_31 swigDelegate31;
  private SwigDelegatePCSCReaderUnit_32 swigDelegate32;
  private SwigDelegatePCSCReaderUnit_33 swigDelegate33;
  private SwigDelegatePCSCReaderUnit_34 swigDelegate34;
  private SwigDelegatePCSCReaderUnit_35 swigDelegate35;
  private SwigDelegatePCSCReaderUnit_36 swigDelegate36;
  private SwigDelegatePCSCReaderUnit_37 swigDelegate37;
  private SwigDelegatePCSCReaderUnit_38 swigDelegate38;
  private SwigDelegatePCSCReaderUnit_39 swigDelegate39;
  private SwigDelegatePCSCReaderUnit_40 swigDelegate40;
  private SwigDelegatePCSCReaderUnit_41 swigDelegate41;
  private SwigDelegatePCSCReaderUnit_42 swigDelegate42;
  private SwigDelegatePCSCReaderUnit_43 swigDelegate43;
  private SwigDelegatePCSCReaderUnit_44 swigDelegate44;
  private SwigDelegatePCSCReaderUnit_45 swigDelegate45;
  private SwigDelegatePCSCReaderUnit_46 swigDelegate46;
  private SwigDelegatePCSCReaderUnit_47 swigDelegate47;
  private SwigDelegatePCSCReaderUnit_48 swigDelegate48;
  private SwigDelegatePCSCReaderUnit_49 swigDelegate49;
  private SwigDelegatePCSCReaderUnit_50 swigDelegate50;
  private SwigDelegatePCSCReaderUnit_51 swigDelegate51;
  private SwigDelegatePCSCReaderUnit_52 swigDelegate52;
  private SwigDelegatePCSCReaderUnit_53 swigDelegate53;
  private SwigDelegatePCSCReaderUnit_54 swigDelegate54;
  private SwigDelegatePCSCReaderUnit_55 swigDelegate55;
  private SwigDelegatePCSCReaderUnit_56 swigDelegate56;
  private SwigDelegatePCSCReaderUnit_57 swigDelegate57;

  /// <summary>
  /// Exact parameter lists that SwigDerivedClassHasMethod matches by reflection. An entry must
  /// equal the managed method's parameter types, or the lookup picks another overload or none.
  /// Entry N belongs to director slot N.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private static Type[] swigMethodTypes2 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes3 = new Type[] { typeof(string), typeof(string) };
  private static Type[] swigMethodTypes4 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes5 = new Type[] {  };
  private static Type[] swigMethodTypes6 = new Type[] {  };
  private static Type[] swigMethodTypes7 = new Type[] { typeof(uint) };
  /// <summary>
  /// Lists ByteVector, not IntPtr, because the lookup matches the managed overload rather than the
  /// delegate's native signature.
  /// </summary>
  private static Type[] swigMethodTypes8 = new Type[] { typeof(ByteVector), typeof(uint) };
  private static Type[] swigMethodTypes9 = new Type[] { typeof(uint) };
  private static Type[] swigMethodTypes10 = new Type[] {  };
  private static Type[] swigMethodTypes11 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes12 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes13 = new Type[] { typeof(string), typeof(ByteVector) };
  private static Type[] swigMethodTypes14 = new Type[] { typeof(Chip) };
  private static Type[] swigMethodTypes15 = new Type[] {  };
  private static Type[] swigMethodTypes16 = new Type[] {  };
  private static Type[] swigMethodTypes17 = new Type[] { typeof(Chip), typeof(CardsFormatComposite) };
  private static Type[] swigMethodTypes18 = new Type[] {  };
  private static Type[] swigMethodTypes19 = new Type[] {  };
  private static Type[] swigMethodTypes20 = new Type[] {  };
  private static Type[] swigMethodTypes21 = new Type[] {  };
  private static Type[] swigMethodTypes22 = new Type[] {  };
  private static Type[] swigMethodTypes23 = new Type[] {  };
  private static Type[] swigMethodTypes24 = new Type[] {  };
  private static Type[] swigMethodTypes25 = new Type[] { typeof(ReaderUnitConfiguration) };
  private static Type[] swigMethodTypes26 = new Type[] {  };
  private static Type[] swigMethodTypes27 = new Type[] { typeof(ReaderCardAdapter) };
  private static Type[] swigMethodTypes28 = new Type[] {  };
  private static Type[] swigMethodTypes29 = new Type[] { typeof(DataTransport) };
  private static Type[] swigMethodTypes30 = new Type[] {  };
  private static Type[] swigMethodTypes31 = new Type[] {  };
  private static Type[] swigMethodTypes32 = new Type[] { typeof(LCDDisplay) };
  private static Type[] swigMethodTypes33 = new Type[] {  };
  private static Type[] swigMethodTypes34 = new Type[] { typeof(LEDBuzzerDisplay) };
  private static Type[] swigMethodTypes35 = new Type[] { typeof(uint) };
  private static Type[] swigMethodTypes36 = new Type[] {  };
  private static Type[] swigMethodTypes37 = new Type[] {  };
  /// <summary>
  /// The enum type is listed instead of int for the same reason: reflection compares against the
  /// managed getService(ReaderServiceType).
  /// </summary>
  private static Type[] swigMethodTypes38 = new Type[] { typeof(ReaderServiceType) };
  private static Type[] swigMethodTypes39 = new Type[] {  };
  private static Type[] swigMethodTypes40 = new Type[] {  };
  private static Type[] swigMethodTypes41 = new Type[] {  };
  private static Type[] swigMethodTypes42 = new Type[] {  };
  private static Type[] swigMethodTypes43 = new Type[] {  };
  private static Type[] swigMethodTypes44 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes45 = new Type[] {  };
  private static Type[] swigMethodTypes46 = new Type[] {  };
  private static Type[] swigMethodTypes47 = new Type[] { typeof(SAMChip) };
  private static Type[] swigMethodTypes48 = new Type[] {  };
  private static Type[] swigMethodTypes49 = new Type[] { typeof(ISO7816ReaderUnit) };
  private static Type[] swigMethodTypes50 = new Type[] {  };
  /// <summary>
  /// Tells the share-mode overload of connect apart from connect(), whose entry at slot 18 is
  /// empty.
  /// </summary>
  private static Type[] swigMethodTypes51 = new Type[] { typeof(PCSCShareMode) };
  private static Type[] swigMethodTypes52 = new Type[] {  };
  private static Type[] swigMethodTypes53 = new Type[] {  };
  private static Type[] swigMethodTypes54 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes55 = new Type[] { typeof(ReaderMemoryKeyStorage), typeof(ByteVector) };
  private static Type[] swigMethodTypes56 = new Type[] {  };
  /// <summary>
  /// Must match process_insertion's managed parameters in order: string, uint, ElapsedTimeCounter.
  /// </summary>
  private static Type[] swigMethodTypes57 = new Type[] { typeof(string), typeof(uint), typeof(ElapsedTimeCounter) };
}

}
