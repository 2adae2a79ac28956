using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Readers;

namespace MILELOR.Utility
{
    /// <summary>
    /// 压缩/解压。Archives are read with SharpCompress, which tells zip from rar by content, and
    /// written as zip with SharpZipLib, so exePath (the folder of an outside archiver) and zipType
    /// are not needed.
    /// </summary>
    public class Zip
    {
        /// <summary>
        /// 解压到目录(覆盖同名文件);成功返回空串,失败返回错误信息
        /// </summary>
        public static string UnZip(string zipFile, string unZipDir, string exePath, string zipType, string password = "")
        {
            try
            {
                if (!Directory.Exists(unZipDir))
                    Directory.CreateDirectory(unZipDir);
                ReaderOptions options = new ReaderOptions { Password = string.IsNullOrEmpty(password) ? null : password };
                using (IArchive archive = ArchiveFactory.Open(zipFile, options))
                {
                    foreach (IArchiveEntry entry in archive.Entries.Where(e => !e.IsDirectory))
                        entry.WriteToDirectory(unZipDir, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(Zip), ex);
                return ex.Message;
            }
        }

        /// <summary>
        /// 解压(无密码)
        /// </summary>
        public static bool UnZip(string zipFile, string unZipDir)
        {
            return UnZip(zipFile, unZipDir, null, null) == string.Empty;
        }

        /// <summary>
        /// 把目录内容压缩成zip文件,password不为空时加密
        /// </summary>
        public static void CompressDirectory(string dirPath, string zipFile, string exePath, string password)
        {
            string dir = Path.GetDirectoryName(zipFile);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            FastZip fastZip = new FastZip { CreateEmptyDirectories = true };
            if (!string.IsNullOrEmpty(password))
                fastZip.Password = password;
            fastZip.CreateZip(zipFile, dirPath, true, null);
        }
    }
}
