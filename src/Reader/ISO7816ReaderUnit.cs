/*
 * Wraps a native ISO 7816 reader unit in a managed class whose methods forward to native entry
 * points through the liblogicalaccess_readerPINVOKE class, and lets managed subclasses override
 * virtual methods that native code then calls back into. For each forwarded call, a reflection
 * check decides whether a subclass overrides the method, which picks either the explicit or the
 * ordinary native entry point. Any exception recorded on the native side is rethrown afterwards.
 * The public constructor creates the native object and then registers delegates for only the
 * overridden methods, so native virtual calls reach the managed overrides through the private
 * director methods. Dispose releases the derived native pointer only when this instance owns it,
 * then lets the base class release its own upcast reference.
 */
namespace LibLogicalAccess.Reader {

using System;
using System.Reflection;
using System.Runtime.InteropServices;

/*!
 * \brief Class representing an ISO7816 reader unit.
 */
public class ISO7816ReaderUnit : ReaderUnit {
  /// <summary>
  /// Pointer to the native object as this derived type, as opposed to the upcast pointer handed to
  /// the base class. It is the handle passed to every ISO7816ReaderUnit_* native call here and the
  /// one returned by getCPtr. Dispose resets it to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object. Dispose clears it before deleting,
  /// so a second Dispose call (for example from the finalizer after an explicit call) skips the
  /// delete.
  /// </summary>
  private bool swigCMemOwnDerived;
  /// <summary>
  /// Callback signatures that native code invokes when it dispatches a virtual call to a managed
  /// override. Suffix N matches swigDelegateN, swigMethodTypesN and the N-th argument of the
  /// director connect call. Native objects travel as IntPtr and are wrapped or unwrapped by the
  /// matching private director method.
  /// </summary>
  public delegate string SwigDelegateISO7816ReaderUnit_0();
  public delegate string SwigDelegateISO7816ReaderUnit_1();
  public delegate void SwigDelegateISO7816ReaderUnit_2(string filename);
  public delegate void SwigDelegateISO7816ReaderUnit_3(string xmlstring, string rootNode);
  public delegate void SwigDelegateISO7816ReaderUnit_4(string filename);
  public delegate string SwigDelegateISO7816ReaderUnit_5();
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_6();
  public delegate bool SwigDelegateISO7816ReaderUnit_7(uint arg0);
  /// <summary>
  /// Overload of waitInsertion that receives the native identifier buffer as a raw pointer plus a
  /// wait limit. SwigDirectorwaitInsertion__SWIG_1 wraps it as a ByteVector that does not own the
  /// buffer.
  /// </summary>
  public delegate bool SwigDelegateISO7816ReaderUnit_8(IntPtr identifier, uint maxwait);
  public delegate bool SwigDelegateISO7816ReaderUnit_9(uint arg0);
  public delegate bool SwigDelegateISO7816ReaderUnit_10();
  public delegate void SwigDelegateISO7816ReaderUnit_11(string arg0);
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_12(string type);
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_13(string type, IntPtr identifier);
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_14(IntPtr chip);
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_15();
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_16();
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_17(IntPtr chip, IntPtr composite);
  public delegate bool SwigDelegateISO7816ReaderUnit_18();
  public delegate bool SwigDelegateISO7816ReaderUnit_19(int action);
  public delegate bool SwigDelegateISO7816ReaderUnit_20();
  public delegate void SwigDelegateISO7816ReaderUnit_21();
  public delegate bool SwigDelegateISO7816ReaderUnit_22();
  public delegate void SwigDelegateISO7816ReaderUnit_23();
  public delegate string SwigDelegateISO7816ReaderUnit_24();
  public delegate string SwigDelegateISO7816ReaderUnit_25();
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_26();
  public delegate void SwigDelegateISO7816ReaderUnit_27(IntPtr config);
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_28();
  public delegate void SwigDelegateISO7816ReaderUnit_29(IntPtr defaultRca);
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_30();
  public delegate void SwigDelegateISO7816ReaderUnit_31(IntPtr dataTransport);
  public delegate string SwigDelegateISO7816ReaderUnit_32();
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_33();
  public delegate void SwigDelegateISO7816ReaderUnit_34(IntPtr d);
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_35();
  public delegate void SwigDelegateISO7816ReaderUnit_36(IntPtr lbd);
  public delegate void SwigDelegateISO7816ReaderUnit_37(uint bitset);
  public delegate uint SwigDelegateISO7816ReaderUnit_38();
  public delegate uint SwigDelegateISO7816ReaderUnit_39();
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_40(int type);
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_41();
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_42();
  public delegate void SwigDelegateISO7816ReaderUnit_43();
  public delegate void SwigDelegateISO7816ReaderUnit_44();
  public delegate void SwigDelegateISO7816ReaderUnit_45();
  public delegate void SwigDelegateISO7816ReaderUnit_46(string context);
  public delegate string SwigDelegateISO7816ReaderUnit_47();
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_48();
  public delegate void SwigDelegateISO7816ReaderUnit_49(IntPtr t);
  public delegate IntPtr SwigDelegateISO7816ReaderUnit_50();
  public delegate void SwigDelegateISO7816ReaderUnit_51(IntPtr t);
  /// <summary>
  /// Delegate instances are kept in fields so they stay reachable for as long as this object lives.
  /// A delegate whose function pointer native code still holds must not be collected by the garbage
  /// collector. Each field stays null unless SwigDirectorConnect found a managed override for the
  /// matching method.
  /// </summary>
  private SwigDelegateISO7816ReaderUnit_0 swigDelegate0;
  private SwigDelegateISO7816ReaderUnit_1 swigDelegate1;
  private SwigDelegateISO7816ReaderUnit_2 swigDelegate2;
  private SwigDelegateISO7816ReaderUnit_3 swigDelegate3;
  private SwigDelegateISO7816ReaderUnit_4 swigDelegate4;
  private SwigDelegateISO7816ReaderUnit_5 swigDelegate5;
  private SwigDelegateISO7816ReaderUnit_6 swigDelegate6;
  private SwigDelegateISO7816ReaderUnit_7 swigDelegate7;
  private SwigDelegateISO7816ReaderUnit_8 swigDelegate8;
  private SwigDelegateISO7816ReaderUnit_9 swigDelegate9;
  private SwigDelegateISO7816ReaderUnit_10 swigDelegate10;
  private SwigDelegateISO7816ReaderUnit_11 swigDelegate11;
  private SwigDelegateISO7816ReaderUnit_12 swigDelegate12;
  private SwigDelegateISO7816ReaderUnit_13 swigDelegate13;
  private SwigDelegateISO7816ReaderUnit_14 swigDelegate14;
  private SwigDelegateISO7816ReaderUnit_15 swigDelegate15;
  private SwigDelegateISO7816ReaderUnit_16 swigDelegate16;
  private SwigDelegateISO7816ReaderUnit_17 swigDelegate17;
  private SwigDelegateISO7816ReaderUnit_18 swigDelegate18;
  private SwigDelegateISO7816ReaderUnit_19 swigDelegate19;
  private SwigDelegateISO7816ReaderUnit_20 swigDelegate20;
  private SwigDelegateISO7816ReaderUnit_21 swigDelegate21;
  private SwigDelegateISO7816ReaderUnit_22 swigDelegate22;
  private SwigDelegateISO7816ReaderUnit_23 swigDelegate23;
  private SwigDelegateISO7816ReaderUnit_24 swigDelegate24;
  private SwigDelegateISO7816ReaderUnit_25 swigDelegate25;
  private SwigDelegateISO7816ReaderUnit_26 swigDelegate26;
  private SwigDelegateISO7816ReaderUnit_27 swigDelegate27;
  private SwigDelegateISO7816ReaderUnit_28 swigDelegate28;
  private SwigDelegateISO7816ReaderUnit_29 swigDelegate29;
  private SwigDelegateISO7816ReaderUnit_30 swigDelegate30;
  private SwigDelegateISO7816ReaderUnit_31 swigDelegate31;
  private SwigDelegateISO7816ReaderUnit_32 swigDelegate32;
  private SwigDelegateISO7816ReaderUnit_33 swigDelegate33;
  private SwigDelegateISO7816ReaderUnit_34 swigDelegate34;
  private SwigDelegateISO7816ReaderUnit_35 swigDelegate35;
  private SwigDelegateISO7816ReaderUnit_36 swigDelegate36;
  private SwigDelegateISO7816ReaderUnit_37 swigDelegate37;
  private SwigDelegateISO7816ReaderUnit_38 swigDelegate38;
  private SwigDelegateISO7816ReaderUnit_39 swigDelegate39;
  private SwigDelegateISO7816ReaderUnit_40 swigDelegate40;
  private SwigDelegateISO7816ReaderUnit_41 swigDelegate41;
  private SwigDelegateISO7816ReaderUnit_42 swigDelegate42;
  private SwigDelegateISO7816ReaderUnit_43 swigDelegate43;
  private SwigDelegateISO7816ReaderUnit_44 swigDelegate44;
  private SwigDelegateISO7816ReaderUnit_45 swigDelegate45;
  private SwigDelegateISO7816ReaderUnit_46 swigDelegate46;
  private SwigDelegateISO7816ReaderUnit_47 swigDelegate47;
  private SwigDelegateISO7816ReaderUnit_48 swigDelegate48;
  private SwigDelegateISO7816ReaderUnit_49 swigDelegate49;
  private SwigDelegateISO7816ReaderUnit_50 swigDelegate50;
  private SwigDelegateISO7816ReaderUnit_51 swigDelegate51;

