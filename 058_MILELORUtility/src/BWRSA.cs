namespace MILELOR.Utility
{
    /// <summary>
    /// 注册信息解密（私钥）。
    /// Stand-in: the private key that opens the registration data is the licence issuer's and is not
    /// part of this program, so nothing decrypts here and every check that compares the result refuses.
    /// </summary>
    public class BWRSA
    {
        public string DecryptByPrivateKey(string data)
        {
            return string.Empty;
        }
    }
}
