using System;
using System.Numerics;
using System.Text;

namespace MILELOR.Utility
{
    /// <summary>
    /// RSA over big integers, the decryption of the feature-licence grant file (BizSystem). Keys and
    /// cipher text are decimal strings: the modulus n, the private exponent d and the cipher c; the
    /// plain text is the UTF-8 text of c^d mod n. A key that is no number (a placeholder) throws.
    /// </summary>
    public class RSA
    {
        public string DecryptByPrivateKey(string data, string modulus, string privateExponent)
        {
            BigInteger n = BigInteger.Parse(modulus);
            BigInteger d = BigInteger.Parse(privateExponent);
            BigInteger c = BigInteger.Parse(data);
            byte[] bytes = BigInteger.ModPow(c, d, n).ToByteArray();
            Array.Reverse(bytes);
            int start = 0;
            while (start < bytes.Length && bytes[start] == 0)
                start++;
            return Encoding.UTF8.GetString(bytes, start, bytes.Length - start);
        }
    }
}
