/*
 * A borderless splash form that applies the files placed in an Update folder beside the
 * executable. On load it shows the local assembly version and starts UpdateFiles on a background
 * thread. That thread backs up the program folder's top-level files into back, stops the running
 * programs, copies the Update files over the program folder and starts one program again. KillPro,
 * Copy and SetFileAttrib are the helpers it uses along the way. Message boxes go through Invoke
 * because the work runs off the UI thread, and each path through UpdateFiles finishes by calling
 * Close.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace MILELOR.Cloud.POS.Update
{
    public partial class FrmUpdateApp : Form
    {
        string ver = string.Empty;
        string vname = string.Empty;
        /// <summary>
        /// Name of the folder under the program directory that holds the new files; the constructor
        /// fixes it to Update.
        /// </summary>
        string updateName = string.Empty;

        /// <summary>
        /// An empty _name becomes MILELOR.Cloud.POS. That name is the main process to stop and,
        /// with .exe appended, the fallback program to restart.
        /// </summary>
        public FrmUpdateApp(string _ver,string _name="")
        {
            ver = _ver;
            vname = _name;
            // Only an exact empty string is replaced; a null passed explicitly stays null.
            if (vname == "") { vname = "MILELOR.Cloud.POS"; }
            updateName = "Update";
            InitializeComponent();
        }
     
        private void FrmUpdateApp_Load(object sender, EventArgs e)
        {
            lblVer.Text = BizGetLocalVer();
            // The thread is a background thread so that, if it is still running when the form
            // closes, it does not keep the process alive.
            Thread t = new Thread(UpdateFiles);
            t.IsBackground = true;
            t.Start();
        }


        public void UpdateFiles()
        {
            try
            {
                bool reStart = false;
                // The folder of the running executable is used as the base, not the current
                // working directory.
                string dir = Path.GetDirectoryName(Application.ExecutablePath);

                string updatepath = Path.Combine(dir, updateName);
                string backpath = Path.Combine(dir, "back");

                // SetFileAttrib first clears read-only flags on the top-level files of back, so
                // the recursive delete can remove them.
                if (Directory.Exists(backpath))
                {
                    //删除文件夹和里面的所有文件
                    SetFileAttrib(backpath);
                    Directory.Delete(backpath,true);
                }
                // The backup is refreshed before anything is stopped. Copy takes only top-level
                // files, so subfolders, including Update and back itself, are not copied into it.
                Directory.CreateDirectory(backpath);
                Copy(dir, backpath);

                if (Directory.Exists(updatepath))
                {
                    // A half-second pause comes before the first stop attempt.
                    Thread.Sleep(500);
                    // There are at most 10 rounds. Each KillPro call sleeps 1 s after its scan, so
                    // a round in which all three calls succeed takes about 3 s. A failed round
                    // waits a further 0.5 s before retrying.
                    for (int k = 0; k < 10; k++)
                    {
                        bool p = KillPro(vname);
                        bool c = KillPro("MILELOR.Cloud.POS.Food");
                        bool h = KillPro("MILELOR.Printer");
                        // The restart happens only when all three KillPro calls succeed in the
                        // same round. KillPro also reports success when no such process is
                        // running, so a program that is absent does not block the update.
                        if (p && c != false && h)
                        {
                            reStart = true;
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                    if (reStart)
                    {
                        ///复制文件
                        Copy(updatepath, dir);
                        // The first existing file wins: the Food executable, then the Printer
                        // executable, otherwise vname with .exe. For example, with the default
                        // vname and neither of the first two present, MILELOR.Cloud.POS.exe is
                        // started.
                        if (File.Exists(Path.Combine(dir, "MILELOR.Cloud.POS.Food.exe")))
                        {
                            System.Diagnostics.Process.Start("MILELOR.Cloud.POS.Food.exe");
                        }
                        else if (File.Exists(Path.Combine(dir, "MILELOR.Printer.exe")))
                        {
                            System.Diagnostics.Process.Start("MILELOR.Printer.exe");
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(vname + ".exe");
                        }
                      
                        ///重启动程序
                    }
                    else
                    {
                        // Invoke runs the message box on the UI thread and waits until it is
                        // dismissed, so Close runs only after the user closes it.
                        Invoke((MethodInvoker)(() => MessageBox.Show("无法关闭旧程序,可能其它程序正在使用，请重新升级！")));
                    }
                }
                else
                {
                    // With no Update folder, nothing is stopped or copied, but back has already
                    // been rebuilt.
                    Invoke((MethodInvoker)(() => MessageBox.Show("升级包未找到!")));
                }
                Close();
            }
            catch (System.Exception e)
            {
                // A failure inside Copy or SetFileAttrib is logged there and then logged again
                // here, so it appears twice in the log.
                Log.Write(e);
                Invoke((MethodInvoker)(() => MessageBox.Show("更新文件失败,请重试!" + e.Message)));
                Close();
            }
        }

        /// <summary>
        /// Returns the file's last access time in UTC, or DateTime.MinValue when the file does not
        /// exist.
        /// </summary>
        private DateTime GetFileDate(string path)
        {
            DateTime date = default(DateTime);
            if (System.IO.File.Exists(path))
            {
                date = System.IO.File.GetLastAccessTimeUtc(path);
            }
            return date;
        }
        /// <summary>
        /// The text is read as a tick count: "0" gives DateTime.MinValue, as do null and empty
        /// strings. Non-numeric text throws FormatException, and a count outside DateTime's range
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private DateTime LogStrToDate(string logDate)
        {
            DateTime date = default(DateTime);

            if (!string.IsNullOrEmpty(logDate))
            {
                long l = long.Parse(logDate);
                date = new DateTime(l);
            }
            return date;
        }
        /// <summary>
        /// This is a flat copy: only files directly in sDir are copied into dDir, and subfolders
        /// are left out.
        /// </summary>
        private void Copy(string sDir, string dDir)
        {
            string logStr = string.Empty;
            try
            {
                // Read-only flags are cleared in both folders first, so File.Copy with overwrite
                // can replace files marked read-only.
                SetFileAttrib(dDir);
                SetFileAttrib(sDir);
                if (Directory.Exists(sDir))
                {
                    String[] files = Directory.GetFiles(sDir);
                    for (int I = 0; I < files.Length; I++)
                    {
                        logStr = Path.Combine(dDir, Path.GetFileName(files[I]));
                        File.Copy(files[I], logStr, true);
                    }
                }
                else
                {
                    throw new Exception("复制文件错误，文件目录没有找到");
                }
            }
            catch (System.Exception ex)
            {
                Log.Write(ex);
                // The exception is rethrown after logging, so UpdateFiles stops at the first file
                // that fails to copy.
                throw ex;
            }
        }
        /// <summary>
        /// The name is compared exactly and case-sensitively with Process.ProcessName, which
        /// carries no .exe extension.
        /// </summary>
        private bool KillPro(string proname)
        {
            bool l = false;
            try
            {
                Process[] ps = Process.GetProcesses();
                foreach (Process p in ps)
                {
                    if (p.ProcessName == proname)
                    {
                        p.Kill();
                        // Waiting for exit ensures the program is gone before its files are
                        // overwritten.
                        p.WaitForExit();
                    }
                }
                System.Threading.Thread.Sleep(1000);
                // The result is true also when nothing matched. It is false only when an exception
                // occurs, for example when Kill is refused; that exception is logged and causes
                // another round in UpdateFiles.
                l = true;
            }
            catch (System.Exception ex)
            {
                Log.Write(ex);
            }
            return l;
        }
        /// <summary>
        /// 设置只读属性为正常
        /// </summary>
        /// <param name="dirPath"></param>
        public void SetFileAttrib(string dirPath)
        {
            // A failure on a single file is swallowed. Only a failure to list the folder, such as
            // a missing directory, is logged and rethrown.
            try
            {
                String[] files = Directory.GetFiles(dirPath);
                // 设置当前目录的文件为可写状态
                for (int j = 0; j < files.Length; j++)
                {
                    try
                    {
                        System.IO.File.SetAttributes(files[j], System.IO.FileAttributes.Normal);
                    }
                    catch { }
                }
            }
            catch (System.Exception ex)
            {
                Log.Write(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取本地文件的版本号
        /// </summary>
        /// <returns></returns>
        public string BizGetLocalVer()
        {
            // This is the fallback version, returned when the executable cannot be loaded or its
            // version cannot be read.
            string ver = "1.0.0.1";
            try
            {
                string manifestPath = Application.ExecutablePath;
                System.Reflection.Assembly a = System.Reflection.Assembly.LoadFile(manifestPath);
                System.Reflection.AssemblyName b = a.GetName();
                ver = b.Version.ToString();
            }
            catch (System.Exception)
            { }
            return ver;
        }
    }
}
