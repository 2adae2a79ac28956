/*
 * Runs the main sale form's "more" menu. btnSetup_Click shows the menu dialog, and when it returns
 * OK it passes the chosen ChildrenFrm value to ShowMoreFrm, which runs the matching feature. Many
 * branches first check a permission code with AuthOper.Authorized, using either the dialog's Tag
 * or a fixed code. Several also refuse while a sale is in progress, while no shift is open
 * (SysPara.DealNo is blank) or while offline (SysPara.Net is false). Some branches switch the
 * form's selling mode (sellWay) and sheet label, or copy dialog results such as orgsheetNo,
 * payList or totalAmt back into the form's shared state. The member methods keep the labels, the
 * customer display and the vipInfo, isIntegral and vipType fields in step, and dialogFrom is the
 * shared helper that checks a form's permission, shows it modally and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using System.Drawing;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using System.Threading.Tasks;
using System.Threading;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Model.Static;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        /// <summary>
        /// Handler for the menu button. Any exception thrown by the menu or by the chosen feature
        /// is caught and logged, so it does not escape the click event.
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // isClearNfc is reset to false each time the menu opens; in this code only the
                // order-goods branch sets it back to true.
                isClearNfc = false;
                using (FrmMore objMore = new FrmMore())
                {
                    // Listening is switched off before any modal dialog appears, and ShowMoreFrm
                    // clears it again before running the chosen feature.
                    isListen = false;
                    objMore.TopMost = true;
                    objMore.StartPosition = FormStartPosition.CenterScreen;
                    // Subscribes Manualnet so the menu dialog can ask this form to run NetControl
                    // and get its bool result back.
                    objMore.ManualNetstate += new FrmMore.ManualNetState(Manualnet);
                    // Only an OK result means an entry was picked. childrenfrm is read after the
                    // dialog closes but before the using block disposes it.
                    if (objMore.ShowDialog() == DialogResult.OK)
                    {
                        ChildrenFrm childrenfrm = objMore.childrenfrm;
                        ShowMoreFrm(childrenfrm);
                    }
                }
            }
            catch (Exception ep)
            {
                Log.Error(ep);
            }
        }

        /// <summary>
        /// Adapter that matches the FrmMore.ManualNetState delegate and returns whatever NetControl
        /// returns.
        /// </summary>
        private bool Manualnet()
        {
            return NetControl();
        }
        /// <summary>
        /// Each case handles one ChildrenFrm value, and a value without a case does nothing. auth
        /// holds the result of the most recent permission check in the current branch. A break
        /// inside a using block leaves the switch, and the using block still disposes its form.
        /// </summary>
        private void ShowMoreFrm(ChildrenFrm childrenfrm)
        {
            isListen = false;
            bool auth = false;
            switch (childrenfrm)
            {
                case ChildrenFrm.FrmSaleMan://业务员
                    using (FrmSaleMan frmSaleMan = new FrmSaleMan())
                    {
                        // The permission code comes from the dialog's Tag, lower-cased before the
                        // check.
                        auth = AuthOper.Authorized(frmSaleMan.Tag.ToStringEx().ToLower());
                        if (auth)
                        {
                            frmSaleMan.StartPosition = FormStartPosition.CenterScreen;
                            frmSaleMan.TopMost = true;
                            if (frmSaleMan.ShowDialog() == DialogResult.OK)
                            {
                                // These two system settings decide whether the salesperson is tied
                                // to the current item or set for the sheet. A value of "1" turns a
                                // setting on.
                                string isMustToItem = BizSystem.GetValue(SysIds.PosMustInputToItem);
                                string isMustToItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo);
                                string id = frmSaleMan.saleMan;
                                string name = frmSaleMan.saleManName;
                                // Names longer than six characters are cut for the label. For
                                // example, a nine-character name shows its first six characters
                                // followed by "...".
                                lblSaleMan.Text = name.Length > 6 ? name.Substring(0, 6) + "..." : name;

                                // This needs a current cell in the detail grid. The chosen
                                // salesperson's id and name are written to that row whatever the
                                // two settings hold.
                                DataGridViewRow row = dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex];
                                row.Cells[cs_sale_man].Value = id;
                                row.Cells["sale_manname"].Value = name;
                                string barcode = string.Format("{0}", row.Cells[cs_barcode].Value);
                                string model_text = "营业员编号：" + id + "，姓名：" + name;
                                string vidswit = "输入营业员,编号:" + id + "，姓名:" + name;
                                // If either per-item setting is "1", the row's barcode is put in
                                // front of the log and video text and the form's saleMan field is
                                // left unchanged. Otherwise saleMan takes the chosen id.
                                if (isMustToItem == "1" || isMustToItemNo == "1")
                                {
                                    model_text = "商品货号：" + barcode + "，" + model_text;
                                    vidswit = "商品货号：" + barcode + "，" + vidswit;
                                }
                                else
                                {
                                    saleMan = id;
                                }
                                // The change is written to the POS log, and the related text is
                                // sent through DJVideo with type B.
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = LogType.SaleMan.ToStringEx(),
                                    oper_txt = model_text
                                });
                                DJVideo.SendVideoMsg(LogType.B, vidswit);
                            }
                        }
                    }
                    break;
                case ChildrenFrm.FrmStock://商品查询

                    // dialogFrom does the permission check, centering, modal display and disposal
                    // for this form.
                    dialogFrom(new FrmStockQuery());
                    break;
                case ChildrenFrm.FrmSale://销售单查询
                    // The sale-query dialog is given whether a sale is in progress and the current
                    // selling mode. Items picked in it come back through AddRetItem.
                    using (FrmNewSaleQuery frmSaleQuery = new FrmNewSaleQuery(isSale(), sellWay))
                    {
                        auth = AuthOper.Authorized(frmSaleQuery.Tag.ToStringEx().ToLower());
                        if (auth)
                        {
                            frmSaleQuery.TopMost = true;
                            frmSaleQuery.AddSaleItem += AddRetItem;
                            frmSaleQuery.ShowDialog();
                            // orgsheetNo is copied from the dialog no matter how the dialog was
                            // closed.
                            orgsheetNo = frmSaleQuery.orgSheetNo;
                        }
                    }
                    break;
                case ChildrenFrm.FrmSetup:
                    // The main window gives up TopMost so the settings dialog can stay above it.
                    // IsSetNumFor1 is captured beforehand so a change can be detected after the
                    // dialog closes.
                    TopMost = false;
                    bool isComputePrice = setupSet.setupOpSet.IsSetNumFor1;
                    using (FrmSetupNew frmSetup = new FrmSetupNew())
                    {
                        auth = AuthOper.Authorized(frmSetup.Tag.ToStringEx().ToLower());
                        if (auth)
                        {
                            frmSetup.TopMost = true;
                            frmSetup.ShowDialog();
                            // PosMainStyle is saved before SetupSet.Reload and written back
                            // afterwards, so the main style in use stays the same after the
                            // reload.
                            int mainStyle = AppPara.PosMainStyle;
                            SetupSet.Reload();
                            AppPara.PosMainStyle = mainStyle;
                            if (!setupSet.setupOpSet.Display_SaleDetail || !setupSet.setupOpSet.IsUserDis)
                            {
                                //关闭  显示的时候 清空
                                ShowDisplay.ShowDisplayItem(null, "0.00");
                            }
                            if (!setupSet.setupOpSet.DisPaly_VipInfo || !setupSet.setupOpSet.IsUserDis)
                            {
                                //关闭  显示的时候 清空
                                ShowDisplay.ShowDisVipInfo(null);
                            }
                            // This makes sure a print-settings object exists before IsPrint is
                            // read to pick the printer indicator image.
                            if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                            if (setupSet != null)
                            {
                                bool isprint = setupSet.setupPrintSet.IsPrint;
                                picIsPrint.BackgroundImage = isprint ? Resources.printNew : Resources.noprintNew;
                            }
                            // After the settings change, the timed-load instance state and the
                            // auto-load timer are refreshed so they follow the new settings.
                            BizTimeLoadInstance.Instance.ChangeInstanceState();
                            LoadAutoLoadTimer();
                            // The layout is changed only when IsSetNumFor1 actually flipped.
                            // Running it on every save would move lblsl by another 2 pixels and
                            // resize it by another 35 pixels each time.
                            if (isComputePrice != setupSet.setupOpSet.IsSetNumFor1)
                            {
                                if (setupSet.setupOpSet.IsSetNumFor1)
                                {
                                    //合计件数
                                    lblTotalJS.Visible = true;
                                    // Turning on the piece-count total drops the quantity fonts
                                    // from 24 to 12 point, moves lblsl down 2 pixels, narrows it
                                    // by 35 pixels and stops lblQty from filling its container to
                                    // make room for lblTotalJS. The else branch reverses each step
                                    // by the same amounts.
                                    lblsl.Font = new Font("微软雅黑", 12, FontStyle.Bold);
                                    lblsl.Location = new Point(lblsl.Location.X, lblsl.Location.Y + 2);
                                    lblsl.Size = new Size(lblsl.Width - 35, lblsl.Height);
                                    lblQty.Font = new Font("微软雅黑", 12, FontStyle.Bold);
                                    lblQty.Dock = DockStyle.None;
                                }
                                else
                                {
                                    lblTotalJS.Visible = false;
                                    lblsl.Font = new Font("微软雅黑", 24, FontStyle.Bold);
                                    lblsl.Location = new Point(lblsl.Location.X, lblsl.Location.Y - 2);
                                    lblsl.Size = new Size(lblsl.Width + 35, lblsl.Height);
                                    lblQty.Font = new Font("微软雅黑", 24, FontStyle.Bold);
                                    lblQty.Dock = DockStyle.Fill;
                                }
                            }
                        }
                    }
                    break;
                case ChildrenFrm.FrmVipQuery://会员查询
                    // Member lookup is refused in order-goods mode once a member is already
                    // attached to the order.
                    if (sellWay == SellWay.OrderGoods && vipInfo != null)
                    {
                        MessageBoxEx.Show(this, "订货中您已刷了会员，不允许会员查询操作!", "");
                    }
                    else
                    {
                        using (FrmVipQuery frmvipQuery = new FrmVipQuery())
                        {
                            frmvipQuery.TopMost = true;
                            // A member picked in the lookup dialog arrives through frm_GetVipNo,
                            // which attaches the member and reprices the sheet.
                            frmvipQuery.GetVipNo += frm_GetVipNo;
                            frmvipQuery.ShowDialog();
                        }
                    }
                    break;
                case ChildrenFrm.ResetSale://重置已录入的商品
                    // Clearing the entered items needs permission code AM.
                    auth = AuthOper.Authorized("AM");
                    if (auth)
                    {
                        ResetSale();
                    }
                    break;
                case ChildrenFrm.FrmReturnGoods://退货
                    // Returns are refused while a sale is in progress or while in pick-up mode.
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！", "");
                    }
                    else if (sellWay == SellWay.ReadyGoods)
                    {
                        MessageBoxEx.Show(this, "您正在取货，请结算商品后再退货！", "");
                    }
                    else
                    {
                        // The retMoenyToSheet setting selects the return flow and is also stored
                        // in SysPara.retsys_val. A value of "0" or "1" uses permission BA and
                        // passes the value to FrmReturnGoods. Any other value, including an empty
                        // one, opens the parameterless FrmReturnGoods through dialogFrom.
                        string retsys_val = BizSystem.GetValue(SysIds.retMoenyToSheet);
                        SysPara.retsys_val = retsys_val;
                        if (retsys_val == "0" || retsys_val == "1")
                        {
                            auth = AuthOper.Authorized("BA");
                            if (auth)
                            {
                                // The mode switches to returns and the sheet label turns red
                                // before the return dialog opens.
                                sellWay = SellWay.RetGoods;
                                lblMianSheetno.Text = "退货单:";
                                lblMianSheetno.ForeColor = Color.FromArgb(255,0,0);
                                using (FrmReturnGoods frmReturnGoods = new FrmReturnGoods(retsys_val))
                                {
                                    frmReturnGoods.TopMost = true;
                                    // The dialog's event gives a user id as well, but only the
                                    // details and member are passed on to AddRetItem.
                                    frmReturnGoods.AddRetItem += (details, vip, userId) => AddRetItem(details, vip);
                                    frmReturnGoods.ShowDialog();
                                    // For a return that is not a no-pay return, the sale is reset
                                    // as soon as the dialog closes. For a no-pay return, ResetSale
                                    // is skipped and the current sheet state is left in place.
                                    isNoPayRet = frmReturnGoods.isNoPayRet;
                                    orgsheetNo = frmReturnGoods.orgSheetNo;
                                    if (!frmReturnGoods.isNoPayRet)
                                    {
                                        ResetSale();
                                    }
                                }
                            }
                        }
                        else
                        {
                            dialogFrom(new FrmReturnGoods());
                            // In this flow the sale is reset after the dialog whatever result the
                            // dialog returned.
                            ResetSale();
                        }
                    }
                    break;
                case ChildrenFrm.DealNow://交班
                    // Starting a shift needs permission code A3.
                    auth = AuthOper.Authorized("A3");
                    if (auth)
                    {
                        dialogFrom(new FrmDealNow());
                    }
                    break;
                case ChildrenFrm.DealOff://换班
                    // Handing over a shift uses the same A3 code. A sale in progress ends the
                    // branch with break, and when no shift is open the branch opens the
                    // shift-start dialog instead.
                    auth = AuthOper.Authorized("A3");
                    if (auth)
                    {
                        if (isSale())
                        {
                            MessageBoxEx.Show("请结算完之后再交班", "");
                            break;
                        }
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            dialogFrom(new FrmDealNow());
                        else
                        {
                            BizSale sale = new BizSale();

                            // With HasGdNoDeal set to "1", any held sheet (GetFetchCount above 0)
                            // blocks the handover.
                            string hasGdNoDealValue = BizSystem.GetValue(SysIds.HasGdNoDeal);
                            if (hasGdNoDealValue == "1")
                            {
                                int fetchcount = sale.GetFetchCount();
                                if (fetchcount > 0)
                                {
                                    MessageBoxEx.Show("有挂单不能交班", "");
                                    break;
                                }
                            }
                           // An empty posInFetchNoExit counts the same as "1", so held sheets
                           // block here unless the setting holds some other value. When both
                           // settings are on, GetFetchCount is queried twice.
                           string posInFetchNoExit = BizSystem.GetValue(SysIds.posInFetchNoExit);
                            if (string.IsNullOrEmpty(posInFetchNoExit)||posInFetchNoExit=="1")
                            {
                                int fetchcount = sale.GetFetchCount();
                                if (fetchcount > 0)
                                {
                                    MessageBoxEx.Show("有挂单不能退出系统", "");
                                    break;
                                }
                            }
                            // When IsUploadData is on, data is uploaded through FrmUpdata(true)
                            // before the handover dialog opens.
                            if (setupSet.setupOpSet.IsUploadData)
                            {
                                dialogFrom(new FrmUpdata(true));
                            }
                            using (FrmDealOff1 frmDealOff = new FrmDealOff1())
                            {
                                frmDealOff.StartPosition = FormStartPosition.CenterScreen;
                                frmDealOff.TopMost = true;
                                // Confirming the handover restarts the application.
                                // Application.Restart closes this instance and starts a new one,
                                // which then begins from login.
                                if (frmDealOff.ShowDialog() == DialogResult.OK)
                                {
                                    //重启系统
                                    isShowDialog = false;
                                    Application.Restart();
                                }
                            }
                        }
                    }
                    break;
                case ChildrenFrm.FrmLock://锁定
                    // Locking runs without a permission check in this branch.
                    LockWin();
                    break;
                case ChildrenFrm.FrmReturn://返回登录界面
                    // Going back to login needs permission code AD.
                    auth = AuthOper.Authorized("AD");
                    if (auth)
                    {
                        RetrunGs();
                    }
                    break;
                case ChildrenFrm.DownLoad://下载基础数据
                    // Downloading needs a network connection and no sale in progress. Afterwards
                    // DelCache("") clears the data cache and the sale is reset, so the next
                    // lookups read the downloaded data.
                    if (!SysPara.Net)
                    {
                        MessageBoxEx.Show(this, "离线模式，无法同步数据");
                    }
                    else if (isSale())
                    {
                        MessageBoxEx.Show(this, "请结算完之后再下载数据！");
                    }
                    else
                    {
                        dialogFrom(new FrmDownData());
                        MILELOR.Utility.BWSimpleCache.DataCache.DelCache("");
                        ResetSale();
                    }
                    break;
                case ChildrenFrm.Updata://上传基础数据
                    dialogFrom(new FrmUpdata());
                    break;
                case ChildrenFrm.OpenMgr://管理系统
                    // picChangeWin_Click is called with null arguments before the web management
                    // page at SysPara.webSvrUrl opens.
                    picChangeWin_Click(null, null);
                    UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                    break;
                case ChildrenFrm.ScoeExchange://积分兑换
                    // Points exchange needs an open shift.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能积分兑换！");
                    }
                    else
                        dialogFrom(new FrmSoreExchange());
                    break;
                case ChildrenFrm.BiItemInfo://价格核实
                    using (FrmItemInfo frmItemInfo = new FrmItemInfo())
                    {
                        // Price checking needs code AH. The form is created before the check and
                        // is disposed by the using block either way. Of the seven values the
                        // SelectItem event passes, only the first three go on to SechItem.
                        auth = AuthOper.Authorized("AH");
                        if (auth)
                        {
                            frmItemInfo.TopMost = true;
                            frmItemInfo.SelectItem += (param, price, isSale, b2, b3, b4, b5) => SechItem(param, price, isSale);
                            frmItemInfo.ShowDialog();
                        }
                    }
                    break;
                case ChildrenFrm.OpenMoenyBox:
                    // Opening the cash drawer needs code AB. Cashbox.Open returns false on failure
                    // and reports the reason through msg, which is then shown to the operator.
                    auth = AuthOper.Authorized("AB");
                    if (!auth)
                    {
                        break;
                    }
                    string msg = string.Empty;
                    if (!Cashbox.Open(ref msg))
                    {
                        MessageBoxEx.Show(this, string.Format("打开钱箱失败，失败原因：{0}", msg));
                    }
                    break;
                case ChildrenFrm.ShopOrder:
                    // Shop orders need an open shift. orderDetail refers to the dialog only while
                    // it is shown and is cleared afterwards, and then GetSaleSheetNo runs.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能进行商城订单操作！");
                    }
                    else
                    {
                        orderDetail = new FrmOrderDetail();
                        dialogFrom(orderDetail);
                        orderDetail = null;
                        GetSaleSheetNo();
                    }
                    break;
                case ChildrenFrm.PanDian://盘点
                    // The stocktake, barcode and tag printing tools all receive the same five
                    // SysPara values: soft id, operator id, branch number, trade as a string and
                    // key.
                    MILELOR.Tools.FrmCheckNew check = new MILELOR.Tools.FrmCheckNew(SysPara.softid,
                        SysPara.operId,
                        SysPara.BranchNo,
                        SysPara.Trade.ToStringEx(),
                        SysPara.Key);
                    check.ShowDialog();
                    break;
                case ChildrenFrm.Barcode://条码打印
                    MILELOR.Tools.FrmPrintbarCode barCode = new MILELOR.Tools.FrmPrintbarCode(SysPara.softid,
                        SysPara.operId,
                        SysPara.BranchNo,
                        SysPara.Trade.ToStringEx(),
                        SysPara.Key);
                    barCode.ShowDialog();
                    break;
                case ChildrenFrm.LabelCode://吊牌打印
                    MILELOR.Tools.FrmPrintLabNew frmLab = new MILELOR.Tools.FrmPrintLabNew(SysPara.softid,
                         SysPara.operId,
                         SysPara.BranchNo,
                         SysPara.Trade.ToStringEx(),
                         SysPara.Key
                     );
                    frmLab.ShowDialog();
                    break;
                case ChildrenFrm.Weight://称重下载
                    // IsOpenPL decides whether the newer scale-download dialog, FrmEbDownNew, is
                    // used instead of FrmEbDown.
                    if (setupSet.setupOpSet.IsOpenPL)
                    {
                        FrmEbDownNew eb1 = new FrmEbDownNew();
                        eb1.ShowDialog();
                    }
                    else
                    {
                        FrmEbDown eb = new FrmEbDown();
                        eb.ShowDialog();
                    }
                    break;
                case ChildrenFrm.DealOffQuery://交班查询
                    using (FrmDealOffList frmOffList = new FrmDealOffList())
                    {
                        // Shift history needs code AQ.
                        auth = AuthOper.Authorized("AQ");
                        if (!auth)
                        {
                            break;
                        }
                        frmOffList.ShowDialog();
                    }
                    break;
                case ChildrenFrm.FrmVipStorOut:
                    // Taking out stored goods needs an open shift and code AX. Storing goods, in
                    // the next case, needs an open shift and code AZ.
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能商品取货！");
                    }
                    else
                    {
                        using (FrmVipStorOut frm = new FrmVipStorOut())
                        {
                            auth = AuthOper.Authorized("AX");
                            if (!auth)
                            {
                                break;
                            }
                            frm.ShowDialog();
                        }
                    }
                    break;
                case ChildrenFrm.FrmVipStorIns:
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能商品暂存！");
                    }
                    else
                    {
                        using (FrmVipStorInsNew frm = new FrmVipStorInsNew())
                        {
                            auth = AuthOper.Authorized("AZ");
                            if (!auth)
                            {
                                break;
                            }
                            frm.ShowDialog();
                        }
                    }
                    break;
                case ChildrenFrm.FrmOrderGoods://订货
                    // isClearNfc is set before the permission check, so it becomes true even when
                    // BC is refused.
                    isClearNfc = true;
                    auth = AuthOper.Authorized("BC");
                    if (!auth)
                    {
                        break;
                    }
                    // Ordering is blocked in pick-up mode, during a sale, and offline.
                    if (sellWay == SellWay.ReadyGoods)
                    {
                        MessageBoxEx.Show(this, "您正在取货，请结算商品后再订货！");
                    }
                    else if (isSale())
                    {
                        MessageBoxEx.Show(this, "您正在销售，请结算商品后再订货！");
                    }
                    else
                    {
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "断网模式下不能订货,请知悉！");
                        }
                        else
                        {
                            // Only entering order mode from another mode requests a new order
                            // sheet number through GetYDSheetNo, so choosing this entry again
                            // while already ordering keeps the same number.
                            if (sellWay != SellWay.OrderGoods)
                            {
                                sellWay = SellWay.OrderGoods;
                                GetYDSheetNo();
                                lblMianSheetno.Text = "订货单:";
                                lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                            }
                        }
                    }
                    break;
                case ChildrenFrm.FrmPickUpGoods://提货
                    // Pick-up needs code BD, an open shift, no sale in progress and a network
                    // connection. The mode and red label are set before the dialog opens.
                    auth = AuthOper.Authorized("BD");
                    if (!auth)
                    {
                        break;
                    }
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能提货！");
                    }
                    else if (isSale())
                    {
                        MessageBoxEx.Show(this, "您正在销售，请结算商品后再提货！");
                    }
                    else if (!SysPara.Net)
                    {
                        MessageBoxEx.Show(this, "断网模式下不能提货,请知悉！");
                    }
                    else
                    {
                        if (sellWay != SellWay.ReadyGoods)
                        {
                            sellWay = SellWay.ReadyGoods;
                            lblMianSheetno.Text = "提货单:";
                            lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                        }
                        using (FrmPickUpGoods frmPickUpGoods = new FrmPickUpGoods(sheetNo))
                        {
                            frmPickUpGoods.TopMost = true;
                            // Order items come back through AddOrderItem, with null as its fourth
                            // argument.
                            frmPickUpGoods.AddOrderItem += (details, vip, order) => AddOrderItem(details, vip, order, null);
                            if (frmPickUpGoods.ShowDialog() == DialogResult.OK)
                            {
                                // When isEdit is set, the dialog worked on an existing order. The
                                // mode goes back to OrderGoods, and that order's number becomes
                                // ydSheetNo and is shown in lblSheetNo. Otherwise the number is
                                // kept as orgsheetNo for the pick-up.
                                if (frmPickUpGoods.isEdit)//就是订单
                                {
                                    //代表是对订单的操作
                                    ydSheetNo = frmPickUpGoods.orgSheetNo;
                                    sellWay = SellWay.OrderGoods;
                                    lblMianSheetno.Text = "订货单:";
                                    lblSheetNo.SetText(ydSheetNo);
                                }
                                else
                                {
                                    orgsheetNo = frmPickUpGoods.orgSheetNo;
                                }
                                // payList is copied for both OK outcomes. Cancelling the dialog
                                // resets the sale.
                                payList = frmPickUpGoods.payList;
                            }
                            else
                            {
                                ResetSale();
                            }
                        }
                    }
                    break;
                case ChildrenFrm.FrmChangeGoods:
                    // Exchange needs code BE and an open shift, and is blocked in pick-up or
                    // exchange mode. A sale in progress blocks it only when sellWay is Unknown,
                    // so, for example, items entered in OrderGoods mode do not stop it.
                    auth = AuthOper.Authorized("BE");
                    if (!auth)
                    {
                        break;
                    }
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        MessageBoxEx.Show(this, "还未当班，不能换购！");
                    }
                    else if (sellWay == SellWay.ReadyGoods)
                    {
                        MessageBoxEx.Show(this, "您正在取货，请结算商品后再换购！");
                    }
                    else if (sellWay == SellWay.ChangeGoods)
                    {
                        MessageBoxEx.Show(this, "您正在换购，请结算商品后再换购！");
                    }
                    else if (isSale() && sellWay == SellWay.Unknown)
                    {
                        MessageBoxEx.Show(this, "您正在销售，请结算商品后再换购！");
                    }
                    else
                    {

                        using (FrmChangeGoods frmChangeGoods = new FrmChangeGoods(sheetNo, saleMan))
                        {
                            if (frmChangeGoods.ShowDialog() == DialogResult.OK)
                            {
                                if (sellWay != SellWay.ChangeGoods)
                                {
                                    sellWay = SellWay.ChangeGoods;
                                    lblMianSheetno.Text = "换购单:";
                                    lblMianSheetno.ForeColor = Color.FromArgb(255, 0, 0);
                                }
                                // If the original order had a member, the member is looked up by
                                // exact member number. oResult is turned into a string and parsed
                                // as a JSON list, and the first match is attached through
                                // SetVipInfo. When nothing matches, the current member stays.
                                if (!string.IsNullOrWhiteSpace(frmChangeGoods.OrgOrderVipNo))
                                {
                                    vip_infoResult orderVip = null;
                                    BizVipInfo vipBll = new BizVipInfo();
                                    Result result = vipBll.Select(new SechParam()
                                    {
                                        softid = SysPara.softid,
                                        querType = "vipNoEqual",
                                        querValue = frmChangeGoods.OrgOrderVipNo
                                    });
                                    if (result.bResult && result.oResult != null)
                                    {
                                        List<vip_infoResult> vips = JsonHelp.ToObject<List<vip_infoResult>>(result.oResult.ToStringEx());
                                        if (vips != null)
                                        {
                                            orderVip = vips.FirstOrDefault();
                                        }
                                    }
                                    if (orderVip != null)
                                    {
                                        SetVipInfo(orderVip);
                                    }
                                }
                                // The exchange items, total amount and source sheet number are
                                // copied only when the dialog returns OK.
                                cPosDetail = frmChangeGoods.changeItem;
                                totalAmt = frmChangeGoods.totalAmt;
                                orgsheetNo = frmChangeGoods.orgSheetNo;
                            }
                        }
                    }
                    break;
                case ChildrenFrm.FrmChangePrice:
                    // Price adjustment is refused during a sale and needs code BB. On OK,
                    // DelCache("") clears the cache and the sale is reset, so the new prices are
                    // read on the next lookup.
                    if (isSale())
                    {
                        MessageBoxEx.Show(this, "请结算完之后再进行商品调价！");
                    }
                    else
                    {
                        auth = AuthOper.Authorized("BB");
                        if (!auth)
                        {
                            break;
                        }
                        FrmAdjustPrice frmAdjustPrice = new FrmAdjustPrice();
                        if (frmAdjustPrice.ShowDialog() == DialogResult.OK)
                        {
                            //更新缓存
                            MILELOR.Utility.BWSimpleCache.DataCache.DelCache("");
                            ResetSale();
                        }
                    }
                    break;
                case ChildrenFrm.FrmNewGoods:
                    auth = AuthOper.Authorized("BJ");
                    // When permission is refused, return leaves the method. Nothing follows the
                    // switch, so this has the same effect as break.
                    if (!auth) return;
                    using (FrmNewGoods frmNewGoods = new FrmNewGoods())
                    {
                        frmNewGoods.ShowDialog();
                    }
                    break;
                case ChildrenFrm.FrmToken:
                    using (FrmGiftToken frmStroage = new FrmGiftToken())
                    {
                        // Gift tokens clear isListen again before checking code AY.
                        isListen = false;
                        auth = AuthOper.Authorized("AY");
                        if (!auth)
                        {
                            break;
                        }
                        frmStroage.ShowDialog();
                    }
                    break;
                case ChildrenFrm.FrmItemRemark://商品备注
                    // AddItemReMark runs with no permission check in this branch.
                    AddItemReMark();
                    break;
            }
        }

        /// <summary>
        /// Invoke moves the update onto the UI thread when this is called from another thread, and
        /// it waits until the labels are updated.
        /// </summary>
        private void ShowVipInfo(vip_infoResult objVip)
        {
            if (InvokeRequired)
            {
                Invoke(new ThreadStart(() =>
                {
                    ShowVipInfoEx(objVip);
                }));
            }
            else
            {
                ShowVipInfoEx(objVip);
            }
        }

        private void ShowVipInfoEx(vip_infoResult objVip)
        {
            // A null member clears the four member labels and the member section of the customer
            // display.
            if (objVip == null)
            {
                lblVipNo.Text = "";
                lblVipIntegral.Text = "";
                lblVipStore.Text = "";
                lblvipName.Text = "";
                ShowDisplay.ShowDisVipInfo(null);
            }
            else
            {
                lblVipNo.Text = objVip.vip_no;
                // The nullable points and stored balance are shown with two decimals, and a null
                // shows "0.00". For example, 12.5 is shown as "12.50".
                lblVipIntegral.Text = (objVip.vip_integral==null) ? "0.00" : objVip.vip_integral.Value.ToString("0.00");
                lblVipStore.Text = objVip.spare_amt == null ? "0.00" : objVip.spare_amt.Value.ToString("0.00");
                lblvipName.Text = objVip.vip_name;
                ShowDisplay.ShowDisVipInfo(objVip);
            }
        }

        /// <summary>
        /// The display is updated before the state fields. A null member clears vipInfo, turns
        /// points off and empties vipType.
        /// </summary>
        private void SetVipInfo(vip_infoResult objVip)
        {
            ShowVipInfo(objVip);
            if (objVip == null)
            {
                vipInfo = null;
                isIntegral = false;
                vipType = string.Empty;
            }
            else
            {
                vipInfo = objVip;
                // samevip is worked out after vipInfo has been replaced but while vipType still
                // holds the previous member's type, because vipType is updated two lines later.
                // For example, a previous type "01" and a new member of type "02" give false, so a
                // log entry with the balance before spending is written.
                bool samevip = vipInfo.vip_no == objVip.vip_no && vipInfo.viptype_no == objVip.viptype_no && vipType == objVip.viptype_no;
                // Points are earned only when is_integral is exactly "1".
                isIntegral = objVip.is_integral == "1";
                vipType = objVip.viptype_no;
                if (!samevip)
                {
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = LogType.ReadConsume.ToStringEx(),
                        sheet_no = sheetNo,
                        oper_txt = "会员号：" + objVip.vip_no + ",消费前金额：" + objVip.spare_amt.ToString()
                    });
                }
            }
        }

        /// <summary>
        /// The member is set first. A null member clears the member state and returns before any
        /// repricing.
        /// </summary>
        private void frm_GetVipNo(vip_infoResult objVip)
        {
            try
            {
                SetVipInfo(objVip);
                if (objVip == null) { return; }
                frmwait = new FrmWait("正在统计价格,请销后。。。");
                // The task only marshals the repricing onto the grid's UI thread. Because
                // frmwait.ShowDialog keeps handling messages, the invoked delegate can run while
                // the wait dialog is open.
                Task tk = new Task(delegate
                {
                    dgvSaleDetail.Invoke(new ThreadStart(delegate
                    {
                        // GetIsExistLimitPrc decides whether the limit-price path, NewSetPricePrc,
                        // or the plain SetPricePrc reprices the sheet.
                        if (BizPrice.GetIsExistLimitPrc())
                            NewSetPricePrc();
                        else
                            SetPricePrc();
                    }));
                });
                tk.Start();
                frmwait.ShowDialog();
                // After the wait dialog closes, a log entry records the member number and the
                // balance before spending.
                BizLog.AddLog(new pos_log()
                {
                    oper_type = LogType.ReadConsume.ToStringEx(),
                    sheet_no = sheetNo,
                    oper_txt = string.Format("会员号：{0},消费前金额：{1}",objVip.vip_no,objVip.spare_amt)
                });
            }
            catch (Exception ep)
            {
                Log.Error(ep);
            }
        }

        /// <summary>
        /// The permission code is the form's Tag exactly as it is, without the lower-casing the
        /// inline checks above use. The form is always shown centered and topmost, then disposed
        /// once its modal display ends.
        /// </summary>
        private void dialogFrom(Form frm, bool IsCenter = false)
        {
            bool auth = AuthOper.Authorized(frm.Tag.ToStringEx());
            if (auth)
            {
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog();
                frm.Dispose();
            }
        }
    }
}
