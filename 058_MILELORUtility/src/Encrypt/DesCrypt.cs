using System;
using System.Security.Cryptography;
using System.Text;

namespace MILELOR.Utility.Encrypt
{
    /// <summary>
    /// DES (CBC, PKCS7) over UTF-8 text, cipher text in Base64. The key's first 8 bytes (zero-filled
    /// when shorter) are both key and IV, so an 8-character key such as sKey.Substring(0, 8) is used whole.
    /// An empty text stays empty.
    /// </summary>
    internal static class DesCrypt
    {
        internal static string Run(TDesMode mode, string text, string key)
        {
            if (text == string.Empty)
                return text;
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            Array.Resize(ref keyBytes, 8);
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider { Key = keyBytes, IV = keyBytes })
            {
                if (mode == TDesMode.dmEncry)
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    using (ICryptoTransform transform = des.CreateEncryptor())
                        return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
                }
                byte[] cipher = Convert.FromBase64String(text);
                using (ICryptoTransform transform = des.CreateDecryptor())
                    return Encoding.UTF8.GetString(transform.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
