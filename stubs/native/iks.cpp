// Stand-in of the native library: the key server's client side (GalladorKeyServer and its
// IKSConfig, IKSStorage, MyDivInfo, RemoteCrypto, the signed result, IKSCryptoWrapper). The key
// server itself is the stand-in program of stubs/keyserver.
#include <fstream>
#include <netdb.h>
#include <sstream>
#include <sys/socket.h>
#include <unistd.h>
#include <openssl/err.h>
#include <openssl/pem.h>
#include "cipher.hpp"
#include "desfire.hpp"

IKSConfig& globalIKSConfig() { static IKSConfig config; return config; }

std::string readPem(const std::string& path) {
  std::ifstream f(path);
  std::stringstream s;
  if (path.empty() || !(s << f.rdbuf())) throw std::runtime_error("cannot read " + (path.empty() ? std::string("an unset PEM file") : path));
  return s.str();
}

// ---- XML of IKSStorage: the key identity, and the server configuration when asked ----
void IKSStorage::serialize(xmlNodePtr parent) {
  xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
  addChild(node, "KeyIdentity", keyIdentity);
  if (!serializeConfig) return;
  xmlNodePtr c = addChild(node, "IKSConfig");
  addChild(c, "Ip", config.ip);
  addChild(c, "Port", std::to_string(config.port));
  addChild(c, "ClientCert", config.client_cert);
  addChild(c, "ClientKey", config.client_key);
  addChild(c, "RootCA", config.root_ca);
}
void IKSStorage::unSerialize(xmlNodePtr node) {
  keyIdentity = childText(node, "KeyIdentity");
  xmlNodePtr c = findNode(node, "IKSConfig");
  serializeConfig = c != nullptr;
  if (!c) return;
  unsigned long long port = childNumber(c, "Port");
  if (port > 65535) throw std::out_of_range("port out of range");
  config = {childText(c, "Ip"), (uint16_t)port, childText(c, "ClientCert"), childText(c, "ClientKey"), childText(c, "RootCA")};
}
std::shared_ptr<KeyStorage> keyStorageIn(xmlNodePtr keyNode) {
  xmlNodePtr n = findNode(keyNode, "IKSStorage");
  if (!n) return nullptr;
  auto s = std::make_shared<IKSStorage>();
  s->unSerialize(n);
  return s;
}

// ---- one request over TLS ----
template <class T, void (*F)(T*)> struct Free { void operator()(T* p) const { F(p); } };
static std::string sslError() {
  unsigned long e = ERR_get_error();
  char buf[256] = "";
  if (e) ERR_error_string_n(e, buf, sizeof buf);
  ERR_clear_error();
  return buf;
}

static int connectTo(const IKSConfig& c) {
  if (c.ip.empty() || !c.port) throw std::invalid_argument("no key server is configured");
  addrinfo hints = {}, *res = nullptr;
  hints.ai_socktype = SOCK_STREAM;
  if (getaddrinfo(c.ip.c_str(), std::to_string(c.port).c_str(), &hints, &res) || !res) throw std::runtime_error("cannot resolve the key server " + c.target());
  int fd = socket(res->ai_family, SOCK_STREAM, 0);
  bool ok = fd >= 0 && connect(fd, res->ai_addr, res->ai_addrlen) == 0;
  freeaddrinfo(res);
  if (!ok) { if (fd >= 0) close(fd); throw std::runtime_error("cannot reach the key server at " + c.target()); }
  timeval timeout = {10, 0};
  setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &timeout, sizeof timeout);
  return fd;
}

