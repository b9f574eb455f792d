/*
 * Drives ISO 7816, ISO 15693, FeliCa, CPS3, Seos and ePassport chips through the library's PC/SC
 * reader units. Each test calls Insert to get a connected chip of one card type, then uses that
 * chip's command object or one of its services and checks the result against what was written or
 * expected. The reader name given to Insert picks the reader unit, and so which command class the
 * chip gets, as the FeliCa test checks. The ePassport tests check key derivation against the ICAO
 * worked example and run basic access control before reading. Refusals are checked through the
 * status words in the exceptions the commands throw.
 */
using System;
using System.Linq;
using System.Text;
using LibLogicalAccess;
using LibLogicalAccess.Card;
using LibLogicalAccess.Reader;
using Xunit;

// ISO 7816, ISO 15693, FeliCa, CPS3, Seos and ePassport cards, each in a stand-in PC/SC reader.
public class ISOCardTests {
  // A card of the type in a stand-in reader of the family that the name picks, connected.
  static Chip Insert(string cardType, string reader = "Stand-in PC/SC Reader 0") {
    // The card type is set before waiting so the connected chip is built for that type;
    // waitInsertion and connect are asserted so a test stops here rather than on a missing chip.
    var unit = PCSCReaderUnit.createPCSCReaderUnit(reader);
    unit.setCardType(cardType);
    Assert.True(unit.waitInsertion(100));
    Assert.True(unit.connect());
    return unit.getSingleChip();
  }

  static ByteVector Bytes(params byte[] b) => new ByteVector(b);

  // ---- each card family keeps what is written to it, as its own commands address it ----

  [Fact]
  public void Iso7816BinaryIsWrittenAndReadBack() {
    var chip = (ISO7816Chip)Insert("ISO7816");
    var cmd = chip.getISO7816Commands();
    cmd.selectFile(0x04, 0x0C, Bytes(0xA0, 0x00, 0x00, 0x00, 0x01, 0x01));
    // Writes 1 2 3 4 at offset 4 of file 0101, so 6 bytes read from offset 2 are two untouched
    // zero bytes, then the four written ones.
    cmd.updateBinary(Bytes(1, 2, 3, 4), 4, 0x0101);
    Assert.Equal(new byte[] { 0, 0, 1, 2, 3, 4 }, cmd.readBinary(6, 2, 0x0101).ToArray());
    // eraseBinary(5) clears from offset 5 on. The read below names no file but still reaches the
    // same one: offset 4 keeps 1, and offsets 5 and 6 are now 0, giving 1 0 0.
    cmd.eraseBinary(5);
    Assert.Equal(new byte[] { 1, 0, 0 }, cmd.readBinary(3, 4).ToArray());
  }

  [Fact]
  public void Iso15693BlockIsWrittenLockedThenRefused() {
    var chip = (ISO15693Chip)Insert("ICode2");
    var cmd = chip.getISO15693Commands();
    cmd.writeBlock(3, Bytes(0xCA, 0xFE, 0xBA, 0xBE));
    Assert.Equal(new byte[] { 0xCA, 0xFE, 0xBA, 0xBE }, cmd.readBlock(3).ToArray());
    // isLocked reports one block at a time; block 3 stays writable until lockBlock.
    Assert.False(TagItCommands.isLocked(cmd, 3));
    cmd.lockBlock(3);
    Assert.True(TagItCommands.isLocked(cmd, 3));
    // Once locked, a write throws, and the read that follows shows the block kept its earlier
    // bytes.
    Assert.ThrowsAny<Exception>(() => cmd.writeBlock(3, Bytes(0, 0, 0, 0)));
    Assert.Equal(new byte[] { 0xCA, 0xFE, 0xBA, 0xBE }, cmd.readBlock(3).ToArray());
  }

