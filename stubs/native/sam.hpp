// Stand-in of the native library: the SAM AV2 and AV3 (sam.cpp). A stand-in SAM is a stand-in card
// of type SAMAV2 or SAMAV3 on the shared card model: its key entries, KUC entries, version and
// lock state, and the host session that host authentication opens on it.
#pragma once
#include "core.hpp"

// The plain structs that the wrappers fill and read, field for field.
struct SETAV1 {
  unsigned char dumpsessionkey, allowcrypto, keepIV, keytype[3], rfu[2], hightcommandsecurity, disablekeyentry,
      hostauthenticationafterreset, disablewritekeytopicc, disabledecryption, disableencryption, disableverifymac,
      disablegeneratemac;
};
// The SET of an AV2 key entry, one flag per bit of its two bytes, least significant bit first.
struct SETAV2 {
  unsigned char dumpsessionkey, allowcrypto, keepIV, keytype[3], rfu[2], authkey, disablekeyentry, lockkey,
      disablewritekeytopicc, disabledecryption, disableencryption, disableverifymac, disablegeneratemac;
};
// The extended SET byte, least significant bit first.
struct ExtSETStruct { unsigned char keyclass[3], dumpsessionkey, diversifieduse, rfu[2]; };
struct KeyEntryAV1Information { unsigned char desfireAid[3], desfirekeyno, cekno, cekv, kuc, set[2], vera, verb, verc; };
// What a SAM holds for a key entry besides its keys (13 bytes, in this order).
struct KeyEntryAV2Information { unsigned char desfireAid[3], desfirekeyno, cekno, cekv, kuc, set[2], vera, verb, verc, ExtSET; };
// The programming mask of ChangeKeyEntry, one flag per bit, most significant bit first.
struct KeyEntryUpdateSettings { unsigned char keyVa, keyVb, keyVc, df_aid_keyno, key_no_v_cek, refkeykuc, updateset, keyversionsentseparatly; };
// A KUC entry as the SAM holds it (10 bytes; limit and current value least significant byte first).
struct SAMKUCEntryStruct { unsigned char limit[4], keynockuc, keyvckuc, curval[4]; };
// The programming mask of ChangeKUCEntry: limit, keynockuc, keyvckuc from the most significant bit.
struct KucEntryUpdateSettings { char limit, keynockuc, keyvckuc; std::string rfu; };
// GetVersion's answer (31 bytes: hardware, software, manufacture).
struct SAMVersionInformation { unsigned char vendorid, type, subtype, majorversion, minorversion, storagesize, protocoltype; };
struct SAMManufactureInformation {
  unsigned char uniqueserialnumber[7], productionbatchnumber[5], dayofproduction, monthofproduction, yearofproduction,
      globalcryptosettings, modecompatibility;
};
struct SAMVersion { SAMVersionInformation hardware, software; SAMManufactureInformation manufacture; };

// SAMKeyType: the key type code of the SET (bits 3 to 5 of its first byte).
enum { SAM_KEY_DES = 0, SAM_KEY_3K3DES = 3, SAM_KEY_AES = 4 };

// A key entry: its keys (three of 16 bytes, or two of 24 for 3K3DES), their type, whether they are
// diversified, and the programming mask that ChangeKeyEntry applies.
class SAMBasicKeyEntry {
 public:
  std::vector<ByteVector> keys;
  int keyType = SAM_KEY_DES;
  bool diversify = false;
  unsigned char updateMask = 0xFF;

  SAMBasicKeyEntry() { setKeyType(SAM_KEY_DES); }
  virtual ~SAMBasicKeyEntry() {}
  static std::string typeStr(int type);
  static size_t keyCount(int type);
  static size_t keyLength(int type);
  void setKeyType(int type);  // the keys become zeros of the type's shape
  void setKeysData(const std::vector<ByteVector>& k, int type);
  virtual bool equal(SAMBasicKeyEntry& o) { return keys == o.keys && keyType == o.keyType && diversify == o.diversify; }
  virtual std::string getDefaultXmlNodeName() = 0;
  virtual void serialize(xmlNodePtr parent);
  virtual void unSerialize(xmlNodePtr node);
  virtual void serializeFields(xmlNodePtr node);
  virtual void unSerializeFields(xmlNodePtr node);
};

// An AV2 key entry: the keys and its information. The key type bits of its SET follow keyType.
class AV2SAMKeyEntry : public SAMBasicKeyEntry {
 public:
  KeyEntryAV2Information info{};
  KeyEntryAV2Information information() const;
  bool equal(SAMBasicKeyEntry& o) override;
  std::string getDefaultXmlNodeName() override { return "AV2SAMKeyEntry"; }
  void serializeFields(xmlNodePtr node) override;
  void unSerializeFields(xmlNodePtr node) override;
};

class SAMKucEntry {
 public:
  SAMKUCEntryStruct kuc{};
  unsigned char updateMask = 0xE0;
};
