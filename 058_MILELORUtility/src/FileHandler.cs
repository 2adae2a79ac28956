using System;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;

namespace MILELOR.Utility
{
    /// <summary>
    /// 文件处理
    /// </summary>
    public class FileHandler
    {
        /// <summary>
        /// 删除文件,文件不存在时不做处理
        /// </summary>
        public static void FileDel(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
        }

        /// <summary>
        /// 文件MD5,32位小写十六进制
        /// </summary>
        public static string GetFileMD5(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(fs))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// 保存MD5值,覆盖原文件
        /// </summary>
        public static void SaveMd5(string path, string md5)
        {
            File.WriteAllText(path, md5);
        }

        /// <summary>
        /// 读取文本文件全部内容,文件不存在返回空串
        /// </summary>
        public static string OpenText(string path)
        {
            if (!File.Exists(path))
                return string.Empty;
            return File.ReadAllText(path);
        }

        /// <summary>
        /// 追加一行内容到文件,目录不存在时创建
        /// </summary>
        public static void CreateFile(string path, string content)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            File.AppendAllText(path, content + Environment.NewLine);
        }

        /// <summary>
        /// 移动文件,目标文件已存在时覆盖
        /// </summary>
        public static bool MoveFile(string sourceFile, string destFile)
        {
            string dir = Path.GetDirectoryName(destFile);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            if (File.Exists(destFile))
                File.Delete(destFile);
            File.Move(sourceFile, destFile);
            return true;
        }

        /// <summary>
        /// 给目录加上某用户的完全控制权限(含子目录与文件)
        /// </summary>
        public static void SetFolderAccess(string path, string userName)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            DirectorySecurity security = dir.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(userName, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            dir.SetAccessControl(security);
        }

        /// <summary>
        /// 是否为存在的目录
        /// </summary>
        public static bool IsPhysicalDirectory(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// 在目录下找文件名(不含扩展名)为fileName的文件,返回其全路径;找不到返回空串
        /// </summary>
        public static string GetFileInfosByPath(string path, string fileName)
        {
            if (!Directory.Exists(path))
                return string.Empty;
            foreach (string file in Directory.GetFiles(path))
            {
                if (string.Equals(Path.GetFileNameWithoutExtension(file), fileName, StringComparison.OrdinalIgnoreCase))
                    return file;
            }
            return string.Empty;
        }

        /// <summary>
        /// 读取图片,不占用文件
        /// </summary>
        public static Bitmap ReadImageFile(string path)
        {
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
            using (Image img = Image.FromStream(ms))
            {
                return new Bitmap(img);
            }
        }

        /// <summary>
        /// 按比例缩小图片,使其不超过maxWidth*maxHeight;本来就不超过的按原尺寸返回
        /// </summary>
        public static Image GetThumbNailImage(Image img, int maxWidth, int maxHeight)
        {
            double scale = Math.Min(1.0, Math.Min((double)maxWidth / img.Width, (double)maxHeight / img.Height));
            int width = Math.Max(1, (int)(img.Width * scale));
            int height = Math.Max(1, (int)(img.Height * scale));
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, 0, 0, width, height);
            }
            return bmp;
        }
    }
}
