using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace HDMShare
{
    /// <summary>
    /// Rijndael (AES-CBC) with a key derived from a pass phrase and salt. The key and IV strings are
    /// taken exactly as the callers pass them; an IV string of another length than the 16-byte
    /// block is cut or padded with zeros to 16 bytes.
    /// </summary>
    public static class RijndaelSimple
    {
        static ICryptoTransform Create(bool inEncrypt, string passPhrase, string saltValue, string hashAlgorithm,
                                       int passwordIterations, string initVector, int keySize)
        {
            byte[] ivBytes = Encoding.ASCII.GetBytes(initVector ?? string.Empty);
            Array.Resize(ref ivBytes, 16);
            var password = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue ?? string.Empty), hashAlgorithm, passwordIterations);
            byte[] keyBytes = password.GetBytes(keySize / 8);
            var symmetricKey = new RijndaelManaged { Mode = CipherMode.CBC };
            return inEncrypt ? symmetricKey.CreateEncryptor(keyBytes, ivBytes) : symmetricKey.CreateDecryptor(keyBytes, ivBytes);
        }

        public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm,
                                     int passwordIterations, string initVector, int keySize)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText ?? string.Empty);
            using (var memoryStream = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(memoryStream, Create(true, passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize), CryptoStreamMode.Write))
                {
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                    cryptoStream.FlushFinalBlock();
                }
                return Convert.ToBase64String(memoryStream.ToArray());
            }
        }

        /// <summary>Gives an empty string for text that is empty or was not encrypted with these values.</summary>
        public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm,
                                     int passwordIterations, string initVector, int keySize)
        {
            try
            {
                byte[] cipherTextBytes = Convert.FromBase64String(cipherText ?? string.Empty);
                if (cipherTextBytes.Length == 0)
                    return string.Empty;
                using (var cryptoStream = new CryptoStream(new MemoryStream(cipherTextBytes), Create(false, passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize), CryptoStreamMode.Read))
                using (var reader = new StreamReader(cryptoStream, Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Reversible encryption of short strings under a key string (AES, key SHA-256(key), random IV
    /// in front), Base64-encoded.
    /// </summary>
    public static class Encryption
    {
        public static string EncryptString(string inText, string inKey)
        {
            return Convert.ToBase64String(SharedFunctions.AesEncrypt(Encoding.UTF8.GetBytes(inText ?? string.Empty), SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(inKey))));
        }

        public static string DecryptString(string inText, string inKey)
        {
            byte[] plain = SharedFunctions.AesDecrypt(Convert.FromBase64String(inText), SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(inKey)));
            return plain == null ? string.Empty : Encoding.UTF8.GetString(plain);
        }
    }
}
