/*
 * Checks Mifare Ultralight, Ultralight C and Topaz cards through PC/SC reader units, each test
 * inserting a fresh card with Insert and then going through the chip's commands or its storage and
 * access-control services. Raw page writes are checked by reading the pages back, and
 * service-level writes are checked both by reading them back and against the raw pages. Ultralight
 * C tests protect pages by writing the AUTH0 page, then check that reads fail until the right 3DES
 * key authenticates. Access info and locations are also checked to keep their fields and equality
 * through serialize and unSerialize.
 */
using System;
using System.Linq;
using System.Text;
using LibLogicalAccess;
using LibLogicalAccess.Card;
using LibLogicalAccess.Reader;
using Xunit;

// Mifare Ultralight, Ultralight C and Topaz pages through the stand-in PC/SC readers.
public class UltralightTests {
  /// <summary>
  /// Wraps raw bytes so tests can pass literals such as Bytes(1, 2, 3, 4) as a four-byte page.
  /// </summary>
  static ByteVector Bytes(params byte[] b) => new ByteVector(b);
  /// <summary>
  /// Turns a vector into the uppercase hex string without separators that the assertions compare,
  /// e.g. 01 02 becomes "0102".
  /// </summary>
  static string Hex(ByteVector v) => BufferHelper.getHex(v);
  /// <summary>
  /// Compared against the text of the chip's default key, in the same spaced hex form as
  /// TripleDESKey is built from.
  /// </summary>
  const string DefaultKey = "49 45 4D 4B 41 45 52 42 21 4E 41 43 55 4F 59 46";

  // A stand-in PC/SC reader of its own, of the family that its name gives, holding a fresh card.
  static Chip Insert(string readerName, string cardType) {
    // A new reader unit is made on every call, so no card state carries over from one test to the
    // next.
    PCSCReaderUnit reader = PCSCReaderUnit.createPCSCReaderUnit(readerName);
    reader.setCardType(cardType);
    // Fails the test at once if no card is seen within the wait given, rather than letting later
    // calls fail with a less clear error.
    Assert.True(reader.waitInsertion(100));
    Assert.True(reader.connect());
    return reader.getSingleChip();
  }
  /// <summary>
  /// Every Ultralight C test except the reader-family theory goes through the SpringCard reader, so
  /// the commands checked there are that family's.
  /// </summary>
  static MifareUltralightCChip InsertUltralightC() => Assert.IsType<MifareUltralightCChip>(Insert("SpringCard Prox'N'Roll PC/SC 0", "MifareUltralightC"));

  [Fact]
  public void PagesWrittenThroughThePCSCReaderReadBack() {
    var chip = Assert.IsType<MifareUltralightChip>(Insert("Stand-in PC/SC Reader 0", "MifareUltralight"));
    var commands = Assert.IsType<MifareUltralightPCSCCommands>(chip.getCommands());
    // Page ranges are inclusive at both ends: pages 4 to 5 take 8 bytes, and page 5 holds bytes 5
    // to 8, as the next two asserts show.
    commands.writePages(4, 5, Bytes(1, 2, 3, 4, 5, 6, 7, 8));
    Assert.Equal("0102030405060708", Hex(commands.readPages(4, 5)));
    Assert.Equal("05060708", Hex(commands.readPage(5)));
    Assert.Equal(16, chip.getNbBlocks());
    // The UID in pages 0 and 1, each half followed by its check byte.
    ByteVector uid = chip.getChipIdentifier(), first = commands.readPages(0, 2);
    Assert.Equal(Hex(uid), Hex(Bytes(first.Take(3).Concat(first.Skip(4).Take(4)).ToArray())));
    // The first check byte is 0x88 XORed with the first three UID bytes; the second is the XOR of
    // the last four, found at the start of page 2.
    Assert.Equal(0x88 ^ uid[0] ^ uid[1] ^ uid[2], first[3]);
    Assert.Equal(uid[3] ^ uid[4] ^ uid[5] ^ uid[6], first[8]);
  }

