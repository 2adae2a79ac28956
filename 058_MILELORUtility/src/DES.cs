using System;
using System.Text;

namespace MILELOR.Utility
{
    /// <summary>
    /// Base64 of UTF-8 text, as the label designer's "BASE64|" argument and the grant fields use it.
    /// </summary>
    public class DES
    {
        public static string GetBase64(string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }

        public static string GetDeBase64(string str)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(str));
        }
    }
}
