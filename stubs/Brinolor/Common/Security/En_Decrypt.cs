// Stand-in for the maker's Brinolor.Common.Security.En_Decrypt: the reversible DES text encryption of the stored passwords.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Brinolor.Common.Security
{
    /// <summary>DES in CBC mode, key and IV the ASCII bytes of "Demolish", PKCS7 padding, UTF-8 text, Base64 cipher text.</summary>
    public static class En_Decrypt
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("Demolish");

        public static string EncryptByDES(string text)
        {
            using (DES des = DES.Create())
            using (ICryptoTransform enc = des.CreateEncryptor(Key, Key))
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string DecryptByDES(string cipherText)
        {
            using (DES des = DES.Create())
            using (ICryptoTransform dec = des.CreateDecryptor(Key, Key))
            {
                byte[] cipher = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
