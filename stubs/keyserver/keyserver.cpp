// Stand-in of the key server (the real one is a host that cannot be had here): a small TLS server
// that asks every client for a certificate issued by the CA that it is given, holds named keys
// read from a file, does the server's crypto with them and signs what it answers.
//
//   keyserver ADDRESS PORT KEYFILE SERVER_CERT SERVER_KEY CLIENT_CA
//
// PORT 0 takes any free port. Once it listens, it prints "listening on ADDRESS:PORT". The key file
// holds one key a line, "name type hex [version]" (type AES, DES or 3K3DES; DES keys have 16
// bytes, 3K3DES keys 24); '#' starts a comment. Answers are signed (SHA-512) with SERVER_KEY, the
// key of SERVER_CERT; the wire form and the signed text are those of stubs/native/keyserver.hpp.
#include <algorithm>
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
#include "../native/cipher.hpp"
#include "../native/keyserver.hpp"

struct NamedKey { std::string type; ByteVector bytes; unsigned char version = 0; };
// An authentication in progress: the key, both randoms and the IV that the next message chains on.
struct AuthContext { std::string identity; NamedKey key; ByteVector rndA, rndB, iv; };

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
    ByteVector b = fromHex(hex);
    size_t expected = type == "3K3DES" ? 24 : 16;
    if ((type != "AES" && type != "DES" && type != "3K3DES") || b.size() != expected) throw std::runtime_error("bad key " + name);
    keys[name] = {type, b, (unsigned char)version};
  }
}

static std::string algorithm(const NamedKey& k) { return k.type == "AES" ? "AES" : "DES"; }
static size_t blockSize(const NamedKey& k) { return k.type == "AES" ? 16 : 8; }
static ByteVector lastBlock(const ByteVector& b, size_t n) { return ByteVector(b.end() - n, b.end()); }
static ByteVector cat(ByteVector a, const ByteVector& b) { a.insert(a.end(), b.begin(), b.end()); return a; }
static ByteVector part(const ByteVector& b, size_t from, size_t len) { return ByteVector(b.begin() + from, b.begin() + from + len); }
static ByteVector rotl(ByteVector b) { std::rotate(b.begin(), b.begin() + 1, b.end()); return b; }

// CMAC subkey doubling (NIST SP 800-38B).
static ByteVector dbl(const ByteVector& l) {
  ByteVector k(16);
  for (size_t i = 0; i < 16; ++i) k[i] = l[i] << 1 | (i < 15 ? l[i + 1] >> 7 : 0);
  if (l[0] & 0x80) k[15] ^= 0x87;
  return k;
}
// NXP AN10922, AES-128: the CMAC of 01 || input over 32 bytes (padded 80 00.. with subkey K2 when short).
static ByteVector diversifyAV2(const ByteVector& key, const ByteVector& input) {
  ByteVector d = cat({0x01}, input);
  if (d.size() > 32) throw std::invalid_argument("diversification input longer than 31 bytes");
  ByteVector k1 = dbl(blockCipher(true, "AES", "ECB", key, ByteVector(16))), sub = k1;
  if (d.size() < 32) { sub = dbl(k1); d.push_back(0x80); d.resize(32); }
  for (size_t i = 0; i < 16; ++i) d[16 + i] ^= sub[i];
  return lastBlock(blockCipher(true, "AES", "CBC", key, d), 16);
}

static NamedKey keyOf(const std::string& name, const ByteVector& divType, const ByteVector& divInput) {
  auto it = keys.find(name);
  if (it == keys.end()) throw std::invalid_argument("unknown key " + name);
  NamedKey k = it->second;
  if (text(divType) == "NXPAV2" && k.type == "AES") k.bytes = diversifyAV2(k.bytes, divInput);
  else if (!divType.empty()) throw std::invalid_argument("diversification " + text(divType) + " is not held for key " + name);
  return k;
}

// The DESFire session key from both randoms.
static ByteVector sessionKey(const NamedKey& k, const ByteVector& a, const ByteVector& b) {
  ByteVector s = cat(part(a, 0, 4), part(b, 0, 4));
  if (k.type == "AES") return cat(cat(s, part(a, 12, 4)), part(b, 12, 4));
  if (k.type == "3K3DES") return cat(cat(cat(cat(s, part(a, 6, 4)), part(b, 6, 4)), part(a, 12, 4)), part(b, 12, 4));
  bool single = part(k.bytes, 0, 8) == part(k.bytes, 8, 8);
  return single ? cat(s, s) : cat(cat(s, part(a, 4, 4)), part(b, 4, 4));
}

