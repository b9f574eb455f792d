// Stand-in of the native library: the serial readers (Elatec, Gunnebo, Deister, STid STR), their
// serial ports and transports, reader card adapters and buffer parsers; the ISO 7816 OK5553
// adapter; the STid STR LED and buzzer; the keyboard reader's configuration and shared structure;
// the OSDP buffer parser and the OSDP and biometric structures.
// No serial device exists here: opening a port connects its transport to the stand-in reader of
// its family on that port (one per family and port name). That stand-in reader reads each frame in
// its family's layout, acts on the stand-in card that its reader unit holds, and answers in a frame,
// which reaches the transport in two pieces, as a serial port delivers what has arrived so far.
#include <mutex>
#include <openssl/hmac.h>
#include "bits.hpp"
#include "cipher.hpp"
#include "pcsc.hpp"

// ---- the commands that the stand-in serial readers understand (one byte, or the low byte of
// an STid command code) and their answer status ----
enum { CMD_PING = 0x01, CMD_SERIAL = 0x02, CMD_CARD = 0x10, CMD_TRANSMIT = 0x40, CMD_SET_PORT = 0x23, CMD_GET_PORT = 0x24,
       CMD_LCD_TEXT = 0x30, CMD_LCD_CLEAR = 0x31, CMD_LCD_GET = 0x32 };
enum { STATUS_OK = 0x00, STATUS_NO_CARD = 0x01, STATUS_UNKNOWN_COMMAND = 0x02 };

static std::string statusText(unsigned char status) {
  switch (status) {
    case STATUS_NO_CARD: return "no card in the reader's field";
    case STATUS_UNKNOWN_COMMAND: return "unknown command";
    default: return "error";
  }
}
static void checkStatus(const std::string& family, unsigned char status) {
  if (status != STATUS_OK) {
    char hex[4];
    snprintf(hex, sizeof hex, "%02X", status);
    throw std::runtime_error("the " + family + " reader answered status " + hex + ": " + statusText(status));
  }
}
static unsigned char xorOf(ByteVector::const_iterator b, ByteVector::const_iterator e) { unsigned char x = 0; for (; b != e; ++b) x ^= *b; return x; }
// CRC-16 with the CCITT polynomial 0x1021, most significant bit first, from the initial value given.
static unsigned short crc16(const unsigned char* p, size_t n, unsigned short crc) {
  for (size_t i = 0; i < n; ++i) {
    crc ^= p[i] << 8;
    for (int b = 0; b < 8; ++b) crc = crc & 0x8000 ? (crc << 1) ^ 0x1021 : crc << 1;
  }
  return crc;
}
static ByteVector cat(ByteVector a, const ByteVector& b) { a.insert(a.end(), b.begin(), b.end()); return a; }

// ---- serial ports ----
class SerialPortXml : public XmlSerializable {
 public:
  std::string name;
  unsigned baudrate = 9600;
  explicit SerialPortXml(const std::string& n = "") : name(n) {}
  std::string getDefaultXmlNodeName() override { return "SerialPort"; }
  void serialize(xmlNodePtr parent) override {
    xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
    addChild(node, "Device", name);
    addChild(node, "Baudrate", std::to_string(baudrate));
  }
  void unSerialize(xmlNodePtr node) override { name = childText(node, "Device"); baudrate = childNumber(node, "Baudrate"); }
};

// The bytes that a port has received and no frame has taken yet. A parser takes the first whole
// frame out of it (bytes before a frame's start are dropped) and leaves the rest; while no whole
// frame is there, it gives an empty frame and keeps the bytes.
class CircularBufferParser {
 public:
  virtual ~CircularBufferParser() {}
  virtual ByteVector getValidBuffer(ByteVector& buffer) = 0;
 protected:
  static ByteVector take(ByteVector& buffer, size_t length) {
    ByteVector frame(buffer.begin(), buffer.begin() + length);
    buffer.erase(buffer.begin(), buffer.begin() + length);
    return frame;
  }
  static void dropUntil(ByteVector& buffer, unsigned char start) {
    auto it = std::find(buffer.begin(), buffer.end(), start);
    buffer.erase(buffer.begin(), it);
  }
};

// A frame whose length byte (after an optional start byte) says how many bytes follow it, and
// `trailer` more after those.
class LengthBufferParser : public CircularBufferParser {
 public:
  int start;  // -1: no start byte
  size_t trailer;
  LengthBufferParser(int startByte, size_t trailerBytes) : start(startByte), trailer(trailerBytes) {}
  ByteVector getValidBuffer(ByteVector& buffer) override {
    if (start >= 0) dropUntil(buffer, start);
    size_t head = start >= 0 ? 2 : 1;
    if (buffer.size() < head) return {};
    size_t length = head + buffer[head - 1] + trailer;
    return buffer.size() < length ? ByteVector() : take(buffer, length);
  }
};

// Gunnebo: STX, the payload in ASCII hex, ETX.
class GunneboBufferParser : public CircularBufferParser {
 public:
  static constexpr unsigned char STX = 0x02, ETX = 0x03;
  ByteVector getValidBuffer(ByteVector& buffer) override {
    dropUntil(buffer, STX);
    auto end = std::find(buffer.begin(), buffer.end(), ETX);
    return end == buffer.end() ? ByteVector() : take(buffer, end - buffer.begin() + 1);
  }
};

// STid STR: SOF, a two-byte length (big endian) of what follows up to the CRC, then the CRC (2).
class STidSTRBufferParser : public CircularBufferParser {
 public:
  static constexpr unsigned char SOF = 0x02;
  ByteVector getValidBuffer(ByteVector& buffer) override {
    dropUntil(buffer, SOF);
    if (buffer.size() < 3) return {};
    size_t length = 3 + (buffer[1] << 8 | buffer[2]) + 2;
    return buffer.size() < length ? ByteVector() : take(buffer, length);
  }
};

// OSDP (SIA OSDP 2.1.7): SOM 0x53, address, length (LSB, MSB: the whole frame), control, ...,
// then a CRC-16 (control bit 0x04; initial value 0x1D0F, sent LSB first) or an 8-bit checksum
// (the two's complement of the sum of the bytes). A start whose length or check value fails is
// passed over, and the search goes on after it.
class OSDPBufferParser : public CircularBufferParser {
 public:
  static constexpr unsigned char SOM = 0x53;
  static bool valid(const ByteVector& f) {
    size_t n = f.size();
    if (f[4] & 0x04) return crc16(f.data(), n - 2, 0x1D0F) == (f[n - 2] | f[n - 1] << 8);
    unsigned char sum = 0;
    for (size_t i = 0; i + 1 < n; ++i) sum += f[i];
    return (unsigned char)(sum + f[n - 1]) == 0;
  }
  ByteVector getValidBuffer(ByteVector& buffer) override {
    for (;;) {
      dropUntil(buffer, SOM);
      if (buffer.size() < 5) return {};
      size_t length = buffer[2] | buffer[3] << 8;
      size_t minimum = buffer[4] & 0x04 ? 8 : 7;
      if (length >= minimum) {
        if (buffer.size() < length) return {};
        ByteVector frame(buffer.begin(), buffer.begin() + length);
        if (valid(frame)) return take(buffer, length);
      }
      buffer.erase(buffer.begin());
    }
  }
};

// ---- the stand-in serial readers ----
class SerialDevice;
std::shared_ptr<SerialDevice> serialDevice(const std::string& family, const std::string& port);

class SerialPortDataTransport : public DataTransport {
 public:
  NAMES(SerialPortDataTransport, DataTransport)
  std::shared_ptr<SerialPortXml> port;
  std::shared_ptr<CircularBufferParser> parser;
  ByteVector received;  // what the port has received and no frame has taken yet
  std::shared_ptr<SerialDevice> device;
  std::string family;
  SerialPortDataTransport(const std::string& fam, const std::string& portname, unsigned baudrate, std::shared_ptr<CircularBufferParser> p)
      : port(std::make_shared<SerialPortXml>(portname)), parser(p), family(fam) { port->baudrate = baudrate; }
  std::string getTransportType() override { return "SerialPort"; }
  std::string getName() override { return port->name; }
  virtual void setSerialPort(std::shared_ptr<SerialPortXml> p) {
    if (!p) throw std::invalid_argument("no serial port");
    disconnect();
    port = p;
  }
  bool connect() override {
    if (port->name.empty()) throw std::runtime_error("no serial port is set for the " + family + " transport");
    device = serialDevice(family, port->name);
    received.clear();
    return connected = true;
  }
  void disconnect() override { device.reset(); connected = false; answers.clear(); }
  // What goes on the wire, and what comes off it (the Gunnebo transport adds and checks a checksum).
  virtual ByteVector toWire(const ByteVector& frame) { return frame; }
  virtual ByteVector fromWire(const ByteVector& frame) { return frame; }
  void send(const ByteVector& data) override;
  ByteVector receive(long timeout) override;
  std::string getDefaultXmlNodeName() override { return family + "SerialPortDataTransport"; }
  void serialize(xmlNodePtr parent) override { port->serialize(addChild(parent, getDefaultXmlNodeName())); }
  void unSerialize(xmlNodePtr node) override {
    auto p = std::make_shared<SerialPortXml>();
    p->unSerialize(child(node, p->getDefaultXmlNodeName()));
    setSerialPort(p);
  }
};

