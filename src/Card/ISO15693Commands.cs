/*
 * Exposes native ISO 15693 commands on a chip: stayQuiet, block reads, writes and locks, AFI and
 * DSFID writes and locks, and queries for system information and per-block security status. Every
 * method passes this level's pointer to a liblogicalaccess_cardPINVOKE entry point, then checks
 * SWIGPendingException, so a native failure surfaces as a managed exception only after the call
 * returns. Results that are native objects come back wrapped with ownership true, so each call
 * hands the caller a fresh object to dispose. The nested SystemInformation class reads and writes
 * fields of a native object.
 */
namespace LibLogicalAccess.Card {

public class ISO15693Commands : Commands {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The Commands base receives the upcast pointer with ownership true; whether this level deletes
  /// its own pointer depends only on cMemoryOwn.
  /// </summary>
  internal ISO15693Commands(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.ISO15693Commands_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// new hides Commands.getCPtr so the pointer for this level is returned; null maps to a zero
  /// handle.
  /// </summary>
  internal new static global::System.Runtime.InteropServices.HandleRef getCPtr(ISO15693Commands obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ISO15693Commands() {
    Dispose();
  }

  /// <summary>
  /// This level's native object is deleted before Commands.Dispose runs, and the whole sequence
  /// holds the lock on this object.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_ISO15693Commands(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero);
      }
      System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Every command is virtual, so a subclass can replace any of them; this one sends the native
  /// call with no argument besides the pointer.
  /// </summary>
  public virtual void stayQuiet() {
    liblogicalaccess_cardPINVOKE.ISO15693Commands_stayQuiet(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overload with an explicit le. The two readBlock overloads call different native entry points
  /// rather than one calling the other, so a change to one does not carry over to the other.
  /// </summary>
  public virtual ByteVector readBlock(uint block, uint le) {
    // The returned pointer is wrapped without a zero check, and the ByteVector is created with
    // ownership true.
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO15693Commands_readBlock__SWIG_0(swigCPtr, block, le), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overload without le; any default length is decided on the native side, not here.
  /// </summary>
  public virtual ByteVector readBlock(uint block) {
    ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.ISO15693Commands_readBlock__SWIG_1(swigCPtr, block), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void writeBlock(uint block, ByteVector data) {
    // data is handed over as the handle from ByteVector.getCPtr; this wrapper stores no reference
    // to it after the call.
    liblogicalaccess_cardPINVOKE.ISO15693Commands_writeBlock(swigCPtr, block, ByteVector.getCPtr(data));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void lockBlock(uint block) {
    liblogicalaccess_cardPINVOKE.ISO15693Commands_lockBlock(swigCPtr, block);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// afi here and dsfid below are passed as uint with no range check in the wrapper.
  /// </summary>
  public virtual void writeAFI(uint afi) {
    liblogicalaccess_cardPINVOKE.ISO15693Commands_writeAFI(swigCPtr, afi);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes no argument and returns nothing, so a native failure shows up only through the
  /// pending-exception check.
  /// </summary>
  public virtual void lockAFI() {
    liblogicalaccess_cardPINVOKE.ISO15693Commands_lockAFI(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void writeDSFID(uint dsfid) {
    liblogicalaccess_cardPINVOKE.ISO15693Commands_writeDSFID(swigCPtr, dsfid);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void lockDSFID() {
    liblogicalaccess_cardPINVOKE.ISO15693Commands_lockDSFID(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual SystemInformation getSystemInformation() {
    // Each call builds a new SystemInformation that owns the native result, so two calls give two
    // independent objects.
    SystemInformation ret = new SystemInformation(liblogicalaccess_cardPINVOKE.ISO15693Commands_getSystemInformation(swigCPtr), true);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual byte getSecurityStatus(uint block) {
    // Returns the status byte for the given block exactly as the native call produced it; nothing
    // here interprets its bits.
    byte ret = liblogicalaccess_cardPINVOKE.ISO15693Commands_getSecurityStatus(swigCPtr, block);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Has no managed base class. Each property reads or writes a field of the native object on every
  /// access, so no value is cached on the managed side.
  /// </summary>
  public class SystemInformation : global::System.IDisposable {
    private global::System.Runtime.InteropServices.HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    internal SystemInformation(global::System.IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
    }

    internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ISO15693Commands.SystemInformation obj) {
      return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
    }

    ~SystemInformation() {
      Dispose();
    }

    /// <summary>
    /// Has no base to chain to, so it only deletes its own native object when owned and then zeroes
    /// the handle.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != global::System.IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_cardPINVOKE.delete_ISO15693Commands_SystemInformation(swigCPtr);
          }
          swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
        }
        global::System.GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Each has-flag is a separate native field from the value it names; nothing in this wrapper
    /// sets or checks one when the other changes.
    /// </summary>
    public bool hasDSFID {
      set {
        liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_hasDSFID_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        bool ret = liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_hasDSFID_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public bool hasAFI {
      set {
        liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_hasAFI_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        bool ret = liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_hasAFI_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public bool hasVICCMemorySize {
      set {
        liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_hasVICCMemorySize_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        bool ret = liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_hasVICCMemorySize_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public bool hasICReference {
      set {
        liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_hasICReference_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        bool ret = liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_hasICReference_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// ICReference, AFI and DSFID are single bytes, while blockSize and nbBlocks are signed ints.
    /// </summary>
    public byte ICReference {
      set {
        liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_ICReference_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_ICReference_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public int blockSize {
      set {
        liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_blockSize_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_blockSize_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Like blockSize, the setter sends the int straight to the native field, and the getter reads
    /// it back on each access.
    /// </summary>
    public int nbBlocks {
      set {
        liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_nbBlocks_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        int ret = liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_nbBlocks_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte AFI {
      set {
        liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_AFI_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_AFI_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public byte DSFID {
      set {
        liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_DSFID_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        byte ret = liblogicalaccess_cardPINVOKE.ISO15693Commands_SystemInformation_DSFID_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Creates a fresh native object owned by this wrapper; getSystemInformation instead adopts the
    /// object returned by the native call.
    /// </summary>
    public SystemInformation() : this(liblogicalaccess_cardPINVOKE.new_ISO15693Commands_SystemInformation(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}
}
