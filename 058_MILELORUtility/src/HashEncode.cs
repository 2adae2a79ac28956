using System.Security.Cryptography;
using System.Text;
using MILELOR.Utility.Encrypt;

namespace MILELOR.Utility
{
    /// <summary>
    /// MD5 checks, the session key (sKey) and the DES of the pay password.
    /// </summary>
    public class HashEncode
    {
        /// <summary>
        /// Key of GetKey and DeKey; the callers name none.
        /// </summary>
        private const string Key = "HashEncode";

        /// <summary>
        /// MD5 of the UTF-8 text, 32 lowercase hex digits.
        /// </summary>
        public static string GetMD5(string str)
        {
            return GetMD5(Encoding.UTF8.GetBytes(str));
        }

        public static string GetMD5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(data))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// The password form that is sent and stored: the same MD5 as GetMD5, which the SOLNERIA
        /// login uses in its place.
        /// </summary>
        public static string DePwd(string pwd)
        {
            return GetMD5(pwd);
        }

        public static string EncodeBase64(string str)
        {
            return DES.GetBase64(str);
        }

        /// <summary>
        /// sKey handed out at login: "md5,operId,branchNo,softId" encrypted, the MD5 taken over soft id,
        /// operator and branch, in Base64 with '-' and '_' for '+' and '/', as the key goes in URL paths
        /// (058 Post.Sender to the kitchen print service). DeKey gives the text back, which GetLoginInfo
        /// splits at the commas.
        /// </summary>
        public static string GetKey(string softId, string operId, string branchNo)
        {
            string text = GetMD5(softId + operId + branchNo) + "," + operId + "," + branchNo + "," + softId;
            return DesCrypt.Run(TDesMode.dmEncry, text, Key).Replace('+', '-').Replace('/', '_');
        }

        public static string DeKey(string sKey)
        {
            return DesCrypt.Run(TDesMode.dmDecry, sKey.Replace('-', '+').Replace('_', '/'), Key);
        }

        public static string Encrypt(string str, string key)
        {
            return DesCrypt.Run(TDesMode.dmEncry, str, key);
        }

        /// <summary>
        /// Throws when the text is not what Encrypt gave with this key.
        /// </summary>
        public static string DesDecrypt(string str, string key)
        {
            return DesCrypt.Run(TDesMode.dmDecry, str, key);
        }

        /// <summary>
        /// Signature of the posted JSON for the "sg" header: its MD5, also given in sign.
        /// </summary>
        public string UpCheckParam(string json, out string sign)
        {
            sign = GetMD5(json);
            return sign;
        }
    }
}
