/*
 * Checks that card data formats encode and decode through the native library. getLinearData writes
 * a format's fields as bits, most significant first, padded with zero bits to whole bytes;
 * setLinearData parses bytes back into field values and refuses data whose parity or length does
 * not fit. NewCustomFormat builds a fresh 25-bit layout on each call, and Bits makes a
 * BitsetStream from the leading bits of a hex string.
 */
using System;
using System.Linq;
using LibLogicalAccess;
using Xunit;

// Card numbers encoded into the bits of a format and decoded back.
public class FormatTests {
  /// <summary>
  /// concat copies length bits starting at bit 0, so Bits("1230", 12) holds 0001 0010 0011.
  /// </summary>
  static BitsetStream Bits(string hex, uint length) {
    var s = new BitsetStream();
    s.concat(BufferHelper.fromHexString(hex), 0, length);
    return s;
  }

  static CustomFormat NewCustomFormat() {
    var number = new NumberDataField();
    number.setName("Number"); number.setPosition(0); number.setDataLength(8); number.setValue(0x5A);
    var binary = new BinaryDataField();
    binary.setName("Data"); binary.setPosition(8); binary.setDataLength(16);
    binary.setValue(new ByteVector(new byte[] { 0xCA, 0xFE }));
    var parity = new ParityDataField();
    parity.setName("Parity"); parity.setPosition(24); parity.setParityType(ParityType.PT_ODD);
    // Parity over every bit from 0 to 23, which is the number field and the binary field.
    parity.setBitsUsePositions(new UIntCollection(Enumerable.Range(0, 24).Select(i => (uint)i)));
    var format = new CustomFormat();
    format.setName("Mine");
    format.setFieldList(new DataFieldVector(new DataField[] { number, binary, parity }));
    return format;
  }

  [Fact]
  public void Wiegand26CardIsEncodedAndDecoded() {
    var format = new Wiegand26Format();
    format.setFacilityCode(18);
    ((NumberDataField)format.getFieldFromName("CardNumber")).setValue(12345);
    // 0 | 00010010 | 0011000000111001 | 1: even parity over the first 12 data bits, odd over the last 12
    Assert.Equal("09181CC0", BufferHelper.getHex(format.getLinearData()));
    // The identifier is the card number alone: 12345 is 0x3039.
    Assert.Equal("3039", BufferHelper.getHex(format.getIdentifier()));

    var read = (Wiegand26Format)Format.getByFormatType(FormatType.FT_WIEGAND26);
    read.setLinearData(BufferHelper.fromHexString("09181CC0"));
    Assert.Equal(18, read.getFacilityCode());
    Assert.Equal(12345, ((NumberDataField)read.getFieldFromName("CardNumber")).getValue());
    Assert.Equal(new[] { "FacilityCode", "CardNumber" }, read.getValuesFieldList().ToArray());
    Assert.Equal("Wiegand 26", read.getName());
    Assert.Equal(26u, read.getDataLength());
  }

  [Fact]
  public void CustomFormatPlacesNumberBinaryAndParityFields() {
    var format = NewCustomFormat();
    // 5A CA FE, then odd parity over the 24 bits (15 ones): 0
    Assert.Equal("5ACAFE00", BufferHelper.getHex(format.getLinearData()));
    // 8 + 16 + 1 parity bit; getLinearData pads these 25 bits to 4 bytes.
    Assert.Equal(25u, format.getDataLength());
    // Bit 12 lies in Data's bits 8 to 23, while bit 30 lies past the 25 bits, so no field owns it.
    Assert.Equal("Data", format.getFieldForPosition(12).getName());
    Assert.Null(format.getFieldForPosition(30));

    var read = NewCustomFormat();
    // 01 12 34 hold 6 one bits, so odd parity needs a 1 at bit 24, the 80; the last byte lies
    // beyond the 25 bits.
    read.setLinearData(BufferHelper.fromHexString("0112348000"));
    Assert.Equal(1, ((NumberDataField)read.getFieldFromName("Number")).getValue());
    Assert.Equal("1234", BufferHelper.getHex(((BinaryDataField)read.getFieldFromName("Data")).getValue()));
    // Layouts are compared, not values: the differing values still match.
    Assert.True(read.checkSkeleton(format));
    Assert.False(read.checkSkeleton(new Wiegand26Format()));
  }

