namespace LibLogicalAccess {
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Base of every reader unit wrapper: one reader, which waits for a card, connects to it and gives
/// its chip. The reader's settings (its configuration) serialize as XML. Reader units travel as
/// shared native objects; each derived wrapper hands this class its upcast pointer.
/// </summary>
public class ReaderUnit : XmlSerializable {
  private HandleRef swigCPtr;
  private bool swigCMemOwnDerived;

  internal ReaderUnit(IntPtr cPtr, bool cMemoryOwn) : base(liblogicalaccess_corePINVOKE.ReaderUnit_SWIGSmartPtrUpcast(cPtr), true) {
    swigCMemOwnDerived = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ReaderUnit obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ReaderUnit() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwnDerived) {
          swigCMemOwnDerived = false;
          liblogicalaccess_corePINVOKE.delete_ReaderUnit(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// The command that checks that the reader still answers; empty when it has none.
  /// </summary>
  public virtual ByteVector getPingCommand() {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ReaderUnit_getPingCommand(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Waits up to maxwait milliseconds for a card; true when one is there.
  /// </summary>
  public virtual bool waitInsertion(uint maxwait) {
    bool ret = liblogicalaccess_corePINVOKE.ReaderUnit_waitInsertion__SWIG_0(swigCPtr, maxwait);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Waits up to maxwait milliseconds for the card with this identifier.
  /// </summary>
  public virtual bool waitInsertion(ByteVector identifier, uint maxwait) {
    bool ret = liblogicalaccess_corePINVOKE.ReaderUnit_waitInsertion__SWIG_1(swigCPtr, ByteVector.getCPtr(identifier), maxwait);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Waits up to maxwait milliseconds for the card to be taken away; true when it is gone.
  /// </summary>
  public virtual bool waitRemoval(uint maxwait) {
    bool ret = liblogicalaccess_corePINVOKE.ReaderUnit_waitRemoval(swigCPtr, maxwait);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// True while the reader unit is connected to a card.
  /// </summary>
  public virtual bool isConnected() {
    bool ret = liblogicalaccess_corePINVOKE.ReaderUnit_isConnected(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The card type that the reader expects ("DESFireEV1"...); an empty one lets the reader guess.
  /// </summary>
  public virtual void setCardType(string cardType) {
    liblogicalaccess_corePINVOKE.ReaderUnit_setCardType(swigCPtr, cardType);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A new chip of this card type, bound to this reader.
  /// </summary>
  public virtual Chip createChip(string type) {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderUnit_createChip__SWIG_0(swigCPtr, type);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual Chip createChip(string type, ByteVector identifier) {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderUnit_createChip__SWIG_1(swigCPtr, type, ByteVector.getCPtr(identifier));
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The card number of the chip.
  /// </summary>
  public virtual ByteVector getNumber(Chip chip) {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ReaderUnit_getNumber__SWIG_0(swigCPtr, Chip.getCPtr(chip)), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The card number of the chip, read through the formats of composite.
  /// </summary>
  public virtual ByteVector getNumber(Chip chip, CardsFormatComposite composite) {
    ByteVector ret = new ByteVector(liblogicalaccess_corePINVOKE.ReaderUnit_getNumber__SWIG_1(swigCPtr, Chip.getCPtr(chip), CardsFormatComposite.getCPtr(composite)), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The chip of the card in the reader; null when there is none.
  /// </summary>
  public virtual Chip getSingleChip() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderUnit_getSingleChip(swigCPtr);
    Chip ret = liblogicalaccess_corePINVOKE.createChip(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The chips of the cards in the reader, in a new vector.
  /// </summary>
  public virtual ChipVector getChipList() {
    ChipVector ret = new ChipVector(liblogicalaccess_corePINVOKE.ReaderUnit_getChipList(swigCPtr), true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Connects to the card in the reader; true on success.
  /// </summary>
  public virtual bool connect() {
    bool ret = liblogicalaccess_corePINVOKE.ReaderUnit_connect(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool reconnect(int action) {
    bool ret = liblogicalaccess_corePINVOKE.ReaderUnit_reconnect__SWIG_0(swigCPtr, action);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual bool reconnect() {
    bool ret = liblogicalaccess_corePINVOKE.ReaderUnit_reconnect__SWIG_1(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void disconnect() {
    liblogicalaccess_corePINVOKE.ReaderUnit_disconnect(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Connects to the reader itself (not to a card); true on success.
  /// </summary>
  public virtual bool connectToReader() {
    bool ret = liblogicalaccess_corePINVOKE.ReaderUnit_connectToReader(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void disconnectFromReader() {
    liblogicalaccess_corePINVOKE.ReaderUnit_disconnectFromReader(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual string getName() {
    string ret = liblogicalaccess_corePINVOKE.ReaderUnit_getName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The name of the reader that the unit is connected to; empty when it is not connected.
  /// </summary>
  public virtual string getConnectedName() {
    string ret = liblogicalaccess_corePINVOKE.ReaderUnit_getConnectedName(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual ReaderUnitConfiguration getConfiguration() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderUnit_getConfiguration(swigCPtr);
    ReaderUnitConfiguration ret = liblogicalaccess_corePINVOKE.createReaderUnitConfiguration(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setConfiguration(ReaderUnitConfiguration config) {
    liblogicalaccess_corePINVOKE.ReaderUnit_setConfiguration(swigCPtr, ReaderUnitConfiguration.getCPtr(config));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The adapter that raw commands to the card go through.
  /// </summary>
  public virtual ReaderCardAdapter getDefaultReaderCardAdapter() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderUnit_getDefaultReaderCardAdapter(swigCPtr);
    ReaderCardAdapter ret = (cPtr == IntPtr.Zero) ? null : new ReaderCardAdapter(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setDefaultReaderCardAdapter(ReaderCardAdapter defaultRca) {
    liblogicalaccess_corePINVOKE.ReaderUnit_setDefaultReaderCardAdapter(swigCPtr, ReaderCardAdapter.getCPtr(defaultRca));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The transport between this library and the reader; null when the reader has none of its own.
  /// </summary>
  public virtual DataTransport getDataTransport() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderUnit_getDataTransport(swigCPtr);
    DataTransport ret = liblogicalaccess_dataPINVOKE.createDataTransport(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setDataTransport(DataTransport dataTransport) {
    liblogicalaccess_corePINVOKE.ReaderUnit_setDataTransport(swigCPtr, DataTransport.getCPtr(dataTransport));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual string getReaderSerialNumber() {
    string ret = liblogicalaccess_corePINVOKE.ReaderUnit_getReaderSerialNumber(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The reader's display; null when it has none.
  /// </summary>
  public virtual LCDDisplay getLCDDisplay() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderUnit_getLCDDisplay(swigCPtr);
    LCDDisplay ret = (cPtr == IntPtr.Zero) ? null : new LCDDisplay(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setLCDDisplay(LCDDisplay d) {
    liblogicalaccess_corePINVOKE.ReaderUnit_setLCDDisplay(swigCPtr, LCDDisplay.getCPtr(d));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The reader's LEDs and buzzer; null when it has none.
  /// </summary>
  public virtual LEDBuzzerDisplay getLEDBuzzerDisplay() {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderUnit_getLEDBuzzerDisplay(swigCPtr);
    LEDBuzzerDisplay ret = (cPtr == IntPtr.Zero) ? null : new LEDBuzzerDisplay(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual void setLEDBuzzerDisplay(LEDBuzzerDisplay lbd) {
    liblogicalaccess_corePINVOKE.ReaderUnit_setLEDBuzzerDisplay(swigCPtr, LEDBuzzerDisplay.getCPtr(lbd));
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The card technologies that the reader looks for, as a bit set.
  /// </summary>
  public virtual void setCardTechnologies(uint bitset) {
    liblogicalaccess_corePINVOKE.ReaderUnit_setCardTechnologies(swigCPtr, bitset);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint getCardTechnologies() {
    uint ret = liblogicalaccess_corePINVOKE.ReaderUnit_getCardTechnologies(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The card technologies that the reader can look for, as a bit set.
  /// </summary>
  public virtual uint getPossibleCardTechnologies() {
    uint ret = liblogicalaccess_corePINVOKE.ReaderUnit_getPossibleCardTechnologies(swigCPtr);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The reader service of this kind; null when the reader offers none.
  /// </summary>
  public virtual ReaderService getService(ReaderServiceType type) {
    IntPtr cPtr = liblogicalaccess_corePINVOKE.ReaderUnit_getService(swigCPtr, (int)type);
    ReaderService ret = liblogicalaccess_corePINVOKE.createReaderService(cPtr, true);
    if (liblogicalaccess_corePINVOKE.SWIGPendingException.Pending) throw liblogicalaccess_corePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
