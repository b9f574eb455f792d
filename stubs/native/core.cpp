// Stand-in of the native library: the reader and chip model (core.hpp): stand-in cards and their
// types, chips, commands, card services, adapters, transports and readers.
#include <chrono>
#include <cstdlib>
#include <thread>
#include "bits.hpp"
#include "cipher.hpp"
#include "core.hpp"

// ---- the stand-in card ----
std::map<std::string, CardType>& cardTypes() { static std::map<std::string, CardType> types; return types; }

const CardType& cardType(const std::string& name) {
  auto it = cardTypes().find(name);
  if (it == cardTypes().end()) throw std::invalid_argument("unknown card type " + name);
  return it->second;
}

std::shared_ptr<StandInCard> newStandInCard(const std::string& type) {
  auto& t = cardType(type);
  auto card = std::make_shared<StandInCard>();
  card->type = type;
  card->uid = randomBytes(t.uidLength);
  if (t.init) t.init(*card);
  return card;
}

std::shared_ptr<Chip> newChip(const std::string& type) {
  auto& t = cardType(type);
  auto chip = t.chip ? t.chip() : std::make_shared<Chip>();
  chip->cardType = type;
  return chip;
}

ByteVector& StandInCard::at(const std::string& address) {
  auto it = memory.find(address);
  if (it == memory.end()) throw std::invalid_argument("nothing at " + address + " on the " + type + " card");
  return it->second;
}

// The ATR of a contactless card as a PC/SC reader builds it (PC/SC part 3), with the type's name
// as its historical bytes.
ByteVector StandInCard::atr() const {
  ByteVector hist(type.begin(), type.end());
  if (hist.size() > 15) hist.resize(15);
  ByteVector a{0x3B, (unsigned char)(0x80 | hist.size()), 0x80, 0x01};
  a.insert(a.end(), hist.begin(), hist.end());
  unsigned char tck = 0;
  for (size_t i = 1; i < a.size(); ++i) tck ^= a[i];
  a.push_back(tck);
  return a;
}

ByteVector StandInCard::transmit(const ByteVector& command) {
  if (!present) throw std::runtime_error("no card in the reader");
  auto& t = cardType(type);
  if (!t.transmit) return sw(0x6D00);  // instruction not supported
  return t.transmit(*this, command);
}

ByteVector sw(unsigned short word) { return withSW({}, word); }

// ---- location nodes, chips, commands, services ----
std::shared_ptr<LocationNode> LocationNode::child(const std::string& childName, size_t childLength, size_t childUnit) {
  auto n = std::make_shared<LocationNode>();
  n->name = childName; n->length = childLength; n->unit = childUnit;
  children.push_back(n);
  return n;
}

std::shared_ptr<LocationNode> Chip::getRootLocationNode() {
  auto root = std::make_shared<LocationNode>();
  root->name = getCardType();
  return root;
}

std::map<std::string, std::function<std::shared_ptr<CardService>(std::shared_ptr<Chip>)>>& cardServices() {
  static std::map<std::string, std::function<std::shared_ptr<CardService>(std::shared_ptr<Chip>)>> services;
  return services;
}
std::map<std::string, std::function<std::shared_ptr<Commands>()>>& commandsClasses() {
  static std::map<std::string, std::function<std::shared_ptr<Commands>()>> classes;
  return classes;
}

std::shared_ptr<CardService>* Chip::getService(int type) {
  auto held = services.find(type);
  if (held != services.end()) return &held->second;
  auto it = cardServices().find(std::to_string(type) + ":" + getCardType());
  if (it == cardServices().end()) return nullptr;
  return &(services[type] = it->second(shared_from_this()));
}

StandInCard& Chip::standInCard() {
  if (!card) throw std::runtime_error("the " + getCardType() + " chip has no card");
  return *card;
}