  [Fact]
  public void DataWhoseParityOrChecksumDoesNotMatchIsRefused() {
    // 09181CC0 with one bit of the facility code flipped
    Assert.Throws<ArgumentException>(() => new Wiegand26Format().setLinearData(BufferHelper.fromHexString("08181CC0")));
    // The parity bit is 1, but 15 one bits need 0 under odd parity.
    Assert.Throws<ArgumentException>(() => NewCustomFormat().setLinearData(BufferHelper.fromHexString("5ACAFE80")));
    Assert.Throws<ArgumentException>(() => new BariumFerritePCSCFormat().setLinearData(BufferHelper.fromHexString("0001000201")));
    // 16 bits, fewer than the 26 the format needs.
    Assert.Throws<ArgumentException>(() => new Wiegand26Format().setLinearData(BufferHelper.fromHexString("0918")));
    Assert.Throws<ArgumentException>(() => new Wiegand26Format().getFieldLength("Nothing"));
  }

  [Fact]
  public void NumbersAreConvertedThroughTheirTypeAndRepresentation() {
    // Each decimal digit takes a byte: 4 as 00000100, 2 as 00000010.
    Assert.Equal("0000010000000010", new BCDByteDataType().convert(42, 16).toString());
    // Each digit takes a nibble: 2 as 0010, 9 as 1001.
    Assert.Equal("00101001", new BCDNibbleDataType().convert(29, 8).toString());
    Assert.Equal(29ul, new BCDNibbleDataType().revert(Bits("29", 8), 8));
    // A is not a decimal digit.
    Assert.Throws<ArgumentException>(() => new BCDNibbleDataType().revert(Bits("2A", 8), 8));
    // 123 needs three nibbles, 12 bits, more than 8.
    Assert.Throws<ArgumentException>(() => new BCDNibbleDataType().convert(123, 8));

    var little = new LittleEndianDataRepresentation();
    // The bytes swap: 12 34 becomes 34 12.
    Assert.Equal("0011010000010010", little.convertNumeric(Bits("1234", 16)).toString());
    // 12 bits: 0x123 right-aligned is 01 23, swapped 23 01, of which the last byte keeps its low 4 bits
    Assert.Equal("001000110001", little.convertNumeric(Bits("1230", 12)).toString());
    // revertNumeric undoes the swap, giving back 0x123.
    Assert.Equal("000100100011", little.revertNumeric(little.convertNumeric(Bits("1230", 12))).toString());

    var field = new NumberDataField();
    field.setDataLength(16); field.setDataType(new BCDNibbleDataType()); field.setDataRepresentation(little);
    field.setValue(1234);
    // The BCD type runs first, so 1234 becomes 12 34, then the representation swaps it to 34 12.
    Assert.Equal("0011010000010010", field.getLinearData(new BitsetStream()).toString());
    Assert.Equal(EncodingType.ET_LITTLEENDIAN, field.getDataRepresentation().getType());
  }

  [Fact]
  public void ConfiguredValuesSurviveTheXmlRoundTrip() {
    var wiegand = new Wiegand26Format();
    wiegand.setFacilityCode(200);
    var readWiegand = new Wiegand26Format();
    // serialize writes the format as XML, and a new format filled from it keeps the facility code.
    readWiegand.unSerialize(wiegand.serialize(), "");
    Assert.Equal(200, readWiegand.getFacilityCode());

    var custom = NewCustomFormat();
    var readCustom = new CustomFormat();
    readCustom.unSerialize(custom.serialize(), "");
    Assert.Equal("Mine", readCustom.getName());
    Assert.Equal(BufferHelper.getHex(custom.getLinearData()), BufferHelper.getHex(readCustom.getLinearData()));
    Assert.True(readCustom.checkSkeleton(custom));
  }
}
