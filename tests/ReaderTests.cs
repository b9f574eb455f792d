using System;
using System.Collections.Generic;
using System.Linq;
using LibLogicalAccess;
using LibLogicalAccess.Card;
using LibLogicalAccess.Reader;
using Xunit;

// Stand-in readers, their cards, and readers written in C#.
public class ReaderTests {
  static ReaderUnit Reader(string nameStart) => new PCSCReaderProvider().getReaderList().First(r => r.getName().StartsWith(nameStart));

  [Fact]
  public void AGenericTagInAPCSCReaderStoresAFormat() {
    ReaderUnit reader = Reader("HID Global OMNIKEY 5021");
    Assert.IsType<OmnikeyXX21ReaderUnit>(reader);
    reader.setCardType("GenericTag");
    Assert.True(reader.waitInsertion(100));
    Assert.True(reader.connect());
    Chip chip = reader.getSingleChip();
    Assert.IsType<GenericTagChip>(chip);
    Assert.Equal("GenericTag", chip.getCardType());
    Assert.Equal(5, chip.getChipIdentifier().Count);

    var service = (AccessControlCardService)chip.getService(CardServiceType.CST_ACCESS_CONTROL);
    Assert.IsType<GenericTagAccessControlCardService>(service);
    var written = new Wiegand26Format();
    written.setFacilityCode(18);
    ((NumberDataField)written.getFieldFromName("CardNumber")).setValue(12345);
    Assert.True(service.writeFormat(written, null, null, null));
    var read = new Wiegand26Format();
    service.readFormat(read, null, null);
    Assert.Equal(BufferHelper.getHex(written.getLinearData()), BufferHelper.getHex(read.getLinearData()));
    Assert.Equal(12345L, ((NumberDataField)read.getFieldFromName("CardNumber")).getValue());

    CardProbe probe = ((ISO7816ReaderUnit)reader).createCardProbe();
    Assert.Equal("GenericTag", probe.guessCardType());
    Assert.False(probe.is_desfire());
    Assert.False(probe.maybe_mifare_classic());

    // The other generic tags keep a format too, and the composite reads it from the card in the reader.
    var composite = new CardsFormatComposite();
    composite.setReaderUnit(new ReaderUnitWeakPtr(reader));
    foreach (var type in new[] { "Indala", "LegicPrime", "SmartFrame", "StmLri512" }) {
      var infos = new FormatInfos();
      infos.setFormat(new Wiegand26Format());
      composite.addFormatForCard(type, infos);
      reader.setCardType(type);
      Assert.True(reader.waitInsertion(100) && reader.connect());
      Chip tag = reader.getSingleChip();
      tag.getService(CardServiceType.CST_ACCESS_CONTROL).Dispose();  // the chip keeps its service
      ((AccessControlCardService)tag.getService(CardServiceType.CST_ACCESS_CONTROL)).writeFormat(written, null, null, null);
      Assert.Equal(12345L, ((NumberDataField)composite.readFormat().getFieldFromName("CardNumber")).getValue());
    }

    // The reader's configuration survives its XML.
    var configuration = (OmnikeyXX21ReaderUnitConfiguration)reader.getConfiguration();
    configuration.setUseSecureMode(true);
    ReaderUnit copy = Reader("HID Global OMNIKEY 5021");
    copy.unSerialize(reader.serialize(), "");
    Assert.True(((OmnikeyXX21ReaderUnitConfiguration)copy.getConfiguration()).getUseSecureMode());
  }

  [Fact]
  public void EachFamilyIsPickedFromItsName() {
    var types = new PCSCReaderProvider().getReaderList().Select(r => ((PCSCReaderUnit)r).getPCSCType()).ToList();
    Assert.Contains(PCSCReaderUnitType.PCSC_RUT_OMNIKEY_XX22, types);
    Assert.Contains(PCSCReaderUnitType.PCSC_RUT_SPRINGCARD, types);
    Assert.Equal(PCSCReaderUnitType.PCSC_RUT_SCM, PCSCReaderUnit.createPCSCReaderUnit("SCM Microsystems SCL3711 0").getPCSCType());
    Assert.Equal(PCSCReaderUnitType.PCSC_RUT_OMNIKEY_XX25, PCSCReaderUnit.createPCSCReaderUnit("HID Global OMNIKEY 5025-CL 0").getPCSCType());
  }

  // A reader written in C#: the native composite calls its overrides.
  class CountingReader : DummyReaderUnit {
    public readonly List<string> Calls = new List<string>();
    public CountingReader() : base("C# reader") { }
    public override bool waitInsertion(uint maxwait) { Calls.Add("waitInsertion"); return base.waitInsertion(maxwait); }
    public override Chip getSingleChip() { Calls.Add("getSingleChip"); return base.getSingleChip(); }
  }

  [Fact]
  public void TheNativeSideCallsACSharpReadersOverrides() {
    var reader = new CountingReader();
    reader.setCardType("GenericTag");
    var written = new Wiegand26Format();
    written.setFacilityCode(7);
    reader.waitInsertion(10);
    reader.connect();
    ((AccessControlCardService)reader.getSingleChip().getService(CardServiceType.CST_ACCESS_CONTROL)).writeFormat(written, null, null, null);
    reader.Calls.Clear();
    var composite = new CardsFormatComposite();
    composite.setReaderUnit(new ReaderUnitWeakPtr(reader));
    var infos = new FormatInfos();
    infos.setFormat(new Wiegand26Format());
    composite.addFormatForCard("GenericTag", infos);

    Format format = composite.readFormat();
    Assert.Equal(7L, ((Wiegand26Format)format).getFacilityCode());
    Assert.Equal(new[] { "waitInsertion", "getSingleChip" }, reader.Calls);
    Assert.Equal(reader.getName(), composite.getReaderUnit().getName());
  }

  [Fact]
  public void ReadersRefuseWhatTheyCannotDo() {
    ReaderUnit reader = Reader("Stand-in PC/SC");
    Assert.False(reader.waitInsertion(10));               // no card type: no card
    Assert.ThrowsAny<Exception>(() => reader.connect());   // nothing to connect to
    Assert.ThrowsAny<Exception>(() => reader.getSingleChip());
    Assert.ThrowsAny<Exception>(() => reader.setCardType("NoSuchCard"));

    // A raw command that the card does not know comes back with a failing status word, which the
    // reader's result checker raises.
    reader.setCardType("GenericTag");
    Assert.True(reader.waitInsertion(10));
    reader.connect();
    ReaderCardAdapter adapter = reader.getDefaultReaderCardAdapter();
    var error = Assert.ThrowsAny<Exception>(() => adapter.sendCommand(new ByteVector(new byte[] { 0x00, 0xB0, 0x00, 0x00, 0x04 })));
    Assert.Contains("6D00", error.Message);
    Assert.True(reader.waitRemoval(10));
    Assert.False(reader.isConnected());
  }
}