std::shared_ptr<Commands> findCommands(const std::vector<std::string>& families, const std::string& cardType) {
  for (auto& f : families) {
    auto it = commandsClasses().find(f + ":" + cardType);
    if (it != commandsClasses().end()) return it->second();
  }
  return nullptr;
}

StandInCard& Commands::card() {
  if (auto c = chip.lock()) if (c->card) return *c->card;
  if (adapter && adapter->transport) if (auto r = adapter->transport->reader.lock()) return r->presentCard();
  throw std::runtime_error("no card for these commands");
}

Chip& CardService::lockChip() {
  auto c = chip.lock();
  if (!c) throw std::runtime_error("the card service's chip is gone");
  return *c;
}

// ---- result checkers, transports, adapters ----
void ISO7816ResultChecker::CheckResult(const unsigned char* data, size_t length) {
  if (length < 2) throw std::runtime_error("the answer has no status word");
  unsigned short word = data[length - 2] << 8 | data[length - 1];
  // A DESFire native command wrapped in an APDU answers 91 status: 00, and AF (more frames), pass.
  if (word == 0x9000 || word == 0x9100 || word == 0x91AF || data[length - 2] == 0x61) return;
  if (data[length - 2] == 0x91) throw std::runtime_error("DESFire error " + desfireStatusText(data[length - 1]));
  static const std::map<unsigned short, const char*> meanings = {
      {0x6281, "part of the data may be corrupted"}, {0x6282, "end of file reached before reading all bytes"},
      {0x6700, "wrong length"}, {0x6982, "security status not satisfied"}, {0x6983, "authentication method blocked"},
      {0x6985, "conditions of use not satisfied"}, {0x6986, "command not allowed"}, {0x6A80, "incorrect data"},
      {0x6A81, "function not supported"}, {0x6A82, "file or application not found"}, {0x6A83, "record not found"},
      {0x6A84, "not enough memory space"}, {0x6A86, "incorrect parameters P1-P2"}, {0x6A88, "referenced data not found"},
      {0x6B00, "wrong parameters P1-P2"}, {0x6D00, "instruction not supported"}, {0x6E00, "class not supported"},
      {0x6300, "authentication failed"}, {0x6400, "execution error"}};
  auto it = meanings.find(word);
  char hex[8];
  snprintf(hex, sizeof hex, "%04X", word);
  throw std::runtime_error(std::string("status word ") + hex + ": " + (it != meanings.end() ? it->second : "unknown error"));
}

std::string DataTransport::getName() { auto r = reader.lock(); return r ? r->getName() : ""; }

void DataTransport::send(const ByteVector& data) {
  auto r = reader.lock();
  if (!r) throw std::runtime_error("the data transport has no reader");
  lastCommand = data;
  answers.push_back(r->presentCard().transmit(data));
}

ByteVector DataTransport::receive(long) {
  if (answers.empty()) throw std::runtime_error("no answer to receive");
  lastResult = answers.front();
  answers.erase(answers.begin());
  return lastResult;
}

ByteVector ReaderCardAdapter::sendCommand(const ByteVector& command, long timeout) {
  if (!transport) throw std::runtime_error("the reader card adapter has no data transport");
  ByteVector answer = adaptAnswer(transport->sendCommand(adaptCommand(command), timeout));
  if (checker && !(answer.empty() && checker->AllowEmptyResult())) checker->CheckResult(answer.data(), answer.size());
  return answer;
}

// ---- readers ----
ReaderUnit::ReaderUnit(const std::string& n) : name(n) {
  serial = toHex(randomBytes(4));
}

void ReaderUnit::setCardType(const std::string& type) {
  if (!type.empty()) cardType(type);
  if (card && card->type != type) { disconnect(); card.reset(); }
  cardTypeSetting = type;
}

StandInCard& ReaderUnit::presentCard() {
  if (!card || !card->present) throw std::runtime_error("no card in the reader " + getName());
  return *card;
}

