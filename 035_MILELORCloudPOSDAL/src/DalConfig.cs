using System;
using System.IO;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 配置文件内容
    /// </summary>
    public class DalConfig
    {
        /// <summary>
        /// 保存文件内容: writes the content to the named file in the program folder, replacing
        /// what it held.
        /// </summary>
        public static bool AddOrUpdate(string filename, string context)
        {
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filename), context);
            return true;
        }

        /// <summary>
        /// 加载文件内容; an empty string when the file is not there.
        /// </summary>
        public static string Get(string filename)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filename);
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }
    }
}
