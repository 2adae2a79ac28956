/*
 * Encrypts and decrypts strings with AES in ECB mode with PKCS7 padding, keyed by the UTF-8 bytes
 * of a text key, and carries ciphertext as Base64. EncryptECB turns UTF-8 text into Base64, and
 * AESDecryptECB reverses it, so both calls need the same key string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace MILELOR.Utility
{
    public class AESHelper
    {
        public static string EncryptECB(string content, string aeskey)
        {
            string sendstr = string.Empty;
            try
            {
                // The key string must encode to 16, 24 or 32 UTF-8 bytes, or setting Key throws; a
                // multibyte character counts as several bytes.
                byte[] key = System.Text.Encoding.UTF8.GetBytes(aeskey);
                byte[] sendBytes = System.Text.Encoding.UTF8.GetBytes(content);
                //指定加密的运算模式
                RijndaelManaged rm = new RijndaelManaged { Padding = PaddingMode.PKCS7, Mode = CipherMode.ECB, Key = key };
                //提取接口
                ICryptoTransform cTransform = rm.CreateEncryptor();
                // PKCS7 always adds 1 to 16 bytes, so 5 bytes of content become 16 bytes, or 24
                // Base64 characters.
                byte[] destr = cTransform.TransformFinalBlock(sendBytes, 0, sendBytes.Length);
                cTransform.Dispose();
                //加密的字节数组
                sendstr = Convert.ToBase64String(destr);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return sendstr;

        }

        public static string AESDecryptECB(string decryptStr, string aeskey)
        {
            string retStr = string.Empty;
            // Input that is not Base64 throws a FormatException, and a wrong key usually fails the
            // padding check; the catch rethrows either error to the caller.
            try
            {
                //获取密钥的字节数组
                byte[] key = System.Text.Encoding.UTF8.GetBytes(aeskey);
                //使用base64编码，将解密的字符串转换成字节数组
                byte[] sendBytes = Convert.FromBase64String(decryptStr);
                //指定加密的运算模式
                RijndaelManaged rm = new RijndaelManaged { Padding = PaddingMode.PKCS7, Mode = CipherMode.ECB, Key = key };
                //提取接口
                ICryptoTransform cTransform = rm.CreateDecryptor();
                //解密转换：参数为要解密的字节数组、要处理的字节数组的开始位置、要处理的字节数
                byte[] destr = cTransform.TransformFinalBlock(sendBytes, 0, sendBytes.Length);
                cTransform.Dispose();
                //解密的字节数组
                retStr = Encoding.UTF8.GetString(destr);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return retStr;

        }
    }
}
