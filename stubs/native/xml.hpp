// Stand-in of the native library: XmlSerializable, the base of every serializable class, and the
// libxml2 helpers that its derived classes use to write and read their nodes.
#pragma once
#include <libxml/tree.h>
#include "swig.hpp"

class XmlSerializable {
 public:
  virtual ~XmlSerializable() {}
  // Appends the object's own node, named getDefaultXmlNodeName(), to parent.
  virtual void serialize(xmlNodePtr parent) = 0;
  // Reads the object back from its own node.
  virtual void unSerialize(xmlNodePtr node) = 0;
  virtual std::string getDefaultXmlNodeName() = 0;

  std::string serialize();
  // Finds the object's node inside the element named rootNode (the root when empty).
  void unSerialize(const std::string& xmlstring, const std::string& rootNode);
};

// A new child element of parent, with a text value when one is given.
xmlNodePtr addChild(xmlNodePtr parent, const std::string& name, const std::string& value = "");
// The first element named name at node or below it; null when there is none.
xmlNodePtr findNode(xmlNodePtr node, const std::string& name);
// The child element named name; refused when it is missing.
xmlNodePtr child(xmlNodePtr node, const std::string& name);
std::string childText(xmlNodePtr node, const std::string& name);
unsigned long long childNumber(xmlNodePtr node, const std::string& name);