// A stand-in reader on a serial port: it reads a frame of its family's layout, acts on the card of
// the reader unit that its transport belongs to, and answers in a frame. Its outputs keep their state.
class SerialDevice {
 public:
  std::string family, serial = toHex(randomBytes(4));
  bool red = false, green = false, buzzer = false;
  std::map<unsigned char, ByteVector> lcd;  // the display's rows
  virtual ~SerialDevice() {}
  virtual ByteVector answer(const ByteVector& frame, ReaderUnit* reader) = 0;
  // A command (its code and data) acted on: the answer's status and data.
  ByteVector act(unsigned char code, const ByteVector& data, ReaderUnit* reader) {
    StandInCard* card = reader && reader->card && reader->card->present ? reader->card.get() : nullptr;
    switch (code) {
      case CMD_PING: return {STATUS_OK};
      case CMD_SERIAL: return cat({STATUS_OK}, ByteVector(serial.begin(), serial.end()));
      case CMD_CARD: {
        if (!card) return {STATUS_OK};
        ByteVector a{STATUS_OK, (unsigned char)card->type.size()};
        a.insert(a.end(), card->type.begin(), card->type.end());
        return cat(a, card->uid);
      }
      case CMD_TRANSMIT: return card ? cat({STATUS_OK}, card->transmit(data)) : ByteVector{STATUS_NO_CARD};
      case CMD_SET_PORT:
        if (data.size() != 3) return {STATUS_UNKNOWN_COMMAND};
        red = data[0], green = data[1], buzzer = data[2];
        return {STATUS_OK};
      case CMD_GET_PORT: return {STATUS_OK, red, green, buzzer};
      case CMD_LCD_TEXT:
        if (data.empty()) return {STATUS_UNKNOWN_COMMAND};
        lcd[data[0]] = ByteVector(data.begin() + 1, data.end());
        return {STATUS_OK};
      case CMD_LCD_CLEAR: lcd.clear(); return {STATUS_OK};
      case CMD_LCD_GET: return data.size() == 1 ? cat({STATUS_OK}, lcd[data[0]]) : ByteVector{STATUS_UNKNOWN_COMMAND};
    }
    return {STATUS_UNKNOWN_COMMAND};
  }
};

// The frame goes to the device on the port; its answer comes back in two pieces, as a port
// delivers what has arrived so far.
void SerialPortDataTransport::send(const ByteVector& data) {
  if (!connected) connect();
  auto r = reader.lock();
  lastCommand = toWire(data);
  // The device, set up as its transport is, takes off and adds what the transport adds.
  ByteVector answer = device->answer(fromWire(lastCommand), r.get());
  if (answer.empty()) return;
  answer = toWire(answer);
  size_t half = answer.size() / 2;
  answers.push_back(ByteVector(answer.begin(), answer.begin() + half));
  answers.push_back(ByteVector(answer.begin() + half, answer.end()));
}

// The pieces that have arrived go to the buffer, and the parser finds the frame once the whole of it is there.
ByteVector SerialPortDataTransport::receive(long) {
  while (!answers.empty()) {
    received.insert(received.end(), answers.front().begin(), answers.front().end());
    answers.erase(answers.begin());
    ByteVector frame = parser->getValidBuffer(received);
    if (!frame.empty()) {
      lastResult = frame;
      return fromWire(frame);
    }
  }
  throw std::runtime_error("no whole frame came from the " + family + " reader on " + port->name);
}

// ---- Elatec: LEN (the bytes that follow), the payload (command code and data; answer status and
// data), then the sum of the bytes before it (8 bits) ----
static ByteVector elatecFrame(const ByteVector& payload) {
  if (payload.size() > 254) throw std::invalid_argument("an Elatec frame holds at most 254 bytes");
  ByteVector f = cat({(unsigned char)(payload.size() + 1)}, payload);
  unsigned char sum = 0;
  for (auto b : f) sum += b;
  f.push_back(sum);
  return f;
}
static ByteVector elatecPayload(const ByteVector& f) {
  if (f.size() < 2 || f[0] != f.size() - 1) throw std::runtime_error("wrong length in the Elatec frame");
  unsigned char sum = 0;
  for (size_t i = 0; i + 1 < f.size(); ++i) sum += f[i];
  if (sum != f.back()) throw std::runtime_error("wrong checksum in the Elatec frame");
  return ByteVector(f.begin() + 1, f.end() - 1);
}

// ---- Deister: STX, LEN (the payload's bytes), the payload, BCC (XOR of LEN and the payload), ETX ----
static constexpr unsigned char DEISTER_STX = 0x02, DEISTER_ETX = 0x03;
static ByteVector deisterFrame(const ByteVector& payload) {
  if (payload.size() > 255) throw std::invalid_argument("a Deister frame holds at most 255 bytes");
  ByteVector f = cat({DEISTER_STX, (unsigned char)payload.size()}, payload);
  f.push_back(xorOf(f.begin() + 1, f.end()));
  f.push_back(DEISTER_ETX);
  return f;
}
static ByteVector deisterPayload(const ByteVector& f) {
  if (f.size() < 4 || f[0] != DEISTER_STX || f.back() != DEISTER_ETX) throw std::runtime_error("no STX or ETX around the Deister frame");
  if (f[1] != f.size() - 4) throw std::runtime_error("wrong length in the Deister frame");
  if (xorOf(f.begin() + 1, f.end() - 2) != f[f.size() - 2]) throw std::runtime_error("wrong BCC in the Deister frame");
  return ByteVector(f.begin() + 2, f.end() - 2);
}

// ---- Gunnebo: STX, the payload in ASCII hex, ETX; the transport may add a checksum (the XOR of the
// payload, two ASCII hex digits) before ETX ----
static ByteVector gunneboFrame(const ByteVector& payload) {
  std::string hex = toHex(payload);
  ByteVector f{GunneboBufferParser::STX};
  f.insert(f.end(), hex.begin(), hex.end());
  f.push_back(GunneboBufferParser::ETX);
  return f;
}
static ByteVector gunneboPayload(const ByteVector& f) {
  if (f.size() < 2 || f[0] != GunneboBufferParser::STX || f.back() != GunneboBufferParser::ETX) throw std::runtime_error("no STX or ETX around the Gunnebo frame");
  std::string hex(f.begin() + 1, f.end() - 1);
  if (hex.size() % 2) throw std::runtime_error("wrong length in the Gunnebo frame");
  for (char c : hex) if (!isxdigit((unsigned char)c)) throw std::runtime_error("a Gunnebo frame holds ASCII hex only");
  return fromHex(hex);
}

// A reader card adapter of a family whose payload is the command code and data, and whose answer
// is a status byte and data: the status is checked and taken away.
template <ByteVector (*frame)(const ByteVector&), ByteVector (*payload)(const ByteVector&)>
class FramingAdapter : public ReaderCardAdapter {
 public:
  std::string family;
  explicit FramingAdapter(const std::string& f) : family(f) {}
  ByteVector adaptCommand(const ByteVector& command) override {
    if (command.empty()) throw std::invalid_argument("an empty " + family + " command");
    return frame(command);
  }
  ByteVector adaptAnswer(const ByteVector& answer) override {
    ByteVector p = payload(answer);
    if (p.empty()) throw std::runtime_error("the " + family + " answer has no status");
    checkStatus(family, p[0]);
    return ByteVector(p.begin() + 1, p.end());
  }
};
class ElatecReaderCardAdapter : public FramingAdapter<elatecFrame, elatecPayload> {
 public:
  NAMES(ElatecReaderCardAdapter, ReaderCardAdapter)
  ElatecReaderCardAdapter() : FramingAdapter("Elatec") {}
};
class DeisterReaderCardAdapter : public FramingAdapter<deisterFrame, deisterPayload> {
 public:
  NAMES(DeisterReaderCardAdapter, ReaderCardAdapter)
  DeisterReaderCardAdapter() : FramingAdapter("Deister") {}
};
class GunneboReaderCardAdapter : public FramingAdapter<gunneboFrame, gunneboPayload> {
 public:
  NAMES(GunneboReaderCardAdapter, ReaderCardAdapter)
  GunneboReaderCardAdapter() : FramingAdapter("Gunnebo") {}
};

