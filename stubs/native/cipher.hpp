// Stand-in of the native library: the cipher helpers that cards, SAMs and the key server share
// (crypto.cpp, through OpenSSL's libcrypto).
#pragma once
#include "swig.hpp"

ByteVector randomBytes(size_t n);
ByteVector digest(const char* name, const ByteVector& b);
// Whole blocks, no padding: algorithm "AES" (16, 24 or 32-byte keys) or "DES" (8, 16 or 24-byte
// keys: single, two-key and three-key DES), mode "CBC" or "ECB"; an empty IV is all zeros.
ByteVector blockCipher(bool encrypt, const std::string& algorithm, const std::string& mode, const ByteVector& key, const ByteVector& data, const ByteVector& iv = {});
// The CMAC (NIST SP 800-38B) of data, full length.
ByteVector cmac(const std::string& algorithm, const ByteVector& key, const ByteVector& data);
// An OpenSSLSymmetricCipher handle's algorithm ("AES" or "DES"; "" for a null handle), and a new
// handle of a CBC cipher of an algorithm (for the DESFire crypto's cipher).
std::string cipherAlgorithm(void* cipherHandle);
void* newCipherHandle(const std::string& algorithm);
