/*
 * Wraps a native dummy reader unit so managed code can drive it and can also subclass it to
 * replace its behaviour. Each public override calls into the native library through
 * liblogicalaccess_corePINVOKE, picking one of two native entries depending on whether the runtime
 * type overrides that method. It then rethrows any native error left pending. In the other
 * direction, the public constructor registers a delegate for each method the runtime subclass
 * overrides, so native calls to those virtual methods land in the private SwigDirector methods and
 * from there in the managed overrides. The native handle and its ownership flag are shared by
 * every call and are released by Dispose.
 */
using System;
using System.Runtime.InteropServices;



namespace LibLogicalAccess
{
	/// <summary>
	/// Keeps its own handle and ownership flag beside those held by ReaderUnit. The base receives
	/// the pointer as returned by DummyReaderUnit_SWIGSmartPtrUpcast, while this class stores the
	/// pointer it was given, so both wrappers refer to the same native object through differently
	/// typed pointers.
	/// </summary>
	public class DummyReaderUnit : ReaderUnit
    {
		/// <summary>
		/// Wraps an existing native pointer without creating anything. The base is always told it
		/// owns its pointer, while cMemoryOwn only decides whether this class's Dispose deletes the
		/// native object; passing false leaves that deletion to whoever else owns it.
		/// </summary>
		internal DummyReaderUnit(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.DummyReaderUnit_SWIGSmartPtrUpcast(cPtr), true)
        {
			swigCMemOwnDerived = cMemoryOwn;
			swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// Returns the handle to hand to native calls; a null wrapper maps to a zero handle, so
		/// native code receives a null pointer instead of the lookup throwing.
		/// </summary>
		internal static HandleRef getCPtr(DummyReaderUnit obj) {
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// Runs Dispose when the wrapper was never disposed explicitly, so a native object this
		/// wrapper owns is still deleted.
		/// </summary>
		~DummyReaderUnit() {
			Dispose();
		}

		public override void Dispose() {
			// Locking on the instance stops two threads disposing the same wrapper from both
			// reaching the delete call.
			lock(this) {
				if (swigCPtr.Handle != IntPtr.Zero) {
					// The flag is cleared before deleting, so any later Dispose, including the one
					// from the finalizer, finds it false and never deletes the same native object
					// twice.
					if (swigCMemOwnDerived) {
						swigCMemOwnDerived = false;
						liblogicalaccess_corePINVOKE.delete_DummyReaderUnit(swigCPtr);
					}
					// Zeroing the handle makes later Dispose calls skip this block, and any native
					// call made afterwards passes a null pointer.
					swigCPtr = new HandleRef(null, IntPtr.Zero);
				}
				// Once disposed there is nothing left for the finalizer, so it is suppressed;
				// base.Dispose comes last so ReaderUnit deals with its own pointer after this one
				// is cleared.
				GC.SuppressFinalize(this);
				base.Dispose();
			}
		}

		/// <summary>
		/// Creates a new native dummy reader unit with the given name and owns it. A creation
		/// failure is rethrown before the director is connected, so callbacks are only registered
		/// on an object that was built. SwigDirectorConnect relies on GetType(), which already
		/// yields the most derived type here, so overrides in a subclass are detected even though
		/// that subclass's constructor body hasn't run yet.
		/// </summary>
		public DummyReaderUnit(string name) : this(liblogicalaccess_corePINVOKE.new_DummyReaderUnit(name), true) {
			if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			SwigDirectorConnect();
		}

		/// <summary>
		/// When the runtime type overrides waitInsertion(uint), the explicit native entry is
		/// called; otherwise the ordinary virtual entry is used. In the override case a delegate
		/// for this method is registered, so the ordinary entry would dispatch back into the
		/// override and an override calling base.waitInsertion would recurse without end. For a
		/// plain DummyReaderUnit the check is false and the ordinary entry is taken.
		/// </summary>
		public override bool waitInsertion(uint maxwait) {
		  bool ret = (SwigDerivedClassHasMethod("waitInsertion", swigMethodTypes7)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_waitInsertionSwigExplicitDummyReaderUnit(swigCPtr, maxwait) : liblogicalaccess_corePINVOKE.DummyReaderUnit_waitInsertion(swigCPtr, maxwait);
		  // Native errors are left as a pending exception rather than thrown across the boundary;
		  // checking straight after the call turns one into a managed throw before the result is
		  // returned.
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Same dispatch as waitInsertion; swigMethodTypes9 holds a single uint, so only the
		/// waitRemoval(uint) overload decides which native entry runs.
		/// </summary>
		public override bool waitRemoval(uint maxwait) {
		  bool ret = (SwigDerivedClassHasMethod("waitRemoval", swigMethodTypes9)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_waitRemovalSwigExplicitDummyReaderUnit(swigCPtr, maxwait) : liblogicalaccess_corePINVOKE.DummyReaderUnit_waitRemoval(swigCPtr, maxwait);
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Checked against the parameterless signature in swigMethodTypes10, so an isConnected
		/// overload with parameters in a subclass would not switch the entry.
		/// </summary>
		public override bool isConnected() {
		  bool ret = (SwigDerivedClassHasMethod("isConnected", swigMethodTypes10)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_isConnectedSwigExplicitDummyReaderUnit(swigCPtr) : liblogicalaccess_corePINVOKE.DummyReaderUnit_isConnected(swigCPtr);
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// With no result to return, the pending check is the only step after the native call;
		/// cardType is passed to native code unchanged.
		/// </summary>
		public override void setCardType(string cardType) {
			if (SwigDerivedClassHasMethod("setCardType", swigMethodTypes11)) liblogicalaccess_corePINVOKE.DummyReaderUnit_setCardTypeSwigExplicitDummyReaderUnit(swigCPtr, cardType); else liblogicalaccess_corePINVOKE.DummyReaderUnit_setCardType(swigCPtr, cardType);
			if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// The raw pointer from whichever entry is chosen goes to
		/// liblogicalaccess_corePINVOKE.createChip with false before the pending check, so a
		/// wrapper may be built from a failed call and is then dropped when the pending exception
		/// is thrown.
		/// </summary>
		public override Chip getSingleChip() {
		  Chip ret = liblogicalaccess_corePINVOKE.createChip((SwigDerivedClassHasMethod("getSingleChip", swigMethodTypes15)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_getSingleChipSwigExplicitDummyReaderUnit(swigCPtr) : liblogicalaccess_corePINVOKE.DummyReaderUnit_getSingleChip(swigCPtr), false);
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// The returned vector is wrapped with true as its ownership argument, the same kind of
		/// flag this class uses to decide deletion in Dispose.
		/// </summary>
		public override ChipVector getChipList() {
		  ChipVector ret = new ChipVector((SwigDerivedClassHasMethod("getChipList", swigMethodTypes16)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_getChipListSwigExplicitDummyReaderUnit(swigCPtr) : liblogicalaccess_corePINVOKE.DummyReaderUnit_getChipList(swigCPtr), true);
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Uses the parameterless signature in swigMethodTypes18; the boolean result comes straight
		/// from native code after the pending check.
		/// </summary>
		public override bool connect() {
		  bool ret = (SwigDerivedClassHasMethod("connect", swigMethodTypes18)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_connectSwigExplicitDummyReaderUnit(swigCPtr) : liblogicalaccess_corePINVOKE.DummyReaderUnit_connect(swigCPtr);
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Follows the same explicit-or-virtual choice as connect, keyed on swigMethodTypes21.
		/// </summary>
		public override void disconnect() {
			if (SwigDerivedClassHasMethod("disconnect", swigMethodTypes21)) liblogicalaccess_corePINVOKE.DummyReaderUnit_disconnectSwigExplicitDummyReaderUnit(swigCPtr); else liblogicalaccess_corePINVOKE.DummyReaderUnit_disconnect(swigCPtr);
			if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Uses swigMethodTypes22; an override that calls base.connectToReader reaches the explicit
		/// native entry rather than itself.
		/// </summary>
		public override bool connectToReader() {
		  bool ret = (SwigDerivedClassHasMethod("connectToReader", swigMethodTypes22)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_connectToReaderSwigExplicitDummyReaderUnit(swigCPtr) : liblogicalaccess_corePINVOKE.DummyReaderUnit_connectToReader(swigCPtr);
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Keyed on swigMethodTypes23; like disconnect it only throws when native code left an
		/// error pending.
		/// </summary>
		public override void disconnectFromReader() {
			if (SwigDerivedClassHasMethod("disconnectFromReader", swigMethodTypes23)) liblogicalaccess_corePINVOKE.DummyReaderUnit_disconnectFromReaderSwigExplicitDummyReaderUnit(swigCPtr); else liblogicalaccess_corePINVOKE.DummyReaderUnit_disconnectFromReader(swigCPtr);
			if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Returns the native name string; for a plain DummyReaderUnit this is the native reader's
		/// own getName.
		/// </summary>
		public override string getName() {
		  string ret = (SwigDerivedClassHasMethod("getName", swigMethodTypes24)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_getNameSwigExplicitDummyReaderUnit(swigCPtr) : liblogicalaccess_corePINVOKE.DummyReaderUnit_getName(swigCPtr);
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Keyed on swigMethodTypes32; the string result is returned only after the pending check
		/// passes.
		/// </summary>
		public override string getReaderSerialNumber() {
		  string ret = (SwigDerivedClassHasMethod("getReaderSerialNumber", swigMethodTypes32)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_getReaderSerialNumberSwigExplicitDummyReaderUnit(swigCPtr) : liblogicalaccess_corePINVOKE.DummyReaderUnit_getReaderSerialNumber(swigCPtr);
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// A zero native pointer yields null instead of a wrapper around an empty handle; a
		/// non-zero one is wrapped with true as its ownership argument. Being protected virtual, a
		/// subclass can supply its own probe, which SwigDirectorcreateCardProbe then hands to
		/// native code.
		/// </summary>
		protected virtual CardProbe createCardProbe() {
		  IntPtr cPtr = (SwigDerivedClassHasMethod("createCardProbe", swigMethodTypes42)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_createCardProbeSwigExplicitDummyReaderUnit(swigCPtr) : liblogicalaccess_corePINVOKE.DummyReaderUnit_createCardProbe(swigCPtr);
		  CardProbe ret = (cPtr == IntPtr.Zero) ? null : new CardProbe(cPtr, true);
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// Same null-or-owned wrapping as createCardProbe, keyed on swigMethodTypes41.
		/// </summary>
		protected virtual ResultChecker createDefaultResultChecker() {
		  IntPtr cPtr = (SwigDerivedClassHasMethod("createDefaultResultChecker", swigMethodTypes41)) ? liblogicalaccess_corePINVOKE.DummyReaderUnit_createDefaultResultCheckerSwigExplicitDummyReaderUnit(swigCPtr) : liblogicalaccess_corePINVOKE.DummyReaderUnit_createDefaultResultChecker(swigCPtr);
		  ResultChecker ret = (cPtr == IntPtr.Zero) ? null : new ResultChecker(cPtr, true);
		  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
			return ret;
		}

		/// <summary>
		/// The delegate types mirror the native callback slots one for one: the number in each name
		/// is the slot index shared with swigMethodTypesN, swigDelegateN and the argument order of
		/// DummyReaderUnit_director_connect. Native object arguments and results travel as IntPtr
		/// and are wrapped or unwrapped in the SwigDirector methods.
		/// </summary>
		public delegate string SwigDelegateDummyReaderUnit_0();
		public delegate string SwigDelegateDummyReaderUnit_1();
		public delegate void SwigDelegateDummyReaderUnit_2(string filename);
		public delegate void SwigDelegateDummyReaderUnit_3(string xmlstring, string rootNode);
		public delegate void SwigDelegateDummyReaderUnit_4(string filename);
		public delegate string SwigDelegateDummyReaderUnit_5();
		public delegate IntPtr SwigDelegateDummyReaderUnit_6();
		/// <summary>
		/// Slots 7 and 8 are both waitInsertion overloads, told apart only by their parameter
		/// lists.
		/// </summary>
		public delegate bool SwigDelegateDummyReaderUnit_7(uint maxwait);
		public delegate bool SwigDelegateDummyReaderUnit_8(IntPtr identifier, uint maxwait);
		public delegate bool SwigDelegateDummyReaderUnit_9(uint maxwait);
		public delegate bool SwigDelegateDummyReaderUnit_10();
		public delegate void SwigDelegateDummyReaderUnit_11(string cardType);
		public delegate IntPtr SwigDelegateDummyReaderUnit_12(string type);
		public delegate IntPtr SwigDelegateDummyReaderUnit_13(string type, IntPtr identifier);
		/// <summary>
		/// Slots 14 and 17 are the two getNumber overloads, with and without a composite argument.
		/// </summary>
		public delegate IntPtr SwigDelegateDummyReaderUnit_14(IntPtr chip);
		public delegate IntPtr SwigDelegateDummyReaderUnit_15();
		public delegate IntPtr SwigDelegateDummyReaderUnit_16();
		public delegate IntPtr SwigDelegateDummyReaderUnit_17(IntPtr chip, IntPtr composite);
		public delegate bool SwigDelegateDummyReaderUnit_18();
		/// <summary>
		/// Slots 19 and 20 are the two reconnect overloads; the action crosses the boundary as a
		/// plain int.
		/// </summary>
		public delegate bool SwigDelegateDummyReaderUnit_19(int action);
		public delegate bool SwigDelegateDummyReaderUnit_20();
		public delegate void SwigDelegateDummyReaderUnit_21();
		public delegate bool SwigDelegateDummyReaderUnit_22();
		public delegate void SwigDelegateDummyReaderUnit_23();
		public delegate string SwigDelegateDummyReaderUnit_24();
		public delegate string SwigDelegateDummyReaderUnit_25();
		public delegate IntPtr SwigDelegateDummyReaderUnit_26();
		public delegate void SwigDelegateDummyReaderUnit_27(IntPtr config);
		public delegate IntPtr SwigDelegateDummyReaderUnit_28();
		public delegate void SwigDelegateDummyReaderUnit_29(IntPtr defaultRca);
		public delegate IntPtr SwigDelegateDummyReaderUnit_30();
		public delegate void SwigDelegateDummyReaderUnit_31(IntPtr dataTransport);
		public delegate string SwigDelegateDummyReaderUnit_32();
		public delegate IntPtr SwigDelegateDummyReaderUnit_33();
		public delegate void SwigDelegateDummyReaderUnit_34(IntPtr d);
		public delegate IntPtr SwigDelegateDummyReaderUnit_35();
		public delegate void SwigDelegateDummyReaderUnit_36(IntPtr lbd);
		public delegate void SwigDelegateDummyReaderUnit_37(uint bitset);
		public delegate uint SwigDelegateDummyReaderUnit_38();
		public delegate uint SwigDelegateDummyReaderUnit_39();
		/// <summary>
		/// The service type crosses as an int and is cast to ReaderServiceType in
		/// SwigDirectorgetService.
		/// </summary>
		public delegate IntPtr SwigDelegateDummyReaderUnit_40(int type);
		public delegate IntPtr SwigDelegateDummyReaderUnit_41();
		public delegate IntPtr SwigDelegateDummyReaderUnit_42();

		/// <summary>
		/// Pointer to the native object typed as DummyReaderUnit, separate from the base's pointer;
		/// zero once Dispose has run.
		/// </summary>
		private HandleRef swigCPtr;
		/// <summary>
		/// True only while this wrapper must delete the native object; Dispose clears it before
		/// deleting.
		/// </summary>
		private bool swigCMemOwnDerived;
		/// <summary>
		/// Each delegate is held in a field so it stays reachable as long as this wrapper does;
		/// native code keeps calling through the function pointer it was given, and a delegate
		/// referenced only from native code could be collected. Fields for methods that are not
		/// overridden stay null.
		/// </summary>
		private SwigDelegateDummyReaderUnit_0 swigDelegate0;
		private SwigDelegateDummyReaderUnit_1 swigDelegate1;
		private SwigDelegateDummyReaderUnit_2 swigDelegate2;
		private SwigDelegateDummyReaderUnit_3 swigDelegate3;
		private SwigDelegateDummyReaderUnit_4 swigDelegate4;
		private SwigDelegateDummyReaderUnit_5 swigDelegate5;
		private SwigDelegateDummyReaderUnit_6 swigDelegate6;
		private SwigDelegateDummyReaderUnit_7 swigDelegate7;
		private SwigDelegateDummyReaderUnit_8 swigDelegate8;
		private SwigDelegateDummyReaderUnit_9 swigDelegate9;
		private SwigDelegateDummyReaderUnit_10 swigDelegate10;
		private SwigDelegateDummyReaderUnit_11 swigDelegate11;
		private SwigDelegateDummyReaderUnit_12 swigDelegate12;
		private SwigDelegateDummyReaderUnit_13 swigDelegate13;
		private SwigDelegateDummyReaderUnit_14 swigDelegate14;
		private SwigDelegateDummyReaderUnit_15 swigDelegate15;
		private SwigDelegateDummyReaderUnit_16 swigDelegate16;
		private SwigDelegateDummyReaderUnit_17 swigDelegate17;
		private SwigDelegateDummyReaderUnit_18 swigDelegate18;
		private SwigDelegateDummyReaderUnit_19 swigDelegate19;
		private SwigDelegateDummyReaderUnit_20 swigDelegate20;
		private SwigDelegateDummyReaderUnit_21 swigDelegate21;
		private SwigDelegateDummyReaderUnit_22 swigDelegate22;
		private SwigDelegateDummyReaderUnit_23 swigDelegate23;
		private SwigDelegateDummyReaderUnit_24 swigDelegate24;
		private SwigDelegateDummyReaderUnit_25 swigDelegate25;
		private SwigDelegateDummyReaderUnit_26 swigDelegate26;
		private SwigDelegateDummyReaderUnit_27 swigDelegate27;
		private SwigDelegateDummyReaderUnit_28 swigDelegate28;
		private SwigDelegateDummyReaderUnit_29 swigDelegate29;
		private SwigDelegateDummyReaderUnit_30 swigDelegate30;
		private SwigDelegateDummyReaderUnit_31 swigDelegate31;
		private SwigDelegateDummyReaderUnit_32 swigDelegate32;
		private SwigDelegateDummyReaderUnit_33 swigDelegate33;
		private SwigDelegateDummyReaderUnit_34 swigDelegate34;
		private SwigDelegateDummyReaderUnit_35 swigDelegate35;
		private SwigDelegateDummyReaderUnit_36 swigDelegate36;
		private SwigDelegateDummyReaderUnit_37 swigDelegate37;
		private SwigDelegateDummyReaderUnit_38 swigDelegate38;
		private SwigDelegateDummyReaderUnit_39 swigDelegate39;
		private SwigDelegateDummyReaderUnit_40 swigDelegate40;
		private SwigDelegateDummyReaderUnit_41 swigDelegate41;
		private SwigDelegateDummyReaderUnit_42 swigDelegate42;

		/// <summary>
		/// Builds a delegate only for each method the runtime subclass overrides and hands all 43
		/// slots to native code in one call, passing null for the rest. For a plain DummyReaderUnit
		/// every check is false, so all 43 slots are null. The argument order must stay in step
		/// with the delegate numbers.
		/// </summary>
		private void SwigDirectorConnect() {
			if (SwigDerivedClassHasMethod("serialize", swigMethodTypes0))
				swigDelegate0 = new SwigDelegateDummyReaderUnit_0(SwigDirectorserialize__SWIG_0_0);
			if (SwigDerivedClassHasMethod("serializeWithHeaders", swigMethodTypes1))
				swigDelegate1 = new SwigDelegateDummyReaderUnit_1(SwigDirectorserializeWithHeaders);
			if (SwigDerivedClassHasMethod("serializeToFile", swigMethodTypes2))
				swigDelegate2 = new SwigDelegateDummyReaderUnit_2(SwigDirectorserializeToFile);
			if (SwigDerivedClassHasMethod("unSerialize", swigMethodTypes3))
				swigDelegate3 = new SwigDelegateDummyReaderUnit_3(SwigDirectorunSerialize__SWIG_0_0);
			if (SwigDerivedClassHasMethod("unSerializeFromFile", swigMethodTypes4))
				swigDelegate4 = new SwigDelegateDummyReaderUnit_4(SwigDirectorunSerializeFromFile);
			if (SwigDerivedClassHasMethod("getDefaultXmlNodeName", swigMethodTypes5))
				swigDelegate5 = new SwigDelegateDummyReaderUnit_5(SwigDirectorgetDefaultXmlNodeName);
			if (SwigDerivedClassHasMethod("getPingCommand", swigMethodTypes6))
				swigDelegate6 = new SwigDelegateDummyReaderUnit_6(SwigDirectorgetPingCommand);
			// The two waitInsertion overloads are told apart by swigMethodTypes7 and
			// swigMethodTypes8, so overriding one registers only its own slot.
			if (SwigDerivedClassHasMethod("waitInsertion", swigMethodTypes7))
				swigDelegate7 = new SwigDelegateDummyReaderUnit_7(SwigDirectorwaitInsertion);
			if (SwigDerivedClassHasMethod("waitInsertion", swigMethodTypes8))
				swigDelegate8 = new SwigDelegateDummyReaderUnit_8(SwigDirectorwaitInsertion__SWIG_1);
			if (SwigDerivedClassHasMethod("waitRemoval", swigMethodTypes9))
				swigDelegate9 = new SwigDelegateDummyReaderUnit_9(SwigDirectorwaitRemoval);
			if (SwigDerivedClassHasMethod("isConnected", swigMethodTypes10))
				swigDelegate10 = new SwigDelegateDummyReaderUnit_10(SwigDirectorisConnected);
			if (SwigDerivedClassHasMethod("setCardType", swigMethodTypes11))
				swigDelegate11 = new SwigDelegateDummyReaderUnit_11(SwigDirectorsetCardType);
			// createChip(string) and createChip(string, ByteVector) fill separate slots 12 and 13.
			if (SwigDerivedClassHasMethod("createChip", swigMethodTypes12))
				swigDelegate12 = new SwigDelegateDummyReaderUnit_12(SwigDirectorcreateChip__SWIG_0);
			if (SwigDerivedClassHasMethod("createChip", swigMethodTypes13))
				swigDelegate13 = new SwigDelegateDummyReaderUnit_13(SwigDirectorcreateChip__SWIG_1);
			if (SwigDerivedClassHasMethod("getNumber", swigMethodTypes14))
				swigDelegate14 = new SwigDelegateDummyReaderUnit_14(SwigDirectorgetNumber__SWIG_0);
			if (SwigDerivedClassHasMethod("getSingleChip", swigMethodTypes15))
				swigDelegate15 = new SwigDelegateDummyReaderUnit_15(SwigDirectorgetSingleChip);
			if (SwigDerivedClassHasMethod("getChipList", swigMethodTypes16))
				swigDelegate16 = new SwigDelegateDummyReaderUnit_16(SwigDirectorgetChipList);
			if (SwigDerivedClassHasMethod("getNumber", swigMethodTypes17))
				swigDelegate17 = new SwigDelegateDummyReaderUnit_17(SwigDirectorgetNumber__SWIG_1);
			if (SwigDerivedClassHasMethod("connect", swigMethodTypes18))
				swigDelegate18 = new SwigDelegateDummyReaderUnit_18(SwigDirectorconnect);
			// reconnect(int) and reconnect() fill slots 19 and 20 independently.
			if (SwigDerivedClassHasMethod("reconnect", swigMethodTypes19))
				swigDelegate19 = new SwigDelegateDummyReaderUnit_19(SwigDirectorreconnect__SWIG_0);
			if (SwigDerivedClassHasMethod("reconnect", swigMethodTypes20))
				swigDelegate20 = new SwigDelegateDummyReaderUnit_20(SwigDirectorreconnect__SWIG_1);
			if (SwigDerivedClassHasMethod("disconnect", swigMethodTypes21))
				swigDelegate21 = new SwigDelegateDummyReaderUnit_21(SwigDirectordisconnect);
			if (SwigDerivedClassHasMethod("connectToReader", swigMethodTypes22))
				swigDelegate22 = new SwigDelegateDummyReaderUnit_22(SwigDirectorconnectToReader);
			if (SwigDerivedClassHasMethod("disconnectFromReader", swigMethodTypes23))
				swigDelegate23 = new SwigDelegateDummyReaderUnit_23(SwigDirectordisconnectFromReader);
			if (SwigDerivedClassHasMethod("getName", swigMethodTypes24))
				swigDelegate24 = new SwigDelegateDummyReaderUnit_24(SwigDirectorgetName);
			if (SwigDerivedClassHasMethod("getConnectedName", swigMethodTypes25))
				swigDelegate25 = new SwigDelegateDummyReaderUnit_25(SwigDirectorgetConnectedName);
			if (SwigDerivedClassHasMethod("getConfiguration", swigMethodTypes26))
				swigDelegate26 = new SwigDelegateDummyReaderUnit_26(SwigDirectorgetConfiguration);
			if (SwigDerivedClassHasMethod("setConfiguration", swigMethodTypes27))
				swigDelegate27 = new SwigDelegateDummyReaderUnit_27(SwigDirectorsetConfiguration);
			if (SwigDerivedClassHasMethod("getDefaultReaderCardAdapter", swigMethodTypes28))
				swigDelegate28 = new SwigDelegateDummyReaderUnit_28(SwigDirectorgetDefaultReaderCardAdapter);
			if (SwigDerivedClassHasMethod("setDefaultReaderCardAdapter", swigMethodTypes29))
				swigDelegate29 = new SwigDelegateDummyReaderUnit_29(SwigDirectorsetDefaultReaderCardAdapter);
			if (SwigDerivedClassHasMethod("getDataTransport", swigMethodTypes30))
				swigDelegate30 = new SwigDelegateDummyReaderUnit_30(SwigDirectorgetDataTransport);
			if (SwigDerivedClassHasMethod("setDataTransport", swigMethodTypes31))
				swigDelegate31 = new SwigDelegateDummyReaderUnit_31(SwigDirectorsetDataTransport);
			if (SwigDerivedClassHasMethod("getReaderSerialNumber", swigMethodTypes32))
				swigDelegate32 = new SwigDelegateDummyReaderUnit_32(SwigDirectorgetReaderSerialNumber);
			if (SwigDerivedClassHasMethod("getLCDDisplay", swigMethodTypes33))
				swigDelegate33 = new SwigDelegateDummyReaderUnit_33(SwigDirectorgetLCDDisplay);
			if (SwigDerivedClassHasMethod("setLCDDisplay", swigMethodTypes34))
				swigDelegate34 = new SwigDelegateDummyReaderUnit_34(SwigDirectorsetLCDDisplay);
			if (SwigDerivedClassHasMethod("getLEDBuzzerDisplay", swigMethodTypes35))
				swigDelegate35 = new SwigDelegateDummyReaderUnit_35(SwigDirectorgetLEDBuzzerDisplay);
			if (SwigDerivedClassHasMethod("setLEDBuzzerDisplay", swigMethodTypes36))
				swigDelegate36 = new SwigDelegateDummyReaderUnit_36(SwigDirectorsetLEDBuzzerDisplay);
			if (SwigDerivedClassHasMethod("setCardTechnologies", swigMethodTypes37))
				swigDelegate37 = new SwigDelegateDummyReaderUnit_37(SwigDirectorsetCardTechnologies);
			if (SwigDerivedClassHasMethod("getCardTechnologies", swigMethodTypes38))
				swigDelegate38 = new SwigDelegateDummyReaderUnit_38(SwigDirectorgetCardTechnologies);
			if (SwigDerivedClassHasMethod("getPossibleCardTechnologies", swigMethodTypes39))
				swigDelegate39 = new SwigDelegateDummyReaderUnit_39(SwigDirectorgetPossibleCardTechnologies);
			// Checked with a ReaderServiceType parameter, though the delegate itself receives an
			// int.
			if (SwigDerivedClassHasMethod("getService", swigMethodTypes40))
				swigDelegate40 = new SwigDelegateDummyReaderUnit_40(SwigDirectorgetService);
			if (SwigDerivedClassHasMethod("createDefaultResultChecker", swigMethodTypes41))
				swigDelegate41 = new SwigDelegateDummyReaderUnit_41(SwigDirectorcreateDefaultResultChecker);
			if (SwigDerivedClassHasMethod("createCardProbe", swigMethodTypes42))
				swigDelegate42 = new SwigDelegateDummyReaderUnit_42(SwigDirectorcreateCardProbe);
			// Called once from the constructor; from here on native code can call back into the
			// managed overrides.
			liblogicalaccess_corePINVOKE.DummyReaderUnit_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9, swigDelegate10, swigDelegate11, swigDelegate12, swigDelegate13, swigDelegate14, swigDelegate15, swigDelegate16, swigDelegate17, swigDelegate18, swigDelegate19, swigDelegate20, swigDelegate21, swigDelegate22, swigDelegate23, swigDelegate24, swigDelegate25, swigDelegate26, swigDelegate27, swigDelegate28, swigDelegate29, swigDelegate30, swigDelegate31, swigDelegate32, swigDelegate33, swigDelegate34, swigDelegate35, swigDelegate36, swigDelegate37, swigDelegate38, swigDelegate39, swigDelegate40, swigDelegate41, swigDelegate42);
		}

		/// <summary>
		/// Looks up the method on the runtime type with the exact parameter types, including
		/// non-public instance methods so protected ones such as createCardProbe are found. A
		/// declaring type that is a strict subclass of DummyReaderUnit means a subclass overrides
		/// it. Example: MyUnit : DummyReaderUnit overriding getName gives DeclaringType MyUnit and
		/// true; without the override DeclaringType is DummyReaderUnit, and IsSubclassOf returns
		/// false because a type is not its own subclass. The reflection runs on every call of the
		/// wrapped methods.
		/// </summary>
		private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
			System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, methodTypes, null);
			bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(DummyReaderUnit));
			return hasDerivedMethod;
		}

		/// <summary>
		/// The SwigDirector methods are the targets of the registered delegates: native calls
		/// arrive here and go to the virtual managed method, so the override on the runtime type
		/// runs.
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
		/// Native code receives the native pointer inside the returned ByteVector, not the managed
		/// wrapper.
		/// </summary>
		private IntPtr SwigDirectorgetPingCommand() {
			return ByteVector.getCPtr(getPingCommand()).Handle;
		}

		private bool SwigDirectorwaitInsertion(uint maxwait) {
			return waitInsertion(maxwait);
		}

		/// <summary>
		/// The identifier is wrapped with false as its ownership argument, unlike the Chip
		/// arguments further down, which are wrapped with true.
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
		/// The managed createChip result is turned back into its native pointer for the caller.
		/// </summary>
		private IntPtr SwigDirectorcreateChip__SWIG_0(string type) {
			return Chip.getCPtr(createChip(type)).Handle;
		}

		private IntPtr SwigDirectorcreateChip__SWIG_1(string type, IntPtr identifier) {
			return Chip.getCPtr(createChip(type, new ByteVector(identifier, false))).Handle;
		}

		/// <summary>
		/// A zero chip pointer becomes null, so the override sees a missing chip as null rather
		/// than as an empty wrapper.
		/// </summary>
		private IntPtr SwigDirectorgetNumber__SWIG_0(IntPtr chip) {
			return ByteVector.getCPtr(getNumber(((chip == IntPtr.Zero) ? null : new Chip(chip, true)))).Handle;
		}

		private IntPtr SwigDirectorgetSingleChip() {
			return Chip.getCPtr(getSingleChip()).Handle;
		}

		private IntPtr SwigDirectorgetChipList() {
			return ChipVector.getCPtr(getChipList()).Handle;
		}

		/// <summary>
		/// Each pointer maps to null on its own, so either argument can be absent independently.
		/// </summary>
		private IntPtr SwigDirectorgetNumber__SWIG_1(IntPtr chip, IntPtr composite) {
			return ByteVector.getCPtr(getNumber(((chip == IntPtr.Zero) ? null : new Chip(chip, true)), ((composite == IntPtr.Zero) ? null : new CardsFormatComposite(composite, true)))).Handle;
		}

		private bool SwigDirectorconnect() {
			return connect();
		}

		/// <summary>
		/// The action value is passed on as an int without conversion.
		/// </summary>
		private bool SwigDirectorreconnect__SWIG_0(int action) {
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

		/// <summary>
		/// Getters return the native pointer held by the managed result.
		/// </summary>
		private IntPtr SwigDirectorgetConfiguration() {
			return ReaderUnitConfiguration.getCPtr(getConfiguration()).Handle;
		}

		/// <summary>
		/// Setters wrap the incoming pointer with true as its ownership argument, or pass null when
		/// it is zero; the same pattern is used for every setter down to setLEDBuzzerDisplay.
		/// </summary>
		private void SwigDirectorsetConfiguration(IntPtr config) {
			setConfiguration(((config == IntPtr.Zero) ? null : new ReaderUnitConfiguration(config, true)));
		}

		private IntPtr SwigDirectorgetDefaultReaderCardAdapter() {
			return ReaderCardAdapter.getCPtr(getDefaultReaderCardAdapter()).Handle;
		}

		private void SwigDirectorsetDefaultReaderCardAdapter(IntPtr defaultRca) {
			setDefaultReaderCardAdapter(((defaultRca == IntPtr.Zero) ? null : new ReaderCardAdapter(defaultRca, true)));
		}

		private IntPtr SwigDirectorgetDataTransport() {
			return DataTransport.getCPtr(getDataTransport()).Handle;
		}

		private void SwigDirectorsetDataTransport(IntPtr dataTransport) {
			setDataTransport(((dataTransport == IntPtr.Zero) ? null : new DataTransport(dataTransport, true)));
		}

		private string SwigDirectorgetReaderSerialNumber() {
			return getReaderSerialNumber();
		}

		private IntPtr SwigDirectorgetLCDDisplay() {
			return LCDDisplay.getCPtr(getLCDDisplay()).Handle;
		}

		private void SwigDirectorsetLCDDisplay(IntPtr d) {
			setLCDDisplay(((d == IntPtr.Zero) ? null : new LCDDisplay(d, true)));
		}

		private IntPtr SwigDirectorgetLEDBuzzerDisplay() {
			return LEDBuzzerDisplay.getCPtr(getLEDBuzzerDisplay()).Handle;
		}

		private void SwigDirectorsetLEDBuzzerDisplay(IntPtr lbd) {
			setLEDBuzzerDisplay(((lbd == IntPtr.Zero) ? null : new LEDBuzzerDisplay(lbd, true)));
		}

		/// <summary>
		/// The bitset crosses as a uint and is passed on unchanged.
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
		/// The int is cast straight to ReaderServiceType, so a value matching no named member still
		/// reaches the override.
		/// </summary>
		private IntPtr SwigDirectorgetService(int type) {
			return ReaderService.getCPtr(getService((ReaderServiceType)type)).Handle;
		}

		/// <summary>
		/// Reaches the protected virtual factory, so a subclass's own checker is what native code
		/// receives.
		/// </summary>
		private IntPtr SwigDirectorcreateDefaultResultChecker() {
			return ResultChecker.getCPtr(createDefaultResultChecker()).Handle;
		}

		private IntPtr SwigDirectorcreateCardProbe() {
			return CardProbe.getCPtr(createCardProbe()).Handle;
		}

		/// <summary>
		/// Parameter type lists used both to decide which delegates to register and which native
		/// entry to call; index N matches delegate N. An empty array selects the parameterless
		/// overload, so swigMethodTypes20 picks reconnect() while swigMethodTypes19 picks
		/// reconnect(int).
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
		/// ByteVector plus uint singles out the second waitInsertion overload from the uint-only
		/// one in swigMethodTypes7.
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
		/// Lists ReaderServiceType, matching the managed getService signature rather than the int
		/// the native slot passes.
		/// </summary>
		private static Type[] swigMethodTypes40 = new Type[] { typeof(ReaderServiceType) };
		private static Type[] swigMethodTypes41 = new Type[] {  };
		private static Type[] swigMethodTypes42 = new Type[] {  };
	}
}
