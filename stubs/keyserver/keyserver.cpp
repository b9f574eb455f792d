// Stand-in of the key server (the real one is a host that cannot be had here): a small TLS server
// that asks every client for a certificate issued by the CA that it is given, holds named keys
// read from a file, does the server's crypto with them and signs what it answers.
//
//   keyserver ADDRESS PORT KEYFILE SERVER_CERT SERVER_KEY CLIENT_CA
//
// PORT 0 takes any free port. Once it listens, it prints "listening on ADDRESS:PORT". The key file
// holds one key a line, "name type hex [version]" (type AES, DES or 3K3DES, as DESFire keys: DES
// keys have 16 bytes, 3K3DES keys 24); '#' starts a comment. Its crypto is the DESFire crypto of
// the native stand-in (stubs/native/desfire.hpp). Answers are signed (SHA-512) with SERVER_KEY,
// the key of SERVER_CERT; the wire form and the signed text are those of stubs/native/keyserver.hpp.
#include <arpa/inet.h>
#include <csignal>
#include <cstdio>
#include <ctime>
#include <fstream>
#include <map>
#include <netdb.h>
#include <sstream>
#include <sys/socket.h>
#include <unistd.h>
#include <openssl/err.h>
#include <openssl/pem.h>
#include "../native/desfire.hpp"
#include "../native/keyserver.hpp"

struct NamedKey { int type; ByteVector bytes; unsigned char version = 0; };
// An authentication in progress: the key's identity, and the host side of the DESFire exchange.
struct AuthContext { std::string identity; DESFireCrypto crypto; };

static std::map<std::string, NamedKey> keys;  // the file's keys, and session keys under their names
static std::map<ByteVector, AuthContext> contexts;
static ByteVector runId = randomBytes(16);
static EVP_PKEY* signingKey;

static void loadKeys(const std::string& path) {
  std::ifstream f(path);
  if (!f) throw std::runtime_error("cannot read the key file " + path);
  std::string line;
  while (std::getline(f, line)) {
    line = line.substr(0, line.find('#'));
    std::istringstream s(line);
    std::string name, type, hex;
    unsigned version = 0;
    if (!(s >> name)) continue;
    if (!(s >> type >> hex)) throw std::runtime_error("malformed key line: " + line);
    s >> version;
    int t = DESFireKey::typeOf(type);
    keys[name] = {t, desfire::cipherKey(t, fromHex(hex)), (unsigned char)version};
  }
}

// A named key, diversified as asked: div type "" (none) or "AN10922" with its input.
static NamedKey keyOf(const std::string& name, const ByteVector& divType, const ByteVector& divInput) {
  auto it = keys.find(name);
  if (it == keys.end()) throw std::invalid_argument("unknown key " + name);
  NamedKey k = it->second;
  if (text(divType) == "AN10922") k.bytes = desfire::diversify(k.type, k.bytes, divInput);
  else if (!divType.empty()) throw std::invalid_argument("unknown diversification " + text(divType));
  return k;
}
static ByteVector versioned(const NamedKey& k) { return desfire::versioned(k.type, k.bytes, k.version); }
static bool isSet(const ByteVector& flag) { return flag.size() == 1 && flag[0]; }

// The results of one request (its fields after the operation and the nonce).
static Fields handle(const std::string& op, const Fields& args) {
  auto need = [&](size_t n) { if (args.size() != n) throw std::invalid_argument(op + " takes " + std::to_string(n) + " arguments"); };
  if (op == "aes_encrypt" || op == "aes_decrypt") {
    need(3);
    NamedKey k = keyOf(text(args[0]), {}, {});
    if (k.type != desfire::KT_AES) throw std::invalid_argument("key " + text(args[0]) + " is not an AES key");
    return {blockCipher(op == "aes_encrypt", "AES", "CBC", k.bytes, args[2], args[1])};
  }
  if (op == "iso_authenticate_step1" || op == "aes_authenticate_step1") {
    need(4);
    bool iso = op[0] == 'i';
    NamedKey k = keyOf(text(args[0]), args[2], args[3]);
    if (iso == (k.type == desfire::KT_AES)) throw std::invalid_argument("key " + text(args[0]) + " is not for " + (iso ? "ISO" : "AES") + " authentication");
    AuthContext c{text(args[0])};
    ByteVector cryptogram = c.crypto.step1(desfire::ISO, k.type, k.bytes, args[1], k.type == desfire::KT_DES ? 8 : 16);
    ByteVector id = randomBytes(16);
    contexts[id] = c;
    return {{1}, iso ? c.crypto.rndA : ByteVector(), cryptogram, id};
  }
  if (op == "iso_authenticate_step2" || op == "aes_authenticate_step2") {
    need(5);
    auto it = contexts.find(args[2]);
    if (it == contexts.end() || it->second.identity != text(args[0])) throw std::invalid_argument("unknown authentication context");
    AuthContext c = it->second;
    contexts.erase(it);
    try { c.crypto.step2(0, args[1]); }
    catch (const std::runtime_error&) { return {{0}, {}, {}}; }  // the card's answer does not match
    std::string ref = "session-" + toHex(randomBytes(16));
    keys[ref] = {c.crypto.session.keyType, c.crypto.session.key};
    return {{1}, c.crypto.session.key, field(ref)};
  }
  if (op == "change_key") {
    need(11);
    NamedKey newKey = keyOf(text(args[1]), args[7], args[8]);
    NamedKey session = !args[3].empty() ? keyOf(text(args[3]), {}, {}) : NamedKey{desfire::keyTypeOf(newKey.type == desfire::KT_AES ? "AES" : "DES", args[4].size()), args[4]};
    if (args[9].size() != 1) throw std::invalid_argument("a key number has one byte");
    bool same = isSet(args[2]);
    desfire::Session s;
    s.active = true; s.method = desfire::ISO; s.keyType = session.type; s.key = session.bytes; s.iv = args[10];
    if (s.iv.empty()) s.iv = ByteVector(desfire::blockSize(s.keyType));
    ByteVector oldKey = same ? ByteVector() : versioned(keyOf(text(args[0]), args[5], args[6]));
    return {desfire::changeKeyCryptogram(s, args[9][0], newKey.type, versioned(newKey), newKey.version, oldKey, same)};
  }
  throw std::invalid_argument("unknown operation " + op);
}

