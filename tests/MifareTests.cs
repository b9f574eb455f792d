/*
 * Exercises the library's Mifare Classic and Mifare Plus chips through PC/SC reader units found by
 * name prefix. Insert connects a card of the given type, Authenticated loads a key into reader
 * slot 0 and authenticates one block's sector, and the tests then read and write, checking status
 * words carried in ApplicationException messages. The reader name decides which command class the
 * chip gets, which several tests assert. Access bits are built with
 * MifareAccessInfo.SectorAccessBits and written into sector trailers with Trailer, and the storage
 * and access control services are checked end to end. The Plus tests cover AES authentication at
 * levels 1 and 3, including a write MAC built by hand.
 */
using System;
using System.Linq;
using LibLogicalAccess;
using LibLogicalAccess.Card;
using LibLogicalAccess.Reader;
using Xunit;

// Mifare Classic and Mifare Plus: stand-in Mifare cards in stand-in PC/SC readers.
public class MifareTests {
  /// <summary>
  /// Six FF bytes, the key that opens the sectors of a newly inserted card in these tests.
  /// </summary>
  static readonly MifareKey TransportKey = new MifareKey("FF FF FF FF FF FF");

  /// <summary>
  /// First throws when no reader's name starts with readerName; the prefixes passed in pick readers
  /// with their own command classes.
  /// </summary>
  static Chip Insert(string cardType, string readerName = "Stand-in PC/SC Reader") {
    ReaderUnit reader = new PCSCReaderProvider().getReaderList().First(r => r.getName().StartsWith(readerName));
    reader.setCardType(cardType);
    Assert.True(reader.waitInsertion(100));
    Assert.True(reader.connect());
    return reader.getSingleChip();
  }
  static ByteVector Bytes(string hex) => BufferHelper.fromHexString(hex);
  static string Hex(ByteVector b) => BufferHelper.getHex(b);
  /// <summary>
  /// Always uses reader slot 0, replacing any key loaded there; the result is the chip's commands,
  /// authenticated for the sector of block.
  /// </summary>
  static MifareCommands Authenticated(Chip chip, byte block, MifareKeyType type, MifareKey key) {
    var commands = (MifareCommands)chip.getCommands();
    commands.loadKey(0, type, key, true);
    commands.authenticate(block, 0, type);
    return commands;
  }
  // Sector 1's trailer: key A, the access bits with their general purpose byte, key B.
  static ByteVector Trailer(string keyA, MifareAccessInfo.SectorAccessBits bits, string keyB) =>
    Bytes(keyA + Hex(bits.toArray()) + "00" + keyB);

  [Fact]
  public void AKeyLoadedIntoThePCSCReaderAuthenticatesAndABlockReadsBack() {
    Chip chip = Insert("Mifare1K");
    Assert.Equal("Mifare1K", chip.getCardType());
    Assert.Equal(4, chip.getChipIdentifier().Count);
    var commands = chip.getCommands();
    Assert.IsType<MifarePCSCCommands>(commands);
    var mifare = (MifareCommands)commands;
    // Loads the key into slot 0 as key A, then authenticates block 4 of sector 1 with that slot.
    Assert.True(mifare.loadKey(0, MifareKeyType.KT_KEY_A, TransportKey, true));
    mifare.authenticate(4, 0, MifareKeyType.KT_KEY_A);
    mifare.updateBinary(4, Bytes("00112233445566778899AABBCCDDEEFF"));
    Assert.Equal("00112233445566778899AABBCCDDEEFF", Hex(mifare.readBinary(4, 16)));
    // Another sector needs its own authentication.
    Assert.Throws<ApplicationException>(() => mifare.readBinary(8, 16));
  }

  [Fact]
  public void AWrongKeyIsRefusedAndLeavesTheSectorClosed() {
    Chip chip = Insert("Mifare4K", "SCM");
    var commands = Assert.IsType<MifareSCMCommands>(chip.getCommands());
    commands.loadKey(3, MifareKeyType.KT_KEY_A, new MifareKey("A0A1A2A3A4A5"), true);
    // Slot 3 holds a key the card rejects, so authenticating block 4 gives 6300 and the next read
    // still throws.
    var e = Assert.Throws<ApplicationException>(() => commands.authenticate(4, 3, MifareKeyType.KT_KEY_A));
    Assert.Contains("6300", e.Message);
    Assert.Throws<ApplicationException>(() => commands.readBinary(4, 16));
    // A sector past the 4K card's 32 small ones has 16 blocks: block 143 is the first big sector's trailer.
    Authenticated(chip, 142, MifareKeyType.KT_KEY_A, TransportKey).updateBinary(142, Bytes("0102030405060708090A0B0C0D0E0F10"));
    // Sectors 0 to 31 take 32 × 4 = 128 blocks, so block 142 is the last data block of sector 32,
    // blocks 128 to 143, written after the transport key opens it through slot 0.
    Assert.Equal("0102030405060708090A0B0C0D0E0F10", Hex(commands.readBinary(142, 16)));
  }