Fields RemoteCrypto::call(const std::string& op, const Fields& args) {
  std::unique_ptr<SSL_CTX, Free<SSL_CTX, SSL_CTX_free>> ctx(SSL_CTX_new(TLS_client_method()));
  for (auto* file : {&config.client_cert, &config.client_key, &config.root_ca}) readPem(*file);  // each is there
  if (!ctx || SSL_CTX_use_certificate_chain_file(ctx.get(), config.client_cert.c_str()) != 1 ||
      SSL_CTX_use_PrivateKey_file(ctx.get(), config.client_key.c_str(), SSL_FILETYPE_PEM) != 1 ||
      SSL_CTX_load_verify_locations(ctx.get(), config.root_ca.c_str(), nullptr) != 1)
    throw std::invalid_argument("the key server's client certificate, key or root CA is not usable: " + sslError());
  SSL_CTX_set_verify(ctx.get(), SSL_VERIFY_PEER, nullptr);
  std::unique_ptr<SSL, Free<SSL, SSL_free>> ssl(SSL_new(ctx.get()));
  int fd = connectTo(config);
  std::unique_ptr<int, void (*)(int*)> closer(&fd, [](int* f) { close(*f); });
  SSL_set_fd(ssl.get(), fd);
  if (SSL_connect(ssl.get()) != 1) throw std::runtime_error("TLS with the key server failed: " + sslError());

  uint32_t nonce = number(randomBytes(4));
  Fields request = {field(op), field(nonce)};
  request.insert(request.end(), args.begin(), args.end());
  Fields answer;
  try {
    sendFields(ssl.get(), request);
    answer = readFields(ssl.get());
  } catch (const std::runtime_error& e) {
    throw std::runtime_error(std::string(e.what()) + " (refused by the key server? " + sslError() + ")");
  }
  SSL_shutdown(ssl.get());
  if (answer.size() == 2 && text(answer[0]) == "ERR") throw std::runtime_error("the key server refused: " + text(answer[1]));
  if (answer.size() < 6 || text(answer[0]) != "OK") throw std::runtime_error("malformed key server answer");

  SignatureResult sr;
  size_t n = answer.size();
  sr.desc = {answer[n - 5], number(answer[n - 4]), answer[n - 3], number(answer[n - 2])};
  sr.signature = answer[n - 1];
  std::unique_ptr<X509, Free<X509, X509_free>> cert(SSL_get1_peer_certificate(ssl.get()));
  std::unique_ptr<BIO, Free<BIO, BIO_free_all>> bio(BIO_new(BIO_s_mem()));
  if (!cert || PEM_write_bio_PUBKEY(bio.get(), X509_get0_pubkey(cert.get())) != 1) throw std::runtime_error("the key server has no public key");
  char* pem = nullptr;
  long len = BIO_get_mem_data(bio.get(), &pem);
  if (sr.desc.nonce != nonce || !verifySignature(sr, std::string(pem, len))) throw std::runtime_error("the key server's answer is not signed for this request");
  last = sr;
  return Fields(answer.begin() + 1, answer.end() - 5);
}

bool RemoteCrypto::verifySignature(const SignatureResult& sr, const std::string& pubkeyPem) {
  std::unique_ptr<BIO, Free<BIO, BIO_free_all>> bio(BIO_new_mem_buf(pubkeyPem.data(), pubkeyPem.size()));
  std::unique_ptr<EVP_PKEY, Free<EVP_PKEY, EVP_PKEY_free>> key(PEM_read_bio_PUBKEY(bio.get(), nullptr, nullptr, nullptr));
  if (!key) throw std::invalid_argument("not a PEM public key");
  std::unique_ptr<EVP_MD_CTX, Free<EVP_MD_CTX, EVP_MD_CTX_free>> ctx(EVP_MD_CTX_new());
  std::string t = signedText(sr.desc);
  if (EVP_DigestVerifyInit(ctx.get(), nullptr, EVP_sha512(), nullptr, key.get()) != 1) throw std::runtime_error("signature check failed");
  bool ok = EVP_DigestVerify(ctx.get(), sr.signature.data(), sr.signature.size(), (const unsigned char*)t.data(), t.size()) == 1;
  ERR_clear_error();
  return ok;
}

static Fields withDiv(Fields f, const MyDivInfo& div) { f.push_back(field(div.div_type)); f.push_back(div.div_input); return f; }
static bool isSet(const ByteVector& b) { return b.size() == 1 && b[0]; }

