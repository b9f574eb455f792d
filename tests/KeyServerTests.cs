/*
 * Starts a key server process for the test class and checks the library's key-server support
 * against it. KeyServerFixture writes certificates and a key file to a temporary directory, picks
 * a free loopback port, starts the server binary and waits for its first output line. Each test
 * calls Configure, which sets one global client configuration in the library, then builds a card
 * application whose key 0 is held by the server and authenticates through it. Because that
 * configuration is global, the test that switches to another client certificate restores it in a
 * finally block, and Dispose stops the server and deletes the directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using LibLogicalAccess;
using LibLogicalAccess.Card;
using LibLogicalAccess.Crypto;
using LibLogicalAccess.Reader;
using Xunit;

// The stand-in key server (stubs/keyserver), started on a free local port with a CA, server and
// client certificates made here, and one AES key ("k1") that only the server holds.
public sealed class KeyServerFixture : IDisposable {
  /// <summary>
  /// Every file the fixture writes goes here; Dispose removes the directory with its contents.
  /// </summary>
  public readonly string Dir = Directory.CreateTempSubdirectory("keyserver").FullName;
  public readonly ushort Port;
  /// <summary>
  /// Two random 16-byte AES keys, new on each run; both are written to keys.txt.
  /// </summary>
  public readonly byte[] K1 = RandomNumberGenerator.GetBytes(16), K2 = RandomNumberGenerator.GetBytes(16);
  public string File(string name) => Path.Combine(Dir, name);
  /// <summary>
  /// Set while the server certificate is issued; the tests verify the server's signatures against
  /// it.
  /// </summary>
  public string ServerPublicKey;
  readonly Process server;

  public KeyServerFixture() {
    var now = DateTimeOffset.UtcNow;
    // A self-signed authority with the CA basic constraint, valid for a year from a day back, so a
    // small clock difference does not make it not yet valid.
    X509Certificate2 Ca(string name) {
      var request = new CertificateRequest("CN=" + name, ECDsa.Create(), HashAlgorithmName.SHA256);
      request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
      return request.CreateSelfSigned(now.AddDays(-1), now.AddYears(1));
    }
    // Issues a one-month certificate for name, signed by ca with a random 8-byte serial, and
    // writes it and its PKCS#8 private key as file.pem and file.key.
    void Leaf(X509Certificate2 ca, string name, string file) {
      var key = ECDsa.Create();
      var request = new CertificateRequest("CN=" + name, key, HashAlgorithmName.SHA256);
      using var cert = request.Create(ca, now.AddDays(-1), now.AddMonths(1), RandomNumberGenerator.GetBytes(8));
      System.IO.File.WriteAllText(File(file + ".pem"), cert.ExportCertificatePem());
      System.IO.File.WriteAllText(File(file + ".key"), key.ExportPkcs8PrivateKeyPem());
      if (file == "server") ServerPublicKey = key.ExportSubjectPublicKeyInfoPem();
    }
    using var ca = Ca("Test CA");
    // The server is only ever given ca.pem, so the stranger client certificate, with the same
    // subject as ours, is signed by an authority the server does not check against.
    using var stranger = Ca("Another CA");
    System.IO.File.WriteAllText(File("ca.pem"), ca.ExportCertificatePem());
    Leaf(ca, "localhost", "server");
    Leaf(ca, "client", "client");
    Leaf(stranger, "client", "stranger");
    // One line per key: identity, type and hex value; k1's line also carries a trailing 0.
    System.IO.File.WriteAllText(File("keys.txt"), $"k1 AES {Convert.ToHexString(K1)} 0\nk2 AES {Convert.ToHexString(K2)}\n");

    // Binding port 0 lets the system choose a free port, which is read and then released for the
    // server to bind.
    var listener = new TcpListener(IPAddress.Loopback, 0);
    listener.Start();
    Port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
    listener.Stop();
    // Walks up from the test binary's directory until build/native/keyserver/keyserver exists;
    // reaching null means none was found, and the assert stops the fixture.
    var dir = new DirectoryInfo(AppContext.BaseDirectory);
    while (dir != null && !System.IO.File.Exists(Path.Combine(dir.FullName, "build/native/keyserver/keyserver"))) dir = dir.Parent;
    Assert.NotNull(dir);
    // Arguments: address, port, key file, server certificate and key, and the CA against which
    // client certificates are checked.
    server = Process.Start(new ProcessStartInfo(Path.Combine(dir.FullName, "build/native/keyserver/keyserver"),
        new[] { "127.0.0.1", Port.ToString(), File("keys.txt"), File("server.pem"), File("server.key"), File("ca.pem") }) { RedirectStandardOutput = true, RedirectStandardError = true });
    // Reading standard error asynchronously keeps that pipe drained, so the server cannot block on
    // a full error stream.
    server.BeginErrorReadLine();  // what it refuses, not shown
    // Blocks until the first output line, so no test connects before the server reports it is
    // listening.
    Assert.StartsWith("listening on", server.StandardOutput.ReadLine());
  }

  // Points the library at the server with a client certificate: ours, or one of another CA.
  public void Configure(string client = "client") =>
      GalladorKeyServer.configureGlobalInstance("127.0.0.1", Port, File(client + ".pem"), File(client + ".key"), File("ca.pem"));

  public void Dispose() {
    // Waiting for exit after Kill lets the process end before its files are deleted.
    server.Kill();
    server.WaitForExit();
    Directory.Delete(Dir, true);
  }
}

// The key server's configuration, keys held on it, its signed results.
public class KeyServerTests : IClassFixture<KeyServerFixture> {
  readonly KeyServerFixture ks;
  public KeyServerTests(KeyServerFixture fixture) { ks = fixture; }

  /// <summary>
  /// The application each test creates on the card; Data is the content of its file 1.
  /// </summary>
  const uint Aid = 0x00150F;
  static readonly byte[] Data = { 0x4B, 0x53, 0x20, 0x6F, 0x6B };

  // A DESFire AES key that the server keeps under identity: its XML names its storage, and it holds no bytes here.
  static DESFireKey ServerKey(string identity) {
    var key = new DESFireKey();
    key.setKeyType(DESFireKeyType.DF_KEY_AES);
    // Only the text from the <IKSStorage element on is kept, and it becomes the last child of the
    // key's XML.
    string storage = new IKSStorage(identity).serialize();
    // Reading the edited XML back gives an AES key whose storage names the server and identity,
    // with no key bytes of its own.
    key.unSerialize(key.serialize().Replace("</DESFireKey>", storage.Substring(storage.IndexOf("<IKSStorage")) + "</DESFireKey>"), "");
    return key;
  }

  // A DESFire card with an AES application whose key 0 was changed to the server's key k1 (the
  // cryptogram made by the server), and a file of Data that only that key reads.
  static DESFireEV1ISO7816Commands CardWithServerKey() {
    // The first reader whose name starts with the prefix; First throws if there is none.
    ReaderUnit reader = new PCSCReaderProvider().getReaderList().First(r => r.getName().StartsWith("HID Global OMNIKEY 5021"));
    reader.setCardType("DESFireEV1");
    Assert.True(reader.waitInsertion(100) && reader.connect());
    var cmd = Assert.IsType<DESFireEV1ISO7816Commands>(reader.getSingleChip().getCommands());
    // Application 0 is the card level, where the default DESFireKey authenticates before the
    // application is created with one AES key.
    cmd.selectApplication(0);
    cmd.authenticate(0, new DESFireKey());
    cmd.createApplication(Aid, DESFireKeySettings.KS_DEFAULT, 1, DESFireKeyType.DF_KEY_AES);
    cmd.selectApplication(Aid);
    var factoryKey = new DESFireKey("00000000000000000000000000000000");
    factoryKey.setKeyType(DESFireKeyType.DF_KEY_AES);
    // Key 0 of the new application starts as factoryKey; authenticating with it allows the file to
    // be created and written enciphered.
    cmd.authenticate(0, factoryKey);
    // Every access right is key 0, so once key 0 is the server's key, only the server can open
    // file 1; the file holds 16 bytes, of which Data uses 5.
    cmd.createStdDataFile(1, EncryptionMode.CM_ENCRYPT, new DESFireAccessRights { readAccess = 0, writeAccess = 0, readAndWriteAccess = 0, changeAccess = 0 }, 16);
    cmd.writeData(1, 0, new ByteVector(Data), EncryptionMode.CM_ENCRYPT);
    cmd.changeKey(0, ServerKey("k1"));
    // Selecting again leaves the caller to authenticate from scratch, now with k1.
    cmd.selectApplication(Aid);
    return cmd;
  }

  [Fact]
  public void ADESFireCardAuthenticatesWithAKeyHeldOnlyOnTheServer() {
    ks.Configure();
    var cmd = CardWithServerKey();
    // The authentication runs through the server, which holds k1, and the enciphered read then
    // returns Data.
    cmd.authenticate(0, ServerKey("k1"));
    Assert.Equal(Data, cmd.readData(1, 0, 5, EncryptionMode.CM_ENCRYPT).ToArray());

    // Reselecting drops the k1 session before the k2 attempt.
    cmd.selectApplication(Aid);
    Assert.ThrowsAny<Exception>(() => cmd.authenticate(0, ServerKey("k2")));  // the server holds k2, the card k1
    // With no authentication in place, the read of file 1 is refused.
    Assert.ThrowsAny<Exception>(() => cmd.readData(1, 0, 5, EncryptionMode.CM_ENCRYPT));
  }

  [Fact]
  public void TheServersSignedResultVerifiesAndIsRefusedOnceChanged() {
    ks.Configure();
    var cmd = CardWithServerKey();
    // Authenticates key 0 through the server and leaves the signed result that
    // IKS_getLastReadSignature returns.
    cmd.iks_authenticateAES(ServerKey("k1"), 0);
    SignatureResult result = cmd.IKS_getLastReadSignature();
    SignatureResult.Description d = result.desc;
    Assert.Equal(16, d.run_uuid.Count);
    // The timestamp is in Unix seconds and must lie within the last minute.
    Assert.InRange(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - d.timestamp, 0, 60);
    // The signed text joins hex payload, nonce, hex run UUID and timestamp with colons;
    // verify_sha512 checks the base64 signature against the server's public key.
    string Signed(byte[] payload) => $"{Convert.ToHexString(payload)}:{d.nonce}:{Convert.ToHexString(d.run_uuid.ToArray())}:{d.timestamp}";
    string signature = Convert.ToBase64String(result.signature.ToArray());
    byte[] payload = d.payload.ToArray();
    Assert.True(SignatureHelper.verify_sha512(Signed(payload), signature, ks.ServerPublicKey));
    // Flipping the low bit of payload byte 3 changes the signed text, so the same signature must
    // no longer verify.
    payload[3] ^= 1;
    Assert.False(SignatureHelper.verify_sha512(Signed(payload), signature, ks.ServerPublicKey));
    // The access control service of the card's chip gives the same signed result.
    Assert.Equal(result.signature.ToArray(), new AccessControlCardService(cmd.getChip()).IKS_getPayloadSignature().signature.ToArray());
  }

  [Fact]
  public void AnUnknownKeyNameAndAClientOfAnotherCAAreRefused() {
    ks.Configure();
    var cmd = CardWithServerKey();
    var unknown = Assert.ThrowsAny<Exception>(() => cmd.authenticate(0, ServerKey("nokey")));
    // The server's refusal of an unknown identity reaches the caller in the exception message.
    Assert.Contains("unknown key nokey", unknown.Message);

    // The stranger certificate comes from another CA and is refused; the finally block puts ours
    // back, as the configuration is global and later tests rely on it.
    ks.Configure("stranger");
    try {
      cmd.selectApplication(Aid);
      var refused = Assert.ThrowsAny<Exception>(() => cmd.authenticate(0, ServerKey("k1")));
      Assert.Contains("key server", refused.Message);
    } finally {
      ks.Configure();
    }
  }

  [Fact]
  public void ConfigurationIsAnsweredAndSerializedOnlyWhenAsked() {
    ks.Configure();
    // What Configure set, read back: the target is address:port, and the certificate and CA are
    // the PEM text of their files.
    using (var config = GalladorKeyServer.get_global_config()) {
      Assert.Equal($"127.0.0.1:{ks.Port}", config.get_target());
      Assert.Equal(File.ReadAllText(ks.File("client.pem")), config.get_client_cert_pem());
      Assert.Equal(File.ReadAllText(ks.File("ca.pem")), config.get_root_ca_pem());
    }
    var storage = new IKSStorage("k1");
    Assert.Equal(KeyStorageType.KST_SERVER, storage.getType());
    // By default the XML leaves out the IKSConfig; after setSerializeIKSConfig(true) it includes
    // the configuration, port and all.
    Assert.DoesNotContain("IKSConfig", storage.serialize());
    storage.setSerializeIKSConfig(true);
    string xml = storage.serialize();
    Assert.Contains($"<Port>{ks.Port}</Port>", xml);

    var copy = new IKSStorage();
    // unSerialize restores identity, flag and configuration; client_key holds the key file's path,
    // not its PEM text.
    copy.unSerialize(xml, "");
    Assert.Equal("k1", copy.getKeyIdentity());
    Assert.True(copy.getSerializeIKSConfig());
    using (var config = copy.getIKSConfig()) Assert.Equal(ks.File("client.key"), config.client_key);
    using var unset = new GalladorKeyServer.IKSConfig();
    // An IKSConfig with nothing set throws ApplicationException when asked for the client key's
    // PEM.
    Assert.Throws<ApplicationException>(() => unset.get_client_key_pem());
  }
}