  [Fact]
  public void TheAccessBitsRefuseAWriteWithKeyAAndAllowItWithKeyB() {
    Chip chip = Insert("Mifare1K");
    var bits = new MifareAccessInfo.SectorAccessBits();
    bits.setAReadBWriteConfiguration();
    var commands = Authenticated(chip, 7, MifareKeyType.KT_KEY_A, TransportKey);
    // The trailer is 6 + 3 + 1 + 6 bytes: key A, the access bits 78 77 88, a general purpose byte
    // of 00, and key B. Read back under key A, the first 30 hex characters cover key A's 6 bytes,
    // the access bits, that byte and 5 bytes of key B.
    commands.updateBinary(7, Trailer("FFFFFFFFFFFF", bits, "B0B1B2B3B4B5"));
    // Key A now reads the trailer's access bits, never key A itself nor key B.
    Assert.Equal("000000000000787788000000000000", Hex(commands.readBinary(7, 16)).Substring(0, 30));

    Authenticated(chip, 4, MifareKeyType.KT_KEY_A, TransportKey);
    Assert.Equal(16, commands.readBinary(4, 16).Count);
    // Under key A the data block reads, but a write is refused with 6982.
    var refused = Assert.Throws<ApplicationException>(() => commands.updateBinary(4, Bytes("11111111111111111111111111111111")));
    Assert.Contains("6982", refused.Message);

    // Authenticating the sector again with key B allows the same write.
    Authenticated(chip, 4, MifareKeyType.KT_KEY_B, new MifareKey("B0B1B2B3B4B5"));
    commands.updateBinary(4, Bytes("11111111111111111111111111111111"));
    Assert.Equal("11111111111111111111111111111111", Hex(commands.readBinary(4, 16)));
    // The manufacturer block is never written.
    Authenticated(chip, 0, MifareKeyType.KT_KEY_A, TransportKey);
    Assert.Throws<ApplicationException>(() => commands.updateBinary(0, Bytes("11111111111111111111111111111111")));
  }

  [Fact]
  public void AValueBlockIncrementsAndDecrements() {
    Chip chip = Insert("Mifare1K", "SpringCard");
    // Block 5 in value form: 64000000 is 100, little-endian, and 9BFFFFFF its complement.
    var commands = Assert.IsType<MifareSpringCardCommands>(Authenticated(chip, 5, MifareKeyType.KT_KEY_A, TransportKey));
    // 100, its inverse, 100, then the address byte 5 and its inverse twice.
    commands.updateBinary(5, Bytes("640000009BFFFFFF6400000005FA05FA"));
    // 100 + 20 − 50 = 70, or 0x46 with inverse B9FFFFFF; restore on the same block keeps it, and
    // the address bytes stay 05 FA.
    commands.increment(5, 20);
    commands.decrement(5, 50);
    commands.restore(5);
    Assert.Equal("46000000B9FFFFFF4600000005FA05FA", Hex(commands.readBinary(5, 16)));
    // A block that is not in the value form is refused.
    commands.updateBinary(6, Bytes("64000000000000006400000005FA05FA"));
    // Block 6 holds 100 twice but zeros where the inverse belongs, so it is not a value block and
    // increment throws.
    Assert.Throws<ApplicationException>(() => commands.increment(6, 1));
  }

  [Fact]
  public void AccessBitsEncodeAndDecodeInTheTrailerForm() {
    var bits = new MifareAccessInfo.SectorAccessBits();
    // Each configuration gives its three access-bit bytes in trailer form.
    bits.setTransportConfiguration();
    Assert.Equal("FF0780", Hex(bits.toArray()));
    bits.setNfcConfiguration();
    Assert.Equal("7F0788", Hex(bits.toArray()));
    bits.setAReadBWriteConfiguration();
    Assert.Equal("787788", Hex(bits.toArray()));

    var read = new MifareAccessInfo.SectorAccessBits();
    Assert.True(read.fromArray(Bytes("787788")));
    Assert.True(read.IsEqual(bits));
    // 78 77 88 decodes to c1 alone for each of the three data blocks, and c2 with c3 for the
    // trailer.
    var data = read.d_data_blocks_access_bits;
    Assert.True(data.All(b => b.c1 && !b.c2 && !b.c3));
    var trailer = read.d_sector_trailer_access_bits;
    Assert.False(trailer.c1);
    Assert.True(trailer.c2 && trailer.c3);
    // A byte whose inverted half does not match is refused, and the bits stay as they were.
    Assert.False(read.fromArray(Bytes("797788")));
    Assert.True(read.IsEqual(bits));
    // So are two data block entries instead of three, before either is written.
    var two = new[] { new MifareAccessInfo.DataBlockAccessBits(), new MifareAccessInfo.DataBlockAccessBits() };
    // Assigning two entries throws IndexOutOfRangeException and leaves the stored bits as they
    // were.
    Assert.Throws<IndexOutOfRangeException>(() => read.d_data_blocks_access_bits = two);
    Assert.True(read.IsEqual(bits));
  }

