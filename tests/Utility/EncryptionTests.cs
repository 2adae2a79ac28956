using System;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    public class EncryptionTests
    {
        private static readonly string[] Texts = { "", "{\"sUserId\":\"1001\",\"sBranch_no\":\"0001\"}", "门店 Ünïcode ✓" };

        private static string Encrypt(string pair, string key, string text)
        {
            switch (pair)
            {
                case "IOEDString": return IOEDString.Request(text, key);
                case "HashEncode": return HashEncode.Encrypt(text, key);
                case "DEncrypt": return DEncrypt.Encrypt(text);
                case "EncryptUtil": return EncryptUtil.Encrypt(text);
                case "EncPassword": return EncryptUtil.EncPassword(text);
                case "Compress": return IOEDString.CompressString(text);
                default: return DES.GetBase64(text);
            }
        }

        private static string Decrypt(string pair, string key, string text)
        {
            switch (pair)
            {
                case "IOEDString": return IOEDString.Out(text, key);
                case "HashEncode": return HashEncode.DesDecrypt(text, key);
                case "DEncrypt": return DEncrypt.Decrypt(text);
                case "EncryptUtil": return EncryptUtil.Decrypt(text);
                case "EncPassword": return EncryptUtil.EncPassword(text);
                case "Compress": return IOEDString.DeCompressString(text);
                default: return DES.GetDeBase64(text);
            }
        }

        [Theory]
        [InlineData("IOEDString", "LOGINKEY")]
        [InlineData("IOEDString", "SOFTID_KEY_PLACEHOLDER")]
        [InlineData("HashEncode", "CHANGEME")]
        [InlineData("HashEncode", "<DES_KEY>")]
        [InlineData("DEncrypt", null)]
        [InlineData("EncryptUtil", null)]
        [InlineData("EncPassword", null)]
        [InlineData("Compress", null)]
        [InlineData("Base64", null)]
        public void What_one_side_encrypts_the_other_decrypts(string pair, string key)
        {
            foreach (string text in Texts)
            {
                string sent = Encrypt(pair, key, text);
                if (text.Length > 0 && pair != "EncPassword")
                    Assert.NotEqual(text, sent);
                Assert.Equal(text, Decrypt(pair, key, sent));
            }
        }

        [Fact]
        public void A_request_under_the_login_key_passes_the_servers_md5_check_and_decrypts_after_plus_becomes_minus()
        {
            string sKey = HashEncode.GetKey("-5", "1001", "0001");
            string[] fields = HashEncode.DeKey(sKey).Split(',');
            Assert.Equal(new[] { "1001", "0001", "-5" }, new[] { fields[1], fields[2], fields[3] });

            string json = "{\"sUserId\":\"1001\",\"memo\":\"" + new string('门', 40) + "\"}";
            string sent = IOEDString.Request(json, sKey.Substring(0, 8));
            string md5 = HashEncode.GetMD5(sent);
            Assert.Contains("+", sent);
            string received = sent.Replace('+', '-');

            Assert.Equal(md5, HashEncode.GetMD5(received.Replace("-", "+")));
            Assert.Equal(json, IOEDString.Out(received, sKey.Substring(0, 8)));
            // The one-argument Out reads what was saved under the soft-id key.
            Assert.Equal("15", IOEDString.Out(IOEDString.Request("15", "SOFTID_KEY_PLACEHOLDER")));
        }

        [Theory]
        [InlineData("abc", "900150983cd24fb0d6963f7d28e17f72")]
        [InlineData("门店", "a7da92344ca010d2b183c1a9595d9dd0")]
        public void Md5_is_lowercase_hex_of_the_utf8_text_and_DePwd_gives_the_same(string text, string md5)
        {
            Assert.Equal(md5, HashEncode.GetMD5(text));
            Assert.Equal(md5, HashEncode.GetMD5(System.Text.Encoding.UTF8.GetBytes(text)));
            Assert.Equal(md5, HashEncode.DePwd(text));
        }

        [Fact]
        public void A_wrong_key_or_tampered_text_fails()
        {
            string sent = IOEDString.Request("10086", "SVRKEY01");
            // Out gives blank, which the callers treat as a tampered value.
            Assert.Equal("", IOEDString.Out(sent, "SVRKEY02"));
            Assert.Equal("", IOEDString.Out(sent.Substring(1), "SVRKEY01"));
            Assert.Equal("", IOEDString.Out(null, "SVRKEY01"));

            Assert.Throws<System.Security.Cryptography.CryptographicException>(() => HashEncode.DesDecrypt(HashEncode.Encrypt("pay-pwd", "CHANGEME"), "<DES_KEY>"));
            Assert.Throws<FormatException>(() => EncryptUtil.Decrypt("http://127.0.0.1:8077/PosSrv"));
            Assert.Throws<System.Security.Cryptography.CryptographicException>(() => DEncrypt.Decrypt(EncryptUtil.Encrypt("root")));
            Assert.ThrowsAny<Exception>(() => HashEncode.DeKey(HashEncode.GetKey("-5", "1001", "0001").Substring(4)));
        }
    }
}
