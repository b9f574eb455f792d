// Prints what the library computes from the hex bytes given on the command line.
using System;
using System.Linq;
using LibLogicalAccess;

// With no argument the input is the three bytes 0A1B2C, and the worked sizes below assume that
// input.
string hex = args.Length > 0 ? args[0] : "0A1B2C";
// Every later step reuses this parsed vector, so its Count (3 for the default) sets the padding
// and lengths below.
ByteVector bytes = BufferHelper.fromHexString(hex);
Console.WriteLine($"bytes:      {BufferHelper.getHex(bytes)} ({bytes.Count})");
Console.WriteLine($"base64:     {BufferHelper.toBase64(bytes)}");
var bits = new BitsetStream();
// The stream starts empty, so after concat it holds exactly the input's bits, 24 for the default.
bits.concat(bytes);
Console.WriteLine($"bits:       {bits.toString()}");
// Reverting over getBitSize() covers every bit in the stream.
Console.WriteLine($"reversed:   {BitHelper.revert(bits, bits.getBitSize()).toString()}");
Console.WriteLine($"manchester: {BufferHelper.getHex(ManchesterEncoder.encode(bytes, ManchesterEncoder.Type.IEEE_802))}");
var ndef = new NdefMessage();
// The record's text is the hex string itself, not the parsed bytes, tagged with the language code
// en.
ndef.addTextRecord(hex, "en");
Console.WriteLine($"ndef text:  {BufferHelper.getHex(NdefMessage.NdefMessageToTLV(ndef))}");
var aesKey = new AES128Key("2B96DC16D895EAC5D16AA9E46EF442DD");
// A 16-byte all-zero IV; the decryption uses it again so the round trip can match.
var aesIv = new ByteVector(new byte[16]);
// Left-pads with zeros to a whole AES block: 3 bytes get 13 zeros and make 16, while an input
// already a multiple of 16 gets 16 more zeros, since Count % 16 is then 0.
ByteVector block = new ByteVector(new byte[16 - bytes.Count % 16].Concat(bytes).ToArray());
ByteVector enciphered = new AESCryptoService().aes_encrypt(block, aesIv, aesKey);
// Decrypts with the same key and IV, so the printed result is the padded block from the line that
// built it.
Console.WriteLine($"aes-cbc:    {BufferHelper.getHex(enciphered)} -> {BufferHelper.getHex(new AESCryptoService().aes_decrypt(enciphered, aesIv, aesKey))}");
var wiegand = new Wiegand26Format();
// The card number is set afterwards through the field named CardNumber, cast to NumberDataField.
wiegand.setFacilityCode(18);
((NumberDataField)wiegand.getFieldFromName("CardNumber")).setValue(12345);
Console.WriteLine($"wiegand 26: {BufferHelper.getHex(wiegand.getLinearData())} (facility 18, card 12345)");
var vicinity = LibLogicalAccess.Reader.PCSCReaderUnit.createPCSCReaderUnit("Stand-in PC/SC Reader 0");
vicinity.setCardType("ICode2");
// storage is taken only if waitInsertion(100) and connect both succeed; otherwise it is null.
var storage = vicinity.waitInsertion(100) && vicinity.connect() ? (LibLogicalAccess.Card.StorageCardService)vicinity.getSingleChip().getService(CardServiceType.CST_STORAGE) : null;
// The write and the read both address block 2 through this one location.
var blockTwo = new LibLogicalAccess.Card.ISO15693Location { block = 2 };
storage.writeData(blockTwo, null, null, bytes, LibLogicalAccess.Card.CardBehavior.CB_DEFAULT);
// Reads back exactly as many bytes as were written.
Console.WriteLine($"iso 15693:  {BufferHelper.getHex(storage.readData(blockTwo, null, (uint)bytes.Count, LibLogicalAccess.Card.CardBehavior.CB_DEFAULT))} (from block 2 of a stand-in ICode 2)");
var ultralightReader = LibLogicalAccess.Reader.PCSCReaderUnit.createPCSCReaderUnit("Stand-in PC/SC Reader 0");
ultralightReader.setCardType("MifareUltralight");
// As with storage, the commands are fetched only after a card is found and connected, and are null
// otherwise.
var pages = ultralightReader.waitInsertion(100) && ultralightReader.connect() ? ((LibLogicalAccess.Card.MifareUltralightChip)ultralightReader.getSingleChip()).getMifareUltralightCommands() : null;
int lastPage = 3 + (bytes.Count + 3) / 4;  // the input from page 4 on, its last page filled with zeros
// Pads the input with zeros to whole 4-byte pages: 3 bytes give lastPage 4 and one zero, and 5
// bytes give lastPage 5 and three zeros.
pages.writePages(4, lastPage, new ByteVector(bytes.Concat(new byte[(lastPage - 3) * 4 - bytes.Count]).ToArray()));
Console.WriteLine($"ultralight: {BufferHelper.getHex(pages.readPages(4, lastPage))} (pages 4-{lastPage})");
// This reader is built with the constructor, not createPCSCReaderUnit.
var samReader = new LibLogicalAccess.Reader.PCSCReaderUnit("Stand-in SAM reader");
samReader.setCardType("SAMAV3");
if (samReader.waitInsertion(100) && samReader.connect()) {
  var sam = ((LibLogicalAccess.Card.SAMAV3Chip)samReader.getSingleChip()).getSAMAV3Commands();
  var samVersion = sam.getVersion();
  // BitConverter.ToString separates bytes with dashes, which Replace removes so the serial prints
  // as continuous hex.
  Console.WriteLine($"sam:        {sam.getSAMTypeFromSAM()}, hardware {samVersion.hardware.majorversion}.{samVersion.hardware.minorversion}, software {samVersion.software.majorversion}.{samVersion.software.minorversion}, serial {BitConverter.ToString(samVersion.manufacture.uniqueserialnumber).Replace("-", "")}");
}
// Takes the first reader in the PC/SC provider's list.
var pcscReader = new LibLogicalAccess.Reader.PCSCReaderProvider().getReaderList()[0];
// A second command-line argument names the card type; without one it is GenericTag.
pcscReader.setCardType(args.Length > 1 ? args[1] : "GenericTag");
if (pcscReader.waitInsertion(1000) && pcscReader.connect()) {
  Chip chip = pcscReader.getSingleChip();
  Console.WriteLine($"card:       {chip.getCardType()} {BufferHelper.getHex(chip.getChipIdentifier())} in {pcscReader.getName()}");
}
var stid = new LibLogicalAccess.Reader.STidSTRReaderCardAdapter(LibLogicalAccess.Reader.STidCmdType.STID_CMD_READER, true);
Console.WriteLine($"stid frame: {BufferHelper.getHex(stid.adaptCommand(bytes))} (SOF, length, address, mode, the command for the card, CRC)");
// Uses the last reader in the list, which is the first one whenever only one reader is listed.
var mifareReader = new LibLogicalAccess.Reader.PCSCReaderProvider().getReaderList().Last();
mifareReader.setCardType("Mifare1K");
if (mifareReader.waitInsertion(1000) && mifareReader.connect()) {
  var mifare = (LibLogicalAccess.Card.MifareCommands)mifareReader.getSingleChip().getCommands();
  // Loads key A into key slot 0, the slot that the authentication on the next line uses.
  mifare.loadKey(0, LibLogicalAccess.Card.MifareKeyType.KT_KEY_A, new LibLogicalAccess.Card.MifareKey("FFFFFFFFFFFF"), true);
  mifare.authenticate(4, 0, LibLogicalAccess.Card.MifareKeyType.KT_KEY_A);
  // Fits the input to exactly one 16-byte block: 3 bytes get 13 zeros, and anything past 16 bytes
  // is cut off by Take(16).
  mifare.updateBinary(4, new ByteVector(bytes.Concat(new byte[16]).Take(16).ToArray()));
  Console.WriteLine($"mifare 1k:  block 4 {BufferHelper.getHex(mifare.readBinary(4, 16))} (written and read under key A FFFFFFFFFFFF)");
}
// Uses the second reader in the list.
var desfireReader = new LibLogicalAccess.Reader.PCSCReaderProvider().getReaderList()[1];
desfireReader.setCardType("DESFireEV1");
// The block runs only when the chip's commands are DESFireEV1ISO7816Commands, and the pattern
// binds them to desfire.
if (desfireReader.waitInsertion(1000) && desfireReader.connect() && desfireReader.getSingleChip().getCommands() is LibLogicalAccess.Reader.DESFireEV1ISO7816Commands desfire) {
  var aes = new LibLogicalAccess.Card.DESFireKey("00000000000000000000000000000000");  // a new AES application's key 0
  aes.setKeyType(LibLogicalAccess.Card.DESFireKeyType.DF_KEY_AES);
  // Selecting application 0 first puts the next authentication at card level.
  desfire.selectApplication(0);
  desfire.authenticate(0, new LibLogicalAccess.Card.DESFireKey());  // the factory card master key (DES)
  // Creates application 000521 with default key settings, one key and AES keys, so its key 0
  // matches the aes key built above.
  desfire.createApplication(0x000521, LibLogicalAccess.Card.DESFireKeySettings.KS_DEFAULT, 1, LibLogicalAccess.Card.DESFireKeyType.DF_KEY_AES);
  desfire.selectApplication(0x000521);
  // The new application must already be selected here, since key 0 is now that application's key
  // and not the card's.
  desfire.authenticate(0, aes);
  // File 1 is sized to exactly the input, and every one of its rights is key 0, the key just
  // authenticated.
  desfire.createStdDataFile(1, LibLogicalAccess.Card.EncryptionMode.CM_ENCRYPT, new LibLogicalAccess.Card.DESFireAccessRights { readAccess = 0, writeAccess = 0, readAndWriteAccess = 0, changeAccess = 0 }, (uint)bytes.Count);
  desfire.writeData(1, 0, bytes, LibLogicalAccess.Card.EncryptionMode.CM_ENCRYPT);
  // Reads the whole file from offset 0 in the same enciphered mode that wrote it.
  Console.WriteLine($"desfire:    {BufferHelper.getHex(desfire.readData(1, 0, (uint)bytes.Count, LibLogicalAccess.Card.EncryptionMode.CM_ENCRYPT))} (AES application 000521, file 1, enciphered)");
}
