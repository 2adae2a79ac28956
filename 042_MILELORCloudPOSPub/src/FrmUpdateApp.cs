/*
 * Downloads a product-specific update package, unpacks it, backs up the program and PosData files,
 * runs the package's SQL scripts, then starts BwUpDate.exe and exits the application. The
 * constructor maps the product name to a manual-download archive name, and Load starts UpdateFiles
 * on a background thread. UpdateFiles calls DownUpdateFile, which downloads to DownTmp\Update.upd
 * and then runs UpdateFile. The progress bar is scaled to 10 and moved through steps 1 to 10 by
 * Invoke-based helpers, because the worker thread may not touch controls directly. The worker and
 * the close button share appPath, thd and down; the close button aborts the thread and kills the
 * download.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Collections.Generic;
using MILELOR.Utility;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmUpdateApp : Form
    {
        /// <summary>
        /// Product name passed in. It selects the server package name (GetUpdateFileZipNew) and the
        /// manual archive name (updateName), and it is passed on to BwUpDate.exe.
        /// </summary>
        string vname = string.Empty;
        string ver = string.Empty;
        /// <summary>
        /// Empty until Load sets it from CurProc.AppDir, so every path-building method here must
        /// run after Load.
        /// </summary>
        string appPath = string.Empty;
        /// <summary>
        /// Archive name opened by the manual-upgrade button. It is separate from the .upd name
        /// downloaded by the worker.
        /// </summary>
        string updateName = string.Empty;  
        /// <summary>
        /// _ver is passed unchanged to the update log and to BwUpDate.exe. An unrecognised product
        /// name falls to Update.rar; for example "MILELOR.Printer" gives UpdatePrinter.rar.
        /// </summary>
        public FrmUpdateApp(string _ver, string _name)//1.0.0 产品名称
        {
            vname = _name;
            ver = _ver;
            switch (vname)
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
           
            InitializeComponent();
        } 
        string upName = string.Empty;
        /// <summary>
        /// Both fields are kept so btnClose_Click can abort the worker and stop an in-progress
        /// download. The ThreadAbortException handler in UpdateFiles uses down the same way.
        /// </summary>
        Thread thd = null;
        MILELOR.Utility.DownLoadFile down = null;
        private void FrmUpdateApp_Load(object sender, EventArgs e)
        {
            lblFileMsg.Text = "";
            appPath = CurProc.AppDir;
            // A background thread keeps the form responsive while the download, unpacking and
            // backup block. It also does not hold the process open once Application.Exit is
            // called.
            thd = new Thread(UpdateFiles);
            thd.IsBackground = true;
            thd.Start();
        }

        /// <summary>
        /// The bar's maximum is set to 10 before any SetPrgValue call, so the step numbers 1 to 10
        /// used below fill the bar. A value above the maximum would throw.
        /// </summary>
        public void UpdateFiles()
        {
            try
            {
                SetPrgMaxValue(10);

                //先下载到服务器上的升级压缩包
                Result res = DownUpdateFile(MILELOR.Cloud.POS.Model.SysPara.srvUpdate, vname);
                // After a failed first attempt the bar shows 4 and DownUpdateFile is called a
                // second time with the same srvUpdate URL and product name.
                if (!res.bResult)
                {
                    SetPrgValue(4);
                    res = new Result();
                    SetText("备用服务器下载升级包...");
                    res = DownUpdateFile(MILELOR.Cloud.POS.Model.SysPara.srvUpdate, vname);
                }
                // The message and log entry appear only after both attempts fail. On success,
                // UpdateFile has already started BwUpDate.exe and called Application.Exit.
                if (!res.bResult)
                {
                    MessageBox.Show(this, "升级文件下载失败，失败原因：" + res.errMsg);
                    MILELOR.Utility.Log.UpdateLog("升级文件下载失败，失败原因：" + res.errMsg);
                }
            }
            catch (ThreadAbortException)
            {
                // This runs when btnClose_Click aborts the thread. The download object's own
                // thread is killed as well.
                if (down != null)
                {
                    down.KillThread();
                }
            }
            catch (Exception ex)
            {
                // DownUpdateFile turns its own failures into a Result. Exceptions reaching this
                // block therefore come from the progress and text helpers, the message boxes or
                // the log calls.
                MILELOR.Utility.Log.WriteLog(typeof(FrmUpdateApp), ex);
                MILELOR.Utility.Log.UpdateLog("程序下载失败，失败原因：" + ex.Message);
                MessageBox.Show(this, "下载更新程序失败！");


            }



        }


        public Result DownUpdateFile(string fileUrl, string sProName)
        {
            string updateFile = string.Empty;
            string tmpFilePath = string.Empty;
            string down_url = string.Empty;
            Result re = new Result();

            try
            {
                //清除
                if (File.Exists(Path.Combine(appPath, "DownTmp", "Update.upd"))) File.Delete(Path.Combine(appPath, "DownTmp", "Update.upd"));

                //更新目录
                tmpFilePath = Path.Combine(appPath , "DownTmp");
                // The earlier Update.upd is removed first, so each attempt starts with no package
                // at that path.
                if (!Directory.Exists(tmpFilePath)) Directory.CreateDirectory(tmpFilePath);
                SetPrgValue(1);
                updateFile = GetUpdateFileZipNew(sProName);
                //下载升级文件
                Uri uri = new Uri(fileUrl);
                down_url = string.Format("{0}://{1}/{2}/{3}", uri.Scheme, uri.Authority, "UpdateFiles", updateFile);
                // UpdateFile runs as soon as StartDown returns and unpacks DownTmp\Update.upd. The
                // folder and file name given here must match that path.
                down = new MILELOR.Utility.DownLoadFile(1, down_url, tmpFilePath, "Update.upd");
                down.FinishDown += new Action<decimal>(down_FinishDown);
                down.StartDown();
                //更新程序
                UpdateFile();
                re.bResult = true;
            }
            catch (Exception ex)
            {
                if (down != null) down.KillThread();
                re.bResult = false;
                re.errMsg = ex.Message;
            }
            return re;
        } 

        /// <summary>
        /// 下载升级包进度
        /// </summary>
        /// <param name="downSize"></param>
        void down_FinishDown(decimal downSize)
        {
            // downSize is treated as a fraction of the download. For example, 0.6 sets step 3 and
            // 0.95 sets step 6. Values at or below 0.2, and exactly 0.5, 0.7 or 0.9, leave the bar
            // unchanged.
            if (downSize > 0.2m && downSize < 0.5m)
                SetPrgValue(2);
            else if (downSize > 0.5m && downSize < 0.7m)
                SetPrgValue(3);
            else if (downSize > 0.7m && downSize < 0.9m)
                SetPrgValue(4);
            else if (downSize > 0.9m )
                SetPrgValue(6);
        }

        /// <summary>
        /// The steps run in a fixed order: clear back, unpack into Update, back up, run SQL, log,
        /// launch BwUpDate.exe, exit. Any exception propagates to DownUpdateFile's catch.
        /// </summary>
        private void UpdateFile()
        {
            string rootPath = string.Empty;
            string updateFileZip = string.Empty;
            string backFilePath = string.Empty;
            string back_DirPath = string.Empty;
            string back_PosDataPath = string.Empty;
            string src_PosDataPath = string.Empty;

            string src_Path = string.Empty; //原始路径
            string dest_Path = string.Empty; //目标路径
            string back_Path = string.Empty;

            //删除备份目录
            back_DirPath = Path.Combine(appPath, "back");
            // SetFileAttrib clears the read-only flag on the top-level files and deletes them, so
            // the recursive delete does not stop on them. Files in subfolders are not cleared.
            if (Directory.Exists(back_DirPath))
            {
                SetFileAttrib(back_DirPath);
                Directory.Delete(back_DirPath, true);
            }
            //更新文件
            updateFileZip = Path.Combine(appPath, "DownTmp", "Update.upd");
            SetText("解压升级包");
            Thread.Sleep(5000);

            // The archive format for Zip.UnZip comes from BizCommon. The package is unpacked into
            // appPath\Update, where UpdateDb later looks for its SQL scripts.
            string zipType = BizCommon.GetZipType();

            string zipFile = Zip.UnZip(updateFileZip, Path.Combine(appPath, "Update"), appPath, zipType, "<zip-password>");
            SetPrgValue(7);
            //备份文件
            SetText("备份文件");
            // BackDataDB logs and rethrows, so a failed backup stops the update before any SQL
            // script runs.
            BackDataDB();//备份数据库及文件
            SetPrgValue(8);
            SetText("更新数据脚本");
            UpdateDb();
            SetPrgValue(10);
            SetText("下载完成，程序会关闭再重启，请稍后...");
            Log.UpdateLog("程序下载成功\n\r程序版本:" + ver + "\n\r更新时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Thread.Sleep(3000);
            // Arguments are the version and the product name. If BwUpDate.exe is not in appPath,
            // StartProcess does nothing, yet the application still exits.
            StartProcess("BwUpDate.exe", ver, vname);
            Application.Exit();


        }


        /// <summary>
        /// 获取程序升级压缩包的名称
        /// </summary>
        /// <param name="sProName"></param>
        /// <returns></returns>
        private string GetUpdateFileZipNew(string sProName)
        {
            // Server package name for each product, ending in .upd; any other name gives
            // Update.upd.
            string sRet = string.Empty;
            switch (sProName)
            {
                case "MILELOR.Cloud.POS.Food":

                    sRet = "Update_food.upd";
                    break;
                case "MILELOR.Cloud.POS.Produce":
                    sRet = "Update_produce.upd";
                    break;
                case "MILELOR.Cloud.POS.SelfSrv":
                    sRet = "Update_selfsrv.upd";
                    break;
                case "MILELOR.Printer":
                    sRet = "Update_printer.upd";
                    break;
                default:
                    sRet = "Update.upd";
                    break;
            }
            return sRet;
        }

        /// <summary>
        /// Invoke runs the assignment synchronously on the UI thread, so the worker waits until the
        /// bar is updated. n must lie between 0 and the maximum of 10.
        /// </summary>
        private void SetPrgValue(int n)
        {
            prgUpFile.Invoke(new ThreadStart(()=>{
                prgUpFile.Value = n;
            }));
        }
        private void SetPrgMaxValue(int n)
        {
            prgUpFile.Invoke(new ThreadStart(() =>
            {
                prgUpFile.Maximum = n;
            }));
        }
        /// <summary>
        /// Same pattern as SetPrgValue, for the status label.
        /// </summary>
        private void SetText(string txt)
        {
            lblFileMsg.Invoke(new ThreadStart(()=>{
                lblFileMsg.Text = txt;
            }));
        }
 

        /// <summary>
        /// 对比解压之后的Update，获取差异列表
        /// </summary>
        /// <returns></returns>
        private List<string> GetLocalFileMd5(List<UpDateFiles> listUpFiles)
        {
            // sVer of each entry is compared with the MD5 of the file at appPath plus sFilename. A
            // name is listed when that file is missing or its hash differs. A null list gives an
            // empty result; on an exception the error is logged and the names collected so far are
            // returned.
            string localFileMd5 = string.Empty;
            string dataFileMd5 = string.Empty;
            string filePath = string.Empty;

            List<string> strDiff = new List<string>();

            try
            {
                if (listUpFiles != null)
                {

                    foreach (UpDateFiles item in listUpFiles)
                    {
                        dataFileMd5 = item.sVer;
                        filePath = Path.Combine(appPath, item.sFilename);
                        if (File.Exists(filePath))
                        {
                            //已经存在
                            localFileMd5 = HashEncode.GetMD5(filePath);
                            if (dataFileMd5 != localFileMd5)
                            {
                                strDiff.Add(item.sFilename);
                            }
                        }
                        else
                        {
                            strDiff.Add(item.sFilename);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmUpdateApp), ex);
            }
            return strDiff;
        }

        /// <summary>
        /// 获取文件的最后访问时间
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private DateTime GetFileDate(string path)
        {
            // Returns the last access time in UTC, or default(DateTime) when the file does not
            // exist.
            DateTime dt = default(DateTime);
            if (File.Exists(path)) 
            {
                dt = File.GetLastAccessTimeUtc(path);
            }
            return dt;
        }

        private DateTime LogStrToDate(string logDate)
        {
            // The text is read as a tick count, so "0" gives default(DateTime). Null or empty also
            // gives the default; non-numeric text throws FormatException to the caller.
            DateTime dt = default(DateTime);
            if (!string.IsNullOrEmpty(logDate))
            {
                long clong = long.Parse(logDate);
                dt = new DateTime(clong);
            }
            return dt;
        }


        /// <summary>
        /// 文件复制
        /// </summary>
        /// <param name="sDir"></param>
        /// <param name="dDir"></param>
        private void Copy(string sDir, string dDir)
        {
            // Only top-level files are copied, and existing targets are overwritten; subfolders
            // are not copied. dDir must already exist, and a missing sDir throws.
            string destFilePath = string.Empty;
            if (Directory.Exists(sDir))
            {
                string[] arr = Directory.GetFiles(sDir);

                for (int i = 0; i < arr.Length; i++)
                {
                    destFilePath = Path.Combine(dDir, Path.GetFileName(arr[i]));
                    File.Copy(arr[i], destFilePath, true);
                }
            }
            else
            {
                throw new Exception("复制文件错误，文件目录没有找到");
            }

        }

        /// <summary>
        /// 杀掉程序进程
        /// </summary>
        /// <param name="proname"></param>
        void KillPro(string proname)
        {
            // proname is compared with ProcessName, which has no .exe extension. Each match is
            // killed and awaited, then the method pauses one second. The first exception ends the
            // loop and is only logged.
            try
            {
                Process[] myeProcess = Process.GetProcesses();
                foreach (Process myProcess in myeProcess)
                {
                    if (myProcess.ProcessName == proname)
                    {
                        myProcess.Kill();
                        myProcess.WaitForExit();
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmUpdateApp), ex);
            }
        }

        /// <summary>
        /// 清除目录下文件的只读属性并删除文件
        /// </summary>
        /// <param name="dirPath"></param>
        public void SetFileAttrib(string dirPath)
        {
            try
            {
                // Errors are logged and swallowed, so a caller's following Directory.Delete may
                // still throw.
                string[] arr = Directory.GetFiles(dirPath);
                for (int i = 0; i < arr.Length; i++)
                {
                    File.SetAttributes(arr[i], FileAttributes.Normal);
                    File.Delete(arr[i]);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmUpdateApp), ex);
            }
        }

        private void StartProcess(string fileName, string ver, string name)
        {
            if (File.Exists(Path.Combine(appPath, fileName)))
            {
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.WorkingDirectory = appPath;
                string addr = SysPara.svrAddr;
                // Version and name are joined by one space; for example 1.0.0
                // MILELOR.Cloud.POS.Food.
                psi.Arguments = ver + " " + name;
                psi.FileName = fileName;
                Process.Start(psi);
            }
        }

        public void BackDataDB()
        {
            try
            {
                // The back directory is rebuilt. Top-level program files are copied into it and
                // PosData files into back\PosData. A missing PosData folder makes Copy throw, and
                // that exception is logged and rethrown.
                string appUpdate_Path = Path.Combine(appPath, "Update");
                string appBack_Path = Path.Combine(appPath, "back");
                string appPosData_Path = Path.Combine(appPath, "PosData");
                string appBackData_Path = Path.Combine(appBack_Path, "PosData");
                if (Directory.Exists(appBack_Path))
                {
                    SetFileAttrib(appBack_Path);
                    Directory.Delete(appBack_Path, true);
                }
                Directory.CreateDirectory(appBack_Path);
                Directory.CreateDirectory(appBackData_Path);
                //备份程序文件
                Copy(appPath, appBack_Path);
                //备份数据库
                Copy(appPosData_Path, appBackData_Path);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmUpdateApp), ex);
                throw;
            }
        }

        /// <summary>
        /// 执行升级包中的数据库脚本（down.sql、up.sql）
        /// </summary>
        void UpdateDb()
        {
            // Each script is optional; down.sql runs before up.sql. The whole file text is passed
            // as one string, labelled "down" or "up", to BizUpdateApp.UpdateDB.
            string updateDir = Path.Combine(appPath, "Update");
            if (Directory.Exists(updateDir))
            {
                string file = Path.Combine(updateDir,"down.sql");
                string file2 = Path.Combine(updateDir,"up.sql");
                if (File.Exists(file))
                {
                    string strSql = File.ReadAllText(file);
                    BizUpdateApp.UpdateDB("down",strSql);
                }
                if (File.Exists(file2))
                {
                    string strSql = File.ReadAllText(file2);
                    BizUpdateApp.UpdateDB("up", strSql);
                }
            }
        }


        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Opens the manual-download address for the archive chosen in the constructor.
            UtilityHandler.OpenWebMgr("http://www.update-host.example:8070/UpdateFiles/" + updateName);
        }

        /// <summary>
        /// Aborting the worker raises ThreadAbortException in UpdateFiles. Any exception from the
        /// abort or the kill is ignored, and the form closes with DialogResult.Cancel.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                if (thd != null)
                {
                    thd.Abort();
                    if (down != null) down.KillThread();
                }
            }
            catch
            {}
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
 
    }
}
