/*
 * Stores and reads named configuration strings through DalConfig, encrypting them with AES in ECB
 * mode on Save and decrypting them on Get. AllowOpen separately checks per-key switches in a
 * test.ini file in the application folder. Every method catches and logs its exceptions and
 * returns a fallback: false for Save and AllowOpen, and an empty string for Get.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using System;
using System.IO;
using MILELOR.Cloud.POS.BLL;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public static class BizConfig
    {
        /// <summary>
        /// 保存文件内容
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool Save(string filename, string context)
        {
            bool result = false;
            try
            {
                // Get decrypts with this same fixed key, so both must stay identical or stored
                // values can no longer be read back.
                string encodingString = AESHelper.EncryptECB(context, "PLACEHOLDER_AES_KEY");
                result = DalConfig.AddOrUpdate(filename, encodingString);
            }
            catch (System.Exception ptException)
            {
                MILELOR.Utility .Log.WriteLog(typeof(MILELOR.Cloud.POS.BLL.BizConfig), ptException);
            }

            return result;
        }

        /// <summary>
        /// 加载文件内容
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string Get(string filename)
        {
            string result = string.Empty;
            try
            {
                string context = DalConfig.Get(filename);
                // An absent or empty stored value skips decryption and yields the empty string,
                // which is also what a decryption failure returns.
                if (Utils.ToStringEx(context) != "")
                {
                    result = AESHelper.AESDecryptECB(context, "PLACEHOLDER_AES_KEY");
                }
            }
            catch (System.Exception ptException)
            {
                MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Cloud.POS.BLL.BizConfig), ptException);
            }

            return result;
        }

        /// <summary>
        /// 专属用户配置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool AllowOpen(string key)
        {
            bool result = false;
            try
            {
                string path = Path.Combine(Xml.AppPath, "test.ini");
                // Without test.ini, AllowOpen reports every key as not allowed.
                if (File.Exists(path))
                {
                    IniFile ini = new IniFile(path);
                    // When test.ini exists, a key missing from the ISTEST section defaults to "1"
                    // and so counts as allowed; only an explicit value other than "1" blocks it.
                    var valueStr = ini.IniReadValue("ISTEST", key, "1");
                    result = Utils.ToStringEx(valueStr) == "1";
                }
            }
            catch (System.Exception ptException)
            {
                MILELOR.Utility .Log.WriteLog(typeof(MILELOR.Cloud.POS.BLL.BizConfig), ptException);
            }

            return result;
        }
    }
}
