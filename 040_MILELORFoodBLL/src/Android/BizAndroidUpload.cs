/*
 * Checks whether a newer Android package is available. It takes the first .apk file found in the
 * directory that MapPath("") resolves for the current request and reads a version number from that
 * file's name. It then compares that number with the version the caller sends. Comand sends the
 * AndroidAppVesions business type to this check and passes every other type to the base handler.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.Upgrade;
using MILELOR.Utility;
using System;
using System.IO;
using System.Web;
namespace MILELOR.Food.BLL.Android
{
    /// <summary>
    /// AndroidApp 版本号检查
    /// </summary>
    public class BizAndroidUpload : BLL.IBase<UpgradeParam, BizResult>
    {

        public BizResult CompareVersions(string versions)
        {
            BizResult result = new BizResult();
            try
            {
                result.bResult = false;
                // MapPath("") resolves to the physical directory of the current request. The
                // directory is created when missing so that GetFiles below does not throw on a
                // missing folder.
                string UrlRoot = HttpContext.Current.Server.MapPath("");
                Log.WriteDebug(typeof(BizAndroidUpload), UrlRoot);
                if (!Directory.Exists(UrlRoot))
                {
                    Directory.CreateDirectory(UrlRoot);
                }
                DirectoryInfo Dir = new DirectoryInfo(UrlRoot); 
                string fileName = string.Empty;

                global::System.IO.FileInfo[] fileInfos = Dir.GetFiles("*.apk"); 
                // Only the first .apk file returned is used. Any other packages in the folder are
                // ignored.
                foreach (global::System.IO.FileInfo file in fileInfos)
                {
                    fileName = file.Name;
                    break;
                }
                if (string.IsNullOrEmpty(fileName))
                {
                    result.errMsg = "当前文件夹下不存在升级文件,请确认！";
                    return result;
                }
                // The version is the third underscore-separated part of the name with ".apk"
                // removed. For example, "x_y_12.apk" gives "12.apk", which becomes 12. A name with
                // fewer than three parts makes str[2] throw, and the catch below reports that.
                string[] str = fileName.Split('_');
                int uploadVersions = Utils.ToIntEx(str[2].Replace(".apk", ""));
                // Only a strictly higher package version counts as an upgrade. On success, sErrMsg
                // carries the version text and errMsg carries the file name to download.
                if (uploadVersions > Utils.ToIntEx(versions))
                {
                    result.bResult = true;
                    result.sErrMsg = Utils.ToStringEx(str[2].Replace(".apk", ""));
                    result.errMsg = fileName;
                }
                
            }
            catch (Exception ex)
            {
                // On any failure, bResult stays false and the exception text is returned in
                // errMsg.
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizAndroidUpload), ex); 
            }
           return result;

        }

        public override object Comand(UpgradeParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.AndroidAppVesions:
                    return CompareVersions(condition.item_ver);
                default:
                    return base.Comand(condition);
            }


        }
    }
}
