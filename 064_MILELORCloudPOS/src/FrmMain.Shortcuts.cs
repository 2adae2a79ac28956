/*
 * Carries out the configured shortcut action for a pressed key combination on the main sales form.
 * Run reloads the shortcut list and finds the entry whose Alt, Ctrl and Shift flags and key value
 * all match. It then either calls a handler or form method directly, or records a child form
 * choice that ShowMoreFrm opens once the switch ends. The face member shortcut runs recognition on
 * a task and starts a watchdog thread that polls the shared finish flag and gives up after 60
 * seconds. It also starts QueryFiceVipInfo on its own thread behind a wait dialog, which
 * QueryFiceVipInfo closes before it applies the member it finds.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.DBUtility;
using MILELOR.Pay;
using MILELOR.Tools;
using MILELOR.Utility;
using MILELOR.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using WindowsInput;
using WindowsInput.Native;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        #region 快捷键
        /// <summary>
        /// Matches a key press against the shortcut configuration and runs the action bound to it.
        /// The handler names in the switch receive sender and e as passed in, except Token and
        /// ChangeWin, which get nulls. Cases that act directly leave childrenForm at None; the
        /// others only set it, and the single ShowMoreFrm call after the switch does the opening.
        /// The ReturnGoods and vipFice guards return from Run and so skip that call.
        /// </summary>
        private void Run(bool alt, bool ctrl, bool shift, int shutKey, object sender, KeyEventArgs e)
        {
            try
            {
                // The list is cleared and loaded again on every press, so it holds only what
                // LoadShut reads at this moment and a changed configuration takes effect on the
                // next key press.
                ShutData.ShutLst.Clear();
                ShutData.LoadShut();
                if (ShutData.ShutLst == null || ShutData.ShutLst.Count == 0)
                {
                    Log.WriteDebug(this.GetType(), "快捷键配置为空");
                }
                else
                {
                    Log.WriteDebug(this.GetType(), "快捷键配置全部配置内容：" + JsonHelp.ToString(ShutData.ShutLst));
                }
                // Find returns the first entry that matches, so if two entries share a combination
                // only the earlier one ever runs. For Ctrl+F5 the call arrives as alt=false,
                // ctrl=true, shift=false, shutKey=116 (the Keys.F5 value), and all four must be
                // equal to a configured entry.
                ShutItem shut = ShutData.ShutLst.Find(p => p.Alt == alt && p.Ctrl == ctrl && p.Shift == shift && p.KeyValue == shutKey);
                if (shut != null)
                {
                    // GetKeyChar only adds a readable key name to the log, so the debug output
                    // shows F5 rather than 116.
                    Log.WriteDebug(this.GetType(), $@"快捷键配置找到快捷键 Alt:{alt} Ctrl:{ctrl} Shift:{shift} KeyValue:{shutKey} KeyChar:{GetKeyChar(shutKey)}");
                    ChildrenFrm childrenForm = ChildrenFrm.None;
                    switch (shut.Use)
                    {
                        // Close first dismisses the on-screen keyboard if one is open and clears
                        // its shown flag, so one press hides the keyboard and a second press
                        // closes the program. Closing is refused while isSale reports a sale in
                        // progress, with the reason shown both in the status label and in a
                        // dialog.
                        case "Close":
                            if (keyboard != null)
                            {
                                keyboard.Close();
                                FrmKeyboardCommon.IsShow = false;
                                keyboard = null;
                            }
                            else
                            {
                                if (isSale() == false)
                                    UIHelper.FormClose(this, false);
                                else
                                {
                                    UIHelper.SetText(lblMsg, this, "销售状态下不允许关闭程序！");
                                    MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
                                }
                            }
                            break;
                        case "AddNum":
                            AddSaleItemQty(sender, e);
                            break;
                        case "SubNum":
                        case "SubNum1":
                            // Split always returns at least one element, so s[0] exists even for
                            // empty text. Subtraction runs only when the part before the first '-'
                            // is blank. Empty text gives [""], and "-3" gives ["", "3"], so both
                            // subtract. For "abc" the first part is "abc", so nothing happens
                            // here.
                            String[] s = txtBarcode.Text.Trim().Split('-');
                            if (string.IsNullOrWhiteSpace(s[0]))
                            {
                                btnSub_Click(sender, e);
                            }
                            break;
                        case "Helper":
                            // The helper dialog is modal, so SetShutControl runs only after the
                            // user has closed it and before the form is disposed.
                            using (FrmHelper f = new FrmHelper(false))
                            {
                                f.ShowDialog();
                                SetShutControl();
                            }
                            break;
                        case "ChangeNum":
                            bntQty_Click(sender, e);
                            break;
                        case "DelItem":
                            btnDel_Click(sender, e);
                            break;
                        case "DelItem1":
                            // The delete runs only when the barcode box is empty or its caret sits
                            // at the end of the text. With the caret inside the text, the key is
                            // left for the text box to handle.
                            if (String.IsNullOrEmpty(txtBarcode.Text) || txtBarcode.SelectionStart >= txtBarcode.Text.Length)
                            {
                                btnDel_Click(sender, e);
                            }
                            break;
                        case "Discount":
                            btnDiscount_Click(sender, e);
                            break;
                        case "ChangePrc":
                            btnChange_Click(sender, e);
                            break;
                        case "SaveSale":
                            btnSaveSale_Click(sender, e);
                            break;
                        case "Vip":
                            btnVip_Click(sender, e);
                            break;
                        case "More":
                            btnMore_Click(sender, e);
                            break;
                        case "Give":
                            btnGive_Click(sender, e);
                            break;
                        case "SaleMan":
                            childrenForm = ChildrenFrm.FrmSaleMan;
                            break;
                        case "QueryType":
                            btnQueryType_Click(sender, e);
                            break;
                        case "IsPrint":
                            picIsPrint_Click(sender, e);
                            break;
                        case "Up":
                            // SelectItemUp tells direction by the strings "up" and "next".
                            SelectItemUp("up");
                            break;
                        case "Down":
                            SelectItemUp("next");
                            break;
                        case "Tab":
                            // Focus cycles penItemCls, then pnlItemDetail, then pnlSaleDetail.
                            // Focus anywhere else, including pnlSaleDetail, returns to penItemCls.
                            if (penItemCls.ContainsFocus)
                            {
                                pnlItemDetail.Select();
                                pnlItemDetail.Focus();
                            }
                            else if (pnlItemDetail.ContainsFocus)
                            {
                                pnlSaleDetail.Focus();
                            }
                            else
                            {
                                penItemCls.Focus();
                            }
                            break;
                        case "ChangeGoods":
                            childrenForm = ChildrenFrm.FrmChangeGoods;
                            break;
                        case "VipStorOut":
                            childrenForm = ChildrenFrm.FrmVipStorOut;
                            break;
                        case "PanDian":
                            childrenForm = ChildrenFrm.PanDian;
                            break;
                        case "DownData":
                            childrenForm = ChildrenFrm.DownLoad;
                            break;
                        case "Barcode":
                            childrenForm = ChildrenFrm.Barcode;
                            break;
                        case "LabelCode":
                            childrenForm = ChildrenFrm.LabelCode;
                            break;
                        case "BarcodeScale":
                            // Under the ZhuJianBan trade this leaves childrenForm at None, so the
                            // key opens nothing.
                            if (SysPara.Trade != PosTrade.ZhuJianBan) childrenForm = ChildrenFrm.Weight;//条码秤
                            break;
                        case "Setup":
                            childrenForm = ChildrenFrm.FrmSetup;
                            break;
                        case "ItemInfo":
                            childrenForm = ChildrenFrm.BiItemInfo;
                            break;
                        case "DealOff":
                            childrenForm = ChildrenFrm.DealOffQuery;
                            break;
                        case "ScoeExchange":
                            childrenForm = ChildrenFrm.ScoeExchange;
                            break;
                        case "Lock":
                            childrenForm = ChildrenFrm.FrmLock;
                            break;
                        case "ReturnGoods":
                            // Returning goods by document needs a current DealNo. Without one a
                            // message is shown and Run returns before ShowMoreFrm.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            {
                                MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                return;
                            }
                            childrenForm = ChildrenFrm.FrmReturnGoods;
                            break;
                        case "DealNow":
                            childrenForm = ChildrenFrm.DealNow;
                            // The assignment above is always replaced by one of these branches.
                            // With no DealNo the DealNow form opens, and with one the DealOff form
                            // opens, so the same key starts or ends the shift depending on state.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            {
                                childrenForm = ChildrenFrm.DealNow;
                            }
                            else
                            {
                                childrenForm = ChildrenFrm.DealOff;
                            }
                            break;
                        case "VipStorIns":
                            childrenForm = ChildrenFrm.FrmVipStorIns;
                            break;
                        case "OpenMgr":
                            childrenForm = ChildrenFrm.OpenMgr;
                            break;
                        case "Sale":
                            childrenForm = ChildrenFrm.FrmSlae;
                            break;
                        case "ReSale":
                            childrenForm = ChildrenFrm.ResetSale;
                            break;
                        case "Return":
                            childrenForm = ChildrenFrm.FrmReturn;
                            break;
                        case "Stock":
                            childrenForm = ChildrenFrm.FrmStock;
                            break;
                        case "UpData":
                            childrenForm = ChildrenFrm.Updata;
                            break;
                        case "VipQuery":
                            childrenForm = ChildrenFrm.FrmVipQuery;
                            break;
                        case "ShopOrder":
                            // The ShopOrder key opens FrmRetrive under the JtYh trade and
                            // ShopOrder under any other trade.
                            if (SysPara.Trade == PosTrade.JtYh)
                                childrenForm = ChildrenFrm.FrmRetrive;
                            else
                                childrenForm = ChildrenFrm.ShopOrder;
                            break;
                        case "OpenMoneyBox":
                            childrenForm = ChildrenFrm.OpenMoenyBox;
                            break;
                        case "SaleManY":
                            childrenForm = ChildrenFrm.FrmSaleMan;
                            break;
                        case "ItemDetail":
                            // The item detail is not shown while isNoPayRet is set.
                            if (!isNoPayRet)
                                ShowItemDetail();
                            break;
                        case "OrderGoods":
                            childrenForm = ChildrenFrm.FrmOrderGoods;
                            break;
                        case "PickUpGoods":
                            childrenForm = ChildrenFrm.FrmPickUpGoods;
                            break;
                        case "ChangePrice":
                            childrenForm = ChildrenFrm.FrmChangePrice;
                            break;
                        case "Token":
                            this.btnToken_Click(null, null);
                            break;
                        case "AddReMark":
                            AddReMark();
                            break;
                        case "NewGoods":
                            childrenForm = ChildrenFrm.FrmNewGoods;
                            break;
                        case "NetControl":
                            NetControl();
                            break;
                        case "AddItemReMark":
                            AddItemReMark();
                            break;
                        case "InputVipNo":
                            childrenForm = ChildrenFrm.FrmInputVipNo;
                            break;
                        case "ZoreCodeItem":
                            // Outside the JiaJu trade this key does nothing.
                            if (SysPara.Trade == PosTrade.JiaJu)
                                btnZoreCodeItem_Click(sender, e);
                            break;
                        case "VipInfoDalneNia":
                            // The dialog opens only when BizSystem reports the DalneNia API as
                            // enabled. isListen is switched off before it opens and is not
                            // switched back in this case. On OK the dialog's member replaces
                            // vipinfo_DalneNia; any other result keeps the previous one.
                            if (BizSystem.IsEnableDalneNiaApi())
                            {
                                using (FrmVipInfoDalneNia frm = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                                {
                                    isListen = false;
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        vipinfo_DalneNia = frm.vipInfoDalneNia;
                                    }
                                }

                            }
                            break;
                        case "BSFunc":
                            childrenForm = ChildrenFrm.BSFunc;
                            break;
                        case "PrintInvoinceQrCode":
                            #region 是否打印电子发票二维码
                            // The invoice QR code flag is toggled only for the LiXin sell way
                            // under one of the four listed trades. Refresh repaints pnlSaleDetail,
                            // where the new state is drawn.
                            if (sellWay == SellWay.LiXin)
                            {
                                if (SysPara.Trade == PosTrade.TelmeVia || SysPara.Trade == PosTrade.JtYh || SysPara.Trade == PosTrade.JiaJu || SysPara.Trade == PosTrade.ZhuJianBan)
                                {
                                    isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                                    pnlSaleDetail.Refresh();
                                }
                            }
                            #endregion
                            break;
                        case "ChangeWin":
                            // ChangeWin is skipped while IsKeyBoardHook is set.
                            if (!IsKeyBoardHook)
                                this.picChangeWin_Click(null, null);
                            break;
                        case "PYM":
                            btnPYM_Click(sender, e);
                            break;
                        case "DealDown":
                            childrenForm = ChildrenFrm.DealDown;
                            break;
                        case "vipFice":
                            // Each check below returns from Run on failure, so ShowMoreFrm is not
                            // reached. The checks run in this order: A6 authorization, no userId
                            // order, no member already on a PreOrder, no vip_name on any
                            // PurchaseForM line, IsFaceVip equal to "1", then VIP network on and
                            // not lost.
                            bool IsSaleVipAuthOper10 = AuthOper.Authorized(StaticGrant.A6);
                            if (!IsSaleVipAuthOper10)
                            {
                                return;
                            }
                            if (!string.IsNullOrWhiteSpace(userId))
                            {
                                MessageBoxEx.Show(this, "此单为【我店】订单，不允许进行会员操作！");
                                return;
                            }
                            if (sellWay == SellWay.PreOrder && vipInfo != null)
                            {
                                MessageBoxEx.Show(this, "预订单已存在会员预付,不允许进行会员操作!");
                                return;
                            }
                            if (sellWay == SellWay.PurchaseForM && cPosDetail != null && cPosDetail.Any(x => !string.IsNullOrWhiteSpace(x.vip_name)))
                            {
                                MessageBoxEx.Show(this, "换购单已存在会员,不允许进行会员操作!");
                                return;
                            }
                            if (BizLocalSystem.IsFaceVip != "1")
                                return;
                            if (!SysPara.VipNet || SysPara.LostNet)
                            {
                                MessageBoxEx.Show(this, "VIP服务处于离线模式,无法刷脸会员");
                                return;
                            }
                            // The pay settings are read on the calling thread, and the task
                            // closure captures them to pass payInfo.bwPayVer to recognition.
                            SetupPayInfo payInfo = BizPay.GetPayInfo();
                           
                            VPayParam vayParam = new VPayParam(0)
                            {
                            };
                            // StartNew returns at once, so the break below runs and Run reaches
                            // ShowMoreFrm(None) while recognition is still in progress. The catch
                            // at the end logs and shows any exception raised inside the task.
                            Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    AIFaceResult aifaceResult = vPayController.AIFacerecognition(vayParam, payInfo.bwPayVer);
                                    // A ret_code of "1" means a face was recognised, and ret_info
                                    // then carries its id. The member lookup key joins softid and
                                    // that id with an underscore, so softid 12 and id "abc" give
                                    // "12_abc".
                                    if (aifaceResult.ret_code == "1")
                                    {

                                        string faceid = SysPara.softid.ToString() + "_" + aifaceResult.ret_info;
                                        // threadQuery is assigned later inside the Invoke below.
                                        // The watchdog closure shares this variable, which is why
                                        // it checks for null before aborting.
                                        Thread threadQuery = null;

                                        // The watchdog wakes once a second. When the shared finish
                                        // flag is set, it aborts the query thread and closes the
                                        // wait dialog. If 60 seconds pass from startTime first, it
                                        // shows a timeout message, aborts the query, sets finish
                                        // itself and closes the dialog. The one-second sleep means
                                        // the timeout fires somewhere between 60 and about 61
                                        // seconds.
                                        Thread thread = new Thread(new ThreadStart(
                                                () =>
                                                {
                                                    DateTime startTime = DateTime.Now;
                                                    while (true)
                                                    {
                                                        if (finish)
                                                        {
                                                            if (threadQuery != null)
                                                            {
                                                                try
                                                                {
                                                                    threadQuery.Abort();
                                                                }
                                                                catch
                                                                {
                                                                }
                                                            }
                                                            CloseWait(frmwait);
                                                            return;
                                                        }
                                                        if ((DateTime.Now - startTime).TotalSeconds > 60)
                                                        {
                                                            try
                                                            {
                                                                MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。");
                                                                if (threadQuery != null)
                                                                {
                                                                    try
                                                                    {
                                                                        threadQuery.Abort();
                                                                    }
                                                                    catch
                                                                    {
                                                                    }
                                                                }
                                                                finish = true;
                                                                CloseWait(frmwait);
                                                            }
                                                            catch
                                                            {
                                                            }
                                                            return;
                                                        }
                                                        Thread.Sleep(1000);
                                                    }
                                                }));

                                        // As a background thread, the watchdog does not keep the
                                        // process alive if the program exits while it polls.
                                        thread.IsBackground = true;
                                        thread.Start();
                                        frmwait = new FrmWait("加载中，请稍等...");
                                        SechParam sechparam = new SechParam();
                                        sechparam.querType = "faceid";
                                        sechparam.querValue = faceid;
                                        sechparam.isAllowLastSearch = true;
                                        // Invoke runs the delegate on the form's thread and waits
                                        // for it to finish. The query thread has therefore been
                                        // created, stored in threadQuery and started before the
                                        // wait dialog below is shown.
                                        this.Invoke(new ThreadStart(delegate ()
                                        {
                                            threadQuery = new Thread(new ThreadStart(() =>
                                            {
                                                QueryFiceVipInfo(sechparam);
                                            }));
                                            threadQuery.IsBackground = true;
                                            threadQuery.Start();
                                        }));
                                        // The dialog is shown only if it has not been disposed
                                        // yet. The query may already have finished and called
                                        // CloseWait by this point. ShowDialog blocks this task
                                        // until CloseWait closes it.
                                        if (frmwait != null && !frmwait.IsDisposed)
                                        {
                                            frmwait.ShowDialog();
                                        }
                                    }
                                    else
                                    {
                                        // A failed recognition is both shown and logged with the
                                        // reason that came back in ret_info.
                                        MessageBoxEx.Show(this, "人脸识别失败,原因：" + aifaceResult.ret_info);
                                        Log.WriteLog(this.GetType(), "人脸识别失败,原因：" + aifaceResult.ret_info);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(this.GetType(), ex);
                                    MessageBoxEx.Show(this, ex.Message);
                                }
                            });
                            break;
                        case "BuyInbound":
                            // These forms open only when BizConfig.AllowOpen permits the named
                            // key. DayReport checks the key "DayPrint" rather than its own case
                            // name.
                            var flag1 = BizConfig.AllowOpen("BuyInbound");
                            if (flag1) childrenForm = ChildrenFrm.BuyInBound;
                            break;
                        case "BuyOutbound":
                            var flag2 = BizConfig.AllowOpen("BuyOutbound");
                            if (flag2) childrenForm = ChildrenFrm.BuyOutBound;
                            break;
                        case "PrintZKM":
                            childrenForm = ChildrenFrm.PrintZKM;
                            break;
                        case "VPayOrder":
                            childrenForm = ChildrenFrm.VPayOrder;
                            break;
                        case "DayReport":
                            var flag3 = BizConfig.AllowOpen("DayPrint");
                            if (flag3) childrenForm = ChildrenFrm.DayReport;
                            break;
                    }
                    // Shows the child form chosen in the switch, or None for cases that handled
                    // the key themselves.
                    ShowMoreFrm(childrenForm);
                }
                else
                {
                    // An unmatched combination is only logged, and the key gets no shortcut
                    // handling here.
                    Log.WriteDebug(this.GetType(), $@"快捷键配置找不到快捷键 Alt:{alt} Ctrl:{ctrl} Shift:{shift} KeyValue:{shutKey} KeyChar:{GetKeyChar(shutKey)}");
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves Run to its caller, and nothing is logged at this level.
                throw ex;
            }
        }
        /// <summary>
        /// Runs on the query thread started by the face member shortcut. The wait dialog is closed
        /// as soon as Select returns, whatever the result. A non-empty result becomes the current
        /// member. A single match is applied at once. Several matches let the user pick one in
        /// FrmSelVipNo, and an empty or missing result reports that no member was found. A failed
        /// query shows errMsg.
        /// </summary>
        private void QueryFiceVipInfo(SechParam sechparam)
        {

            try
            {
                Log.WriteDebug("开始在线查询会员");
                // The lookup is by faceid, with isAllowLastSearch set by the caller.
                var r = bizVipinfo.Select(sechparam);
                Log.WriteDebug("在线查询会员结束");
                CloseWait(frmwait);
                if (r.bResult && r.oResult != null)
                {
                    Log.WriteDebug("在线查询完成，解析会员信息");
                    // oResult is turned into a string by Utils.ToStringEx and parsed as a JSON
                    // list of members. If parsing yields null, the ?.Count test below is false and
                    // the "no member" message is shown.
                    List<vip_infoResult> vipInfoResultList = JsonHelp.ToObject<List<vip_infoResult>>(Utils.ToStringEx(r.oResult, false));
                    if (vipInfoResultList?.Count > 0)
                    {
                        if (vipInfoResultList.Count == 1)
                        {

                            vipInfo = vipInfoResultList[0];
                            frm_GetVipNo(vipInfo);
                        }
                        else if (vipInfoResultList.Count > 1)
                        {
                            // The selection dialog must be shown on the form's thread. On this
                            // worker thread InvokeRequired is true, so the branch below marshals
                            // it through Invoke. The else branch is the same code for a call made
                            // on the form's thread.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ThreadStart(
                                   () =>
                                   {

                                       FrmSelVipNo frm = new FrmSelVipNo(vipInfoResultList);
                                       // Centres the dialog over the main form. A form at X=100
                                       // with Width=1024 and a 400-wide dialog gives X = 100 + 512
                                       // - 200 = 412. Manual StartPosition makes the dialog keep
                                       // this Location.
                                       System.Drawing.Point tempPoint = base.Location;
                                       tempPoint.X += (base.Width / 2) - (frm.Width / 2);
                                       tempPoint.Y += (base.Height / 2) - (frm.Height / 2);
                                       frm.Location = tempPoint;
                                       frm.StartPosition = FormStartPosition.Manual;
                                       DialogResult dr = frm.ShowDialog();
                                       if (dr == DialogResult.OK)
                                       {
                                           // selListIndex indexes the same list the dialog was
                                           // built from. If the dialog is cancelled, vipInfo and
                                           // the sale are left unchanged.
                                           vipInfo = vipInfoResultList[frm.selListIndex];
                                           frm_GetVipNo(vipInfo);
                                       }

                                   })
                                );
                            }
                            else
                            {
                                FrmSelVipNo frm = new FrmSelVipNo(vipInfoResultList);
                                System.Drawing.Point tempPoint = base.Location;
                                tempPoint.X += (base.Width / 2) - (frm.Width / 2);
                                tempPoint.Y += (base.Height / 2) - (frm.Height / 2);
                                frm.Location = tempPoint;
                                frm.StartPosition = FormStartPosition.Manual;
                                DialogResult dr = frm.ShowDialog();
                                if (dr == DialogResult.OK)
                                {
                                    vipInfo = vipInfoResultList[frm.selListIndex];
                                    frm_GetVipNo(vipInfo);
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有此会员信息");
                    }
                }
                else if (r.bResult)
                {
                    MessageBoxEx.Show(this, "没有此会员信息");
                }
                else
                {
                    MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + r.errMsg, false);
                }
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                Log.WriteLog(this.GetType(), ex);
                CloseWait(frmwait);
                MessageBoxEx.Show(this, ex.Message);
            }
        }
        /// <summary>
        /// Converts a key value to its Keys enum name for log text, so 116 gives "F5" and 65 gives
        /// "A". Any exception is logged and an empty string is returned, so logging never stops the
        /// shortcut handling.
        /// </summary>
        private string GetKeyChar(int keyvalue)
        {
            string res = string.Empty;
            try
            {
                res = ((Keys)keyvalue).ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return res;
        }
        #endregion
    }
}
