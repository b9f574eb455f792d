/*
 * Wraps a native data transport so managed code can both call it and subclass it. Each overridable
 * method checks by reflection whether the runtime type overrides it. If it does, the method calls
 * the native explicit entry point; if not, it calls the plain one. It then rethrows any pending
 * native exception. At construction, SwigDirectorConnect hands the native object a delegate for
 * every member a subclass overrides. Native calls to those members then land in the managed
 * override through the private SwigDirector methods.
 */
namespace LibLogicalAccess {

using System;
using System.Runtime.InteropServices;

public class DummyDataTransport : DataTransport {
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from cMemoryOwn. Dispose clears it before calling the native delete, so only the first
  /// Dispose with a live handle deletes.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base wrapper receives the upcast pointer and is always passed true, independent of
  /// cMemoryOwn.
  /// </summary>
  internal DummyDataTransport(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.DummyDataTransport_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(DummyDataTransport obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DummyDataTransport() {
    // Runs Dispose if the object is collected without being disposed. Dispose in turn suppresses
    // further finalization.
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // For example, a wrapper built by the public constructor owns its object and deletes it here
      // once. One built internally with cMemoryOwn false only drops its handle. Either way the
      // handle becomes zero, so later calls skip this block.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_DummyDataTransport(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override string getTransportType() {
    // Reflection decides on every call. When the runtime type is DummyDataTransport itself, the
    // plain native entry runs. When a subclass overrides getTransportType, the
    // SwigExplicitDummyDataTransport entry runs instead, including when that override calls
    // base.getTransportType(). The members below follow the same pattern, each with its own
    // swigMethodTypes index.
    string ret = SwigDerivedClassHasMethod("getTransportType", swigMethodTypes6) ? liblogicalaccess_corePINVOKE.DummyDataTransport_getTransportTypeSwigExplicitDummyDataTransport(swigCPtr) : liblogicalaccess_corePINVOKE.DummyDataTransport_getTransportType(swigCPtr);
    // If the native call left an exception pending, it is rethrown here before ret is returned.
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override bool connect() {
    bool ret = SwigDerivedClassHasMethod("connect", swigMethodTypes7) ? liblogicalaccess_corePINVOKE.DummyDataTransport_connectSwigExplicitDummyDataTransport(swigCPtr) : liblogicalaccess_corePINVOKE.DummyDataTransport_connect(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override void disconnect() {
    // Same choice without a return value. swigMethodTypes8 is the empty list matching the
    // parameterless disconnect.
    if (SwigDerivedClassHasMethod("disconnect", swigMethodTypes8)) liblogicalaccess_corePINVOKE.DummyDataTransport_disconnectSwigExplicitDummyDataTransport(swigCPtr); else liblogicalaccess_corePINVOKE.DummyDataTransport_disconnect(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override bool isConnected() {
    bool ret = SwigDerivedClassHasMethod("isConnected", swigMethodTypes9) ? liblogicalaccess_corePINVOKE.DummyDataTransport_isConnectedSwigExplicitDummyDataTransport(swigCPtr) : liblogicalaccess_corePINVOKE.DummyDataTransport_isConnected(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public override string getName() {
    string ret = SwigDerivedClassHasMethod("getName", swigMethodTypes10) ? liblogicalaccess_corePINVOKE.DummyDataTransport_getNameSwigExplicitDummyDataTransport(swigCPtr) : liblogicalaccess_corePINVOKE.DummyDataTransport_getName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Not overridable and not dispatched by reflection. It always calls the one native entry,
  /// passing parentNode through unchanged.
  /// </summary>
  public void serialize(System.IntPtr parentNode) {
    liblogicalaccess_corePINVOKE.DummyDataTransport_serialize(swigCPtr, parentNode);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(System.IntPtr node) {
    liblogicalaccess_corePINVOKE.DummyDataTransport_unSerialize(swigCPtr, node);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = SwigDerivedClassHasMethod("getDefaultXmlNodeName", swigMethodTypes5) ? liblogicalaccess_corePINVOKE.DummyDataTransport_getDefaultXmlNodeNameSwigExplicitDummyDataTransport(swigCPtr) : liblogicalaccess_corePINVOKE.DummyDataTransport_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  protected virtual void send(ByteVector data) {
    // The managed vector is turned into its native handle with ByteVector.getCPtr before either
    // entry is called. swigMethodTypes15 lists only ByteVector, so the lookup finds this
    // one-argument send.
    if (SwigDerivedClassHasMethod("send", swigMethodTypes15)) liblogicalaccess_corePINVOKE.DummyDataTransport_sendSwigExplicitDummyDataTransport(swigCPtr, ByteVector.getCPtr(data)); else liblogicalaccess_corePINVOKE.DummyDataTransport_send(swigCPtr, ByteVector.getCPtr(data));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  protected virtual ByteVector receive(int timeout) {
    // The returned pointer is wrapped with true as the second ByteVector argument. The
    // SwigDirector methods below pass false when wrapping vectors that native code hands in.
    ByteVector ret = new ByteVector(SwigDerivedClassHasMethod("receive", swigMethodTypes16) ? liblogicalaccess_corePINVOKE.DummyDataTransport_receiveSwigExplicitDummyDataTransport(swigCPtr, timeout) : liblogicalaccess_corePINVOKE.DummyDataTransport_receive(swigCPtr, timeout), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native object is created and wrapped first, and a construction failure is rethrown. Only
  /// then are callbacks registered, because SwigDirectorConnect needs swigCPtr already set.
  /// </summary>
  public DummyDataTransport() : this(liblogicalaccess_corePINVOKE.new_DummyDataTransport(), true) {
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    SwigDirectorConnect();
  }

  /// <summary>
  /// Builds a delegate only for each member the runtime type overrides. The rest stay null and are
  /// passed as null to director_connect. For a plain DummyDataTransport every check is false, so
  /// all seventeen arguments are null.
  /// </summary>
  private void SwigDirectorConnect() {
    if (SwigDerivedClassHasMethod("serialize", swigMethodTypes0))
      swigDelegate0 = new SwigDelegateDummyDataTransport_0(SwigDirectorserialize);
    if (SwigDerivedClassHasMethod("serializeWithHeaders", swigMethodTypes1))
      swigDelegate1 = new SwigDelegateDummyDataTransport_1(SwigDirectorserializeWithHeaders);
    if (SwigDerivedClassHasMethod("serializeToFile", swigMethodTypes2))
      swigDelegate2 = new SwigDelegateDummyDataTransport_2(SwigDirectorserializeToFile);
    if (SwigDerivedClassHasMethod("unSerialize", swigMethodTypes3))
      swigDelegate3 = new SwigDelegateDummyDataTransport_3(SwigDirectorunSerialize);
    if (SwigDerivedClassHasMethod("unSerializeFromFile", swigMethodTypes4))
      swigDelegate4 = new SwigDelegateDummyDataTransport_4(SwigDirectorunSerializeFromFile);
    if (SwigDerivedClassHasMethod("getDefaultXmlNodeName", swigMethodTypes5))
      swigDelegate5 = new SwigDelegateDummyDataTransport_5(SwigDirectorgetDefaultXmlNodeName);
    if (SwigDerivedClassHasMethod("getTransportType", swigMethodTypes6))
      swigDelegate6 = new SwigDelegateDummyDataTransport_6(SwigDirectorgetTransportType);
    if (SwigDerivedClassHasMethod("connect", swigMethodTypes7))
      swigDelegate7 = new SwigDelegateDummyDataTransport_7(SwigDirectorconnect);
    if (SwigDerivedClassHasMethod("disconnect", swigMethodTypes8))
      swigDelegate8 = new SwigDelegateDummyDataTransport_8(SwigDirectordisconnect);
    if (SwigDerivedClassHasMethod("isConnected", swigMethodTypes9))
      swigDelegate9 = new SwigDelegateDummyDataTransport_9(SwigDirectorisConnected);
    if (SwigDerivedClassHasMethod("getName", swigMethodTypes10))
      swigDelegate10 = new SwigDelegateDummyDataTransport_10(SwigDirectorgetName);
    // Two sendCommand overloads share a name. The parameter lists in swigMethodTypes11
    // (ByteVector, int) and swigMethodTypes12 (ByteVector) keep their overrides apart.
    if (SwigDerivedClassHasMethod("sendCommand", swigMethodTypes11))
      swigDelegate11 = new SwigDelegateDummyDataTransport_11(SwigDirectorsendCommand__SWIG_0);
    if (SwigDerivedClassHasMethod("sendCommand", swigMethodTypes12))
      swigDelegate12 = new SwigDelegateDummyDataTransport_12(SwigDirectorsendCommand__SWIG_1);
    if (SwigDerivedClassHasMethod("getLastCommand", swigMethodTypes13))
      swigDelegate13 = new SwigDelegateDummyDataTransport_13(SwigDirectorgetLastCommand);
    if (SwigDerivedClassHasMethod("getLastResult", swigMethodTypes14))
      swigDelegate14 = new SwigDelegateDummyDataTransport_14(SwigDirectorgetLastResult);
    if (SwigDerivedClassHasMethod("send", swigMethodTypes15))
      swigDelegate15 = new SwigDelegateDummyDataTransport_15(SwigDirectorsend);
    if (SwigDerivedClassHasMethod("receive", swigMethodTypes16))
      swigDelegate16 = new SwigDelegateDummyDataTransport_16(SwigDirectorreceive);
    // The delegates passed here are also held in the swigDelegate fields. They therefore stay
    // reachable for as long as this wrapper is.
    liblogicalaccess_corePINVOKE.DummyDataTransport_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2, swigDelegate3, swigDelegate4, swigDelegate5, swigDelegate6, swigDelegate7, swigDelegate8, swigDelegate9, swigDelegate10, swigDelegate11, swigDelegate12, swigDelegate13, swigDelegate14, swigDelegate15, swigDelegate16);
  }

  private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
    // Searches public and non-public instance methods of the runtime type for an exact match on
    // name and parameter types. An overload with other parameters is never mistaken for an
    // override.
    System.Reflection.MethodInfo methodInfo = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, methodTypes, null);
    // True only when the found method was declared in a class deriving from DummyDataTransport.
    // IsSubclassOf is false for DummyDataTransport itself and for its base classes, so members
    // that are not overridden report false.
    bool hasDerivedMethod = methodInfo.DeclaringType.IsSubclassOf(typeof(DummyDataTransport));
    return hasDerivedMethod;
  }

  /// <summary>
  /// These private methods are the targets of the delegates given to native code. Each calls the
  /// virtual member, so the call reaches the managed override.
  /// </summary>
  private string SwigDirectorserialize() {
    return serialize();
  }

  private string SwigDirectorserializeWithHeaders() {
    return serializeWithHeaders();
  }

  private void SwigDirectorserializeToFile(string filename) {
    serializeToFile(filename);
  }

  private void SwigDirectorunSerialize(string xmlstring, string rootNode) {
    unSerialize(xmlstring, rootNode);
  }

  private void SwigDirectorunSerializeFromFile(string filename) {
    unSerializeFromFile(filename);
  }

  private string SwigDirectorgetDefaultXmlNodeName() {
    return getDefaultXmlNodeName();
  }

  private string SwigDirectorgetTransportType() {
    return getTransportType();
  }

  private bool SwigDirectorconnect() {
    return connect();
  }

  private void SwigDirectordisconnect() {
    disconnect();
  }

  private bool SwigDirectorisConnected() {
    return isConnected();
  }

  private string SwigDirectorgetName() {
    return getName();
  }

  private IntPtr SwigDirectorsendCommand__SWIG_0(IntPtr command, int timeout) {
    // The incoming native pointer is wrapped with false as the second argument. The override's
    // result is turned back into its raw pointer through getCPtr and Handle, and that pointer is
    // what native code receives.
    return ByteVector.getCPtr(sendCommand(new ByteVector(command, false), timeout)).Handle;
  }

  private IntPtr SwigDirectorsendCommand__SWIG_1(IntPtr command) {
    return ByteVector.getCPtr(sendCommand(new ByteVector(command, false))).Handle;
  }

  private IntPtr SwigDirectorgetLastCommand() {
    return ByteVector.getCPtr(getLastCommand()).Handle;
  }

  private IntPtr SwigDirectorgetLastResult() {
    return ByteVector.getCPtr(getLastResult()).Handle;
  }

  private void SwigDirectorsend(IntPtr data) {
    // Same wrapping as the sendCommand callbacks, with no result to convert back.
    send(new ByteVector(data, false));
  }

  private IntPtr SwigDirectorreceive(int timeout) {
    // Passes back the raw handle of the vector that receive returns.
    return ByteVector.getCPtr(receive(timeout)).Handle;
  }

  /// <summary>
  /// Each field keeps one registered callback referenced. Its number matches the swigMethodTypes
  /// array and delegate type with the same index.
  /// </summary>
  private SwigDelegateDummyDataTransport_0 swigDelegate0;
  private SwigDelegateDummyDataTransport_1 swigDelegate1;
  private SwigDelegateDummyDataTransport_2 swigDelegate2;
  private SwigDelegateDummyDataTransport_3 swigDelegate3;
  private SwigDelegateDummyDataTransport_4 swigDelegate4;
  private SwigDelegateDummyDataTransport_5 swigDelegate5;
  private SwigDelegateDummyDataTransport_6 swigDelegate6;
  private SwigDelegateDummyDataTransport_7 swigDelegate7;
  private SwigDelegateDummyDataTransport_8 swigDelegate8;
  private SwigDelegateDummyDataTransport_9 swigDelegate9;
  private SwigDelegateDummyDataTransport_10 swigDelegate10;
  private SwigDelegateDummyDataTransport_11 swigDelegate11;
  private SwigDelegateDummyDataTransport_12 swigDelegate12;
  private SwigDelegateDummyDataTransport_13 swigDelegate13;
  private SwigDelegateDummyDataTransport_14 swigDelegate14;
  private SwigDelegateDummyDataTransport_15 swigDelegate15;
  private SwigDelegateDummyDataTransport_16 swigDelegate16;

  /// <summary>
  /// Parameter type lists for the exact-signature lookups. Index n pairs with swigDelegate n and
  /// SwigDelegateDummyDataTransport_n.
  /// </summary>
  private static Type[] swigMethodTypes0 = new Type[] {  };
  private static Type[] swigMethodTypes1 = new Type[] {  };
  private static Type[] swigMethodTypes2 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes3 = new Type[] { typeof(string), typeof(string) };
  private static Type[] swigMethodTypes4 = new Type[] { typeof(string) };
  private static Type[] swigMethodTypes5 = new Type[] {  };
  private static Type[] swigMethodTypes6 = new Type[] {  };
  private static Type[] swigMethodTypes7 = new Type[] {  };
  private static Type[] swigMethodTypes8 = new Type[] {  };
  private static Type[] swigMethodTypes9 = new Type[] {  };
  private static Type[] swigMethodTypes10 = new Type[] {  };
  private static Type[] swigMethodTypes11 = new Type[] { typeof(ByteVector), typeof(int) };
  private static Type[] swigMethodTypes12 = new Type[] { typeof(ByteVector) };
  private static Type[] swigMethodTypes13 = new Type[] {  };
  private static Type[] swigMethodTypes14 = new Type[] {  };
  private static Type[] swigMethodTypes15 = new Type[] { typeof(ByteVector) };
  private static Type[] swigMethodTypes16 = new Type[] { typeof(int) };
  /// <summary>
  /// Callback signatures as native code sees them. ByteVector parameters and results cross as
  /// IntPtr, while strings, bools and ints cross as themselves.
  /// </summary>
  public delegate string SwigDelegateDummyDataTransport_0();
  public delegate string SwigDelegateDummyDataTransport_1();
  public delegate void SwigDelegateDummyDataTransport_2(string filename);
  public delegate void SwigDelegateDummyDataTransport_3(string xmlstring, string rootNode);
  public delegate void SwigDelegateDummyDataTransport_4(string filename);
  public delegate string SwigDelegateDummyDataTransport_5();
  public delegate string SwigDelegateDummyDataTransport_6();
  public delegate bool SwigDelegateDummyDataTransport_7();
  public delegate void SwigDelegateDummyDataTransport_8();
  public delegate bool SwigDelegateDummyDataTransport_9();
  public delegate string SwigDelegateDummyDataTransport_10();
  public delegate IntPtr SwigDelegateDummyDataTransport_11(IntPtr command, int timeout);
  public delegate IntPtr SwigDelegateDummyDataTransport_12(IntPtr command);
  public delegate IntPtr SwigDelegateDummyDataTransport_13();
  public delegate IntPtr SwigDelegateDummyDataTransport_14();
  public delegate void SwigDelegateDummyDataTransport_15(IntPtr data);
  public delegate IntPtr SwigDelegateDummyDataTransport_16(int timeout);
}

}