ByteVector RemoteCrypto::aes(bool encrypt, const ByteVector& data, const std::string& keyName, const ByteVector& iv) {
  return call(encrypt ? "aes_encrypt" : "aes_decrypt", {field(keyName), iv, data}).at(0);
}
RemoteCrypto::Step1 RemoteCrypto::authenticate1(bool iso, const std::string& keyIdentity, const ByteVector& encryptedRandomPicc, const MyDivInfo& div) {
  Fields r = call(iso ? "iso_authenticate_step1" : "aes_authenticate_step1", withDiv({field(keyIdentity), encryptedRandomPicc}, div));
  return {isSet(r.at(0)), r.at(1), r.at(2), r.at(3)};
}
RemoteCrypto::Step2 RemoteCrypto::authenticate2(bool iso, const std::string& keyIdentity, const ByteVector& piccCryptogram, const ByteVector& context, const MyDivInfo& div) {
  Fields r = call(iso ? "iso_authenticate_step2" : "aes_authenticate_step2", withDiv({field(keyIdentity), piccCryptogram, context}, div));
  return {isSet(r.at(0)), r.at(1), r.at(2)};
}
ByteVector RemoteCrypto::changeKey(const std::string& oldKey, const std::string& newKey, bool sameKey, const std::string& sessionKeyRef, const ByteVector& sessionKey,
                                   const MyDivInfo& oldDiv, const MyDivInfo& newDiv, unsigned char keyNo, const ByteVector& iv) {
  Fields args = withDiv(withDiv({field(oldKey), field(newKey), {sameKey}, field(sessionKeyRef), sessionKey}, oldDiv), newDiv);
  args.push_back({keyNo});
  args.push_back(iv);
  return call("change_key", args).at(0);
}

// ---- DESFire authentication with a key kept on the key server (ISO and AES, not legacy) ----
ByteVector DESFireCrypto::step1(desfire::Method method, DESFireKey& key, const ByteVector& encRndB) {
  auto storage = iksStorage(key);
  if (!storage) return step1(method, key.type, key.bytes, encRndB, key.type == desfire::KT_DES ? 8 : 16);
  if (method == desfire::LEGACY) throw std::invalid_argument("the key server runs ISO and AES authentication, not legacy DESFire authentication");
  session = {};
  rndA.clear();
  authMethod = method;
  authKeyType = key.type;
  RemoteCrypto server(storage->config);
  auto r = server.authenticate1(key.type != desfire::KT_AES, storage->keyIdentity, encRndB, {});
  iks = {storage->keyIdentity, server.last};
  iksContext = r.context;
  return r.cryptogram;
}

void DESFireCrypto::step2(unsigned char keyno, DESFireKey& key, const ByteVector& encRndA) {
  auto storage = iksStorage(key);
  if (!storage) return step2(keyno, encRndA);
  if (iksContext.empty()) throw std::runtime_error("no key server authentication in progress");
  RemoteCrypto server(storage->config);
  auto r = server.authenticate2(key.type != desfire::KT_AES, storage->keyIdentity, encRndA, iksContext, {});
  iksContext.clear();
  iks.last_sig = server.last;
  if (!r.success) throw std::runtime_error("DESFire authentication failed: the card's answer does not match the server's key " + storage->keyIdentity);
  session.method = authMethod;
  session.active = true;
  session.keyType = key.type;
  session.key = r.sessionKey;
  session.iv = ByteVector(desfire::blockSize(key.type));
  session.keyNo = keyno;
}

ByteVector DESFireCrypto::iksChangeKey(unsigned char keyNoByte, DESFireKey& newKey, DESFireKey& oldKey, bool sameKey) {
  auto storage = iksStorage(newKey), old = iksStorage(oldKey);
  if (!storage) throw std::invalid_argument("a key kept here cannot replace one kept on the key server");
  if (!sameKey && !old) throw std::invalid_argument("the key server changes another key than the authenticated one only from a key that it keeps");
  if (!session.active || session.method == desfire::LEGACY) throw std::runtime_error("a key server ChangeKey needs an ISO or AES authentication first");
  RemoteCrypto server(storage->config);
  ByteVector c = server.changeKey(old ? old->keyIdentity : "", storage->keyIdentity, sameKey, "", session.key, {}, {}, keyNoByte, session.iv);
  iks.last_sig = server.last;
  session.iv = ByteVector(c.end() - session.iv.size(), c.end());
  return c;
}

