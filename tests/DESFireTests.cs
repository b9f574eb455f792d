/*
 * Runs a DESFire EV1 card through the wrapper's reader, commands and card services. Insert picks
 * the first PC/SC reader whose name has a fixed prefix, forces the EV1 card type and returns the
 * connected chip. Most tests then call AesApplication and go on under its key 1 session. Order
 * matters throughout: selecting an application or a refused command ends the authentication, so
 * tests authenticate again before the next protected command. Value changes are kept by
 * commitTransaction and dropped by abortTransaction.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using LibLogicalAccess;
using LibLogicalAccess.Card;
using LibLogicalAccess.Reader;
using Xunit;

// A DESFire EV1 card in a stand-in PC/SC reader, its
// applications, files, keys and authentication, the DESFire crypto and the card services.
public class DESFireTests {
  /// <summary>
  /// A three-byte application ID; the JSON dump names it with the six hex digits 000521.
  /// </summary>
  const uint Aid = 0x000521;
  static readonly byte[] Data = { 0x48, 0x65, 0x6C, 0x6C, 0x6F };

  static DESFireEV1Chip Insert() {
    // First throws when no reader name matches, so the test fails before any card command.
    ReaderUnit reader = new PCSCReaderProvider().getReaderList().First(r => r.getName().StartsWith("HID Global OMNIKEY 5021"));
    // Set before waiting, so getSingleChip returns the EV1 chip class the IsType check expects.
    reader.setCardType("DESFireEV1");
    Assert.True(reader.waitInsertion(100));
    Assert.True(reader.connect());
    return Assert.IsType<DESFireEV1Chip>(reader.getSingleChip());
  }
  /// <summary>
  /// The constructor takes the key bytes as hex, and the type is set afterwards; a byte count that
  /// fits no key type throws, as the 10-byte case in the last test shows.
  /// </summary>
  static DESFireKey Key(DESFireKeyType type, string hex) {
    var key = new DESFireKey(hex);
    key.setKeyType(type);  // a 16-byte key keeps its bytes
    return key;
  }
  /// <summary>
  /// Expression-bodied: each use builds a new key object, so changing one leaves the others
  /// untouched.
  /// </summary>
  static DESFireKey AesKey => Key(DESFireKeyType.DF_KEY_AES, "00112233445566778899AABBCCDDEEFF");
  /// <summary>
  /// Each argument is the number of the key that grants that right on a file.
  /// </summary>
  static DESFireAccessRights Rights(byte read, byte write, byte readWrite, byte change) =>
    new DESFireAccessRights { readAccess = read, writeAccess = write, readAndWriteAccess = readWrite, changeAccess = change };

  // An AES application at Aid whose key 1 is AesKey; the commands are left authenticated with it.
  static DESFireEV1ISO7816Commands AesApplication(DESFireEV1Chip chip) {
    var cmd = Assert.IsType<DESFireEV1ISO7816Commands>(chip.getCommands());
    // Each authentication applies to the level just selected: the PICC master key lets the
    // application be created, the application's key 0 lets key 1 be changed, and the last
    // authentication swaps in key 1, whose rights callers get.
    cmd.selectApplication(0);
    cmd.authenticate(0, new DESFireKey());  // the factory PICC master key: DES, all zeros
    // Two AES keys, 0 and 1, with ISO file IDs allowed; E105 is the application's own ISO ID.
    cmd.createApplication(Aid, DESFireKeySettings.KS_DEFAULT, 2, DESFireKeyType.DF_KEY_AES, FidSupport.FIDS_ISO_FID, 0xE105);
    cmd.selectApplication(Aid);
    cmd.authenticate(0, Key(DESFireKeyType.DF_KEY_AES, "00000000000000000000000000000000"));
    cmd.changeKey(1, AesKey);
    cmd.authenticate(1, AesKey);
    return cmd;
  }

  [Fact]
  public void AnApplicationAndAFileWrittenUnderAnAESKeyReadBackAfterItsAuthentication() {
    var cmd = AesApplication(Insert());
    cmd.createStdDataFile(1, EncryptionMode.CM_ENCRYPT, Rights(1, 1, 1, 0), 32, 0xE101);
    cmd.writeData(1, 0, new ByteVector(Data), EncryptionMode.CM_ENCRYPT);

    // Selecting even the same application drops the key 1 session, so reading fails until
    // authenticate runs again.
    cmd.selectApplication(Aid);
    Assert.ThrowsAny<Exception>(() => cmd.readData(1, 0, 5, EncryptionMode.CM_ENCRYPT));  // not authenticated
    cmd.authenticate(1, AesKey);
    Assert.Equal(Data, cmd.readData(1, 0, 5, EncryptionMode.CM_ENCRYPT).ToArray());
    Assert.Equal(new ushort[] { 0xE101 }, cmd.getISOFileIDs().ToArray());
    // Application IDs are listed from the PICC level, hence the select of 0.
    cmd.selectApplication(0);
    Assert.Contains(Aid, cmd.getApplicationIDs());
  }

  [Fact]
  public void CRC32AndCMACGiveThePublishedValues() {
    byte[] check = System.Text.Encoding.ASCII.GetBytes("123456789");
    // The CRC functions take a raw pointer and a length, so the bytes are copied to unmanaged
    // memory; finally frees it even when an assertion throws.
    IntPtr p = Marshal.AllocHGlobal(check.Length);
    try {
      Marshal.Copy(check, 0, p, check.Length);
      Assert.Equal(0x340BC6D9u, DESFireCrypto.desfire_crc32(p, (uint)check.Length));  // CRC-32/JAMCRC, as DESFire appends it
      // 0xBF05 is beyond short's range; unchecked turns it into the negative short that the
      // function returns.
      Assert.Equal(unchecked((short)0xBF05), DESFireCrypto.desfire_crc16(p, (uint)check.Length));  // CRC_A of ISO/IEC 14443-3
    } finally {
      Marshal.FreeHGlobal(p);
    }
    // NIST SP 800-38B, AES-128, example 2: T = 070a16b4 6b4d4144 f79bdd9d d04a287c (DESFire keeps its first 8 bytes).
    var crypto = new DESFireCrypto();
    // An application with an AES key type, once selected, sets up the d_cipher that desfire_cmac
    // is handed.
    crypto.createApplication(1, 1, 1, DESFireKeyType.DF_KEY_AES);
    crypto.selectApplication(1);
    var key = BufferHelper.fromHexString("2b7e151628aed2a6abf7158809cf4f3c");
    var mac = crypto.desfire_cmac(key, crypto.d_cipher, BufferHelper.fromHexString("6bc1bee22e409f96e93d7e117393172a"));
    Assert.Equal("070A16B46B4D4144", BufferHelper.getHex(mac));
  }

  [Fact]
  public void AKeyDiversifiesAsAN10922Publishes() {
    // AN10922's AES-128 example: the UID 04782E21801D80, the AID 3042F5 and the system identifier "NXP Abu".
    var keydiv = new ByteVector();
    // The input is the 7-byte UID, then the 3-byte AID, then the identifier's bytes; getKey writes
    // the diversified key into keydiv.
    DESFireCrypto.getKey(AesKey, BufferHelper.fromHexString("04B4C6B8AE61C74818A61221A83AA1BFA9"), keydiv);
    Assert.Equal("A8DD63A3B89D54B37CA802473FDA9175", BufferHelper.getHex(keydiv));
  }

  [Fact]
  public void AWrongKeyIsRefused() {
    var cmd = AesApplication(Insert());
    // Differs from AesKey in the first byte only.
    var wrong = Key(DESFireKeyType.DF_KEY_AES, "FF112233445566778899AABBCCDDEEFF");
    Assert.ThrowsAny<Exception>(() => cmd.authenticate(1, wrong));
    cmd.selectApplication(0);
    Assert.ThrowsAny<Exception>(() => cmd.authenticate(0, Key(DESFireKeyType.DF_KEY_DES, "0102030405060708090A0B0C0D0E0F10")));
  }

  [Fact]
  public void AReadWithoutTheAccessRightIsRefused() {
    var cmd = AesApplication(Insert());
    // Key 1 holds the write right, so the write below still goes through under AesApplication's
    // session.
    cmd.createStdDataFile(2, EncryptionMode.CM_MAC, Rights(0, 1, 0, 0), 8, 0xE102);  // read: key 0 only
    cmd.writeData(2, 0, new ByteVector(Data), EncryptionMode.CM_MAC);
    Assert.ThrowsAny<Exception>(() => cmd.readData(2, 0, 5, EncryptionMode.CM_MAC));  // key 1 has no read right
    // The refused read ended the session; key 0, holding the read right, opens a new one.
    cmd.authenticate(0, Key(DESFireKeyType.DF_KEY_AES, "00000000000000000000000000000000"));
    Assert.Equal(Data, cmd.readData(2, 0, 5, EncryptionMode.CM_MAC).ToArray());
  }

  [Fact]
  public void AValueFileCreditsAndDebitsWithinItsLimits() {
    var cmd = AesApplication(Insert());
    // Lower limit 0, upper limit 100, starting value 10, limited credit off.
    cmd.createValueFile(3, EncryptionMode.CM_ENCRYPT, Rights(1, 1, 1, 0), 0, 100, 10, false);
    cmd.credit(3, 50, EncryptionMode.CM_ENCRYPT);
    cmd.commitTransaction();
    // 10 plus the committed credit of 50.
    Assert.Equal(60, cmd.getValue(3, EncryptionMode.CM_ENCRYPT));
    // 60 plus 41 is 101, one past 100.
    Assert.ThrowsAny<Exception>(() => cmd.credit(3, 41, EncryptionMode.CM_ENCRYPT));  // past the upper limit
    // The refused credit ended the authentication, so it is redone before each further command.
    cmd.authenticate(1, AesKey);
    // 60 minus 61 would be -1, below 0.
    Assert.ThrowsAny<Exception>(() => cmd.debit(3, 61, EncryptionMode.CM_ENCRYPT));  // past the lower limit
    cmd.authenticate(1, AesKey);
    cmd.debit(3, 60, EncryptionMode.CM_ENCRYPT);
    // Debiting all 60 is allowed, but it is dropped here before any commit.
    cmd.abortTransaction();
    Assert.Equal(60, cmd.getValue(3, EncryptionMode.CM_ENCRYPT));  // aborted: unchanged
  }

  [Fact]
  public void AnNDEFMessageWrittenThroughTheNFCType4TagServiceReadsBack() {
    var chip = Insert();
    var nfc = Assert.IsType<DESFireEV1NFCTag4CardService>(chip.getService(CardServiceType.CST_NFC_TAG));
    nfc.createNFCApplication(0x000001, new DESFireKey());
    var message = new NdefMessage();
    message.addTextRecord("hello DESFire", "en");
    nfc.writeNDEF(message);
    NdefMessage read = nfc.readNDEFFile();
    // Messages are compared through their encoded bytes.
    Assert.Equal(BufferHelper.getHex(message.encode()), BufferHelper.getHex(read.encode()));
    nfc.eraseNDEF();
    // After eraseNDEF the read finds no message and returns null.
    Assert.Null(nfc.readNDEFFile());

    // The same files through the ISO 7816 commands: the capability container names the NDEF file E104.
    var iso = ((DESFireEV1ISO7816Commands)chip.getCommands()).getISO7816Commands();
    // P1 04 selects by DF name, here the NDEF application's name.
    iso.selectFile(0x04, 0x00, BufferHelper.fromHexString("D2760000850101"));
    // Reads 15 bytes from offset 0 of file E103, the capability container, which must match byte
    // for byte.
    Assert.Equal("000F20003B00340406E10400FF0000", BufferHelper.getHex(iso.readBinary(15, 0, 0xE103)));
  }

  [Fact]
  public void TheStorageServiceReadsAndWritesAtALocationWithAnAccessInfo() {
    var chip = Insert();
    var cmd = AesApplication(chip);
    cmd.createStdDataFile(4, EncryptionMode.CM_ENCRYPT, Rights(1, 1, 1, 0), 16, 0xE104);
    // byte_ is the offset in the file, so the 5 bytes land at offsets 2 to 6 of the 16.
    var location = new DESFireEV1Location { aid = Aid, file = 4, byte_ = 2 };
    var ai = new DESFireAccessInfo { readKey = AesKey, writeKey = AesKey, readKeyno = 1, writeKeyno = 1 };
    var storage = Assert.IsType<DESFireStorageCardService>(chip.getService(CardServiceType.CST_STORAGE));
    storage.writeData(location, ai, ai, new ByteVector(Data), CardBehavior.CB_DEFAULT);
    Assert.Equal(Data, storage.readData(location, ai, 5, CardBehavior.CB_DEFAULT).ToArray());
    // ai is changed in place, so the next read authenticates key 1 with bytes the card does not
    // hold.
    ai.readKey = Key(DESFireKeyType.DF_KEY_AES, "0F0E0D0C0B0A09080706050403020100");
    Assert.ThrowsAny<Exception>(() => storage.readData(location, ai, 5, CardBehavior.CB_DEFAULT));  // a wrong read key
  }

  [Fact]
  public void TheAccessControlServiceWritesAFormatInAFileAndReadsItBack() {
    var chip = Insert();
    var cmd = AesApplication(chip);
    // 4 bytes hold the format's 26 bits.
    cmd.createStdDataFile(7, EncryptionMode.CM_ENCRYPT, Rights(1, 1, 1, 0), 4, 0xE107);
    var location = new DESFireEV1Location { aid = Aid, file = 7 };
    var ai = new DESFireAccessInfo { readKey = AesKey, writeKey = AesKey, readKeyno = 1, writeKeyno = 1 };
    var written = new Wiegand26Format();
    written.setFacilityCode(18);
    ((NumberDataField)written.getFieldFromName("CardNumber")).setValue(12345);
    var service = (AccessControlCardService)chip.getService(CardServiceType.CST_ACCESS_CONTROL);
    Assert.True(service.writeFormat(written, location, ai, ai));
    var read = new Wiegand26Format();
    service.readFormat(read, location, ai);
    Assert.Equal(12345L, ((NumberDataField)read.getFieldFromName("CardNumber")).getValue());
    Assert.ThrowsAny<Exception>(() => service.readFormat(new Wiegand26Format(), location, new DESFireAccessInfo { readKeyno = 1 }));  // a wrong key
  }

  [Fact]
  public void TheJsonDumpDumpsWhatItsTemplateNames() {
    var chip = Insert();
    var cmd = AesApplication(chip);
    cmd.createStdDataFile(5, EncryptionMode.CM_PLAIN, Rights(14, 1, 1, 0), 4, 0xE105);  // free to read
    cmd.writeData(5, 0, new ByteVector(new byte[] { 1, 2, 3, 4 }), EncryptionMode.CM_PLAIN);
    var dump = Assert.IsType<DESFireJsonDumpCardService>(chip.getService(CardServiceType.CST_JSON_DUMP));
    // The template is a JSON array of names; dump answers a JSON object with one entry per name:
    // application IDs as six-digit hex, and a file's contents as hex.
    dump.configure("[\"applications\", \"app 000521 file 05\"]");
    Assert.Equal("{\"applications\":[\"000521\"],\"app 000521 file 05\":\"01020304\"}", dump.dump());
  }

  [Fact]
  public void RecordsWrapDeletedThingsAreGoneAndTheCardAnswersItsVersionAndFreeMemory() {
    var chip = Insert();
    var cmd = AesApplication(chip);
    uint free = cmd.getFreeMem();
    cmd.createCyclicRecordFile(6, EncryptionMode.CM_MAC, Rights(1, 1, 1, 0), 2, 3, 0xE106);
    // 3 records of 2 bytes need 6 bytes, yet free memory drops by 32, the card's allocation unit.
    Assert.Equal(free - 32, chip.getDESFireEV1Commands().getFreeMem());  // the EV1 commands of the same chip
    for (byte i = 1; i <= 4; ++i) {
      cmd.writeRecord(6, 0, new ByteVector(new byte[] { i, i }), EncryptionMode.CM_MAC);
      // Each write becomes a record only once it is committed.
      cmd.commitTransaction();
    }
    // Offset 0 and count 0 return every record, oldest first: the fourth write replaced record 1,
    // 1.
    Assert.Equal(new byte[] { 2, 2, 3, 3, 4, 4 }, cmd.readRecords(6, 0, 0, EncryptionMode.CM_MAC).ToArray());  // the oldest dropped
    cmd.deleteFile(6);
    Assert.DoesNotContain((byte)6, cmd.getFileIDs());
    Assert.ThrowsAny<Exception>(() => cmd.readRecords(6, 0, 0, EncryptionMode.CM_MAC));
    cmd.selectApplication(0);
    // Deleting an application needs the PICC master key session.
    cmd.authenticate(0, new DESFireKey());
    cmd.deleteApplication(Aid);
    Assert.DoesNotContain(Aid, cmd.getApplicationIDs());
    Assert.Throws<ApplicationException>(() => cmd.selectApplication(Aid));
    cmd.authenticate(0, new DESFireKey());  // an error ends the authentication
    var version = cmd.getVersion();
    Assert.Equal(0x04, version.hardwareVendor);
    Assert.Equal(cmd.getCardUID().ToArray(), version.uid);
    // A raw command through the commands' adapter: 91 00 and 91 AF pass with their data, other 91 statuses are raised.
    var adapter = cmd.getReaderCardAdapter();
    // Frames are CLA 90 with the DESFire command as INS; 5A with AID 000000 selects the PICC level
    // and answers only 91 00.
    Assert.Equal(new byte[] { 0x91, 0x00 }, adapter.sendCommand(BufferHelper.fromHexString("905A00000300000000")).ToArray());
    var hardware = adapter.sendCommand(BufferHelper.fromHexString("9060000000")).ToArray();  // GetVersion's first frame
    // The first frame starts with the vendor byte getVersion reported and ends with 91 AF, asking
    // for the next frame.
    Assert.Equal((0x04, 0x91, 0xAF), (hardware[0], hardware[^2], hardware[^1]));
    // The 91 AE status comes back as an exception whose message names it.
    Assert.Contains("AE: authentication error", Assert.ThrowsAny<Exception>(() => adapter.sendCommand(BufferHelper.fromHexString("90FC000000"))).Message);
  }

  [Fact]
  public void LegacyAndThreeKeyAuthenticationsRunOnTheirApplicationsKeys() {
    var cmd = Assert.IsType<DESFireEV1ISO7816Commands>(Insert().getCommands());
    cmd.selectApplication(0);
    cmd.authenticate(0, new DESFireKey());
    cmd.createApplication(1, DESFireKeySettings.KS_DEFAULT, 2, DESFireKeyType.DF_KEY_DES);
    cmd.createApplication(2, DESFireKeySettings.KS_DEFAULT, 2, DESFireKeyType.DF_KEY_3K3DES);
    cmd.selectApplication(1);
    cmd.authenticate(0, new DESFireKey());  // legacy DESFire authentication
    var des = Key(DESFireKeyType.DF_KEY_DES, "00112233445566778899AABBCCDDEEFF");
    des.setKeyVersion(0x5A);  // carried in the key's parity bits
    cmd.changeKey(1, des);
    cmd.createStdDataFile(1, EncryptionMode.CM_ENCRYPT, Rights(1, 1, 1, 0), 8);
    cmd.authenticate(1, des);
    cmd.writeData(1, 0, new ByteVector(Data), EncryptionMode.CM_ENCRYPT);  // legacy: CRC16, enciphered in CBC "send" mode
    Assert.Equal(Data, cmd.readData(1, 0, 5, EncryptionMode.CM_ENCRYPT).ToArray());
    cmd.selectApplication(2);
    var threeKey = new DESFireKey();
    threeKey.setKeyType(DESFireKeyType.DF_KEY_3K3DES);  // 24 zero bytes
    cmd.iso_authenticate(threeKey, DESFireISOAlgorithm.DF_ALG_3K3DES, false, 0);
    cmd.getKeySettings(out DESFireKeySettings settings, out byte maxNbKeys, out DESFireKeyType keyType);
    Assert.Equal((DESFireKeySettings.KS_DEFAULT, (byte)2, DESFireKeyType.DF_KEY_3K3DES), (settings, maxNbKeys, keyType));
    var ownThreeKey = Key(DESFireKeyType.DF_KEY_3K3DES, "00112233445566778899AABBCCDDEEFF0123456789ABCDEF");  // 24 bytes
    cmd.changeKey(1, ownThreeKey);
    cmd.authenticate(1, ownThreeKey);
    Assert.ThrowsAny<Exception>(() => new DESFireKey("00112233445566778899"));  // 10 bytes: no DESFire key type
    // The application's keys are 3K3DES, so a DES key is refused.
    Assert.ThrowsAny<Exception>(() => cmd.authenticate(1, des));  // a DES key on a 3K3DES application
  }
}
