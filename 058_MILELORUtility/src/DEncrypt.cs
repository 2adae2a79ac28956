using MILELOR.Utility.Encrypt;

namespace MILELOR.Utility
{
    /// <summary>
    /// DES with this class's own key (the callers name none): the DBPwd of the ini files and the
    /// company fields of POS.xml.
    /// </summary>
    public class DEncrypt
    {
        private const string Key = "DEncrypt";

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

        public static string GetMD5(string str)
        {
            return HashEncode.GetMD5(str);
        }
    }
}