// ---- exports ----
typedef SignatureResult::Description Description;
NEW_PLAIN(iks, SignatureResult, new_SignatureResult)
DELETE_PLAIN(iks, SignatureResult, SignatureResult)
API(iks, void, SignatureResult_desc_set, (void* p, void* d), { ref<SignatureResult>(p).desc = ref<Description>(d); })
API(iks, void*, SignatureResult_desc_get, (void* p), { return new Description(ref<SignatureResult>(p).desc); })
API(iks, void, SignatureResult_signature_set, (void* p, void* s), { ref<SignatureResult>(p).signature = ref<ByteVector>(s); })
API(iks, void*, SignatureResult_signature_get, (void* p), { return &ref<SignatureResult>(p).signature; })
NEW_PLAIN(iks, Description, new_SignatureResult_Description)
DELETE_PLAIN(iks, SignatureResult_Description, Description)
API(iks, void, SignatureResult_Description_payload_set, (void* p, void* v), { ref<Description>(p).payload = ref<ByteVector>(v); })
API(iks, void*, SignatureResult_Description_payload_get, (void* p), { return &ref<Description>(p).payload; })
API(iks, void, SignatureResult_Description_nonce_set, (void* p, uint32_t v), { ref<Description>(p).nonce = v; })
API(iks, uint32_t, SignatureResult_Description_nonce_get, (void* p), { return ref<Description>(p).nonce; })
API(iks, void, SignatureResult_Description_run_uuid_set, (void* p, void* v), { ref<Description>(p).run_uuid = ref<ByteVector>(v); })
API(iks, void*, SignatureResult_Description_run_uuid_get, (void* p), { return &ref<Description>(p).run_uuid; })
API(iks, void, SignatureResult_Description_timestamp_set, (void* p, uint32_t v), { ref<Description>(p).timestamp = v; })
API(iks, uint32_t, SignatureResult_Description_timestamp_get, (void* p), { return ref<Description>(p).timestamp; })

