using System;
using System.Linq;
using System.Text;
using LibLogicalAccess;
using Xunit;

// NFC data, an NDEF message to its TLV and back, computed by the native library.
public class NfcTests {
  static string Hex(ByteVector v) => BufferHelper.getHex(v);

  [Fact]
  public void MessageWithTextAndUriRecordsRoundTripsThroughItsTlv() {
    var message = new NdefMessage();
    message.addTextRecord("hello", "en");
    message.addUriRecord("example.com", UriType.HTTPS_WWW);

    ByteVector tlv = NdefMessage.NdefMessageToTLV(message);
    Assert.Equal("031C" + "91010854" + "02656E" + "68656C6C6F" + "51010C55" + "02" + "6578616D706C652E636F6D", Hex(tlv));

    NdefMessage decoded = NdefMessage.TLVToNdefMessage(tlv);
    Assert.Equal(2u, decoded.getRecordCount());
    Assert.Equal(Hex(message.encode()), Hex(decoded.encode()));
    NdefRecord uri = decoded.getRecords()[1];
    Assert.Equal(TNF.TNF_WELL_KNOWN, uri.getTnf());
    Assert.Equal("U", Encoding.ASCII.GetString(uri.getType().ToArray()));
  }

  [Fact]
  public void UriRecordPayloadStartsWithThePrefixCode() {
    var message = new NdefMessage();
    message.addUriRecord("+33123456789", UriType.TEL);
    Assert.Equal(new byte[] { 0x05 }.Concat(Encoding.ASCII.GetBytes("+33123456789")), message.getRecords()[0].getPayload().ToArray());
  }

  [Fact]
  public void LongRecordHasAFourByteLengthAndDecodesBack() {
    var record = new NdefRecord();
    record.init(TNF.TNF_MIME_MEDIA, new ByteVector(Encoding.ASCII.GetBytes("a/b")), new ByteVector(new byte[] { 0x49 }), new ByteVector(new byte[300]));
    ByteVector encoded = record.encode(true, true);
    Assert.Equal("CA030000012C01612F6249", Hex(encoded).Substring(0, 22));  // MB ME IL, no SR; lengths 3, 300, 1
    Assert.Equal((uint)encoded.Count, record.getEncodedSize());
    Assert.Equal(11 + 300, encoded.Count);

    NdefRecord decoded = new NdefMessage(encoded).getRecords()[0];
    Assert.Equal(300, decoded.getPayload().Count);
    Assert.Equal(new byte[] { 0x49 }, decoded.getId().ToArray());
  }

  [Fact]
  public void TruncatedOrMalformedTlvIsRefused() {
    Assert.Throws<ArgumentException>(() => NdefMessage.TLVToNdefMessage(BufferHelper.fromHexString("0305D10100")));   // TLV shorter than its length
    Assert.Throws<ArgumentException>(() => NdefMessage.TLVToNdefMessage(BufferHelper.fromHexString("0303D10105")));   // record longer than the TLV
    Assert.Throws<ArgumentException>(() => NdefMessage.TLVToNdefMessage(BufferHelper.fromHexString("0303910100")));   // no message end flag
  }

  [Fact]
  public void ControlTlvsAndMessagesSurviveTheirEncodingsAndXml() {
    // Dynamic lock bytes right after 96 bytes of additional data: byte 160, 12 bits locking 8 bytes each.
    ByteVector lockTlv = LockControlTlv.lockControlToTLV(new LockControlTlv(96));
    Assert.Equal("0103A00C34", Hex(lockTlv));
    Assert.Equal(96, LockControlTlv.tlvToLockControl(lockTlv).getAdditionalDataSize());
    ByteVector memoryTlv = MemoryControlTlv.memoryControlToTLV(new MemoryControlTlv(100, 4));
    Assert.Equal("0203C40403", Hex(memoryTlv));
    Assert.Equal(100, MemoryControlTlv.tlvToMemoryControl(memoryTlv).getByteAddr());

    var lockBack = new LockControlTlv();
    lockBack.unSerialize(LockControlTlv.tlvToLockControl(lockTlv).serialize(), "");
    Assert.Equal("0103A00C34", Hex(LockControlTlv.lockControlToTLV(lockBack)));

    var message = new NdefMessage();
    message.addTextRecord("hé", "fr", UTF.UTF16);
    message.addMimeMediaRecord("text/plain", new ByteVector(new byte[] { 1, 2 }));
    message.addEmptyRecord();
    message.removeRecord(2);
    var messageBack = new NdefMessage();
    messageBack.unSerialize(message.serialize(), "");
    Assert.Equal(Hex(message.encode()), Hex(messageBack.encode()));
    Assert.Equal("826672006800E9", Hex(messageBack.getRecords()[0].getPayload()));
  }
}
