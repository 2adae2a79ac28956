/*
 * Downloads, unpacks and applies an update package on a background thread while the form shows
 * progress. The load handler records the executable's folder and starts UpdateFiles, which tries
 * the main update server and then the backup one. Each attempt goes through DownUpdateFile, which
 * downloads into DownTmp and then runs UpdateFile: unpack into Update, back up the app folder into
 * back, then run any SQL scripts. Progress and status changes are marshalled to the UI thread, and
 * the close button aborts the worker and its download.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Utility;
using System.IO;
using System.Threading;
using System.Diagnostics;
using MILELOR.Printer.BLL;
using MILELOR.Printer.Model;

namespace MILELOR.Printer
{
    public partial class FrmUpdateApp : Form
    {
        /// <summary>
        /// Process name passed in by the caller; it picks both the manual package name and the
        /// server package file.
        /// </summary>
        string vname = string.Empty;
        private string ver = string.Empty;
        /// <summary>
        /// Folder of the running executable, set in the load handler; every path used by the update
        /// steps is built from it, so those steps must run after load.
        /// </summary>
        private string appPath = string.Empty;
        private string updateName = string.Empty;
        private string upName = string.Empty;
        /// <summary>
        /// Worker running UpdateFiles; btnClose_Click aborts it.
        /// </summary>
        private Thread thd = null;
        /// <summary>
        /// Current download, shared between the worker and the close button so either side can stop
        /// its thread.
        /// </summary>
        private DownLoadFile down = null;

       public FrmUpdateApp(string _ver , string _name)
        {
            vname = _name;//proc路径
            ver = _ver;//版本号
            // updateName is used only by btnLogin_Click for manual download; any unlisted name
            // falls back to the generic package.
            switch(vname)//判断proc路径获得client端的updateName包名
            {
                case "MILELOR.Cloud.POS.Food":
                    updateName = "UpdateFood.rar";
                    break;
                case "MILELOR.Cloud.POS.Produce":
                    updateName = "UpdateProduce.rar";
                    break;
                case "MILELOR.Cloud.POS.SelfSrv":
                    updateName = "UpdateSelfSrv.rar";
                    break;
                case "MILELOR.Printer":
                    updateName = "UpdatePrinter.rar";
                    break;      
                default:
                    updateName = "Update.rar";
                    break;
            }

            this.InitializeComponent();
        }

        private void FrmUpdateApp_Load(object sender, EventArgs e)
        {
            lblFileMsg.Text = "";
            // Taken from the main module rather than the working directory, so paths hold wherever
            // the process was started from.
            appPath = Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            thd = new Thread(UpdateFiles);
            // As a background thread it does not keep the process alive once the form and
            // application exit.
            thd.IsBackground = true;
            thd.Start();
        }

        #region 更新文件
        /// <summary>
        /// 更新文件
        /// </summary>
        public void UpdateFiles()
        {
            try
            {
                // Steps reported later run from 1 to 10, so a maximum of 10 keeps every value the
                // worker sets within the bar's range.
                SetPrgMaxValue(10);
                // bResult is true only when download, unpack, backup and SQL steps all finish, so
                // a failure in any of them triggers the retry below.
                Result result = DownUpdateFile(MILELOR.Printer.Model.SysPara.srvUpdate, vname);//默认IIS服务器为srvUpdate
                if (!result.bResult)
                { //主服务器不能下载补丁
                    // Value 4 shows that the first attempt ended before the backup server is
                    // tried; the second attempt starts again from 1.
                    SetPrgValue(4);
                    result = new Result();
                    this.SetText("备用服务器下载升级包...");
                    result = DownUpdateFile(MILELOR.Printer.Model.SysPara.srvUpdateBak,vname);
                }


                if (!result.bResult)
                {
                    // The message box is raised through Invoke so it is owned by the UI thread;
                    // the log entry carries the same reason.
                    this.Invoke(new ThreadStart(() => { MessageBox.Show(this, "升级文件下载失败，失败原因：" + result.errMsg); }));
                    MILELOR.Utility.Log.UpdateLog("升级文件下载失败，失败原因：" + result.errMsg);
                }
            }
            catch (ThreadAbortException)
            {
                if (down != null)
                {
                    down.KillThread();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmUpdateApp), ex);
                Log.UpdateLog("程序下载失败，失败原因：" + ex.Message);
                MessageBox.Show(this, "下载更新程序失败！");
            }
        }
        #endregion

        #region 下载服务器文件
        /// <summary>
        /// 下载服务器文件
        /// </summary>
        /// <param name="fileUrl"></param>
        /// <returns></returns>
        public Result DownUpdateFile(string fileUrl , string sProName)
        {
            string fileName = string.Empty;
            string downTmpDir = string.Empty;
            string fullUrl = string.Empty;
            Result result = new Result();
            try
            {
                // A package left by an earlier run is removed first, so only a fresh download is
                // unpacked.
                if (File.Exists(Path.Combine(appPath, "DownTmp", "Update.upd")))
                    File.Delete(Path.Combine(appPath, "DownTmp", "Update.upd"));
                downTmpDir = Path.Combine(appPath, "DownTmp");
                if (!System.IO.Directory.Exists(downTmpDir))
                    System.IO.Directory.CreateDirectory(downTmpDir);
                SetPrgValue(1);
                fileName = GetUpdateFileZipNew(sProName);
                Uri uri = new Uri(fileUrl);
                // Only the scheme and host of the configured address are kept; any path in it is
                // dropped and replaced by /UpdateFiles/ plus the per-process package name.
                fullUrl = string.Format("{0}://{1}/{2}/{3}", uri.Scheme, uri.Authority, "UpdateFiles", fileName);
                down = new DownLoadFile(1, fullUrl, downTmpDir, "Update.upd");
                // Progress callbacks from the downloader move the bar between 2 and 6.
                down.FinishDown += new Action<decimal>(down_FinishDown);
                down.StartDown();
                // Unpacking starts right after StartDown returns and reads DownTmp/Update.upd.
                UpdateFile();
                result.bResult = true;
            }
            catch (Exception ex)
            {
                // Any exception from download, unpack, backup or scripts ends here; the download
                // is stopped and the message goes to the caller.
                if (down != null)
                    down.KillThread();
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        void down_FinishDown(decimal downSize)
        {
            // Maps the reported value to a bar step, e.g. 0.65 gives 3 and 0.95 gives 6. Exact
            // values 0.5, 0.7 and 0.9, and anything up to 0.2, leave the bar unchanged.
            if (downSize > 0.2M && downSize < 0.5M)
                SetPrgValue(2);
            else if (downSize > 0.5M && downSize < 0.7M)
                SetPrgValue(3);
            else if (downSize > 0.7M && downSize < 0.9M)
                SetPrgValue(4);
            else if (downSize > 0.9M)
                SetPrgValue(6);
        }
        #endregion

        #region 更新文件
        /// <summary>
        /// 更新文件
        /// </summary>
        private void UpdateFile()
        {
            string filePath = string.Empty;
            string oldFilePath = string.Empty;
            string newFilePath = string.Empty;
            string downDir = string.Empty;
            string desDir = string.Empty;
            string sourDir = string.Empty;
            string desPath = string.Empty;

            //删除原来的back文件
            string backPath = System.IO.Path.Combine(appPath, "back");
            // Read-only files at the top level are cleared and deleted first; the recursive delete
            // then removes the rest of the old backup.
            if (Directory.Exists(backPath))
            {
                SetFileAttrib(backPath);
                Directory.Delete(backPath, true);
            }
            desPath = System.IO.Path.Combine(appPath, "DownTmp", "Update.upd");

            //3.解压
            SetText("解压升级包");
            string zipType = BizCommon.GetZipType();
            // Unpacks the downloaded package into the Update folder using the archive type that
            // BizCommon reports.
            string zipResult = Zip.UnZip(desPath, System.IO.Path.Combine(appPath, "Update"), appPath, zipType, "ZIP_PASSWORD_PLACEHOLDER");
            SetPrgValue(7);
            //4.备份文件
            SetText("备份文件");
            // Throws on failure, which stops the scripts below and marks the whole attempt failed.
            BackDataDB();

            SetPrgValue(8);

            //5、更新sql脚本
            SetText("更新数据脚本");
            // Runs only after the backup, so the back folder holds the previous files before the
            // database changes.
            UpdateDb();

            SetPrgValue(10);
            SetText("下载完成，程序会关闭再重启，请稍后...");

            Log.UpdateLog("程序下载成功\n\r程序版本:" + ver + "\n\r更新时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        #endregion

        private string GetUpdateFileZipNew(string sProName)
        {
            string fileName = string.Empty;
            // Unlisted names fall back to the generic package Update.upd.
            switch (sProName)
            {
                case "MILELOR.Cloud.POS.Food":
                    fileName = "Update_food.upd";
                    break;
                case "MILELOR.Cloud.POS.Produce":
                    fileName = "Update_produce.upd";
                    break;
                case "MILELOR.Cloud.POS.SelfSrv":
                    fileName = "Update_selfsrv.upd";
                    break;
                case "MILELOR.Printer":
                    fileName = "Update_printer.upd";
                    break;
                default:
                    fileName = "Update.upd";//默认通用的补丁名
                    break;
            }
            return fileName;
        }

        #region 设置进度
        /// <summary>
        /// 设置进度
        /// </summary>
        /// <param name="n"></param>
        private void SetPrgValue(int n)
        {
            // Called from the worker thread, so the change is marshalled to the control's thread
            // with Invoke; a value outside the bar's minimum and maximum makes ProgressBar throw.
            this.prgUpFile.Invoke(new ThreadStart(() => { prgUpFile.Value = n; }));
        }

        private void SetPrgMaxValue(int n)
        {
            this.prgUpFile.Invoke(new ThreadStart(() => { prgUpFile.Maximum = n; }));
        }

        private void SetText(string txt)
        {
            this.lblFileMsg.Invoke(new ThreadStart(() => { lblFileMsg.Text = txt; }));
        }


        #endregion 设置进度

        #region 获得文件的MD5值
        /// <summary>
        /// 获得文件的MD5值
        /// </summary>
        private List<string> GetLocalFileMd5(List<UpDateFiles> listUpFiles)
        {
            string md5 = string.Empty;
            string verNo = string.Empty;
            string currFile = string.Empty;
            List<string> list = new List<string>();
            try
            {
                // A file is listed when it is missing locally or its MD5 differs from sVer. On an
                // exception the error is logged and whatever was listed so far is returned.
                if (listUpFiles != null)
                {
                    foreach (var index in listUpFiles)
                    {
                        verNo = index.sVer;
                        currFile = Path.Combine(appPath, index.sFilename);
                        if (File.Exists(currFile))
                        {
                            md5 = HashEncode.GetMD5(currFile);//当前文件的MD5值
                            if (verNo != md5)//文件版本和当前文件MD5值不一致，证明有新的版本更新
                            {
                                list.Add(index.sFilename);
                            }
                        }
                        else
                        {
                            list.Add(index.sFilename);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmUpdateApp), ex);
            }
            return list;
        }

        #endregion 获得文件的MD5值

        #region 判断文件时间
        /// <summary>
        /// 判断文件时间
        /// </summary>
        private DateTime GetFileDate(string path)
        {
            // A missing file yields DateTime.MinValue; an existing one yields its last access time
            // in UTC.
            DateTime dte = new DateTime();
            if (File.Exists(path))
            {
                dte = File.GetLastAccessTimeUtc(path);
            }
            return dte;
        }
        #endregion

        #region logstr转时间
        private DateTime LogStrToDate(string logDate)
        {
            DateTime dte = new DateTime();
            if (!string.IsNullOrEmpty(logDate))
            {
                // The string is read as a tick count; text that is not a number makes long.Parse
                // throw.
                long lg = long.Parse(logDate);
                dte = new DateTime(lg);
            }
            return dte;
        }
        #endregion logstr转时间

        #region 文件复制
        /// <summary>
        /// 文件复制
        /// </summary>
        /// <param name="sDir"></param>
        /// <param name="dDir"></param>
        private void Copy(string sDir, string dDir)
        {
            string dest = string.Empty;
            if (System.IO.Directory.Exists(sDir))
            {
                // Only files directly in sDir are copied, overwriting existing ones; subfolders
                // are not copied.
                string[] files = System.IO.Directory.GetFiles(sDir);
                for (int i = 0; i < files.Length; i++)
                {
                    dest = System.IO.Path.Combine(dDir, System.IO.Path.GetFileName(files[i]));
                    System.IO.File.Copy(files[i], dest, true);
                }
            }
            else
            {
                // A missing source folder throws, which BackDataDB passes on so the update fails.
                throw new Exception("复制文件错误，文件目录没有找到" );
            }
        }
        #endregion

        #region 杀进程
        /// <summary>
        /// 杀进程
        /// </summary>
        /// <param name="proname"></param>
        private void KillPro(string proname)
        {
            try
            {
                Process[] prs = Process.GetProcesses();
                foreach (Process pr in prs)
                {
                    // Every process with exactly this name is killed and waited for; the
                    // one-second pause follows the last. An error is logged and stops the loop,
                    // leaving later matches running.
                    if (pr.ProcessName == proname)
                    {
                        pr.Kill();
                        pr.WaitForExit();
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmUpdateApp), ex);
            }
           
        }
        #endregion

        #region 去掉文件只读属性
        /// <summary>
        /// 去掉文件只读属性
        /// </summary>
        /// <param name="dirPath"></param>
        public void SetFileAttrib(string dirPath)
        {
            try
            {
                // Only top-level files are cleared and deleted; subfolders stay, and errors are
                // logged rather than thrown.
                string[] dirStrs = Directory.GetFiles(dirPath);
                for (int i = 0; i < dirStrs.Length; i++)
                {
                    File.SetAttributes(dirStrs[i], FileAttributes.Normal);
                    File.Delete(dirStrs[i]);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmUpdateApp), ex);
            }  
        }
        #endregion

        #region 启动进程
        /// <summary>
        /// 启动进程
        /// </summary>
        /// <param name="fileName"></param>
        private void StartProcess(string fileName, string ver ,string name)
        {
            // Nothing starts unless the file exists in appPath.
            if (File.Exists(System.IO.Path.Combine(appPath, fileName)))
            {
                ProcessStartInfo pro = new ProcessStartInfo();

                pro.WorkingDirectory = appPath;
                string addr = SysPara.svrAddr;
                // Version and name are joined by one space, so a value that contains a space
                // reaches the new process as two arguments.
                pro.Arguments = ver + " " + name;//此方法输入2个参数 
                pro.FileName = fileName;
                Process.Start(pro);
            }
        }
        #endregion

        #region 备份文件
        /// <summary>
        /// 备份文件
        /// </summary>
        public void BackDataDB()
        {
            try
            {
                string update = System.IO.Path.Combine(appPath, "Update");//更新包的目录

                //清除以前旧的BACK文件夹
                string dataBack = System.IO.Path.Combine(appPath, "back");//当前Printer目录备份
                string posData = System.IO.Path.Combine(appPath, "PosData");//posdata目录
                string posDataBack = System.IO.Path.Combine(dataBack, "PosData");
                // The backup is rebuilt from scratch each run, so it holds only the state just
                // before this update.
                if (Directory.Exists(dataBack))
                {
                    SetFileAttrib(dataBack);
                    Directory.Delete(dataBack, true);
                }
                Directory.CreateDirectory(dataBack);
                // Creating back/PosData here gives Copy a target folder for the second copy.
                Directory.CreateDirectory(posDataBack);
                //备份目录下所有文件
                Copy(appPath, dataBack);
                // If appPath has no PosData folder, Copy throws and the update fails.
                Copy(posData, posDataBack);//备份posdata目录
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmUpdateApp), ex);
                // Rethrown after logging so DownUpdateFile sees the failure and reports it.
                throw;
            }
        }

        #endregion

        #region 更新数据脚本
		 /// <summary>
        /// 更新数据脚本
        /// </summary>
        private void UpdateDb()
        {
            string updateDir = Path.Combine(appPath, "Update");
            if (Directory.Exists(updateDir))
            {
                string downFile = Path.Combine(updateDir, "down.sql");
                string upFile = Path.Combine(updateDir, "up.sql");
                string sqlText;
                // down.sql runs before up.sql when both are present; a missing script or missing
                // Update folder is skipped.
                if (File.Exists(downFile))
                {
                    sqlText = File.ReadAllText(downFile);
                    BizUpdateApp.UpdateDB("down", sqlText);
                }
                if (File.Exists(upFile))
                {
                    sqlText = File.ReadAllText(upFile);
                    BizUpdateApp.UpdateDB("up", sqlText);
                }
            }
		}
        #endregion

        #region 手动升级
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Opens the manual download address for the package name chosen in the constructor.
            UtilityHandler.OpenWebMgr("http://updates.example:8070/UpdateFiles/" + updateName);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (thd != null)
                {
                    // Abort raises ThreadAbortException inside UpdateFiles; the download is
                    // stopped here as well, and any error is ignored so the form still closes.
                    thd.Abort();
                    if (down != null)
                        down.KillThread();
                }
            }
            catch
            {

            }
            // The caller receives Cancel.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion 

    }
}
