/*
 * Loads a returned ticket into the food-service sale screen and also handles set-meal class
 * checks, the print toggle, tiered quantity pricing, the gift token dialog, closing checks, the
 * change-balance payment, the payment summary panel and the online/offline switch. AddRetItem
 * turns the ticket's detail rows into negative sale rows in listUserItemFood and pnlSaleDetail and
 * then recomputes totals through StatisTotal. Form state such as vipInfo, vipType, isIntegral,
 * sellWay, pays, dPaidTotal and otherAmt is read and written by several handlers. So the member
 * loaded by AddRetItem later feeds ChangeQty pricing and the F12 payment. NetControl flips
 * SysPara.Net and SysPara.LostNet and is reached from the label click and Ctrl+N.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Const;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.CMBC;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood : Form
    {
        #region 退货处理

        /// <summary>
        /// Builds one sale row per returned detail, carrying the ticket's own price, amount,
        /// rounding, spec and taste data. Quantity and amount are made negative, so the totals come
        /// out as a refund.
        /// </summary>
        private void AddRetItem(List<pos_detail> lstDetails, List<bi_taste> lstTastes, vip_infoResult vip_info)//添加退货小票上的商品
        {
            // Any exception is logged, and the rows after the failing detail are not added.
            try
            {
                //退货不让修改
                if (panlPayDisplay.Visible)
                    panlPayDisplay.Visible = false;

                vipInfo = vip_info;
                // When no member is passed, vipInfo becomes null, but isIntegral, vipType and the
                // member labels keep whatever values they held before.
                if (vipInfo != null)
                {
                    // Points are enabled only for the exact string "1"; null or any other value
                    // turns them off.
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    vipType = vipInfo.viptype_no;
                    lblVipNo.Text = vipInfo.vip_no;
                    // A missing points or stored-value balance is shown as 0.00 rather than left
                    // blank.
                    lblIntegral.Text = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    lblStore.Text = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    lblVipName.Text = vipInfo.vip_name;
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }

                BizItemInfo bItemInfo = new BizItemInfo();
                bool isUpRound = BizSystem.GetValue("IsMoneyRudPriceAmt") == "1" ? true : false;
                string moneyround = BizSystem.GetValue("moneyround");
                foreach (pos_detail item in lstDetails)
                {
                    // Fetches the catalogue record so that fields the ticket does not carry, such
                    // as zk_flag and cls_no, come from the item master.
                    var info = bItemInfo.GetItemInfo(SysPara.softid, Utils.ToIntEx(item.item_id));
                    bi_item item1 = new bi_item();

                    #region item1赋值

                    // The looked-up record replaces the new bi_item, so the assignments below
                    // overwrite the catalogue object's fields. If the lookup yields null, the next
                    // line throws and the catch ends the load.
                    item1 = info;
                    item1.item_id = Utils.ToIntEx(item.item_id);
                    item1.item_name = item.item_name;
                    item1.item_barcode = item.item_barcode;
                    item1.sale_prc = Utils.ToDecimal(item.real_prc);
                    item1.unit_no = item.unit_no;
                    item1.vip_prc = item.vip_prc;
                    item1.item_size = item.item_size;
                    item1.brand_no = item.brand_no;
                    item1.item_subno = item.item_subno;
                    item1.org_prc = Utils.ToDecimal(item.org_prc);

                    // Forced negative whatever the ticket's sign: a sub_qty of 2 or -2 both become
                    // -2.
                    item1.item_qty = -Math.Abs(Utils.ToDecimal(item.sub_qty));
                    // Points are marked only when the original line earned points: vip_integral
                    // 0.5 gives "1", while 0 or a negative value gives "0".
                    item1.is_integral = (Utils.ToDecimal(item.vip_integral) > 0 ? "1" : "0");
                    // Only is_itemcs "2" marks the row as a set-meal line ("1"). A blank value, or
                    // any other value, gives "0".
                    item1.itemcs_flag = string.IsNullOrWhiteSpace(item.is_itemcs) ? "0" : item.is_itemcs == "2" ? "1" : "0";

                    #endregion item1赋值

                    paenEx = new UserItemFood(UserItemFood.Style.NOINTEGRAL, item1);
                    paenEx.SpecType = item.spec_type;
                    paenEx.SpecSheet = item.spec_sheet;
                    paenEx.sale_prc = item1.sale_prc;
                    paenEx.is_integral = item1.is_integral == "1";
                    paenEx.item_qty = item1.item_qty;
                    paenEx.unit = item1.unit_no;
                    paenEx.org_prc = item1.org_prc;
                    // Uses the ticket's real_amt rather than price times quantity, so any discount
                    // on the original sale is refunded as charged. For example, real_amt 18.50
                    // becomes -18.50.
                    paenEx.sale_amt = -Math.Abs(Utils.ToDecimal(item.real_amt));
                    paenEx.unit_type = item.unit_type;
                    // Every taste with the same item_id is attached, so two details of one item
                    // both receive the full taste list.
                    paenEx.tasteInfos = (from x in lstTastes where x.item_id == item1.item_id select x).ToList();

                    #region 颜色，事件，边框

                    paenEx.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                    paenEx.Width = pnlSaleDetail.Width;
                    paenEx.Dock = DockStyle.Top;
                    paenEx.BorderType = DockStyle.Bottom;
                    // The rounding amount from the original ticket is kept on the row, so totals
                    // can reflect it.
                    paenEx.round_amt = Utils.ToDecimal(item.round_amt);
                    paenEx.Click += new EventHandler(saleItem_Click);

                    #endregion 颜色，事件，边框

                    listUserItemFood.Add(paenEx);
                    // The detail panel is rebuilt from the whole list after every added row. Each
                    // rebuild unchecks every row and adds the rows to the panel in reverse list
                    // order.
                    pnlSaleDetail.Controls.Clear();
                    int order = 1;
                    for (int i = 0; i < listUserItemFood.Count; i++)
                    {
                        if (listUserItemFood[i].itemInfo.itemcs_flag == "0" ||
                            (listUserItemFood[i].itemInfo.itemcs_flag == "1" && listUserItemFood[i].itemInfo.isPrimary))
                        {
                            order++;
                        }
                        listUserItemFood[i].Checked = false;
                        pnlSaleDetail.Controls.Add(listUserItemFood[listUserItemFood.Count - i - 1]);
                    }
                    // Scans from the newest row backwards and checks the first row that is either
                    // a plain item or the primary line of a set meal. Set-meal child lines are
                    // skipped, so the focus never lands on a child.
                    for (int i = 0; i < listUserItemFood.Count; i++)
                    {
                        if (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "0" ||
                            (listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.itemcs_flag == "1" && listUserItemFood[listUserItemFood.Count - 1 - i].itemInfo.isPrimary))
                        {
                            listUserItemFood[listUserItemFood.Count - 1 - i].Checked = true;
                            break;
                        }
                    }
                    // Re-sorts after the selection is set, then SetNextButton refreshes the
                    // navigation buttons for the new row count.
                    OderbySort();

                    SetNextButton();
                    // The status line ends up showing the last returned item, with its price
                    // formatted to two decimals.
                    lblMsg.Text = string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", item1.item_name, item1.item_barcode, item1.sale_prc.ToString("F2"));
                    // Totals are recomputed after each row, so a failure partway through leaves
                    // totals that match the rows already added.
                    StatisTotal();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        #endregion 退货处理

        #region 套菜机构品类校验

        /// <summary>
        /// Returns false only when branch class limits are on and some set-meal child belongs to a
        /// class this branch may not sell, or when the check throws (it is logged).
        /// </summary>
        private bool isBranchCls(UserItemFood itemFood)
        {
            BizItemInfo bItemInfo = new BizItemInfo();
            bool isAllow = true;
            try
            {
                // Child classes are checked only when branch class limits are switched on;
                // otherwise every set meal passes.
                bool isBranchAll = bItemInfo.isBranchAllCls();
                if (isBranchAll)
                {
                    // Loads the set meal's child items so that each child's cls_no can be tested
                    // against this branch.
                    List<bi_item> csItems = bizDetail.GetcsModels(new bi_detailcsparam() { itemId = itemFood.itemInfo.item_id, softid = SysPara.softid });
                    foreach (bi_item csItem in csItems)
                    {
                        string clsNo = csItem.cls_no;
                        bool isCls = bItemInfo.isBranchCls(clsNo);
                        if (!isCls)
                        {
                            // The first disallowed child ends the scan, and its name is added to
                            // the message.
                            MessageBoxEx.Show("套菜子菜中含有该机构不允许销售的品项！\r\n" + csItem.item_name, "", false);
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
                isAllow = false;
            }
            return isAllow;
        }

        #endregion 套菜机构品类校验

        #region 图片是否打印

        /// <summary>
        /// Flips the in-memory print flag and icon first, so the toggle takes effect even if saving
        /// the setting fails.
        /// </summary>
        private void picIsPrint_Click(object sender, EventArgs e)
        {
            if (isprint)
            {
                isprint = false;
                picIsPrint.BackgroundImage = Resources.noprint1;
            }
            else
            {
                isprint = true;
                picIsPrint.BackgroundImage = Resources.print;
            }

            try
            {
                // Config.xml is reloaded before writing, so settings in the file other than
                // IsPrint are saved back unchanged. A missing file object or print section is
                // created empty.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                // 配置文件打印参数为空时初始化
                if (setupSet == null)
                    setupSet = new SetupSet();
                if (setupSet.setupPrintSet == null)
                    setupSet.setupPrintSet = new SetupPrintSet();
                setupSet.setupPrintSet.IsPrint = isprint;
                if (null != setupSet)
                {
                    Xml.SaveConfig(setupSet, "", "Config.xml");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        #endregion 图片是否打印

        #region 修改数量

        /// <summary>
        /// Reprices every row of the same item when a quantity-tier promotion applies. Only unit
        /// type "A" is repriced, and only rows whose item has zk_flag "1".
        /// </summary>
        private void ChangeQty(UserItemFood uItem)
        {
            bi_item itemInfo = uItem.itemInfo;
            EvenzkResult result = BizPrice.GetEvenzkPrice(itemInfo);
            // When no promotion result or tier list exists, or the row is sold by another unit
            // type, the rows keep their current amounts.
            if (result != null && result.EvevLevels != null && uItem.unit_type == "A") //商品不参加综合促销激活，也不计算分量价格
            {
                // The regular price for this customer (member type, points flag, member record) is
                // the ceiling that each unit's tier price is compared with.
                SalePriceRet prc = BizPrice.GetSalePrice(itemInfo, uItem.unit_type, vipType, isIntegral, 0, vipInfo, 0);

                List<UserItemFood> food = new List<UserItemFood>();

                foreach (Control control in pnlSaleDetail.Controls)
                {
                    if (control is UserItemFood)
                    {
                        if (((UserItemFood)control).itemInfo.item_id == uItem.itemInfo.item_id && ((UserItemFood)control).unit_type == "A" && ((UserItemFood)control).itemInfo.zk_flag == "1")
                        {
                            food.Add((UserItemFood)control);
                        }
                    }
                }

                if (food != null && food.Count > 0)
                {
                    int i = 0;
                    // Units are numbered across rows in display order. Rows of 2 and then 1 give
                    // unit positions 1–2 and 3, so tiers count the combined quantity.
                    food = food.OrderBy(p => p.Order).ToList();

                    //重新计算数量
                    foreach (UserItemFood foods in food)
                    {
                        decimal amt;
                        amt = 0;
                        decimal qty = Math.Abs(foods.item_qty);
                        // Rows under one unit in size are skipped, and they do not advance the
                        // unit counter.
                        if (qty >= 1)
                        {
                            // Each unit j gets its tier price. The lower of that price and the
                            // regular price is used, and choosing a tier price marks the price
                            // result with SaleType "70". For example, tier 8.00 against regular
                            // 10.00 adds 8.00 for that unit.
                            for (int j = i + 1; j <= qty + i; j++)
                            {
                                decimal price = itemInfo.sale_prc;
                                decimal itemprice = BizCommon.GetSpecLevelPrice(result.EvevLevels, itemInfo.sale_prc, j);
                                if (itemprice < prc.Price.Value)
                                {
                                    price = itemprice;
                                    prc.SaleType = "70";
                                }
                                else
                                {
                                    price = prc.Price.Value;
                                }
                                amt += price;
                            }
                            // On a return sale the amount is kept negative to match the refund
                            // rows.
                            if (sellWay == SellWay.RetSale)
                            {
                                foods.sale_amt = -Math.Abs(amt);
                            }
                            else
                            {
                                foods.sale_amt = amt;
                            }
                            // The row price is the average of its unit prices. For example, units
                            // at 10.00 and 8.00 give 18.00 / 2 = 9.00.
                            foods.sale_prc = amt / qty;
                            i += Utils.ToIntEx(qty);
                        }
                    }
                }
            }
        }

        #endregion 修改数量

        #region 礼品劵

        private void btnToken_Click(object sender, EventArgs e)
        {
            // The dialog is created before the "AY" permission check. The using block disposes it
            // whether or not it is shown.
            using (FrmGiftToken token = new FrmGiftToken())
            {
                bool Authorized = AuthOper.Authorized("AY");
                if (!Authorized)
                {
                    return;
                }
                token.ShowDialog();
            }
        }

        #endregion 礼品劵

        #region 界面关闭

        /// <summary>
        /// Closing is blocked in order: while an unsettled sale exists, then while parked orders
        /// exist, and then by the exit confirmation.
        /// </summary>
        private void FrmMainFood_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (isSale())//tmp_sale表是否发生了变化
                {
                    MessageBoxEx.Show(this, "请结算完之后再退出软件！", "", false);
                    e.Cancel = true;
                    return;
                }

                string closeSwitch = BizSystem.GetValue("posInFetchNoExit");
                // Parked orders block exit when posInFetchNoExit is empty or "1". Any other value
                // skips the count.
                if (String.IsNullOrEmpty(closeSwitch) || closeSwitch == "1")
                {
                    BizSale bizSale = new BizSale();
                    int count = bizSale.GetFetchCount();
                    if (count > 0)//有暂存
                    {
                        MessageBoxEx.Show("有挂单不能退出软件", "", false);
                        e.Cancel = true;
                        return;
                    }
                }

                if (isShowDialog)
                {
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel,
                                 MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                    {
                        //关闭窗口之前注销这个方法，免得点击都询问。
                        this.FormClosing -= FrmMainFood_FormClosing;

                        // Before exit, sale data is backed up, the user is signed out, the CMBC
                        // resource is released and Config.xml is checked.
                        bizSale.BakSaleData();
                        //人员退出
                        bizPosUser.UserLeave();
                        cmbc.BwCmbcFree();
                        //检查是否有异常的配置文件
                        Xml.CheckConfig("Config.xml");
                        Application.Exit();
                    }
                    else
                    {
                        // Declining the prompt cancels the close and keeps the form open.
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }

        #endregion 界面关闭

        #region UC

        /// <summary>
        /// Totals are recomputed only when the child form reports a change.
        /// </summary>
        private void frmChangeItem_Update(bool isUpdate)
        {
            if (isUpdate)
                StatisTotal();
        }

        #endregion UC

        /// <summary>
        /// 获取支付方式是会员储值支付的凭证
        /// </summary>
        /// <returns></returns>
        private List<string> GetPayVipInfo()
        {
            // Returns the card numbers of payments with pay_way "200". When pays is null or empty,
            // the list is empty, never null.
            List<string> list = new List<string>();
            if (pays != null && pays.Any())
            {
                list.AddRange(pays.Where(t => t.pay_way == "200").Select(t => t.card_no).ToList());
            }
            return list;
        }

        /// <summary>
        /// Returns true to block a manual quantity change. This happens only for a scanned weighed
        /// item (item_flag "01") when GetCZItemUpdateQty returns true, and a message is shown.
        /// </summary>
        private bool FrmShowMsg(UserItemFood uItem)
        {
            bool b = false;
            if (uItem.itemInfo.item_flag == "01" && uItem.scanWeight)
            {
                if (BizCommonHelper.Instance.GetCZItemUpdateQty())//是否允许修改数量
                {
                    MessageBoxEx.Show(this, "扫描的称重商品不允许手动修改数量！", "", false);
                    b = true;
                }
            }
            return b;
        }

        #region 威支付
        private void btnChangePay(string vip_no)
        {
            // 是否需通过威支付支付 
            string vipChangPayNeedUpZhifu = BizSystem.GetValue("posVipHasZCnotUp");
            // The fraction of the amount due is found from its text form. Text of 12.35 splits
            // into "12" and "35", giving tNum 0.35; a whole amount, with no fraction or a zero
            // fraction, gives 0.
            string[] arrItem = Utils.ToStringEx(dPaidTotal).Split(new char[] { '.' });
            decimal tNum = 0;
            if (arrItem.Length == 2 && Utils.ToIntEx(arrItem[1]) > 0)
                tNum = Utils.ToDecimal("0." + arrItem[1]);
            // The payment opens when posVipHasZCnotUp is "0". It also opens when the setting is
            // "1" and the change balance is at least the fraction but under 1. For example, a
            // balance of 0.50 passes for tNum 0.35 and fails for tNum 0.60.
            if (vipChangPayNeedUpZhifu == "0" || (vipChangPayNeedUpZhifu == "1" && (vipInfo.chg_amt < 1 && vipInfo.chg_amt >= tNum)))
            {
                payWay = "202";
                using (FrmChangePay frmchgPay = new FrmChangePay())
                {
                frmchgPay.orderAmt = dPaidTotal;
                frmchgPay.chgAmt = vipInfo.chg_amt;
                frmchgPay.tNum = tNum;
                if (frmchgPay.ShowDialog() == DialogResult.OK)
                {
                    // The change amount is added to otherAmt before validate runs, so validation
                    // sees it. Each way out that rejects the payment subtracts it again.
                    otherAmt += frmchgPay.chgAmt;
                    Result vipResult = validate();
                    if(!vipResult.bResult)
                    {
                        MessageBoxEx.Show(this, Utils.ToStringEx(vipResult.oResult), "", true);
                        Log.WriteLog(this.GetType(), "威支付失败：" + Utils.ToStringEx(vipResult.oResult));
                        otherAmt -= frmchgPay.chgAmt;
                        return;
                    }                    
                    if (!string.IsNullOrEmpty(Utils.ToStringEx(vipResult.oResult)))
                    {
                        // A non-empty message on a successful validation asks the cashier to
                        // confirm; answering No backs the amount out.
                        var isSuccess = MessageBoxEx.Show(this, Utils.ToStringEx(vipResult.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);                                                                    
                        if (isSuccess == DialogResult.No)
                        {
                            otherAmt -= frmchgPay.chgAmt;
                            return;
                        }
                    }
                    pays.Add(new pos_pay()
                    {
                        card_no = vip_no,
                        pay_amt = frmchgPay.chgAmt,
                        pay_type = "01",
                        pay_way = "202",
                        sheet_no = sheetNo,
                        sheet_sort = pays.Count + 1,
                        softid = SysPara.softid.ToString(),
                        oper_date = saleDate,
                        trade_no = vip_no
                    });
                    // Clearing isVipZC stops F12 from opening this payment again until other code
                    // sets the flag.
                    isVipZC = false;
                    // When the change amount covers the amount due, dPaidTotal and the pay box
                    // both take the change amount before totals are recomputed.
                    if (frmchgPay.chgAmt >= dPaidTotal)//威支付全额支付，把暂存金额都挪过来
                    {
                        txtPay.Text = (dPaidTotal = frmchgPay.chgAmt).ToString();
                        StatisTotal();
                    }
                    else
                    {
                        StatisTotal();
                    }
                }
                else
                {
                    isVipZC = false;
                }
                }
            }
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// Shows the paid, change and due summary for AutoCloseFrmTime seconds. A value of zero or
        /// less hides the panel instead.
        /// </summary>
        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            if (SysPara.Instance.setupOpSet.AutoCloseFrmTime <= 0)
            {
                panlPayDisplay.Visible = false;
            }
            else
            {
                panlPayDisplay.Visible = true;
                // A return sale shows refunded and to-refund amounts and leaves the change label
                // empty.
                if (sellWay != SellWay.RetSale)
                {
                    lblAccepted.Text = "付款：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2);
                    lblGiveChange.Text = "找零：" + Utils.ToStringAmtEx(payDisplay.GiveChange, 2);
                    lblReceivable.Text = "应收：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2);
                }
                else
                {
                    lblAccepted.Text = "已退：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2);
                    lblGiveChange.Text = string.Empty;
                    lblReceivable.Text = "应退：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2);
                }

                // The setting is in seconds. For example, 5 gives a 5000 ms interval.
                timerShow.Interval = SysPara.Instance.setupOpSet.AutoCloseFrmTime * 1000;
                // The handler is removed before it is added, so repeated calls keep exactly one
                // subscription and one hide per tick.
                timerShow.Tick -= t_Tick;
                timerShow.Tick += t_Tick;
                timerShow.Start();
            }
        }

        /// <summary>
        /// Hides the panel on the first tick and stops the timer. A tick with the panel already
        /// hidden does nothing.
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.Visible = false;
                timerShow.Stop();
            }
        }

        #endregion 公共方法

        private void lblNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }

        /// <summary>
        /// Toggles connectivity. When the label reads online, it switches to offline and returns
        /// true. Otherwise it tests the network within SysPara.LostNetTimeout and returns false if
        /// the network cannot be reached or an error occurs.
        /// </summary>
        public bool NetControl()
        {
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
                    bool IsSuccess = RunTimeout.RunTaskWithTimeout<bool>(TestBussNet, SysPara.LostNetTimeout);
                    if (IsSuccess)
                    {
                        BizSysOper bizSysOper = new BizSysOper();
                        UserInfo uInfo = new UserInfo();

                        // Without a session key, a login is attempted only when oldNet is not
                        // Offline. If oldNet is Offline, nothing changes, but true is still
                        // returned.
                        if (string.IsNullOrEmpty(SysPara.Key))
                        {
                                if (oldNet != NetState.Offline)
                                {
                                    uInfo.iSoftid = SysPara.softid;
                                    uInfo.sIsfast = "0";
                                    uInfo.sUserId = SysPara.operId;
                                    uInfo.sUserPwd = SysPara.Pwd;
                                    lblNet.Text = "正在登录...";
                                    SysPara.LostNet = false;
                                    LoginUserResult userResult = bizSysOper.LoginSvr(uInfo);

                                    // A successful login stores the session key and refreshes
                                    // data. On failure the state is marked online but not logged
                                    // in, and the connect handler runs.
                                    if (userResult.bResult)
                                    {
                                        SysPara.Net = true;
                                        SysPara.LostNet = false;
                                        SysPara.Key = userResult.sKey;
                                        lblNet.Text = "联网";
                                        UpdateData();
                                        oldNet = NetState.Online;
                                    }
                                    else
                                    {
                                        lblNet.Text = "联网,未登录";
                                        SysPara.Net = true;
                                        SysPara.LostNet = false;
                                        bntConNet_Click(null, null);
                                    }
                                }

                        }
                        else
                        {
                            // An existing session key is reused, so going online needs no new
                            // login.
                            SysPara.Net = true;
                            SysPara.LostNet = false;
                            lblNet.Text = "联网";
                            UpdateData();
                            oldNet = NetState.Online;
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
                    Log.WriteLog(typeof(FrmMainFood), ex);
                    return false;
                }
            }
        }

        private void FrmMainFood_KeyDown(object sender, KeyEventArgs e)
        {
            // ModifierKeys must equal Control exactly, so Ctrl+N toggles the network but
            // Ctrl+Shift+N does not.
            switch(ModifierKeys)
            {
                case Keys.Control:
                    switch(e.KeyCode)
                    {
                        case Keys.N:
                            NetControl();
                            break;
                    }
                    break;
            }
            if (e.KeyCode == Keys.F12)
            {
                if (vipInfo != null)//会员扫面的时候
                {
                    // F12 opens the change-balance payment only for a member with a positive
                    // change balance, outside a return sale, when pay way 202 is enabled and
                    // isVipZC is set.
                    if (vipInfo.chg_amt > 0 && sellWay != SellWay.RetSale && BizCommon.GetPosPayWayIsUse("202"))
                    {
                        if (isVipZC)//是否有抵扣了
                        {
                            btnChangePay(vipInfo.vip_no);
                        }
                    }
                }                
            }            
        }

        /// <summary>
        /// Disposes the designer components only when called with disposing true, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
