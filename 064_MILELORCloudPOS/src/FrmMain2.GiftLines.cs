/*
 * Event handlers and helpers for the sale screen of the main POS form. One timer polls for new
 * online shop orders and can pop up a notification; another locks the screen after idle time.
 * Buttons switch exact or fuzzy search and receipt printing, saving the choice to Config.xml, and
 * the gift button marks selected sale lines as free or restores their price. AddSaleItem fills the
 * sale grid from detail records and a member record. The handlers share the grid dgvSaleDetail,
 * setupSet, the line counter flowId and sale state such as sheetNo and vipInfo, and every grid
 * change ends in StatisTotal.
 */
using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;


namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {

        /// <summary>
        /// Polls the server for unpaid online shop orders. It plays a sound when any come back and,
        /// if auto notify is on, shows the first order in a dialog.
        /// </summary>
        private void tmrGetShopOrder_Tick(object sender, EventArgs e)
        {            
            // Polling is skipped when offline, while a notification is already open, or while an
            // order detail is loaded, so a dialog never stacks on another.
            if (SysPara.Net&&!FrmNotification.ShowForm&&orderDetail==null)
            {
                try
                {
                    // On the first tick there is no previous query time, so the window starts now
                    // rather than taking in earlier orders.
                    if (string.IsNullOrWhiteSpace(shopLastTime))
                    {
                        shopLastTime = DateTimeEx.GetNowLongDate; //挂单时间
                    }
                    // The query covers shopLastTime up to the end of today, first page of up to 50
                    // orders, with status "0" and no refunds. A branch number shorter than four
                    // characters throws in Substring and ends up in the outer catch.
                    WshopMasterResult ret = bizOrder.GetOrder(new WshopPosMasterParam()
                    {
                        beginDate = shopLastTime,
                        endDate =  System.DateTime.Now.ToString("yyyy-MM-dd 23:59:59"),
                        branchNo = SysPara.BranchNo.Substring(0,4),
                        softid = SysPara.softid,
                        indexPage = 1,
                        pageSize = 50,
                        orderStatus = "0",
                        isRefund = false,
                        orderNo = ""
                    });
                    // The start is moved forward only after GetOrder returns, so a failed call
                    // leaves the old start in place and the next tick asks for the same window
                    // again.
                    shopLastTime = DateTimeEx.GetNowLongDate; //挂单时间

                    // A positive pageSize on the result is the signal that there are orders to
                    // announce.
                    if (ret.pageSize > 0)
                    {
                        //播放声音代码
                        BizTimeLoadInstance.Instance.PlayMediaSound();
                        if (BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify)
                        {
                           // A failure in the popup is logged on its own, so it does not hide that
                           // the sound has already played.
                           try
                            {
                                Frm_RefreshShopOrder(ret.appMasterLst);
                            }
                            catch (Exception ex) {
                                Log.WriteDebug("微信商城弹窗提示异常："+ex);
                            }
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
                }
            }     
        }
        /// <summary>
        /// Shows only the first order of the batch. A null or empty list shows nothing.
        /// </summary>
        private void Frm_RefreshShopOrder(List<wshop_t_order> orders)
        {
            if (orders != null && orders.Any())
            {
                // ShowDialog is modal, so this timer tick does not return until the user closes
                // the notification. The using block disposes the form afterwards.
                using (var frm = new FrmNotification(orders[0]))
                {
                    // The form reports back through RefreshTmr, handled by Frm_RefreshTmr below.
                    frm.RefreshTmr += Frm_RefreshTmr;
                    frm.StartPosition= FormStartPosition.Manual;
                    frm.TopLevel = true;
                    frm.TopMost = true;
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// When the notification asks to stop, the in-memory auto notify flag is turned off, so
        /// later ticks no longer open the dialog.
        /// </summary>
        private void Frm_RefreshTmr(bool flag)
        {
            if (flag)
            {
                BizTimeLoadInstance.Instance.setupSet.setupOpSet.IsAutoShopNotify = false;
                // Polling stops entirely only when no sound path is configured. Otherwise the
                // timer keeps running and new orders still reach PlayMediaSound.
                if (string.IsNullOrWhiteSpace(BizTimeLoadInstance.Instance.setupSet.setupOpSet.SoundPath))
                {
                    tmrGetShopOrder.Stop();
                }
            }
        }

        /// <summary>
        /// Reloads Config.xml and sets the search mode and its button label from queryType. Any
        /// value other than "Like", including null or empty, gives exact search.
        /// </summary>
        private void setQueryType()
        {
            setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
            // Missing config objects are replaced with defaults, so the reads below never
            // dereference null.
            if (setupSet == null) setupSet = new SetupSet();
            if (setupSet.setupOpSet == null) setupSet.setupOpSet = new SetupOpSet();
            if (setupSet.setupOpSet.queryType == "Like")
            {
                queryType = QueryType.Like;
                btnQueryType.ButtonText = "模";  //"模糊"
            }
            else
            {
                queryType = QueryType.Accurate;
                btnQueryType.ButtonText = "精";  //"精确"
            }
        }

        /// <summary>
        /// 精模糊查询切换
        /// </summary>
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            try
            {

                // When the setting forbids changing the search type, the click does nothing.
                if (!SysPara.Instance.setupOpSet.IsAllowChgSearchType)
                {
                    return;
                }
                // Toggles between the two modes. The label shows the first character of the mode
                // name.
                switch (queryType)
                {
                    case QueryType.Accurate:
                        btnQueryType.ButtonText = "模";  //"模糊"
                        queryType = QueryType.Like;
                        break;
                    case QueryType.Like:
                        btnQueryType.ButtonText = "精";  //"精确"
                        queryType = QueryType.Accurate;
                        break;
                }
                if (setupSet != null)
                {
                    // The new mode is written back as text into the same queryType field that
                    // setQueryType compares with "Like", so the choice survives a restart.
                    setupSet.setupOpSet.queryType = MILELOR.Utility.Utils.ToStringEx(queryType);
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// 检查是否需要锁屏
        /// </summary>
        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            // The lock time is read again on every tick, so a changed setting takes effect without
            // a restart. Zero or less disables locking.
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                long idleTick = getIdleTick();
                // Idle milliseconds are turned into whole minutes by integer division. For
                // example, 185000 ms gives 3, which locks the screen when lockTime is 3 but not
                // when it is 4.
                int idleMinunte = (int)idleTick / (60 * 1000);
                if (idleMinunte >= lockTime)
                {
                    LockWin();
                }
            }
        }
        private void likLblOpenMgr_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowMoreFrm(ChildrenFrm.OpenMgr);
        }
        private void picColSetup_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes the current grid style first if GridStyle.cfg does not exist, so the file
                // is there before the column setup dialog opens.
                if (!File.Exists("GridStyle.cfg"))
                    SaveGridStyle();
                FrmMainColSetup setupFrm = new FrmMainColSetup();
                setupFrm.StartPosition = FormStartPosition.CenterScreen;
                setupFrm.ShowDialog();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        /// <summary>
        /// Toggles the gift state of each selected sale line. A line with a non-zero price becomes
        /// a gift at price 0. A line already at price 0 can have its gift cancelled, after which
        /// its price is worked out again.
        /// </summary>
        private void btnGive_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks below look only at the first selected row. If no row is selected, the
                // indexer throws and the catch logs it.
                bi_item dr = (bi_item)dgvSaleDetail.SelectedRows[0].Cells["bi_item"].Value;
                if (dr == null)
                {
                    MessageBoxEx.Show(this, "没有选择行", "", false);
                    return;
                }
                // A line tied to a discount code cannot be a gift.
                string lockBarCode = Utils.ToStringEx(dgvSaleDetail.SelectedRows[0].Cells["zk_barcode"].Value);
                if (Utils.ToStringEx(lockBarCode, true) != "")
                {
                    MessageBoxEx.Show(this, "已使用折扣码【" + lockBarCode + "】的商品不能赠送", "", false);
                    return;
                }
                // A non-empty userId blocks the whole action for this kind of order.
                if (!string.IsNullOrWhiteSpace(userId))
                {
                    MessageBoxEx.Show(this, "此单为【我店】订单，不允许赠送！", "", false);
                    return;
                }

                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    // Every row is scanned but only selected rows with an item and a name are
                    // handled. Blank placeholder rows at the end of the grid are skipped.
                    if (row.Cells["bi_item"].Value == null) continue;
                    if (!row.Selected)
                    {
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(Utils.ToStringEx(row.Cells["item_name"].Value)))
                    {
                        continue;
                    }
                    bi_item bi_item = (bi_item)row.Cells["bi_item"].Value;
                    // Authorization is asked for each row. A refusal stops the loop, so the later
                    // rows are not processed, and the totals are recomputed for the rows done.
                    bool result = AuthOper.Authorized("AE", sheetNo, bi_item.item_id.ToStringEx()); //赠送
                    if (!result)
                    {
                        break;
                    }
                    // The zero test compares formatted strings, so the price cell must hold text
                    // in the same format that FormatPrice produces.
                    if (row.Cells["sale_price"].Value.ToStringEx() != BizCommon.FormatPrice(0).ToStringEx() )
                    {
                        // A packaged special line stops the loop here. Lines already changed stay
                        // changed, and the totals below are still recomputed.
                        if (bi_item.itemcs_flag == "1")
                        {
                            MessageBoxEx.Show(this, "零售特价打包不允许赠送！", "", false);
                            break;
                        }
                        // The marker is put in front of both the name and the memo. The cancel
                        // branch removes it from the memo and rebuilds the name from
                        // bi_item.item_name.
                        row.Cells["item_name"].Value = "[赠送]" + bi_item.item_name;
                        row.Cells["memo"].Value = "[赠送]" + bi_item.sale_memo;
                        row.Cells["sale_price"].Value = BizCommon.FormatPrice(0);
                        row.Cells["sale_amt"].Value = BizCommon.FormatPrice(0);
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = 11.ToStringEx(),
                            sheet_no = sheetNo,
                            item_id = bi_item.item_id,
                            oper_txt = "赠送商品，条码为：" + row.Cells["barcode"].Value
                        });
                        // Clears the promotion details, since a gift line carries none. The
                        // promotion sheet is kept for items that have specs.
                        row.Cells["discount_info"].Value = "";
                        row.Cells["SpecType"].Value = "";
                        if (!bi_item.haveSpec)
                        {
                            row.Cells["SpecSheet"].Value = "";
                        }
                        //会员赠送 显示副屏
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo video = new DJVideo();
                            var strmsg = string.Format("赠送商品,货号:{0}", bi_item.item_subno);
                            strmsg = video.PaddingCenter(strmsg, 40);
                            List<String> lstmsg = new List<string>();
                            lstmsg.Add(strmsg);
                            video.SendVideoMsg(11.ToStringEx(), lstmsg);
                        }
                    }
                    else
                    {
                        // A line already at zero price is treated as a gift. The user is asked
                        // before it is turned back into a priced line.
                        DialogResult fieldContor = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                        if (fieldContor == System.Windows.Forms.DialogResult.Yes)
                        {
                            row.Cells["item_name"].Value = bi_item.item_name;
                            if (row.Cells["memo"].Value.ToStringEx().Contains("[赠送]")) row.Cells["memo"].Value = row.Cells["memo"].Value.ToStringEx().Replace("[赠送]", "");
                            // Item flag "03" takes its price directly from bi_item further down.
                            // The other items use the branches here.
                            if (bi_item.item_flag != "03")
                            {
                                // A flag "01" item whose list price is 0 stays at 0, and its
                                // amount is quantity times that price.
                                if (bi_item.item_flag == "01" && bi_item.sale_prc == 0)
                                {
                                    row.Cells["sale_price"].Value = bi_item.sale_prc.ToString("0.00");
                                    row.Cells["sale_amt"].Value = BizCommon.FormatPrice(row.Cells["item_qty"].Value.ToDecimal() * bi_item.sale_prc);
                                }
                                else
                                {
                                    // All other items get their price again from
                                    // BizPrice.GetSalePrice, with the current member type, points
                                    // flag, measured quantity and member record, as a newly
                                    // scanned item would.
                                    SalePriceRet SalePriceRet = null;
                                    decimal dsale_prc = 0;
                                    decimal dRes = 0;
                                    string IsMoneyRoud = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                                    decimal MSQty = GetMSQty(bi_item); //计量商品数量
                                    SalePriceRet = BizPrice.GetSalePrice(bi_item, sheetNo, bi_item.unit_type, vipType, isIntegral, MSQty, vipInfo, 0, false); //获取销售价格 
                                    // For a type 1 limit with a positive limit quantity on an item
                                    // without specs, the promotion is dropped and the plain list
                                    // price is used. For big unit "B" that price is multiplied by
                                    // unit_factor, so the promotion label and sheet stay empty.
                                    if (SalePriceRet.Limit_Type == 1 && SalePriceRet.Limit_Qty > 0 && !bi_item.haveSpec)
                                    {
                                        SalePriceRet.Price = bi_item.sale_prc;
                                        if (row.Cells["unit_type"].Value.ToStringEx() == "B") { SalePriceRet.Price = bi_item.sale_prc * bi_item.unit_factor; }
                                        SalePriceRet.SaleType = "";//不显示优惠
                                        SalePriceRet.SaleSheet_no = "";
                                    }
                                    row.Cells["SpecType"].Value = SalePriceRet.SaleType;
                                    row.Cells["SpecSheet"].Value = SalePriceRet.SaleSheet_no;
                                    row.Cells["discount_info"].Value = BizCommon.GetSpectype(SalePriceRet.SaleType);
                                    // dsale_prc holds the line quantity from the grid, not a
                                    // price.
                                    dsale_prc = row.Cells["item_qty"].Value.ToDecimal();
                                    // A weight package ("1") uses the returned price as the line
                                    // amount. Otherwise, for example, price 3.50 × quantity 2
                                    // gives 7.00.
                                    if (bi_item.itemcs_flag == "1")
                                        dRes = SalePriceRet.Price.Value; //重量打包，sale_prc变动
                                    else
                                        dRes = SalePriceRet.Price.Value * dsale_prc;

                                    // Rounds the amount to two decimals before any cash rounding.
                                    dRes = Utils.ToDecimal(Utils.ToStringAmtEx(dRes, 2));

                                    // With money rounding mode "2" or "12" the amount goes through
                                    // GetPosdecimal, and any difference is stored in round_amt.
                                    // For example, if 7.03 came back as 7.00, round_amt would be
                                    // "0.03" and the line amount 7.00.
                                    if (IsMoneyRoud == "2" || IsMoneyRoud == "12")
                                    {


                                        decimal decSaleTotal = BizPrice.GetPosdecimal(dRes);//20180116
                                        decSaleTotal = Utils.ToDecimal(Utils.ToStringAmtEx(decSaleTotal, 2));
                                        if (decSaleTotal != dRes)
                                        {
                                            row.Cells["round_amt"].Value = Utils.ToStringAmtEx(dRes - decSaleTotal, 2);
                                        }
                                        dRes = decSaleTotal;
                                    }


                                    //控制进价不能销售
                                    if (bi_item.in_prc * dsale_prc > dRes)
                                    {
                                        string lessinPrice = BizSystem.GetValue(SysIds.lessinPrice);
                                        // An empty or "0" setting forbids the below-cost price.
                                        // The line returns to the list price times the measured
                                        // quantity.
                                        if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                        {
                                            MessageBoxEx.Show("不能低于进价", "", false);
                                            SalePriceRet.Price = bi_item.sale_prc;
                                            dRes = bi_item.sale_prc * MSQty;
                                        }
                                        else
                                        {
                                            // Setting "1" allows the below-cost price without
                                            // asking. Setting "2" asks, and No returns the line to
                                            // the list price.
                                            if (lessinPrice == "1") //不控制
                                            {
                                            }
                                            else if (lessinPrice == "2") //提示可继续销售
                                            {
                                                DialogResult t = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                                if (t == DialogResult.No)
                                                {
                                                    SalePriceRet.Price = bi_item.sale_prc;
                                                    dRes = bi_item.sale_prc * MSQty;
                                                }
                                            }
                                        }
                                    }

                                    row.Cells["sale_price"].Value = SalePriceRet.Price.Value.ToString("0.00");
                                    row.Cells["sale_amt"].Value = BizCommon.FormatPrice(dRes);
                                }
                            }
                            else
                            {
                                // Flag "03" items use the quantity stored on bi_item instead of
                                // the grid cell.
                                row.Cells["sale_price"].Value = bi_item.sale_prc.ToString("0.00");
                                row.Cells["sale_amt"].Value = BizCommon.FormatPrice(bi_item.item_qty * bi_item.sale_prc);
                            }
                            // The authorizing operator's id is stored on the line and then
                            // cleared, so it is not carried over to the next authorized action.
                            if (!string.IsNullOrWhiteSpace(AuthOper.AuthOperId))
                            {
                                row.Cells["power_id"].Value = AuthOper.AuthOperId;
                                AuthOper.AuthOperId = string.Empty;
                            }

                            BizLog.AddLog(new pos_log
                            {
                                oper_type = 11.ToStringEx(),
                                sheet_no = sheetNo,
                                item_id = bi_item.item_id,
                                oper_txt = "取消赠送，条码为：" + row.Cells["barcode"].Value
                            });
                            //会员赠送 显示副屏
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo video = new DJVideo();
                                var strmsg = string.Format("取消赠送,货号:{0}", bi_item.item_subno);
                                strmsg = video.PaddingCenter(strmsg, 40);
                                List<String> lstmsg = new List<string>();
                                lstmsg.Add(strmsg);
                                video.SendVideoMsg(11.ToStringEx(), lstmsg);
                            }
                        }
                    }
                }
                // Totals are recomputed once after the loop, for every row that was changed.
                StatisTotal(false, false, true);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        /// <summary>
        /// Switches receipt printing on or off after a confirmation. Answering No leaves both the
        /// flag and the icon unchanged.
        /// </summary>
        private void picIsPrint_Click(object sender, EventArgs e)
        {
            if (isprint)
            {
                var differ = MessageBoxEx.Show(this, "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                if (differ == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                isprint = false;
                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprintNew;
            }
            else
            {
                var differ = MessageBoxEx.Show(this, "是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                if (differ == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                isprint = true;
                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.printNew;
            }
            try
            {
                // The config is read again from disk and only IsPrint is changed before saving, so
                // other values in the file are kept as they are on disk.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null) setupSet = new SetupSet();
                if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                if (setupSet != null)
                {
                    setupSet.setupPrintSet.IsPrint = isprint;
                    Xml.SaveConfig<SetupSet>(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
        /// <summary>
        /// Sets the window title for some trade types. Other trades keep the current title.
        /// </summary>
        private void ShowBackImage()
        {
            if (SysPara.Trade == PosTrade.Wear)
            {
                this.Text = "星联POS服装-键盘版";
            }
            else if (SysPara.Trade == PosTrade.化妆品)
            {
                this.Text = "星联POS农资-键盘版";
                // This trade also allows barcodes of up to 150 characters.
                txtBarcode.MaxLength = 150;
                
            }   
            else if (SysPara.Trade == PosTrade.智慧云)
            {
                this.Text = "智慧云-键盘版";
            }
            else if (SysPara.Trade == PosTrade.JosoFood)
            {
                this.Text = "好店通-键盘版";
            }
        }

        /// <summary>
        /// Shows the salesperson of the selected line when either forced-input setting is "1". This
        /// only happens after any open cell edit has been committed.
        /// </summary>
        private void dgvSaleDetail_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                string PosMustToInput = BizSystem.GetValue(SysIds.PosMustInputToItem);
                string PosMustInput = BizSystem.GetValue(SysIds.PosMustInputItemNo);

                if (dgvSaleDetail.EndEdit())
                {
                    if (dgvSaleDetail.SelectedRows.Count > 0 && (PosMustToInput == "1" || PosMustInput == "1")) //强制选择行时,更新导购
                    {
                        string fieldContor = Utils.ToStringEx(dgvSaleDetail.Rows[dgvSaleDetail.SelectedRows[0].Index].Cells["sale_manname"].Value);
                        // Names longer than six characters are cut, so an eight-character name
                        // shows its first six followed by "...".
                        lblSaleMan.Text = fieldContor.Length > 6 ? fieldContor.Substring(0, 6) + "..." : fieldContor;
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        /// <summary>
        /// Opens the gift voucher exchange dialog after "AY" authorization. Listening is switched
        /// off first and stays off if authorization is refused.
        /// </summary>
        private void btnToken_Click(object sender, EventArgs e)
        {
            using (FrmGiftToken frmGiftToken = new FrmGiftToken())
            {
                isListen = false;
                bool result = AuthOper.Authorized("AY", "", "");//礼品券兑换授权
                if (!result)
                {
                    return;
                }
                frmGiftToken.ShowDialog();
            }
        }

        /// <summary>
        /// Starts a new sale filled from the given detail lines and optional member record. Lines
        /// are written from row flowId - 1 onward, one per detail.
        /// </summary>
        private void AddSaleItem(List<pos_detail> lstDetails, vip_infoResult vip_info)
        {
            try
            {
                // Clears the current sale first, so the lines added here replace it and do not
                // join it.
                ResetSale(0);
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                vipInfo = vip_info;
                // With no member, the member fields and labels keep what ResetSale left.
                if (vipInfo != null)
                {
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    vipType = vipInfo.viptype_no;
                    lblVipNo.Text = vipNo = vipInfo.vip_no;
                    lblVipIntegral.Text = vipInfo.vip_integral.HasValue ? vipInfo.vip_integral.Value.ToString("0.00") : "0.00";
                    lblVipStore.Text = vipInfo.spare_amt.HasValue ? vipInfo.spare_amt.Value.ToString("0.00") : "0.00";
                    lblvipName.Text = vipInfo.vip_name;

                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                BizItemInfo itemInfo = new BizItemInfo();

                foreach (var detail in lstDetails)
                {
                    // The stored item record supplies the fields that the detail does not set. If
                    // it is null, the next line throws and the catch skips all remaining details.
                    bi_item model = itemInfo.GetItemInfo(SysPara.softid, MILELOR.Utility.Utils.ToIntEx(detail.item_id));
                    #region 商品基本信息

                    model.unit_type = detail.unit_type;

                    bi_item dr = new bi_item();
                    // dr is the same object as model, so the assignments below change the fetched
                    // item record. The new bi_item made on the line before is discarded.
                    dr = model;
                    dr.master_id = detail.pack_no;
                    dr.item_id = MILELOR.Utility.Utils.ToIntEx(detail.item_id);
                    dr.item_name = detail.item_name;
                    dr.sale_prc = MILELOR.Utility.Utils.ToDecimal(detail.org_prc);
                    dr.unit_no = detail.unit_no;
                    dr.vip_prc = detail.vip_prc;
                    dr.item_size = detail.item_size;
                    dr.brand_no = detail.brand_no;
                    dr.item_subno = detail.item_subno;
                    dr.org_prc = MILELOR.Utility.Utils.ToDecimal(detail.org_prc);
                    // The quantity is stored on the item as a negative absolute value, while the
                    // grid shows the positive value.
                    dr.item_qty = -Math.Abs(MILELOR.Utility.Utils.ToDecimal(detail.sub_qty));
                    dr.is_integral = MILELOR.Utility.Utils.ToDecimal(detail.vip_integral) > 0 ? "1" : "0";
                    // Detail package flag "2" becomes "1". Anything else, blank included, becomes
                    // "0".
                    dr.itemcs_flag = string.IsNullOrWhiteSpace(detail.is_itemcs) ? "0" : detail.is_itemcs == "2" ? "1" : "0";
                    #endregion

                    #region 明细列表
                    dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = detail.spec_type;
                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = detail.spec_sheet;
                    dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(dr.org_prc), SysPara.Instance.setupOpSet.IsAmtAddComma);//原价
                    dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = detail.input_bar;
                    dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = dr.item_subno;
                    dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = detail.unit_type == "B" ? dr.big_barcode : dr.item_barcode;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = dr.item_name;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = Math.Abs(dr.item_qty).ToString("0.000");
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = dr.unit_no;
                    // The discount percentage is shown only for these trades and only when the
                    // original price is non-zero, which avoids dividing by zero. For example, real
                    // price 80 over original 100 shows "80%", and a gift line ("C") shows "0%".
                    if ((SysPara.Trade == PosTrade.Wear || SysPara.Trade == PosTrade.Food) && detail.org_prc != 0)
                        dgvSaleDetail.Rows[flowId - 1].Cells["discount"].Value = detail.sell_way == "C" ? "0%" : BizCommon.TrimZero(BizCommon.FormatPrice(MILELOR.Utility.Utils.ToDecimal(detail.real_prc) / MILELOR.Utility.Utils.ToDecimal(detail.org_prc) * 100)) + "%";
                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(MILELOR.Utility.Utils.ToDecimal(detail.real_prc)), SysPara.Instance.setupOpSet.IsAmtAddComma);
                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = Utils.ToStringAmtN(BizCommon.FormatPrice(Math.Abs(MILELOR.Utility.Utils.ToDecimal(detail.real_amt))), SysPara.Instance.setupOpSet.IsAmtAddComma);
                    // Gift lines get the gift marker in the memo, the same marker that
                    // btnGive_Click looks for when cancelling.
                    dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = detail.sell_way == "C" ? "[赠送]" : string.Empty;
                    dgvSaleDetail.Rows[flowId - 1].Cells["bi_item"].Value = dr;
                    dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value = detail.unit_type;
                    dgvSaleDetail.Rows[flowId - 1].Cells["item_size"].Value = dr.item_size;
                    try
                    {
                        //获取库存量
                        if (sellWay != SellWay.Exchange && sellWay != SellWay.ExchangeReturn && dr.item_id != 0 && dr.cs_flag != "05" && dr.stock_flag == "1" && SysPara.Net)
                        {
                            string itemID = dr.item_id.ToStringEx();
                            //多条码组合商品获取库存时需获取实体编号did20160411
                            if (dr.cs_flag != "04")
                            {
                                int syncID = bizItemInfo.GetAutoSplitInfo(dr.item_id);
                                if (syncID != 0)
                                {
                                    bi_item ObjStockNum = bizItemInfo.GetItemInfo(syncID.ToStringEx());
                                    itemID = syncID.ToString();//最大包装组合编号
                                }
                            }
                            // The server call is made only when the stock column is visible, and a
                            // failed result leaves the cell empty.
                            if (dgvSaleDetail.Columns["stock_qty"].Visible)
                            {
                                var result = bizstock.GetSerStockNum(itemID);
                                if (result.bResult)
                                {
                                    dgvSaleDetail.Rows[flowId - 1].Cells["stock_qty"].Value = result.oResult.ToDecimal();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(base.GetType(), ex);
                    }
                    if (SysPara.Trade == PosTrade.Wear)
                    {
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_color"].Value = detail.color_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_cm"].Value = detail.cm_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["color_id"].Value = detail.color_id;
                        dgvSaleDetail.Rows[flowId - 1].Cells["cm_id"].Value = detail.cm_id;
                        dgvSaleDetail.Rows[flowId - 1].Cells["clsName"].Value = BizCommon.GetClsName(dr.cls_no); //不显示黑白码
                    }
                    #endregion

                    flowId++;
                    // Adds a grid row once the counter reaches the row count, so the next
                    // Rows[flowId - 1] exists and one blank row stays at the end.
                    if (flowId >= dgvSaleDetail.Rows.Count)
                    {
                        dgvSaleDetail.Rows.Add();
                    }
                    // Totals are recomputed after each added line, not once at the end.
                    StatisTotal(true, false, true);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain2), ex);
            }
        }
    }
}