// The stand-in device of a family whose command frame holds the command code and data.
template <ByteVector (*frame)(const ByteVector&), ByteVector (*payload)(const ByteVector&)>
class FramingDevice : public SerialDevice {
 public:
  ByteVector answer(const ByteVector& f, ReaderUnit* reader) override {
    ByteVector p = payload(f);
    if (p.empty()) throw std::runtime_error("the " + family + " reader got an empty command");
    return frame(act(p[0], ByteVector(p.begin() + 1, p.end()), reader));
  }
};

// Gunnebo's transport: with the checksum on, two ASCII hex digits (the XOR of the payload's bytes)
// before ETX, added on the way out and checked and taken away on the way in.
class GunneboSerialPortDataTransport : public SerialPortDataTransport {
 public:
  NAMES(GunneboSerialPortDataTransport, SerialPortDataTransport)
  bool checksum = false;
  explicit GunneboSerialPortDataTransport(const std::string& portname = "")
      : SerialPortDataTransport("Gunnebo", portname, 9600, std::make_shared<GunneboBufferParser>()) {}
  ByteVector toWire(const ByteVector& frame) override {
    if (!checksum || frame.size() < 2) return frame;
    ByteVector p = gunneboPayload(frame);
    std::string hex = toHex({xorOf(p.begin(), p.end())});
    ByteVector f(frame.begin(), frame.end() - 1);
    f.insert(f.end(), hex.begin(), hex.end());
    f.push_back(GunneboBufferParser::ETX);
    return f;
  }
  ByteVector fromWire(const ByteVector& frame) override {
    if (!checksum) return frame;
    if (frame.size() < 4) throw std::runtime_error("no checksum in the Gunnebo frame");
    ByteVector f(frame.begin(), frame.end() - 3);
    f.push_back(GunneboBufferParser::ETX);
    std::string got(frame.end() - 3, frame.end() - 1);
    ByteVector p = gunneboPayload(f);
    if (toHex({xorOf(p.begin(), p.end())}) != got) throw std::runtime_error("wrong checksum in the Gunnebo frame");
    return f;
  }
};

// ---- STid STR: SOF, LEN (2 bytes, big endian: the body and the HMAC), the body (the RS-485
// address, the communication mode, the message), the HMAC when the mode signs (HMAC-SHA1 of the
// body with the HMAC key, its first 10 bytes), then the CRC-16 (initial value 0xFFFF, big endian) of
// LEN up to the HMAC. The message: the command type, the command code (2), the data's length (2)
// and the data; an answer has the status after the code. When the mode ciphers, the message is
// AES-128-CBC (zero IV) enciphered with the AES key, after ISO 9797-1 padding method 2. ----
enum STidCmdType { STID_CMD_READER = 0x00, STID_CMD_MIFARE_CLASSIC = 0x01, STID_CMD_DESFIRE = 0x02 };
enum STidCommunicationType { STID_RS232 = 0x00, STID_RS485 = 0x01 };
enum STidCommunicationMode { STID_CM_PLAIN = 0x00, STID_CM_SIGNED = 0x01, STID_CM_CIPHERED = 0x02, STID_CM_CIPHERED_AND_SIGNED = 0x03 };

class STidSTRReaderUnitConfiguration : public ISO7816ReaderUnitConfiguration {
 public:
  NAMES(STidSTRReaderUnitConfiguration, ISO7816ReaderUnitConfiguration)
  unsigned char address;
  int communicationType, communicationMode;
  std::shared_ptr<HMAC1Key> hmacKey;
  std::shared_ptr<AES128Key> aesKey;
  bool pn532Direct;
  STidSTRReaderUnitConfiguration() : ISO7816ReaderUnitConfiguration("STidSTR") { resetConfiguration(); }
  void resetConfiguration() override {
    ISO7816ReaderUnitConfiguration::resetConfiguration();
    address = 0, communicationType = STID_RS232, communicationMode = STID_CM_PLAIN, pn532Direct = false;
    hmacKey = std::make_shared<HMAC1Key>();
    aesKey = std::make_shared<AES128Key>();
  }
  std::string getDefaultXmlNodeName() override { return "STidSTRReaderUnitConfiguration"; }
  void serializeFields(xmlNodePtr node) override {
    ISO7816ReaderUnitConfiguration::serializeFields(node);
    addChild(node, "RS485Address", std::to_string(address));
    addChild(node, "CommunicationType", std::to_string(communicationType));
    addChild(node, "CommunicationMode", std::to_string(communicationMode));
    addChild(node, "HMACKey", hmacKey->toString());
    addChild(node, "AESKey", aesKey->toString());
    addChild(node, "PN532Direct", pn532Direct ? "1" : "0");
  }
  void unSerializeFields(xmlNodePtr node) override {
    ISO7816ReaderUnitConfiguration::unSerializeFields(node);
    address = childNumber(node, "RS485Address");
    communicationType = childNumber(node, "CommunicationType");
    communicationMode = childNumber(node, "CommunicationMode");
    hmacKey->fromString(childText(node, "HMACKey"));
    aesKey->fromString(childText(node, "AESKey"));
    pn532Direct = childNumber(node, "PN532Direct");
  }
};

// What both ends of an STid STR link share: the frame's layout and its checks.
struct STidLink {
  STidSTRReaderUnitConfiguration& config;
  ByteVector hmac(const ByteVector& body) {
    unsigned char out[EVP_MAX_MD_SIZE];
    unsigned len = 0;
    auto& key = config.hmacKey->bytes;
    HMAC(EVP_sha1(), key.data(), key.size(), body.data(), body.size(), out, &len);
    return ByteVector(out, out + 10);
  }
  unsigned char address() { return config.communicationType == STID_RS485 ? config.address : 0; }
  ByteVector frame(int mode, const ByteVector& message) {
    ByteVector m = message;
    if (mode & STID_CM_CIPHERED) {
      m.push_back(0x80);
      while (m.size() % 16) m.push_back(0);
      m = blockCipher(true, "AES", "CBC", config.aesKey->bytes, m);
    }
    ByteVector body = cat({address(), (unsigned char)mode}, m);
    if (mode & STID_CM_SIGNED) body = cat(body, hmac(body));
    ByteVector f{STidSTRBufferParser::SOF, (unsigned char)(body.size() >> 8), (unsigned char)body.size()};
    f = cat(f, body);
    unsigned short crc = crc16(f.data() + 1, f.size() - 1, 0xFFFF);
    f.push_back(crc >> 8);
    f.push_back(crc & 0xFF);
    return f;
  }
  // The message of a frame, its checks passed; mode gets the frame's communication mode.
  ByteVector message(const ByteVector& f, int& mode) {
    if (f.size() < 7 || f[0] != STidSTRBufferParser::SOF) throw std::runtime_error("no SOF at the start of the STid frame");
    if ((size_t)(f[1] << 8 | f[2]) != f.size() - 5) throw std::runtime_error("wrong length in the STid frame");
    if (crc16(f.data() + 1, f.size() - 3, 0xFFFF) != (f[f.size() - 2] << 8 | f.back())) throw std::runtime_error("wrong CRC in the STid frame");
    mode = f[4];
    ByteVector body(f.begin() + 3, f.end() - 2);
    if (mode & STID_CM_SIGNED) {
      if (body.size() < 12) throw std::runtime_error("no HMAC in the signed STid frame");
      ByteVector mac(body.end() - 10, body.end());
      body.resize(body.size() - 10);
      if (hmac(body) != mac) throw std::runtime_error("wrong HMAC in the STid frame");
    }
    ByteVector m(body.begin() + 2, body.end());
    if (mode & STID_CM_CIPHERED) {
      if (m.empty() || m.size() % 16) throw std::runtime_error("wrong length of the STid frame's ciphered message");
      m = blockCipher(false, "AES", "CBC", config.aesKey->bytes, m);
      while (!m.empty() && m.back() == 0) m.pop_back();
      if (m.empty() || m.back() != 0x80) throw std::runtime_error("wrong padding in the STid frame's ciphered message");
      m.pop_back();
    }
    return m;
  }
};