  [Fact]
  public void FeliCaBlocksAreWrittenAndReadBackThroughAPCSCReader() {
    var chip = (FeliCaChip)Insert("FeliCa", "SpringCard Prox'N'Roll PC/SC 0");
    var cmd = chip.getFeliCaCommands();
    Assert.IsType<FeliCaSpringCardCommands>(chip.getCommands());
    // The 32 bytes 0 to 31 fill two 16-byte blocks, 2 and 3, of service 0009; the block list goes
    // in as a UShortCollection.
    var data = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
    cmd.write(0x0009, new UShortCollection(new ushort[] { 2, 3 }), new ByteVector(data));
    Assert.Equal(data, cmd.read(0x0009, new UShortCollection(new ushort[] { 2, 3 })).ToArray());
    // Block 2 alone of service 000B comes back as bytes 0 to 15, the first half of what was
    // written through 0009.
    Assert.Equal(data.Take(16), cmd.read(0x000B, 2).ToArray());  // the read-only view of the same area
    Assert.Equal(new ushort[] { 0x12FC, 0xFE00 }, cmd.getSystemCodes().ToArray());
  }

  [Fact]
  public void Cps3AndSeosDataAreReadThroughTheirIso7816Commands() {
    var cps3 = (CPS3Chip)Insert("CPS3");
    var iso = cps3.getISO7816Commands();
    // The application name is five bytes, A0 00 00 00 00, followed by the ASCII bytes of CPS3.
    iso.selectFile(0x04, 0x0C, new ByteVector(new byte[] { 0xA0, 0, 0, 0, 0 }.Concat(Encoding.ASCII.GetBytes("CPS3")).ToArray()));
    // 20 bytes from offset 0 of file 0001 are the holder text, read as ASCII.
    Assert.Equal("CPS3 stand-in holder", Encoding.ASCII.GetString(iso.readBinary(20, 0, 0x0001).ToArray()));

    var seos = (SeosChip)Insert("Seos");
    var seosIso = seos.getSeosCommands().getISO7816Commands();
    // Seos reaches the card through an ISO 7816 command object; here P2 is 00, where the other
    // selects use 0C.
    seosIso.selectFile(0x04, 0x00, Bytes(0xA0, 0x00, 0x00, 0x04, 0x40, 0x00, 0x01, 0x01, 0x00, 0x01));
    // A length of 0 still brings back the whole 18-byte text, as the expected string requires.
    Assert.Equal("Seos stand-in data", Encoding.ASCII.GetString(seosIso.readBinary(0, 0, 0x0101).ToArray()));
  }

  [Fact]
  public void StorageServicesReadAndWriteAtTheirLocations() {
    var iso15693 = Insert("TagIt");
    var location = new ISO15693Location { block = 10 };
    var storage = (StorageCardService)iso15693.getService(CardServiceType.CST_STORAGE);
    // Blocks here are 4 bytes: 6 bytes from block 10 fill it with 1 to 4 and put 5 and 6 at the
    // start of block 11, whose last two bytes stay 0, as the raw read shows.
    storage.writeData(location, null, null, Bytes(1, 2, 3, 4, 5, 6), CardBehavior.CB_DEFAULT);
    Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, storage.readData(location, null, 6, CardBehavior.CB_DEFAULT).ToArray());
    Assert.Equal(new byte[] { 5, 6, 0, 0 }, ((ISO15693Chip)iso15693).getISO15693Commands().readBlock(11).ToArray());
    var myd = Assert.IsType<InfineonMYDChip>(Insert("InfineonMYD"));  // an ISO 15693 card, of 8-byte blocks
    ((StorageCardService)myd.getService(CardServiceType.CST_STORAGE)).writeData(location, null, null, Bytes(1, 2, 3, 4, 5, 6, 7, 8, 9), CardBehavior.CB_DEFAULT);
    // With 8-byte blocks the same 9 bytes fill block 10 with 1 to 8 and leave 9, then seven zeros,
    // in block 11.
    Assert.Equal(new byte[] { 9, 0, 0, 0, 0, 0, 0, 0 }, myd.getISO15693Commands().readBlock(11).ToArray());

    var felica = Insert("FeliCa");
    // FeliCa blocks are 16 bytes, so 20 bytes from block 5 of service 0009 run into block 6;
    // readData asks for exactly 20 back.
    var felicaLocation = new FeliCaLocation { code = 0x0009, block = 5 };
    var felicaStorage = (FeliCaStorageCardService)felica.getService(CardServiceType.CST_STORAGE);
    var text = Encoding.ASCII.GetBytes("twenty bytes of data");
    felicaStorage.writeData(felicaLocation, null, null, new ByteVector(text), CardBehavior.CB_DEFAULT);
    Assert.Equal(text, felicaStorage.readData(felicaLocation, null, 20, CardBehavior.CB_DEFAULT).ToArray());

