/*
 * Checks the native byte and bit helpers on small fixed inputs, and that a call the native side
 * refuses raises a .NET exception after which later calls still work.
 */
using System;
using System.Linq;
using LibLogicalAccess;
using Xunit;

// Byte and bit helpers, computed by the native library.
public class HelperTests {
  [Fact]
  public void BytesAndBitsAreComputed() {
    ByteVector bytes = BufferHelper.fromHexString("0A1B2C");
    Assert.Equal(new byte[] { 0x0A, 0x1B, 0x2C }, bytes.ToArray());
    Assert.Equal("0A1B2C", BufferHelper.getHex(bytes));
    // 3 bytes give 4 Base64 characters with no padding.
    Assert.Equal("Chss", BufferHelper.toBase64(bytes));
    Assert.Equal(bytes.ToArray(), BufferHelper.fromBase64("Chss").ToArray());

    var buffer = new ByteVector();
    BufferHelper.setUInt64(buffer, 0x1122334455667788);
    // getUInt64 reads the 8 appended bytes from the start and reports 8, the offset past them.
    Assert.Equal(0x1122334455667788UL, BufferHelper.getUInt64(buffer, out uint offset));
    Assert.Equal(8u, offset);

    var stream = new BitsetStream();
    // append keeps the low 4 bits of 0xA5, and concat takes bits 4 to 7 of the first byte, 0A.
    stream.append(0xA5, 4);          // 0101
    stream.concat(bytes, 4, 4);      // 1010
    Assert.Equal("01011010", stream.toString());
    Assert.Equal(0x5Au, stream.toULong());
    // extract keeps bits 0 to 6, 0101101; revert reverses them, and align pads them on the left to
    // a whole byte.
    Assert.Equal("1011010", BitHelper.revert(BitHelper.extract(stream, 0, 7), 7).toString());
    Assert.Equal("00101101", BitHelper.align(BitHelper.extract(stream, 0, 7), 7).toString());

    ByteVector manchester = ManchesterEncoder.encode(new ByteVector(new byte[] { 0xF0 }), ManchesterEncoder.Type.IEEE_802);
    // Each bit becomes a pair: 1 gives 01 and 0 gives 10, so 1111 0000 gives 55 AA.
    Assert.Equal("55AA", BufferHelper.getHex(manchester));
    Assert.Equal(new byte[] { 0xF0 }, ManchesterEncoder.decode(manchester, ManchesterEncoder.Type.IEEE_802).ToArray());

    // 1.2 packs as 40×1+2 = 2A, then 840 and 113549 in base-128 groups: 86 48 and 86 F7 0D.
    Assert.Equal("2A864886F70D", BufferHelper.getHex(ASN1.encode_oid("1.2.840.113549")));
  }
}

// What the native side refuses arrives as an exception from the wrapper, and the next call works.
public class NativeErrorTests {
  [Fact]
  public void NativeFailuresAreThrownOnceAndLaterCallsWork() {
    Assert.Throws<ArgumentException>(() => BufferHelper.fromHexString("0G"));
    Assert.Equal(1, BufferHelper.fromHexString("FF").Count);

    var stream = new BitsetStream(0xFF, 1);
    // Bits 4 to 8 run one past the 8 bits the stream holds; bits 4 to 7 fit.
    Assert.Throws<ArgumentOutOfRangeException>(() => BitHelper.extract(stream, 4, 5));
    Assert.Equal("1111", BitHelper.extract(stream, 4, 4).toString());

    Assert.Throws<ArgumentOutOfRangeException>(() => new ByteVector(new byte[] { 1 })[1]);
    // FF holds the pair 11, which no Manchester bit produces.
    Assert.Throws<ArgumentException>(() => ManchesterEncoder.decode(new ByteVector(new byte[] { 0xFF, 0x00 }), ManchesterEncoder.Type.G_E_THOMAS));
    Assert.Throws<ArgumentException>(() => ASN1.encode_oid("1.x"));
  }
}