class STidSTRReaderCardAdapter : public ISO7816ReaderCardAdapter {
 public:
  NAMES(STidSTRReaderCardAdapter, ISO7816ReaderCardAdapter)
  int type;
  bool iso7816;
  unsigned short lastCode = 0;
  std::shared_ptr<STidSTRReaderUnitConfiguration> ownConfig = std::make_shared<STidSTRReaderUnitConfiguration>();
  explicit STidSTRReaderCardAdapter(int adapterType = STID_CMD_READER, bool iso = false) : type(adapterType), iso7816(iso) {}
  // The configuration of the transport's reader unit when it is an STid STR one, else the default.
  STidSTRReaderUnitConfiguration& config() {
    if (transport) if (auto r = transport->reader.lock())
      if (auto c = std::dynamic_pointer_cast<STidSTRReaderUnitConfiguration>(r->configuration)) return *c;
    return *ownConfig;
  }
  // The frame of a command code and its data.
  ByteVector frame(unsigned short code, const ByteVector& data) {
    if (data.size() > 0xFFFF) throw std::invalid_argument("the STid command's data is too long");
    lastCode = code;
    ByteVector m{(unsigned char)type, (unsigned char)(code >> 8), (unsigned char)code, (unsigned char)(data.size() >> 8), (unsigned char)data.size()};
    return STidLink{config()}.frame(config().communicationMode, cat(m, data));
  }
  // The command: its code (2 bytes, big endian) and data; for an ISO 7816 adapter, an APDU for the card.
  ByteVector adaptCommand(const ByteVector& command) override {
    if (iso7816) return frame(CMD_TRANSMIT, command);
    if (command.size() < 2) throw std::invalid_argument("an STid command starts with its two-byte code");
    return frame(command[0] << 8 | command[1], ByteVector(command.begin() + 2, command.end()));
  }
  ByteVector adaptAnswer(const ByteVector& answer) override {
    int mode;
    ByteVector m = STidLink{config()}.message(answer, mode);
    if (mode != config().communicationMode) throw std::runtime_error("the STid answer is not in the configured communication mode");
    if (m.size() < 6) throw std::runtime_error("the STid answer's message is too short");
    if (m[0] != type || (m[1] << 8 | m[2]) != lastCode) throw std::runtime_error("the STid answer is for another command");
    if ((size_t)(m[4] << 8 | m[5]) != m.size() - 6) throw std::runtime_error("wrong data length in the STid answer");
    checkStatus("STid STR", m[3]);
    return ByteVector(m.begin() + 6, m.end());
  }
  ByteVector sendCode(unsigned short code, const ByteVector& data, long timeout) {
    if (!transport) throw std::runtime_error("the reader card adapter has no data transport");
    return adaptAnswer(transport->sendCommand(frame(code, data), timeout));
  }
  ByteVector calculateHMAC(const ByteVector& buf) { return STidLink{config()}.hmac(buf); }
};

// The stand-in STid STR reader: its own keys are the configuration's defaults, its RS-485 address 0.
class STidSTRDevice : public SerialDevice {
 public:
  STidSTRReaderUnitConfiguration config;
  ByteVector answer(const ByteVector& f, ReaderUnit* reader) override {
    int mode;
    if (f.size() > 3 && f[3] != config.address) return {};  // another reader's address: no answer
    ByteVector m = STidLink{config}.message(f, mode);
    if (m.size() < 5 || (size_t)(m[3] << 8 | m[4]) != m.size() - 5) throw std::runtime_error("the STid reader got a message of a wrong length");
    unsigned short code = m[1] << 8 | m[2];
    ByteVector a = code > 0xFF ? ByteVector{STATUS_UNKNOWN_COMMAND} : act(code, ByteVector(m.begin() + 5, m.end()), reader);
    ByteVector data(a.begin() + 1, a.end());
    ByteVector reply{m[0], m[1], m[2], a[0], (unsigned char)(data.size() >> 8), (unsigned char)data.size()};
    return STidLink{config}.frame(mode, cat(reply, data));
  }
};

class STidSTRLEDBuzzerDisplay : public LEDBuzzerDisplay {
 public:
  NAMES(STidSTRLEDBuzzerDisplay, LEDBuzzerDisplay)
  // Its own STid adapter, until one is set: a transport set on it leads to the reader.
  STidSTRLEDBuzzerDisplay() { adapter = std::make_shared<STidSTRReaderCardAdapter>(); }
  std::shared_ptr<STidSTRReaderCardAdapter> stid() {
    auto a = std::dynamic_pointer_cast<STidSTRReaderCardAdapter>(adapter);
    if (!a) throw std::runtime_error("the LED and buzzer display has no STid STR reader card adapter");
    return a;
  }
  void setGreenLed(bool on) override { setGreenLed(on, false); }
  void setRedLed(bool on) override { setRedLed(on, false); }
  void setBuzzer(bool on) override { setBuzzer(on, false); }
  // Deferred: the state is kept, and sent with the next setPort.
  void setGreenLed(bool on, bool deferred) { greenLed = on; if (!deferred) setPort(); }
  void setRedLed(bool on, bool deferred) { redLed = on; if (!deferred) setPort(); }
  void setBuzzer(bool on, bool deferred) { buzzer = on; if (!deferred) setPort(); }
  void setPort() { setPort(redLed, greenLed, buzzer); }
  void setPort(bool red, bool green, bool buzz) {
    redLed = red, greenLed = green, buzzer = buzz;
    stid()->sendCode(CMD_SET_PORT, {red, green, buzz}, -1);
  }
};

// ---- ISO 7816 OK5553: the APDU in ASCII: 't', its length and its bytes in hex, CR; the answer:
// its length and its bytes in hex, CR LF ----
class ISO7816OK5553ReaderCardAdapter : public ISO7816ReaderCardAdapter {
 public:
  NAMES(ISO7816OK5553ReaderCardAdapter, ISO7816ReaderCardAdapter)
  ByteVector adaptCommand(const ByteVector& command) override {
    if (command.empty() || command.size() > 255) throw std::invalid_argument("an OK5553 command holds 1 to 255 bytes");
    std::string s = "t" + toHex({(unsigned char)command.size()}) + toHex(command) + "\r";
    return ByteVector(s.begin(), s.end());
  }
  ByteVector adaptAnswer(const ByteVector& answer) override {
    std::string s(answer.begin(), answer.end());
    if (s.size() < 4 || s.compare(s.size() - 2, 2, "\r\n")) throw std::runtime_error("no CR LF at the end of the OK5553 answer");
    s.resize(s.size() - 2);
    for (char c : s) if (!isxdigit((unsigned char)c)) throw std::runtime_error("an OK5553 answer holds ASCII hex only");
    if (s.size() % 2) throw std::runtime_error("wrong length in the OK5553 answer");
    ByteVector b = fromHex(s);
    if (b[0] != b.size() - 1) throw std::runtime_error("wrong length in the OK5553 answer");
    return ByteVector(b.begin() + 1, b.end());
  }
};

// ---- the devices on the ports ----
std::shared_ptr<SerialDevice> serialDevice(const std::string& family, const std::string& port) {
  static std::mutex lock;
  static std::map<std::string, std::shared_ptr<SerialDevice>> devices;
  std::lock_guard<std::mutex> guard(lock);
  auto& d = devices[family + ":" + port];
  if (!d) {
    if (family == "Elatec") d = std::make_shared<FramingDevice<elatecFrame, elatecPayload>>();
    else if (family == "Deister") d = std::make_shared<FramingDevice<deisterFrame, deisterPayload>>();
    else if (family == "Gunnebo") d = std::make_shared<FramingDevice<gunneboFrame, gunneboPayload>>();
    else d = std::make_shared<STidSTRDevice>();
    d->family = family;
  }
  return d;
}

