using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using MILELOR.Utility.Encrypt;

namespace MILELOR.Utility
{
    /// <summary>
    /// The request and stored-value strings: Request encrypts (DES, Base64), Out decrypts. Senders hash
    /// the Request text with HashEncode.GetMD5; the receivers take "-" for "+" (URL-safe Base64).
    /// </summary>
    public class IOEDString
    {
        /// <summary>
        /// Key of the one-argument Out, which reads parameter 1006 (the company id); FrmLogin saves
        /// that value with this key.
        /// </summary>
        private const string SoftIdKey = "SOFTID_KEY_PLACEHOLDER";

        public static string Request(string str, string key)
        {
            return DesCrypt.Run(TDesMode.dmEncry, str, key);
        }

        /// <summary>
        /// Gives "" when the text does not decrypt with this key; the callers take a blank result as
        /// a tampered value.
        /// </summary>
        public static string Out(string str, string key)
        {
            try
            {
                return DesCrypt.Run(TDesMode.dmDecry, str.Replace('-', '+'), key);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        public static string Out(string str)
        {
            return Out(str, SoftIdKey);
        }

        /// <summary>
        /// GZip of the UTF-8 text, in Base64.
        /// </summary>
        public static string CompressString(string str)
        {
            byte[] data = Encoding.UTF8.GetBytes(str);
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
                    zip.Write(data, 0, data.Length);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string DeCompressString(string str)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(Convert.FromBase64String(str)), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