// The CRC32 of DESFire: IEEE 802.3's, reflected, without the final inversion; low byte first.
static ByteVector crc32(const ByteVector& data) {
  uint32_t crc = 0xFFFFFFFF;
  for (unsigned char c : data) {
    crc ^= c;
    for (int i = 0; i < 8; ++i) crc = crc & 1 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
  }
  return {(unsigned char)crc, (unsigned char)(crc >> 8), (unsigned char)(crc >> 16), (unsigned char)(crc >> 24)};
}

// The results of one request (its fields after the operation and the nonce).
static Fields handle(const std::string& op, const Fields& a) {
  auto need = [&](size_t n) { if (a.size() != n) throw std::invalid_argument(op + " takes " + std::to_string(n) + " arguments"); };
  if (op == "aes_encrypt" || op == "aes_decrypt") {
    need(3);
    NamedKey k = keyOf(text(a[0]), {}, {});
    if (k.type != "AES") throw std::invalid_argument("key " + text(a[0]) + " is not an AES key");
    return {blockCipher(op == "aes_encrypt", "AES", "CBC", k.bytes, a[2], a[1])};
  }
  if (op == "iso_authenticate_step1" || op == "aes_authenticate_step1") {
    need(4);
    bool iso = op[0] == 'i';
    NamedKey k = keyOf(text(a[0]), a[2], a[3]);
    if (iso == (k.type == "AES")) throw std::invalid_argument("key " + text(a[0]) + " is not for " + (iso ? "ISO" : "AES") + " authentication");
    size_t n = k.type == "DES" ? 8 : 16;
    if (a[1].size() != n) throw std::invalid_argument("the card's random has " + std::to_string(a[1].size()) + " bytes, not " + std::to_string(n));
    AuthContext c{text(a[0]), k, randomBytes(n), blockCipher(false, algorithm(k), "CBC", k.bytes, a[1])};
    ByteVector cryptogram = blockCipher(true, algorithm(k), "CBC", k.bytes, cat(c.rndA, rotl(c.rndB)), lastBlock(a[1], blockSize(k)));
    c.iv = lastBlock(cryptogram, blockSize(k));
    ByteVector id = randomBytes(16);
    contexts[id] = c;
    return {{1}, iso ? c.rndA : ByteVector(), cryptogram, id};
  }
  if (op == "iso_authenticate_step2" || op == "aes_authenticate_step2") {
    need(5);
    auto it = contexts.find(a[2]);
    if (it == contexts.end() || it->second.identity != text(a[0])) throw std::invalid_argument("unknown authentication context");
    AuthContext c = it->second;
    contexts.erase(it);
    if (a[1].size() != c.rndA.size() || blockCipher(false, algorithm(c.key), "CBC", c.key.bytes, a[1], c.iv) != rotl(c.rndA)) return {{0}, {}, {}};
    std::string ref = "session-" + toHex(randomBytes(16));
    NamedKey s{c.key.type == "AES" ? "AES" : c.key.type, sessionKey(c.key, c.rndA, c.rndB)};
    keys[ref] = s;
    return {{1}, s.bytes, field(ref)};
  }
  if (op == "change_key") {
    need(11);
    NamedKey newKey = keyOf(text(a[1]), a[7], a[8]);
    NamedKey session;
    if (!a[3].empty()) session = keyOf(text(a[3]), {}, {});
    else session = {newKey.type == "AES" ? "AES" : "DES", a[4]};
    if (a[9].size() != 1) throw std::invalid_argument("a key number has one byte");
    unsigned char keyNo = a[9][0];
    ByteVector data = newKey.bytes;
    if (!(a[2].size() == 1 && a[2][0])) {
      NamedKey oldKey = keyOf(text(a[0]), a[5], a[6]);
      if (oldKey.bytes.size() != data.size()) throw std::invalid_argument("the old and new keys differ in length");
      for (size_t i = 0; i < data.size(); ++i) data[i] ^= oldKey.bytes[i];
    }
    if (newKey.type == "AES") data.push_back(newKey.version);
    ByteVector plain = cat(data, crc32(cat({0xC4, keyNo}, data)));
    if (!(a[2].size() == 1 && a[2][0])) plain = cat(plain, crc32(newKey.bytes));
    plain.resize((plain.size() + blockSize(session) - 1) / blockSize(session) * blockSize(session));
    return {blockCipher(true, algorithm(session), "CBC", session.bytes, plain, a[10])};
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
  for (auto& r : results) d.payload = cat(d.payload, r);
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
