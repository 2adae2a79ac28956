using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.SettleAccount;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Model.Vip;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.Service.CacheParam;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.Controller
{
    /// <summary>
    /// 主界面控制器：销售界面（UCtrlSale、UCtrlSaleNew）的输码检索，以及 064 NewFrmMain（主界面样式 2、3）
    /// 的标题栏、状态栏、后台刷新、子控件加载、结算和委托注册。Written from its callers (NewFrmMain,
    /// FrmMoreControll, FrmMainChange); the title buttons do what FrmMain's do.
    /// </summary>
    public class FormMainControll
    {
        /// <summary>
        /// 按控件名查找主界面控件（可在任意线程调用）
        /// </summary>
        public Func<string, Control> FuncMainControl;

        /// <summary>
        /// 前台参数（FrmMoreControll 刷新软件参数时重设）
        /// </summary>
        public SetupOpSet SetupOpSet { get; set; }

        private readonly Form mainForm;
        private readonly UCtrlOrderNew uCtrlOrder;
        private readonly UCtrlSaleNew uCtrlSale;
        private DrawUCControl drawUCControl;
        private Label lblPrint;
        private Point dragStart;
        private Point dragLocation;

        public FormMainControll(Form _mainForm, UCtrlOrderNew _uCtrlOrder, UCtrlSaleNew _uCtrlSale)
        {
            mainForm = _mainForm;
            uCtrlOrder = _uCtrlOrder;
            uCtrlSale = _uCtrlSale;
            SetupOpSet = Utils.CopyValue<SetupOpSet, SetupOpSet>(SysPara.Instance.setupOpSet);
        }

        /// <summary>
        /// 按输入的编码检索商品，结果交给销售界面（StaticDelegate._ShowItemInfos）显示或加入购物车
        /// </summary>
        /// <param name="Contition">条码、货号、名称或拼音码</param>
        /// <param name="IsItemNo">按货号检索</param>
        public static void AddSelectItem(string Contition, bool IsItemNo)
        {
            if (!DealOn()) return;
            ItemQueryParam queryParam = new ItemQueryParam();
            queryParam.Contition = Contition;
            queryParam.IsItemNo = IsItemNo;
            queryParam.queryType = ItemController.queryType;
            queryParam.ShowMsg = StaticDelegate._SetLblMsg == null ? null : new System.Action<string>(StaticDelegate._SetLblMsg);

            bi_itemparam param = new bi_itemparam();
            param.softid = SysPara.softid;
            param.branchNo = SysPara.BranchNo;
            param.sechkey = Contition;
            param.queryType = ItemController.queryType;
            param.pageIndex = 1;
            param.pageSize = int.MaxValue;
            List<bi_item> items = new BizItemInfo().GetItemInfoList(param, true);
            StaticDelegate._ShowItemInfos?.Invoke(queryParam, items);
        }

        /// <summary>
        /// 未当班时先当班（同主界面样式 0 加商品前）：打开当班界面，仍未当班则不能继续
        /// </summary>
        private static bool DealOn()
        {
            if (string.IsNullOrWhiteSpace(SysPara.DealNo)) StaticDelegate._showMoreFrm?.Invoke(EnumChildrenFrm.日结查询);
            return !string.IsNullOrWhiteSpace(SysPara.DealNo);
        }

        #region 加载
        /// <summary>
        /// 主界面铺满屏幕，设为默认主窗体
        /// </summary>
        public void FormMain_FullPanel()
        {
            CommonStatic._MainForm = mainForm;
            mainForm.Bounds = Screen.FromControl(mainForm).Bounds;
        }

        /// <summary>
        /// 标题栏：操作员
        /// </summary>
        public void FormMain_SetTitle(Label lblUser)
        {
            lblUser.SetText(mainForm, SysPara.operName + "（" + SysPara.operId + "）");
        }

        /// <summary>
        /// 状态栏：公司、产品、版本、到期日期；OEM 时换 logo
        /// </summary>
        public void FormMain_SetBottom(ToolStripStatusLabel toolStripInc, ToolStripStatusLabel toolStripSoftInfo, ToolStripStatusLabel toolStripVer, ToolStripStatusLabel toolStripDueDate, PictureBox picLog)
        {
            try
            {
                toolStripInc.SetText(mainForm, SysPara.Company.Inc);
                toolStripSoftInfo.SetText(mainForm, SysPara.Company.ProName);
                toolStripVer.SetText(mainForm, "版本：" + BizUpdateApp.BizGetLocalVer());
                toolStripDueDate.SetText(mainForm, "到期日期:" + BizSysParam.GetValue(1013.ToString()));
                if (SysPara.Oem)
                {
                    string logoPath = Path.Combine(Xml.AppPath, SysPara.Company.ProName + ".png");
                    if (File.Exists(logoPath)) picLog.BackgroundImage = Image.FromFile(logoPath);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 后台线程：每秒刷新时间、网络状态和未上传单数，每分钟刷新挂单、订单数
        /// </summary>
        public void Load_StartThread(Label lblNetwork, Label lblDatetime, Control pnlOrder, Label lblOrder, Label lblUpdata)
        {
            Thread thread = new Thread(() =>
            {
                BizSale bizSale = new BizSale();
                int index = 0;
                while (!mainForm.IsDisposed)
                {
                    try
                    {
                        // The link is tested every 10 seconds: a lost link goes offline, a good
                        // one comes back online once logged in (Key) unless set offline by hand.
                        if (index % 10 == 0)
                        {
                            bool link = PosProxy.TestNetMain();
                            if (!link) SysPara.Net = false;
                            else if (!SysPara.LostNet && !string.IsNullOrEmpty(SysPara.Key)) SysPara.Net = true;
                        }
                        lblDatetime.SetText(mainForm, DateTime.Now.ToString("yyyy-MM-dd HH:mm dddd", new System.Globalization.CultureInfo("zh-CN")));
                        ShowNetState(lblNetwork);
                        int notUpTotal = bizSale.GetNotUpload();
                        if (notUpTotal >= 0) lblUpdata.SetText(mainForm, notUpTotal.ToString());
                        if (index % 60 == 0)
                        {
                            string showMsg = string.Empty;
                            if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowOrderNum)
                                showMsg = "挂: " + bizSale.GetFetchCount();
                            if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowSaleOrderNum)
                                showMsg = showMsg + "  订: " + bizSale.GetOrderCount();
                            pnlOrder.SetControlVisible(!string.IsNullOrWhiteSpace(showMsg));
                            if (!string.IsNullOrWhiteSpace(showMsg)) lblOrder.SetText(mainForm, showMsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                    index++;
                    Thread.Sleep(1000);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void ShowNetState(Label lblNetwork)
        {
            bool isLink = SysPara.Net;
            if (Utils.ToStringEx(lblNetwork.Tag) == (isLink ? "联网" : "断网")) return;
            mainForm.Invoke(new ThreadStart(() =>
            {
                lblNetwork.Image = isLink ? Resources.信号 : Resources.断开信号;
                lblNetwork.Tag = isLink ? "联网" : "断网";
            }));
        }

        /// <summary>
        /// 注册销售界面、购物车用到的委托
        /// </summary>
        public void RegisterEvent()
        {
            StaticDelegate._GetCacheService = sysid => CacheParamService.GetCacheValue(sysid);
            StaticDelegate._GetPosRound = (dic, RoundDic) => BizPrice.GetPosdecimal(dic.GetValueOrDefault());
            StaticDelegate._ShowItemInfos = uCtrlSale.ShowItemInfos;
            StaticDelegate._GetItemInfos = uCtrlSale.GetItemInfos;
            StaticDelegate._SetLblMsg += uCtrlSale.SetLblMsg;
            StaticDelegate._SettleAccounts = SettleAccounts;
            StaticDelegate._OperatorLog = (Text, Type, flow_no, item_id, other1, other2, other3) => BizLog.AddLog(new pos_log
            {
                softid = SysPara.softid,
                oper_id = SysPara.operId,
                jh_no = SysPara.Jh,
                oper_type = ((int)Type).ToStringEx(),
                oper_txt = Text,
                sheet_no = flow_no,
                item_id = item_id
            });
        }

        /// <summary>
        /// 订单（购物车）在左，快品台铺满其余：左侧宽度按 1024 宽设计的 320 等比放大
        /// </summary>
        public void SetUppanlFillLeft()
        {
            if (mainForm.Width > 1024) uCtrlOrder.Width = mainForm.Width * 320 / 1024;
        }

        /// <summary>
        /// 加载子控件：画购物车、分类台、快品台，读商品分类（商品调价后重新加载）
        /// </summary>
        public void ChildControlLoading()
        {
            if (drawUCControl == null)
            {
                drawUCControl = new DrawUCControl();
                drawUCControl.Item_Click += uCtrlOrder.DrawUCControl_Item_Click;
                drawUCControl.Catefory_Click += uCtrlSale.DrawUCControl_Catefory_Click;
                drawUCControl.Shopping_Click += uCtrlOrder.DrawUCControl_Shopping_Click;
                drawUCControl.ShoppingOperation_Click += uCtrlOrder.DrawUCControl_ShoppingOperation_Click;
                drawUCControl.NextPage = uCtrlSale.DrawUCControl_NextPage;
                uCtrlOrder.drawUCControl = drawUCControl;
                uCtrlSale.drawUCControl = drawUCControl;
            }
            if (uCtrlOrder.IsOne) uCtrlOrder.DrawControl();
            uCtrlSale.DrawControl();
            uCtrlSale.Loading();
        }

        /// <summary>
        /// 其余加载：开新单，按当前界面样式显示（样式 3 为订单列表），显示主界面
        /// </summary>
        public void FormMain_OtherLoad()
        {
            StaticDelegate._ChangeFormMainDelegate?.Invoke(new ChangeFormMainParmeter { changeFormStyle = CommonStatic._EnumFormStyle });
            StaticDelegate._NewOrder?.Invoke(null);
            mainForm.Opacity = 1;
        }

        /// <summary>
        /// 显示订单列表（样式 3），隐藏购物车和快品台
        /// </summary>
        public void SetPanlMainVisible(Panel panelMain, Form frm)
        {
            if (!panelMain.Controls.Contains(frm)) panelMain.Controls.Add(frm);
            uCtrlSale.GetOrLostFocus(false);
            uCtrlOrder.Visible = uCtrlSale.Visible = false;
            panelMain.Visible = true;
            panelMain.BringToFront();
        }
        #endregion

        #region 结算
        /// <summary>
        /// 结算：把购物车交给结算界面（StaticDelegate._ShowSettleForm），付款成功后显示付款、找零并开新单
        /// </summary>
        private void SettleAccounts(SettleAccountsParmeter parmeter)
        {
            List<OrderItemControl> items = ShoppingCatController.GetItemControls(false);
            if (items.Count == 0)
            {
                StaticDelegate._SetLblMsg?.Invoke("请先选择商品！");
                return;
            }
            if (!DealOn()) return;
            SellWay sellWay = ShoppingCatController.GetSellWay();
            VipInfoModel vipModel = ShoppingCatController.GetVipModel();
            decimal payable = ShoppingCatController.GetOrderPriceTotal();
            ShowSettleFormParmete parmete = new ShowSettleFormParmete
            {
                sellWay = sellWay,
                vipInfoModel = vipModel,
                ItemControls = items,
                SaleDetail = ShoppingCatController.GetSaleDetail(items, ""),
                mainPayable = payable,
                payable = payable,
                disPayable = payable,
                SheetNo = ShoppingCatController.GetFlowNo(false),
                ReMark = ShoppingCatController.OrderRemark,
                VipNo = vipModel?.VipInfo?.vip_no ?? string.Empty,
                ScanBarcode = parmeter?.pay_code ?? parmeter?.PayCodeType,
                OrgSheetNo = ShoppingCatController.GetOrgFlowNo(),
                PosPay = ShoppingCatController.BookOrderPayList,
                isPickUpOrder = sellWay == SellWay.取货,
                totalAmt = ShoppingCatController.ChangeOrderTotalAmt,
                ChangeDetail = ShoppingCatController.ChangeOrderItemDetail
            };
            PayDisplayOrderInfo payDisplay = StaticDelegate._ShowSettleForm?.Invoke(parmete);
            if (payDisplay == null) return;
            if (string.IsNullOrEmpty(payDisplay.FlowNo)) payDisplay.FlowNo = parmete.SheetNo;
            StaticDelegate._PayDisplay?.Invoke(payDisplay);
        }
        #endregion

        #region 标题栏
        /// <summary>
        /// 退出：有未结算商品时不能退出
        /// </summary>
        public void lblClose_Click(object sender, EventArgs e)
        {
            if (ShoppingCatController.GetItemControlsCount > 0)
            {
                MessageBoxEx.Show(mainForm, "请结算完之后再退出软件！");
                return;
            }
            mainForm.Close();
        }

        /// <summary>
        /// 最大化、还原（还原为标题栏宽条，或按设置缩到托盘）
        /// </summary>
        public void lblChangeWin_Click(object sender, EventArgs e, Label lblChangeWin, NotifyIcon notifyIcon, Control pnlTop, Control pnlBottom)
        {
            if (mainForm.WindowState != FormWindowState.Maximized)
            {
                notifyIcon.Visible = false;
                mainForm.WindowState = FormWindowState.Maximized;
                lblChangeWin.Image = Resources.还原;
                pnlBottom.Visible = true;
            }
            else if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
            {
                notifyIcon.Visible = true;
                mainForm.WindowState = FormWindowState.Minimized;
            }
            else
            {
                mainForm.WindowState = FormWindowState.Normal;
                lblChangeWin.Image = Resources.最大化;
                pnlBottom.Visible = false;
                mainForm.Size = new Size(Screen.GetBounds(mainForm).Width, pnlTop.Height);
            }
        }

        /// <summary>
        /// 标题栏按钮只在最大化时可用
        /// </summary>
        public void EnabledTitleButton(Label[] labels)
        {
            foreach (Label label in labels) label.Enabled = mainForm.WindowState == FormWindowState.Maximized;
        }

        /// <summary>
        /// 联网、断网切换：联网时转为断网；断网时测试网络，通过后（未登录的先登录）转为联网并刷新标题栏、状态栏
        /// </summary>
        public void lblNetwork_Click(object sender, EventArgs e, Label lblNetwork, Label lblUser, ToolStripStatusLabel toolStripInc, ToolStripStatusLabel toolStripSoftInfo, ToolStripStatusLabel toolStripVer, ToolStripStatusLabel toolStripDueDate, PictureBox picLog)
        {
            try
            {
                if (SysPara.Net)
                {
                    SysPara.LostNet = true;
                    SysPara.Net = false;
                }
                else
                {
                    if (!RunTimeout.RunTaskWithTimeout(PosProxy.TestNetMain, SysPara.LostNetTimeout))
                    {
                        MessageBoxEx.Show(mainForm, "网络不佳或无法连接网络，无法进入联网模式！");
                        return;
                    }
                    if (string.IsNullOrEmpty(SysPara.Key))
                    {
                        UserInfo user = new UserInfo { iSoftid = SysPara.softid, sIsfast = "0", sUserId = SysPara.operId, sUserPwd = SysPara.Pwd };
                        LoginUserResult result = new BizSysOper().LoginSvr(user);
                        if (!result.bResult)
                        {
                            MessageBoxEx.Show(mainForm, "联网登录失败：" + result.errMsg);
                            return;
                        }
                        SysPara.Key = result.sKey;
                    }
                    SysPara.LostNet = false;
                    SysPara.Net = true;
                    FormMain_SetTitle(lblUser);
                    FormMain_SetBottom(toolStripInc, toolStripSoftInfo, toolStripVer, toolStripDueDate, picLog);
                }
                ShowNetState(lblNetwork);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 上传交易
        /// </summary>
        public void Up_Transfer()
        {
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(mainForm, "离线模式，无法同步数据");
                return;
            }
            using (FrmUpdata frm = new FrmUpdata(false))
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 下载基础资料，然后清除缓存、重新加载商品
        /// </summary>
        public void Down_Transfer()
        {
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(mainForm, "离线模式，无法同步数据");
                return;
            }
            if (ShoppingCatController.GetItemControlsCount > 0)
            {
                MessageBoxEx.Show(mainForm, "请结算完之后再下载数据！");
                return;
            }
            using (FrmDownData frm = new FrmDownData())
            {
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
            }
            CacheParamService.RemoveAllCache();
            ChildControlLoading();
        }

        /// <summary>
        /// 切换界面：购物车加快品台（样式 2）与订单列表（样式 3），并保存为主界面样式
        /// </summary>
        public void lblListItem_Click(object sender, EventArgs e)
        {
            EnumFormStyle style = CommonStatic.IsChoiceFormStyle(EnumFormStyle.Up) ? EnumFormStyle.DownSingle : EnumFormStyle.Up;
            CommonStatic._EnumFormStyle = style;
            StaticDelegate._ChangeFormMainDelegate?.Invoke(new ChangeFormMainParmeter { isChange = true, changeFormStyle = style });
        }

        /// <summary>
        /// 锁屏
        /// </summary>
        public void lblLockScreen_Click(object sender, EventArgs e)
        {
            BizLog.AddLog(new pos_log
            {
                softid = SysPara.softid,
                oper_id = SysPara.operId,
                jh_no = SysPara.Jh,
                oper_type = ((int)LogType.锁定操作).ToStringEx(),
                oper_txt = "锁屏"
            });
            using (FrmLock frmlock = new FrmLock())
            {
                frmlock.ShowDialog();
            }
        }

        /// <summary>
        /// 客服
        /// </summary>
        public void lblCustomerService_Click(object sender, EventArgs e)
        {
            try
            {
                Bw8Helper.StartBW8Client();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 后台管理（按版本打开其网址）
        /// </summary>
        public void OpenWebMgr()
        {
            if (SysPara.Trade == PosTrade.wyxbb)
                UtilityHandler.OpenWebMgr(SysPara.zhySvrUrl);
            else if (SysPara.Trade == PosTrade.dBaby)
                UtilityHandler.OpenWebMgr(SysPara.dBabySvrUrl);
            else
                UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
        }

        /// <summary>
        /// 鼠标移到标题栏按钮上时加亮它，其余的还原
        /// </summary>
        public void SetControlMouseEnter(LabelEx label, Control pnlTop)
        {
            foreach (Control control in pnlTop.Controls)
            {
                if (control is LabelEx && ((LabelEx)control).Cursor == Cursors.Hand)
                    control.BackColor = control == label ? Color.FromArgb(60, 255, 255, 255) : Color.Transparent;
            }
        }

        /// <summary>
        /// 拖动标题栏移动窗口（未最大化时）
        /// </summary>
        public void panlTop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || mainForm.WindowState == FormWindowState.Maximized) return;
            Control panel = (Control)sender;
            dragStart = Control.MousePosition;
            dragLocation = mainForm.Location;
            panel.MouseMove -= PanlTop_MouseMove;
            panel.MouseMove += PanlTop_MouseMove;
        }

        private void PanlTop_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                ((Control)sender).MouseMove -= PanlTop_MouseMove;
                return;
            }
            mainForm.Location = new Point(dragLocation.X + Control.MousePosition.X - dragStart.X, dragLocation.Y + Control.MousePosition.Y - dragStart.Y);
        }

        /// <summary>
        /// 快捷键说明
        /// </summary>
        public void ShowKeyTipsHelper()
        {
            using (FrmHelper frm = new FrmHelper(false))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 打印开关：点击时确认后切换并保存；无点击（刷新软件参数）时只按设置显示。图标标签在第一次传入时记下。
        /// </summary>
        public void lblPrint_Click(object sender, EventArgs e, Label lblPrint)
        {
            if (lblPrint != null) this.lblPrint = lblPrint;
            try
            {
                SetupSet setupSet = SysPara.Instance;
                if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                if (sender != null)
                {
                    bool isPrint = !setupSet.setupPrintSet.IsPrint;
                    DialogResult dr = MessageBoxEx.Show(mainForm, isPrint ? "是否确定开启打印！" : "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No) return;
                    setupSet.setupPrintSet.IsPrint = isPrint;
                    setupSet.Save();
                }
                if (this.lblPrint != null) this.lblPrint.Image = setupSet.setupPrintSet.IsPrint ? Resources.printNew : Resources.noprintNew;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        #endregion

        #region 更多
        /// <summary>
        /// 参数设置；关闭后重新读取设置并通知各界面（StaticDelegate.ReferenceUserSysPara）
        /// </summary>
        public void ShowSetupForm()
        {
            using (FrmSetupNew frmsetup = new FrmSetupNew())
            {
                if (!AuthOper.Authorized(Utils.ToStringEx(frmsetup.Tag).ToLower())) return;
                frmsetup.StartPosition = FormStartPosition.CenterScreen;
                frmsetup.ShowDialog();
            }
            SysPara.RefreshSetup();
            BizTimeLoadInstance.Instance.ChangeInstanceState();
            StaticDelegate.ReferenceUserSysPara?.Invoke();
        }

        /// <summary>
        /// 选中左侧菜单的标签
        /// </summary>
        public void SetUpLabelEx(Label label)
        {
            label.Tag = true;
        }
        #endregion
    }
}
