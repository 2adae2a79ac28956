/*
 * Switches the main form between offline and online mode through the network label, and hides the
 * payment display panel on a timer tick. A click while the label reads "联网" drops to offline at
 * once; otherwise connectivity is tested under a timeout, a login runs if no session key is held
 * yet, and the SysPara flags, label text and oldNet are updated to match. Any exception in the
 * online path is logged and reported as false.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Colund.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    #region 窗体

    public partial class FrmMain : FrmBase
    {
        #region 界面操作

        /// <summary>
        /// 交易菜单Tick事件
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            // The panel is hidden and the timer stopped only once; later ticks while the panel is
            // hidden do nothing.
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.Visible = false;
                (sender as Timer).Stop();
            }
        }

        ///<summary>
        ///手动设置联机
        ///</summary>
        private bool Manualnet()
        {
            return NetControl();
        }

        #endregion 界面操作

        #region 联网

        ///<summary>
        ///按联网/脱机组按钮显示若干内容
        ///</summary>
        private void lblNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }

        public bool NetControl()
        {
            // The label text is the mode state: "联网" means online, so a click from there goes
            // offline without any network check.
            if (lblNet.Text == "联网")
            {
                lblNet.Text = "断网";
                SysPara.LostNet = true;
                SysPara.Net = false;
                return true;
            }
            else
            {
                try
                {
                    // TestBussNet runs under SysPara.LostNetTimeout; a false result shows the
                    // message box and returns false, leaving the flags unchanged.
                    if (RunTimeout.RunTaskWithTimeout<bool>(TestBussNet, SysPara.LostNetTimeout))  //测试网线联通性加超时限制
                    {
                        BizSysOper oBizSysOper = new BizSysOper();
                        UserInfo oCurUserInfo = new UserInfo();
                        // An empty or null Key means no successful login yet; a held key restores
                        // online mode directly without logging in again.
                        if (string.IsNullOrEmpty(SysPara.Key)) //还没登录过的话就登录一次
                        {
                            // When oldNet equals NetState.Netfrist the login block is skipped, and
                            // the method still returns true without touching the label or flags.
                            if (oldNet != NetState.Netfrist)
                            {
                                oCurUserInfo.iSoftid = SysPara.softid;
                                oCurUserInfo.sIsfast = "0";
                                oCurUserInfo.sUserId = SysPara.operId;
                                oCurUserInfo.sUserPwd = SysPara.Pwd;
                                string sOldNetText = lblNet.Text;
                                bool bOldLostNet = SysPara.LostNet;
                                lblNet.Text = "正在登录...";
                                // LostNet is cleared before LoginSvr runs; if it throws, the
                                // label and LostNet are put back as they were.
                                SysPara.LostNet = false;
                                LoginUserResult result;
                                try
                                {
                                    result = oBizSysOper.LoginSvr(oCurUserInfo);
                                }
                                catch
                                {
                                    lblNet.Text = sOldNetText;
                                    SysPara.LostNet = bOldLostNet;
                                    // The rethrow reaches the outer catch, so a failed LoginSvr
                                    // ends with a log entry and a false return after the label is
                                    // restored.
                                    throw;
                                }
                                // On success the key is stored and UpdateData runs before oldNet
                                // becomes Netin.
                                if (result.bResult)
                                {
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    SysPara.Key = result.sKey;
                                    lblNet.Text = "联网";
                                    UpdateData();
                                    oldNet = NetState.Netin;
                                }
                                else
                                {
                                    // A rejected login still counts as online: Net is true and the
                                    // method returns true, but the label reads "联网,未登录" and the
                                    // connect handler is invoked directly with null sender and
                                    // args.
                                    lblNet.Text = "联网,未登录";
                                    SysPara.Net = true;
                                    SysPara.LostNet = false;
                                    bntConNet_Click(null, null);
                                }
                            }
                        }
                        else
                        {
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            lblNet.Text = "联网";
                            UpdateData();
                            oldNet = NetState.Netin;
                        }

                        return true;
                    }
                    else
                    {
                        MessageBoxEx.Show("网络不佳或无法连接网络，无法进入联网模式！", "", false);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                    
                    return false;
                }
            }
        }

        #endregion 联网

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit dispose and only when the container
            // exists; the base class is always called.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    #endregion 窗体
}