  /// <summary>
  /// The base class receives the pointer upcast to the ReaderUnit level, always with ownership set
  /// to true. The caller's ownership flag applies only to the derived pointer kept in swigCPtr.
  /// This constructor does not register director callbacks, so wrappers built from native pointers
  /// only forward calls and never receive them.
  /// </summary>
  internal ISO7816ReaderUnit(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    // The HandleRef ties the pointer to this wrapper, so the wrapper is not collected while a
    // native call that received the handle is still running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer, for example when
  /// null is passed to setSAMReaderUnit.
  /// </summary>
  internal static HandleRef getCPtr(ISO7816ReaderUnit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer runs the same Dispose path, which only deletes the native object if ownership
  /// was not already given up by an earlier Dispose.
  /// </summary>
  ~ISO7816ReaderUnit() {
    Dispose();
  }

  /*! @copydoc ReaderUnit::dispose */
  public override void Dispose() {
    // Locking on the instance serialises concurrent Dispose calls, so the ownership check and the
    // delete happen once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          // Ownership is cleared before the native delete, so a re-entrant or later Dispose cannot
          // delete the same object twice.
          swigCMemOwnDerived = false;
          liblogicalaccess_readerPINVOKE.delete_ISO7816ReaderUnit(swigCPtr);
        }
        // The handle is zeroed even when this wrapper did not own the object, so later calls
        // through swigCPtr pass a null pointer instead of a stale one.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is suppressed whichever branch ran, because nothing remains for the finalizer
      // to release at this level.
      GC.SuppressFinalize(this);
      // The base class releases its own upcast reference last, after the derived pointer has been
      // dropped.
      base.Dispose();
    }
  }

  /*! @copydoc ReaderUnit::ReaderUnit */
  public ISO7816ReaderUnit(string rpt) : this(liblogicalaccess_readerPINVOKE.new_ISO7816ReaderUnit(rpt), true) {
    // A failure inside the native constructor is rethrown before any director callbacks are
    // registered.
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    // Callback registration happens only here, after the native object exists. A managed subclass
    // created with this constructor therefore gets its overrides called from native code.
    SwigDirectorConnect();
  }

