using System;
using ICSharpCode.SharpZipLib.Zip;
using MILELOR.Utility;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 解压缩资源文件
    /// </summary>
    public static class ZipClass
    {
        /// <summary>
        /// 把压缩文件解压到指定目录，已有文件被覆盖
        /// </summary>
        public static bool UnZipOne(string zipFile, string targetDir)
        {
            try
            {
                new FastZip().ExtractZip(zipFile, targetDir, null);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZipClass), ex);
                return false;
            }
        }
    }
}
