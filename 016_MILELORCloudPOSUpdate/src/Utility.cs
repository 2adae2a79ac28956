/*
 * Hashes a byte array with MD5 and returns the result as 32 lowercase hex characters, two per
 * byte; for example, the byte 0x0A becomes "0a". A null array throws from ComputeHash.
 */
using System.Linq;
using System.Text;
using System.Security.Cryptography;
namespace MILELOR.Cloud.POS.Update
{
    public class Utility
    {
        /// <summary>
        /// 二进制md5
        /// </summary>
        /// <param name="fileData"></param>
        /// <returns></returns>
        public static string GetMD5(byte[] fileData)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(fileData);

            StringBuilder sb = new StringBuilder();
              
            foreach(byte b in result) 
			    sb.Append(b.ToString("x2"));

            return sb.ToString();
        }

    }
}
