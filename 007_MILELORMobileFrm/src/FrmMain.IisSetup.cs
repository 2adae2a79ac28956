/*
 * Installs and checks IIS from the form and reports progress through UtilityMessage_doMsg and
 * status labels. CheckAndSetupIIS first calls IISSetup.SetupIIS. If the environment label mentions
 * a DISM log, it extracts BWIISBat.zip into the base directory and runs dsim_iis75x.bat from
 * there. Next, while the labels still show the pending text, it checks whether IIS is installed
 * and running. If IIS was not found missing, it registers ASP.NET 4.0. Every control update goes
 * through Invoke when called off the UI thread, and both the normal end and the early exits hide
 * the progress label and re-enable the check button.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Media;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using MILELOR.IISMgr;
using MILELOR.Utility;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.OleDb;
using MILELOR.Mobile.Model;
using System.Net.Sockets;
using MILELOR.Mobile.BLL;

namespace MILELOR.Mobile.Frm
{
    public partial class FrmMain : Form
    {
        public static bool IsMaskLauer = false;
        public static string IISFinalName = string.Empty;
        public static string ConfigNameType = string.Empty;
        public static bool isCheckIISAll = false;
        public static string softDBName = string.Empty;

        public static string SDSaveUp = "0"; 

        public static Thread thSendMsg = null;
        public static string GetSendMsdThred = "0";
        public static bool SendMsgThredLX = true;
        public static int GetSendMsgThredSleepTine = 1;
        public static ConfigSendMsgSer configSendMsg = null;

        public static Thread thSendMsg_sd = null;
        public static string GetSendMsdThred_sd = "0";
        public static bool SendMsgThredLX_sd = true;
        public static int GetSendMsgThredSleepTine_sd = 1;

        /// <summary>
        /// The checks run in a fixed order because isHJError, set by the install check, decides
        /// whether ASP.NET registration happens later; every control write is guarded by
        /// InvokeRequired so the method can run on a worker thread.
        /// </summary>
        private void CheckAndSetupIIS()
        {
            var strInfo = new IISSetup().SetupIIS();

            bool isHJError = false;
            // The batch-script path is chosen only by the label's text, so changing the wording
            // written to lbSetupHJ elsewhere changes whether this branch runs.
            if (lbSetupHJ.Text.Contains("找到DISM日志") || lbSetupHJ.Text.Contains("dism.log"))
            {
                // Without the archive there is no script to run, so the method returns early after
                // hiding the progress label and re-enabling the check button.
                if (!File.Exists(Path.Combine(Tl.GetBaseDirectory, "BWIISBat.zip")))
                {
                    UtilityMessage_doMsg(true, "缺少[BWIISBat.zip]必要系统资源文件!");
                    ResetCheckControls();
                    return;
                }
                // Extracting into Tl.GetBaseDirectory puts dsim_iis75x.bat in the same directory
                // that CallBATIIS is given below.
                var isOk = ZipClass.UnZipOne(
                         Path.Combine(Tl.GetBaseDirectory, "BWIISBat.zip"),
                         Tl.GetBaseDirectory
                        );
                if (!isOk)
                {
                    UtilityMessage_doMsg(true, "解压[BWIISBat.zip]失败!");
                    ResetCheckControls();
                    return;
                }

                string resultStr = string.Empty;

                if (label40.InvokeRequired)
                {
                    MethodInvoker miInfo = delegate
                    {
                        label40.Text = "如果出现服务组件异常,请在根目录 " + Tl.GetBaseDirectory + "手动调用[dsim_iis75x.bat]文件！";
                    };
                    label40.Invoke(miInfo);
                }
                else
                {
                    label40.Text = "如果出现服务组件异常,请在根目录 " + Tl.GetBaseDirectory + "手动调用[dsim_iis75x.bat]文件！";
                }
                UtilityMessage_doMsg(true, "已检测完毕,此系统不支持一键安装【IIS7服务】,开始调用[dsim_iis75x.bat]安装服务，请等待");
                // Keeps the message on screen for two seconds before the batch call blocks this
                // thread.
                System.Threading.Thread.Sleep(2000);

                // The batch output comes back through resultStr and is shown as the next message.
                IISSetup.CallBATIIS(Tl.GetBaseDirectory, "dsim_iis75x.bat", out resultStr);
                UtilityMessage_doMsg(true, resultStr);
            }
            // The install check runs only while the label still has its pending text, so a label
            // already set by an earlier step skips it.
            if (lbSetupHJ.Text == "待检测")
            {
                bool IS_IIS = (new IISAdminLib()).checkIIS();
                if (IS_IIS)
                {
                    if (lbSetupHJ.InvokeRequired)
                    {
                        MethodInvoker miInfo = delegate
                        {
                            lbSetupHJ.Text = "已安装IIS";
                        };
                        lbSetupHJ.Invoke(miInfo);
                    }
                    else
                    {
                        lbSetupHJ.Text = "已安装IIS";
                    }
                }
                else
                {
                    // Setting this flag skips ASP.NET registration, since there is no IIS to
                    // register it with.
                    isHJError = true;

                    UtilityMessage_doMsg(true, "已检测完毕,此系统不支持安装【IIS7服务】，请手动安装IIS服务");
                    var fileh = Path.Combine(Tl.GetBaseDirectory, @"IIS服务器安装步骤.docx");

                    if (fileh.Equals(""))
                    {
                        UtilityMessage_doMsg(true, "请在安卓服务端更目录打开[IIS服务器安装步骤.docx]文件查看安装步骤");
                    }
                    // The setup guide is opened in Explorer only when the file is really present
                    // in the base directory.
                    if (File.Exists(fileh))
                    {
                        System.Diagnostics.Process.Start("explorer.exe", fileh);
                    }
                }
            }

            // The running check is likewise limited to the pending state, and the label is left
            // unchanged if IIS is not running.
            if (lbSetupStatus.Text == "待检测")
            {
                if ((new IISAdminLib()).checkIISRun())
                {
                    if (lbSetupStatus.InvokeRequired)
                    {
                        MethodInvoker miInfo = delegate
                        {
                            lbSetupStatus.Text = "运行";
                        };
                        lbSetupStatus.Invoke(miInfo);
                    }
                    else
                    {
                        lbSetupStatus.Text = "运行";
                    }
                }
            }

            if (!isHJError)
            {
                // Registration runs when either pool is absent, for example when "ASP.NET v4.0
                // Classic" exists but "ASP.NET v4.0" does not.
                if (!IISAppPools.IsAppPoolName(@"ASP.NET v4.0 Classic") || !IISAppPools.IsAppPoolName(@"ASP.NET v4.0"))
                {
                    UtilityMessage_doMsg(true, "注册.net V4.0服务...");

                    var strError = string.Empty;
                    // On failure strError carries the reason, which is shown instead of the
                    // success message.
                    if (!FrmConfig.AspNetReg(out strError))
                    {
                        UtilityMessage_doMsg(true, strError);
                    }
                    else
                        UtilityMessage_doMsg(true, "注册.net V4.0服务成功...");
                }
            }

            // The method reaches these final steps whatever the earlier checks found, including a
            // failed registration.
            if (lbSetupMsg.InvokeRequired)
            {
                MethodInvoker miInfo = delegate
                {
                    lbSetupMsg.Visible = false;
                };
                lbSetupMsg.Invoke(miInfo);
            }
            else
            {
                lbSetupMsg.Visible = false;
            }

            if (btnIISHJ.InvokeRequired)
            {
                MethodInvoker miInfo = delegate
                {
                    btnIISHJ.Enabled = true;
                };
                btnIISHJ.Invoke(miInfo);
            }
            else
            {
                btnIISHJ.Enabled = true;
            }
        }

        /// <summary>
        /// Both control updates share one delegate, marshalled through the form's own Invoke, so
        /// the early returns in CheckAndSetupIIS leave the controls as the normal end does.
        /// </summary>
        private void ResetCheckControls()
        {
            MethodInvoker miReset = delegate
            {
                lbSetupMsg.Visible = false;
                btnIISHJ.Enabled = true;
            };
            if (InvokeRequired)
                Invoke(miReset);
            else
                miReset();
        }

    }
}
