/*
 * Encrypts a string with a key and IV derived from a passphrase, then returns the ciphertext as
 * Base64 with three of its characters swapped for others. The public Encrypt turns the text into
 * bytes, derives the key material and encodes the result, and the private overload runs the
 * Rijndael encryptor over the raw bytes. COM clients reach the methods through MyNorsaToInterface.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Data;


namespace Sage.Pastel.Partner.Shared
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM callers must bind
    /// through MyNorsaToInterface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class NorsaTo : MyNorsaToInterface
    {
        public string Encrypt(string clearText, string passKey)
        {
            // Text is encoded as UTF-16 (Encoding.Unicode), so decryption must decode with the
            // same encoding; a null clearText makes GetBytes throw.
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pwPass = new PasswordDeriveBytes(passKey, System.Text.Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
            // Key and IV come from the same derivation instance, key first and IV second; swapping
            // the two calls changes both values, so earlier output could no longer be decrypted.
            byte[] keyArray = pwPass.GetBytes(32);
            byte[] vectorArray = pwPass.GetBytes(16);
            byte[] encryptedData = Encrypt(clearBytes, keyArray, vectorArray);

            string PayString = Convert.ToBase64String(encryptedData);

            // The three swaps turn the Base64 characters "/", "+" and "=" into "_", "|" and "]",
            // so "ab+c/d==" becomes "ab|c_d]]"; decoding must reverse them before Base64 decoding.
            PayString = PayString.Replace("/", "_");
            PayString = PayString.Replace("+", "|");
            PayString = PayString.Replace("=", "]");

            return HttpUtility.HtmlEncode(PayString);
        }

        private byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Closing the CryptoStream flushes the final padded block into the MemoryStream;
            // calling ToArray before this would return ciphertext without its last block.
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }
    }
}
