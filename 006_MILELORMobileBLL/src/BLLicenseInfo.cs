/*
 * Checks a client machine code against a grant list read from an XML file named after the dog
 * value. The matched entry is checked with an MD5 digest that must equal the native decryption of
 * the file's stored MD5 field, and the entry's expiry is returned. GetDosInfo drives the check and
 * loads the list through GetFunGrantCfg, whose static cache is shared by all instances. Each
 * failure returns bResult false with a message.
 */
namespace MILELOR.Mobile.BLL
{
    using MILELOR.Mobile.Model;
    using MILELOR.Utility;
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;

    public class BLLicenseInfo
    {
        /// <summary>
        /// Filled by the first GetFunGrantCfg call; later calls return it whatever file name they
        /// pass.
        /// </summary>
        private static FuncGrantList srvFunGrantCfg = null;

        [DllImport("bwDog.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern StringBuilder GetDogRSADecrypt(string sSource);
        [DllImport("bwDogEx.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern int GetDogRSADecryptEx(string sSource, StringBuilder pResult);
        [DllImport("bwDogEx.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
        public static extern int GetDogRSAEncryptEx(string sSrvUrl, string sSource, StringBuilder pResult);

        public Result GetDosInfo(string dog, string comp_name)
        {
            Result result = new Result();
            result.bResult = false;
            if (string.IsNullOrWhiteSpace(comp_name))
            {
                result.errMsg = "未获取到前端app机器名唯一码";
                return result;
            }
            // With dog "D1" the file sought is D1_Grant.xml under the directory value.
            string str = dog + "_Grant";
            string directory = Tl.GetDirectory();
            if (!File.Exists(Path.Combine(directory, str + ".xml")))
            {
                result.errMsg = "未获取到授权信息，请检查授权文件是否存在";
                return result;
            }
            FuncGrantList funGrantCfg = GetFunGrantCfg(Path.Combine(directory, str + ".xml"));
            if (((funGrantCfg == null) || (funGrantCfg.FGList == null)) || ((funGrantCfg.FGList.Count <= 0) || string.IsNullOrWhiteSpace(funGrantCfg.MD5)))
            {
                result.errMsg = "未获取到授权信息，请检查授权文件是否完好";
                return result;
            }
            try
            {
                string str3 = string.Empty;
                string str4 = string.Empty;
                string s = string.Empty;
                bool flag = false;
                foreach (FuncGrant grant in funGrantCfg.FGList)
                {
                    string str6;
                    // var_id holds Base64 of UTF-8 text; with dog "D1" and comp_name "PC9" the
                    // entry matches when it decodes to "PC9" or "D1_PC9". Entries with a blank id
                    // are skipped.
                    if (!string.IsNullOrWhiteSpace(grant.var_id))
                    {
                        str6 = Encoding.UTF8.GetString(Convert.FromBase64String(grant.var_id));
                        Log.WriteDebug(typeof(BLLicenseInfo), "ID:" + str6.Replace(dog + "_", ""));
                        if ((comp_name != str6) && ((dog + "_" + comp_name) != str6))
                        {
                            continue;
                        }
                        flag = true;
                    }
                    else
                    {
                        continue;
                    }
                    if (!string.IsNullOrWhiteSpace(grant.var_value))
                    {
                        str4 = Encoding.UTF8.GetString(Convert.FromBase64String(grant.var_value));
                        // Every occurrence of the dog prefix is removed, leaving the text that is
                        // parsed as the expiry below.
                        s = str4.Replace(dog + "_", "");
                        Log.WriteDebug(typeof(BLLicenseInfo), "有效期:" + s);
                    }
                    // The raw Base64 fields feed the digest; if several entries match, the last
                    // one's fields win, while s keeps the last non-blank decoded value.
                    str3 = (grant.var_id + grant.var_value) + grant.var_desc;
                }
                if (!flag)
                {
                    result.errMsg = "前端app机器名唯一码验证失败";
                    return result;
                }
                if (string.IsNullOrEmpty(s))
                {
                    result.errMsg = "未获取到授权有效期";
                    return result;
                }
                // The digest input is dog, an underscore and those fields; its MD5 must equal the
                // text the native call writes into the 1024-character buffer.
                str3 = dog + "_" + str3;
                string str7 = DEncrypt.GetMD5(str3);
                StringBuilder pResult = new StringBuilder(0x400);
                GetDogRSADecryptEx(funGrantCfg.MD5, pResult);
                Log.WriteDebug(typeof(BLLicenseInfo), "授权信息验证1:" + str7 + "," + pResult.ToString());
                if (pResult.ToString() != str7)
                {
                    result.errMsg = "授权信息验证失败，请检查授权文件是否完好";
                    return result;
                }
                // A date with no time part parses to midnight, so the grant counts as expired from
                // the start of that day.
                if (Convert.ToDateTime(s) < DateTime.Now)
                {
                    result.errMsg = "授权有效期已失效，请联系区域经理重新授权";
                    return result;
                }
                result.oResult = s;
                result.bResult = true;
                return result;
            }
            catch (Exception exception)
            {
                // Bad Base64 or an unparseable date also lands here, with the same message as a
                // missing file.
                Log.WriteLog(typeof(BLLicenseInfo), exception);
                result.errMsg = "未获取到授权信息，请检查授权文件是否存在";
                return result;
            }
        }

        public static FuncGrantList GetFunGrantCfg(string name)
        {
            if (srvFunGrantCfg == null)
            {
                srvFunGrantCfg = Xml.Load<FuncGrantList>(name);
            }
            return srvFunGrantCfg;
        }
    }
}