// GalladorKeyServer holds no state of its own: its configuration is the global one.
struct GalladorKeyServer {};
DELETE_PLAIN(iks, GalladorKeyServer, GalladorKeyServer)
API(iks, void, GalladorKeyServer_configureGlobalInstance, (const char* ip, unsigned short port, const char* cert, const char* key, const char* ca), {
  globalIKSConfig() = {str(ip), port, str(cert), str(key), str(ca)};
})
API(iks, void*, GalladorKeyServer_get_global_config, (), { return new IKSConfig(globalIKSConfig()); })
API(iks, void*, new_GalladorKeyServer_IKSConfig__SWIG_0, (), { return new IKSConfig(); })
API(iks, void*, new_GalladorKeyServer_IKSConfig__SWIG_1, (const char* ip, unsigned short port, const char* cert, const char* key, const char* ca), {
  return new IKSConfig{str(ip), port, str(cert), str(key), str(ca)};
})
DELETE_PLAIN(iks, GalladorKeyServer_IKSConfig, IKSConfig)
#define CONFIG_STRING(member) \
  API(iks, void, GalladorKeyServer_IKSConfig_##member##_set, (void* p, const char* v), { ref<IKSConfig>(p).member = str(v); }) \
  API(iks, char*, GalladorKeyServer_IKSConfig_##member##_get, (void* p), { return returnString(ref<IKSConfig>(p).member); })
CONFIG_STRING(ip)
CONFIG_STRING(client_cert)
CONFIG_STRING(client_key)
CONFIG_STRING(root_ca)
API(iks, void, GalladorKeyServer_IKSConfig_port_set, (void* p, unsigned short v), { ref<IKSConfig>(p).port = v; })
API(iks, unsigned short, GalladorKeyServer_IKSConfig_port_get, (void* p), { return ref<IKSConfig>(p).port; })
API(iks, char*, GalladorKeyServer_IKSConfig_get_client_cert_pem, (void* p), { return returnString(readPem(ref<IKSConfig>(p).client_cert)); })
API(iks, char*, GalladorKeyServer_IKSConfig_get_client_key_pem, (void* p), { return returnString(readPem(ref<IKSConfig>(p).client_key)); })
API(iks, char*, GalladorKeyServer_IKSConfig_get_root_ca_pem, (void* p), { return returnString(readPem(ref<IKSConfig>(p).root_ca)); })
API(iks, char*, GalladorKeyServer_IKSConfig_get_target, (void* p), { return returnString(ref<IKSConfig>(p).target()); })

UPCAST(core, IKSStorage, KeyStorage)
DELETE_SHARED(core, IKSStorage)
API(core, void*, new_IKSStorage__SWIG_0, (const char* identity), { auto s = std::make_shared<IKSStorage>(); s->keyIdentity = str(identity); return hold(s); })
NEW_SHARED(core, IKSStorage, new_IKSStorage__SWIG_1)
API(core, int, IKSStorage_getType, (void* p), { return obj<IKSStorage>(p).getType(); })
API(core, void, IKSStorage_serialize, (void* p, void* parent), { if (!parent) throw std::invalid_argument("null XML node"); obj<IKSStorage>(p).serialize((xmlNodePtr)parent); })
API(core, void, IKSStorage_unSerialize, (void* p, void* n), { if (!n) throw std::invalid_argument("null XML node"); obj<IKSStorage>(p).unSerialize((xmlNodePtr)n); })
API(core, char*, IKSStorage_getDefaultXmlNodeName, (void* p), { return returnString(obj<IKSStorage>(p).getDefaultXmlNodeName()); })
API(core, char*, IKSStorage_getKeyIdentity, (void* p), { return returnString(obj<IKSStorage>(p).keyIdentity); })
API(core, void, IKSStorage_setKeyIdentity, (void* p, const char* v), { obj<IKSStorage>(p).keyIdentity = str(v); })
API(core, void, IKSStorage_setSerializeIKSConfig, (void* p, unsigned v), { obj<IKSStorage>(p).serializeConfig = v; })
API(core, unsigned, IKSStorage_getSerializeIKSConfig, (void* p), { return obj<IKSStorage>(p).serializeConfig; })
API(core, void, IKSStorage_setIKSConfig, (void* p, const char* ip, unsigned short port, const char* cert, const char* key, const char* ca), {
  obj<IKSStorage>(p).config = {str(ip), port, str(cert), str(key), str(ca)};
})
API(core, void*, IKSStorage_getIKSConfig, (void* p), { return new IKSConfig(obj<IKSStorage>(p).config); })

NEW_PLAIN(iks, MyDivInfo, new_MyDivInfo)
DELETE_PLAIN(iks, MyDivInfo, MyDivInfo)
API(iks, void, MyDivInfo_div_type_set, (void* p, const char* v), { ref<MyDivInfo>(p).div_type = str(v); })
API(iks, char*, MyDivInfo_div_type_get, (void* p), { return returnString(ref<MyDivInfo>(p).div_type); })
API(iks, void, MyDivInfo_div_input_set, (void* p, void* v), { ref<MyDivInfo>(p).div_input = ref<ByteVector>(v); })
API(iks, void*, MyDivInfo_div_input_get, (void* p), { return &ref<MyDivInfo>(p).div_input; })

// RemoteCrypto: a null MyDivInfo is no diversification; the out_ vectors are filled in place.
static MyDivInfo div(void* d) { return d ? ref<MyDivInfo>(d) : MyDivInfo(); }
static void setBool(void* p, bool v) { if (p) *static_cast<bool*>(p) = v; }
DELETE_PLAIN(iks, RemoteCrypto, RemoteCrypto)
API(iks, unsigned, RemoteCrypto_verify_signature, (void* p, void* sr, const char* pem), { ref<RemoteCrypto>(p); return RemoteCrypto::verifySignature(ref<SignatureResult>(sr), str(pem)); })
API(iks, void*, RemoteCrypto_aes_encrypt, (void* p, void* d, const char* k, void* iv), { return new ByteVector(ref<RemoteCrypto>(p).aes(true, ref<ByteVector>(d), str(k), ref<ByteVector>(iv))); })
API(iks, void*, RemoteCrypto_aes_decrypt__SWIG_0, (void* p, void* d, const char* k, void* iv, void* out), {
  auto& rc = ref<RemoteCrypto>(p);
  ByteVector r = rc.aes(false, ref<ByteVector>(d), str(k), ref<ByteVector>(iv));
  ref<SignatureResult>(out) = rc.last;
  return new ByteVector(r);
})
API(iks, void*, RemoteCrypto_aes_decrypt__SWIG_1, (void* p, void* d, const char* k, void* iv), { return new ByteVector(ref<RemoteCrypto>(p).aes(false, ref<ByteVector>(d), str(k), ref<ByteVector>(iv))); })
API(iks, void, RemoteCrypto_iso_authenticate_step1, (void* p, const char* k, void* rnd, void* d, void* ok, void* r2, void* crypt, void* ctx), {
  auto r = ref<RemoteCrypto>(p).authenticate1(true, str(k), ref<ByteVector>(rnd), div(d));
  setBool(ok, r.success); ref<ByteVector>(r2) = r.random2; ref<ByteVector>(crypt) = r.cryptogram; ref<ByteVector>(ctx) = r.context;
})
API(iks, void, RemoteCrypto_iso_authenticate_step2, (void* p, const char* k, void* crypt, void* ctx, void* d, void* ok, void* key, void* keyRef), {
  auto r = ref<RemoteCrypto>(p).authenticate2(true, str(k), ref<ByteVector>(crypt), ref<ByteVector>(ctx), div(d));
  setBool(ok, r.success); ref<ByteVector>(key) = r.sessionKey; ref<ByteVector>(keyRef) = r.sessionKeyRef;
})
API(iks, void, RemoteCrypto_aes_authenticate_step1, (void* p, const char* k, void* rnd, void* d, void* ok, void* crypt, void* ctx), {
  auto r = ref<RemoteCrypto>(p).authenticate1(false, str(k), ref<ByteVector>(rnd), div(d));
  setBool(ok, r.success); ref<ByteVector>(crypt) = r.cryptogram; ref<ByteVector>(ctx) = r.context;
})
API(iks, void, RemoteCrypto_aes_authenticate_step2, (void* p, const char* k, void* crypt, void* ctx, void* d, void* ok, void* key, void* keyRef), {
  auto r = ref<RemoteCrypto>(p).authenticate2(false, str(k), ref<ByteVector>(crypt), ref<ByteVector>(ctx), div(d));
  setBool(ok, r.success); ref<ByteVector>(key) = r.sessionKey; ref<ByteVector>(keyRef) = r.sessionKeyRef;
})
API(iks, void, RemoteCrypto_change_key, (void* p, const char* oldK, const char* newK, unsigned same, const char* ref_, void* sk, void* od, void* nd, unsigned char no, void* iv, void* out), {
  ref<ByteVector>(out) = ref<RemoteCrypto>(p).changeKey(str(oldK), str(newK), same, str(ref_), ref<ByteVector>(sk), div(od), div(nd), no, ref<ByteVector>(iv));
})

NEW_PLAIN(card, IKSCryptoWrapper, new_IKSCryptoWrapper)
DELETE_PLAIN(card, IKSCryptoWrapper, IKSCryptoWrapper)
API(card, void, IKSCryptoWrapper_remote_key_name_set, (void* p, const char* v), { ref<IKSCryptoWrapper>(p).remote_key_name = str(v); })
API(card, char*, IKSCryptoWrapper_remote_key_name_get, (void* p), { return returnString(ref<IKSCryptoWrapper>(p).remote_key_name); })
API(card, void, IKSCryptoWrapper_last_sig_set, (void* p, void* v), { ref<IKSCryptoWrapper>(p).last_sig = ref<SignatureResult>(v); })
API(card, void*, IKSCryptoWrapper_last_sig_get, (void* p), { return new SignatureResult(ref<IKSCryptoWrapper>(p).last_sig); })