// ---- transports ----
#define SERIAL_TRANSPORT(Family, baudrate, parser) \
  class Family##SerialPortDataTransport : public SerialPortDataTransport { \
   public: \
    NAMES(Family##SerialPortDataTransport, SerialPortDataTransport) \
    explicit Family##SerialPortDataTransport(const std::string& portname = "") \
        : SerialPortDataTransport(#Family, portname, baudrate, parser) {} \
  };
SERIAL_TRANSPORT(Elatec, 9600, std::make_shared<LengthBufferParser>(-1, 0))
SERIAL_TRANSPORT(Deister, 9600, std::make_shared<LengthBufferParser>(DEISTER_STX, 2))
SERIAL_TRANSPORT(STidSTR, 38400, std::make_shared<STidSTRBufferParser>())

// ---- reader units, configurations and providers ----
#define SERIAL_CONFIGURATION(Family) \
  class Family##ReaderUnitConfiguration : public ReaderUnitConfiguration { \
   public: \
    NAMES(Family##ReaderUnitConfiguration, ReaderUnitConfiguration) \
    Family##ReaderUnitConfiguration() : ReaderUnitConfiguration(#Family) {} \
    std::string getDefaultXmlNodeName() override { return #Family "ReaderUnitConfiguration"; } \
  };
SERIAL_CONFIGURATION(Elatec)
SERIAL_CONFIGURATION(Gunnebo)
SERIAL_CONFIGURATION(Deister)

// The display of a serial reader: each message and clear goes to the reader through its adapter.
class SerialLCDDisplay : public LCDDisplay {
 public:
  void setMessage(unsigned char row, const std::string& message) override {
    if (!adapter) throw std::runtime_error("the LCD display has no reader card adapter");
    adapter->sendCommand(cat({CMD_LCD_TEXT, row}, ByteVector(message.begin(), message.end())));
    rows[row] = message;
  }
  void clear() override {
    if (!adapter) throw std::runtime_error("the LCD display has no reader card adapter");
    adapter->sendCommand({CMD_LCD_CLEAR});
    rows.clear();
  }
};

// A reader on a serial port: what it says of the card in its field comes through its adapter,
// its transport and the transport's parser.
class SerialReaderUnit : public ReaderUnit {
 public:
  SerialReaderUnit(std::shared_ptr<SerialPortDataTransport> t, std::shared_ptr<ReaderUnitConfiguration> c) {
    transport = t;
    configuration = c;
  }
  // A new unit, with its display on its default adapter.
  template <class U> static std::shared_ptr<U> make(const std::string& port = "") {
    auto u = std::make_shared<U>(port);
    u->lcd = std::make_shared<SerialLCDDisplay>();
    u->lcd->adapter = u->getDefaultReaderCardAdapter();
    return u;
  }
  std::string getName() override { return transport ? transport->getName() : name; }
  std::string getConnectedName() override { return readerConnected ? getName() : ""; }
  std::shared_ptr<ResultChecker> createDefaultResultChecker() override { return nullptr; }
  ByteVector command(unsigned char code, const ByteVector& data = {}) {
    auto a = getDefaultReaderCardAdapter();
    a->transport = getDataTransport();
    return a->sendCommand(cat({code}, data));
  }
  virtual ByteVector getPingCommand() { return {CMD_PING}; }
  bool connectToReader() override {
    getDataTransport()->connect();
    auto a = getDefaultReaderCardAdapter();
    a->transport = getDataTransport();
    a->sendCommand(getPingCommand());
    return readerConnected = true;
  }
  void disconnectFromReader() override { disconnect(); readerConnected = false; if (transport) transport->disconnect(); }
  std::string getReaderSerialNumber() override {
    ByteVector s = command(CMD_SERIAL);
    return std::string(s.begin(), s.end());
  }
  // The chip that the reader reports in its field, null when there is none.
  std::shared_ptr<Chip> getChipInAir() {
    if (!readerConnected) connectToReader();
    ByteVector a = command(CMD_CARD);
    if (a.empty()) return nullptr;
    if (a.size() < 1u + a[0]) throw std::runtime_error("the " + getRPType() + " reader's card answer is too short");
    std::string type(a.begin() + 1, a.begin() + 1 + a[0]);
    auto c = createChip(type, ByteVector(a.begin() + 1 + a[0], a.end()));
    c->card = card;
    return c;
  }
  bool waitInsertion(unsigned maxwait) override {
    if (!ReaderUnit::waitInsertion(maxwait)) return false;
    return getChipInAir() != nullptr;
  }
  bool connect() override {
    if (!chip) chip = getChipInAir();
    if (!chip) throw std::runtime_error("no card in the reader " + getName());
    return true;
  }
  std::shared_ptr<Chip> getSingleChip() override { return chip ? chip : getChipInAir(); }
  void serialize(xmlNodePtr parent) override {
    ReaderUnit::serialize(parent);
    getDataTransport()->serialize(xmlGetLastChild(parent));
  }
  void unSerialize(xmlNodePtr node) override {
    ReaderUnit::unSerialize(node);
    if (xmlNodePtr t = findNode(node, getDataTransport()->getDefaultXmlNodeName())) transport->unSerialize(t);
  }
};

class ElatecReaderProvider;
class GunneboReaderProvider;
class DeisterReaderProvider;
#define SERIAL_UNIT(Family, Transport) \
  class Family##ReaderUnit : public SerialReaderUnit { \
   public: \
    NAMES(Family##ReaderUnit, ReaderUnit) \
    explicit Family##ReaderUnit(const std::string& port = "") \
        : SerialReaderUnit(std::make_shared<Transport>(port), std::make_shared<Family##ReaderUnitConfiguration>()) {} \
    std::shared_ptr<ReaderCardAdapter> createAdapter() override { return std::make_shared<Family##ReaderCardAdapter>(); } \
    std::shared_ptr<Family##ReaderProvider> getProvider(); \
  };
SERIAL_UNIT(Elatec, ElatecSerialPortDataTransport)
SERIAL_UNIT(Gunnebo, GunneboSerialPortDataTransport)
SERIAL_UNIT(Deister, DeisterSerialPortDataTransport)

// A provider lists one stand-in reader, on its stand-in port; each unit that it creates gets the next port.
#define SERIAL_PROVIDER(Family) \
  class Family##ReaderProvider : public ReaderProvider { \
   public: \
    NAMES(Family##ReaderProvider, ReaderProvider) \
    static std::shared_ptr<Family##ReaderProvider> instance() { \
      static auto p = std::make_shared<Family##ReaderProvider>(); \
      return p; \
    } \
    unsigned ports = 0; \
    std::string getRPType() override { return #Family; } \
    std::string getRPName() override { return #Family; } \
    bool refreshReaderList() override { \
      readers.clear(); \
      ports = 0; \
      createReaderUnit(); \
      return true; \
    } \
    std::shared_ptr<ReaderUnit> createReaderUnit() override { \
      auto unit = SerialReaderUnit::make<Family##ReaderUnit>("/dev/ttyS" + std::to_string(ports++)); \
      add(unit); \
      return unit; \
    } \
    void release() override { readers.clear(); ports = 0; } \
  }; \
  std::shared_ptr<Family##ReaderProvider> Family##ReaderUnit::getProvider() { \
    auto p = std::dynamic_pointer_cast<Family##ReaderProvider>(provider.lock()); \
    return p ? p : Family##ReaderProvider::instance(); \
  }
SERIAL_PROVIDER(Elatec)
SERIAL_PROVIDER(Gunnebo)
SERIAL_PROVIDER(Deister)

// ---- keyboard readers ----
class KeyboardReaderUnitConfiguration : public ReaderUnitConfiguration {
 public:
  NAMES(KeyboardReaderUnitConfiguration, ReaderUnitConfiguration)
  std::string prefix, suffix, layout;
  bool decimal = false;
  KeyboardReaderUnitConfiguration() : ReaderUnitConfiguration("Keyboard") {}
  void resetConfiguration() override { prefix.clear(), suffix.clear(), layout.clear(), decimal = false; }
  std::string getDefaultXmlNodeName() override { return "KeyboardReaderUnitConfiguration"; }
  void serializeFields(xmlNodePtr node) override {
    addChild(node, "Prefix", prefix);
    addChild(node, "Suffix", suffix);
    addChild(node, "IsDecimalNumber", decimal ? "1" : "0");
    addChild(node, "KeyboardLayout", layout);
  }
  void unSerializeFields(xmlNodePtr node) override {
    prefix = childText(node, "Prefix"), suffix = childText(node, "Suffix");
    decimal = childNumber(node, "IsDecimalNumber"), layout = childText(node, "KeyboardLayout");
  }
};
struct KeyboardEntry {
  std::string name;
};
struct KeyboardSharedStruct {
  KeyboardEntry devices;
  char enteredKeyChar = 0;
  std::string selectedDeviceName, keyboardLayout;
};

// ---- OSDP and biometric structures ----
struct s_lstat_report { unsigned char tamperStatus = 0, powerStatus = 0; };
struct s_pdcap_report { unsigned char functionCode = 0, compliance = 0, numberOf = 0; };
struct s_pdid_report {
  unsigned char vendorCode1 = 0, vendorCode2 = 0, vendorCode3 = 0, modelNumber = 0, version = 0;
  unsigned serialNumber = 0;
  unsigned char firmwareMajor = 0, firmwareMinor = 0, firmwareBuild = 0;
};
struct s_pivdata { unsigned char objectId1 = 0, objectId2 = 0, objectId3 = 0, elementId = 0, dataOffset = 0; };
struct s_buz_cmd { unsigned char reader = 0, toneCode = 0, onTime = 0, offTime = 0, count = 0; };
struct s_text_cmd {
  unsigned char reader = 0, controlCode = 0, tempTime = 0, offsetRow = 0, offsetCol = 0, length = 0;
  unsigned char* data = nullptr;
};
struct s_biomatchr { unsigned char readerNumber = 0; int status = 0; unsigned char score = 0; };
struct s_bioreadr {
  unsigned char readerNumber = 0;
  int status = 0, bioType = 0;
  unsigned char bioQuality = 0, bioLength = 0;
  unsigned char* bioTemplate = nullptr;
};

// ================= exports =================
static xmlNodePtr node(void* n) { if (!n) throw std::invalid_argument("null XML node"); return static_cast<xmlNodePtr>(n); }
static ByteVector* newBytes(const ByteVector& b) { return new ByteVector(b); }
template <class T> static std::shared_ptr<T> as(std::shared_ptr<ReaderCardAdapter> a) { return std::dynamic_pointer_cast<T>(a); }

// Serial ports and transports.
UPCAST(reader, SerialPortXml, XmlSerializable) DELETE_SHARED(reader, SerialPortXml)
API(reader, void*, new_SerialPortXml__SWIG_0, (), { return hold(std::make_shared<SerialPortXml>()); })
API(reader, void*, new_SerialPortXml__SWIG_1, (const char* name), { return hold(std::make_shared<SerialPortXml>(str(name))); })
API(reader, char*, SerialPortXml_getName, (void* p), { return returnString(obj<SerialPortXml>(p).name); })
API(reader, unsigned, SerialPortXml_getBaudrate, (void* p), { return obj<SerialPortXml>(p).baudrate; })
API(reader, void, SerialPortXml_setBaudrate, (void* p, unsigned b), { obj<SerialPortXml>(p).baudrate = b; })
UPCAST(reader, SerialPortDataTransport, DataTransport) DELETE_SHARED(reader, SerialPortDataTransport)
API(reader, void, SerialPortDataTransport_setSerialPort, (void* p, void* port), { obj<SerialPortDataTransport>(p).setSerialPort(sp<SerialPortXml>(port)); })
API(reader, void*, SerialPortDataTransport_getSerialPort, (void* p), { return hold(obj<SerialPortDataTransport>(p).port); })

#define TRANSPORT_EXPORTS(T) \
  UPCAST(reader, T, SerialPortDataTransport) DELETE_SHARED(reader, T) \
  API(reader, void*, new_##T##__SWIG_0, (const char* port), { return hold(std::make_shared<T>(str(port))); }) \
  API(reader, void*, new_##T##__SWIG_1, (), { return hold(std::make_shared<T>()); }) \
  API(reader, void, T##_setSerialPort, (void* p, void* port), { obj<T>(p).setSerialPort(sp<SerialPortXml>(port)); }) \
  API(reader, char*, T##_getTransportType, (void* p), { return returnString(obj<T>(p).getTransportType()); }) \
  API(reader, void, T##_serialize, (void* p, void* parent), { obj<T>(p).serialize(node(parent)); }) \
  API(reader, void, T##_unSerialize, (void* p, void* n), { obj<T>(p).unSerialize(node(n)); }) \
  API(reader, char*, T##_getDefaultXmlNodeName, (void* p), { return returnString(obj<T>(p).getDefaultXmlNodeName()); })
TRANSPORT_EXPORTS(ElatecSerialPortDataTransport)
TRANSPORT_EXPORTS(GunneboSerialPortDataTransport)
TRANSPORT_EXPORTS(DeisterSerialPortDataTransport)
TRANSPORT_EXPORTS(STidSTRSerialPortDataTransport)
API(reader, void, GunneboSerialPortDataTransport_setChecksum, (void* p, unsigned on), { obj<GunneboSerialPortDataTransport>(p).checksum = on; })

// Buffer parsers: the circular buffer is the native byte vector of what the port received.
DELETE_SHARED(reader, CircularBufferParser)
API(reader, void*, CircularBufferParser_getValidBuffer, (void* p, void* b), { return newBytes(obj<CircularBufferParser>(p).getValidBuffer(ref<ByteVector>(b))); })
#define PARSER_EXPORTS(T) \
  UPCAST(reader, T, CircularBufferParser) DELETE_SHARED(reader, T) NEW_SHARED(reader, T, new_##T) \
  API(reader, void*, T##_getValidBuffer, (void* p, void* b), { return newBytes(obj<T>(p).getValidBuffer(ref<ByteVector>(b))); })
PARSER_EXPORTS(GunneboBufferParser)
PARSER_EXPORTS(STidSTRBufferParser)
PARSER_EXPORTS(OSDPBufferParser)

// Reader card adapters.
#define ADAPTER_EXPORTS(T, Base) \
  UPCAST(reader, T, Base) DELETE_SHARED(reader, T) \
  API(reader, void*, T##_adaptCommand, (void* p, void* c), { return newBytes(obj<T>(p).adaptCommand(ref<ByteVector>(c))); }) \
  API(reader, void*, T##_adaptAnswer, (void* p, void* a), { return newBytes(obj<T>(p).adaptAnswer(ref<ByteVector>(a))); })
UPCAST(reader, ElatecReaderCardAdapter, ReaderCardAdapter) DELETE_SHARED(reader, ElatecReaderCardAdapter)
UPCAST(reader, DeisterReaderCardAdapter, ReaderCardAdapter) DELETE_SHARED(reader, DeisterReaderCardAdapter)
ADAPTER_EXPORTS(GunneboReaderCardAdapter, ReaderCardAdapter)
NEW_SHARED(reader, GunneboReaderCardAdapter, new_GunneboReaderCardAdapter)
API(reader, unsigned char, GunneboReaderCardAdapter_STX_get, (), { return GunneboBufferParser::STX; })
API(reader, unsigned char, GunneboReaderCardAdapter_ETX_get, (), { return GunneboBufferParser::ETX; })

ADAPTER_EXPORTS(STidSTRReaderCardAdapter, ISO7816ReaderCardAdapter)
API(reader, void*, new_STidSTRReaderCardAdapter__SWIG_0, (int type, unsigned iso), { return hold(std::make_shared<STidSTRReaderCardAdapter>(type, iso)); })
API(reader, void*, new_STidSTRReaderCardAdapter__SWIG_1, (int type), { return hold(std::make_shared<STidSTRReaderCardAdapter>(type)); })
API(reader, void*, new_STidSTRReaderCardAdapter__SWIG_2, (), { return hold(std::make_shared<STidSTRReaderCardAdapter>()); })
API(reader, unsigned char, STidSTRReaderCardAdapter_SOF_get, (), { return STidSTRBufferParser::SOF; })
API(reader, void*, STidSTRReaderCardAdapter_sendCommand__SWIG_0, (void* p, unsigned short code, void* c, int timeout), { return newBytes(obj<STidSTRReaderCardAdapter>(p).sendCode(code, ref<ByteVector>(c), timeout)); })
API(reader, void*, STidSTRReaderCardAdapter_sendCommand__SWIG_1, (void* p, unsigned short code, void* c), { return newBytes(obj<STidSTRReaderCardAdapter>(p).sendCode(code, ref<ByteVector>(c), -1)); })
API(reader, void*, STidSTRReaderCardAdapter_sendCommand__SWIG_2, (void* p, void* c, int timeout), { return newBytes(obj<STidSTRReaderCardAdapter>(p).sendCommand(ref<ByteVector>(c), timeout)); })
API(reader, void*, STidSTRReaderCardAdapter_sendCommand__SWIG_3, (void* p, void* c), { return newBytes(obj<STidSTRReaderCardAdapter>(p).sendCommand(ref<ByteVector>(c))); })
API(reader, void*, STidSTRReaderCardAdapter_calculateHMAC, (void* p, void* b), { return newBytes(obj<STidSTRReaderCardAdapter>(p).calculateHMAC(ref<ByteVector>(b))); })

// The adapter that OK5553 readers' card commands go through: their commands as they are.
class OK5553ReaderCardAdapter : public ReaderCardAdapter {
 public:
  NAMES(OK5553ReaderCardAdapter, ReaderCardAdapter)
};
DELETE_SHARED(reader, OK5553ReaderCardAdapter) UPCAST(reader, OK5553ReaderCardAdapter, ReaderCardAdapter)
ADAPTER_EXPORTS(ISO7816OK5553ReaderCardAdapter, ISO7816ReaderCardAdapter)
NEW_SHARED(reader, ISO7816OK5553ReaderCardAdapter, new_ISO7816OK5553ReaderCardAdapter)
// The APDU (CLA INS P1 P2, then Lc and the data, then Le, where given) through the adapter; the
// answer's last two bytes are its status word.
struct ISO7816Response { ByteVector data; unsigned char sw1 = 0, sw2 = 0; };  // as core_exports.cpp has it
static void* apdu(void* p, ByteVector header, const unsigned char* data, unsigned length, int le) {
  if (length && !data) throw std::invalid_argument("no APDU data");
  if (data) header.insert(header.end(), data, data + length);
  if (le >= 0) header.push_back(le);
  ByteVector a = obj<ISO7816OK5553ReaderCardAdapter>(p).sendCommand(header);
  if (a.size() < 2) throw std::runtime_error("the answer to the APDU has no status word");
  return new ISO7816Response{ByteVector(a.begin(), a.end() - 2), a[a.size() - 2], a.back()};
}
typedef unsigned char u8;
API(reader, void*, ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_0, (void* p, u8 cla, u8 ins, u8 p1, u8 p2, u8 lc, const u8* data, unsigned n, u8 le), { return apdu(p, {cla, ins, p1, p2, lc}, data, n, le); })
API(reader, void*, ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_1, (void* p, u8 cla, u8 ins, u8 p1, u8 p2, u8 lc, const u8* data, unsigned n), { return apdu(p, {cla, ins, p1, p2, lc}, data, n, -1); })
API(reader, void*, ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_2, (void* p, u8 cla, u8 ins, u8 p1, u8 p2, const u8* data, unsigned n), { return apdu(p, {cla, ins, p1, p2, (u8)n}, data, n, -1); })
API(reader, void*, ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_3, (void* p, u8 cla, u8 ins, u8 p1, u8 p2, u8 le), { return apdu(p, {cla, ins, p1, p2}, nullptr, 0, le); })
API(reader, void*, ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_4, (void* p, u8 cla, u8 ins, u8 p1, u8 p2, u8 lc, u8 le), { return apdu(p, {cla, ins, p1, p2, lc}, nullptr, 0, le); })
API(reader, void*, ISO7816OK5553ReaderCardAdapter_sendAPDUCommand__SWIG_5, (void* p, u8 cla, u8 ins, u8 p1, u8 p2), { return apdu(p, {cla, ins, p1, p2}, nullptr, 0, -1); })

// The STid STR LED and buzzer.
UPCAST(reader, STidSTRLEDBuzzerDisplay, LEDBuzzerDisplay) DELETE_SHARED(reader, STidSTRLEDBuzzerDisplay)
NEW_SHARED(reader, STidSTRLEDBuzzerDisplay, new_STidSTRLEDBuzzerDisplay)
API(reader, void, STidSTRLEDBuzzerDisplay_setGreenLed__SWIG_0, (void* p, unsigned on), { obj<STidSTRLEDBuzzerDisplay>(p).setGreenLed(on); })
API(reader, void, STidSTRLEDBuzzerDisplay_setRedLed__SWIG_0, (void* p, unsigned on), { obj<STidSTRLEDBuzzerDisplay>(p).setRedLed(on); })
API(reader, void, STidSTRLEDBuzzerDisplay_setBuzzer__SWIG_0, (void* p, unsigned on), { obj<STidSTRLEDBuzzerDisplay>(p).setBuzzer(on); })
API(reader, void, STidSTRLEDBuzzerDisplay_setGreenLed__SWIG_1, (void* p, unsigned on, unsigned d), { obj<STidSTRLEDBuzzerDisplay>(p).setGreenLed(on, d); })
API(reader, void, STidSTRLEDBuzzerDisplay_setRedLed__SWIG_1, (void* p, unsigned on, unsigned d), { obj<STidSTRLEDBuzzerDisplay>(p).setRedLed(on, d); })
API(reader, void, STidSTRLEDBuzzerDisplay_setBuzzer__SWIG_1, (void* p, unsigned on, unsigned d), { obj<STidSTRLEDBuzzerDisplay>(p).setBuzzer(on, d); })
API(reader, void, STidSTRLEDBuzzerDisplay_setPort__SWIG_0, (void* p), { obj<STidSTRLEDBuzzerDisplay>(p).setPort(); })
API(reader, void, STidSTRLEDBuzzerDisplay_setPort__SWIG_1, (void* p, unsigned r, unsigned g, unsigned b), { obj<STidSTRLEDBuzzerDisplay>(p).setPort(r, g, b); })
API(reader, void*, STidSTRLEDBuzzerDisplay_getSTidSTRReaderCardAdapter, (void* p), { return hold(as<STidSTRReaderCardAdapter>(obj<STidSTRLEDBuzzerDisplay>(p).adapter)); })

// Configurations.
#define CONFIGURATION_EXPORTS(T, Base) \
  UPCAST(reader, T, Base) DELETE_SHARED(reader, T) NEW_SHARED(reader, T, new_##T) \
  API(reader, void, T##_resetConfiguration, (void* p), { obj<T>(p).resetConfiguration(); }) \
  API(reader, void, T##_serialize, (void* p, void* parent), { obj<T>(p).serialize(node(parent)); }) \
  API(reader, void, T##_unSerialize, (void* p, void* n), { obj<T>(p).unSerialize(node(n)); }) \
  API(reader, char*, T##_getDefaultXmlNodeName, (void* p), { return returnString(obj<T>(p).getDefaultXmlNodeName()); })
CONFIGURATION_EXPORTS(ElatecReaderUnitConfiguration, ReaderUnitConfiguration)
CONFIGURATION_EXPORTS(GunneboReaderUnitConfiguration, ReaderUnitConfiguration)
CONFIGURATION_EXPORTS(DeisterReaderUnitConfiguration, ReaderUnitConfiguration)
CONFIGURATION_EXPORTS(KeyboardReaderUnitConfiguration, ReaderUnitConfiguration)
CONFIGURATION_EXPORTS(STidSTRReaderUnitConfiguration, ISO7816ReaderUnitConfiguration)
#define FIELD(T, ret, Name, field) \
  API(reader, ret, T##_get##Name, (void* p), { return obj<T>(p).field; }) \
  API(reader, void, T##_set##Name, (void* p, ret v), { obj<T>(p).field = v; })
#define STRING_FIELD(T, Name, field) \
  API(reader, char*, T##_get##Name, (void* p), { return returnString(obj<T>(p).field); }) \
  API(reader, void, T##_set##Name, (void* p, const char* v), { obj<T>(p).field = str(v); })
STRING_FIELD(KeyboardReaderUnitConfiguration, Prefix, prefix)
STRING_FIELD(KeyboardReaderUnitConfiguration, Suffix, suffix)
STRING_FIELD(KeyboardReaderUnitConfiguration, KeyboardLayout, layout)
FIELD(KeyboardReaderUnitConfiguration, unsigned, IsDecimalNumber, decimal)
FIELD(STidSTRReaderUnitConfiguration, unsigned char, RS485Address, address)
FIELD(STidSTRReaderUnitConfiguration, int, CommunicationType, communicationType)
FIELD(STidSTRReaderUnitConfiguration, int, CommunicationMode, communicationMode)
FIELD(STidSTRReaderUnitConfiguration, unsigned, PN532Direct, pn532Direct)
API(reader, void*, STidSTRReaderUnitConfiguration_getHMACKey, (void* p), { return hold(obj<STidSTRReaderUnitConfiguration>(p).hmacKey); })
API(reader, void*, STidSTRReaderUnitConfiguration_getAESKey, (void* p), { return hold(obj<STidSTRReaderUnitConfiguration>(p).aesKey); })
API(reader, void, STidSTRReaderUnitConfiguration_setHMACKey, (void* p, void* k), {
  if (!k) throw std::invalid_argument("no HMAC key");
  obj<STidSTRReaderUnitConfiguration>(p).hmacKey = sp<HMAC1Key>(k);
})
API(reader, void, STidSTRReaderUnitConfiguration_setAESKey, (void* p, void* k), {
  if (!k) throw std::invalid_argument("no AES key");
  obj<STidSTRReaderUnitConfiguration>(p).aesKey = sp<AES128Key>(k);
})

// Reader units and providers.
static void* chipList(ReaderUnit& u) { return new std::vector<std::shared_ptr<Chip>>(u.getChipList()); }
#define UNIT_EXPORTS(Family) \
  UPCAST(reader, Family##ReaderUnit, ReaderUnit) DELETE_SHARED(reader, Family##ReaderUnit) \
  API(reader, void*, new_##Family##ReaderUnit, (), { return hold(SerialReaderUnit::make<Family##ReaderUnit>()); }) \
  API(reader, char*, Family##ReaderUnit_getName, (void* p), { return returnString(obj<Family##ReaderUnit>(p).getName()); }) \
  API(reader, char*, Family##ReaderUnit_getConnectedName, (void* p), { return returnString(obj<Family##ReaderUnit>(p).getConnectedName()); }) \
  API(reader, void, Family##ReaderUnit_setCardType, (void* p, const char* t), { obj<Family##ReaderUnit>(p).setCardType(str(t)); }) \
  API(reader, unsigned, Family##ReaderUnit_waitInsertion, (void* p, unsigned w), { return obj<Family##ReaderUnit>(p).waitInsertion(w); }) \
  API(reader, unsigned, Family##ReaderUnit_waitRemoval, (void* p, unsigned w), { return obj<Family##ReaderUnit>(p).waitRemoval(w); }) \
  API(reader, void*, Family##ReaderUnit_createChip, (void* p, const char* t), { return view(obj<Family##ReaderUnit>(p).createChip(str(t))); }) \
  API(reader, void*, Family##ReaderUnit_getSingleChip, (void* p), { return view(obj<Family##ReaderUnit>(p).getSingleChip()); }) \
  API(reader, void*, Family##ReaderUnit_getChipList, (void* p), { return chipList(obj<Family##ReaderUnit>(p)); }) \
  API(reader, unsigned, Family##ReaderUnit_connect, (void* p), { return obj<Family##ReaderUnit>(p).connect(); }) \
  API(reader, void, Family##ReaderUnit_disconnect, (void* p), { obj<Family##ReaderUnit>(p).disconnect(); }) \
  API(reader, unsigned, Family##ReaderUnit_isConnected, (void* p), { return obj<Family##ReaderUnit>(p).isConnected(); }) \
  API(reader, unsigned, Family##ReaderUnit_connectToReader, (void* p), { return obj<Family##ReaderUnit>(p).connectToReader(); }) \
  API(reader, void, Family##ReaderUnit_disconnectFromReader, (void* p), { obj<Family##ReaderUnit>(p).disconnectFromReader(); }) \
  API(reader, void*, Family##ReaderUnit_getPingCommand, (void* p), { return newBytes(obj<Family##ReaderUnit>(p).getPingCommand()); }) \
  API(reader, char*, Family##ReaderUnit_getReaderSerialNumber, (void* p), { return returnString(obj<Family##ReaderUnit>(p).getReaderSerialNumber()); }) \
  API(reader, void, Family##ReaderUnit_serialize, (void* p, void* parent), { obj<Family##ReaderUnit>(p).serialize(node(parent)); }) \
  API(reader, void, Family##ReaderUnit_unSerialize, (void* p, void* n), { obj<Family##ReaderUnit>(p).unSerialize(node(n)); }) \
  API(reader, void*, Family##ReaderUnit_getDefault##Family##ReaderCardAdapter, (void* p), { return hold(as<Family##ReaderCardAdapter>(obj<Family##ReaderUnit>(p).getDefaultReaderCardAdapter())); }) \
  API(reader, void*, Family##ReaderUnit_get##Family##Configuration, (void* p), { return hold(std::dynamic_pointer_cast<Family##ReaderUnitConfiguration>(obj<Family##ReaderUnit>(p).configuration)); }) \
  API(reader, void*, Family##ReaderUnit_get##Family##ReaderProvider, (void* p), { return hold(obj<Family##ReaderUnit>(p).getProvider()); })
UNIT_EXPORTS(Elatec)
UNIT_EXPORTS(Gunnebo)
UNIT_EXPORTS(Deister)
API(reader, void*, ElatecReaderUnit_getChipInAir, (void* p), { return view(obj<ElatecReaderUnit>(p).getChipInAir()); })
API(reader, void*, DeisterReaderUnit_getChipInAir, (void* p), { return view(obj<DeisterReaderUnit>(p).getChipInAir()); })
API(reader, void, GunneboReaderUnit_setConfiguration, (void* p, void* c), { obj<GunneboReaderUnit>(p).setConfiguration(sp<ReaderUnitConfiguration>(c)); })

#define PROVIDER_EXPORTS(Family) \
  UPCAST(reader, Family##ReaderProvider, ReaderProvider) DELETE_SHARED(reader, Family##ReaderProvider) \
  API(reader, void*, Family##ReaderProvider_getSingletonInstance, (), { return hold(Family##ReaderProvider::instance()); }) \
  API(reader, void, Family##ReaderProvider_release, (void* p), { obj<Family##ReaderProvider>(p).release(); }) \
  API(reader, char*, Family##ReaderProvider_getRPType, (void* p), { return returnString(obj<Family##ReaderProvider>(p).getRPType()); }) \
  API(reader, char*, Family##ReaderProvider_getRPName, (void* p), { return returnString(obj<Family##ReaderProvider>(p).getRPName()); }) \
  API(reader, unsigned, Family##ReaderProvider_refreshReaderList, (void* p), { return obj<Family##ReaderProvider>(p).refreshReaderList(); }) \
  API(reader, void*, Family##ReaderProvider_getReaderList, (void* p), { return &obj<Family##ReaderProvider>(p).getReaderList(); }) \
  API(reader, void*, Family##ReaderProvider_createReaderUnit, (void* p), { return view(obj<Family##ReaderProvider>(p).createReaderUnit()); })
PROVIDER_EXPORTS(Elatec)
PROVIDER_EXPORTS(Gunnebo)
UPCAST(reader, DeisterReaderProvider, ReaderProvider) DELETE_SHARED(reader, DeisterReaderProvider)

// Keyboard structures.
DELETE_PLAIN(reader, KeyboardEntry, KeyboardEntry) NEW_PLAIN(reader, KeyboardEntry, new_KeyboardEntry)
#define MEMBER(S, T, m) \
  API(reader, T, S##_##m##_get, (void* p), { return ref<S>(p).m; }) \
  API(reader, void, S##_##m##_set, (void* p, T v), { ref<S>(p).m = v; })
#define STRING_MEMBER(S, m) \
  API(reader, char*, S##_##m##_get, (void* p), { return returnString(ref<S>(p).m); }) \
  API(reader, void, S##_##m##_set, (void* p, const char* v), { ref<S>(p).m = str(v); })
#define STRUCT(S) DELETE_PLAIN(reader, S, S) NEW_PLAIN(reader, S, new_##S)
STRING_MEMBER(KeyboardEntry, name)
STRUCT(KeyboardSharedStruct)
API(reader, void*, KeyboardSharedStruct_devices_get, (void* p), { return &ref<KeyboardSharedStruct>(p).devices; })
API(reader, void, KeyboardSharedStruct_devices_set, (void* p, void* e), { ref<KeyboardSharedStruct>(p).devices = ref<KeyboardEntry>(e); })
MEMBER(KeyboardSharedStruct, char, enteredKeyChar)
STRING_MEMBER(KeyboardSharedStruct, selectedDeviceName)
STRING_MEMBER(KeyboardSharedStruct, keyboardLayout)

// OSDP and biometric structures.
STRUCT(s_lstat_report) MEMBER(s_lstat_report, unsigned char, tamperStatus) MEMBER(s_lstat_report, unsigned char, powerStatus)
STRUCT(s_pdcap_report) MEMBER(s_pdcap_report, unsigned char, functionCode) MEMBER(s_pdcap_report, unsigned char, compliance)
MEMBER(s_pdcap_report, unsigned char, numberOf)
STRUCT(s_pdid_report) MEMBER(s_pdid_report, unsigned char, vendorCode1) MEMBER(s_pdid_report, unsigned char, vendorCode2)
MEMBER(s_pdid_report, unsigned char, vendorCode3) MEMBER(s_pdid_report, unsigned char, modelNumber) MEMBER(s_pdid_report, unsigned char, version)
MEMBER(s_pdid_report, unsigned, serialNumber) MEMBER(s_pdid_report, unsigned char, firmwareMajor)
MEMBER(s_pdid_report, unsigned char, firmwareMinor) MEMBER(s_pdid_report, unsigned char, firmwareBuild)
STRUCT(s_pivdata) MEMBER(s_pivdata, unsigned char, objectId1) MEMBER(s_pivdata, unsigned char, objectId2)
MEMBER(s_pivdata, unsigned char, objectId3) MEMBER(s_pivdata, unsigned char, elementId) MEMBER(s_pivdata, unsigned char, dataOffset)
STRUCT(s_buz_cmd) MEMBER(s_buz_cmd, unsigned char, reader) MEMBER(s_buz_cmd, unsigned char, toneCode)
MEMBER(s_buz_cmd, unsigned char, onTime) MEMBER(s_buz_cmd, unsigned char, offTime) MEMBER(s_buz_cmd, unsigned char, count)
STRUCT(s_text_cmd) MEMBER(s_text_cmd, unsigned char, reader) MEMBER(s_text_cmd, unsigned char, controlCode)
MEMBER(s_text_cmd, unsigned char, tempTime) MEMBER(s_text_cmd, unsigned char, offsetRow) MEMBER(s_text_cmd, unsigned char, offsetCol)
MEMBER(s_text_cmd, unsigned char, length)
API(reader, void*, s_text_cmd_data_get, (void* p), { return ref<s_text_cmd>(p).data; })
API(reader, void, s_text_cmd_data_set, (void* p, void* d), { ref<s_text_cmd>(p).data = static_cast<unsigned char*>(d); })
STRUCT(s_biomatchr) MEMBER(s_biomatchr, unsigned char, readerNumber) MEMBER(s_biomatchr, int, status) MEMBER(s_biomatchr, unsigned char, score)
STRUCT(s_bioreadr) MEMBER(s_bioreadr, unsigned char, readerNumber) MEMBER(s_bioreadr, int, status) MEMBER(s_bioreadr, int, bioType)
MEMBER(s_bioreadr, unsigned char, bioQuality) MEMBER(s_bioreadr, unsigned char, bioLength)
API(reader, void*, s_bioreadr_bioTemplate_get, (void* p), { return ref<s_bioreadr>(p).bioTemplate; })
API(reader, void, s_bioreadr_bioTemplate_set, (void* p, void* d), { ref<s_bioreadr>(p).bioTemplate = static_cast<unsigned char*>(d); })