bool ReaderUnit::waitInsertion(unsigned maxwait) {
  std::string type = cardTypeSetting;
  if (type.empty() && getenv("STANDIN_CARD_TYPE")) type = getenv("STANDIN_CARD_TYPE");
  if (type.empty()) {
    std::this_thread::sleep_for(std::chrono::milliseconds(maxwait));
    return false;
  }
  if (!card || card->type != type) card = newStandInCard(type);
  card->present = true;
  return true;
}

bool ReaderUnit::waitRemoval(unsigned maxwait) {
  bool was = card && card->present;
  if (was) { disconnect(); card->present = false; }
  else std::this_thread::sleep_for(std::chrono::milliseconds(maxwait));
  return was;
}

std::shared_ptr<Chip> ReaderUnit::createChip(const std::string& type) {
  auto c = newChip(type);
  c->reader = weak_from_this();
  c->commands = createCommands(type);
  if (c->commands) c->commands->chip = c;
  return c;
}

std::shared_ptr<Chip> ReaderUnit::createChip(const std::string& type, const ByteVector& identifier) {
  auto c = createChip(type);
  c->identifier = identifier;
  return c;
}

bool ReaderUnit::connect() {
  auto& c = presentCard();
  if (!readerConnected) connectToReader();
  if (!chip || chip->card.get() != &c) {
    chip = createChip(c.type, c.uid);
    chip->card = card;
  }
  return true;
}

void ReaderUnit::disconnect() {
  if (card) card->authenticated.clear(), card->session.clear();
  chip.reset();
}

std::shared_ptr<Chip> ReaderUnit::getSingleChip() {
  if (chip) return chip;
  auto& c = presentCard();
  auto ch = createChip(c.type, c.uid);
  ch->card = card;
  return ch;
}

std::vector<std::shared_ptr<Chip>> ReaderUnit::getChipList() {
  std::vector<std::shared_ptr<Chip>> chips;
  if (card && card->present) chips.push_back(getSingleChip());
  return chips;
}

std::shared_ptr<Commands> ReaderUnit::createCommands(const std::string& type) {
  std::vector<std::string> families;
  std::string names = classNames() + " ";
  for (size_t i = 0, j; (j = names.find(' ', i)) != std::string::npos; i = j + 1) {
    std::string n = names.substr(i, j - i);
    families.push_back(n.substr(0, n.size() - std::string("ReaderUnit").size()));
  }
  auto commands = findCommands(families, type);
  if (commands) commands->adapter = getDefaultReaderCardAdapter();
  return commands;
}

std::shared_ptr<ReaderCardAdapter> ReaderUnit::createAdapter() { return std::make_shared<ReaderCardAdapter>(); }

std::shared_ptr<ReaderCardAdapter> ReaderUnit::getDefaultReaderCardAdapter() {
  if (!defaultAdapter) {
    defaultAdapter = createAdapter();
    defaultAdapter->transport = getDataTransport();
    if (!defaultAdapter->checker) defaultAdapter->checker = createDefaultResultChecker();
  }
  return defaultAdapter;
}

std::shared_ptr<DataTransport> ReaderUnit::getDataTransport() {
  if (!transport) transport = std::make_shared<DataTransport>();
  transport->reader = weak_from_this();
  return transport;
}

// The number of a chip: its identifier.
ByteVector ReaderUnit::getNumber(std::shared_ptr<Chip> c) { return c ? c->identifier : ByteVector(); }

void ReaderUnit::serialize(xmlNodePtr parent) {
  xmlNodePtr node = addChild(parent, getDefaultXmlNodeName());
  addChild(node, "Name", name);
  addChild(node, "CardType", cardTypeSetting);
  if (configuration) configuration->serialize(node);
}

void ReaderUnit::unSerialize(xmlNodePtr node) {
  name = childText(node, "Name");
  setCardType(childText(node, "CardType"));
  if (configuration) if (xmlNodePtr c = findNode(node, configuration->getDefaultXmlNodeName())) configuration->unSerialize(c);
}