  [Fact]
  public void ATrailerWithInconsistentBitsIsRefusedByTheCard() {
    Chip chip = Insert("Mifare1K");
    var commands = Authenticated(chip, 7, MifareKeyType.KT_KEY_A, TransportKey);
    // Key A, bits 79 77 88, 00, then key B, split across two strings that join into 32 hex
    // characters; the card refuses the mismatched bits with 6A80.
    var e = Assert.Throws<ApplicationException>(() => commands.updateBinary(7, Bytes("FFFFFFFFFFFF7977880" + "0FFFFFFFFFFFF")));
    Assert.Contains("6A80", e.Message);
    // Hex characters 12 to 19 are the access bits and general purpose byte: still FF0780 and the
    // card's own byte, so nothing was written.
    Assert.Equal("FF078069", Hex(commands.readBinary(7, 16)).Substring(12, 8));
  }

  [Fact]
  public void TheStorageServiceWritesUnderNewKeysThatAloneReadItBack() {
    Chip chip = Insert("Mifare4K");
    var storage = Assert.IsType<MifareStorageCardService>(chip.getService(CardServiceType.CST_STORAGE));
    var location = new MifareLocation { sector = 2, block = 1, byte_ = 3 };
    var transport = new MifareAccessInfo();
    var fresh = new MifareAccessInfo();
    // generateInfos gives fresh new keys and access bits, while transport keeps the defaults of a
    // new MifareAccessInfo.
    fresh.generateInfos();
    // 40 bytes from byte 3 of block 1 run over the trailer into sector 3.
    ByteVector data = new ByteVector(Enumerable.Range(1, 40).Select(i => (byte)i).ToArray());
    // After writing, the sectors answer to fresh and no longer to transport.
    storage.writeData(location, transport, fresh, data, CardBehavior.CB_DEFAULT);
    Assert.Throws<ApplicationException>(() => storage.readData(location, transport, 40, CardBehavior.CB_DEFAULT));
    Assert.Equal(Hex(data), Hex(storage.readData(location, fresh, 40, CardBehavior.CB_DEFAULT)));
    // Key A only reads now: the data blocks are written with key B.
    storage.erase(new MifareLocation { sector = 2 }, fresh);
    // From byte 3 of block 1, sector 2 holds 13 + 16 = 29 bytes, 58 hex characters, which the
    // erase zeros; the other 11 bytes sit in sector 3 and stay.
    Assert.Equal(new string('0', 58) + Hex(data).Substring(58), Hex(storage.readData(location, fresh, 40, CardBehavior.CB_DEFAULT)));

    // The access info survives its XML.
    var copy = new MifareAccessInfo();
    // serialize and unSerialize keep both the access bits and key B's bytes.
    copy.unSerialize(fresh.serialize(), "");
    Assert.True(copy.IsEqual(fresh));
    Assert.Equal(fresh.keyB.getData(), copy.keyB.getData());
  }

  [Fact]
  public void TheAccessControlServiceKeepsAFormatInASector() {
    Chip chip = Insert("Mifare1K", "HID Global OMNIKEY 5021");
    var service = (AccessControlCardService)chip.getService(CardServiceType.CST_ACCESS_CONTROL);
    var written = new Wiegand26Format();
    // Facility code 18 and card number 12345 are written to sector 1 with default access info, and
    // reading into a new format gives both back.
    written.setFacilityCode(18);
    ((NumberDataField)written.getFieldFromName("CardNumber")).setValue(12345);
    var location = new MifareLocation { sector = 1 };
    Assert.True(service.writeFormat(written, location, new MifareAccessInfo(), null));
    var read = new Wiegand26Format();
    service.readFormat(read, location, new MifareAccessInfo());
    Assert.Equal(12345L, ((NumberDataField)read.getFieldFromName("CardNumber")).getValue());
    Assert.Equal(18L, (long)read.getFacilityCode());
  }

