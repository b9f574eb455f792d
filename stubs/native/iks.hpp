// Stand-in of the native library: the key server's client side. The key server is a host that
// cannot be had here: its stand-in is the program of stubs/keyserver, reached over TLS with a
// client certificate at the address and port of an IKSConfig.
#pragma once
#include "keys.hpp"
#include "keyserver.hpp"

// Where the key server is, and the client certificate, client key and root CA (PEM files) that
// the library presents and checks it with.
struct IKSConfig {
  std::string ip;
  uint16_t port = 0;
  std::string client_cert, client_key, root_ca;
  std::string target() const { return ip + ":" + std::to_string(port); }
};
IKSConfig& globalIKSConfig();
std::string readPem(const std::string& path);  // the file's text; refused when it cannot be read

// How the server diversifies a key: div_type "" (none) or "AN10922" (NXP AN10922), with
// div_input the diversification input.
struct MyDivInfo { std::string div_type; ByteVector div_input; };

// A key kept on the key server under its identity; the server configuration starts as the
// global one.
class IKSStorage : public KeyStorage {
 public:
  std::string keyIdentity;
  bool serializeConfig = false;
  IKSConfig config = globalIKSConfig();
  int getType() override { return 2; }
  std::string getDefaultXmlNodeName() override { return "IKSStorage"; }
  void serialize(xmlNodePtr parent) override;
  void unSerialize(xmlNodePtr node) override;
};
// The key server storage of a key, null when the key is held here.
inline std::shared_ptr<IKSStorage> iksStorage(Key& key) { return std::dynamic_pointer_cast<IKSStorage>(key.storage); }

// The key server's crypto, one TLS connection a request. Every answer is signed: the signature
// is checked against the server certificate's key, and the answer is kept as `last`.
class RemoteCrypto {
 public:
  IKSConfig config;
  SignatureResult last;
  explicit RemoteCrypto(const IKSConfig& c = globalIKSConfig()) : config(c) {}
  virtual ~RemoteCrypto() {}
  // Sends the operation and its arguments, answers the result fields; a refusal is thrown.
  Fields call(const std::string& op, const Fields& args);
  ByteVector aes(bool encrypt, const ByteVector& data, const std::string& keyName, const ByteVector& iv);
  // DESFire authentication on the server's side: step 1 takes the card's enciphered random and
  // answers the reader's cryptogram and the context of the exchange; step 2 takes the card's
  // answer and gives the session key and its name on the server. ISO: DES, 3DES and 3K3DES keys;
  // AES: AES keys. success is false when the card's answer does not match.
  struct Step1 { bool success; ByteVector random2, cryptogram, context; };
  struct Step2 { bool success; ByteVector sessionKey, sessionKeyRef; };
  Step1 authenticate1(bool iso, const std::string& keyIdentity, const ByteVector& encryptedRandomPicc, const MyDivInfo& div);
  Step2 authenticate2(bool iso, const std::string& keyIdentity, const ByteVector& piccCryptogram, const ByteVector& context, const MyDivInfo& div);
  // The enciphered ChangeKey data (DESFire EV1: key, version for AES, CRC32s, zero padding,
  // CBC with the session key from iv); the old key enters when another key is changed.
  ByteVector changeKey(const std::string& oldKey, const std::string& newKey, bool sameKey, const std::string& sessionKeyRef, const ByteVector& sessionKey,
                       const MyDivInfo& oldDiv, const MyDivInfo& newDiv, unsigned char keyNo, const ByteVector& iv);
  static bool verifySignature(const SignatureResult& sr, const std::string& pubkeyPem);
};

// What a card's crypto keeps of its key server exchanges.
struct IKSCryptoWrapper { std::string remote_key_name; SignatureResult last_sig; };
// The key server's last signed answer in the exchanges with a chip's card (its DESFire
// commands', desfirecmds.cpp); empty when none went through the server.
class Chip;
SignatureResult lastServerSignature(Chip& chip);