    var cps3 = Insert("CPS3");
    var cps3Storage = (CPS3StorageCardService)cps3.getService(CardServiceType.CST_STORAGE);
    // A location with no field set is written and read as one place, holding the 11 bytes of the
    // name.
    var cps3Location = new CPS3Location();
    cps3Storage.writeData(cps3Location, null, null, new ByteVector(Encoding.ASCII.GetBytes("Dr Stand-In")), CardBehavior.CB_DEFAULT);
    Assert.Equal("Dr Stand-In", Encoding.ASCII.GetString(cps3Storage.readData(cps3Location, null, 11, CardBehavior.CB_DEFAULT).ToArray()));
  }

  // ---- ICAO 9303 part 11, appendix D (basic access control worked example) ----

  const string Mrz = "L898902C<369080619406236";

  /// <summary>
  /// Gives upper-case hex, the form of the expected keys below.
  /// </summary>
  static string Hex(ByteVector b) => Convert.ToHexString(b.ToArray());

  [Fact]
  public void EPassKeysFromTheMrzMatchTheIcaoWorkedExample() {
    // EPassCrypto takes the MRZ fields for document number, birth date and expiry date, each with
    // its check digit, and derives both keys when constructed.
    using var crypto = new EPassCrypto(Mrz);
    Assert.Equal("AB94FDECF2674FDFB9B391F85D7F76F2", Hex(crypto.k_enc_));
    Assert.Equal("7962D9ECE03D1ACD4C76089DCE131543", Hex(crypto.k_mac_));
    // The worked example's key seed: deriving the keys from it directly must give the same two
    // keys as the MRZ path, so the seed step and the key step are each checked.
    var seed = new ByteVector(Convert.FromHexString("239AB9CB282DAF66231DC5A4DF6BFBAE"));
    Assert.Equal("AB94FDECF2674FDFB9B391F85D7F76F2", Hex(crypto.compute_enc_key(seed)));
    Assert.Equal("7962D9ECE03D1ACD4C76089DCE131543", Hex(crypto.compute_mac_key(seed)));
  }

  [Fact]
  public void EPassBasicAccessControlOpensDG1() {
    var chip = (ISO7816Chip)Insert("EPass");
    // The chip's commands are EPassCommands; its ISO 7816 object carries every read below.
    var iso = ((EPassCommands)chip.getCommands()).getISO7816Commands();
    iso.selectFile(0x04, 0x0C, Bytes(0xA0, 0x00, 0x00, 0x02, 0x47, 0x10, 0x01));
    Assert.ThrowsAny<Exception>(() => iso.readBinary(5, 0, 0x0101));  // 6982 before BAC
    // The stand-in passport is ICAO's specimen: its TD3 MRZ gives the same keys as the worked example.
    using var crypto = new EPassCrypto("P<UTOERIKSSON<<ANNA<MARIA<<<<<<<<<<<<<<<<<<<\nL898902C<3UTO6908061F9406236ZE184226B<<<<<14");
    // step1 builds the host cryptogram from an 8-byte card challenge; the card answers 0x28 = 40
    // bytes, which step2 must accept before the data group can be read.
    var response = iso.externalAuthenticate(0, true, 0, crypto.step1(iso.getChallenge(8)), 0x28);
    Assert.True(crypto.step2(response));
    // After basic access control, the read refused with 6982 above now returns the data group's
    // first six bytes.
    Assert.Equal(new byte[] { 0x61, 0x5B, 0x5F, 0x1F, 0x58, (byte)'P' }, iso.readBinary(6, 0, 0x0101).ToArray());
    var com = iso.readBinary(2, 0, 0x011E).ToArray();  // EF.COM: 60, then the length of what follows
    // 2 + com[1] covers the tag and length bytes plus the body, so the last byte read is the final
    // entry of the list.
    Assert.Equal(0x61, iso.readBinary(2u + com[1], 0, 0x011E).Last());  // DG1 listed; 6282 if the length overstates
    Assert.Equal("EPass", chip.getRootLocationNode().getName());  // the passport's files, not its MRZ setting
  }

  // ---- rules and errors ----

  [Fact]
  public void AFileThatDoesNotExistIsRefusedWithItsStatusWord() {
    var cmd = ((ISO7816Chip)Insert("ISO7816")).getISO7816Commands();
    // P1 00 selects by file identifier and P1 04 by name; an unknown file gives 6A82 either way,
    // carried in the exception message.
    var e = Assert.ThrowsAny<Exception>(() => cmd.selectFile(0x00, 0x0C, Bytes(0x12, 0x34)));
    Assert.Contains("6A82", e.Message);
    e = Assert.ThrowsAny<Exception>(() => cmd.selectFile(0x04, 0x0C, Bytes(0xA0, 0xFF)));
    Assert.Contains("6A82", e.Message);
  }

  [Fact]
  public void AnUnknownFeliCaServiceAnswersFFFFAndCannotBeRead() {
    // Another reader name than in the test above, so a different reader unit carries the FeliCa
    // commands.
    var cmd = ((FeliCaChip)Insert("FeliCa", "SCM Microsystems SCL011 Contactless Reader 0")).getFeliCaCommands();
    // One answer per requested code, in order: 0009 exists and answers 0001, while 1234 does not
    // and answers FFFF.
    Assert.Equal(new ushort[] { 0x0001, 0xFFFF }, cmd.requestServices(new UShortCollection(new ushort[] { 0x0009, 0x1234 })).ToArray());
    Assert.Equal(0xFFFF, cmd.requestService(0x4009));
    // Reading the unknown service throws rather than returning an empty block.
    Assert.ThrowsAny<Exception>(() => cmd.read(0x1234, 0));
    Assert.ThrowsAny<Exception>(() => cmd.write(0x000B, 0, new ByteVector(new byte[16])));  // read-only service
  }

  [Fact]
  public void Iso7816RecordsAndDataObjects() {
    var cmd = ((ISO7816Chip)Insert("ISO7816")).getISO7816Commands();
    cmd.selectFile(0x00, 0x0C, Bytes(0x3F, 0x00));
    // AA BB becomes record 1 of file 0002; the next append names no file yet lands in the same
    // one, since record 2 of 0002 reads back as CC.
    cmd.appendrecord(Bytes(0xAA, 0xBB), 0x0002);
    cmd.appendrecord(Bytes(0xCC));
    Assert.Equal(new byte[] { 0xCC }, cmd.readRecords(0x0002, 2, ISORecords.ISO_RECORD_P1).ToArray());
    // With no arguments every record comes back joined, AA BB then CC.
    Assert.Equal(new byte[] { 0xAA, 0xBB, 0xCC }, cmd.readRecords().ToArray());
    Assert.ThrowsAny<Exception>(() => cmd.readRecords(0x0002, 3, ISORecords.ISO_RECORD_P1));  // 6A83
    // Stores 1 2 3 under tag 0101; tag 0102 was never stored and is refused.
    cmd.putData(Bytes(1, 2, 3), 0x0101);
    Assert.Equal(new byte[] { 1, 2, 3 }, cmd.getData(0x0101, 0).ToArray());
    Assert.ThrowsAny<Exception>(() => cmd.getData(0x0102, 0));  // 6A88
  }

  // The ISO 7816 card's key 01: two-key 3DES 00 01 02 ... 0F; a challenge is answered enciphered with it.
  static byte[] EncipherWithKey01(ByteVector challenge) {
    using var des = System.Security.Cryptography.TripleDES.Create();
    // 24 bytes of i % 16 are 00 to 0F, then 00 to 07, so the last third repeats the first.
    des.Key = Enumerable.Range(0, 24).Select(i => (byte)(i % 16)).ToArray();  // K1 K2 K1
    // ECB with no padding: the 8-byte challenge is exactly one block, enciphered on its own.
    return des.EncryptEcb(challenge.ToArray(), System.Security.Cryptography.PaddingMode.None);
  }

  [Fact]
  public void Iso7816AuthenticationNeedsTheKeyOfTheChallenge() {
    var cmd = ((ISO7816Chip)Insert("ISO7816")).getISO7816Commands();
    var e = Assert.ThrowsAny<Exception>(() => cmd.externalAuthenticate(0, false, 1, Bytes(0, 0, 0, 0, 0, 0, 0, 0)));
    Assert.Contains("6985", e.Message);  // no challenge yet
    cmd.getChallenge(8);
    // With a challenge issued, a wrong answer fails with 6300 instead of 6985.
    e = Assert.ThrowsAny<Exception>(() => cmd.externalAuthenticate(0, false, 1, Bytes(0, 0, 0, 0, 0, 0, 0, 0)));
    Assert.Contains("6300", e.Message);
    // A fresh challenge is fetched and enciphered under key 01, so the card's latest challenge is
    // the one answered; this call must not throw.
    cmd.externalAuthenticate(0, false, 1, new ByteVector(EncipherWithKey01(cmd.getChallenge(8))));
    var mine = Bytes(1, 2, 3, 4, 5, 6, 7, 8);
    // The card enciphers the host's 8 bytes with key 01, which the helper reproduces.
    Assert.Equal(EncipherWithKey01(mine), cmd.internalAuthenticate(0, false, 1, mine, 8).ToArray());
    var witness = cmd.generalAuthenticate_challenge(0, false, 1).ToArray();  // 7C 0A 81 08 challenge
    // Skip(4) drops the four template bytes, leaving the 8-byte challenge to encipher and send
    // back.
    cmd.generalAuthenticate_response(0, false, 1, new ByteVector(EncipherWithKey01(new ByteVector(witness.Skip(4).ToArray()))));
  }

  [Fact]
  public void TheChallengeServiceAnswersWithTheCardsKey() {
    var service = (ChallengeCardService)Insert("ISO7816").getService(CardServiceType.CST_CHALLENGE);
    var challenge = service.getChallenge();
    // Eight bytes, one triple-DES block.
    Assert.Equal(8, challenge.Count);
    Assert.Equal(EncipherWithKey01(challenge), service.getResponse(challenge, 1).ToArray());
    Assert.Equal(EncipherWithKey01(challenge), service.getResponse(challenge).ToArray());  // the card's default key
    Assert.Contains("6A88", Assert.ThrowsAny<Exception>(() => service.getResponse(challenge, 2)).Message);  // no key 02
  }

  [Fact]
  public void Iso15693AfiDsfidSystemInformationAndStayQuiet() {
    var chip = (ISO15693Chip)Insert("ISO15693");
    var cmd = chip.getISO15693Commands();
    // Sets AFI 42 and DSFID 07, then locks only the AFI; after that a new AFI and a second lock
    // both throw.
    cmd.writeAFI(0x42);
    cmd.writeDSFID(0x07);
    cmd.lockAFI();
    Assert.ThrowsAny<Exception>(() => cmd.writeAFI(0x43));
    Assert.ThrowsAny<Exception>(() => cmd.lockAFI());
    // The system information reports the values just written and 28 blocks of 4 bytes, so blocks 0
    // to 27 exist.
    using var info = cmd.getSystemInformation();
    Assert.True(info.hasAFI && info.hasDSFID && info.hasVICCMemorySize);
    Assert.Equal(0x42, info.AFI);
    Assert.Equal(0x07, info.DSFID);
    Assert.Equal(28, info.nbBlocks);
    Assert.Equal(4, info.blockSize);
    Assert.ThrowsAny<Exception>(() => cmd.readBlock(28));  // no such block
    // stayQuiet comes last, as the card answers nothing in this test afterwards.
    cmd.stayQuiet();
    Assert.ThrowsAny<Exception>(() => cmd.readBlock(0));  // a quiet card does not answer
  }

  [Fact]
  public void AWrongMrzCheckDigitIsRefused() {
    // The first check digit changed from 3 to 4 no longer fits the document number, so
    // construction throws; so does a string too short to hold the fields.
    Assert.ThrowsAny<Exception>(() => new EPassCrypto("L898902C<469080619406236"));
    Assert.ThrowsAny<Exception>(() => new EPassCrypto("too short"));
  }
}
