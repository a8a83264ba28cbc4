/*
 * Provides AES (Rijndael, CBC) encryption with either fixed in-class keys and vectors or
 * caller-supplied ones, plus a password hash built on PBKDF2. HashPassword derives a 32-byte key
 * from the password and uses it to encrypt the second vector under the first vector with zero
 * padding. It then encrypts that result again through EncryptData, with the first key as key and
 * the second key as IV. The string methods go through AesCipher, which holds its own key and IV
 * fields, pads with PKCS7, and carries text as UTF-16 bytes in Base64. Encryption's defaults pair
 * the first key with the first vector and the second key with the second vector.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Data;

namespace SelmeVia.Kernal.Crypto
{
    [ComVisible(false)]
    internal class CryptoHelper
    {
        /// <summary>
        /// One fixed salt serves every DeriveKey call, so the same password and iteration count
        /// always yield the same key.
        /// </summary>
        private static readonly byte[] PasswordSalt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

        /// <summary>
        /// Rfc2898DeriveBytes is PBKDF2 (HMAC-SHA1 with this constructor), run for the given
        /// iteration count; taking 32 bytes gives a 256-bit AES key.
        /// </summary>
        internal static byte[] DeriveKey(string password, int iterations)
        {
            Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(password, PasswordSalt, iterations);
            return deriveBytes.GetBytes(32);
        }
        internal static byte[] EncryptWithKey(byte[] key, byte[] iv, byte[] data)
        {
            RijndaelManaged cipher = new RijndaelManaged();
            // Zero padding fills the last block with zeros and adds nothing when the length is
            // already a multiple of 16: 20 input bytes come out as 32, and 16 as 16. Trailing
            // zeros in the plaintext cannot be told apart from padding.
            cipher.Padding = PaddingMode.Zeros;
            cipher.Mode = CipherMode.CBC;
            using (ICryptoTransform transform = cipher.CreateEncryptor(key, iv))
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }
        /// <summary>
        /// Same transform as EncryptWithKey, with the arguments taken in data, key, IV order.
        /// </summary>
        internal static byte[] EncryptData(byte[] data, byte[] key, byte[] iv)
        {
            RijndaelManaged cipher = new RijndaelManaged();
            cipher.Padding = PaddingMode.Zeros;
            cipher.Mode = CipherMode.CBC;
            using (ICryptoTransform transform = cipher.CreateEncryptor(key, iv))
            {
                return transform.TransformFinalBlock(data, 0, data.Length);
            }
        }

        public class Encryption
        {
            
            private static byte[] firstVector = Encoding.ASCII.GetBytes("IV_PLACEHOLDER_1");
       
            private static byte[] secondVector = Encoding.ASCII.GetBytes("IV_PLACEHOLDER_2");
       
            private static byte[] firstKey = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_0000000000000001");
        
            private static byte[] secondKey = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_0000000000000002");
        
            /// <summary>
            /// Each getter returns the field's array itself, not a copy, so changing the returned
            /// bytes changes them for every later call.
            /// </summary>
            public static byte[] GetFirstVector()
            {
                return firstVector;
            }
            public static byte[] GetSecondVector()
            {
                return secondVector;
            }
            public static byte[] GetFirstKey()
            {
                return firstKey;
            }
            public static byte[] GetSecondKey()
            {
                return secondKey;
            }
            /// <summary>
            /// Deterministic: the salt, keys and vectors are all fixed, so one password and
            /// iteration count always give the same bytes.
            /// </summary>
            public static byte[] HashPassword(string password, int iterations)
            {
                byte[] derivedKey = DeriveKey(password, iterations);
                byte[] firstPass = EncryptWithKey(derivedKey, GetFirstVector(), GetSecondVector());
                byte[] result = EncryptData(firstPass, GetFirstKey(), GetSecondKey());
                return result;
            }
            public static string Encrypt(string text, byte[] key, byte[] iv)
            {
                // The 256 only sets the algorithm's KeySize; encryption itself uses the key and iv
                // passed here.
                AesCipher cipher = new AesCipher(256, key, iv);
                return cipher.EncryptString(text);
            }
            public static string Decrypt(string text, byte[] key, byte[] iv)
            {
                AesCipher cipher = new AesCipher(256, key, iv);
                return cipher.DecryptString(text);
            }
            public static string EncryptDefault(string text, bool useFirstKey)
            {
                if (useFirstKey)
                    return Encrypt(text, GetFirstKey(), GetFirstVector());
                return Encrypt(text, GetSecondKey(), GetSecondVector());
            }
            public static string DecryptDefault(string text, bool useFirstKey)
            {
                if (useFirstKey)
                    return Decrypt(text, GetFirstKey(), GetFirstVector());
                return Decrypt(text, GetSecondKey(), GetSecondVector());
            }

        }

        public class AesCipher
        {
            /// <summary>
            /// key and iv are what EncryptBytes and DecryptBytes pass to the transforms; algorithm
            /// contributes only its mode and padding.
            /// </summary>
            private RijndaelManaged algorithm;
            private byte[] key;
            private byte[] iv;

            /// <summary>
            /// Copies the algorithm's freshly generated random key and IV into the fields.
            /// </summary>
            public AesCipher(int keySize)
            {
                algorithm = CreateAlgorithm(keySize);
            }
            /// <summary>
            /// Stores the given key and IV in the fields; the algorithm object's own Key and IV
            /// stay as generated.
            /// </summary>
            public AesCipher(int keySize, byte[] key, byte[] iv)
            {
                algorithm = CreateAlgorithm(keySize, key, iv);
            }
            public byte[] GetKey()
            {
                return key;
            }
            public void SetKey(byte[] value)
            {
                key = value;
            }
            public byte[] EncryptBytes(byte[] data)
            {
                byte[] currentKey = GetKey();
                byte[] currentIv = iv;

                using (ICryptoTransform ic = algorithm.CreateEncryptor(currentKey, currentIv))
                {
                    return ic.TransformFinalBlock(data, 0, data.Length);
                }
            }
            public byte[] DecryptBytes(byte[] data)
            {
                byte[] currentKey = GetKey();
                byte[] currentIv = iv;

                using (ICryptoTransform ic = algorithm.CreateDecryptor(currentKey, currentIv))
                {
                    return ic.TransformFinalBlock(data, 0, data.Length);
                }
            }
            /// <summary>
            /// Text becomes UTF-16LE bytes: "abc" is 6 bytes, PKCS7 pads it to one 16-byte block,
            /// and Base64 turns that into 24 characters.
            /// </summary>
            public string EncryptString(string text)
            {
                byte[] plain = System.Text.Encoding.Unicode.GetBytes(text);
                byte[] encrypted = EncryptBytes(plain);
                return Convert.ToBase64String(encrypted);
            }
            /// <summary>
            /// Inverse of EncryptString. Input that is not Base64 throws FormatException, and a
            /// wrong key or IV usually fails the padding check with CryptographicException.
            /// </summary>
            public string DecryptString(string text)
            {
                byte[] encrypted = Convert.FromBase64String(text);
                byte[] plain = DecryptBytes(encrypted);
                return System.Text.Encoding.Unicode.GetString(plain);
            }
            /// <summary>
            /// Returns the algorithm object's Key, which after the three-argument constructor is
            /// its generated key rather than the key field.
            /// </summary>
            public byte[] GetAlgorithmKey()
            {
                return algorithm.Key;
            }
            public byte[] GetAlgorithmIV()
            {
                return algorithm.IV;
            }
            private RijndaelManaged CreateAlgorithm(int keySize)
            {
                RijndaelManaged result = new RijndaelManaged();
                result.KeySize = keySize;
                result.Mode = CipherMode.CBC;
                // PKCS7 always adds 1 to 16 bytes, so 16 bytes of input become 32, and the
                // decryptor can strip the padding exactly.
                result.Padding = PaddingMode.PKCS7;

                SetKey(result.Key);
                iv = result.IV;

                return result;
            }
            private RijndaelManaged CreateAlgorithm(int keySize, byte[] newKey, byte[] newIv)
            {
                RijndaelManaged result = new RijndaelManaged();
                result.KeySize = keySize;
                result.Mode = CipherMode.CBC;
                result.Padding = PaddingMode.PKCS7;

                SetKey(newKey);
                iv = newIv;

                return result;
            }
            private RijndaelManaged CreateGeneratedAlgorithm(int keySize)
            {
                RijndaelManaged result = new RijndaelManaged();
                result.KeySize = keySize;
                result.Mode = CipherMode.CBC;
                result.Padding = PaddingMode.PKCS7;

                SetKey(result.Key);
                iv = result.IV;

                return result;
            }
        }
    }
}
