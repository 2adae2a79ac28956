using System.Text;
using MILELOR.Utility.Encrypt;

namespace MILELOR.Utility
{
    /// <summary>
    /// DES with this class's own key (the callers name none) for the service addresses in the
    /// settings and the mobile server's soft id and password.
    /// </summary>
    public class EncryptUtil
    {
        private const string Key = "EncryptUtil";

        public static string Encrypt(string str)
        {
            return DesCrypt.Run(TDesMode.dmEncry, str, Key);
        }

        /// <summary>
        /// Throws when the text is not what Encrypt gave.
        /// </summary>
        public static string Decrypt(string str)
        {
            return DesCrypt.Run(TDesMode.dmDecry, str, Key);
        }

        public static string Md5String(string str)
        {
            return HashEncode.GetMD5(str);
        }

        /// <summary>
        /// ROT47 over printable ASCII, other characters kept. It is its own inverse: the callers run
        /// it over a plain value to store it (the ip) and over a stored password to get it back.
        /// </summary>
        public static string EncPassword(string pwd)
        {
            StringBuilder sb = new StringBuilder(pwd.Length);
            foreach (char c in pwd)
                sb.Append(c >= '!' && c <= '~' ? (char)('!' + (c - '!' + 47) % 94) : c);
            return sb.ToString();
        }
    }
}