  [Fact]
  public void StorageServiceWritesAtALocationAndNdefReadsBack() {
    var chip = Assert.IsType<MifareUltralightChip>(Insert("Stand-in PC/SC Reader 0", "MifareUltralight"));
    var storage = Assert.IsType<MifareUltralightStorageCardService>(chip.getService(CardServiceType.CST_STORAGE));
    var location = Assert.IsType<MifareUltralightLocation>(chip.createLocation());
    location.page = 4;
    // byte_ is an offset inside the page, so with 2 the TLV starts at the third byte of page 4.
    location.byte_ = 2;
    var ndef = new NdefMessage();
    ndef.addTextRecord("ultralight", "en");
    ByteVector tlv = NdefMessage.NdefMessageToTLV(ndef);
    storage.writeData(location, null, null, tlv, CardBehavior.CB_DEFAULT);
    ByteVector back = storage.readData(location, null, (uint)tlv.Count, CardBehavior.CB_DEFAULT);
    Assert.Equal(Hex(tlv), Hex(back));
    // Decoding the stored TLV must give back a message that encodes to the same bytes, so the
    // round trip keeps the record.
    Assert.Equal(Hex(ndef.encode()), Hex(NdefMessage.TLVToNdefMessage(back).encode()));
    Assert.Equal("0000", Hex(Bytes(chip.getMifareUltralightCommands().readPage(4).Take(2).ToArray())));  // bytes before the offset kept
    storage.erase(location, null);
    // After erase, page 4 is all zeros, including the bytes from offset 2 that held the TLV.
    Assert.Equal("00000000", Hex(chip.getMifareUltralightCommands().readPage(4)));
  }

  [Fact]
  public void AccessInfoAndLocationSurviveTheirXml() {
    var ai = new MifareUltralightCAccessInfo();
    ai.lockPage = true;
    ai.key = new TripleDESKey("00 01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 0F");
    var back = new MifareUltralightCAccessInfo();
    // Both objects are built through unSerialize from the XML that serialize produces, so the
    // asserts check that every field set before is restored.
    back.unSerialize(ai.serialize(), "");
    Assert.True(back.lockPage);
    Assert.Equal(ai.key.getData(), back.key.getData());
    Assert.True(back.IsEqual(ai));
    // A default instance with no lock and no key set must not compare equal, so IsEqual looks at
    // the fields.
    Assert.False(back.IsEqual(new MifareUltralightCAccessInfo()));

    var location = new MifareUltralightLocation();
    location.page = 7;
    location.byte_ = 3;
    var read = new MifareUltralightLocation();
    read.unSerialize(location.serialize(), "");
    Assert.Equal(7, read.page);
    Assert.Equal(3, read.byte_);
    Assert.True(read.IsEqual(location));
  }

  [Fact]
  public void LockedPageIsRefusedAndLockBitsCanOnlyBeSet() {
    var chip = Assert.IsType<MifareUltralightChip>(Insert("Stand-in PC/SC Reader 0", "MifareUltralight"));
    MifareUltralightCommands commands = chip.getMifareUltralightCommands();
    commands.writePage(6, Bytes(1, 1, 1, 1));
    commands.lockPage(6);
    // After lockPage the write must fail, and the next line shows the old contents were kept.
    Assert.ThrowsAny<Exception>(() => commands.writePage(6, Bytes(2, 2, 2, 2)));
    Assert.Equal("01010101", Hex(commands.readPage(6)));
    commands.writePage(7, Bytes(3, 3, 3, 3));  // its neighbour stays writable
    commands.writePage(2, Bytes(0, 0, 0, 0));  // lock bits written as zeros stay set
    // Page 6 is still refused after zeros were written to page 2, so writing zeros does not clear
    // the lock.
    Assert.ThrowsAny<Exception>(() => commands.writePage(6, Bytes(2, 2, 2, 2)));
    commands.writePage(3, Bytes(0xF0, 0, 0, 0));  // one-time-programmable bits likewise
    commands.writePage(3, Bytes(0x0F, 0, 0, 0));
    // F0 then 0F gives FF: each write ORs its bits into page 3 instead of replacing them.
    Assert.Equal("FF000000", Hex(commands.readPage(3)));
    Assert.ThrowsAny<Exception>(() => commands.writePage(1, Bytes(0, 0, 0, 0)));  // UID page
    // The card reports 16 blocks, so pages run from 0 to 15 and page 16 is out of range.
    Assert.ThrowsAny<Exception>(() => commands.writePage(16, Bytes(0, 0, 0, 0)));  // past the last page
  }