static ByteVector sign(const std::string& t) {
  std::unique_ptr<EVP_MD_CTX, void (*)(EVP_MD_CTX*)> ctx(EVP_MD_CTX_new(), EVP_MD_CTX_free);
  size_t n = 0;
  if (EVP_DigestSignInit(ctx.get(), nullptr, EVP_sha512(), nullptr, signingKey) != 1 ||
      EVP_DigestSign(ctx.get(), nullptr, &n, (const unsigned char*)t.data(), t.size()) != 1) throw std::runtime_error("signing failed");
  ByteVector s(n);
  if (EVP_DigestSign(ctx.get(), s.data(), &n, (const unsigned char*)t.data(), t.size()) != 1) throw std::runtime_error("signing failed");
  s.resize(n);
  return s;
}

// ["OK", results..., payload, nonce, run id, timestamp, signature]: the payload is the results
// joined, signed with the request's nonce.
static Fields answer(const Fields& request) {
  if (request.size() < 2) throw std::invalid_argument("malformed request");
  Fields results = handle(text(request[0]), Fields(request.begin() + 2, request.end()));
  SignatureResult::Description d{{}, number(request[1]), runId, (uint32_t)time(nullptr)};
  for (auto& r : results) d.payload = desfire::cat(d.payload, r);
  Fields out = {field("OK")};
  out.insert(out.end(), results.begin(), results.end());
  for (auto f : {d.payload, field(d.nonce), d.run_uuid, field(d.timestamp), sign(signedText(d))}) out.push_back(f);
  return out;
}

int main(int argc, char** argv) {
  if (argc != 7) {
    fprintf(stderr, "usage: %s ADDRESS PORT KEYFILE SERVER_CERT SERVER_KEY CLIENT_CA\n", argv[0]);
    return 2;
  }
  signal(SIGPIPE, SIG_IGN);
  try {
    loadKeys(argv[3]);
    SSL_CTX* ctx = SSL_CTX_new(TLS_server_method());
    if (SSL_CTX_use_certificate_chain_file(ctx, argv[4]) != 1 || SSL_CTX_use_PrivateKey_file(ctx, argv[5], SSL_FILETYPE_PEM) != 1 ||
        SSL_CTX_load_verify_locations(ctx, argv[6], nullptr) != 1)
      throw std::runtime_error("cannot load the server certificate, its key or the client CA");
    SSL_CTX_set_client_CA_list(ctx, SSL_load_client_CA_file(argv[6]));
    SSL_CTX_set_verify(ctx, SSL_VERIFY_PEER | SSL_VERIFY_FAIL_IF_NO_PEER_CERT, nullptr);
    signingKey = SSL_CTX_get0_privatekey(ctx);

    addrinfo hints = {}, *res = nullptr;
    hints.ai_socktype = SOCK_STREAM;
    hints.ai_flags = AI_PASSIVE;
    if (getaddrinfo(argv[1], argv[2], &hints, &res) || !res) throw std::runtime_error(std::string("cannot resolve ") + argv[1]);
    int server = socket(res->ai_family, SOCK_STREAM, 0), on = 1;
    setsockopt(server, SOL_SOCKET, SO_REUSEADDR, &on, sizeof on);
    if (server < 0 || bind(server, res->ai_addr, res->ai_addrlen) || listen(server, 16)) throw std::runtime_error(std::string("cannot listen on ") + argv[1] + ":" + argv[2]);
    sockaddr_storage bound = {};
    socklen_t len = sizeof bound;
    getsockname(server, (sockaddr*)&bound, &len);
    unsigned port = ntohs(bound.ss_family == AF_INET6 ? ((sockaddr_in6*)&bound)->sin6_port : ((sockaddr_in*)&bound)->sin_port);
    printf("listening on %s:%u\n", argv[1], port);
    fflush(stdout);

    for (;;) {
      int fd = accept(server, nullptr, nullptr);
      if (fd < 0) continue;
      timeval timeout = {10, 0};
      setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &timeout, sizeof timeout);
      SSL* ssl = SSL_new(ctx);
      SSL_set_fd(ssl, fd);
      if (SSL_accept(ssl) == 1) {
        try {
          Fields out;
          try { out = answer(readFields(ssl)); }
          catch (const std::exception& e) { out = {field("ERR"), field(e.what())}; }
          sendFields(ssl, out);
          SSL_shutdown(ssl);
        } catch (const std::exception& e) { fprintf(stderr, "keyserver: %s\n", e.what()); }
      } else {
        unsigned long e = ERR_get_error();
        fprintf(stderr, "keyserver: TLS refused: %s\n", ERR_error_string(e, nullptr));
      }
      ERR_clear_error();
      SSL_free(ssl);
      close(fd);
    }
  } catch (const std::exception& e) {
    fprintf(stderr, "keyserver: %s\n", e.what());
    return 1;
  }
}
