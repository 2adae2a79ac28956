/*
 * Stores string settings in a plain text file as alternating key and value lines, and reads them
 * back. GetToConfigure parses the file into a dictionary. SaveToConfigure loads that dictionary,
 * replaces, adds or drops one key, and rewrites the whole file in the system default encoding that
 * the reader also uses. Both methods log exceptions through Log.WriteLog instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using System.IO;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public static class Common
    {
        /// <summary>
        /// 保存数据到配置文件
        /// </summary>
        public static void SaveToConfigure(string Url, string key, string value)
        {
            try
            {
                // A null or empty path or key returns at once and leaves the file untouched.
                if (string.IsNullOrEmpty(Url) || string.IsNullOrEmpty(key))
                {
                    return;
                }
                string contens = string.Empty;
                // The whole file is rewritten from the parsed pairs. Existing keys keep their
                // order, a matching key gets the new value, and a new key is added at the end.
                // An empty value leaves the key out, as the reader skips blank value lines.
                var SettingContents = GetToConfigure(Url);
                foreach (var item in SettingContents)
                {
                    if (item.Key == key)
                    {
                        if (!string.IsNullOrEmpty(value))
                            contens += "\r\n" + item.Key + "\r\n" + value;
                    }
                    else
                        contens += "\r\n" + item.Key + "\r\n" + item.Value;
                }
                // A key whose value line was missing in the file is absent from the parsed pairs,
                // so it is appended as a new entry here.
                if (!SettingContents.ContainsKey(key) && !string.IsNullOrEmpty(value))
                {
                    contens += "\r\n" + key + "\r\n" + value;
                }
                // FileMode.Create truncates an existing file or creates a new one, so the built
                // text becomes the whole content; it starts with "\r\n", a blank first line that
                // the reader skips.
                FileStream FStream = new FileStream(Url, FileMode.Create);
                // The default encoding here must match the one GetToConfigure reads with, so that
                // written text decodes to the same keys and values.
                byte[] buffer = System.Text.Encoding.Default.GetBytes(contens);
                FStream.Write(buffer, 0, buffer.Length);
                FStream.Flush();
                FStream.Close();
            }
            catch (Exception E)
            {
                Log.WriteLog(typeof(Common), E);
            }
        }

        /// <summary>
        /// 获取配置文件数据
        /// </summary>
        public static Dictionary<string, string> GetToConfigure(string Url)
        {
            try
            {
                if (!File.Exists(Url))
                {
                    return new Dictionary<string, string>();
                }
                Dictionary<string, string> SettingContents = new Dictionary<string, string>();
                StreamReader sr = new StreamReader(Url, Encoding.Default);
                string strLine = string.Empty, key = string.Empty, val = string.Empty;
                // Blank lines are skipped; the first non-empty line becomes the key and the next
                // non-empty line its value. Lines "", "A", "1", "B", "2" give {A=1, B=2}, and a
                // last key with no value line after it is dropped.
                while ((strLine = sr.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(strLine))
                    {
                        if (string.IsNullOrEmpty(key))
                        {
                            key = strLine;
                        }
                        else if (string.IsNullOrEmpty(val))
                        {
                            val = strLine;
                        }
                    }
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(val))
                    {
                        // When a key repeats, the first value wins and later ones are ignored.
                        if (!SettingContents.ContainsKey(key))
                        {
                            SettingContents.Add(key, val);
                        }
                        key = string.Empty; val = string.Empty;
                    }
                }
                sr.Close();
                return SettingContents;
            }
            catch (Exception E)
            {
                // Any read failure is logged and reported as an empty set of settings.
                Log.WriteLog(typeof(Common), E);
                return new Dictionary<string, string>();
            }
        }
    }
}