  [Fact]
  public void UltralightCProtectedPageOpensOnlyWithTheRightKey() {
    var chip = InsertUltralightC();
    var commands = Assert.IsType<MifareUltralightCSpringCardCommands>(chip.getCommands());
    MifareUltralightCCommands ultralightC = chip.getMifareUltralightCCommands();
    Assert.Equal(DefaultKey, chip.getDefaultKey().getData());
    commands.writePage(0x10, Bytes(9, 8, 7, 6));
    commands.writePage(0x2A, Bytes(0x10, 0, 0, 0));  // AUTH0: pages from 10h on need authentication
    Assert.ThrowsAny<Exception>(() => commands.readPage(0x10));
    // A wrong key throws, and the next read shows it left page 10h closed.
    Assert.ThrowsAny<Exception>(() => ultralightC.authenticate(new TripleDESKey("00 11 22 33 44 55 66 77 88 99 AA BB CC DD EE FF")));
    Assert.ThrowsAny<Exception>(() => commands.readPage(0x10));
    ultralightC.authenticate(chip.getDefaultKey());
    // Only the default key opens the page, and the data written before AUTH0 was set is still
    // there.
    Assert.Equal("09080706", Hex(commands.readPage(0x10)));
  }

  /// <summary>
  /// Runs once per row, and each reader name must lead to the commands class named beside it,
  /// compared by the type's short name.
  /// </summary>
  [Theory]
  [InlineData("HID Global OMNIKEY 5021 CL 0", "MifareUltralightCOmnikeyXX21Commands")]
  [InlineData("HID Global OMNIKEY 5022 Smart Card Reader 0", "MifareUltralightCOmnikeyXX22Commands")]
  [InlineData("ACS ACR122U PICC Interface 0", "MifareUltralightCACSACRCommands")]
  [InlineData("SCM Microsystems SCL011 Contactless Reader 0", "MifareUltralightCPCSCCommands")]
  public void EachReaderFamilyAuthenticatesAnUltralightCWithItsOwnCommands(string readerName, string commandsClass) {
    var chip = Assert.IsType<MifareUltralightCChip>(Insert(readerName, "MifareUltralightC"));
    Assert.Equal(commandsClass, chip.getCommands().GetType().Name);
    chip.getMifareUltralightCCommands().authenticate(chip.getDefaultKey());
    // Page 2Bh is read only after authenticating, and a read is checked only for returning a full
    // four-byte page.
    Assert.Equal(4, chip.getMifareUltralightCommands().readPage(0x2B).Count);
  }

  [Fact]
  public void UltralightCChangeKeyThenAuthenticateWithTheNewKey() {
    var chip = InsertUltralightC();
    MifareUltralightCCommands ultralightC = chip.getMifareUltralightCCommands();
    var newKey = new TripleDESKey("01 23 45 67 89 AB CD EF FE DC BA 98 76 54 32 10");
    ultralightC.authenticate(chip.getDefaultKey());
    ultralightC.changeKey(newKey);
    // Once changeKey succeeds the old default key no longer authenticates, so later tests on this
    // card would need newKey.
    Assert.ThrowsAny<Exception>(() => ultralightC.authenticate(chip.getDefaultKey()));
    ultralightC.authenticate(newKey);
    Assert.ThrowsAny<Exception>(() => chip.getMifareUltralightCommands().readPage(0x2C));  // the key cannot be read
  }

  [Fact]
  public void UltralightCStorageServiceAuthenticatesWithItsAccessInfo() {
    var chip = InsertUltralightC();
    var storage = Assert.IsType<MifareUltralightCStorageCardService>(chip.getService(CardServiceType.CST_STORAGE));
    var location = Assert.IsType<MifareUltralightLocation>(chip.createLocation());
    location.page = 0x20;
    var ai = Assert.IsType<MifareUltralightCAccessInfo>(chip.createAccessInfo());
    // AUTH0 set to 20h protects page 20h, the location being written.
    chip.getMifareUltralightCommands().writePage(0x2A, Bytes(0x20, 0, 0, 0));
    var newAi = new MifareUltralightCAccessInfo();
    newAi.key = new TripleDESKey("00 01 02 03 04 05 06 07 08 09 0A 0B 0C 0D 0E 0F");
    storage.writeData(location, ai, newAi, Bytes(0xCA, 0xFE), CardBehavior.CB_DEFAULT);  // writes, then sets the new key
    // The chip-created access info let the write through, but after newAi's key is set it can no
    // longer open the page.
    Assert.ThrowsAny<Exception>(() => storage.readData(location, ai, 2, CardBehavior.CB_DEFAULT));
    Assert.Equal("CAFE", Hex(storage.readData(location, newAi, 2, CardBehavior.CB_DEFAULT)));
  }

