using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MILELOR.Utility
{
    /// <summary>
    /// ini文件读写,与GetPrivateProfileString/WritePrivateProfileString相同的规则:
    /// 节名与键名不分大小写,值去掉首尾空白和成对引号,以;开头的行是注释;
    /// 写入时没有文件、节或键就新建,节加在文件末尾,键加在节末尾。
    /// </summary>
    public class IniFile
    {
        private readonly string path;

        public IniFile(string iniPath)
        {
            path = iniPath;
        }

        private List<string> ReadLines()
        {
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
        }

        private static bool IsSection(string line, string section)
        {
            string t = line.Trim();
            return t.StartsWith("[") && t.EndsWith("]") && string.Equals(t.Substring(1, t.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsKey(string line, string key)
        {
            int i = line.IndexOf('=');
            return i > 0 && !line.TrimStart().StartsWith(";") && string.Equals(line.Substring(0, i).Trim(), key, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 读值,文件、节或键不存在时返回defVal
        /// </summary>
        public string IniReadValue(string section, string key, string defVal = "")
        {
            bool inSection = false;
            foreach (string line in ReadLines())
            {
                string t = line.Trim();
                if (t.StartsWith("["))
                    inSection = IsSection(t, section);
                else if (inSection && IsKey(line, key))
                {
                    string value = line.Substring(line.IndexOf('=') + 1).Trim();
                    if (value.Length >= 2 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
                        value = value.Substring(1, value.Length - 2);
                    return value;
                }
            }
            return defVal;
        }

        /// <summary>
        /// 写值
        /// </summary>
        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int start = lines.FindIndex(l => IsSection(l, section));
            if (start < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int end = lines.FindIndex(start + 1, l => l.Trim().StartsWith("["));
                if (end < 0) end = lines.Count;
                int index = lines.FindIndex(start + 1, end - start - 1, l => IsKey(l, key));
                if (index >= 0)
                    lines[index] = key + "=" + value;
                else
                {
                    // New keys go after the last non-blank line of the section.
                    int insert = end;
                    while (insert > start + 1 && lines[insert - 1].Trim() == "") insert--;
                    lines.Insert(insert, key + "=" + value);
                }
            }
            File.WriteAllLines(path, lines, Encoding.Default);
        }
    }
}
