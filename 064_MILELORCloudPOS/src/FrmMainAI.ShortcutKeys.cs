/*
 * Handles keyboard shortcuts on the main sale form by turning a key press into an action. Run
 * reloads the configured shortcut list on every call and finds the entry whose Alt, Ctrl and Shift
 * flags and key value match. It then switches on that entry's Use text: some cases call a button
 * handler or helper at once, and others only choose a child form that ShowMoreFrm opens after the
 * switch. The face-recognition member case runs recognition on a background task, shows a wait
 * dialog, and watches the lookup with a timer thread that shares the finish and frmwait fields
 * with QueryFiceVipInfo. FrmMain_KeyDown_bak keeps a fixed key-to-action table, AddSaleItemQty is
 * shared by both paths, and WndProc only forwards messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model.Static;
using System.Windows.Input;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using System.Threading;
using System.Threading.Tasks;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Pay;
using System.Drawing.Drawing2D;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        /// <summary>
        /// Routes one key press to its action. The caller passes the three modifier states and the
        /// key code as an int; these must match the stored entry exactly. When no entry matches,
        /// the method only writes a debug log. Cases that return early skip ShowMoreFrm. Every
        /// other matched case reaches ShowMoreFrm, including cases that act directly and leave
        /// fType as None.
        /// </summary>
        private void Run(bool alt, bool ctrl, bool shift, int shutKey, object sender, KeyEventArgs e)
        {
            try
            {
                // The list is emptied and reloaded on every key press, so the lookup always
                // reflects the stored configuration at that moment, including edits made in the
                // helper dialog during this session.
                ShutData.ShutLst.Clear();
                ShutData.LoadShut();
                if (ShutData.ShutLst == null || ShutData.ShutLst.Count == 0)
                {
                    Log.WriteDebug(GetType(), "快捷键配置为空");
                }
                else
                {
                    // Logs the whole configuration as JSON on each press, which helps trace why a
                    // key did or did not match.
                    Log.WriteDebug(GetType(), "快捷键配置全部配置内容：" + JsonHelp.ToString(ShutData.ShutLst));
                }
                // Find returns the first entry that matches, so if two entries share the same key
                // and modifiers, only the earlier one ever fires. For example, Ctrl+M arrives as
                // alt=false, ctrl=true, shift=false, shutKey=77 (the Keys.M value) and matches
                // only an entry with exactly those four values.
                var shut = ShutData.ShutLst.Find(p => p.Alt == alt && p.Ctrl == ctrl && p.Shift == shift && p.KeyValue == shutKey);
                if (shut != null)
                {
                    Log.WriteDebug(GetType(), string.Format("快捷键配置找到快捷键 Alt:{0} Ctrl:{1} Shift:{2} KeyValue:{3}", alt, ctrl, shift, shutKey));
                    #region 过程处理
                    // Stays None for cases that act directly, so the ShowMoreFrm call after the
                    // switch receives None for them; a case only opens a child form by assigning
                    // fType.
                    ChildrenFrm fType = ChildrenFrm.None;
                    // Use is matched as an exact, case-sensitive string, so a configured name with
                    // different casing falls through every case and leaves fType as None.
                    switch (shut.Use)
                    {
                        #region 快捷键case 代码
                        //基础
                        case "Close":
                            {
                                // If the on-screen keyboard is open, this shortcut only closes it.
                                // The static IsShow flag is reset and the field is nulled so that
                                // the next press of the same shortcut goes on to the form-closing
                                // branch.
                                if (keyboard != null)  //关键盘输入框同FrmEscape一致性
                                {
                                    keyboard.Close();
                                    FrmKeyboardCommon.IsShow = false;
                                    keyboard = null;
                                }
                                else
                                {
                                    // The form may only close outside a sale. During a sale the
                                    // refusal is written to the status label and also shown in a
                                    // message box.
                                    if (!this.isSale())
                                        this.Close();
                                    else
                                    {
                                        this.lblMsg.Text = "销售状态下不允许关闭程序！";
                                        MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
                                    }

                                }
                                break;
                            }
                        case "AddNum":
                            {
                                // Shares AddSaleItemQty with the legacy handler, so the quantity
                                // is only raised when the barcode box holds no text before a plus
                                // sign.
                                AddSaleItemQty(sender, e);
                                break;
                            }
                        case "SubNum":
                        case "SubNum1":
                            {
                                // Split always returns at least one element, so index zero is
                                // always present. The decrement runs only when the text before the
                                // first minus is blank. For example, empty text gives one empty
                                // element and "-2" gives "" then "2", so both decrement; "6901-"
                                // gives "6901", so the minus is left as typed input.
                                string[] queryDetail = this.txtBarcode.Text.Trim().Split('-');
                                if (string.IsNullOrWhiteSpace(queryDetail[0]))
                                {
                                    btnSub_Click(sender, e);
                                }
                                break;
                            }
                        case "Helper":
                            {
                                // The help dialog is modal. SetShutControl runs after it closes,
                                // which refreshes the on-screen shortcut labels from whatever the
                                // dialog changed. The break inside the using block still disposes
                                // the dialog.
                                using (FrmHelper f = new FrmHelper())
                                {
                                    f.ShowDialog();
                                    this.SetShutControl();
                                    break;
                                }
                            }
                        case "ChangeNum":
                            {
                                bntQty_Click(sender, e);
                                break;
                            }
                        case "DelItem":
                            {
                                btnDel_Click(sender, e);
                                break;
                            }
                        case "DelItem1":
                            {
                                // Deletes the selected sale line only when the barcode box is
                                // empty or the caret sits at or past the end of its text. This
                                // lets a Delete-style shortcut still edit characters in the middle
                                // of a barcode being typed.
                                if (string.IsNullOrEmpty(this.txtBarcode.Text) || this.txtBarcode.SelectionStart >= this.txtBarcode.Text.Length)
                                {
                                    btnDel_Click(sender, e);
                                }
                                break;
                            }
                        case "Discount":
                            {
                                btnDiscount_Click(sender, e);
                                break;
                            }
                        case "ChangePrc":
                            {
                                btnChange_Click(sender, e);
                                break;
                            }
                        case "SaveSale":
                            {
                                btnSaveSale_Click(sender, e);
                                break;
                            }
                        case "Vip":
                            {
                                btnVip_Click(sender, e);
                                break;
                            }
                        case "More":
                            {
                                btnMore_Click(sender, e);
                                break;
                            }
                        case "Give":
                            {
                                btnGive_Click(sender, e);
                                break;
                            }
                        case "SaleMan":
                            {
                                // The same child form is also reached through the SaleManY case.
                                fType = ChildrenFrm.FrmSaleMan;
                                break;
                            }
                        case "QueryType":
                            {
                                btnQueryType_Click(sender, e);
                                break;
                            }
                        case "IsPrint":
                            {
                                picIsPrint_Click(sender, e);
                                break;
                            }
                        case "Up":
                            {
                                // The two arrow cases share SelectItemUp and differ only in the
                                // direction text passed, "up" or "next".
                                SelectItemUp("up");
                                break;
                            }
                        case "Down":
                            {
                                SelectItemUp("next");
                                break;
                            }
                        case "Tab":
                            {
                                // Focus moves from the panel that currently holds it to the next
                                // one in the cycle; otherwise it goes to penItemCls.
                                if (this.penItemCls.ContainsFocus)
                                {
                                    // Select is called before Focus on pnlItemDetail, while the
                                    // other two panels only receive Focus.
                                    this.pnlItemDetail.Select();
                                    this.pnlItemDetail.Focus();
                                }
                                else if (this.pnlItemDetail.ContainsFocus)
                                {
                                    this.pnlSaleDetail.Focus();
                                }
                                else
                                {
                                    this.penItemCls.Focus();
                                }
                                break;
                            }
                        case "ChangeGoods":
                            {
                                fType = ChildrenFrm.FrmChangeGoods;
                                break;
                            }
                        case "VipStorOut":
                            {
                                fType = ChildrenFrm.FrmVipStorOut;
                                break;
                            }
                        case "PanDian":
                            {
                                fType = ChildrenFrm.PanDian;
                                break;
                            }
                        case "DownData":
                            {
                                fType = ChildrenFrm.DownLoad;
                                break;
                            }
                        case "Barcode":
                            {
                                fType = ChildrenFrm.Barcode;
                                break;
                            }
                        case "LabelCode":
                            {
                                fType = ChildrenFrm.LabelCode;
                                break;
                            }
                        case "BarcodeScale":
                            {
                                // The weighing form is not offered when the trade type is
                                // MainFood; fType then stays None.
                                if (SysPara.Trade != PosTrade.MainFood)
                                    fType = ChildrenFrm.Weight;
                                break;
                            }
                        case "Setup":
                            {
                                fType = ChildrenFrm.FrmSetup;
                                break;
                            }
                        case "ItemInfo":
                            {
                                fType = ChildrenFrm.BiItemInfo;
                                break;
                            }
                        case "DealOff":
                            {
                                fType = ChildrenFrm.DealOffQuery;
                                break;
                            }
                        case "ScoeExchange":
                            {
                                fType = ChildrenFrm.ScoeExchange;
                                break;
                            }
                        case "Lock":
                            {
                                fType = ChildrenFrm.FrmLock;
                                break;
                            }
                        case "ReturnGoods":
                            {
                                // Returning goods against a receipt needs an open shift, shown by
                                // a non-blank DealNo. Without it a message is shown and the method
                                // returns before ShowMoreFrm.
                                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                {
                                    MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                    return;
                                }
                                fType = ChildrenFrm.FrmReturnGoods;
                                break;
                            }
                        case "DealNow":
                            {
                                // Opens DealNow when no shift is open (DealNo blank) and DealOff
                                // when one is, so the same key starts or ends a shift depending on
                                // state.
                                fType = ChildrenFrm.DealNow;
                                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                {
                                    fType = ChildrenFrm.DealNow;
                                }
                                else
                                {
                                    fType = ChildrenFrm.DealOff;
                                }
                                break;
                            }
                        case "VipStorIns":
                            {
                                fType = ChildrenFrm.FrmVipStorIns;
                                break;
                            }
                        case "OpenMgr":
                            {
                                fType = ChildrenFrm.OpenMgr;
                                break;
                            }
                        case "Sale":
                            {
                                fType = ChildrenFrm.FrmSlae;
                                break;
                            }
                        case "ReSale":
                            {
                                fType = ChildrenFrm.ResetSale;
                                break;
                            }
                        case "Return":
                            {
                                fType = ChildrenFrm.FrmReturn;
                                break;
                            }
                        case "Stock":
                            {
                                fType = ChildrenFrm.FrmStock;
                                break;
                            }
                        case "UpData":
                            {
                                fType = ChildrenFrm.Updata;
                                break;
                            }
                        case "VipQuery":
                            {
                                fType = ChildrenFrm.FrmVipQuery;
                                break;
                            }
                        case "ShopOrder":
                            {
                                // SuperMall trade uses FrmRetrive for this key; every other trade
                                // type opens ShopOrder.
                                if (SysPara.Trade == PosTrade.SuperMall)
                                    fType = ChildrenFrm.FrmRetrive;
                                else fType = ChildrenFrm.ShopOrder;
                                break;
                            }
                        case "OpenMoneyBox":
                            {
                                fType = ChildrenFrm.OpenMoenyBox;
                                break;
                            }
                        case "SaleManY":
                            {
                                fType = ChildrenFrm.FrmSaleMan;
                                break;
                            }
                        case "ItemDetail":
                            {
                                // Item details are shown directly, with no child form, and are
                                // skipped entirely while isNoPayRet is set.
                                if (!isNoPayRet)
                                    ShowItemDetail();
                                break;
                            }

                        case "OrderGoods":
                            {
                                fType = ChildrenFrm.FrmOrderGoods;
                                break;
                            }
                        case "PickUpGoods":
                            {
                                fType = ChildrenFrm.FrmPickUpGoods;
                                break;
                            }
                        case "ChangePrice":
                            {
                                fType = ChildrenFrm.FrmChangePrice;
                                break;
                            }
                        case "Token":
                            {
                                // Called with null sender and event args, so btnToken_Click must
                                // not rely on either.
                                btnToken_Click(null, null);
                                break;
                            }
                        case "AddReMark":
                            {
                                AddReMark();
                                break;
                            }
                        case "NewGoods":
                            {
                                fType = ChildrenFrm.FrmNewGoods;
                                break;
                            }
                        case "NetControl":
                            {
                                NetControl();
                                break;
                            }
                        case "AddItemReMark":
                            {
                                AddItemReMark();
                                break;
                            }
                        case "InputVipNo":
                            {
                                fType = ChildrenFrm.FrmInputVipNo;
                                break;
                            }
                        case "ZoreCodeItem":
                            {
                                if (SysPara.Trade == PosTrade.Super)
                                    btnZoreCodeItem_Click(sender, e);
                                break;
                            }
                        case "VipInfoDalneNia":
                            {
                                // Runs only when the external member API is switched on. The
                                // current member object is passed into the dialog and replaced
                                // only when the dialog closes with OK; a cancel keeps the old
                                // value. isListen is cleared before the dialog opens.
                                if (BizSystem.IsEnableDalneNiaApi())
                                {
                                    using (FrmVipInfoDalneNia f = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                                    {
                                        isListen = false;
                                        if (f.ShowDialog() == DialogResult.OK)
                                        {
                                            vipinfo_DalneNia = f.vipInfoDalneNia;
                                        }
                                    }
                                }
                                break;
                            }
                        case "BSFunc":
                            {
                                fType = ChildrenFrm.BSFunc;
                                break;
                            }
                        case "PrintInvoinceQrCode":
                            {
                                //只有超市或者便利店
                                if (sellWay == SellWay.Normal)
                                {
                                    // Beyond normal selling, the trade type must be one of these
                                    // four; any other combination leaves the flag as it was.
                                    if (SysPara.Trade == PosTrade.Super || SysPara.Trade == PosTrade.SuperMall
                                      || SysPara.Trade == PosTrade.ConvenientStore || SysPara.Trade == PosTrade.ScatterType)
                                    {
                                        // Flips the invoice QR-code print flag on each press and
                                        // repaints pnlSaleDetail at once.
                                        isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                                        this.pnlSaleDetail.Refresh();
                                    }
                                }

                                break;
                            }
                        case "ChangeWin":
                            {
                                // The window switch is skipped while IsKeyBoardHook is set.
                                if (!IsKeyBoardHook)
                                    this.picChangeWin_Click(null, null);
                                break;
                            }
                        case "PYM":
                            {
                                btnPYM_Click(sender, e);
                                break;
                            }
                        case "DealDown":
                            {
                                fType = ChildrenFrm.DealDown;
                                break;
                            }
                        case "vipFice":
                            {
                                // Face-recognition member lookup. A chain of guards must all pass
                                // first: operator authorisation for right A6, no member-order
                                // userId on the sale, no prepaid member already on a preorder, no
                                // member name on any line of an exchange sale, the IsFaceVip
                                // setting equal to "1", and the VIP service online. Each failure
                                // returns before ShowMoreFrm, and some return silently.
                                bool authorized = AuthOper.Authorized("A6", "", "");
                                if (!authorized)
                                {
                                    return;
                                }
                                if (!string.IsNullOrWhiteSpace(userId))
                                {
                                    MessageBoxEx.Show(this, "此单为【我店】订单，不允许进行会员操作！");
                                    return;
                                }
                                if (sellWay == SellWay.YuDingDan && vipInfo != null)
                                {
                                    MessageBoxEx.Show(this, "预订单已存在会员预付,不允许进行会员操作!");
                                    return;
                                }
                                // Any detail line carrying a non-blank vip_name is enough to block
                                // member operations on an exchange sale.
                                if (sellWay == SellWay.HuanGou && cPosDetail != null && cPosDetail.Any(x => !string.IsNullOrWhiteSpace(x.vip_name)))
                                {
                                    MessageBoxEx.Show(this, "换购单已存在会员,不允许进行会员操作!");
                                    return;
                                }
                                // The face member feature is enabled only by the exact value "1";
                                // any other value, including the false default, returns without a
                                // message.
                                if (BizSystem.GetValue(SysIds.IsFaceVip, false) != "1")
                                {
                                    return;
                                }

                                if (!SysPara.VipNet || SysPara.LostNet)
                                {
                                    MessageBoxEx.Show(this, "VIP服务处于离线模式,无法刷脸会员");
                                    return;
                                }
                                // Payment settings are read here on the calling thread, and the
                                // background task then uses the captured payInfo.
                                var payInfo = BizPay.GetPayInfo();

                                MILELOR.Cloud.POS.Pay.WPay.VPayParam vpay = new Pay.WPay.VPayParam(0);

                                // Recognition runs on a thread-pool task, so Run continues at
                                // once. The break after the task then calls ShowMoreFrm with None
                                // while recognition is still in progress.
                                Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        var ret = vPayController.AIFacerecognition(vpay, payInfo.bwPayVer);

                                        // A ret_code of "1" means recognition succeeded, and
                                        // ret_info then carries the face identifier. The lookup
                                        // key joins the terminal id and that identifier with an
                                        // underscore. For example, softid 12 and ret_info "A7F"
                                        // give "12_A7F".
                                        if (ret.ret_code == "1")
                                        {
                                            string faceid = SysPara.softid.ToString() + "_" + ret.ret_info;
                                            Thread threadQuery = null;
                                            // A background watchdog that checks once a second. It
                                            // stops when finish is true, or after more than 60
                                            // seconds, which is about 61 checks. On either exit it
                                            // aborts the query thread if it exists and closes the
                                            // wait dialog.
                                            Thread mm = new Thread(() =>
                                            {
                                                DateTime timeqcoutstart = DateTime.Now;
                                                while (true)
                                                {
                                                    // finish is a form field shared with other code.
                                                    // This loop only reads it, except on timeout, where
                                                    // it sets it to true itself.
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
                                                    TimeSpan ts = DateTime.Now - timeqcoutstart;
                                                    // On timeout the user is told the member lookup
                                                    // timed out, the query thread is aborted, finish is
                                                    // set and the wait dialog closed. Any exception here
                                                    // is swallowed so the watchdog always ends.
                                                    if (ts.TotalSeconds > 60)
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
                                            });

                                            // Marked as a background thread so it cannot keep the
                                            // process alive after the main form exits.
                                            mm.IsBackground = true;
                                            mm.Start();

                                            // The wait dialog is stored in the shared frmwait
                                            // field before the query thread starts. This lets
                                            // QueryFiceVipInfo and the watchdog close this same
                                            // instance through CloseWait.
                                            frmwait = new FrmWait("加载中，请稍等...");
                                            SechParam sechparam = new SechParam();
                                            sechparam.querType = "faceid";
                                            sechparam.querValue = faceid;
                                            // Searches by the face identifier built above, with
                                            // isAllowLastSearch set on the query parameters.
                                            sechparam.isAllowLastSearch = true;
                                            //在线查询会员信息
                                            this.Invoke(new ThreadStart((delegate ()
                                            {
                                                // The query thread is created and started through
                                                // Invoke on the form's thread. threadQuery is
                                                // assigned inside that delegate, so the watchdog
                                                // sees null until Invoke has run.
                                                threadQuery = new Thread(() =>
                                                {
                                                    QueryFiceVipInfo(sechparam);
                                                });
                                                threadQuery.IsBackground = true;
                                                threadQuery.Start();
                                            })));
                                            // ShowDialog blocks this task thread until CloseWait
                                            // closes the dialog. If the query already finished and
                                            // the dialog was disposed, the IsDisposed check skips
                                            // showing it, so the task does not wait forever.
                                            if (frmwait != null && !frmwait.IsDisposed)
                                            {
                                                frmwait.ShowDialog();
                                            }

                                        }
                                        else
                                        {
                                            // On a failed recognition the reason from ret_info is
                                            // shown in a message box with no owner form and also
                                            // written to the log.
                                            MessageBoxEx.Show("人脸识别失败,原因：" + ret.ret_info);
                                            Log.WriteLog(this.GetType(), "人脸识别失败,原因：" + ret.ret_info);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Exceptions inside the task are caught here because
                                        // nothing observes the task; they are logged and shown
                                        // instead of being lost.
                                        Log.WriteLog(this.GetType(), ex);
                                        MessageBoxEx.Show(this, ex.Message);
                                    }
                                });

                                break;
                            }
                        case "BuyInbound":
                            {
                                // Opening inbound purchasing depends on the BuyInbound permission
                                // check; when refused, fType stays None and nothing opens.
                                bool authorized = BizConfig.AllowOpen("BuyInbound");
                                if (authorized)
                                    fType = ChildrenFrm.BuyInBound;

                                break;
                            }
                        case "BuyOutbound":
                            {
                                bool authorized = BizConfig.AllowOpen("BuyOutbound");
                                if (authorized)
                                    fType = ChildrenFrm.BuyOutBound;
                                break;
                            }
                        case "PrintZKM":
                            {
                                fType = ChildrenFrm.PrintZKM;
                                break;
                            }
                        case "VPayOrder":
                            {
                                fType = ChildrenFrm.VPayOrder; break;
                            }
                        case "DayReport":
                            {
                                // The day report uses the DayPrint permission name rather than the
                                // case name.
                                bool b = BizConfig.AllowOpen("DayPrint");
                                if (b)
                                    fType = ChildrenFrm.DayReport;
                                break;
                            }
                        #endregion
                    }
                    #endregion
                    //打开子界面
                    ShowMoreFrm(fType);
                }
                else
                {
                    // Unmatched keys are only logged with their modifier flags and key value; no
                    // action or message follows.
                    Log.WriteDebug(GetType(), string.Format("快捷键配置找不到快捷键 Alt:{0} Ctrl:{1} Shift:{2} KeyValue:{3}", alt, ctrl, shift, shutKey));
                }
            }
            catch (Exception e1)
            {
                // Any exception from a handler is rethrown to the caller, unlike the legacy
                // handler below, which only logs it.
                throw e1;
            }
        }


        /// <summary>
        /// Runs on the query thread started by the face lookup. It calls bizVipinfo.Select, closes
        /// the shared wait dialog before any message or selection dialog appears, then parses
        /// oResult as a JSON list of members. A single match is applied through frm_GetVipNo;
        /// several matches open a centred selection form; no rows, or a successful call with a null
        /// result, show "no such member"; a failed call shows the server error text from errMsg.
        /// </summary>
        private void QueryFiceVipInfo(SechParam sechparam)
        {
            try
            {
                Log.WriteDebug("开始在线查询会员");
                var result = bizVipinfo.Select(sechparam);
                Log.WriteDebug("在线查询会员结束");
                // Closing the wait dialog here also releases the task thread blocked in its
                // ShowDialog.
                CloseWait(frmwait);
                if (result.bResult && result.oResult != null)
                {
                    Log.WriteDebug("在线查询完成，解析会员信息");
                    var list = JsonHelp.ToObject<List<vip_infoResult>>(result.oResult.ToStringEx());
                    // The null-conditional yields null for a null list, and null > 0 is false, so
                    // a list that fails to parse takes the same "no such member" branch as an
                    // empty one.
                    if (list?.Count > 0)
                    {
                        if (list.Count == 1)
                        {
                            vipInfo = list[0];
                            frm_GetVipNo(vipInfo);
                        }
                        else if (list.Count > 1)
                        {
                            // On the query thread InvokeRequired is true, so the selection dialog
                            // is built and shown on the form's own thread; the else branch covers
                            // a call from that thread.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ThreadStart((delegate ()
                                {
                                    //多会员输入
                                    FrmSelVipNo frm = new FrmSelVipNo(list);
                                    Point p = this.Location;
                                    // Centres the selection form over the main form. For example,
                                    // a main form at (100, 50) sized 1024x768 and a selection form
                                    // of 400x300 give X = 100 + 512 - 200 = 412 and Y = 50 + 384 -
                                    // 150 = 284.
                                    p.X += this.Width / 2 - frm.Width / 2;
                                    p.Y += this.Height / 2 - frm.Height / 2;
                                    frm.Location = p;
                                    frm.StartPosition = FormStartPosition.Manual;
                                    var res = frm.ShowDialog();
                                    if (res == DialogResult.OK)
                                    {
                                        // selListIndex comes from the selection form and indexes
                                        // the same list passed to it; the member is applied only
                                        // when the dialog returns OK.
                                        vipInfo = list[frm.selListIndex];
                                        frm_GetVipNo(vipInfo);
                                    }
                                })));
                            }
                            else
                            {
                                //多会员输入
                                FrmSelVipNo frm = new FrmSelVipNo(list);
                                Point p = this.Location;
                                p.X += this.Width / 2 - frm.Width / 2;
                                p.Y += this.Height / 2 - frm.Height / 2;
                                frm.Location = p;
                                frm.StartPosition = FormStartPosition.Manual;
                                var res = frm.ShowDialog();
                                if (res == DialogResult.OK)
                                {
                                    vipInfo = list[frm.selListIndex];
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
                else if (result.bResult)
                {
                    MessageBoxEx.Show(this, "没有此会员信息");
                }
                else
                {
                    MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + result.errMsg);
                }
            }
            catch (Exception e) when (!(e is ThreadAbortException))
            {
                Log.WriteLog(this.GetType(), e);
                CloseWait(frmwait);
                MessageBoxEx.Show(this, e.Message);
            }
        }
        /// <summary>
        /// 按键事件处理
        /// </summary>
        /// <remarks>已经更改为快捷键可以设置，此方法弃用</remarks>
        private void FrmMain_KeyDown_bak(object sender, KeyEventArgs e)
        {
            try
            {
                // Fixed key table: Escape, F1 to F12, Delete, the arrows and Tab are matched
                // first. Any other key goes to default, which tries exact Ctrl and Alt
                // combinations and then the plus and minus keys.
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        {
                            if (keyboard != null)  //关键盘输入框同FrmEscape一致性
                            {
                                keyboard.Close();
                                FrmKeyboardCommon.IsShow = false;
                                keyboard = null;
                            }
                            else
                            {
                                if (!this.isSale())
                                    this.Close();
                                else
                                {
                                    this.lblMsg.Text = "销售状态下不允许关闭程序！";
                                    MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
                                }
                            }
                            break;
                        }
                    case Keys.F1:
                        {
                            using (FrmHelper f = new FrmHelper())
                            {
                                f.ShowDialog();
                            }
                            // Returns instead of breaking, although nothing follows the switch.
                            return;
                        }
                    case Keys.F2: bntQty_Click(sender, e); break;
                    case Keys.F3: btnDel_Click(sender, e); break;
                    case Keys.F4: btnDiscount_Click(sender, e); break;
                    case Keys.F5: btnChange_Click(sender, e); break;
                    case Keys.F6: btnSaveSale_Click(sender, e); break;
                    case Keys.F7: btnVip_Click(sender, e); break;
                    case Keys.F8: btnMore_Click(sender, e); break;
                    case Keys.F9: btnGive_Click(sender, e); break;
                    case Keys.F10: ShowMoreFrm(ChildrenFrm.FrmSaleMan); break;

                    case Keys.Delete:
                        {
                            if (string.IsNullOrEmpty(this.txtBarcode.Text) || this.txtBarcode.SelectionStart >= this.txtBarcode.Text.Length)
                            {
                                btnDel_Click(sender, e);
                            }
                            break;
                        }
                    case Keys.Up:
                        {
                            SelectItemUp("up"); break;
                        }
                    case Keys.Down:
                        {
                            SelectItemUp("next"); break;
                        }

                    case Keys.F11: btnQueryType_Click(sender, e); break;
                    case Keys.F12: picIsPrint_Click(sender, e); break;
                    case Keys.Tab:
                        {
                            // Each if calls Focus on a panel and branches on whether that call
                            // succeeded, and all three ifs run in order on one press.
                            if (this.penItemCls.Focus())
                            {
                                this.pnlItemDetail.Select();
                                this.pnlItemDetail.Focus();
                            }
                            if (this.pnlItemDetail.Focus())
                            {
                                this.pnlSaleDetail.Focus();
                            }
                            if (this.pnlSaleDetail.Focus())
                            {
                                this.penItemCls.Focus();
                            }
                            break;
                        }
                    default:
                        // ModifierKeys is compared for equality, so this branch only runs when
                        // Control alone is held; Ctrl with Shift or Alt matches neither branch.
                        if (ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:
                                    this.picChangeWin_Click(null, null);
                                    break;
                                case Keys.M: AddReMark(); break;
                                case Keys.B: AddItemReMark(); break;
                                case Keys.A: btnToken_Click(null, null); break;
                                case Keys.N: NetControl(); break;
                                case Keys.Y: ShowMoreFrm(ChildrenFrm.FrmInputVipNo); break;
                                case Keys.R:
                                    // Here the invoice QR toggle is limited to normal selling in
                                    // the Super trade type only.
                                    if (sellWay == SellWay.Normal)
                                    {
                                        if (SysPara.Trade == PosTrade.Super)
                                        {
                                            isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                                            this.pnlSaleDetail.Refresh();
                                        }
                                    }
                                    break;
                                case Keys.P: btnPYM_Click(sender, e); break;
                                case Keys.O: if (SysPara.Trade == PosTrade.Super) btnZoreCodeItem_Click(sender, e); break;
                                case Keys.D:
                                    {
                                        if (BizSystem.IsEnableDalneNiaApi())
                                        {
                                            using (FrmVipInfoDalneNia f = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                                            {
                                                isListen = false;
                                                if (f.ShowDialog() == DialogResult.OK)
                                                {
                                                    vipinfo_DalneNia = f.vipInfoDalneNia;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case Keys.W: ShowMoreFrm(ChildrenFrm.BSFunc); break;


                                // These Ctrl letters are matched but do nothing.
                                case Keys.C:
                                    break;
                                case Keys.Q:
                                    break;
                                case Keys.S:
                                    break;
                                case Keys.T:
                                    break;
                                case Keys.U:
                                    break;
                                case Keys.V:
                                    break;
                                case Keys.X:
                                    break;
                            }
                        }
                        else if (ModifierKeys == Keys.Alt)
                        {
                            // Alt letters and a few extra keys choose a child form. Unmapped Alt
                            // keys leave fType None, and ShowMoreFrm is still called with it.
                            ChildrenFrm fType = ChildrenFrm.None;
                            switch (e.KeyCode)
                            {
                                case Keys.A: fType = ChildrenFrm.FrmChangeGoods; break;
                                case Keys.B: fType = ChildrenFrm.FrmVipStorOut; break;
                                case Keys.C: fType = ChildrenFrm.PanDian; break;
                                case Keys.D: fType = ChildrenFrm.DownLoad; break;
                                case Keys.E: fType = ChildrenFrm.Barcode; break;
                                case Keys.F: fType = ChildrenFrm.LabelCode; break;
                                case Keys.G:
                                    if (SysPara.Trade != PosTrade.MainFood)
                                        fType = ChildrenFrm.Weight;
                                    break;
                                case Keys.H: fType = ChildrenFrm.FrmSetup; break;
                                case Keys.I: fType = ChildrenFrm.BiItemInfo; break;
                                case Keys.J: fType = ChildrenFrm.DealOffQuery; break;
                                case Keys.K: fType = ChildrenFrm.ScoeExchange; break;
                                case Keys.L: fType = ChildrenFrm.FrmLock; break;
                                case Keys.M:
                                    {
                                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                        {
                                            MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                            // Returns before the ShowMoreFrm call below, so no
                                            // form opens without an open shift.
                                            return;
                                        }
                                        fType = ChildrenFrm.FrmReturnGoods;
                                        break;
                                    }
                                case Keys.N:
                                    {
                                        fType = ChildrenFrm.DealNow;
                                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                        {
                                            fType = ChildrenFrm.DealNow;
                                        }
                                        else
                                        {
                                            fType = ChildrenFrm.DealOff;
                                        }
                                        break;
                                    }
                                case Keys.O: fType = ChildrenFrm.FrmVipStorIns; break;
                                case Keys.P: fType = ChildrenFrm.OpenMgr; break;
                                case Keys.Q: fType = ChildrenFrm.FrmSlae; break;
                                case Keys.R: fType = ChildrenFrm.ResetSale; break;
                                case Keys.S: fType = ChildrenFrm.FrmReturn; break;
                                case Keys.T: fType = ChildrenFrm.FrmStock; break;
                                case Keys.U: fType = ChildrenFrm.Updata; break;
                                case Keys.V: fType = ChildrenFrm.FrmVipQuery; break;
                                case Keys.W:
                                    if (SysPara.Trade == PosTrade.SuperMall)
                                        fType = ChildrenFrm.FrmRetrive;
                                    else fType = ChildrenFrm.ShopOrder;
                                    break;
                                case Keys.X: fType = ChildrenFrm.OpenMoenyBox; break;
                                case Keys.Y: fType = ChildrenFrm.FrmSaleMan; break;
                                // Shows item details directly instead of setting fType, so
                                // ShowMoreFrm then receives None for this key.
                                case Keys.Z: if (!isNoPayRet)ShowItemDetail(); break;
                                case Keys.Insert: fType = ChildrenFrm.FrmNewGoods; break;
                                case Keys.PageUp: fType = ChildrenFrm.FrmOrderGoods; break;
                                case Keys.PageDown: fType = ChildrenFrm.FrmPickUpGoods; break;
                                case Keys.Divide: fType = ChildrenFrm.DealDown; break;
                                case Keys.OemQuestion: fType = ChildrenFrm.FrmChangePrice; break;
                            }
                            ShowMoreFrm(fType);

                        }

                        // This second switch runs for every key that reached default, after the
                        // Ctrl or Alt handling, so plus and minus are checked whatever modifiers
                        // are held.
                        switch (e.KeyCode)
                        {
                            case Keys.Oemplus:
                                {
                                    // The main-row plus key counts only when Shift alone is held,
                                    // because on common layouts that key gives "=" without Shift;
                                    // the keypad Add key needs no modifier.
                                    if (ModifierKeys == Keys.Shift)
                                    {
                                        AddSaleItemQty(sender, e);
                                    }
                                    break;
                                }
                            case Keys.Add:
                                {
                                    AddSaleItemQty(sender, e);
                                    break;
                                }
                            case Keys.Subtract:
                            case Keys.OemMinus:
                                {
                                    // Same rule as the configurable SubNum case: decrement only
                                    // when the barcode text before the first minus is blank.
                                    string[] queryDetail = this.txtBarcode.Text.Trim().Split('-');
                                    if (string.IsNullOrWhiteSpace(queryDetail[0]))
                                    {
                                        btnSub_Click(sender, e);
                                    }
                                    break;
                                }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed here, so a failing handler does not reach
                // the key event's caller.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }

        /// <summary>
        /// Raises the quantity of the selected line only when the trimmed barcode text before the
        /// first plus is blank. For example, "" and "+3" both call btnAdd_Click, while "6901+"
        /// gives "6901" and leaves the plus as typed input.
        /// </summary>
        private void AddSaleItemQty(object sender, KeyEventArgs e)
        {
            string[] queryDetail = this.txtBarcode.Text.Trim().Split('+');
            if (string.IsNullOrWhiteSpace(queryDetail[0]))
                btnAdd_Click(sender, e);
        }

        /// <summary>
        /// Forwards every window message unchanged to the base form's handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {

            base.WndProc(ref m);
        }
    }
}
