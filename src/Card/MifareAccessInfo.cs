/*
 * Wraps native Mifare access settings for .NET callers. MifareAccessInfo and its nested bit
 * classes each hold a HandleRef to a native object, and their public members forward to
 * liblogicalaccess_cardPINVOKE entry points. After each native call the wrapper checks
 * SWIGPendingException.Pending and rethrows the recorded exception, so a native failure surfaces
 * as a managed exception on the same call. An ownership flag in each wrapper decides whether
 * Dispose or the finalizer deletes the native object. Wrappers returned by getters either own a
 * fresh native object or borrow storage inside their parent. SectorAccessBits groups three
 * DataBlockAccessBits with one SectorTrailerAccessBits, and each MifareAccessInfo exposes one
 * SectorAccessBits through sab.
 */
namespace LibLogicalAccess.Card
{

using System;
using System.Runtime.InteropServices;

public class MifareAccessInfo : AccessInfo {
  /// <summary>
  /// Pointer to the native object as this class sees it, kept apart from the upcast pointer handed
  /// to AccessInfo; the HandleRef also keeps this wrapper reachable while a native call that uses
  /// it is running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; Dispose clears it before deleting, so a
  /// second Dispose or the finalizer cannot delete twice.
  /// </summary>
  private bool swigCMemOwnDerived;

