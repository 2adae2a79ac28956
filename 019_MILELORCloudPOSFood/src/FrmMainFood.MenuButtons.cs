/*
 * Runs the main food-sale form's connectivity polling, its configurable menu buttons, category and
 * item paging, payment checks and manual price changes. TestNet loops every two seconds, moves the
 * shared oldNet field between NetOk, NetNoLogin and NetDownData, logs in when no session key is
 * held, and calls UpdateData when the connection comes back. LoadBtnMenu writes menu codes into
 * the Tag of eight buttons. Each of those buttons sends a non-null Tag to btnMenuCode_Click, which
 * checks an authorization code before opening the matching window. Paging state lives in the
 * shared fields clsIndex, clsSubIndex and indexPage1, and itemCls_ItemSubClsPageSize enables the
 * subcategory page buttons from the page count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;


using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using System.Configuration;
using MILELOR.Cloud.POS.BLL;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood : Form
    {
        /// <summary>
        /// Returns true as soon as the primary proxy check succeeds. Only when it fails are the
        /// three fallback endpoints decrypted from appSettings and handed to BizCommon.TestNet, so
        /// the config reads and decryption happen only on that path.
        /// </summary>
        private bool TestBussNet()
        {
            bool bResult = PosProxy.TestNet();
            if (!bResult)
            {
                string service2 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service2"]);
                string service3 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service3"]);
                string service4 = EncryptUtil.Decrypt(ConfigurationManager.AppSettings["Service4"]);
                bResult = MILELOR.Cloud.POS.BLL.BizCommon.TestNet(service2, service3, service4);
            }
            return bResult;
        }

        /// <summary>
        /// Sets the network status label from any thread. Off the UI thread it marshals through
        /// Invoke, so the calling thread blocks until the UI thread has applied the text.
        /// </summary>
        private void SetNetText(string text)
        {
            if (this.lblNet.InvokeRequired)
                this.lblNet.Invoke(new ThreadStart(delegate { this.lblNet.Text = text; }));
            else
                this.lblNet.Text = text;
        }

        /// <summary>
        /// 检测网络
        /// </summary>
        private void TestNet()
        {
            // The same BizSysOper and UserInfo instances are reused on every cycle, and the
            // UserInfo fields are refilled from SysPara before each login attempt.
            MILELOR.Cloud.POS.BLL.BizSysOper bll = new MILELOR.Cloud.POS.BLL.BizSysOper();
            MILELOR.Cloud.POS.Model.UserInfo userInfo = new MILELOR.Cloud.POS.Model.UserInfo();
            // Loops forever with no exit condition, so this method must run on its own thread
            // rather than on the UI thread. Every label update goes through Invoke when it is
            // needed for that reason.
            while (true)
            {
                try
                {
                    // The check is bounded by SysPara.LostNetTimeout. If the wrapper or the check
                    // throws, the catch below logs the error and the rest of the cycle is skipped,
                    // including the pending-upload count refresh, before the two-second sleep.
                    bool bResult = MILELOR.Utility.RunTimeout.RunTaskWithTimeout<bool>(TestBussNet, SysPara.LostNetTimeout);
                    if (bResult)
                    {
                        // When SysPara.LostNet is true, a successful check changes nothing: the
                        // Net flag, the status label and oldNet all keep their values, and only
                        // the pending count below is refreshed.
                        if (SysPara.LostNet == false)
                        {
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                // While oldNet is NetNoLogin, a failed login is not retried on
                                // later cycles. A new login attempt happens only after the state
                                // changes, for example to NetDownData after a failed check or to
                                // NetOk through bntConNet_Click.
                                if (oldNet != NetState.NetNoLogin)
                                {
                                    userInfo.iSoftid = SysPara.softid;
                                    userInfo.sIsfast = "0";
                                    userInfo.sUserId = SysPara.operId;
                                    userInfo.sUserPwd = SysPara.Pwd;
                                    // Marshalled to the UI thread, like lblUpdata below.
                                    SetNetText("正在登录...");
                                    LoginUserResult rettular = bll.LoginSvr(userInfo);
                                    if (rettular.bResult)
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = rettular.sKey;
                                        SetNetText("联网");
                                        // After a successful login, the update thread is started
                                        // only when recovering from an outage (NetDownData). A
                                        // login straight after a NetNoLogin state does not trigger
                                        // it.
                                        if (oldNet == NetState.NetDownData)
                                            UpdateData();

                                        oldNet = NetState.NetOk;
                                    }
                                    else
                                    {
                                        SetNetText("联网,未登录");
                                        SysPara.Net = false;
                                        // ShowHideBntConNet flips visibility instead of setting
                                        // it. Entering NetNoLogin here and leaving it on a later
                                        // failed check (the call below) are therefore paired,
                                        // which shows and then hides the reconnect button.
                                        ShowHideBntConNet();
                                        oldNet = NetState.NetNoLogin;
                                    }
                                }
                            }
                            else
                            {
                                // A session key already exists, so no login is needed. The update
                                // thread starts on any transition into NetOk from another state,
                                // and then does not start again while the state stays NetOk.
                                SysPara.Net = true;
                                SetNetText("联网");
                                if (oldNet != NetState.NetOk)
                                    UpdateData();
                                oldNet = NetState.NetOk;
                            }
                        }
                    }
                    else
                    {

                        // Every failed check sets NetDownData, whatever the previous state was.
                        // The button toggle runs only when leaving NetNoLogin, which keeps the
                        // show and hide calls balanced.
                        SysPara.Net = false;
                        SetNetText("断网");
                        if (oldNet == NetState.NetNoLogin)
                            ShowHideBntConNet();
                        oldNet = NetState.NetDownData;
                    }
                    // The pending-upload count is read on every cycle, whether the check passed or
                    // failed. It is read on this worker thread, and only the label assignment is
                    // marshalled to the UI thread.
                    int notUpTotal = bizSale.GetNotUpload();
                    if (this.lblUpdata.InvokeRequired)
                        this.lblUpdata.Invoke(new ThreadStart(delegate
                        {
                            try
                            {
                                // Exceptions inside the marshalled delegate are swallowed here, so
                                // a failed label update neither escapes Invoke nor reaches the
                                // outer logging catch.
                                lblUpdata.Update();
                                this.lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                            }
                            catch { }
                        }));
                    else
                        this.lblUpdata.Text = Utils.ToStringEx(notUpTotal);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainFood), ex);
                }
                // A fixed two-second pause between polls. Together with the timeout above, this
                // sets how quickly a loss or recovery of the connection shows up in the status
                // label.
                System.Threading.Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// 检测网络
        /// </summary>
        private void TestVipNet()
        {
            // A second endless polling loop, also meant for its own thread. It only mirrors
            // PosProxy.TestVipNet into SysPara.VipNet every two seconds, and it touches no
            // controls and no oldNet state.
            while (true)
            {
                try
                {
                    bool bResult = MILELOR.Cloud.POS.BLL.PosProxy.TestVipNet();
                    if (bResult)
                    {
                        SysPara.VipNet = true;
                    }
                    else
                    {
                        SysPara.VipNet = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainFood), ex);
                }
                System.Threading.Thread.Sleep(2000);
            }
        }
        /// <summary>
        /// 显示或隐藏联网按钮
        /// </summary>
        private void ShowHideBntConNet()
        {
            // Always marshals to the UI thread and toggles the button, so it works from the
            // polling thread. Its result depends on the current visibility, and callers must pair
            // their calls to end in the intended state.
            this.Invoke(new ThreadStart(() =>
            {
                if (!this.bntConNet.Visible)
                    bntConNet.Visible = true;
                else
                    bntConNet.Visible = false;
            }));
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        private void UpdateData()
        {
            try
            {
                // Counts the names defined in the UpInfo enum. The update thread starts only if
                // the enum declares at least one member.
                int cnt = System.Enum.GetNames(typeof(MILELOR.Cloud.POS.Model.UpInfo)).Length;
                if (cnt > 0)
                {
                    // Each call starts a new background thread running
                    // BizUpdata.Instance.UpdatePage and returns at once. Because IsBackground is
                    // set, the thread does not keep the process alive when the form closes.
                    Thread thrUpdata = new Thread(new ThreadStart(MILELOR.Cloud.POS.BLL.BizUpdata.Instance.UpdatePage));
                    thrUpdata.IsBackground = true;
                    thrUpdata.Start();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }


        /// <summary>
        /// 重新登陆
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntConNet_Click(object sender, EventArgs e)
        {
            FrmReLogin frm = new FrmReLogin();
            // The dialog result is captured before Dispose, so disposing the form does not affect
            // the check that follows.
            DialogResult dr = frm.ShowDialog();
            frm.Dispose();
            if (dr == DialogResult.OK)
            {
                // After a successful re-login, the title is rebuilt as the POSTitle system
                // parameter followed by the branch name in square brackets, for example "Title
                // [Branch]".
                lblSoftName.Text = MILELOR.Cloud.POS.BLL.BizSysParam.GetValue(Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.ParaName.POSTitle)) + " [" + MILELOR.Cloud.POS.BLL.BizBranchInfo.GetBranch_name(SysPara.BranchNo) + "]";
                lblNet.Text = "联网";
                bntConNet.Visible = false;
                // Setting oldNet to NetOk directly means the polling loop will not run UpdateData
                // for this reconnection. The data is refreshed instead by the download dialog
                // opened next.
                oldNet = NetState.NetOk;

                //拉数据
                dialogFrom(new MILELOR.Cloud.POS.Pub.FrmDownData(), true);
            }
        }

        /// <summary>
        /// 加载菜单上按钮功能
        /// </summary>
        public void LoadBtnMenu()
        {
            // The order of this array decides which menu-code record each button receives: record
            // 0 goes to btnSaleMan, record 1 to btnGive, and so on.
            Bntex[] btns = new MILELOR.Cloud.POS.ControlEx.Bntex[] { btnSaleMan, btnGive, btnAllDis, btnLock, btnFreeOrder, btnSaleQuery, btnQuery, btnOpenCashBox };
            MILELOR.Cloud.POS.BLL.BizMenuCode bllMenuCode = new MILELOR.Cloud.POS.BLL.BizMenuCode();
            // Fetches the function menu codes with the argument "10". The loop below pairs records
            // with buttons by index and stops at the shorter of the two lists.
            List<MILELOR.Cloud.POS.Model.sys_menu_code> listModel = bllMenuCode.GetModelsNum((int)MenuCodeType.FindFunc, "10");
            // With five records, for example, the last three buttons keep their designer text and
            // a null Tag, so their click handlers fall back to their built-in default actions. Any
            // records beyond eight are ignored.
            for (int i = 0; i < btns.Length && i < listModel.Count; i++)
            {
                btns[i].ButtonText = listModel[i].code_name;
                // The code_key stored here is the tag string that btnMenuCode_Click switches on
                // when the button is clicked.
                btns[i].Tag = listModel[i].code_key;
            }
        }

        /// <summary>
        /// 菜单功能按钮
        /// </summary>
        /// <param name="tag">功能代码</param>
        private void btnMenuCode_Click(string tag)
        {
            // An unrecognized tag matches no case and does nothing. Each menu path here passes 0
            // as the second argument to trlMore_Button_Click, while the buttons' own default paths
            // pass -1.
            switch (tag)
            {
                case "memo":    //备注
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.ItemMemo, 0, string.Empty);
                    break;
                case "discount":    //一一折
                    // Each guarded case follows the same pattern: if AuthOper.Authorized returns
                    // false for the case's code, break leaves the switch without opening anything,
                    // and no message is shown here.
                    if (!AuthOper.Authorized("AA"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.DisItem, 0, string.Empty);

                    break;
                case "orderDiscount":   //指定折扣
                    if (!AuthOper.Authorized("A7"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.OrderDiscount, 0, string.Empty);
                    break;
                case "free":    //赠送
                    if (!AuthOper.Authorized("AP"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.SwitchSpecOper, 0, string.Empty);
                    break;
                case "setup":   //设置
                    if (!AuthOper.Authorized("A4"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.SaleSetup, 0, string.Empty);
                    break;
                case "queryitem":   //查菜品
                    if (!AuthOper.Authorized("AH"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.QueryKeyword, 0, string.Empty);
                    break;
                case "give":       //赠送
                    //授权
                    if (!AuthOper.Authorized("AE"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.RdoSale, 0, string.Empty);
                    break;
                case "lockscreen":  //锁屏
                    // Lock screen, online store, data download, upload and day close open their
                    // windows without an authorization check in this method.
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.Lock, 0, string.Empty);
                    break;
                case "integralexchange":    //积分兑换
                    // Points exchange requires a non-blank SysPara.DealNo. Without one, a message
                    // is shown and the window is not opened.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show("还未当班，不能积分兑换！", "", false);
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.IntegralExchange, 0, string.Empty);
                    break;
                case "allDel":      //清空
                    if (!AuthOper.Authorized("AG"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.SaleAllDel, 0, string.Empty);
                    break;
                case "openMgr": //网店
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.OpenMgr, 0, string.Empty);
                    break;
                case "changeDeal":   //切班,日结
                    if (!AuthOper.Authorized("A3"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.ChangeDeal, 0, string.Empty);
                    break;
                case "downdata":    //下载数据
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.DownData, 0, string.Empty);
                    break;
                case "updata":      //上传
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.UnUpData, 0, string.Empty);
                    break;
                case "saleQuery":   //销售查询
                    if (!AuthOper.Authorized("A5"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.SaleQuery, 0, string.Empty);
                    break;
                case "saleret":    //退货
                    if (!AuthOper.Authorized("AD"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.OrderReturnGoods, 0, string.Empty);
                    break;
                case "saleman":
                    if (!AuthOper.Authorized("A8"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.Waiter, 0, string.Empty);
                    break;
                case "cashbox":
                    if (!AuthOper.Authorized("AB"))
                    {
                        break;
                    }
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.OpenCashBox, 0, string.Empty);
                    break;
                case "tempItemName":        //临时菜品改名
                    bool ischecked = false;
                    // Scans every sale line, and tmpctrl ends up holding the last checked line.
                    // The scan stops early only when a checked line is not a primary item, in
                    // which case the method returns after switching back to the Item window.
                    foreach (Control c in pnlSaleDetail.Controls)
                    {
                        if (c is UserItemFood)
                        {
                            if (((UserItemFood)c).Checked)
                            {
                                ischecked = true;
                                tmpctrl = (UserItemFood)c;
                                if (!(((UserItemFood)c).itemInfo.isPrimary))
                                {
                                    MessageBoxEx.Show(this, "套菜明细不能菜品改名！", "", false);
                                    ShowFrom(ShowWindow.Item, null, null);
                                    return;
                                }
                            }
                        }
                    }
                    if (!ischecked)
                    {
                        MessageBoxEx.Show("选择菜品后再进行菜品改名!", "", false);
                        ShowFrom(ShowWindow.Item, null, null);
                        break;
                    }
                    // Reached only when at least one line was checked and every checked line was a
                    // primary item. The rename window then works on tmpctrl.
                    ShowFrom(ShowWindow.TempItemName, null, null);
                    break;
                case "dealDown":     //日结
                    trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.DealDown, 0, string.Empty);
                    break;


            }

        }
        /// <summary>
        /// Each menu button handler follows the same rule: a Tag set by LoadBtnMenu is dispatched
        /// through btnMenuCode_Click, and a null Tag runs the button's fixed default action.
        /// </summary>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            Bntex btn = (Bntex)sender;
            if (btn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btn.Tag));
            }
            else
            {
                // Unlike the saleman menu code, this default path does not check authorization
                // "A8" before opening the Waiter window.
                trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.Waiter, -1, string.Empty);
            }

        }

        private void btnAllDis_Click(object sender, EventArgs e)
        {
            Bntex btn = (Bntex)sender;
            if (btn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btn.Tag));
            }
            else
            {
                // The default discount action goes through ShowFrom directly instead of
                // trlMore_Button_Click, and it has no authorization check.
                ShowFrom(ShowWindow.OrderDiscount, null, null);
            }
        }

        private void btnFreeOrder_Click(object sender, EventArgs e)
        {
            Bntex btn = (Bntex)sender;
            if (btn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btn.Tag));
            }
            else
            {
                trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.SwitchSpecOper, -1, string.Empty);
            }
        }

        private void btnOpenCashBox_Click(object sender, EventArgs e)
        {
            Bntex btn = (Bntex)sender;
            if (btn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btn.Tag));
            }
            else
            {
                //授权
                if (!AuthOper.Authorized("AB"))
                {
                    return;
                }
                trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.OpenCashBox, -1, string.Empty);
            }
        }

        private void btnSaleQuery_Click(object sender, EventArgs e)
        {
            Bntex btn = (Bntex)sender;
            if (btn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btn.Tag));
            }
            else
            {
                trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.SaleQuery, -1, string.Empty);
            }
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            Bntex btn = (Bntex)sender;
            if (btn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btn.Tag));
            }
            else
            {
                trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.Lock, -1, string.Empty);
            }
        }

        private void btnGive_Click(object sender, EventArgs e)
        {
            Bntex btn = (Bntex)sender;
            if (btn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btn.Tag));
            }
            else
            {
                trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.RdoSale, -1, string.Empty);
            }
        }

        /// <summary>
        /// 菜品查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            Bntex btn = (Bntex)sender;
            if (btn.Tag != null)
            {
                btnMenuCode_Click(Utils.ToStringEx(btn.Tag));
            }
            else
            {
                //授权
                if (!AuthOper.Authorized("AH"))
                {
                    return;
                }
                trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.QueryKeyword, -1, string.Empty);
            }
        }

        #region 输入台号
        /// <summary>
        /// 输入台号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeskNo_Click(object sender, EventArgs e)
        {
            trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow.FrmDeskNo, -1, string.Empty);
        }

        /// <summary>
        /// 输入台号返回
        /// </summary>
        /// <param name="deskNo"></param>
        void frmDeskNo_ResultDeskNo(string deskNo)
        {
            // Stores the table number returned by the table-number window in the form's deskNo
            // field.
            this.deskNo = deskNo;
        }
        #endregion
        /// <summary>
        /// 未上传数据单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblUpdata_Click(object sender, EventArgs e)
        {
            // Opens the list of records that have not been uploaded as a modal dialog, triggered
            // by clicking the pending count label.
            MILELOR.Cloud.POS.Pub.FrmUnUpData frm = new MILELOR.Cloud.POS.Pub.FrmUnUpData();
            frm.ShowDialog();
        }

        private void btnClsNext_Click(object sender, EventArgs e)
        {
            UpNextClsPage("next");
        }
        /// <summary>
        /// Moves the top-level category page, with "pre" going back and any other value going
        /// forward. The subcategory page is reset to 1, so the subcategory list always starts from
        /// its first page after the category page changes.
        /// </summary>
        private void UpNextClsPage(string btntext)
        {
            string tag = string.Empty;
            clsSubIndex = 1;
            if (btntext == "pre")
                clsIndex--;
            else
                clsIndex++;
            // Only the lower bound is enforced here: going back from page 1 gives 0, which is
            // clamped to 1. Going forward is not limited in this method.
            if (clsIndex <= 0)
            {
                clsIndex = 1;
            }
            // Rebinds the top-level categories (parentNo "0") for the new page. The checked-button
            // search below must run after this call, because it reads the freshly bound controls.
            itemCls.BindItemCls(this.pnlItemBigCls, new MILELOR.Cloud.POS.Model.bi_clsparam() { parentNo = "0", pageIndex = clsIndex });
            // The Tag of the first checked BtnState in the top-level panel becomes the parent code
            // for the subcategory query.
            foreach (Control ctrl in this.pnlItemBigCls.Controls)
            {
                if (ctrl is MILELOR.Cloud.POS.ControlEx.BtnState)
                {
                    if (((MILELOR.Cloud.POS.ControlEx.BtnState)ctrl).Checked == true)
                    {
                        tag = Utils.ToStringEx(ctrl.Tag);
                        break;
                    }
                }
                else
                    continue;
            }
            // The subcategory query starts from clsSubIndex, which was just reset to 1.
            GetItemSubClsInfo(new MILELOR.Cloud.POS.Model.bi_clsparam() { pageIndex = clsSubIndex, parentNo = tag });
        }
        private void btnClsPre_Click(object sender, EventArgs e)
        {
            UpNextClsPage("pre");
        }

        /// <summary>
        /// 子菜品事件记录
        /// </summary>
        /// <param name="pageSize"></param>
        public void itemCls_ItemSubClsPageSize(int pageSize)
        {
            indexPage1 = 1;
            // A count of 1 means there is nothing to page through, so both buttons are disabled.
            if (pageSize == 1)   //没有或+一页
            {
                this.btnSubClsPre.Enabled = false;
                this.btnSubClsNext.Enabled = false;
            }
            else if (clsSubIndex == pageSize)
            {
                this.btnSubClsPre.Enabled = true;
                this.btnSubClsNext.Enabled = false;
            }
            else
            {
                if (clsSubIndex == 1)
                {
                    this.btnSubClsPre.Enabled = false;
                }
                if (clsSubIndex > 1)
                {
                    this.btnSubClsPre.Enabled = true;
                }
                if (clsSubIndex < pageSize)
                {
                    this.btnSubClsNext.Enabled = true;
                }
            }
        }

        /// <summary>
        /// The direction comes from the clicked button's Tag: "pre" steps back and any other value
        /// steps forward. The page index is clamped at 1, and the upper limit relies on
        /// itemCls_ItemSubClsPageSize disabling btnSubClsNext on the last page.
        /// </summary>
        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            string tag = string.Empty;//保存状态的分类代码
            if (Utils.ToStringEx(((Bntex)sender).Tag) == "pre")
            {
                clsSubIndex--;
            }
            else
            {
                clsSubIndex++;
            }
            if (clsSubIndex <= 0)
            {
                clsSubIndex = 1;
            }
            // Reuses the currently checked top-level category as the parent code, so paging stays
            // within the selected category.
            foreach (Control ctrl in this.pnlItemBigCls.Controls)
            {
                if (ctrl is MILELOR.Cloud.POS.ControlEx.BtnState)
                {
                    if (((MILELOR.Cloud.POS.ControlEx.BtnState)ctrl).Checked == true)
                    {
                        tag = Utils.ToStringEx(((MILELOR.Cloud.POS.ControlEx.BtnState)ctrl).Tag);
                        break;
                    }
                }
                else
                    continue;
            }
            GetItemSubClsInfo(new MILELOR.Cloud.POS.Model.bi_clsparam() { pageIndex = clsSubIndex, parentNo = tag });
        }

        private void btnSubClsNext_Click(object sender, EventArgs e)
        {
            // Both subcategory page buttons forward to the same handler. The direction depends on
            // the sender's Tag, not on which of these two handlers was called.
            this.btnSubItemUpPage_Click(sender, e);
        }

        private void btnSubClsPre_Click(object sender, EventArgs e)
        {
            this.btnSubItemUpPage_Click(sender, e);
        }


        /// <summary>
        /// Bw8助手
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the helper client. Any failure is logged rather than shown to the user.
                MILELOR.Cloud.POS.Device.Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        private void picOpnMgr_Click(object sender, EventArgs e)
        {
            this.ShowFrom(ShowWindow.OpenMgr, null, null);

        }

        private void bntex23_Click(object sender, EventArgs e)
        {
            // Copies the clicked quick-amount button's caption into the payment box.
            this.txtPay.Text = ((Bntex)sender).ButtonText;
        }

        /// <summary>
        /// Both item paging handlers change the shared itemParam.pageIndex in place and rebind the
        /// item panel. Previous is clamped at page 1, while Next is not limited here.
        /// </summary>
        private void itemInfo_PrePage(object sender, EventArgs e)
        {
            indexPage1--;
            if (indexPage1 <= 0) indexPage1 = 1;
            itemParam.pageIndex = indexPage1;
            this.itemInfo.BindItemDataFood(this.pnlItemInfo, itemParam, 0, 0, "", false, 0);
        }

        private void itemInfo_NextPage(object sender, EventArgs e)
        {
            indexPage1++; 
            itemParam.pageIndex = indexPage1;
            this.itemInfo.BindItemDataFood(this.pnlItemInfo, itemParam, 0, 0, "", false, 0);
        }

        private Result validate()
        {


            // The result starts as a pass. It changes only when one of the two checks below fires
            // with a recognized parameter value, so an exception (which is only logged) also
            // returns a pass.
            Result result = new Result();
            result.bResult = true;
            try
            {
                string refundMoneyPara = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("refundMoeny", false);
                //付款次数验证
                string posReceiptTimes = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("posReceiptTimes", false);
                // An empty posReceiptTimes setting is treated as "0", which rejects partial
                // payment. refundMoneyPara has no such default: an empty or unrecognized value
                // matches none of its branches and the pass is kept.
                if (string.IsNullOrEmpty(posReceiptTimes))
                {
                    posReceiptTimes = "0";
                }
                // The change check compares entered payment with the amount already paid. For
                // example, paying 250 against dPaidTotal 120 on a sale gives 130, which is at
                // least 100. For returns, the difference must be -100 or less.
                if (((Utils.ToDecimal(txtPay.Text) - dPaidTotal) >= 100m && sellWay == SellWay.Sale) || ((Utils.ToDecimal(txtPay.Text) - dPaidTotal) <= -100m && sellWay == SellWay.Return))
                {
                    // "0" rejects the payment, "1" passes silently, and "2" passes with a
                    // confirmation text in oResult for the caller to show. In every case the
                    // method returns before the remaining-balance check.
                    if (refundMoneyPara == "0")
                    {
                        result.oResult = "找零不能大于等于100";
                        result.bResult = false;
                    }
                    else if (refundMoneyPara == "1")
                    {
                        result.oResult = null;
                        result.bResult = true;
                    }
                    else if (refundMoneyPara == "2")
                    {
                        result.oResult = "找零大于等于100,是否继续？";
                        result.bResult = true;
                    }
                    return result;
                }
                // For a sale, a positive value of dPaidTotal minus thisPayAmt minus otherAmt means
                // an amount is still owed. For example, 100 minus 60 minus 20 leaves 20. For a
                // return, the sign is reversed.
                if ((dPaidTotal - thisPayAmt - otherAmt > 0 && sellWay == SellWay.Sale) || (dPaidTotal - thisPayAmt - otherAmt < 0 && sellWay == SellWay.Return))
                {
                    Log.WriteLog(typeof(FrmMainFood), string.Format("dPaidTotal:{0};thisPayAmt:{1};otherAmt:{2}", dPaidTotal, thisPayAmt, otherAmt));
                    // "0" rejects the payment and "2" passes with a confirmation text. Any other
                    // value, including "1", returns the default pass.
                    if (posReceiptTimes == "0")
                    {
                        result.oResult = "付款金额不能小于应付金额";
                        result.bResult = false;
                    }
                    else if (posReceiptTimes == "2")
                    {
                        result.oResult = "多次收款,是否继续？";
                        result.bResult = true;
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
            return result;
        }
        /// <summary>
        /// 增加商品信息
        /// </summary>
        /// <param name="itemInfo"></param>
        private void frmItemSize_ResultItemSizeInfo(MILELOR.Cloud.POS.Model.bi_item itemInfo)
        {
            // An item chosen from the size window is always added as one unit with unit type "A"
            // under the current sell mode.
            itemInfo.item_qty = 1;
            AddSaleItem(itemInfo, "A", sellWay, false, string.Empty, 1);
        }


        #region 改价
        /// <summary>
        /// 改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangePri_Click(object sender, EventArgs e)
        {

            decimal newPrc;
            decimal inPrc = 0;
            string elenum;
            // The pre-check runs over every checked line before the edit window opens. Any checked
            // line that is on a return-by-order sale, is a set-meal detail, is a weighed item
            // (item_flag "01") while elenumChangePrice is "0", or has a zero sale amount stops the
            // price change.
            foreach (Control c in pnlSaleDetail.Controls)
            {
                if (c is UserItemFood)
                {
                    if (((UserItemFood)c).Checked)//有选中
                    {
                        if (sellWay == SellWay.Return && isNoPayRet)
                        {
                            MessageBoxEx.Show(this, "按单退货不能改价！", "", false);
                            return;
                        }
                        if (!(((UserItemFood)c).itemInfo.isPrimary))
                        {
                            MessageBoxEx.Show(this, "套菜明细不能改价！", "", false);
                            return;
                        }
                        if (((UserItemFood)c).itemInfo.item_flag == "01")
                        {
                            elenum = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("elenumChangePrice", false);
                            if (elenum == "0")
                            {
                                MessageBoxEx.Show("称重产品不允许改价", "", false);
                                return;
                            }
                        }
                        if (((UserItemFood)c).sale_amt == 0)
                        {
                            MessageBoxEx.Show(this, "赠送商品不允许改价！", "", false);
                            return;
                        }
                    }
                }
            }
            // Authorization uses the edit form's own Tag as the code, and it is checked before the
            // dialog is shown. A denial returns at once, and the using block disposes the form.
            FrmItemEdit frm = new MILELOR.Cloud.POS.Pub.FrmItemEdit(OperType.ChangePrice, null, "");
            using (frm)
            {
                //授权
                bool bauth = AuthOper.Authorized(Utils.ToStringEx(frm.Tag));
                if (!bauth)
                {
                    return;
                }
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                // If no line is checked, the dialog is still shown. The loop below then changes
                // nothing, but StatisTotal still runs.
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    foreach (Control c in pnlSaleDetail.Controls)
                    {
                        if (c is UserItemFood)
                        {
                            // Only the first checked line gets the new price, because of the break
                            // after logging. The weighed-item rule is checked again here, reading
                            // the setting a second time.
                            if (((UserItemFood)c).Checked)//有选中
                            {

                                if (((UserItemFood)c).itemInfo.item_flag == "01")
                                {
                                    elenum = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("elenumChangePrice", false);
                                    if (elenum == "0")
                                    {
                                        MessageBoxEx.Show("称重产品不允许改价", "", false);
                                        return;
                                    }
                                }
                                int itemId = ((UserItemFood)c).itemInfo.item_id;
                                MILELOR.Cloud.POS.Model.ItemPrice itemprice = MILELOR.Cloud.POS.BLL.BizPrice.GetInPrice(itemId);

                                // The branch cost price is looked up for unit "A" or "B". For any
                                // other unit type, inPrc stays 0, so the below-cost check cannot
                                // fire.
                                if (((UserItemFood)c).unit_type == "A")
                                {
                                    inPrc = Cloud.POS.BLL.BizCommon.GetInPriceOfBranch("A", ((UserItemFood)c).itemInfo.item_id, itemprice.in_prc);
                                }
                                else if (((UserItemFood)c).unit_type == "B")
                                {
                                    inPrc = Cloud.POS.BLL.BizCommon.GetInPriceOfBranch("B", ((UserItemFood)c).itemInfo.item_id, itemprice.big_inprc);
                                }
                                // A new price of 0 is treated separately and needs authorization
                                // "AE". It skips the large-price, below-cost and return checks.
                                if (frm.Result == 0)
                                {
                                    //授权
                                    bool auth1 = AuthOper.Authorized("AE");
                                    if (!auth1)
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    if (frm.Result > 10000)
                                    {
                                        // Prices above 10000 need confirmation. The default button
                                        // is No, so a plain Enter keeps the original price.
                                        if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.No)
                                        {
                                            return;
                                        }
                                    }
                                    //插入的销售价格小于进价时显示信息
                                    if (frm.Result < inPrc)
                                    {
                                        string lessinPrice = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("lessinPrice", false);
                                        if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                        {
                                            MessageBoxEx.Show("不能低于进价", "", false);
                                            return;
                                        }
                                        else if (lessinPrice == "1")
                                        {

                                        }
                                        else if (lessinPrice == "2")
                                        {
                                            DialogResult ret1 = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                            if (ret1 == DialogResult.No)
                                            {
                                                return;
                                            }
                                        }
                                    }
                                    if (sellWay == SellWay.Return && isNoPayRet && Math.Abs(frm.Result) > Math.Abs(((UserItemFood)c).itemInfo.sale_prc))
                                    {
                                        MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！", "", false);
                                        return;
                                    }
                                }
                                newPrc = frm.Result;
                                // The new price is applied through BizPrice and the line is marked
                                // with SpecType "30". The log then records the line's updated
                                // sale_prc next to the itemInfo.sale_prc it reports as the
                                // original price.
                                MILELOR.Cloud.POS.BLL.BizPrice.ChangePrice((UserItemFood)c, newPrc);
                                ((UserItemFood)c).SpecType = "30";

                                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log() { oper_type = ((int)MILELOR.Cloud.POS.Model.LogType.CHANGE_PRICE).ToString(), item_id = ((UserItemFood)c).itemInfo.item_id, sheet_no = this.sheetNo, oper_txt = "改价为：" + ((UserItemFood)c).sale_prc.ToString() + " ，原价：" + ((UserItemFood)c).itemInfo.sale_prc.ToString() });
                                break;
                            }
                        }
                    }
                    // Recomputes the order totals after the dialog closes with Yes, whether or not
                    // a line was changed. Returns inside the loop skip this step.
                    StatisTotal();
                }
            }

        }
        #endregion

    }
}