  [Fact]
  public void FormatWrittenThroughAccessControlAtAProtectedUltralightCPageReadsBack() {
    var chip = InsertUltralightC();
    var access = Assert.IsType<AccessControlCardService>(chip.getService(CardServiceType.CST_ACCESS_CONTROL));
    var location = Assert.IsType<MifareUltralightLocation>(chip.createLocation());
    location.page = 0x18;
    var ai = Assert.IsType<MifareUltralightCAccessInfo>(chip.createAccessInfo());
    // AUTH0 is set to 18h so the format is written to a page that needs authentication, and the
    // service must use ai to reach it.
    chip.getMifareUltralightCommands().writePage(0x2A, Bytes(0x18, 0, 0, 0));
    var format = new Wiegand26Format();
    format.setFacilityCode(18);
    ((NumberDataField)format.getFieldFromName("CardNumber")).setValue(12345);
    Assert.True(access.writeFormat(format, location, ai, null));
    // The page's four bytes must equal the format's linear data, so the service writes it from the
    // start of the page with nothing before it.
    Assert.Equal(Hex(format.getLinearData()), Hex(Bytes(chip.getMifareUltralightCommands().readPage(0x18).Take(4).ToArray())));

    // Reading into a blank Wiegand26Format must restore both the facility code and the card number
    // from the page.
    var read = (Wiegand26Format)access.readFormat(new Wiegand26Format(), location, ai);
    Assert.Equal(18, read.getFacilityCode());
    Assert.Equal(12345, ((NumberDataField)read.getFieldFromName("CardNumber")).getValue());
  }

  [Fact]
  public void TopazBlocksReadBack() {
    var chip = Assert.IsType<TopazChip>(Insert("ACS ACR122U PICC Interface 0", "Topaz"));
    TopazCommands commands = chip.getTopazCommands();
    Assert.IsType<TopazACSACRCommands>(chip.getCommands());
    // Topaz pages are 8 bytes, twice the Ultralight page size.
    commands.writePage(1, Bytes(0xE1, 0x10, 0x0E, 0x00, 1, 2, 3, 4));
    Assert.Equal("E1100E0001020304", Hex(commands.readPage(1)));
    // Block 0 reads as the chip identifier followed by one zero byte.
    Assert.Equal(Hex(chip.getChipIdentifier()) + "00", Hex(commands.readPage(0)));
    commands.lockPage(1);
    Assert.ThrowsAny<Exception>(() => commands.writePage(1, Bytes(0, 0, 0, 0, 0, 0, 0, 0)));
    // Block 15 refuses writes even though block 1 was the only one locked here.
    Assert.ThrowsAny<Exception>(() => commands.writePage(15, Bytes(0, 0, 0, 0, 0, 0, 0, 0)));

    // The storage service keeps bytes across blocks, from a byte inside one.
    var storage = Assert.IsAssignableFrom<MifareUltralightStorageCardService>(chip.getService(CardServiceType.CST_STORAGE));
    var location = Assert.IsType<MifareUltralightLocation>(chip.createLocation());
    location.page = 2;
    location.byte_ = 5;
    ByteVector data = Bytes(Encoding.ASCII.GetBytes("topaz blocks"));
    storage.writeData(location, chip.createAccessInfo(), null, data, CardBehavior.CB_DEFAULT);
    Assert.Equal("topaz blocks", Encoding.ASCII.GetString(storage.readData(location, null, (uint)data.Count, CardBehavior.CB_DEFAULT).ToArray()));
    // With offset 5, block 2 keeps five zero bytes and then holds "top", and the rest of the text
    // goes on into the next blocks.
    Assert.Equal("0000000000746F70", Hex(commands.readPage(2)));
  }
}