  /*! @copydoc ReaderUnit::waitInsertion */
  public override bool waitInsertion(uint arg0) {
    // When a managed subclass overrides this method, the explicit entry point runs the native
    // implementation directly. This keeps a subclass that calls base.waitInsertion from being
    // routed back into its own override by native virtual dispatch. Otherwise the ordinary,
    // virtually dispatched entry point is used. The same choice is made in every wrapper below.
    bool ret = (SwigDerivedClassHasMethod("waitInsertion", swigMethodTypes7) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_waitInsertionSwigExplicitISO7816ReaderUnit(swigCPtr, arg0) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_waitInsertion(swigCPtr, arg0));
    // Native exceptions are recorded rather than thrown across the boundary; the pending one is
    // thrown here after the call returns.
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::waitRemoval */
  public override bool waitRemoval(uint arg0) {
    // Same override check as waitInsertion, using swigMethodTypes9, which holds one uint
    // parameter, to find the exact overload.
    bool ret = (SwigDerivedClassHasMethod("waitRemoval", swigMethodTypes9) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_waitRemovalSwigExplicitISO7816ReaderUnit(swigCPtr, arg0) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_waitRemoval(swigCPtr, arg0));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::isConnected */
  public override bool isConnected() {
    // An override of isConnected() with no parameters is found through the empty swigMethodTypes10
    // array.
    bool ret = (SwigDerivedClassHasMethod("isConnected", swigMethodTypes10) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_isConnectedSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_isConnected(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::setCardType */
  public override void setCardType(string arg0) {
    // For void methods the same choice between entry points is written as an if/else rather than a
    // conditional expression.
    if (SwigDerivedClassHasMethod("setCardType", swigMethodTypes11)) liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_setCardTypeSwigExplicitISO7816ReaderUnit(swigCPtr, arg0); else liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_setCardType(swigCPtr, arg0);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /*! @copydoc ReaderUnit::getSingleChip */
  public override Chip getSingleChip() {
    // The native call returns a raw chip pointer, which is converted into a managed Chip on the
    // next line.
    global::System.IntPtr cPtr = (SwigDerivedClassHasMethod("getSingleChip", swigMethodTypes15) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getSingleChipSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getSingleChip(swigCPtr));
    // The factory receives false as its ownership argument, so this wrapper is not marked as
    // owning the native chip.
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, false);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::getChipList */
  public override ChipVector getChipList() {
    // The returned native vector is wrapped with ownership set to true, so the ChipVector wrapper
    // is responsible for releasing it.
    ChipVector ret = new ChipVector((SwigDerivedClassHasMethod("getChipList", swigMethodTypes16) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getChipListSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getChipList(swigCPtr)), true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::connect */
  public override bool connect() {
    // connect has no parameters; its override is detected through the empty swigMethodTypes18
    // array.
    bool ret = (SwigDerivedClassHasMethod("connect", swigMethodTypes18) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_connectSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_connect(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::disconnect */
  public override void disconnect() {
    // disconnect uses the same override check, with swigMethodTypes21.
    if (SwigDerivedClassHasMethod("disconnect", swigMethodTypes21)) liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_disconnectSwigExplicitISO7816ReaderUnit(swigCPtr); else liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_disconnect(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /*! @copydoc ReaderUnit::connectToSAM */
  public virtual void connectToSAM() {
    // connectToSAM is declared virtual here rather than override, so a subclass overriding it is
    // found by name with no parameters (swigMethodTypes43).
    if (SwigDerivedClassHasMethod("connectToSAM", swigMethodTypes43)) liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_connectToSAMSwigExplicitISO7816ReaderUnit(swigCPtr); else liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_connectToSAM(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /*! @copydoc ReaderUnit::connectToReader */
  public override bool connectToReader() {
    // connectToReader returns the native success flag after any pending native exception has been
    // thrown.
    bool ret = (SwigDerivedClassHasMethod("connectToReader", swigMethodTypes22) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_connectToReaderSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_connectToReader(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::disconnectFromSAM */
  public virtual void disconnectFromSAM() {
    // disconnectFromSAM follows the same pattern, with swigMethodTypes44.
    if (SwigDerivedClassHasMethod("disconnectFromSAM", swigMethodTypes44)) liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_disconnectFromSAMSwigExplicitISO7816ReaderUnit(swigCPtr); else liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_disconnectFromSAM(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /*! @copydoc ReaderUnit::disconnectFromReader */
  public override void disconnectFromReader() {
    // disconnectFromReader follows the same pattern, with swigMethodTypes23.
    if (SwigDerivedClassHasMethod("disconnectFromReader", swigMethodTypes23)) liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_disconnectFromReaderSwigExplicitISO7816ReaderUnit(swigCPtr); else liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_disconnectFromReader(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /*! @copydoc ReaderUnit::reloadReaderConfiguration */
  public virtual void reloadReaderConfiguration() {
    // reloadReaderConfiguration takes no arguments and returns nothing; only a native exception
    // can report a failure to the caller.
    if (SwigDerivedClassHasMethod("reloadReaderConfiguration", swigMethodTypes45)) liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_reloadReaderConfigurationSwigExplicitISO7816ReaderUnit(swigCPtr); else liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_reloadReaderConfiguration(swigCPtr);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /*! @copydoc ReaderUnit::setContext */
  public virtual void setContext(string context) {
    // The context string is passed through unchanged to whichever native entry point is chosen.
    if (SwigDerivedClassHasMethod("setContext", swigMethodTypes46)) liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_setContextSwigExplicitISO7816ReaderUnit(swigCPtr, context); else liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_setContext(swigCPtr, context);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /*! @copydoc ReaderUnit::getContext */
  public virtual string getContext() {
    // getContext returns the native string as marshalled by the P/Invoke layer.
    string ret = (SwigDerivedClassHasMethod("getContext", swigMethodTypes47) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getContextSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getContext(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::getName */
  public override string getName() {
    // getName uses swigMethodTypes24 to find a parameterless override.
    string ret = (SwigDerivedClassHasMethod("getName", swigMethodTypes24) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getNameSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getName(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::getReaderSerialNumber */
  public override string getReaderSerialNumber() {
    // getReaderSerialNumber uses swigMethodTypes32 to find a parameterless override.
    string ret = (SwigDerivedClassHasMethod("getReaderSerialNumber", swigMethodTypes32) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getReaderSerialNumberSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getReaderSerialNumber(swigCPtr));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::createCardProbe */
  public virtual CardProbe createCardProbe() {
    // createCardProbe uses swigMethodTypes42 to detect an override.
    global::System.IntPtr cPtr = (SwigDerivedClassHasMethod("createCardProbe", swigMethodTypes42) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_createCardProbeSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_createCardProbe(swigCPtr));
    // A zero pointer becomes null. Any other pointer is wrapped with ownership, so the returned
    // CardProbe releases the native probe when disposed.
    CardProbe ret = (cPtr == IntPtr.Zero) ? null : new CardProbe(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::getSAMChip */
  public virtual SAMChip getSAMChip() {
    // getSAMChip uses swigMethodTypes48 to detect an override.
    global::System.IntPtr cPtr = (SwigDerivedClassHasMethod("getSAMChip", swigMethodTypes48) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getSAMChipSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getSAMChip(swigCPtr));
    // No SAM chip yields null. Otherwise the new SAMChip wrapper owns its native reference.
    SAMChip ret = (cPtr == IntPtr.Zero) ? null : new SAMChip(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /*! @copydoc ReaderUnit::setSAMChip */
  public virtual void setSAMChip(SAMChip t) {
    // The SAM chip is passed by its native handle; a null argument reaches native code as a zero
    // pointer.
    if (SwigDerivedClassHasMethod("setSAMChip", swigMethodTypes49)) liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_setSAMChipSwigExplicitISO7816ReaderUnit(swigCPtr, SAMChip.getCPtr(t)); else liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_setSAMChip(swigCPtr, SAMChip.getCPtr(t));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the reader unit used for the SAM, if any.
  /// </summary>
  public virtual ISO7816ReaderUnit getSAMReaderUnit() {
    global::System.IntPtr cPtr = (SwigDerivedClassHasMethod("getSAMReaderUnit", swigMethodTypes50) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getSAMReaderUnitSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_getSAMReaderUnit(swigCPtr));
    // The wrapper is built with the internal constructor, so it owns its native reference but has
    // no director callbacks registered. Managed overrides on the original object are not reached
    // through it.
    ISO7816ReaderUnit ret = (cPtr == IntPtr.Zero) ? null : new ISO7816ReaderUnit(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Assigns the reader unit used for the SAM; null is passed as a zero pointer.
  /// </summary>
  public virtual void setSAMReaderUnit(ISO7816ReaderUnit t) {
    // Override detection uses swigMethodTypes51, whose single parameter type is ISO7816ReaderUnit.
    if (SwigDerivedClassHasMethod("setSAMReaderUnit", swigMethodTypes51)) liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_setSAMReaderUnitSwigExplicitISO7816ReaderUnit(swigCPtr, ISO7816ReaderUnit.getCPtr(t)); else liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_setSAMReaderUnit(swigCPtr, ISO7816ReaderUnit.getCPtr(t));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Protected so that only subclasses call or override it. The result is wrapped with ownership,
  /// or null when native returns a zero pointer.
  /// </summary>
  protected virtual ResultChecker createDefaultResultChecker() {
    global::System.IntPtr cPtr = (SwigDerivedClassHasMethod("createDefaultResultChecker", swigMethodTypes41) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_createDefaultResultCheckerSwigExplicitISO7816ReaderUnit(swigCPtr) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_createDefaultResultChecker(swigCPtr));
    ResultChecker ret = (cPtr == IntPtr.Zero) ? null : new ResultChecker(cPtr, true);
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The int action is passed to native code as is. swigMethodTypes19, which has one int parameter,
  /// keeps this overload apart from the parameterless reconnect covered by swigMethodTypes20.
  /// </summary>
  protected virtual bool reconnect(int action) {
    bool ret = (SwigDerivedClassHasMethod("reconnect", swigMethodTypes19) ? liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_reconnectSwigExplicitISO7816ReaderUnit(swigCPtr, action) : liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_reconnect(swigCPtr, action));
    if (liblogicalaccess_readerPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_readerPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Builds a delegate only for methods that a managed subclass overrides, then hands all 52 slots
  /// to native code in one call. Slots for methods that are not overridden stay null when passed.
  /// </summary>
  private void SwigDirectorConnect() {
    // The serialization members, and members such as createChip and getNumber, are not wrapped in
    // this class. Their director methods call the inherited implementations, but the override
    // check still looks at this object's runtime type.
    if (SwigDerivedClassHasMethod("serialize", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateISO7816ReaderUnit_0(SwigDirectorserialize__SWIG_0_0);
    if (SwigDerivedClassHasMethod("serializeWithHeaders", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateISO7816ReaderUnit_1(SwigDirectorserializeWithHeaders);
    if (SwigDerivedClassHasMethod("serializeToFile", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateISO7816ReaderUnit_2(SwigDirectorserializeToFile);
    if (SwigDerivedClassHasMethod("unSerialize", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateISO7816ReaderUnit_3(SwigDirectorunSerialize__SWIG_0_0);
    if (SwigDerivedClassHasMethod("unSerializeFromFile", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateISO7816ReaderUnit_4(SwigDirectorunSerializeFromFile);
    if (SwigDerivedClassHasMethod("getDefaultXmlNodeName", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateISO7816ReaderUnit_5(SwigDirectorgetDefaultXmlNodeName);
    if (SwigDerivedClassHasMethod("getPingCommand", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateISO7816ReaderUnit_6(SwigDirectorgetPingCommand);
    if (SwigDerivedClassHasMethod("waitInsertion", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateISO7816ReaderUnit_7(SwigDirectorwaitInsertion);
    // The two waitInsertion checks use different type arrays, so an override of only one overload
    // registers only its own delegate.
    if (SwigDerivedClassHasMethod("waitInsertion", swigMethodTypes8))
      swigDelegate8 = new SwigDelegateISO7816ReaderUnit_8(SwigDirectorwaitInsertion__SWIG_1);
    if (SwigDerivedClassHasMethod("waitRemoval", swigMethodTypes9))
      swigDelegate9 = new SwigDelegateISO7816ReaderUnit_9(SwigDirectorwaitRemoval);
    if (SwigDerivedClassHasMethod("isConnected", swigMethodTypes10))
      swigDelegate10 = new SwigDelegateISO7816ReaderUnit_10(SwigDirectorisConnected);
    if (SwigDerivedClassHasMethod("setCardType", swigMethodTypes11))
      swigDelegate11 = new SwigDelegateISO7816ReaderUnit_11(SwigDirectorsetCardType);
    // createChip has two overloads, one with the type string alone and one with an identifier
    // added. Slots 12 and 13 are filled independently.
    if (SwigDerivedClassHasMethod("createChip", swigMethodTypes12))
      swigDelegate12 = new SwigDelegateISO7816ReaderUnit_12(SwigDirectorcreateChip__SWIG_0);
    if (SwigDerivedClassHasMethod("createChip", swigMethodTypes13))
      swigDelegate13 = new SwigDelegateISO7816ReaderUnit_13(SwigDirectorcreateChip__SWIG_1);
    if (SwigDerivedClassHasMethod("getNumber", swigMethodTypes14))
      swigDelegate14 = new SwigDelegateISO7816ReaderUnit_14(SwigDirectorgetNumber__SWIG_0);
    if (SwigDerivedClassHasMethod("getSingleChip", swigMethodTypes15))
      swigDelegate15 = new SwigDelegateISO7816ReaderUnit_15(SwigDirectorgetSingleChip);
    if (SwigDerivedClassHasMethod("getChipList", swigMethodTypes16))
      swigDelegate16 = new SwigDelegateISO7816ReaderUnit_16(SwigDirectorgetChipList);
    if (SwigDerivedClassHasMethod("getNumber", swigMethodTypes17))
      swigDelegate17 = new SwigDelegateISO7816ReaderUnit_17(SwigDirectorgetNumber__SWIG_1);
    if (SwigDerivedClassHasMethod("connect", swigMethodTypes18))
      swigDelegate18 = new SwigDelegateISO7816ReaderUnit_18(SwigDirectorconnect);
    // reconnect(int) and reconnect() are checked separately in slots 19 and 20.
    if (SwigDerivedClassHasMethod("reconnect", swigMethodTypes19))
      swigDelegate19 = new SwigDelegateISO7816ReaderUnit_19(SwigDirectorreconnect);
    if (SwigDerivedClassHasMethod("reconnect", swigMethodTypes20))
      swigDelegate20 = new SwigDelegateISO7816ReaderUnit_20(SwigDirectorreconnect__SWIG_1);
    if (SwigDerivedClassHasMethod("disconnect", swigMethodTypes21))
      swigDelegate21 = new SwigDelegateISO7816ReaderUnit_21(SwigDirectordisconnect);
    if (SwigDerivedClassHasMethod("connectToReader", swigMethodTypes22))
      swigDelegate22 = new SwigDelegateISO7816ReaderUnit_22(SwigDirectorconnectToReader);
    if (SwigDerivedClassHasMethod("disconnectFromReader", swigMethodTypes23))
      swigDelegate23 = new SwigDelegateISO7816ReaderUnit_23(SwigDirectordisconnectFromReader);
    if (SwigDerivedClassHasMethod("getName", swigMethodTypes24))
      swigDelegate24 = new SwigDelegateISO7816ReaderUnit_24(SwigDirectorgetName);
    if (SwigDerivedClassHasMethod("getConnectedName", swigMethodTypes25))
      swigDelegate25 = new SwigDelegateISO7816ReaderUnit_25(SwigDirectorgetConnectedName);
    if (SwigDerivedClassHasMethod("getConfiguration", swigMethodTypes26))
      swigDelegate26 = new SwigDelegateISO7816ReaderUnit_26(SwigDirectorgetConfiguration);
    if (SwigDerivedClassHasMethod("setConfiguration", swigMethodTypes27))
      swigDelegate27 = new SwigDelegateISO7816ReaderUnit_27(SwigDirectorsetConfiguration);
    if (SwigDerivedClassHasMethod("getDefaultReaderCardAdapter", swigMethodTypes28))
      swigDelegate28 = new SwigDelegateISO7816ReaderUnit_28(SwigDirectorgetDefaultReaderCardAdapter);
    if (SwigDerivedClassHasMethod("setDefaultReaderCardAdapter", swigMethodTypes29))
      swigDelegate29 = new SwigDelegateISO7816ReaderUnit_29(SwigDirectorsetDefaultReaderCardAdapter);
    if (SwigDerivedClassHasMethod("getDataTransport", swigMethodTypes30))
      swigDelegate30 = new SwigDelegateISO7816ReaderUnit_30(SwigDirectorgetDataTransport);
    if (SwigDerivedClassHasMethod("setDataTransport", swigMethodTypes31))
      swigDelegate31 = new SwigDelegateISO7816ReaderUnit_31(SwigDirectorsetDataTransport);
    if (SwigDerivedClassHasMethod("getReaderSerialNumber", swigMethodTypes32))
      swigDelegate32 = new SwigDelegateISO7816ReaderUnit_32(SwigDirectorgetReaderSerialNumber);
    if (SwigDerivedClassHasMethod("getLCDDisplay", swigMethodTypes33))
      swigDelegate33 = new SwigDelegateISO7816ReaderUnit_33(SwigDirectorgetLCDDisplay);
    if (SwigDerivedClassHasMethod("setLCDDisplay", swigMethodTypes34))
      swigDelegate34 = new SwigDelegateISO7816ReaderUnit_34(SwigDirectorsetLCDDisplay);
    if (SwigDerivedClassHasMethod("getLEDBuzzerDisplay", swigMethodTypes35))
      swigDelegate35 = new SwigDelegateISO7816ReaderUnit_35(SwigDirectorgetLEDBuzzerDisplay);
    if (SwigDerivedClassHasMethod("setLEDBuzzerDisplay", swigMethodTypes36))
      swigDelegate36 = new SwigDelegateISO7816ReaderUnit_36(SwigDirectorsetLEDBuzzerDisplay);
    if (SwigDerivedClassHasMethod("setCardTechnologies", swigMethodTypes37))
      swigDelegate37 = new SwigDelegateISO7816ReaderUnit_37(SwigDirectorsetCardTechnologies);
    if (SwigDerivedClassHasMethod("getCardTechnologies", swigMethodTypes38))
      swigDelegate38 = new SwigDelegateISO7816ReaderUnit_38(SwigDirectorgetCardTechnologies);
    if (SwigDerivedClassHasMethod("getPossibleCardTechnologies", swigMethodTypes39))
      swigDelegate39 = new SwigDelegateISO7816ReaderUnit_39(SwigDirectorgetPossibleCardTechnologies);
    if (SwigDerivedClassHasMethod("getService", swigMethodTypes40))
      swigDelegate40 = new SwigDelegateISO7816ReaderUnit_40(SwigDirectorgetService);
    if (SwigDerivedClassHasMethod("createDefaultResultChecker", swigMethodTypes41))
      swigDelegate41 = new SwigDelegateISO7816ReaderUnit_41(SwigDirectorcreateDefaultResultChecker);
    if (SwigDerivedClassHasMethod("createCardProbe", swigMethodTypes42))
      swigDelegate42 = new SwigDelegateISO7816ReaderUnit_42(SwigDirectorcreateCardProbe);
    if (SwigDerivedClassHasMethod("connectToSAM", swigMethodTypes43))
      swigDelegate43 = new SwigDelegateISO7816ReaderUnit_43(SwigDirectorconnectToSAM);
    if (SwigDerivedClassHasMethod("disconnectFromSAM", swigMethodTypes44))
      swigDelegate44 = new SwigDelegateISO7816ReaderUnit_44(SwigDirectordisconnectFromSAM);
    if (SwigDerivedClassHasMethod("reloadReaderConfiguration", swigMethodTypes45))
      swigDelegate45 = new SwigDelegateISO7816ReaderUnit_45(SwigDirectorreloadReaderConfiguration);
    if (SwigDerivedClassHasMethod("setContext", swigMethodTypes46))
      swigDelegate46 = new SwigDelegateISO7816ReaderUnit_46(SwigDirectorsetContext);
    if (SwigDerivedClassHasMethod("getContext", swigMethodTypes47))
      swigDelegate47 = new SwigDelegateISO7816ReaderUnit_47(SwigDirectorgetContext);
    if (SwigDerivedClassHasMethod("getSAMChip", swigMethodTypes48))
      swigDelegate48 = new SwigDelegateISO7816ReaderUnit_48(SwigDirectorgetSAMChip);
    if (SwigDerivedClassHasMethod("setSAMChip", swigMethodTypes49))
      swigDelegate49 = new SwigDelegateISO7816ReaderUnit_49(SwigDirectorsetSAMChip);
    if (SwigDerivedClassHasMethod("getSAMReaderUnit", swigMethodTypes50))
      swigDelegate50 = new SwigDelegateISO7816ReaderUnit_50(SwigDirectorgetSAMReaderUnit);
    if (SwigDerivedClassHasMethod("setSAMReaderUnit", swigMethodTypes51))
      swigDelegate51 = new SwigDelegateISO7816ReaderUnit_51(SwigDirectorsetSAMReaderUnit);
    // Argument order must match the native signature position by position. Moving a delegate
    // shifts every later callback onto the wrong native slot.
    liblogicalaccess_readerPINVOKE.ISO7816ReaderUnit_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9, swigDelegate10, swigDelegate11, swigDelegate12, swigDelegate13, swigDelegate14, swigDelegate15, swigDelegate16, swigDelegate17, swigDelegate18, swigDelegate19, swigDelegate20, swigDelegate21, swigDelegate22, swigDelegate23, swigDelegate24, swigDelegate25, swigDelegate26, swigDelegate27, swigDelegate28, swigDelegate29, swigDelegate30, swigDelegate31, swigDelegate32, swigDelegate33, swigDelegate34, swigDelegate35, swigDelegate36, swigDelegate37, swigDelegate38, swigDelegate39, swigDelegate40, swigDelegate41, swigDelegate42, swigDelegate43, swigDelegate44, swigDelegate45, swigDelegate46, swigDelegate47, swigDelegate48, swigDelegate49, swigDelegate50, swigDelegate51);
  }

  /// <summary>
  /// Reports whether the most-derived declaration of the named overload lies in a managed subclass
  /// rather than in ISO7816ReaderUnit or its bases.
  /// </summary>
  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Searches public and non-public instance methods on the runtime type, selecting the overload
    // whose parameter list matches methodTypes exactly.
    MethodInfo methodInfo = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, methodTypes, null);
    // IsSubclassOf is false for ISO7816ReaderUnit itself. For example, a plain ISO7816ReaderUnit
    // instance gives false for every method, while a subclass overriding getName gives true for
    // getName only.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(ISO7816ReaderUnit));
    return hasDerivedMethod;
  }

  /// <summary>
  /// Director methods are the targets of the registered delegates. Each one calls the virtual
  /// managed method, so the subclass override runs, and converts arguments and results between
  /// native pointers and wrappers.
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

  private IntPtr SwigDirectorgetPingCommand() {
    // The returned ByteVector is reduced to its raw native handle. A null result becomes a zero
    // pointer through getCPtr.
    return ByteVector.getCPtr(getPingCommand()).Handle;
  }

  private bool SwigDirectorwaitInsertion(uint arg0) {
    return waitInsertion(arg0);
  }

  /// <summary>
  /// Entry point for the overload that takes an identifier buffer and a wait limit.
  /// </summary>
  private bool SwigDirectorwaitInsertion__SWIG_1(IntPtr identifier, uint maxwait) {
    // The identifier is wrapped without ownership, so disposing this temporary ByteVector leaves
    // the native buffer untouched.
    return waitInsertion(new ByteVector(identifier, false), maxwait);
  }

  private bool SwigDirectorwaitRemoval(uint arg0) {
    return waitRemoval(arg0);
  }

  private bool SwigDirectorisConnected() {
    return isConnected();
  }

  private void SwigDirectorsetCardType(string arg0) {
    setCardType(arg0);
  }

  /// <summary>
  /// The managed createChip result is returned as its native handle; a null chip becomes a zero
  /// pointer.
  /// </summary>
  private IntPtr SwigDirectorcreateChip__SWIG_0(string type) {
    return Chip.getCPtr(createChip(type)).Handle;
  }

  private IntPtr SwigDirectorcreateChip__SWIG_1(string type, IntPtr identifier) {
    return Chip.getCPtr(createChip(type, new ByteVector(identifier, false))).Handle;
  }

  private IntPtr SwigDirectorgetNumber__SWIG_0(IntPtr chip) {
    // A zero chip pointer becomes null. Any other pointer is wrapped with ownership set to true
    // before getNumber is called.
    return ByteVector.getCPtr(getNumber(chip == IntPtr.Zero ? null : new Chip(chip, true))).Handle;
  }

  private IntPtr SwigDirectorgetSingleChip() {
    return Chip.getCPtr(getSingleChip()).Handle;
  }

  /// <summary>
  /// The vector returned by the managed getChipList is handed back as a raw handle.
  /// </summary>
  private IntPtr SwigDirectorgetChipList() {
    return ChipVector.getCPtr(getChipList()).Handle;
  }

  private IntPtr SwigDirectorgetNumber__SWIG_1(IntPtr chip, IntPtr composite) {
    // Both pointer arguments are converted separately, so either may arrive as null while the
    // other is wrapped with ownership.
    return ByteVector.getCPtr(getNumber(chip == IntPtr.Zero ? null : new Chip(chip, true), composite == IntPtr.Zero ? null : new CardsFormatComposite(composite, true))).Handle;
  }

  private bool SwigDirectorconnect() {
    return connect();
  }

  private bool SwigDirectorreconnect(int action) {
    return reconnect(action);
  }

  private bool SwigDirectorreconnect__SWIG_1() {
    return reconnect();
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

  private void SwigDirectorsetConfiguration(IntPtr config) {
    // A zero configuration pointer is passed on as null. Otherwise a wrapper that owns its
    // reference is created.
    setConfiguration(config == IntPtr.Zero ? null : new ReaderUnitConfiguration(config, true));
  }

  private IntPtr SwigDirectorgetDefaultReaderCardAdapter() {
    return ReaderCardAdapter.getCPtr(getDefaultReaderCardAdapter()).Handle;
  }

  private void SwigDirectorsetDefaultReaderCardAdapter(IntPtr defaultRca) {
    // The same zero-to-null conversion applies to the reader card adapter.
    setDefaultReaderCardAdapter(defaultRca == IntPtr.Zero ? null : new ReaderCardAdapter(defaultRca, true));
  }

  private IntPtr SwigDirectorgetDataTransport() {
    return DataTransport.getCPtr(getDataTransport()).Handle;
  }

  private void SwigDirectorsetDataTransport(IntPtr dataTransport) {
    // The same zero-to-null conversion applies to the data transport.
    setDataTransport(dataTransport == IntPtr.Zero ? null : new DataTransport(dataTransport, true));
  }

  private string SwigDirectorgetReaderSerialNumber() {
    return getReaderSerialNumber();
  }

  private IntPtr SwigDirectorgetLCDDisplay() {
    return LCDDisplay.getCPtr(getLCDDisplay()).Handle;
  }

  private void SwigDirectorsetLCDDisplay(IntPtr d) {
    // The same zero-to-null conversion applies to the LCD display.
    setLCDDisplay(d == IntPtr.Zero ? null : new LCDDisplay(d, true));
  }

  private IntPtr SwigDirectorgetLEDBuzzerDisplay() {
    return LEDBuzzerDisplay.getCPtr(getLEDBuzzerDisplay()).Handle;
  }

  private void SwigDirectorsetLEDBuzzerDisplay(IntPtr lbd) {
    // The same zero-to-null conversion applies to the LED and buzzer display.
    setLEDBuzzerDisplay(lbd == IntPtr.Zero ? null : new LEDBuzzerDisplay(lbd, true));
  }

  private void SwigDirectorsetCardTechnologies(uint bitset) {
    // The bitset is passed through as the raw uint received from native code.
    setCardTechnologies(bitset);
  }

  private uint SwigDirectorgetCardTechnologies() {
    return getCardTechnologies();
  }

  private uint SwigDirectorgetPossibleCardTechnologies() {
    return getPossibleCardTechnologies();
  }

  private IntPtr SwigDirectorgetService(int type) {
    // Native code passes the service type as an int, which is cast to ReaderServiceType without
    // any range check before the override runs.
    return ReaderService.getCPtr(getService((ReaderServiceType)type)).Handle;
  }

  private IntPtr SwigDirectorcreateDefaultResultChecker() {
    // This runs the protected createDefaultResultChecker, including a subclass override, and
    // returns its native handle.
    return ResultChecker.getCPtr(createDefaultResultChecker()).Handle;
  }

  private IntPtr SwigDirectorcreateCardProbe() {
    // A null CardProbe from the override becomes a zero pointer.
    return CardProbe.getCPtr(createCardProbe()).Handle;
  }

  private void SwigDirectorconnectToSAM() {
    connectToSAM();
  }

  private void SwigDirectordisconnectFromSAM() {
    disconnectFromSAM();
  }

  private void SwigDirectorreloadReaderConfiguration() {
    reloadReaderConfiguration();
  }

  private void SwigDirectorsetContext(string context) {
    setContext(context);
  }

  private string SwigDirectorgetContext() {
    return getContext();
  }

  private IntPtr SwigDirectorgetSAMChip() {
    // A null SAM chip becomes a zero pointer.
    return SAMChip.getCPtr(getSAMChip()).Handle;
  }

  private void SwigDirectorsetSAMChip(IntPtr t) {
    // The same zero-to-null conversion applies to the SAM chip argument.
    setSAMChip(t == IntPtr.Zero ? null : new SAMChip(t, true));
  }

  private IntPtr SwigDirectorgetSAMReaderUnit() {
    // The handle returned is the derived pointer kept in swigCPtr, not the upcast one held by the
    // base class.
    return ISO7816ReaderUnit.getCPtr(getSAMReaderUnit()).Handle;
  }

  private void SwigDirectorsetSAMReaderUnit(IntPtr t) {
    // A non-zero pointer gets a wrapper from the internal constructor with ownership and no
    // director registration of its own.
    setSAMReaderUnit(t == IntPtr.Zero ? null : new ISO7816ReaderUnit(t, true));
  }

  /// <summary>
  /// Parameter type lists that SwigDerivedClassHasMethod gives to GetMethod to pick one exact
  /// overload. Index N belongs to the method registered in slot N. An empty array matches only a
  /// parameterless overload.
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
  /// Matches waitInsertion(ByteVector, uint), which is distinct from the uint-only overload in
  /// swigMethodTypes7.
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
  /// <summary>
  /// Matches reconnect(int); swigMethodTypes20 matches reconnect() with no parameters.
  /// </summary>
  private static Type[] swigMethodTypes19 = new Type[] { typeof(int) };
  private static Type[] swigMethodTypes20 = new Type[] {  };
  private static Type[] swigMethodTypes21 = new Type[] {  };
  private static Type[] swigMethodTypes22 = new Type[] {  };
  private static Type[] swigMethodTypes23 = new Type[] {  };
  private static Type[] swigMethodTypes24 = new Type[] {  };
  private static Type[] swigMethodTypes25 = new Type[] {  };
  private static Type[] swigMethodTypes26 = new Type[] {  };
  private static Type[] swigMethodTypes27 = new Type[] { typeof(ReaderUnitConfiguration) };
  private static Type[] swigMethodTypes28 = new Type[] {  };
  private static Type[] swigMethodTypes29 = new Type[] { typeof(ReaderCardAdapter) };
  private static Type[] swigMethodTypes30 = new Type[] {  };
  private static Type[] swigMethodTypes31 = new Type[] { typeof(DataTransport) };
  private static Type[] swigMethodTypes32 = new Type[] {  };
  private static Type[] swigMethodTypes33 = new Type[] {  };
  private static Type[] swigMethodTypes34 = new Type[] { typeof(LCDDisplay) };
  private static Type[] swigMethodTypes35 = new Type[] {  };
  private static Type[] swigMethodTypes36 = new Type[] { typeof(LEDBuzzerDisplay) };
  private static Type[] swigMethodTypes37 = new Type[] { typeof(uint) };
  private static Type[] swigMethodTypes38 = new Type[] {  };
  private static Type[] swigMethodTypes39 = new Type[] {  };
  /// <summary>
  /// The enum type is listed here rather than int, because the managed override takes
  /// ReaderServiceType even though the callback receives an int.
  /// </summary>
  private static Type[] swigMethodTypes40 = new Type[] { typeof(ReaderServiceType) };
  private static Type[] swigMethodTypes41 = new Type[] {  };
  private static Type[] swigMethodTypes42 = new Type[] {  };
  private static Type[] swigMethodTypes43 = new Type[] {  };
  private static Type[] swigMethodTypes44 = new Type[] {  };
  private static Type[] swigMethodTypes45 = new Type[] {  };
  private static Type[] swigMethodTypes46 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes47 = new Type[] {  };
  private static Type[] swigMethodTypes48 = new Type[] {  };
  private static Type[] swigMethodTypes49 = new Type[] { typeof(SAMChip) };
  private static Type[] swigMethodTypes50 = new Type[] {  };
  /// <summary>
  /// Matches setSAMReaderUnit with an ISO7816ReaderUnit parameter, the last of the 52 slots.
  /// </summary>
  private static Type[] swigMethodTypes51 = new Type[] { typeof(ISO7816ReaderUnit) };
}
}
