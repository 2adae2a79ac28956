/*
 * Moves files between disk and byte arrays. A directory can be zipped with a password into the
 * site's Temp folder and returned either as bytes or as a site-relative path, and byte arrays can
 * be written back to disk. HostingEnvironment.MapPath("~") anchors the Temp and bin paths, so the
 * zip helpers need a hosted web application. IsServerScript reports whether a file name has an
 * extension the site would execute or read as configuration.
 */
using System;
using System.IO;
using MILELOR.Utility;
using System.Web;
using System.Web.Hosting;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// Stateless static helpers. The zip helpers log and rethrow errors, while FileToByte and
    /// InWriteFile swallow them and signal failure by returning null or false.
    /// </summary>
    public class BLFile
    {
        /// <summary>
        /// 获取文件Byte
        /// </summary>
        /// <param name="filePath">临时文件夹</param>
        /// <param name="key">加密标志</param>
        /// <returns>文件Byte</returns>
        public static byte[] DownloadFile(string filePath, string key)
        {
            byte[] bbyte = null;
            try
            {
                string strPath = HostingEnvironment.MapPath("~");
                // Zip.CompressDirectory receives the source folder, the target zip under Temp, the
                // site's bin folder and a password.
                string strByteFilePath = Path.Combine(strPath, "Temp", key + ".zip");
                Zip.CompressDirectory(filePath, strByteFilePath, Path.Combine(strPath, "bin"), "ZIP_PASSWORD_PLACEHOLDER");
                if (File.Exists(strByteFilePath))
                {
                    // A null result means either that no zip was produced or that FileToByte
                    // failed to read it.
                    bbyte = FileToByte(strByteFilePath);//获取ZIP文件对应的byte数组
                }

                //删除压缩中间所有的文件临时文件
                Directory.Delete(filePath, true);
                // The source folder has just been removed with all its contents. Removing the zip
                // as well leaves nothing on disk, and File.Delete does not throw when no zip was
                // created.
                File.Delete(strByteFilePath);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLFile), ex);
                throw ex;
            }
            return bbyte;
        }
        public static string DownloadFilePath(string filePath, string key)
        {
            string bbyte = null;
            try
            {
                string strPath = HostingEnvironment.MapPath("~");
                // The returned value is the path relative to the site root (Temp plus the file
                // name), while outFile is the absolute location. Unlike DownloadFile, this method
                // leaves both the zip and the source folder in place.
                string strByteFilePath = Path.Combine("Temp", key + ".zip");
                string outFile = Path.Combine(strPath, strByteFilePath);
                Log.WriteDebug(typeof(BLFile), "outFile:" + outFile);
                Zip.CompressDirectory(filePath, outFile, Path.Combine(strPath, "bin"), "ZIP_PASSWORD_PLACEHOLDER");
                if (File.Exists(outFile))
                {
                    bbyte = strByteFilePath;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLFile), ex);
                throw ex;
            }
            return bbyte;
        }
        /// <summary>
        /// 将文件转换成byte[] 
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>文件Byte</returns>

        public static byte[] FileToByte(string filePath)
        {
            byte[] bytes = null;
            try
            {
                using (FileStream pReadStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BinaryReader r = new BinaryReader(pReadStream);

                    // The stream length is cast to int, so one call reads files only up to
                    // int.MaxValue bytes.
                    byte[] b = r.ReadBytes((int)pReadStream.Length);//读取流转换为bytege[]

                    r.Close();

                    pReadStream.Close();//释放流

                    bytes = b;

                    return bytes;
                };
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a missing or locked file yields null instead
                // of an exception.
                Log.WriteLog(typeof(BLFile), ex);
            }
            return bytes;
        }

        /// <summary>
        /// 是否为站点会执行的页面或配置文件（上传的文件存放在站点目录下）
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>是返回True</returns>
        public static bool IsServerScript(string fileName)
        {
            // Windows drops the trailing dots and spaces of a name, so "a.aspx." is saved as "a.aspx".
            string extension = Path.GetExtension((fileName ?? string.Empty).TrimEnd('.', ' ')).ToLower();
            // Matching uses only the last extension, lower-cased. Web.CONFIG gives .config and
            // matches, a.aspx.txt gives .txt and does not, and a null name becomes empty and
            // returns false.
            return Array.IndexOf(new[] { ".aspx", ".ashx", ".asmx", ".asax", ".ascx", ".master", ".svc", ".asp", ".cshtml", ".vbhtml", ".config" }, extension) >= 0;
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="pReadByte">文件Byte</param>
        /// <param name="fileName">文件名</param>
        /// <returns>成功返回True，发生异常返回False </returns>
        public static bool InWriteFile(byte[] pReadByte, string fileName)
        {
            FileStream pFileStream = null;
            try
            {
                // FileMode.Create overwrites an existing file or creates a new one. A null
                // pReadByte throws on Length and, like any write error, is logged and returned as
                // false.
                pFileStream = new FileStream(fileName, FileMode.Create);
                pFileStream.Write(pReadByte, 0, pReadByte.Length);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLFile), ex);
                return false;
            }
            finally
            {
                if (pFileStream != null)
                    pFileStream.Close();
            }
            return true;
        }
    }
}