  /// <summary>
  /// The base class receives the pointer returned by the smart-pointer upcast call and is always
  /// told it owns it, while this class records the caller's cMemoryOwn for its own pointer; the two
  /// ownerships are tracked independently.
  /// </summary>
  internal MifareAccessInfo(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareAccessInfo_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so passing null to a native setter or comparison sends a null
  /// pointer rather than throwing here.
  /// </summary>
  internal static HandleRef getCPtr(MifareAccessInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalizer path into the same Dispose; Dispose suppresses finalization, so a wrapper that was
  /// disposed explicitly is not finalized again.
  /// </summary>
  ~MifareAccessInfo() {
    Dispose();
  }

  /// <summary>
  /// Runs under a lock on the wrapper so concurrent Dispose calls see a consistent handle and flag.
  /// Order: delete the native object if owned, zero the handle, suppress finalization, then let
  /// AccessInfo release its own pointer. A repeat call finds a zero handle and skips the delete.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_cardPINVOKE.delete_MifareAccessInfo(swigCPtr);
        }
        // Zeroed even when the object was not owned, so later calls pass a null pointer instead of
        // a stale one.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Returns the native serialization as a string; unSerialize(string, string) is the matching
  /// loader.
  /// </summary>
  public override string serialize() {
    string ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_serialize__SWIG_0_0(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Loads state from xmlstring; rootNode is passed through to the native side unchanged.
  /// </summary>
  public override void unSerialize(string xmlstring, string rootNode) {
    liblogicalaccess_cardPINVOKE.MifareAccessInfo_unSerialize__SWIG_0_0(swigCPtr, xmlstring, rootNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Creates and owns a new native object. The pending-exception check sits in the body because the
  /// native constructor call runs earlier, in the chained this(...) initializer.
  /// </summary>
  public MifareAccessInfo() : this(liblogicalaccess_cardPINVOKE.new_MifareAccessInfo(), true) {
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Runs the native generateInfos on this object; it returns nothing, so any effect is visible
  /// only through the properties read afterwards.
  /// </summary>
  public override void generateInfos() {
    liblogicalaccess_cardPINVOKE.MifareAccessInfo_generateInfos(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The card type string comes from the native object, not from a managed constant.
  /// </summary>
  public override string getCardType() {
    string ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_getCardType(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is a raw native pointer forwarded without any managed-side check; the caller must
  /// supply a node the native serializer can write into.
  /// </summary>
  public void serialize(IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.MifareAccessInfo_serialize__SWIG_1(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same raw-pointer contract as serialize(IntPtr): the node is read natively and is not validated
  /// here.
  /// </summary>
  public void unSerialize(IntPtr parentNode) {
    liblogicalaccess_cardPINVOKE.MifareAccessInfo_unSerialize__SWIG_1(swigCPtr, parentNode);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
    string ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_getDefaultXmlNodeName(swigCPtr);
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ai is converted with AccessInfo.getCPtr, so any AccessInfo subclass is accepted and null
  /// becomes a zero pointer; the comparison itself happens natively.
  /// </summary>
  public override bool IsEqual(AccessInfo ai) {
    bool ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_IsEqual(swigCPtr, AccessInfo.getCPtr(ai));
    if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The setter passes the key's native pointer (zero for null) to the native setter. The getter
  /// wraps the returned pointer with ownership true, so each read yields a distinct MifareKey that
  /// deletes its native object on Dispose; a zero pointer yields null.
  /// </summary>
  public MifareKey keyA {
    set {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_keyA_set(swigCPtr, MifareKey.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareAccessInfo_keyA_get(swigCPtr);
      MifareKey ret = (cPtr == IntPtr.Zero) ? null : new MifareKey(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same set/get pattern as keyA, including null for a zero pointer and an owning wrapper on every
  /// read.
  /// </summary>
  public MifareKey keyB {
    set {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_keyB_set(swigCPtr, MifareKey.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareAccessInfo_keyB_get(swigCPtr);
      MifareKey ret = (cPtr == IntPtr.Zero) ? null : new MifareKey(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A plain bool forwarded in both directions; nothing is cached in managed code, so each read
  /// reflects the native field.
  /// </summary>
  public bool useMAD {
    set {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_useMAD_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_useMAD_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as keyA: the setter sends a zero pointer for null, and the getter returns an
  /// owning wrapper or null.
  /// </summary>
  public MifareKey madKeyA {
    set {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_madKeyA_set(swigCPtr, MifareKey.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareAccessInfo_madKeyA_get(swigCPtr);
      MifareKey ret = (cPtr == IntPtr.Zero) ? null : new MifareKey(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as madKeyA, applied to the separate madKeyB field.
  /// </summary>
  public MifareKey madKeyB {
    set {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_madKeyB_set(swigCPtr, MifareKey.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareAccessInfo_madKeyB_get(swigCPtr);
      MifareKey ret = (cPtr == IntPtr.Zero) ? null : new MifareKey(cPtr, true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Unlike the key properties, the getter has no zero check and always wraps the returned pointer
  /// as an owning SectorAccessBits. Dispose each returned wrapper when done, since each read owns
  /// its own native object.
  /// </summary>
  public SectorAccessBits sab {
    set {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_sab_set(swigCPtr, SectorAccessBits.getCPtr(value));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SectorAccessBits ret = new SectorAccessBits(liblogicalaccess_cardPINVOKE.MifareAccessInfo_sab_get(swigCPtr), true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// gpb is a single byte forwarded unchanged in both directions, with no range check in managed
  /// code.
  /// </summary>
  public byte gpb {
    set {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_gpb_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_gpb_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same byte forwarding as gpb, for the separate madGPB field.
  /// </summary>
  public byte madGPB {
    set {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_madGPB_set(swigCPtr, value);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_madGPB_get(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Base for the per-block bit wrappers. swigCMemOwn is protected so the derived Dispose overrides
  /// can clear it before calling base.Dispose.
  /// </summary>
  public class BlockAccessBits : IDisposable {
    private HandleRef swigCPtr;
    /// <summary>
    /// Shared with subclasses. A subclass that deletes through its own pointer sets this to false,
    /// so this class's Dispose then only zeroes its handle. For example, an owning
    /// DataBlockAccessBits is disposed: the flag goes from true to false, the native delete runs
    /// once, and base.Dispose sees false and skips its own delete.
    /// </summary>
    protected bool swigCMemOwn;

    internal BlockAccessBits(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(BlockAccessBits obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~BlockAccessBits() {
      Dispose();
    }

    /// <summary>
    /// Virtual so that subclasses delete through their own pointer first; the lock and the zero
    /// check make repeat calls harmless.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            liblogicalaccess_cardPINVOKE.delete_MifareAccessInfo_BlockAccessBits(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// The three flags go straight to the native constructor, and this wrapper owns the new object.
    /// </summary>
    public BlockAccessBits(bool v1, bool v2, bool v3) : this(liblogicalaccess_cardPINVOKE.new_MifareAccessInfo_BlockAccessBits(v1, v2, v3), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// bab is passed through BlockAccessBits.getCPtr, so a subclass instance is compared through
    /// the base-level pointer that the upcast produced.
    /// </summary>
    public bool IsEqual(BlockAccessBits bab) {
      bool ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_BlockAccessBits_IsEqual(swigCPtr, BlockAccessBits.getCPtr(bab));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// c1, c2 and c3 each read or write one native bool with no managed caching.
    /// </summary>
    public bool c1 {
      set {
        liblogicalaccess_cardPINVOKE.MifareAccessInfo_BlockAccessBits_c1_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        bool ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_BlockAccessBits_c1_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public bool c2 {
      set {
        liblogicalaccess_cardPINVOKE.MifareAccessInfo_BlockAccessBits_c2_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        bool ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_BlockAccessBits_c2_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public bool c3 {
      set {
        liblogicalaccess_cardPINVOKE.MifareAccessInfo_BlockAccessBits_c3_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        bool ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_BlockAccessBits_c3_get(swigCPtr);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }
  }

  /// <summary>
  /// Keeps its own pointer alongside the upcast pointer held by BlockAccessBits. When the object is
  /// owned, this class's Dispose deletes it through the derived pointer after clearing the shared
  /// flag.
  /// </summary>
  public class DataBlockAccessBits : BlockAccessBits {
    private HandleRef swigCPtr;

    /// <summary>
    /// cMemoryOwn is stored in the base flag, which this class reads and clears in its own Dispose.
    /// </summary>
    internal DataBlockAccessBits(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareAccessInfo_DataBlockAccessBits_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// new hides the base getCPtr, so code typed as DataBlockAccessBits gets the derived pointer
    /// rather than the upcast one, as setItem uses.
    /// </summary>
    internal static new HandleRef getCPtr(DataBlockAccessBits obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~DataBlockAccessBits() {
      Dispose();
    }

    /// <summary>
    /// Deletes through the derived pointer, then base.Dispose finds the shared flag cleared and
    /// only zeroes the upcast handle.
    /// </summary>
    public override void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            liblogicalaccess_cardPINVOKE.delete_MifareAccessInfo_DataBlockAccessBits(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public DataBlockAccessBits() : this(liblogicalaccess_cardPINVOKE.new_MifareAccessInfo_DataBlockAccessBits(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Static helper over a native array of these elements. It returns the raw pointer of element i
    /// with no managed bounds check, and callers wrap it themselves, as the
    /// d_data_blocks_access_bits getter does with ownership false.
    /// </summary>
    public static IntPtr getItem(IntPtr arrayPtr, int i) {
      IntPtr ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_DataBlockAccessBits_getItem(arrayPtr, i);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Writes item into slot i of the native array at arrayPtr; a null item is sent as a zero
    /// pointer.
    /// </summary>
    public static void setItem(IntPtr arrayPtr, DataBlockAccessBits item, int i) {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_DataBlockAccessBits_setItem(arrayPtr, DataBlockAccessBits.getCPtr(item), i);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

  /// <summary>
  /// Same pointer and ownership scheme as DataBlockAccessBits, used for the trailer entry of a
  /// sector.
  /// </summary>
  public class SectorTrailerAccessBits : BlockAccessBits {
    private HandleRef swigCPtr;

    internal SectorTrailerAccessBits(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorTrailerAccessBits_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static new HandleRef getCPtr(SectorTrailerAccessBits obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~SectorTrailerAccessBits() {
      Dispose();
    }

    /// <summary>
    /// Same two-stage disposal as DataBlockAccessBits: delete through this pointer after clearing
    /// the shared flag, then let the base zero its handle.
    /// </summary>
    public override void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            liblogicalaccess_cardPINVOKE.delete_MifareAccessInfo_SectorTrailerAccessBits(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public SectorTrailerAccessBits() : this(liblogicalaccess_cardPINVOKE.new_MifareAccessInfo_SectorTrailerAccessBits(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Returns element i of the native trailer array as a raw pointer, with no managed bounds
    /// check.
    /// </summary>
    public static IntPtr getItem(IntPtr arrayPtr, int i) {
      IntPtr ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorTrailerAccessBits_getItem(arrayPtr, i);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// Stores item's derived pointer into slot i; null is sent as a zero pointer.
    /// </summary>
    public static void setItem(IntPtr arrayPtr, SectorTrailerAccessBits item, int i) {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorTrailerAccessBits_setItem(arrayPtr, SectorTrailerAccessBits.getCPtr(item), i);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

  /// <summary>
  /// Holds one native sector record made of three data-block entries and one trailer entry. Its
  /// ownership flag is private because no subclass shares it.
  /// </summary>
  public class SectorAccessBits : IDisposable {
    private HandleRef swigCPtr;
    private bool swigCMemOwnBase;

    internal SectorAccessBits(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwnBase = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef getCPtr(SectorAccessBits obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~SectorAccessBits() {
      Dispose();
    }

    /// <summary>
    /// Deletes only when owned; wrappers created with ownership false leave the native object in
    /// place.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if(swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwnBase) {
            swigCMemOwnBase = false;
            liblogicalaccess_cardPINVOKE.delete_MifareAccessInfo_SectorAccessBits(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
      }
    }

    /// <summary>
    /// Returns an owning ByteVector holding the native byte form of the bits; dispose it separately
    /// from this object.
    /// </summary>
    public ByteVector toArray() {
      ByteVector ret = new ByteVector(liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_toArray(swigCPtr), true);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The bool result is the native verdict on arg0. A false return is not turned into an
    /// exception here, so callers must check it.
    /// </summary>
    public bool fromArray(ByteVector arg0) {
      bool ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_fromArray(swigCPtr, ByteVector.getCPtr(arg0));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// The set...Configuration methods each apply a preset chosen on the native side. They take no
    /// arguments and return nothing, so read the properties or toArray to see the result.
    /// </summary>
    public void setTransportConfiguration() {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_setTransportConfiguration(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setAReadBWriteConfiguration() {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_setAReadBWriteConfiguration(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setAReadNeverWriteConfiguration() {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_setAReadNeverWriteConfiguration(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setBReadBWriteConfiguration() {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_setBReadBWriteConfiguration(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setBReadNeverWriteConfiguration() {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_setBReadNeverWriteConfiguration(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setNeverReadNeverWriteConfiguration() {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_setNeverReadNeverWriteConfiguration(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public void setNfcConfiguration() {
      liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_setNfcConfiguration(swigCPtr);
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

    public bool IsEqual(SectorAccessBits a) {
      bool ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_IsEqual(swigCPtr, SectorAccessBits.getCPtr(a));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    /// <summary>
    /// IsDifferent is its own native call, not computed here as the negation of IsEqual.
    /// </summary>
    public bool IsDifferent(SectorAccessBits a) {
      bool ret = liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_IsDifferent(swigCPtr, SectorAccessBits.getCPtr(a));
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public DataBlockAccessBits[] d_data_blocks_access_bits {
      // A null value throws NullReferenceException at the length check below, before any native
      // call.
      set {
        // Any count other than three is rejected before anything is written.
        if (value.Length != 3) {
          throw new IndexOutOfRangeException();
        }
        for (int i = 0; i < 3; i++) {
        // Each element is written by index before the whole array is handed to the native setter.
        DataBlockAccessBits.setItem(swigCPtr.Handle, value[i], i);
        }
        liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_d_data_blocks_access_bits_set(swigCPtr, value);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      // Builds a new three-element array on every read. Its wrappers are created with ownership
      // false, so disposing or finalizing them never deletes the native elements.
      get {
        DataBlockAccessBits[] arrayCToCSharp = new DataBlockAccessBits[3] ;
        IntPtr arrayPtr = liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_d_data_blocks_access_bits_get(swigCPtr);
        for (int i = 0; i < 3; i++) {
          IntPtr ptr = DataBlockAccessBits.getItem(arrayPtr,i);
          arrayCToCSharp[i] = new DataBlockAccessBits(ptr, false);
        }
        // The pending check runs after the loop, but getItem already rethrows on its own, so a
        // failure partway through the loop surfaces from getItem.
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return arrayCToCSharp;
      } 
    }

    /// <summary>
    /// The getter borrows: the wrapper has ownership false, and null is returned for a zero
    /// pointer. The setter sends a zero pointer for null.
    /// </summary>
    public SectorTrailerAccessBits d_sector_trailer_access_bits {
      set {
        liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_d_sector_trailer_access_bits_set(swigCPtr, SectorTrailerAccessBits.getCPtr(value));
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        IntPtr cPtr = liblogicalaccess_cardPINVOKE.MifareAccessInfo_SectorAccessBits_d_sector_trailer_access_bits_get(swigCPtr);
        SectorTrailerAccessBits ret = (cPtr == IntPtr.Zero) ? null : new SectorTrailerAccessBits(cPtr, false);
        if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Creates and owns a new native sector record; the pending check follows the chained
    /// constructor call, as in the other public constructors.
    /// </summary>
    public SectorAccessBits() : this(liblogicalaccess_cardPINVOKE.new_MifareAccessInfo_SectorAccessBits(), true) {
      if (liblogicalaccess_cardPINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_cardPINVOKE.SWIGPendingException.Retrieve();
    }

  }

}

}
