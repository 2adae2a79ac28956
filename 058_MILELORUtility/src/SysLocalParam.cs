/*
 * Reads and writes database connection settings in the DBINFO section of an ini file beside the
 * executable, falling back to a bin subfolder when the file is not found there. GetDbParam returns
 * a fixed set of keys with defaults and decrypts DBPwd. SetDbParam writes whatever keys it is
 * given and encrypts DBPwd, so a password written by one is read back in plain form by the other.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Utility
{
    public class SysLocalParam
    {
        private IniFile iniFIle = null;
        public SysLocalParam()
        {
            string filePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MILELOR.Food.ini");
            // The bin path is used only when the base-directory file is missing; IniFile receives
            // it even if that file is absent too.
            if (!System.IO.File.Exists(filePath)) filePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "MILELOR.Food.ini");
            iniFIle = new IniFile(filePath);
        }
        /// <summary>
        /// 获取数据库配置信息
        /// </summary>
        public Dictionary<string, string> GetDbParam()
        {
            Dictionary<string, string> dbParam = new Dictionary<string, string>();
            // Keys missing from the file come back as the defaults given in each call.
            dbParam.Add("ServerAddr", iniFIle.IniReadValue("DBINFO", "ServerAddr", "127.0.0.1"));
            dbParam.Add("Port", iniFIle.IniReadValue("DBINFO", "Port", "3326"));
            dbParam.Add("DBName", iniFIle.IniReadValue("DBINFO", "DBName", ""));
            dbParam.Add("DBUser", iniFIle.IniReadValue("DBINFO", "DBUser", "sa"));
            dbParam.Add("DBPwd", DEncrypt.Decrypt(iniFIle.IniReadValue("DBINFO", "DBPwd",  "")));
            dbParam.Add("ALURL", iniFIle.IniReadValue("DBINFO", "ALURL", ""));
            return dbParam;
        }
        /// <summary>
        /// 设置数据库配置信息
        /// </summary>
        public void SetDbParam(Dictionary<string, string> dbParam)
        {
            foreach (var kvp in dbParam)
            {
                // Only the key "DBPwd" is encrypted; every other key, including ones GetDbParam
                // never reads, is written as given.
                if (kvp.Key == "DBPwd")
                    iniFIle.IniWriteValue("DBINFO", kvp.Key, DEncrypt.Encrypt(kvp.Value));
                else
                    iniFIle.IniWriteValue("DBINFO", kvp.Key, kvp.Value);
            }
        }
    }
}
