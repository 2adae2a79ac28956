using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// The members FrmMain2's own files call and no copy of its files holds: brought in from the
    /// weighing edition's FrmMain2 (055 FrmMain2.ItemSearch, FrmMain2.SaleDetail and FrmMain2.MoreMenu, the same sale grid: the line queries, the
    /// sale detail, member pricing and the title-bar handlers) and from this edition's FrmMain
    /// (064 FrmMain.SaleLines and FrmMain.VipInfo, the same generation's tap-to-pay total and wait box), with this
    /// edition's column and enum names. StatisTotal takes the three arguments this edition's
    /// callers pass.
    /// </summary>
    public partial class FrmMain2
    {
        #region 销售列表查询

        /// <summary>
        /// 判断商品是否已加入销售列表
        /// </summary>
        /// <returns>返回值：true已存在,false尚未存在</returns>
        private bool ExistsSaleList(bi_item item, string unit_type, ref int existsRow)
        {
            // Rows for items with id 0 and pack items are never merged. Each scan of them adds a
            // new row.
            if (item.item_id == 0 || item.itemcs_flag == "1")
            {
                return false;
            }
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi_item exitsDtlItem = (bi_item)dgvSaleDetail[ColumnName.bi_item, i].Value;
                if (exitsDtlItem == null || exitsDtlItem.itemcs_flag == "1") continue;
                // A row is reused only when item, unit and spec flag match and the row's item
                // flag is "00".
                if (exitsDtlItem.item_id == item.item_id
                    && exitsDtlItem.unit_type == unit_type
                    && exitsDtlItem.item_flag == "00"
                    && exitsDtlItem.haveSpec == item.haveSpec)
                {
                    existsRow = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断商品(同颜色尺码)是否已加入销售列表
        /// </summary>
        private bool ExistsSaleListFZ(bi_item item, string unit_type, ref int existsRow)
        {
            if (item.item_id == 0 || item.itemcs_flag == "1")
            {
                return false;
            }
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi_item exitsDtlItem = (bi_item)dgvSaleDetail[ColumnName.bi_item, i].Value;
                if (exitsDtlItem == null || exitsDtlItem.itemcs_flag == "1") continue;
                // As ExistsSaleList, and the colour and size must match too.
                if (exitsDtlItem.item_id == item.item_id
                    && exitsDtlItem.color_id == item.color_id
                    && exitsDtlItem.cm_id == item.cm_id
                    && exitsDtlItem.unit_type == unit_type
                    && exitsDtlItem.item_flag == "00"
                    && exitsDtlItem.haveSpec == item.haveSpec)
                {
                    existsRow = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断是否为数量限购商品
        /// </summary>
        /// <returns>当前商品已销售的数量</returns>
        private decimal ExistsSaleQty(bi_item item)
        {
            decimal itemSaleQty = 0;
            // The split child id is looked up only for items not flagged "04". Split items match
            // through each row's own split parent instead. (The weighing edition's copy also
            // matches ingredient lines by their class item, a lookup no part holds.)
            int auChildItemID = item.cs_flag != "04" ? bizItemInfo.GetAutoSplitInfo(item.item_id) : 0;//分拆
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi_item exitsDtlItem = (bi_item)dgvSaleDetail[ColumnName.bi_item, i].Value;
                if (exitsDtlItem == null) { continue; }
                // Quantities are taken as absolute values, so return rows count toward the limit
                // the same as sales.
                decimal item_qty = Math.Abs(Utils.ToDecimal(dgvSaleDetail[ColumnName.item_qty, i].Value));
                if (exitsDtlItem.itemcs_flag == "1") continue;

                bool pd = false;
                if (item.cs_flag == "04")//分拆商品
                {
                    int auditemid = bizItemInfo.GetAutoSplitInfo(exitsDtlItem.item_id);
                    pd = exitsDtlItem.item_id == item.item_id || auditemid == item.item_id;
                }
                else if (auChildItemID != 0)
                {
                    int auditemid = bizItemInfo.GetAutoSplitInfo(exitsDtlItem.item_id);
                    pd = exitsDtlItem.item_id == item.item_id || exitsDtlItem.item_id == auChildItemID || auditemid == auChildItemID;
                }
                else
                {
                    pd = exitsDtlItem.item_id == item.item_id;
                }
                if (pd)
                {
                    // Rows in units other than "A" are converted with the queried item's
                    // unit_factor. For example, 2 rows of 3 cases with factor 6 count as 36.
                    itemSaleQty += (exitsDtlItem.unit_type == "A" ? item_qty : item_qty * item.unit_factor);
                }
            }
            return itemSaleQty;
        }

        /// <summary>
        /// 当前商品(同颜色尺码)已销售的数量
        /// </summary>
        private decimal ExistsSaleQtyFZ(bi_item item)
        {
            decimal itemSaleQty = 0;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi_item exitsDtlItem = (bi_item)dgvSaleDetail[ColumnName.bi_item, i].Value;
                if (exitsDtlItem == null || exitsDtlItem.itemcs_flag == "1") { continue; }
                decimal item_qty = Math.Abs(Utils.ToDecimal(dgvSaleDetail[ColumnName.item_qty, i].Value));
                if (exitsDtlItem.item_id == item.item_id && exitsDtlItem.color_id == item.color_id && exitsDtlItem.cm_id == item.cm_id)
                {
                    itemSaleQty += (exitsDtlItem.unit_type == "A" ? item_qty : item_qty * item.unit_factor);
                }
            }
            return itemSaleQty;
        }

        /// <summary>
        /// 剔骨商品按照MS计算数量
        /// </summary>
        public decimal GetMSQty(bi_item item)
        {
            decimal itemSaleQty = 0;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi_item exitsDtlItem = (bi_item)dgvSaleDetail[ColumnName.bi_item, i].Value;
                if (exitsDtlItem == null) { continue; }
                decimal item_qty = Math.Abs(Utils.ToDecimal(dgvSaleDetail[ColumnName.item_qty, i].Value));
                if (exitsDtlItem.itemcs_flag == "1") continue;

                // Only unit "A" rows of the same item are summed, and their unit factor is not
                // applied.
                if (exitsDtlItem.item_id == item.item_id
                    && exitsDtlItem.unit_type == "A")
                {
                    itemSaleQty += item_qty;
                }
            }
            return itemSaleQty;
        }

        /// <summary>
        /// 判断商品是否为多种数量限购商品
        /// </summary>
        public decimal GetMoreQty(bi_item item)
        {
            decimal itemSaleQty = 0;
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                bi_item exitsDtlItem = (bi_item)dgvSaleDetail[ColumnName.bi_item, i].Value;
                if (exitsDtlItem == null) { continue; }
                decimal item_qty = Math.Abs(Utils.ToDecimal(dgvSaleDetail[ColumnName.item_qty, i].Value));

                // Rows whose attribute text contains "[金额修改]" are left out of the count.
                bool isModityAmt = Utils.ToStringEx(dgvSaleDetail["shopAttributeEx", i].Value).Contains("[金额修改]");

                if (exitsDtlItem.itemcs_flag == "1") continue;

                if (exitsDtlItem.item_id == item.item_id
                    && exitsDtlItem.unit_type == item.unit_type && !isModityAmt)
                {
                    itemSaleQty += item_qty;
                }
            }
            return itemSaleQty;
        }

        private string GetSell_way(decimal salePrice)
        {
            // Gives "B" for returns, "C" for a zero-price custom transfer, and "A" otherwise.
            string str = "A";
            switch (sellWay)
            {
                case SellWay.定制调货:
                    str = salePrice == 0 ? "C" : "A";
                    break;
                case SellWay.Return:
                    str = "B";
                    break;
            }
            return str;
        }

        /// <summary>
        /// 是否正在销售
        /// </summary>
        private bool isSale()
        {
            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {
                // A row counts as a sale line only if its flow id cell is filled in, because
                // the padding rows leave that cell blank.
                if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(row.Cells[ColumnName.flow_id].Value)))
                    return true;
            }
            return false;
        }

        #endregion

        #region 合计

        /// <summary>
        /// Setting a new total pushes it to the tap-to-pay terminal. Setting the same value does
        /// nothing. When a separate key-triggered tap-to-pay is configured, any nonzero total sends
        /// 0 instead.
        /// </summary>
        decimal tmpAmt
        {
            get { return _tmpAmt; }
            set
            {
                if (_tmpAmt != value)
                {
                    Log.Debug($"原：{_tmpAmt} 新：{value} 打折：{isClearNfc}");
                    _tmpAmt = value;
                    string IsPYPByKey = BizSystem.GetValue(SysIds.IsPYPByKey);
                    if ((IsPYPByKey == "0" || IsPYPByKey.ToStringEx(true) == "")
                        || _tmpAmt == decimal.Zero)
                        SetNfcAmt(value);
                    else //不等于0、电子秤使用独立碰一碰则清空
                        SetNfcAmt(decimal.Zero);
                }
            }
        }

        /// <summary>
        /// 发送金额到碰一碰设备
        /// </summary>
        /// <param name="aTotalAmt">碰一碰销售金额</param>
        private void SetNfcAmt(decimal aTotalAmt, bool isAsync = true)
        {
            List<string> listStr = new List<string>();
            listStr.Add("发送碰一碰设备的ConcurrentStack");
            try
            {
                // Mode 0 sends through the main-window tap-to-pay, and only when it is enabled
                // with "1". Mode 1 uses the separate tap-to-pay.
                if (SysPara.IsApplyAloneNFC == 0)//主窗口威支付碰一碰
                {
                    if (nfcPay.isEnabled == "" || nfcPay.isEnabled != "1") return;//开启碰一碰：1关闭0

                    listStr.Add("威支付的碰一碰");
                    Log.OperLog($"时间:{DateTime.Now},发碰一碰(主窗口)");
                    // While isClearNfc is set, 0 is sent and no sale detail is attached.
                    decimal dNfcAmt = isClearNfc ? decimal.Zero : aTotalAmt;//清理碰一碰
                    Log.Debug($"SetNfcAmt total:{aTotalAmt} nfcAmt:{dNfcAmt} 打折:{isClearNfc}");
                    try
                    {
                        if (isAsync)
                        {
                            // By default the send runs on a worker task, so the UI thread does not
                            // wait on the device. Exceptions inside that task are not caught by
                            // the surrounding catch.
                            Task.Factory.StartNew(() =>
                            {
                                var detail = dNfcAmt == 0 ? null : GetSaleDetail();
                                nfcPay.SetAmt(dNfcAmt, detail, sheetNo);
                            });
                        }
                        else
                        {
                            var detail = dNfcAmt == 0 ? null : GetSaleDetail();
                            nfcPay.SetAmt(dNfcAmt, detail, sheetNo);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        listStr.Add("发送碰一碰设备的ConcurrentStack失败：" + ex.Message);
                    }
                    Log.OperLog($"时间:{DateTime.Now},完成碰一碰(主窗口)");
                    listStr.Add("完成碰一碰ConcurrentStack发送");
                }
                else if (SysPara.IsApplyAloneNFC == 1)//支付宝碰一碰
                {
                    listStr.Add("支付宝碰一碰");
                    Log.OperLog($"时间:{DateTime.Now},发碰一碰");
                    decimal dNfcAmt = isClearNfc ? decimal.Zero : aTotalAmt;//清理碰一碰
                    NfcAmtItem nfcAmtItem = new NfcAmtItem();
                    nfcAmtItem.SheetNo = this.sheetNo;
                    // TotalAmt carries the full amount even when isClearNfc is set. Only the
                    // detail is left out for a zero amount.
                    nfcAmtItem.TotalAmt = aTotalAmt;
                    nfcAmtItem.SaleDetail = dNfcAmt == 0 ? null : GetSaleDetail();
                    NFCAlone?.BpaaSCashierTrigger(nfcAmtItem, "show");
                }
            }
            catch (Exception ex)
            {
                listStr.Add($"发送碰一碰设备的ConcurrentStack失败：{ex.Message}");
            }
            finally
            {
                if (listStr.Count > 0)
                {
                    Log.WritePayLog(string.Join(Environment.NewLine, listStr));
                }
            }
        }

        /// <summary>
        /// 碰一碰的操作类
        /// </summary>
        private NFCPay nfcPay
        {
            get
            {
                // Created on first use and bound to the barcode box's window handle, so it must be
                // first used after that handle exists.
                if (aNfcPay == null)
                {
                    aNfcPay = new NFCPay(txtBarcode.Handle);
                }
                return aNfcPay;
            }
        }

        /// <summary>
        /// 统计总金额: recounts quantity, pieces, amount and discount from the grid lines, shows
        /// them and sends the amount to the customer display. isSelectedNext moves the selection
        /// to the newest line; isFetchSale is set while the lines of a fetched (held) sale are
        /// added, each line recounting the totals; with sendNFC false (the fetched lines before
        /// the last) tmpAmt keeps its old value, so the tap-to-pay amount goes out once, with
        /// the last line.
        /// </summary>
        private void StatisTotal(bool isSelectedNext = true, bool isFetchSale = false, bool sendNFC = true)
        {
            decimal totalAmt = 0;//总金额
            decimal qty = 0;//总数量
            decimal totaldisAmt = 0;//被折扣的金额
            decimal maxAmt = 0;//最大行转移总额
            decimal jsQty = 0;//件数
            bool IsWeighing = false;
            // Only the first flowId - 1 rows hold lines; the rows after them are padding.
            for (int i = 0; i < flowId - 1 && i < dgvSaleDetail.Rows.Count; i++)
            {
                decimal itemQty = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells[ColumnName.item_qty].Value);
                qty += itemQty;
                decimal itemAmt = Utils.ToDecimal(Utils.ToStringAmtEx(dgvSaleDetail.Rows[i].Cells[ColumnName.sale_amt].Value, 2));
                decimal inPrice = Utils.ToDecimal(dgvSaleDetail.Rows[i].Cells[ColumnName.org_price].Value);
                string specType = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells[ColumnName.SpecType].Value);
                string specSheet = Utils.ToStringEx(dgvSaleDetail.Rows[i].Cells[ColumnName.SpecSheet].Value);
                // For spec type "40" rows with a sheet number, the original price is already the
                // line total, so it is not multiplied by the quantity. On return sheets it is made
                // negative.
                if (specType == "40" && !string.IsNullOrWhiteSpace(specSheet))
                {
                    if (sellWay == SellWay.Return)
                        inPrice = -Math.Abs(inPrice);
                    totaldisAmt += inPrice;
                }
                else
                    totaldisAmt += inPrice * itemQty;
                totalAmt += itemAmt;
                //统计件数
                bi_item item = (bi_item)dgvSaleDetail.Rows[i].Cells[ColumnName.bi_item].Value;
                if (item != null)
                {
                    // Item flag "01" rows that are not a pack count as one piece each, whatever their quantity.
                    if (item.item_flag == "01" && item.itemcs_flag != "1")
                        jsQty += 1;
                    else
                        jsQty += Math.Abs(itemQty);
                    if (item.item_flag == "01")
                        IsWeighing = true;
                }
                // maxAmt ends up as the amount of the last row with a positive amount, and that
                // value goes to the display when the full total is not sent.
                if (itemAmt > 0)
                    maxAmt = itemAmt;
            }
            if (isSelectedNext && flowId > 1)
            {
                if (ScanItemAddRow == -1)
                {
                    // When no scanned row is pending, the selection moves to the newest line.
                    dgvSaleDetail.Rows[flowId - 2].Selected = true;
                    dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[flowId - 2].Cells[0];
                }
                else
                {
                    // A pending scanned row is opened for editing once, then the marker is reset.
                    dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[ScanItemAddRow].Cells[0];
                    dgvSaleDetail.BeginEdit(true);
                    ScanItemAddRow = -1;
                }
            }
            dgvSaleDetail.Update();

            // On return sheets the total is always shown and pushed as a negative amount.
            if (sellWay == SellWay.Return)
                totalAmt = -Math.Abs(totalAmt);

            display_info disInfo = new display_info();
            disInfo.disCmd = DisCmd.Total;
            disInfo.disText = new string[] { (BizSystem.IsSendTotalAmt() ? totalAmt : maxAmt).ToString("0.00") };
            Display.SendDis(disInfo);

            lblTotalJS.Text = "件数：" + jsQty.ToString("0.00");
            lblQty.Text = IsWeighing ? qty.ToString("0.000") : qty.ToString("0.00");
            uTotalAmt.sale_amt = totalAmt.ToString("0.00").ToStringAmtN(SysPara.Instance.setupOpSet.IsAmtAddComma);
            // The tap-to-pay terminal and the change handler are triggered only when the amount or
            // quantity actually changed.
            if (tmpAmt != totalAmt || tmpQty != qty)
            {
                lblTotal_TextChanged(null, null);
                if (sendNFC)
                {
                    tmpAmt = totalAmt;
                }
                tmpQty = qty;
            }
            // The discount is the original value minus the charged total. For example, price 10
            // times 3 sold for 27 gives 3.00.
            lblDiscount.Text = (totaldisAmt - totalAmt).ToString("0.00");
        }

        #endregion

        #region 销售明细

        /// <summary>
        /// 获取销售明细
        /// </summary>
        /// <returns></returns>
        private List<pos_detail> GetSaleDetail()
        {
            // Holds the pack size written for small-unit lines (unit type "A"), so those lines
            // always record a pack of 1.
            int n = 1;
            List<pos_detail> saleDetails = new List<pos_detail>();
            decimal amt;
            amt = 0;
            // These three system settings are read once, before the loop, so every line in one
            // call uses the same guide and points rules.
            string IsItemToShopGuide = BizSystem.GetValue(SysIds.PosMustInputToItem);
            string IsItemNoShopGuide = BizSystem.GetValue(SysIds.PosMustInputItemNo);
            string isItemIntegral = BizSystem.GetValue(SysIds.ItemIntegral);

            //需要记录部分积分明细
            List<pos_log> logs = new List<pos_log>();
            // The grid is padded with blank rows. Any row whose item cell is empty is skipped, so
            // only real sale lines produce details.
            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {
                bool isItemIntegralFlag = true;
                bi_item item = (bi_item)row.Cells[ColumnName.bi_item].Value;
                if (item == null)
                    continue;

                pos_detail sd = new pos_detail();
                // For a return, quantity and amount are made negative whatever sign was entered.
                // The grid cell is rewritten as well, so the org_amt lines below, which read the
                // grid quantity, also come out negative.
                if (sellWay == SellWay.Return)
                {
                    sd.sub_qty = -Math.Abs(Utils.ToDecimal(row.Cells[ColumnName.item_qty].Value));
                    row.Cells[ColumnName.item_qty].Value = -Math.Abs(Utils.ToDecimal(row.Cells[ColumnName.item_qty].Value));
                    sd.real_amt = -Math.Abs(Utils.ToDecimal(row.Cells[ColumnName.sale_amt].Value));
                }
                else
                {
                    sd.sub_qty = Utils.ToDecimal(row.Cells[ColumnName.item_qty].Value);
                    sd.real_amt = Utils.ToDecimal(row.Cells[ColumnName.sale_amt].Value);
                }

                // A barcode stored on the item wins over the barcode cell; for big units the big
                // barcode replaces it below.
                if (string.IsNullOrEmpty(item.scan_barcode))
                {
                    sd.input_bar = Utils.ToStringEx(row.Cells[ColumnName.barcode].Value);
                }
                else
                {
                    sd.input_bar = Utils.ToStringEx(item.scan_barcode);
                }

                sd.item_id = item.item_id;
                sd.item_name = item.item_name;
                sd.item_subno = item.item_subno;
                sd.item_flag = item.item_flag;
                sd.cls_no = item.cls_no;
                sd.brand_no = item.brand_no;
                sd.item_barcode = Utils.ToStringEx(row.Cells[ColumnName.codeNew].Value);
                //特价处理
                if (item.unit_type == "A" || string.IsNullOrEmpty(item.unit_type))
                {
                    // For small units, or when no unit type is set, the reference price is the
                    // plain sale price.
                    amt = item.sale_prc;
                }
                else
                {
                    // A big unit with no own price is priced from the small unit. For example,
                    // sale_prc 2.50 with unit_factor 12 and big_saleprc 0 gives 30.00.
                    amt = item.big_saleprc <= 0 ? item.sale_prc * item.unit_factor : item.big_saleprc;
                    sd.input_bar = item.big_barcode;
                }
                sd.ml_amt = 0.0m;

                sd.vip_prc = item.vip_prc;
                // Lines with item flag "03" take their original price from the grid's
                // original-price cell instead of the item's price.
                if (item.item_flag == "03")
                {
                    sd.org_prc = Utils.ToDecimal(row.Cells[ColumnName.org_price].Value);
                    sd.org_amt = Utils.ToDecimal(row.Cells[ColumnName.item_qty].Value) * sd.org_prc;
                }
                else
                {
                    sd.org_prc = amt;
                    // Original amount is quantity times reference price. For example, quantity 3
                    // at 30.00 gives 90.00; on a return the quantity is already negative, so this
                    // gives -90.00.
                    sd.org_amt = Utils.ToDecimal(row.Cells[ColumnName.item_qty].Value) * amt;
                }
                // 判断是否修改价格
                sd.real_prc = Utils.ToDecimal(row.Cells[ColumnName.sale_price].Value);
                //如果不是强制录入导购方式，正常录入导购，如果只强制录入导购号或导购名 则该导购方式按正常录入
                if (IsItemToShopGuide == "1" || IsItemNoShopGuide == "1")
                {
                    sd.sale_man = Utils.ToStringEx(row.Cells[ColumnName.sale_man].Value);

                }
                else
                {
                    sd.sale_man = saleMan;
                }
                // The sale way is worked out from the unit price in the grid. See GetSell_way for
                // the letters.
                sd.sell_way = GetSell_way(Utils.ToDecimal(row.Cells[ColumnName.sale_price].Value));
                // Lines of a reservation sale are filed under the reservation sheet number, and
                // every other sale under the current sheet number.
                sd.sheet_no = sellWay == SellWay.SaleOrder ? ydSheetNo : sheetNo;
                sd.sheet_sort = Utils.ToIntEx(row.Cells[ColumnName.flow_id].Value);
                sd.softid = Utils.ToStringEx(SysPara.softid);
                sd.spec_type = Utils.ToStringEx(row.Cells[ColumnName.SpecType].Value);
                sd.spec_sheet = Utils.ToStringEx(row.Cells[ColumnName.SpecSheet].Value);
                sd.power_id = AuthOperId;
                // Only unit types "A" and "B" set the unit number and pack size. Any other type
                // leaves them at the new object's defaults.
                if (item.unit_type == "A")
                {
                    sd.unit_no = item.unit_no;
                    sd.unit_pack = n;
                }
                else if (item.unit_type == "B")
                {
                    sd.unit_no = item.maxunit_no;
                    sd.unit_pack = item.unit_factor;
                }

                sd.unit_type = item.unit_type;

                string spec_type = Utils.ToStringEx(row.Cells[ColumnName.SpecType].Value);
                // Setting "0" or a blank special type never blocks points. Setting "1" blocks the
                // widest list of special types. Setting "2" blocks that list without "30" and
                // "31". Setting "3" blocks only "30" and "31".
                if (!string.IsNullOrWhiteSpace(spec_type) && isItemIntegral != "0")
                {
                    if (isItemIntegral == "1")
                    {
                        if (spec_type == "00" || spec_type == "30" || spec_type == "31" || spec_type == "10" || spec_type == "40" || spec_type == "50" || spec_type == "01" || spec_type == "11")
                        {
                            isItemIntegralFlag = false;
                        }
                    }
                    else if (isItemIntegral == "2")
                    {
                        if (spec_type == "00" || spec_type == "10" || spec_type == "40" || spec_type == "50" || spec_type == "01" || spec_type == "11")
                        {
                            isItemIntegralFlag = false;
                        }
                    }
                    else if (isItemIntegral == "3")
                    {
                        if (spec_type == "30" || spec_type == "31")
                        {
                            isItemIntegralFlag = false;
                        }
                    }
                }

                //会员积分率

                decimal integralT = 0;
                // Points are only counted for a member whose points switch is "1". Every other
                // line gets 0 points.
                if (vipInfo != null && vipInfo.is_integral == "1")
                {
                    // An item points rate of -1 hands the calculation to
                    // BizVipInfo.GetVipIntegral, and a result of -1 from it is recorded as 0
                    // points.
                    if (item.integral_rate == -1 && item.is_integral == "1" && isItemIntegralFlag)
                    {
                        integralT = BizVipInfo.GetVipIntegral(item, vipInfo, Utils.ToDecimal(row.Cells[ColumnName.sale_amt].Value));
                        if (integralT == -1)
                        {
                            integralT = 0;
                        }
                        string str = $"商品ID：{item.item_id}，名称：{item.item_name}，货号：{item.item_subno}，积分：{integralT}";
                        logs.Add(new pos_log()
                        {
                            oper_type = Utils.ToStringEx(((int)LogType.UnKnow)),
                            item_id = item.item_id,
                            sheet_no = sheetNo,
                            oper_txt = str,
                        });

                    }
                    else if (item.integral_rate != 0 && item.integral_rate > 0 && item.is_integral == "1" && isItemIntegralFlag)
                    {
                        decimal integralRate = item.integral_rate;

                        //记录积分率为小数
                        if (integralRate > 0 && integralRate < 1)
                        {
                            bi_item itme = bizItemInfo.GetItemInfo($"{item.item_id}");
                            if (itme != null)
                                integralRate = itme.integral_rate;
                            Log.WriteLog(typeof(FrmMain2), "积分率为小数," + integralRate);
                        }

                        decimal saleAmt2 = Utils.ToDecimal(row.Cells[ColumnName.sale_amt].Value);//订单实际的销售金额
                        // Points are the sale amount divided by the rate, rounded to 2 places. For
                        // example, an amount of 25.00 at rate 2 gives 12.50 points.
                        decimal integralVip = Utils.ToDecimalRound(saleAmt2 / integralRate, 2).Value;//会员获得的积分
                        integralT = Math.Abs(integralVip);
                        integralT = Math.Abs(item.integral_rate <= 0 ? 0 : integralT);

                        string str = $"商品ID：{item.item_id}，名称：{item.item_name}，货号：{item.item_subno}，积分：{integralT}";
                        logs.Add(new pos_log()
                        {
                            oper_type = Utils.ToStringEx(((int)LogType.UnKnow)),
                            oper_txt = str,
                        });
                    }
                }
                // Points carry the sign of the sale: negative on a return, positive otherwise.
                sd.vip_integral = sellWay == SellWay.Return ? -Math.Abs(integralT) : Math.Abs(integralT);
                // Resets the retry counter that GetVipIntegral checks, so each line starts again
                // from zero.
                calcIntegralNum = 0;
                sd.sale_memo = Utils.ToStringEx(row.Cells[ColumnName.memo].Value);
                // A non-empty item memo replaces the row memo set just above. Otherwise the
                // sheet-level remark is used.
                sd.sale_memo = string.IsNullOrEmpty(Utils.ToStringEx(row.Cells[ColumnName.item_memo].Value)) ? strReMark : Utils.ToStringEx(row.Cells[ColumnName.item_memo].Value);
                sd.isDPRemard = true;
                sd.is_print = item.print_flag;
                sd.oper_date = DateTimeEx.GetNowLongDate;
                sd.item_flag = item.item_flag;
                sd.is_itemcs = item.itemcs_flag;
                sd.brand_name = DalBrand.GetBrandName(SysPara.softid, item.brand_no);
                sd.sup_no = DalBrand.GetSupName(SysPara.softid, item.sup_no);
                sd.pack_no = item.master_id;
                sd.item_size = item.item_size;

                //推送称重打印
                if (item.itemcs_flag == "1")
                {
                    sd.is_itemcs = "2";
                    sd.pack_no = item.master_id; //取父商品ID,防止删除子商品进行匹配
                    sd.org_amt = amt;
                }

                sd.round_amt = Utils.ToDecimal(row.Cells[ColumnName.round_amt].Value);

                //记录价格修改的情况  如果是金额修改，把改价标记加在商品的备注中
                if (row.Cells["shopAttributeEx"].Value != null && Utils.ToStringEx(row.Cells["shopAttributeEx"].Value).Contains("[金额修改]"))
                {
                    sd.sale_memo += "金额修改";
                }
                sd.oper_handle = "";
                // Lines with scan source 1 get a sealed "scanWeight" entry in oper_handle. All
                // other lines keep an empty string there.
                if (item.scan_source == 1)
                {
                    sd.oper_handle = JsonHelp.ToString(BizCommonHelper.Instance.SealObject("scanWeight", Utils.ToStringEx(item.scan_source)));
                }
                saleDetails.Add(sd);
            }

            // The points log entries are written in one call after the loop, and only when at
            // least one line earned member points.
            if (logs.Count > 0)
            {
                BizLog.AddLogs(logs);
            }
            return saleDetails;
        }

        #endregion

        #region 界面与会员

        /// <summary>
        /// 计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrNow_Tick(object sender, EventArgs e)
        {
            lblCount.Text = Utils.ToStringEx(SysPara.PayCodeCount);
            lblTime.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Focus is pulled back to the barcode box on every tick, so scanner input lands there.
            if (!txtBarcode.Focused)
            {
                txtBarcode.Focus();
            }
            else
            {
                isListen = !isChiness;
            }
            // StartListener sets isListen from the window state, so the value set just above does
            // not last past this call.
            StartListener();
            if (!panlPayDisplay.Visible && timerShow.Enabled)
            {
                timerShow.Stop();
                timerShow.Enabled = false;
            }
        }

        private void StartListener()
        {
            try
            {
                // Listening is on only while the window is maximized.
                isListen = WindowState == FormWindowState.Maximized;
                if (!isListen)
                {
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #region 自定义标题栏

        private void pnlTitle2_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button)
                return;
            isLeft = true;//鼠标左键按下
            Point point = PointToScreen(e.Location);
            // Stores where the cursor sits relative to the form's top-left corner, so the drag
            // keeps that grip point.
            offset = new Point(point.X - Left, point.Y - Top);
        }

        private void pnlTitle2_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button)
                return;
            if (isLeft)
            {
                Point point = Control.MousePosition;
                int x = point.X - offset.X;
                int y = point.Y - offset.Y;

                // Clamps the form so its left and top edges never move above or left of 0.
                x = x < 0 ? 0 : x;
                y = y < 0 ? 0 : y;
                Location = new Point(x, y);
            }
        }

        private void pnlTitle2_MouseUp(object sender, MouseEventArgs e)
        {
            isLeft = false;//鼠标左键弹起
        }

        private void picChangeWin_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    //最大化窗体
                    this.WindowState = FormWindowState.Maximized;
                    this.picChangeWin.BackgroundImage = ResourcesEx.Properties.Resources.还原;
                    this.picChangeWin.Update();
                    //打开钩子+窗体大小改变时同样处理
                    isListen = true;
                }
                else
                {
                    //窗体最大化时还原大小
                    this.WindowState = FormWindowState.Normal;
                    this.picChangeWin.BackgroundImage = ResourcesEx.Properties.Resources.最大化;
                    this.picChangeWin.Update();
                    // In the normal state the form fills the screen width but is only as tall as
                    // the title bar.
                    this.Size = new Size(Screen.GetBounds(this).Width, pnlTitle.Height);

                    isListen = false;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion

        private void FrmMain2_Resize(object sender, EventArgs e)
        {
            try
            {
                // The three summary panels each take a quarter of the form width. For example, a
                // 1280-pixel form gives each panel 320 pixels.
                this.pnlQnty.Width = this.pnllastOrder.Width = this.pnlAmt.Width = this.Width / 4;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void pnlClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVip_Click(object sender, EventArgs e)
        {
            // Member operations need the "A6" authorization. Reservation and exchange sheets that
            // already have a member are refused.
            bool isAuth = AuthOper.Authorized("A6");
            if (!isAuth)
            {
                return;
            }
            if (sellWay == SellWay.SaleOrder && vipInfo != null)
            {
                MessageBoxEx.Show("预订单已存在会员预付,不允许进行会员操作!");
                return;
            }

            if (sellWay == SellWay.换购 && vipInfo != null)
            {
                MessageBoxEx.Show("换购单已存在会员,不允许进行会员操作!");
                return;
            }

            using (FrmVipInfo frm = new FrmVipInfo(vipInfo))
            {
                // Listening is turned off while the dialog is open. On OK, the dialog either
                // cancels the member or applies the member it returns.
                isListen = false;
                isCancelVip = false;
                frm.StartPosition = FormStartPosition.CenterScreen;
                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    isCancelVip = frm.isCancelVip;
                    if (isCancelVip) CancelVipInfo();
                    else frm_GetVipNo(frm.objVipInfo);

                }
            }
        }

        /// <summary>
        /// 联网时，重新计算 分销折扣 和 会员价格
        /// </summary>
        void NewSetPricePrc()
        {
            try
            {
                //遍历销售单，保存到临时表
                GetUserItemInfoToSave();
                if (dgvSaleDetail == null || !(dgvSaleDetail.Rows.Count > 0))
                {
                    return;
                }

                System.Collections.Generic.List<vip_copyItem> vipCopyItems = new System.Collections.Generic.List<vip_copyItem>();
                //记录商品当前数量的信息
                foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                {
                    bi_item item = (bi_item)row.Cells[ColumnName.bi_item].Value;
                    if (item == null)
                        continue;

                    vip_copyItem copyItem = new vip_copyItem();
                    copyItem.item = item;
                    copyItem.addNum = Utils.ToDecimal(row.Cells[ColumnName.item_qty].Value);
                    copyItem.barcode = Utils.ToStringEx(row.Cells[ColumnName.barcode].Value);
                    copyItem.saleAmt = Utils.ToDecimal(row.Cells[ColumnName.sale_amt].Value);
                    copyItem.flowId = Utils.ToIntEx(row.Cells[ColumnName.flow_id].Value);
                    copyItem.memo = Utils.ToStringEx(row.Cells[ColumnName.memo].Value);
                    decimal code_price;
                    code_price = 0;
                    if (row.Cells["EditPrice"].Value != null)
                        code_price = Utils.ToDecimal(row.Cells["EditPrice"].Value);
                    copyItem.EditPrice = code_price;
                    copyItem.saleMan = Utils.ToStringEx(row.Cells[ColumnName.sale_man].Value);
                    copyItem.saleManName = Utils.ToStringEx(row.Cells["sale_manname"].Value);
                    vipCopyItems.Add(copyItem);
                }

                //清除明细
                flowId = 1;

                dgvSaleDetail.Rows.Clear();
                if (WindowState == FormWindowState.Maximized)
                {
                    count = dgvSaleDetail.Height / dgvSaleDetail.Rows[0].Height;
                    dgvSaleDetail.Rows.Add(count);
                }
                else
                {
                    dgvSaleDetail.Rows.Add(count);
                    dgvSaleDetail.CurrentCell = dgvSaleDetail.Rows[0].Cells[0];
                }
                // Fifty extra blank rows are added after the padding rows, and real lines are
                // written over them as they are added.
                dgvSaleDetail.Rows.Add(50);
                dgvSaleDetail.Update();

                //重新计算  sie.Addnum传0
                foreach (vip_copyItem objItem in vipCopyItems)
                {
                    bi_item copyItem = CopyEntity(objItem.item);
                    // Lines with a zero amount are copied back from the saved data matched on flow
                    // id. All other lines are priced again through AddSpecDataGridRow.
                    if (objItem.saleAmt == 0)  //称重 商品重新计算金额   修正金额=0时，不也不会重新计算金额
                    {
                        UserItem usrItem = tmpUserItem.Find(t => t.Order == objItem.flowId);
                        CopyDgvData(flowId - 1, null, copyItem, usrItem); //称重信息 备注信息 取特殊信息栏
                        flowId++;
                    }
                    else
                    {
                        copyItem.haveSpec = false;
                        AddSpecDataGridRow(copyItem, copyItem.unit_type, isIntegral, false, objItem.barcode, objItem.addNum, 0, false, true, objItem.EditPrice, objItem.memo, objItem.saleMan, objItem.saleManName);
                    }
                }
                StatisTotal(false);
                //关闭等待框
                CloseWait(frmwait);

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 按照客户等级改价
        /// </summary>
        void SetPricePrc()
        {
            string isMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
            //会员价传入“否”，再重置销售价
            bi_item item = null;
            decimal? code_price = 0;
            foreach (DataGridViewRow row in dgvSaleDetail.Rows)
            {
                item = (bi_item)row.Cells[ColumnName.bi_item].Value;
                if (item == null)
                    continue;
                // Lines with a zero amount are left untouched by member repricing.
                if (Utils.ToDecimal(row.Cells[ColumnName.sale_amt].Value) == 0)
                {
                    //说明 会员价显示1分钱 处理
                    continue;
                }
                item.is_integral = item.integral_rate != 0 ? "1" : "0";
                decimal oldSaleprc = item.sale_prc;
                // For flag "03" items, the grid's original price is used as the sale price during
                // pricing, and it is put back after the pricing is done.
                if (item.item_flag == "03")
                {
                    item.sale_prc = Utils.ToDecimal(row.Cells[ColumnName.org_price].Value);
                    oldSaleprc = Utils.ToDecimal(row.Cells[ColumnName.org_price].Value);
                }

                code_price = 0;
                if (row.Cells["EditPrice"].Value != null)
                    code_price = Utils.ToDecimal(row.Cells["EditPrice"].Value);

                SalePriceRet salePrice = BizPrice.GetSalePrice(item, item.unit_type, vipType, isIntegral, 0, vipInfo, code_price);
                decimal qty = Utils.ToDecimal(row.Cells[ColumnName.item_qty].Value);

                #region 0元商品
                //0.9765625 + 0.9765625 + 0.9765625 + 0.9765625 = 3.90625
                decimal qty_amt = 0;
                // Weighed parent items use the price as the line total. Other items multiply the
                // price by the quantity.
                if (item.itemcs_flag == "1")
                    qty_amt = salePrice.Price.Value;
                else
                    qty_amt = salePrice.Price.Value * qty; //0.0039062501
                //End
                #endregion

                if (isMoneyRudPriceAmt == "2")
                {
                    decimal newPosCount = BizPrice.GetPosdecimal(qty_amt);
                    if (newPosCount != qty_amt)//计算出来的小计 修改 表格金额
                    {
                        row.Cells[ColumnName.round_amt].Value = qty_amt - newPosCount;
                    }
                    qty_amt = newPosCount;
                }

                //称重不允许改价
                if (item.zk_flag != "0" && !(item.itemcs_flag == "1" && salePrice.SaleType != "40"))//母商品不计算在内
                {
                    //判断会员价格是否小于原价格
                    if (salePrice.Price.Value < Utils.ToDecimal(row.Cells[ColumnName.sale_price].Value) || isCancelVip)
                    {
                        decimal itemInPrice = 0;
                        /*根据联网、单机判断当前商品中的进价*/
                        int itemId = item.item_id;

                        ItemPrice itemPrice = BizPrice.GetInPrice(itemId);
                        if (item.unit_type == "A")
                        {
                            itemInPrice = BizCommon.GetInPriceOfBranch("A", item.item_id, itemPrice.in_prc);
                        }
                        else if (item.unit_type == "B")
                        {
                            itemInPrice = BizCommon.GetInPriceOfBranch("B", item.item_id, itemPrice.big_inprc);
                        }
                        //会员价格小进价，则不作处理
                        if (salePrice.Price.Value < itemInPrice && item.item_flag == "00")
                        {
                            //系统参数设置低于进价销售
                            string isSalelessInPrice = BizSystem.GetValue(SysIds.lessinPrice);
                            if (string.IsNullOrEmpty(isSalelessInPrice) || isSalelessInPrice == "0")
                            {
                                MessageBoxEx.Show("商品【" + item.item_name + "】不能低于进价");
                                continue;
                            }
                            else if (isSalelessInPrice == "1")
                            {
                                // 允许低于进价，则继续计算
                            }
                            else if (isSalelessInPrice == "2")
                            {
                                DialogResult result = MessageBoxEx.Show(this, "商品【" + item.item_name + "】低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == DialogResult.No)
                                {
                                    continue;
                                }
                            }
                        }

                        //会员价格不低于最低价
                        if (IsLowestSalePrice(item, item.unit_type, salePrice.Price.Value))
                        {
                            continue;
                        }
                        //更换销售单价和小计和促销类型
                        row.Cells[ColumnName.sale_price].Value = salePrice.Price.Value.ToString("0.00");
                        row.Cells[ColumnName.sale_amt].Value = BizCommon.FormatPrice(qty_amt);
                        row.Cells[ColumnName.SpecType].Value = salePrice.SaleType;
                    }
                }

                //判断是否更换过积分
                if (row.Cells[ColumnName.SpecType].Value != null && Utils.ToStringEx(row.Cells[ColumnName.SpecType].Value) == salePrice.SaleType)
                {
                    item.is_integral = salePrice.Is_integral ? "1" : "0";
                }

                item.sale_prc = oldSaleprc;
                // A line with a non-zero total loses its gift marker in both the memo and the
                // name.
                if (qty_amt != 0)
                {
                    //清除赠送标记(包括将商品信息/备注信息中的赠送标记)
                    if (Utils.ToStringEx(row.Cells[ColumnName.memo].Value).Contains("[赠送]"))
                        row.Cells[ColumnName.memo].Value = item.sale_memo.Replace("[赠送]", "");

                    if (Utils.ToStringEx(row.Cells[ColumnName.item_name].Value).Contains("[赠送]"))
                        row.Cells[ColumnName.item_name].Value = item.item_name;
                }
                row.Cells[ColumnName.bi_item].Value = item;

            }

            // ChangeQty runs only once, using the last item read in the loop.
            if (item != null)
            {
                ChangeQty(item);
            }

            //关闭等待框
            CloseWait(frmwait);
            StatisTotal(false);
        }

        /// <summary>
        /// 低于最低售价判定
        /// </summary>
        /// <param name="item">bi_item实例</param>
        /// <param name="unitType">单位类型</param>
        /// <param name="salePrice">调整价格</param>
        /// <returns>是否低于最低价格</returns>
        private bool IsLowestSalePrice(bi_item item, string unitType, decimal salePrice)
        {
            // Starting at 0 means an unknown unit type never blocks a price change.
            decimal dLowestSalePrice = 0;
            // Unit type "A" uses the item's lowest sale price as stored; "B" scales it by
            // unit_factor, so a floor of 2.50 with a factor of 12 becomes 30.00. Any other unit
            // type leaves the floor at 0, which disables the check.
            if (unitType == "A")
                dLowestSalePrice = item.lowsale_prc;
            else if (unitType == "B")
                dLowestSalePrice = item.lowsale_prc * item.unit_factor;
            // All three conditions must hold to block the price. A floor of 0 or below means no
            // minimum is set, and items with item_flag "03" are exempt even when a floor exists.
            if (salePrice < dLowestSalePrice && dLowestSalePrice > 0 && item.item_flag != "03")//控电食品忽略最低售价
            {
                // The message is shown here, so callers only need the return value; true means the
                // caller must reject the new price.
                MessageBoxEx.Show("商品【" + item.item_name + "】不能低于最低售价！", "", false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The dialog's result names which function to open. Nothing opens when the dialog is
        /// closed any other way.
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            try
            {
                isClearNfc = false;
                using (FrmMoreNew2 objMore = new FrmMoreNew2())
                {
                    // Listening is paused while the menu is open.
                    isListen = false;
                    objMore.TopMost = true;
                    objMore.StartPosition = FormStartPosition.CenterScreen;
                    // The menu gets a callback so it can switch the network state from inside the
                    // dialog.
                    objMore.ManualNetstate += new FrmMoreNew2.ManualNetState(Manualnet);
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

        private bool Manualnet()
        {
            return NetControl();
        }

        private void frm_GetVipNo(vip_infoResult objVip)
        {
            try
            {
                SetVipInfo(objVip);
                // The member state is set or cleared first. Prices are recalculated only when a
                // member was applied.
                if (objVip == null) { return; }
                frmwait = new FrmWait("正在统计价格,请销后。。。");
                // The price work is queued to the grid's UI thread from a task. This lets the wait
                // dialog below open modally first, and that dialog is expected to close once
                // pricing finishes.
                Task tk = new Task(delegate
                {
                    dgvSaleDetail.Invoke(new ThreadStart(delegate
                    {
                        // The limited-price calculation is used whenever any limited price exists.
                        if (BizPrice.GetIsExistLimitPrc())
                            NewSetPricePrc();
                        else
                            SetPricePrc();
                    }));
                });
                tk.Start();
                frmwait.ShowDialog();
                // The log entry is written after the wait dialog closes, so it follows the price
                // recalculation.
                BizLog.AddLog(new pos_log()
                {
                    oper_type = ((int)LogType.BeforeVipConsumption).ToStringEx(),
                    sheet_no = sheetNo,
                    oper_txt = string.Format("会员号：{0},消费前金额：{1}",objVip.vip_no,objVip.spare_amt)
                });
            }
            catch (Exception ep)
            {
                Log.Error(ep);
            }
        }

        private void frm_SetVipNo(vip_infoResult vipInfo)
        {
            try
            {
                fastVipInfo = vipInfo;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex.Message);
            }

        }
        /// <summary>
        /// 关闭Wait窗口
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                Thread.Sleep(100);
                if (frmwait == null) return;
                frmwait.FormClose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain2), ex);
            }
        }

        #endregion
    }
}
