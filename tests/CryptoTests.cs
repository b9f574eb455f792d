/*
 * Tests the wrapper's native cryptography against fixed published vectors and against certificates
 * and signatures made fresh with .NET, comparing each result with the known value or with what
 * .NET reports. CryptoErrorTests checks that malformed input raises ArgumentException and that a
 * failed check comes back as 0 or false. Each test builds its own keys and certificates, so no
 * state passes between tests.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using LibLogicalAccess;
using LibLogicalAccess.Card;
using LibLogicalAccess.Crypto;
using Xunit;

// Keys, ciphers and hashes, certificates and signatures, computed by the native library.
public class CryptoTests {
  static byte[] Hex(string s) => Convert.FromHexString(s);

  [Fact]
  public void KeyIsReadBackAndSurvivesXml() {
    var key = new AES128Key("2b7e1516 28aed2a6 abf71588 09cf4f3c");
    // getData gives spaced upper-case hex pairs, whatever spacing and case the constructor got,
    // and a key built from raw bytes formats the same.
    Assert.Equal("2B 7E 15 16 28 AE D2 A6 AB F7 15 88 09 CF 4F 3C", key.getData());
    Assert.Equal(16u, key.getLength());
    Assert.Equal(key.getData(), new AES128Key(new ByteVector(Hex("2B7E151628AED2A6ABF7158809CF4F3C"))).getData());

    var desfire = new DESFireKey("00112233445566778899AABBCCDDEEFF");
    desfire.setKeyType(DESFireKeyType.DF_KEY_AES);
    desfire.setKeyVersion(3);
    var copy = new DESFireKey();
    // serialize gives the key as XML, and unSerialize fills the blank copy from it, so type and
    // version come back along with the bytes.
    copy.unSerialize(desfire.serialize(), "");
    Assert.True(desfire.IsEqual(copy));
    Assert.Equal(DESFireKeyType.DF_KEY_AES, copy.getKeyType());
    Assert.Equal(3, copy.getKeyVersion());
    copy.setKeyVersion(4);
    // Equality covers more than the bytes: raising only the copy's version to 4 makes the keys
    // differ.
    Assert.True(desfire.IsDifferent(copy));
  }

  [Fact]
  public void AesMatchesTheNistVectorAndHashesAreComputed() {
    // NIST SP 800-38A, F.2.1 CBC-AES128.Encrypt, blocks 1 and 2.
    var key = new AES128Key("2B7E151628AED2A6ABF7158809CF4F3C");
    var iv = new ByteVector(Hex("000102030405060708090A0B0C0D0E0F"));
    var plain = new ByteVector(Hex("6BC1BEE22E409F96E93D7E117393172AAE2D8A571E03AC9C9EB76FAC45AF8E51"));
    var aes = new AESCryptoService();
    // Both 16-byte blocks are chained from the IV, so the 32-byte result must equal both published
    // cipher blocks, and decrypting with the same IV gives back the plaintext.
    ByteVector cipher = aes.aes_encrypt(plain, iv, key);
    Assert.Equal("7649ABAC8119B246CEE98E9B12E9197D5086CB9B507219EE95DB113A917678B2", BufferHelper.getHex(cipher));
    Assert.Equal(plain.ToArray(), aes.aes_decrypt(cipher, iv, key).ToArray());

    Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", BufferHelper.getHex(liblogicalaccess_crypto.SHA256Hash("abc")));
    Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", BufferHelper.getHex(liblogicalaccess_crypto.SHA1Hash(new ByteVector(Encoding.ASCII.GetBytes("abc")))));
    Assert.Equal(24, RandomHelper.bytes(24).Count);
  }

  static (X509Certificate2 ca, X509Certificate2 leaf) MakeChain() {
    var now = DateTimeOffset.UtcNow;
    // Certificates store validity in whole seconds; with whole-second inputs the dates they carry
    // equal the times asked for.
    now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond));
    var caRequest = new CertificateRequest("CN=Test CA", ECDsa.Create(), HashAlgorithmName.SHA256);
    // Marks the CA certificate as an authority in a critical extension with no path-length limit,
    // so it can issue the leaf.
    caRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
    var ca = caRequest.CreateSelfSigned(now.AddDays(-1), now.AddYears(2));
    // Create signs with the CA's private key and requires the leaf's validity to lie inside the
    // CA's, as one year inside two does; 01 02 03 is the serial number.
    var leaf = new CertificateRequest("CN=Test leaf", ECDsa.Create(), HashAlgorithmName.SHA256).Create(ca, now.AddDays(-1), now.AddYears(1), new byte[] { 1, 2, 3 });
    return (ca, leaf);
  }

  [Fact]
  public void CertificateVerifiesAgainstItsIssuerAndSignatureIsChecked() {
    var (ca, leaf) = MakeChain();
    var issuerKey = new LibLogicalAccess.Crypto.X509Certificate(ca.ExportCertificatePem()).getKey();
    var cert = new LibLogicalAccess.Crypto.X509Certificate(leaf.ExportCertificatePem());
    // verify returns 1 when the signature checks out under the given key and 0 when it does not.
    Assert.Equal(1, cert.verify(issuerKey));
    Assert.Equal(Convert.ToBase64String(leaf.RawData), cert.getRawData());
    // .NET reports NotAfter in local time, so it is converted to UTC and formatted to whole
    // seconds to match getExpiryDate.
    Assert.Equal(leaf.NotAfter.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"), cert.getExpiryDate());

    // The leaf alone is exported as a base64 PKCS#7 bundle, which must verify and expire exactly
    // like the bare certificate.
    var p7 = new Pkcs7Certificate(Convert.ToBase64String(new X509Certificate2Collection(leaf).Export(X509ContentType.Pkcs7)));
    Assert.Equal(1, p7.verify(issuerKey));
    Assert.Equal(cert.getExpiryDate(), p7.getExpiryDate());

    using var rsa = RSA.Create(2048);
    // PKCS#1 v1.5 with SHA-512 over the UTF-8 text; verify_sha512 takes the text, the base64
    // signature and the PEM public key.
    string signature = Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes("open door 7"), HashAlgorithmName.SHA512, RSASignaturePadding.Pkcs1));
    Assert.True(SignatureHelper.verify_sha512("open door 7", signature, rsa.ExportSubjectPublicKeyInfoPem()));
  }

  [Fact]
  public void SecureMessagingHelpersPadCountAndHash() {
    ByteVector padded = ISO24727Crypto.pad(new ByteVector(new byte[] { 1, 2, 3 }));
    // 80 then zeros fill up to the 8-byte block: 3 data bytes, the 80 and 4 zeros.
    Assert.Equal("0102038000000000", BufferHelper.getHex(padded));
    Assert.Equal(new byte[] { 1, 2, 3 }, ISO24727Crypto.unpad(padded).ToArray());
    // The counter adds one as a big-endian number, so FF carries into the high byte.
    Assert.Equal("0100", BufferHelper.getHex(ISO24727Crypto.increment_ssc(new ByteVector(Hex("00FF")))));
    var abc = new ByteVector(Encoding.ASCII.GetBytes("abc"));
    Assert.Equal(liblogicalaccess_crypto.SHA1Hash(abc).ToArray(), ISO24727Crypto.hash_data(abc).ToArray());
  }
}

// What the crypto rests on: malformed input is refused, a wrong signature or issuer is reported.
public class CryptoErrorTests {
  [Fact]
  public void MalformedKeysAndDataAreRefused() {
    Assert.Throws<ArgumentException>(() => new AES128Key("2B7E151628AED2A6ABF7158809CF4F3G"));
    Assert.Throws<ArgumentException>(() => new AES128Key("2B7E"));
    // 15 bytes, short of one 16-byte block, with an empty IV.
    Assert.Throws<ArgumentException>(() => new AESCryptoService().aes_encrypt(new ByteVector(new byte[15]), new ByteVector(), new AES128Key(new ByteVector(new byte[16]))));
    Assert.Throws<ArgumentException>(() => new LibLogicalAccess.Crypto.X509Certificate("bm90IGEgY2VydA=="));
    // Trailing 00 with no 80 marker before it.
    Assert.Throws<ArgumentException>(() => ISO24727Crypto.unpad(new ByteVector(new byte[] { 1, 2, 0 })));
    Assert.Throws<ArgumentException>(() => ISO24727Crypto.hash_data(new ByteVector(), "no-such-hash"));
  }

  [Fact]
  public void WrongSignatureAndWrongIssuerAreReported() {
    using var rsa = RSA.Create(2048);
    string signature = Convert.ToBase64String(rsa.SignData(Encoding.UTF8.GetBytes("open door 7"), HashAlgorithmName.SHA512, RSASignaturePadding.Pkcs1));
    Assert.False(SignatureHelper.verify_sha512("open door 8", signature, rsa.ExportSubjectPublicKeyInfoPem()));

    var now = DateTimeOffset.UtcNow;
    var other = new CertificateRequest("CN=Other", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSelfSigned(now, now.AddDays(1));
    var self = new CertificateRequest("CN=Self", RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSelfSigned(now, now.AddDays(1));
    var cert = new LibLogicalAccess.Crypto.X509Certificate(self.ExportCertificatePem());
    // Self is self-signed, so only its own key verifies it.
    Assert.Equal(0, cert.verify(new LibLogicalAccess.Crypto.X509Certificate(other.ExportCertificatePem()).getKey()));
    Assert.Equal(1, cert.verify(cert.getKey()));
  }
}