  [Fact]
  public void MifarePlusSL3AuthenticatesWithAESAndWritesWithAMac() {
    Chip chip = Insert("MifarePlusSL3");
    var plus = Assert.IsType<MifarePlusSL3Chip>(chip);
    Assert.Equal(3, plus.getSecurityLevel());
    var commands = Assert.IsType<MifarePlusSL3PCSCCommands>(chip.getCommands());
    ReaderCardAdapter adapter = commands.getReaderCardAdapter();
    // With this result checker on the adapter, the status bytes of the raw commands sent below are
    // checked by it.
    adapter.setResultChecker(new MifarePlusISO7816ResultChecker());
    var key = new AES128Key("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF");

    var auth = new MifarePlusSL3Auth(adapter);
    // First authentication with key 1 as key A opens a session: a 4-byte transaction identifier
    // and two different 16-byte session keys, one for ciphering and one for the MAC.
    Assert.True(auth.firstAuthenticate(1, key, MifareKeyType.KT_KEY_A));
    Assert.Equal(4, auth.trans_id_.Count);
    Assert.Equal(16, auth.deriveKEnc().Count);
    Assert.NotEqual(Hex(auth.deriveKEnc()), Hex(auth.deriveKMac()));
    // Write Encrypted (A0) of block 5: the data ciphered with KEnc, then the MAC with KMac over it.
    ByteVector plain = Bytes("00112233445566778899AABBCCDDEEFF");
    ByteVector ciphered = auth.cipherWriteData(plain);
    Assert.NotEqual(Hex(plain), Hex(ciphered));
    // The MAC covers command code A0, block 5 and the ciphered data, and is 8 bytes long.
    ByteVector mac = auth.computeWriteMac(0xA0, 5, ciphered);
    Assert.Equal(8, mac.Count);
    // A0, then block 5 as two bytes low first, 05 00, then the 16 ciphered bytes and the MAC; the
    // card answers the single status byte 90.
    ByteVector answer = adapter.sendCommand(Bytes("A00500" + Hex(ciphered) + Hex(mac)));
    Assert.Equal("90", Hex(answer));
    // The card counted the write: the same MAC again is refused, the next counter's is not.
    Assert.Throws<ApplicationException>(() => adapter.sendCommand(Bytes("A00500" + Hex(ciphered) + Hex(mac))));
    // Setting write_counter_ to 1 matches the card's count after one write, so block 6's MAC is
    // accepted.
    auth.write_counter_ = 1;
    ByteVector plain6 = Bytes("FFEEDDCCBBAA99887766554433221100");
    ByteVector ciphered6 = auth.cipherWriteData(plain6);
    adapter.sendCommand(Bytes("A00600" + Hex(ciphered6) + Hex(auth.computeWriteMac(0xA0, 6, ciphered6))));

    // A new authentication through the command object reads blocks 5 and 6 as 32 plain bytes;
    // after resetAuth the read is refused.
    Assert.True(commands.authenticate(1, key, MifareKeyType.KT_KEY_A));
    Assert.Equal(Hex(plain) + Hex(plain6), Hex(commands.readBinaryPlain(5, 32)));
    commands.resetAuth();
    Assert.Throws<ApplicationException>(() => commands.readBinaryPlain(5, 16));
  }

  [Fact]
  public void AWrongAESKeyIsRefused() {
    Chip chip = Insert("MifarePlusX");
    Assert.IsType<MifarePlusXChip>(chip);
    var commands = (MifarePlusSL3Commands_NEW)chip.getCommands();
    // An AES key the card does not hold for this sector, tried as key B, fails with an
    // authentication error, and block 8 stays unreadable.
    var e = Assert.Throws<ApplicationException>(() => commands.authenticate(2, new AES128Key("000102030405060708090A0B0C0D0E0F"), MifareKeyType.KT_KEY_B));
    Assert.Contains("authentication error", e.Message);
    Assert.Throws<ApplicationException>(() => commands.readBinaryPlain(8, 16));
  }

  [Fact]
  public void MifarePlusSL1IsAClassicCardWithAnAESCardAuthentication() {
    Chip chip = Insert("MifarePlusSL1_2k", "HID Global OMNIKEY 5021");
    Assert.Equal(1, Assert.IsType<MifarePlusSL1_2kChip>(chip).getSecurityLevel());
    var commands = Assert.IsType<MifarePlusSL1PCSCCommands>(chip.getCommands());
    // At level 1 the card takes the all-FF AES key for its own authentication and refuses another;
    // key A authentication still opens block 124.
    Assert.True(commands.AESAuthenticateSL1(new AES128Key("FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")));
    Assert.Throws<ApplicationException>(() => commands.AESAuthenticateSL1(new AES128Key("000102030405060708090A0B0C0D0E0F")));
    Authenticated(chip, 124, MifareKeyType.KT_KEY_A, TransportKey).updateBinary(124, Bytes("CAFEBABECAFEBABECAFEBABECAFEBABE"));
    Assert.Equal("CAFEBABECAFEBABECAFEBABECAFEBABE", Hex(commands.readBinary(124, 16)));
  }
}
