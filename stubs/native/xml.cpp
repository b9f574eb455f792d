// Stand-in of the native library: XmlSerializable through libxml2.
#include <fstream>
#include <sstream>
#include <libxml/parser.h>
#include "xml.hpp"

std::string XmlSerializable::serialize() {
  xmlDocPtr doc = xmlNewDoc(BAD_CAST "1.0");
  xmlNodePtr holder = xmlNewNode(nullptr, BAD_CAST "holder");
  xmlDocSetRootElement(doc, holder);
  serialize(holder);
  xmlNodePtr node = xmlFirstElementChild(holder);
  xmlUnlinkNode(node);
  xmlDocSetRootElement(doc, node);
  xmlFreeNode(holder);
  xmlChar* out = nullptr;
  int size = 0;
  xmlDocDumpFormatMemory(doc, &out, &size, 1);
  std::string s((const char*)out, size);
  xmlFree(out);
  xmlFreeDoc(doc);
  return s;
}

void XmlSerializable::unSerialize(const std::string& xmlstring, const std::string& rootNode) {
  std::unique_ptr<xmlDoc, void (*)(xmlDocPtr)> doc(xmlReadMemory(xmlstring.data(), xmlstring.size(), nullptr, nullptr, XML_PARSE_NONET | XML_PARSE_NOBLANKS), xmlFreeDoc);
  if (!doc) throw std::invalid_argument("malformed XML");
  xmlNodePtr root = xmlDocGetRootElement(doc.get());
  if (!rootNode.empty()) root = findNode(root, rootNode);
  xmlNodePtr node = root ? findNode(root, getDefaultXmlNodeName()) : nullptr;
  if (!node) throw std::invalid_argument("no " + getDefaultXmlNodeName() + " node in the XML");
  unSerialize(node);
}

xmlNodePtr addChild(xmlNodePtr parent, const std::string& name, const std::string& value) {
  return xmlNewTextChild(parent, nullptr, BAD_CAST name.c_str(), value.empty() ? nullptr : BAD_CAST value.c_str());
}

xmlNodePtr findNode(xmlNodePtr node, const std::string& name) {
  if (!node || node->type != XML_ELEMENT_NODE) return nullptr;
  if (name == (const char*)node->name) return node;
  for (xmlNodePtr c = node->children; c; c = c->next)
    if (xmlNodePtr found = findNode(c, name)) return found;
  return nullptr;
}

xmlNodePtr child(xmlNodePtr node, const std::string& name) {
  for (xmlNodePtr c = node ? node->children : nullptr; c; c = c->next)
    if (c->type == XML_ELEMENT_NODE && name == (const char*)c->name) return c;
  throw std::invalid_argument("missing XML node " + name);
}

std::string childText(xmlNodePtr node, const std::string& name) {
  xmlChar* text = xmlNodeGetContent(child(node, name));
  std::string s = text ? (const char*)text : "";
  xmlFree(text);
  return s;
}

unsigned long long childNumber(xmlNodePtr node, const std::string& name) {
  std::string s = childText(node, name);
  if (s.empty() || s.find_first_not_of("0123456789") != std::string::npos) throw std::invalid_argument("not a number in XML node " + name);
  return std::stoull(s);
}

DELETE_SHARED(core, XmlSerializable)
API(core, char*, XmlSerializable_serialize, (void* p), { return returnString(obj<XmlSerializable>(p).serialize()); })
API(core, void, XmlSerializable_unSerialize, (void* p, const char* xml, const char* rootNode), { obj<XmlSerializable>(p).unSerialize(str(xml), str(rootNode)); })
API(core, char*, XmlSerializable_getDefaultXmlNodeName, (void* p), { return returnString(obj<XmlSerializable>(p).getDefaultXmlNodeName()); })
API(core, void, XmlSerializable_serializeToFile, (void* p, const char* fileName), {
  std::ofstream f(str(fileName));
  if (!(f << obj<XmlSerializable>(p).serialize())) throw std::runtime_error("cannot write " + str(fileName));
})
API(core, void, XmlSerializable_unSerializeFromFile, (void* p, const char* fileName), {
  std::ifstream f(str(fileName));
  std::stringstream s;
  if (!(s << f.rdbuf())) throw std::runtime_error("cannot read " + str(fileName));
  obj<XmlSerializable>(p).unSerialize(s.str(), "");
})
