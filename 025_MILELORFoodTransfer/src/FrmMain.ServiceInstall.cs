/*
 * Installs, starts and stops two Windows services (BWPOSSrv and BWUpgradeServiceJalveRel8374),
 * reporting each result in the rtxShowMsg log box and showing the state of BWPOSSrv in
 * lblStateWin. InstallService handles BWPOSSrv first and then the upgrade service. For each one it
 * checks SvrManager.ServiceIsExisted, installs the service through a TransCommon batch call if it
 * is missing, and then starts it with SvrManager.Runing. If installing BWPOSSrv fails, the method
 * stops before it reaches the upgrade service. Label updates inside the service methods go through
 * Invoke, while the small Call_ and gridView1_ handlers set the label directly and must run on the
 * UI thread.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Utility;

using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Transfer.BLL;

namespace MILELOR.Food.Transfer
{
    public partial class FrmMain : FrmBase
    {
        private static object objThread = new object();
        /// <summary>
        /// 文件打开格式
        /// </summary>
        public static string BrowserList = "firefox.exe|chrome.exe|iexplore.exe";
        private static object objText = new object();

        //启动服务
        private void InstallService()
        {
            try
            {
                this.ShowMsg();
                // strlog is shared by every SvrManager and TransCommon call in this method as
                // their error text; after CallBATPOS or CallBATYunFoods an empty value is taken as
                // a successful install.
                string strlog = string.Empty;
                // Without administrator rights nothing is installed or started; only a warning is
                // logged.
                if (!Utils.IsAdminLogin())
                {
                    AppUtils.Append(false, "警告：软件必须以[管理员身份]登录Windows或者以[管理员身份]运行软件,否则无法注册和运行相关服务!", rtxShowMsg, Tl.GetLongNowDate);
                    return;
                }
                // A missing service is installed and then started, while an existing one is only
                // started.
                if (!SvrManager.ServiceIsExisted(new string[] { "BWPOSSrv" }))
                {
                    AppUtils.Append(true, "正在安装门店餐饮服务,请稍等...", rtxShowMsg, Tl.GetLongNowDate);
                    //如果不存在,创建服务
                    TransCommon.CallBATPOS(out strlog);

                    // A non-empty strlog means the install failed, and the return skips both the
                    // status refresh below and the whole upgrade-service section.
                    if (!String.IsNullOrEmpty(strlog))
                    {
                        AppUtils.Append(false, "门店餐饮服务安装失败，错误消息：" + strlog, rtxShowMsg, Tl.GetLongNowDate);
                        return;
                    }
                    else
                    {
                        // The label shows "stopped" as soon as the install succeeds, so a failed
                        // start leaves it there until the state query further down overwrites it.
                        lblStateWin.Invoke(new ThreadStart(delegate { lblStateWin.Text = "服务状态：停止"; }));
                        AppUtils.Append(true, "门店餐饮服务安装成功！", rtxShowMsg, Tl.GetLongNowDate);
                        if (!SvrManager.Runing("BWPOSSrv", ref strlog, null, true))
                        {
                            AppUtils.Append(false, "门店餐饮服务启动失败，失败原因:" + strlog, rtxShowMsg, Tl.GetLongNowDate);
                        }
                        else
                        {
                            lblStateWin.Invoke(new ThreadStart(delegate { lblStateWin.Text = "服务状态：运行中"; }));
                            AppUtils.Append(true, "门店餐饮服务启动成功", rtxShowMsg, Tl.GetLongNowDate);
                        }
                    }
                }
                else
                {
                    if (!SvrManager.Runing("BWPOSSrv", ref strlog, null, true))
                    {
                        // This branch treats a false return carrying this exact text as "already
                        // running" rather than as a failure, so the literal must match the text
                        // SvrManager writes into strlog.
                        if (strlog == "服务已经启动")
                        {
                            lblStateWin.Invoke(new ThreadStart(delegate { lblStateWin.Text = "服务状态：运行中"; }));
                        }
                        else
                            AppUtils.Append(false, "门店餐饮服务启动失败，失败原因:" + strlog, rtxShowMsg, Tl.GetLongNowDate);
                    }
                    else
                    {
                        lblStateWin.Invoke(new ThreadStart(delegate { lblStateWin.Text = "服务状态：运行中"; }));
                        AppUtils.Append(true, "门店餐饮服务启动成功", rtxShowMsg, Tl.GetLongNowDate);
                    }
                }

                // Whichever branch ran above, the label is re-read from the service's actual
                // state: 1 shows none, 2 stopped, 3 running, and any other value leaves the label
                // unchanged.
                int serviceStateStatus = SvrManager.Type("BWPOSSrv");
                switch (serviceStateStatus)
                {
                    case 1: lblStateWin.Invoke(new ThreadStart(delegate { lblStateWin.Text = "服务状态：无"; })); break;
                    case 2: lblStateWin.Invoke(new ThreadStart(delegate { lblStateWin.Text = "服务状态：停止"; })); break;
                    case 3: lblStateWin.Invoke(new ThreadStart(delegate { lblStateWin.Text = "服务状态：运行中"; })); break;
                }

                //门店升级服务安装
                if (!SvrManager.ServiceIsExisted(new string[] { "BWUpgradeServiceJalveRel8374" }))
                {
                    AppUtils.Append(true, "正在安装门店餐饮升级服务,请稍等...", rtxShowMsg, Tl.GetLongNowDate);
                    //如果不存在,创建服务
                    TransCommon.CallBATYunFoods(out strlog);

                    // As with BWPOSSrv, a non-empty strlog marks a failed install; here the return
                    // only skips the start attempt for the upgrade service.
                    if (!String.IsNullOrEmpty(strlog))
                    {
                        AppUtils.Append(false, "门店餐饮升级服务安装失败，错误消息：" + strlog, rtxShowMsg, Tl.GetLongNowDate);
                        return;
                    }
                    else
                    {
                        AppUtils.Append(true, "门店餐饮升级服务安装成功！", rtxShowMsg, Tl.GetLongNowDate);
                        if (!SvrManager.Runing("BWUpgradeServiceJalveRel8374", ref strlog, null, true))
                        {
                            AppUtils.Append(false, "门店餐饮升级服务启动失败，失败原因:" + strlog, rtxShowMsg, Tl.GetLongNowDate);
                        }
                        else
                        {

                            AppUtils.Append(true, "门店餐饮升级服务启动成功", rtxShowMsg, Tl.GetLongNowDate);
                        }
                    }
                }
                else
                {
                    if (!SvrManager.Runing("BWUpgradeServiceJalveRel8374", ref strlog, null, true))
                    {
                        // An upgrade service that is already running is neither logged nor shown,
                        // since the label reflects only BWPOSSrv.
                        if (strlog == "服务已经启动")
                        {

                        }
                        else
                            AppUtils.Append(false, "门店餐饮升级服务启动失败，失败原因:" + strlog, rtxShowMsg, Tl.GetLongNowDate);
                    }
                    else
                    {
                        AppUtils.Append(true, "门店餐饮升级服务启动成功", rtxShowMsg, Tl.GetLongNowDate);
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception ends the whole sequence at the step that threw; the user sees a
                // generic message and the exception itself goes to the log.
                AppUtils.Append(false, "安装服务出错，详细请参考LOG日志", rtxShowMsg, Tl.GetLongNowDate);
                Log.WriteLog(this.GetType(), ex);
            }
        }

        //无服务-包括门店在内
        private void gridView1_NoService()
        {
            // Sets the label directly with no Invoke, so the caller must be on the UI thread; the
            // same holds for the other handlers below.
            lblStateWin.Text = "服务状态：无";
        }

        //停止服务
        private void gridView1_StopService()
        {
            lblStateWin.Text = "服务状态：停止";
        }

        private void gridView1_StartService()
        {
            lblStateWin.Text = "服务状态：运行中";
        }

        private void gridView1_StartUpService()
        {           
            lblStateWin.Text = "服务状态：运行中";
        }

        #region 安装反应--回调
        /// <summary>
        /// 无服务
        /// </summary>
        private void Call_NoService()
        {
            lblStateWin.Text = "服务状态：无";
        }

        /// <summary>
        /// 服务停止
        /// </summary>
        private void Call_Stop()
        {
            lblStateWin.Text = "服务状态：停止";
        }

        /// <summary>
        /// 服务运行中
        /// </summary>
        private void Call_Runing()
        {
            lblStateWin.Text = "服务状态：运行中";
        }

        /// <summary>
        /// 升级服务安装反应
        /// </summary>
        private void Call_UpgradeServerInstalled()
        {
            // Shows labelDBPath before starting, then reuses the start button's click handler.
            labelDBPath.Visible = true;
            // The handler receives null sender and null event args, so btnStartWin_Click must not
            // depend on either.
            this.btnStartWin_Click(null, null);
        }

        /// <summary>
        /// 启动餐饮服务反应
        /// </summary>
        private void Call_BWPOSSrvStarted()
        {
            this.btnStartWin_Click(null, null);
        }

        /// <summary>
        ///启动升级服务反应
        /// </summary>
        private void Call_UpgradeServerStarted()
        {
            this.btnStartWin_Click(null, null);
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        private void Call_Stoped()
        {
            lblStateWin.Text = "服务状态：停止";
        }

        #endregion

        #region 安装餐饮门店服务
        //启动门店服务
        private void StartStoreService()
        {
            string strlog = string.Empty;
            // Only BWPOSSrv is started here, with no administrator or existence check; on failure
            // the reason comes back through strlog.
            if (SvrManager.Runing("BWPOSSrv", ref strlog, null, true))
            {
                lblStateWin.Invoke(new ThreadStart(delegate { lblStateWin.Text = "服务状态：运行中"; }));
                AppUtils.Append(true, "门店餐饮服务启动成功！", rtxShowMsg, Tl.GetLongNowDate);
            }
            else
            {
                AppUtils.Append(false, "门店餐饮服务启动失败，失败原因:" + strlog, rtxShowMsg, Tl.GetLongNowDate);
            }
        }

        /// <summary>
        /// 服务运行中
        /// </summary>
        private void Call_Started()
        {
            lblStateWin.Text = "服务状态：运行中";
        }

        //停止门店服务
        private void StopStoreService()
        {
            string strlog = string.Empty;
            // Stops only BWPOSSrv; the label changes to "stopped" only on success, so after a
            // failed stop it keeps its previous text.
            if (SvrManager.Stop("BWPOSSrv", ref strlog))
            {
                lblStateWin.Invoke(new ThreadStart(delegate { lblStateWin.Text = "服务状态：停止"; }));
                AppUtils.Append(true, "门店餐饮服务停止成功！", rtxShowMsg, Tl.GetLongNowDate);
            }
            else
            {
                AppUtils.Append(false, "门店餐饮服务停止失败，失败原因:" + strlog, rtxShowMsg, Tl.GetLongNowDate);
            }
        }

        /// <summary>
        /// 服务停止
        /// </summary>
        private void Call_Stopped()
        {
            lblStateWin.Text = "服务状态：停止";
        }
        #endregion
    }

}
