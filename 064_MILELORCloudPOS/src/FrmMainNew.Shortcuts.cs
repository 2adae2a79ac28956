/*
 * Handles keyboard shortcuts for the main sale form. Run looks up the pressed key combination in
 * the shortcut table that ShutData loads and dispatches on the entry's Use name: some entries call
 * a form action at once, others choose a ChildrenFrm that ShowMoreFrm opens after the switch. The
 * face-member shortcut runs a recognition call on a task, then starts a watchdog thread and a
 * query thread that share the finish, frmwait and threadQuery state. That wait ends when
 * QueryFiceVipInfo resolves the member through frm_GetVipNo or when the 60-second limit runs out.
 * FrmMainNew_KeyDown_bak maps fixed keys to much the same actions, using modifier tables and raw
 * key values instead of a loaded configuration.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WindowsInput;
using WindowsInput.Native;
using Point = System.Drawing.Point;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNew : FrmBase
    {
        #region 快捷键事件

        /// <summary>
        /// Matches the pressed keys against the shortcut configuration and carries out the
        /// configured action. alt, ctrl and shift must all equal the stored flags and shutKey must
        /// equal KeyValue, so an entry for Ctrl plus a key is not found when Ctrl and Shift are
        /// both held with it. A Use name that no case lists still reaches ShowMoreFrm with
        /// ChildrenFrm.None.
        /// </summary>
        private void Run(bool alt, bool ctrl, bool shift, int shutKey, object sender, KeyEventArgs e)
        {
            try
            {
                // The list is emptied and loaded again on every call, so the lookup below uses
                // whatever LoadShut reads at the moment of this key press rather than a copy kept
                // from start-up.
                ShutData.ShutLst.Clear();
                ShutData.LoadShut();
                if (ShutData.ShutLst == null || ShutData.ShutLst.Count == 0)
                {
                    Log.WriteDebug(this.GetType(), "快捷键配置为空");
                }
                else
                {
                    // The whole configuration is written to the debug log as JSON on every press,
                    // so the log shows what the lookup was matched against.
                    Log.WriteDebug(this.GetType(), "快捷键配置全部配置内容：" + JsonHelp.ToString(ShutData.ShutLst));
                }
                // Find returns the first entry whose four fields all match; if two entries share
                // the same combination, only the earlier one in the list is ever used.
                ShutItem shut = ShutData.ShutLst.Find(p => p.Alt == alt && p.Ctrl == ctrl && p.Shift == shift && p.KeyValue == shutKey);
                if (shut != null)
                {
                    // GetKeyChar puts the key's name next to its numeric value so the log line can
                    // be read without a key table.
                    Log.WriteDebug(GetType(), $"快捷键配置找到快捷键 Alt:{alt} Ctrl:{ctrl} Shift:{shift} KeyValue:{shutKey}  KeyChar:{GetKeyChar(shutKey)}");
                    // Cases that act directly leave this at None; cases that only pick a child
                    // form set it, and the single ShowMoreFrm call after the switch opens it.
                    ChildrenFrm childrenFrm = ChildrenFrm.None;
                    switch (shut.Use)
                    {
                        // Close works in two stages: with the on-screen keyboard open, the press
                        // only closes that keyboard, clears FrmKeyboardCommon.IsShow and drops the
                        // reference. Only a press with no keyboard open tries to close the main
                        // form, and that is refused with a message while isSale() reports a sale
                        // in progress.
                        case "Close": //退出
                            if (keyboard != null)
                            {
                                keyboard.Close();
                                FrmKeyboardCommon.IsShow = false;
                                keyboard = null;
                            }
                            else
                            {
                                if (!isSale()) this.Close();
                                else
                                {
                                    lblMsg.Text = "销售状态下不允许关闭程序！";
                                    MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
                                }
                            }
                            break;
                        case "AddNum": //数量 +1
                            AddSaleItemQty();
                            break;
                        case "SubNum":  //数量 -1
                        // Both names run the same action, so either entry in the configuration
                        // reduces the quantity of the selected sale line.
                        case "SubNum1":  //数量 -1
                            ReduceSaleItemQty();
                            break;
                        case "Pay": //收款
                            // Pay reuses the pay button's click handler, passing on the original
                            // sender and key arguments.
                            bntPay_Click(sender, e);
                            break;
                        case "Helper": //帮助
                            // The help dialog is modal; SetShutControl runs after it returns and
                            // before the using block disposes it.
                            using (FrmHelper frmHelper = new FrmHelper(false))
                            {
                                frmHelper.ShowDialog();
                                SetShutControl();
                            }

                            break;
                        case "ChangeNum": //修改数量
                            SaleCard.updateQty();
                            break;
                        case "DelItem": //删商品
                            SaleCard.Delete();
                            break;
                        case "Discount": //单品折扣
                            btnDiscount_Click(sender, e);
                            break;
                        case "ChangePrc": // 单品改价
                            btnChange_Click(sender, e);
                            break;
                        case "SaveSale": //保存销售
                            btnSaveSale_Click(sender, e);
                            break;
                        case "Vip": //会员
                            btnVip_Click(sender, e);
                            break;
                        case "More": //更多功能按钮
                            btnMore_Click(sender, e);
                            break;
                        case "Give": //赠送按钮
                            btnGive_Click(sender, e);
                            break;
                        case "SaleMan": //输入销售员菜单
                            ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                            break;
                        case "DelItem1": //删除选中行
                            // The selected sale line is removed only when the barcode box is empty
                            // or its caret sits at or after the end of the text. Example: with
                            // "6901" typed and the caret at position 2, nothing is deleted; with
                            // the caret at 4, SaleCard.Delete runs.
                            if (string.IsNullOrEmpty(txtBarcode.Text) || txtBarcode.SelectionStart >= txtBarcode.Text.Length)
                            {
                                SaleCard.Delete();
                            }
                            break;
                        case "Up": //菜单上移
                            // SelectItemUp treats "up" as up and any other word, here "next", as
                            // down.
                            SelectItemUp("up");
                            break;
                        case "Down":  //菜单下移
                            SelectItemUp("next");
                            break;
                        case "QueryType": //切换浏览查询模式
                            btnQueryType_Click(sender, e);
                            break;
                        case "IsPrint": //打印开关
                            pictprint_Click(sender, e);
                            break;
                        case "Tab": //快捷切换浏览框  
                            // Each test checks where focus currently is and moves it one panel on; the
                            // checks are exclusive, so one press moves focus once.
                            if (userItemCls1.penItemCls.ContainsFocus)
                            {
                                // The cycle runs from the class panel to the item detail panel,
                                // from there to the sale detail panel, and from anywhere else back
                                // to the class panel.
                                pnlItemDetail.Select();
                                pnlItemDetail.Focus();
                              
                            }
                            else if (pnlItemDetail.ContainsFocus)
                            {
                                SaleCard.pnlSaleDetail.Focus();
                            }
                            else
                            {
                                userItemCls1.penItemCls.Focus();
                            }
                            break;
                        case "ChangeWin"://快捷切换 界面模式
                            // The layout switch is skipped entirely while IsKeyBoardHook is true;
                            // picChangeWin_Click is called with a null sender and null arguments.
                            if (!IsKeyBoardHook)
                                picChangeWin_Click(null, null);
                            break;
                        case "AddReMark"://快捷切换 添加整单备注      
                            AddReMark();
                            break;
                        case "AddItemReMark"://快捷切换  加添商品备注
                            AddItemReMark();
                            break;
                        case "Token":
                            childrenFrm = ChildrenFrm.FrmLqPublic;
                            break;
                        case "NetControl"://切换离网在线
                            NetControl();
                            break;
                        case "SFVip"://继续继续上一次会员卡刷卡
                            UseSFVip();
                            break;
                        case "InputVipNo"://快速输入会员卡号
                            childrenFrm = ChildrenFrm.FrmInputVipNo;
                            break;
                        case "PrintInvoinceQrCode"://打印发票二维码
                            // The invoice QR flag is toggled only while the sale is in the 线上支付
                            // way; other ways ignore the key. The new value is copied to SaleCard
                            // and the sale panel is repainted at once, so two presses restore the
                            // original state.
                            if (sellWay == SellWay.线上支付)
                            {
                                isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                                SaleCard.isPrintInvoinceQrCode = isPrintInvoinceQrCode;

                                SaleCard.pnlSaleDetail.Refresh();
                            }
                            break;
                        case "PYM"://热敏签名
                            btnPYM_Click(sender, e);
                            break;
                        case "ZoreCodeItem":
                            // Only in the 商场 trade does this key reach btnZoreCodeItem_Click; in
                            // other trades it does nothing.
                            if (SysPara.Trade == PosTrade.商场)
                                btnZoreCodeItem_Click(sender, e);
                            break;
                        case "VipInfoDalneNia"://订购会员
                            // The member-order dialog opens only when BizSystem reports its API
                            // enabled. isListen is set to false before the dialog is shown, and
                            // the stored member-order info is replaced by the dialog's value only
                            // when it ends with OK; on cancel the previous value stays.
                            if (BizSystem.IsEnableDalneNiaApi())
                            {
                                using (var frm = new FrmVipInfoDalneNia(vipinfo_DalneNia))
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
                            childrenFrm = ChildrenFrm.BSFunc;
                            break;
                        case "ChangeGoods"://顾客退换
                            childrenFrm = ChildrenFrm.FrmChangeGoods;
                            break;
                        case "VipStorOut"://会员出库
                            childrenFrm = ChildrenFrm.FrmVipStorOut;
                            break;
                        case "PanDian"://盘点功能
                            childrenFrm = ChildrenFrm.PanDian;
                            break;
                        case "DownData"://数据同步
                            childrenFrm = ChildrenFrm.DownLoad;
                            break;
                        case "Barcode"://条码条签
                            childrenFrm = ChildrenFrm.Barcode;
                            break;
                        case "LabelCode"://条码条签
                            childrenFrm = ChildrenFrm.LabelCode;
                            break;
                        case "BarcodeScale"://称条签
                            // The scale label form is chosen for every trade except 百货超市; in that
                            // trade the key leaves childrenFrm at None.
                            if (SysPara.Trade != PosTrade.百货超市) childrenFrm = ChildrenFrm.Weight;
                            break;
                        case "Setup":
                            childrenFrm = ChildrenFrm.FrmSetup;
                            break;
                        case "ItemInfo"://商品信息查询
                            childrenFrm = ChildrenFrm.BiItemInfo;
                            break;
                        case "DealOff"://当班查询
                            childrenFrm = ChildrenFrm.DealOffQuery;
                            break;
                        case "ScoeExchange"://积分兑换
                            childrenFrm = ChildrenFrm.ScoeExchange;
                            break;
                        case "Lock"://锁定
                            childrenFrm = ChildrenFrm.FrmLock;
                            break;
                        case "ReturnGoods":
                            // Returning goods by receipt needs a shift number in SysPara.DealNo;
                            // without one the method returns early, so ShowMoreFrm is not called
                            // at all.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            {
                                MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                return;
                            }
                            childrenFrm = ChildrenFrm.FrmReturnGoods;
                            break;
                        case "DealNow":
                            childrenFrm = ChildrenFrm.DealNow;
                            // The final choice depends only on DealNo: an empty or blank DealNo
                            // gives DealNow, a present one gives DealOff.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            {
                                childrenFrm = ChildrenFrm.DealNow;
                            }
                            else
                            {
                                childrenFrm = ChildrenFrm.DealOff;
                            }
                            break;
                        case "VipStorIns"://会员寄存
                            childrenFrm = ChildrenFrm.FrmVipStorIns;
                            break;
                        case "OpenMgr":
                            childrenFrm = ChildrenFrm.OpenMgr;
                            break;
                        case "Sale":
                            childrenFrm = ChildrenFrm.FrmSlae;
                            break;
                        case "ReSale":
                            childrenFrm = ChildrenFrm.ResetSale;
                            break;
                        case "Return":
                            childrenFrm = ChildrenFrm.FrmReturn;
                            break;
                        case "Stock":
                            childrenFrm = ChildrenFrm.FrmStock;
                            break;
                        case "UpData":
                            childrenFrm = ChildrenFrm.Updata;
                            break;
                        case "VipQuery":
                            childrenFrm = ChildrenFrm.FrmVipQuery;
                            break;
                        case "ShopOrder":
                            // In the 物业水电 trade this key chooses FrmRetrive; every other trade
                            // chooses ShopOrder.
                            if (SysPara.Trade == PosTrade.物业水电)
                            {
                                childrenFrm = ChildrenFrm.FrmRetrive;
                            }
                            else
                            {
                                childrenFrm = ChildrenFrm.ShopOrder;
                            }
                            break;
                        case "OpenMoneyBox":
                            childrenFrm = ChildrenFrm.OpenMoenyBox;
                            break;
                        case "SaleManY":
                            childrenFrm = ChildrenFrm.FrmSaleMan;
                            break;
                        case "ItemDetail":
                            // The item detail view is opened directly on SaleCard and is skipped
                            // while isNoPayRet is true; childrenFrm stays None either way.
                            if (!isNoPayRet) SaleCard.ShowItemDetail();
                            break;
                        case "NewGoods":
                            childrenFrm = ChildrenFrm.FrmNewGoods;
                            break;
                        case "OrderGoods":
                            childrenFrm = ChildrenFrm.FrmOrderGoods;
                            break;
                        case "PickUpGoods":
                            childrenFrm = ChildrenFrm.FrmPickUpGoods;
                            break;
                        case "DealDown":
                            childrenFrm = ChildrenFrm.DealDown;
                            break;
                        case "ChangePrice":
                            childrenFrm = ChildrenFrm.FrmChangePrice;
                            break;
                        case "vipFice"://会员刷会员脸
                            // The face member lookup must pass a chain of guards, each returning
                            // before ShowMoreFrm: operator authorisation for right A6, no order
                            // tied to a userId, no member already on a 预订单 or on any line of a
                            // 换购单, the IsFaceVip setting equal to "1", and the member service
                            // online.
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

                            if (sellWay == SellWay.预订单 && vipInfo != null)
                            {
                                MessageBoxEx.Show("预订单已存在会员预付,不允许进行会员操作!");
                                return;
                            }
                            if (sellWay == SellWay.换购单 && cPosDetail != null && cPosDetail.Any(x => !string.IsNullOrWhiteSpace(x.vip_name)))
                            {
                                MessageBoxEx.Show("换购单已存在会员,不允许进行会员操作!");
                                return;
                            }

                            // When the IsFaceVip setting is not "1" the key is ignored without any
                            // message, unlike the other guards.
                            if (BizSystem.GetValue(SysIds.IsFaceVip, false) != "1") return;
                            // VipNet must be on and LostNet off; either condition failing shows
                            // the offline message.
                            if (!SysPara.VipNet || SysPara.LostNet)
                            {
                                MessageBoxEx.Show(this, "VIP服务处于离线模式,无法刷脸会员");
                                return;
                            }
                            // Payment info is read here on the calling thread; its bwPayVer is
                            // passed to the recognition call inside the task.
                            var payInfo = BizPay.GetPayInfo();
                            VPayParam vpay = new VPayParam(0);

                            // Recognition and everything after it run on a task, so the key
                            // handler does not wait for it and the switch still ends with
                            // ShowMoreFrm(None).
                            Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    var result = vPayController.AIFacerecognition(vpay, payInfo.bwPayVer);

                                    // A ret_code of "1" counts as a match; any other code is
                                    // reported with ret_info as the reason. On a match the face id
                                    // sent to the member query is softid, an underscore and
                                    // ret_info; with softid S01 and ret_info 778 it is S01_778.
                                    if (result.ret_code == "1")
                                    {
                                        //会员查询加入线路标识
                                        string FaceId = SysPara.softid + "_" + result.ret_info;
                                        // threadQuery is declared before the watchdog so the
                                        // watchdog's lambda captures the variable and sees the
                                        // thread assigned later inside Invoke; while it is still
                                        // null, the watchdog skips the abort.
                                        Thread threadQuery = null;
                                        //查询会员
                                        Thread thread = new Thread(() =>
                                        {
                                            //等待时间超过60S提示超时
                                            DateTime currTime = DateTime.Now;
                                            // The watchdog polls once a second. When finish is set
                                            // it aborts the query thread if one exists, closes the
                                            // wait form and ends. After 60 seconds without finish
                                            // it shows a timeout message, aborts the query, sets
                                            // finish itself and closes the wait form. Example: a
                                            // query still running when the poll after 60 seconds
                                            // comes round takes the timeout branch.
                                            while (true)
                                            {
                                                if (finish)
                                                {
                                                    if (threadQuery != null)
                                                    {
                                                        try
                                                        {
                                                            // Errors from Abort are caught and ignored so that
                                                            // CloseWait still runs.
                                                            threadQuery.Abort();
                                                        }
                                                        catch
                                                        {

                                                        }
                                                    }
                                                    CloseWait(frmwait);
                                                    return;
                                                }
                                                else
                                                {
                                                    if ((DateTime.Now - currTime).TotalSeconds > 60)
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
                                                }
                                                Thread.Sleep(1000);
                                            }
                                        });
                                        // As a background thread the watchdog does not keep the
                                        // process alive if the application exits while it polls.
                                        thread.IsBackground = true;
                                        thread.Start();

                                        // frmwait is assigned after the watchdog starts; the
                                        // watchdog reads the field when it calls CloseWait, not
                                        // when it is started.
                                        frmwait = new FrmWait("加载中，请稍等...");

                                        //查看会员
                                        SechParam sechparam = new SechParam();
                                        // The member is looked up by face id; isAllowLastSearch is
                                        // set to true on the parameters handed to
                                        // bizVipinfo.Select.
                                        sechparam.querType = "faceid";
                                        sechparam.querValue = FaceId;
                                        sechparam.isAllowLastSearch = true;
                                        // Invoke creates and starts the query thread from the UI
                                        // thread and waits only for that start; the query itself
                                        // then runs as a background thread off the UI thread.
                                        Invoke(new ThreadStart(delegate ()
                                        {
                                            threadQuery = new Thread(new ThreadStart(() =>
                                            {
                                                QueryFiceVipInfo(sechparam);
                                            }));
                                            threadQuery.IsBackground = true;
                                            threadQuery.Start();
                                        }));

                                        // ShowDialog is called on the task's thread and blocks it
                                        // until the wait form ends; both the watchdog and
                                        // QueryFiceVipInfo call CloseWait on it. The check skips
                                        // the call when frmwait is null or already disposed.
                                        if (frmwait != null && !frmwait.IsDisposed)
                                        {
                                            frmwait.ShowDialog();
                                        }

                                    }
                                    else
                                    {
                                        MessageBoxEx.Show("人脸识别失败,原因：" + result.ret_info);
                                        Log.WriteLog(this.GetType(), "人脸识别失败,原因：" + result.ret_info);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Exceptions from the recognition call or the thread setup are
                                    // caught inside the task, logged and shown, because nothing
                                    // awaits the task.
                                    Log.WriteLog(this.GetType(), ex);
                                    MessageBoxEx.Show(this, ex.Message);
                                }
                            });

                            break;
                        case "BuyInbound"://入场车辆查询
                            // Vehicle entry and exit lookups, and the day report below, open only
                            // when BizConfig.AllowOpen allows the named configuration; otherwise
                            // childrenFrm stays None.
                            var isAllowIn = BizConfig.AllowOpen(BuyConfigType.BuyInbound.ToString());
                            if (isAllowIn) childrenFrm = ChildrenFrm.BuyInBound;
                            break;
                        case "BuyOutbound"://出场车辆查询
                            var isAllowOut = BizConfig.AllowOpen(BuyConfigType.BuyOutbound.ToString());
                            if (isAllowOut) childrenFrm = ChildrenFrm.BuyOutBound;
                            break;
                        case "PrintZKM"://智科码直接打印
                            childrenFrm = ChildrenFrm.PrintZKM;
                            break;
                        case "VPayOrder"://聚合收款-单据查询
                            childrenFrm = ChildrenFrm.VPayOrder;
                            break;
                        case "DayReport"://日报
                            var isAllowDayReport = BizConfig.AllowOpen("DayPrint");
                            if (isAllowDayReport) childrenFrm = ChildrenFrm.DayReport;
                            break;
                    }

                    // Runs for every matched entry, also when the case left childrenFrm at None.
                    ShowMoreFrm(childrenFrm);
                }
                else
                {
                    Log.WriteDebug(GetType(), $"快捷键配置找不到快捷键 Alt:{alt} Ctrl:{ctrl} Shift:{shift} KeyValue:{shutKey}  KeyChar:{GetKeyChar(shutKey)}");
                }
            }
            catch (Exception ex)
            {
                // Any exception from loading or dispatching passes on to the caller of Run.
                throw ex;
            }
        }

        /// <summary>
        /// 查询会员信息
        /// </summary>
        private void QueryFiceVipInfo(SechParam sechparam)
        {
            // Runs on the query thread started by the face shortcut. It blocks on
            // bizVipinfo.Select and closes the wait form. It then applies a single match directly
            // or lets the user pick among several; a chosen member is stored in vipInfo and passed
            // to frm_GetVipNo.
            try
            {
                Log.WriteDebug("开始在线查询会员");
                Result resultOnline = bizVipinfo.Select(sechparam);
                Log.WriteDebug("在线查询会员结束");
                {
                    // The wait form is closed as soon as the query returns, whatever the outcome,
                    // and before any result message or selection dialog is shown.
                    CloseWait(frmwait);
                }
                // There are three outcomes: a successful query with data is parsed, a successful
                // query without data means no member, and a failed query shows its errMsg.
                if (resultOnline.bResult && resultOnline.oResult != null)
                {
                    Log.WriteDebug("在线查询完成，解析会员信息");
                    // oResult is turned into text and parsed as a JSON list; a null list and an
                    // empty list both fail the null-conditional Count check and fall to the
                    // no-member message.
                    var vipInfolist = JsonHelp.ToObject<List<vip_infoResult>>(resultOnline.oResult.ToStringEx(false));
                    if (vipInfolist?.Count > 0)
                    {
                        // One match is taken directly; two or more go to a selection list so the
                        // cashier picks the member.
                        if (vipInfolist.Count == 1)
                        {
                            vipInfo = vipInfolist[0];
                            frm_GetVipNo(vipInfo);
                        }
                        else if (vipInfolist.Count > 1)
                        {
                            // On the query thread InvokeRequired is true, so the selection dialog
                            // is built and shown on the UI thread through Invoke; the else branch
                            // runs the same steps when the method is called from the UI thread.
                            if (InvokeRequired)
                            {
                                Invoke(new ThreadStart(() =>
                                {
                                    //显示重复会员列表
                                    FrmSelVipNo f1 = new FrmSelVipNo(vipInfolist);
                                    // The dialog is centred over the main form by hand. Example: a
                                    // form at X 100 with width 1000 and a dialog 400 wide gives X
                                    // = 100 + 500 - 200 = 400.
                                    Point point = this.Location;
                                    point.X += this.Width / 2 - f1.Width / 2;
                                    point.Y += this.Height / 2 - f1.Height / 2;
                                    f1.Location = point;
                                    f1.StartPosition = FormStartPosition.Manual;

                                    var result = f1.ShowDialog();
                                    if (result == DialogResult.OK)
                                    {
                                        // selListIndex indexes the same list that was passed to
                                        // FrmSelVipNo, so the chosen row maps straight to its
                                        // member; on any result other than OK no member is set.
                                        vipInfo = vipInfolist[f1.selListIndex];
                                        frm_GetVipNo(vipInfo);
                                    }
                                    f1.Dispose();
                                }));
                            }
                            else
                            {
                                //显示重复会员列表
                                FrmSelVipNo f1 = new FrmSelVipNo(vipInfolist);
                                Point point = this.Location;
                                point.X += this.Width / 2 - f1.Width / 2;
                                point.Y += this.Height / 2 - f1.Height / 2;
                                f1.Location = point;
                                f1.StartPosition = FormStartPosition.Manual;

                                var result = f1.ShowDialog();
                                if (result == DialogResult.OK)
                                {
                                    vipInfo = vipInfolist[f1.selListIndex];
                                    frm_GetVipNo(vipInfo);
                                }
                                f1.Dispose();
                            }
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有此会员信息");
                        return;
                    }
                }
                else if (resultOnline.bResult)
                {
                    MessageBoxEx.Show(this, "没有此会员信息");

                }
                else
                {
                    MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + resultOnline.errMsg);
                    return;
                }
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                // ThreadAbortException is filtered out, so an abort by the watchdog is not logged
                // or shown as an error. Other errors close the wait form here too, covering
                // failures that occur before the CloseWait after the query.
                Log.WriteLog(this.GetType(), ex);
                CloseWait(frmwait);
                MessageBoxEx.Show(this, ex.Message);
            }
        }

        /// <summary>
        /// Turns a key value into its Keys name for log text; for example the value of Keys.F1
        /// gives "F1". On an exception it logs the error and returns an empty string.
        /// </summary>
        private string GetKeyChar(int keyvalue)
        {
            string retChar = string.Empty;
            try
            {
                retChar = ((Keys)keyvalue).ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return retChar;
        }
        /// <summary>
        /// 快捷键事件
        /// </summary>
        private void FrmMainNew_KeyDown_bak(object sender, KeyEventArgs e)
        {
            // This is a fixed-key form of the shortcut dispatch. Plain keys are handled in the
            // outer switch; any other key goes to the default branch, where it is checked first by
            // the modifier held and then by raw key value. Unlike Run it reads no configuration,
            // and the help key does not call SetShutControl afterwards.
            try
            {
                switch (e.KeyCode)
                {
                    //退出
                    case Keys.Escape:
                        // Escape works in the same two stages as the Close entry in Run: an open
                        // on-screen keyboard is closed first, and the main form is closed only
                        // with no keyboard open and no sale in progress.
                        if (keyboard != null)
                        {
                            keyboard.Close();
                            FrmKeyboardCommon.IsShow = false;
                            keyboard = null;
                        }
                        else
                        {
                            if (!isSale()) this.Close();
                            else
                            {
                                lblMsg.Text = "销售状态下不允许关闭程序！";
                                MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
                            }
                        }
                        break;
                    //帮助
                    case Keys.F1:
                        using (FrmHelper frmHelper = new FrmHelper(false))
                        {
                            frmHelper.ShowDialog();
                        }
                        break;
                    //修改数量
                    case Keys.F2:
                        SaleCard.updateQty();
                        break;
                    //删除一行
                    case Keys.F3:
                        SaleCard.Delete();
                        break;
                    //折扣
                    case Keys.F4:
                        btnDiscount_Click(sender, e);
                        break;
                    //改价
                    case Keys.F5:
                        btnChange_Click(sender, e);
                        break;
                    //保存销售
                    case Keys.F6:
                        btnSaveSale_Click(sender, e);
                        break;
                    //会员
                    case Keys.F7:
                        btnVip_Click(sender, e);
                        break;
                    //更多功能
                    case Keys.F8:
                        btnMore_Click(sender, e);
                        break;
                    //赠送
                    case Keys.F9:
                        btnGive_Click(sender, e);
                        break;
                    //输入销售员
                    case Keys.F10:
                        ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                        break;
                    //删除选中商品信息
                    case Keys.Delete:
                        // Delete removes the selected line only when the barcode box is empty or
                        // the caret is at its end, the same test as DelItem1 in Run.
                        if (string.IsNullOrEmpty(txtBarcode.Text) || txtBarcode.SelectionStart >= txtBarcode.Text.Length)
                        {
                            SaleCard.Delete();
                        }
                        break;
                    //菜单上移
                    case Keys.Up:
                        SelectItemUp("up");
                        break;
                    //菜单下移
                    case Keys.Down:
                        SelectItemUp("next");
                        break;
                    case Keys.F11:
                        btnQueryType_Click(sender, e);
                        break;
                    case Keys.F12://是否打印开关
                        pictprint_Click(sender, e);
                        break;
                    //快捷切换浏览框
                    case Keys.Tab:
                        {
                            // This is the same three-panel focus cycle as the Tab entry in Run.
                            if (userItemCls1.penItemCls.ContainsFocus)
                            {
                                pnlItemDetail.Select();
                                pnlItemDetail.Focus();

                            }
                            else if (pnlItemDetail.ContainsFocus)
                            {
                                SaleCard.pnlSaleDetail.Focus();
                            }
                            else
                            {
                                userItemCls1.penItemCls.Focus();
                            }
                        }
                        break;
                    default:
                        // ModifierKeys must equal Control exactly; with Ctrl and Shift held
                        // together neither this branch nor the Alt branch is taken.
                        if (Control.ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                //快捷切换 界面模式
                                case Keys.Home:
                                    picChangeWin_Click(null, null);
                                    break;
                                //快捷切换 添加整单备注          
                                case Keys.M:
                                    AddReMark();
                                    break;
                                //快捷切换  加添商品备注
                                case Keys.B:
                                    AddItemReMark();
                                    break;
                                case Keys.A://添加信息
                                    ShowMoreFrm(ChildrenFrm.FrmLqPublic);
                                    break;
                                case Keys.N://切换离网在线
                                    NetControl();
                                    break;
                                case Keys.Q://继续继续上一次会员卡刷卡
                                    UseSFVip();
                                    break;
                                case Keys.Y://快速输入会员卡号
                                    ShowMoreFrm(ChildrenFrm.FrmInputVipNo);
                                    break;
                                case Keys.R://打印发票二维码
                                    // Unlike the configured entry, this key toggles the invoice QR
                                    // flag only when the trade is also 商场. It also updates
                                    // uSaleCardHead1 and invalidates it, rather than refreshing
                                    // SaleCard.
                                    if (sellWay == SellWay.线上支付)
                                    {
                                        if (SysPara.Trade == PosTrade.商场)
                                        {
                                            isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                                            uSaleCardHead1.isPrintInvoinceQrCode = isPrintInvoinceQrCode;

                                            uSaleCardHead1.Invalidate();
                                        }
                                    }
                                    break;
                                case Keys.P://热敏签名
                                    btnPYM_Click(sender, e);
                                    break;
                                case Keys.O:
                                    if (SysPara.Trade == PosTrade.商场)
                                        btnZoreCodeItem_Click(sender, e);
                                    break;
                                case Keys.D://订购会员
                                    // This follows the same member-order dialog flow as in Run:
                                    // isListen is cleared, and the stored info is replaced only
                                    // when the dialog returns OK.
                                    if (BizSystem.IsEnableDalneNiaApi())
                                    {
                                        using (var frm = new FrmVipInfoDalneNia(vipinfo_DalneNia))
                                        {
                                            isListen = false;
                                            if (frm.ShowDialog() == DialogResult.OK)
                                            {
                                                vipinfo_DalneNia = frm.vipInfoDalneNia;
                                            }
                                        }
                                    }
                                    break;
                                case Keys.C:

                                    break;
                                case Keys.S:

                                    break;
                                case Keys.T:

                                    break;
                                case Keys.U:

                                    break;
                                case Keys.V:

                                    break;
                                case Keys.W:

                                    break;
                                case Keys.X:

                                    break;
                            }
                        }
                        else if (Control.ModifierKeys == Keys.Alt)
                        {
                            // Alt keys only choose a child form, except Z, which acts directly,
                            // and M, which may return early. ShowMoreFrm is then called once with
                            // the choice, including None for unlisted keys.
                            ChildrenFrm childrenFrm = ChildrenFrm.None;
                            switch (e.KeyCode)
                            {
                                case Keys.A://顾客退换
                                    childrenFrm = ChildrenFrm.FrmChangeGoods;
                                    break;
                                case Keys.B://会员库存出库
                                    childrenFrm = ChildrenFrm.FrmVipStorOut;
                                    break;
                                case Keys.C://盘点功能
                                    childrenFrm = ChildrenFrm.PanDian;
                                    break;
                                case Keys.D://数据同步
                                    childrenFrm = ChildrenFrm.DownLoad;
                                    break;
                                case Keys.E://条形码标签
                                    childrenFrm = ChildrenFrm.Barcode;
                                    break;
                                case Keys.F://热敏标签
                                    childrenFrm = ChildrenFrm.LabelCode;
                                    break;
                                case Keys.G://条形码秤标
                                    if (SysPara.Trade != PosTrade.百货超市) childrenFrm = ChildrenFrm.Weight;
                                    break;
                                case Keys.H://后台配置
                                    childrenFrm = ChildrenFrm.FrmSetup;
                                    break;
                                case Keys.I://商品信息查询
                                    childrenFrm = ChildrenFrm.BiItemInfo;
                                    break;
                                case Keys.J://当班查询
                                    childrenFrm = ChildrenFrm.DealOffQuery;
                                    break;
                                case Keys.K://积分兑换
                                    childrenFrm = ChildrenFrm.ScoeExchange;
                                    break;
                                case Keys.L://锁定
                                    childrenFrm = ChildrenFrm.FrmLock;
                                    break;
                                case Keys.M:
                                    // Without a shift number the method returns before
                                    // ShowMoreFrm, as in Run.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                                        return;
                                    }
                                    childrenFrm = ChildrenFrm.FrmReturnGoods; //退货

                                    break;

                                case Keys.N://当班
                                    childrenFrm = ChildrenFrm.DealNow;
                                    // An empty or blank DealNo chooses DealNow and a present one
                                    // DealOff.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        childrenFrm = ChildrenFrm.DealNow;
                                    }
                                    else
                                    {
                                        childrenFrm = ChildrenFrm.DealOff;
                                    }
                                    break;
                                case Keys.O://会员东西寄存
                                    childrenFrm = ChildrenFrm.FrmVipStorIns;
                                    break;
                                case Keys.P://登录门店
                                    childrenFrm = ChildrenFrm.OpenMgr;
                                    break;
                                case Keys.Q://销售
                                    childrenFrm = ChildrenFrm.FrmSlae;
                                    break;
                                case Keys.R://重新销售
                                    childrenFrm = ChildrenFrm.ResetSale;
                                    break;
                                case Keys.S://退货
                                    childrenFrm = ChildrenFrm.FrmReturn;
                                    break;
                                case Keys.T://进销存
                                    childrenFrm = ChildrenFrm.FrmStock;
                                    break;
                                case Keys.U://数据更新
                                    childrenFrm = ChildrenFrm.Updata;
                                    break;
                                case Keys.V://会员查询
                                    childrenFrm = ChildrenFrm.FrmVipQuery;
                                    break;
                                case Keys.W://物业外收银
                                    if (SysPara.Trade == PosTrade.物业水电)
                                    {
                                        childrenFrm = ChildrenFrm.FrmRetrive; //转取销售单
                                    }
                                    else
                                    {
                                        childrenFrm = ChildrenFrm.ShopOrder; //我店订单
                                    }
                                    break;
                                case Keys.X://开钱箱
                                    childrenFrm = ChildrenFrm.OpenMoenyBox;
                                    break;
                                case Keys.Y://输入销售员
                                    childrenFrm = ChildrenFrm.FrmSaleMan;
                                    break;
                                case Keys.Z://商品详细信息
                                    if (!isNoPayRet) SaleCard.ShowItemDetail();
                                    break;
                                case Keys.Insert://登记新品
                                    childrenFrm = ChildrenFrm.FrmNewGoods;
                                    break;
                                case Keys.PageUp://登记订货
                                    childrenFrm = ChildrenFrm.FrmOrderGoods;
                                    break;
                                case Keys.PageDown://登记取货
                                    childrenFrm = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Divide://交班
                                    childrenFrm = ChildrenFrm.DealDown;
                                    break;
                                case Keys.OemQuestion://批量改价
                                    childrenFrm = ChildrenFrm.FrmChangePrice;
                                    break;
                            }
                            ShowMoreFrm(childrenFrm);
                        }
                        // This key-value table runs for every key that reaches the default branch,
                        // after the modifier tables, so one press is checked against both.
                        switch (e.KeyValue)
                        {
                            //数量+1
                            case 187:
                                {
                                    // 187 adds to the quantity only with Shift held alone; 107
                                    // adds with no modifier check. 109 and 189 reduce the quantity
                                    // and 191 opens payment, also without modifier checks.
                                    if (Control.ModifierKeys == Keys.Shift)
                                    {
                                        AddSaleItemQty();
                                    }
                                }
                                break;
                            case 107:
                                {
                                    AddSaleItemQty();
                                }
                                break;
                            //数量-1
                            case 109:
                            case 189:
                                {
                                    ReduceSaleItemQty();
                                }
                                break;
                            //输入金额
                            case 191:
                                {
                                    bntPay_Click(sender, e);
                                }
                                break;
                            case 188:
                                break;
                            case 190:
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed here, unlike Run, which passes them on.
                Log.WriteLog(typeof(FrmMainNew), ex);
            }

        }
        #endregion
        /// <summary>
        /// "up" calls SaleCard.SelectItemUp; any other value, including null, calls SelectItemNext.
        /// </summary>
        private void SelectItemUp(string type)
        {
            if (type == "up")
            {
                SaleCard.SelectItemUp();
            }
            else
            {
                SaleCard.SelectItemNext();
            }
        }
    }
}
