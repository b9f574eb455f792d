/*
 * Wraps a native composite that maps card type strings to FormatInfos entries, lets callers add,
 * look up and remove those entries, and reads a Format with or without an explicit chip. It
 * derives from XmlSerializable: the string overloads of serialize and unSerialize override the
 * base, while the IntPtr overloads pass raw native XML node pointers straight through. It keeps
 * its own handle and gives the base an upcast handle that the base owns. Every call forwards to
 * native code and then checks the pending-exception slot.
 */
using System;

namespace LibLogicalAccess {

public class CardsFormatComposite : XmlSerializable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  /// <summary>
  /// cMemoryOwn decides only whether this class deletes its own handle; the upcast handle is always
  /// owned by the base.
  /// </summary>
  internal CardsFormatComposite(global::System.IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.CardsFormatComposite_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static global::System.Runtime.InteropServices.HandleRef getCPtr(CardsFormatComposite obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~CardsFormatComposite() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_CardsFormatComposite(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      // The derived handle is deleted first, then the base wrapper disposes its upcast handle.
      base.Dispose();
    }
  }

  public override string serialize() {
	  string ret = liblogicalaccess_corePINVOKE.CardsFormatComposite_serialize__SWIG_0_0(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public override void unSerialize(string xmlstring, string rootNode) {
    liblogicalaccess_corePINVOKE.CardsFormatComposite_unSerialize__SWIG_0_0(swigCPtr, xmlstring, rootNode);
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public CardsFormatComposite() : this(liblogicalaccess_corePINVOKE.new_CardsFormatComposite(), true) {
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public Format createFormatFromXml(string xmlstring, string rootNode) {
    global::System.IntPtr cPtr = liblogicalaccess_corePINVOKE.CardsFormatComposite_createFormatFromXml(swigCPtr, xmlstring, rootNode);
    // Format wrappers come from the data module's factory with ownership false, but the pending
    // check reads the core module's slot, where the preceding native call ran.
    Format ret = liblogicalaccess_dataPINVOKE.createFormat(cPtr, false);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void addFormatForCard(string type, FormatInfos formatInfos) {
    // formatInfos is passed by handle; the managed FormatInfos keeps its own ownership flag, which
    // this call does not change.
    liblogicalaccess_corePINVOKE.CardsFormatComposite_addFormatForCard(swigCPtr, type, FormatInfos.getCPtr(formatInfos));
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public FormatInfos retrieveFormatForCard(string type) {
    global::System.IntPtr cPtr = liblogicalaccess_corePINVOKE.CardsFormatComposite_retrieveFormatForCard(swigCPtr, type);
    // A zero pointer becomes null; any other pointer is wrapped with ownership, so disposing the
    // result frees that native object.
    FormatInfos ret = (cPtr == global::System.IntPtr.Zero) ? null : new FormatInfos(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void removeFormatForCard(string type) {
    liblogicalaccess_corePINVOKE.CardsFormatComposite_removeFormatForCard(swigCPtr, type);
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public StringCollection getConfiguredCardTypes() {
    // The list of types is returned as an owned StringCollection, so disposing it frees the native
    // collection.
    StringCollection ret = new StringCollection(liblogicalaccess_corePINVOKE.CardsFormatComposite_getConfiguredCardTypes(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Format readFormat() {
    // The parameterless and chip-taking overloads reach different native functions; both wrap the
    // result with ownership false.
    global::System.IntPtr cPtr = liblogicalaccess_corePINVOKE.CardsFormatComposite_readFormat__SWIG_0(swigCPtr);
    Format ret = liblogicalaccess_dataPINVOKE.createFormat(cPtr, false);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public Format readFormat(Chip chip) {
    global::System.IntPtr cPtr = liblogicalaccess_corePINVOKE.CardsFormatComposite_readFormat__SWIG_1(swigCPtr, Chip.getCPtr(chip));
    Format ret = liblogicalaccess_dataPINVOKE.createFormat(cPtr, false);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// parentNode is a raw native pointer passed through unchecked, so the caller must supply a node
  /// that stays valid for the call.
  /// </summary>
  public void serialize(global::System.IntPtr parentNode) {
    liblogicalaccess_corePINVOKE.CardsFormatComposite_serialize__SWIG_1(swigCPtr, parentNode);
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public void unSerialize(global::System.IntPtr node) {
    liblogicalaccess_corePINVOKE.CardsFormatComposite_unSerialize__SWIG_1(swigCPtr, node);
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public override string getDefaultXmlNodeName() {
	  string ret = liblogicalaccess_corePINVOKE.CardsFormatComposite_getDefaultXmlNodeName(swigCPtr);
	  if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
	  return ret;
  }

  public ReaderUnit getReaderUnit() {
    global::System.IntPtr cPtr = liblogicalaccess_corePINVOKE.CardsFormatComposite_getReaderUnit(swigCPtr);
    // The reader unit is wrapped by the core factory with ownership false.
    ReaderUnit ret = liblogicalaccess_corePINVOKE.createReaderUnit(cPtr, false);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void setReaderUnit(ReaderUnitWeakPtr unit) {
    // The setter takes a ReaderUnitWeakPtr, not the ReaderUnit type that getReaderUnit returns.
    liblogicalaccess_corePINVOKE.CardsFormatComposite_setReaderUnit(swigCPtr, ReaderUnitWeakPtr.getCPtr(unit));
	if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

}

}
