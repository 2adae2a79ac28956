using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;

namespace MILELOR.Utility
{
    /// <summary>
    /// 文本文件操作
    /// </summary>
    public class FileOP
    {
        /// <summary>
        /// 按行写文件(系统默认编码),覆盖原文件;相对路径按当前目录
        /// </summary>
        public static void WriteLine(string fileName, List<string> lines)
        {
            File.WriteAllLines(fileName, lines, Encoding.Default);
        }

        /// <summary>
        /// 按行写文件(UTF-8编码),覆盖原文件
        /// </summary>
        public static void WriteLine2(string fileName, List<string> lines)
        {
            File.WriteAllLines(fileName, lines, Encoding.UTF8);
        }

        /// <summary>
        /// 读取文本文件全部内容
        /// </summary>
        public static string ReadTxt(string fileName)
        {
            return File.ReadAllText(fileName);
        }

        /// <summary>
        /// DataTable导出为文本,每行各列以splitChar分隔;isImportTitle为true时首行为列名
        /// </summary>
        public static bool DataTabWriteTxt(DataTable dt, string fileName, string splitChar, bool isImportTitle)
        {
            try
            {
                List<string> lines = new List<string>();
                if (isImportTitle)
                    lines.Add(string.Join(splitChar, dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in dt.Rows)
                    lines.Add(string.Join(splitChar, row.ItemArray.Select(v => Convert.ToString(v))));
                WriteLine(fileName, lines);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FileOP), ex);
                return false;
            }
        }

        /// <summary>
        /// 备份数据文件(程序目录BakData下,文件名含yyMMddHHmmss)中时间在[fromValue,endValue]内的
        /// </summary>
        public static List<BakDataFileInfo> GetBakDataFile(ulong fromValue, ulong endValue)
        {
            List<BakDataFileInfo> list = new List<BakDataFileInfo>();
            string path = Path.Combine(CurProc.AppDir, "BakData");
            if (!Directory.Exists(path))
                return list;
            foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
            {
                Match m = Regex.Match(Path.GetFileNameWithoutExtension(file), @"\d{12}");
                ulong date;
                if (m.Success && ulong.TryParse(m.Value, out date) && date >= fromValue && date <= endValue)
                    list.Add(new BakDataFileInfo { fileName = file, date = date });
            }
            return list;
        }

        /// <summary>
        /// 给目录加上Everyone完全控制权限(含子目录与文件);无权限或不支持时抛出异常
        /// </summary>
        public void SetFileRole(string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            DirectorySecurity security = dir.GetAccessControl();
            SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            security.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            dir.SetAccessControl(security);
        }
    }
}
