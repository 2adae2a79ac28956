/*
 * Adds a scanned item to the self-checkout sale grid, either by raising the quantity of a matching
 * row or by filling the next row with the item's codes, prices, colour and size, applying tiered
 * special prices and money rounding along the way. Other methods reset the grid and sale state for
 * a new sheet number. Two endless loops poll the business and VIP services and keep the
 * SysPara.Net, Key and VipNet flags current. The network loop logs in again when the link returns
 * with no key, and after an outage it can start a background upload and download through
 * UpdateData. The form fields flowId, sellWay, vipType and the grid are shared by these methods,
 * and ClearSaleDetail sets flowId back to 1 for the next sale.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
namespace MILELOR.Cloud.POS.SelfCash
{   
    public partial class FrmMainSelfCash : FrmBase
    {
        /// <summary>
        /// Takes an item the caller has already priced (sale_prc, sale_amt, salePriceRet) and
        /// either merges it into an existing row or writes a new row at index flowId - 1. Any
        /// exception is logged and swallowed, so a failure partway leaves whatever cells were
        /// already set.
        /// </summary>
        private void itemInfo_FZ(bi_item itemInfo, bool isItemFalg, string unitType, decimal sale_amt, decimal sale_prc, SalePriceRet salePriceRet, bi_itemcolorcm colorcm, string searchKey = "")
        {
            try
            {
                // Both settings are read once per call: moneyround "2" turns on the rounding steps
                // below, and PrivatePoint "0" keeps SaleType unchanged when rounding alters the
                // amount.
                string moneyround = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string PrivatePoint = BizSystem.GetValue("moneyround");

                // SaleDetaiIndex is set through ref by ExistsSaleListFZ to the matching row; qty
                // is what this scan adds for the stock check, 1 unless unitType is B.
                int SaleDetaiIndex = 0;
                decimal exist_sale_qty = 0;
                decimal qty = 1;
                decimal row_qty = 0;
                if (unitType == "B")
                {
                    // With item_qty 2 and unit_factor 12 the scan counts as 24 units for the
                    // check.
                    qty = itemInfo.item_qty * itemInfo.unit_factor;
                }

                // When lPrice or its SpecLevels is null, both branches skip tier pricing and keep
                // the caller's prices.
                SpecLevelResult lPrice = BizPrice.GetSpecLevelPrice(itemInfo);

                //结算时用，数量加1（退货-1）
                if (BizSystem.GetValue("ScanItemAdd") == "1" && isItemFalg && ExistsSaleListFZ(itemInfo, unitType, ref SaleDetaiIndex))
                {
                    #region 商品数量加1

                    // This branch runs only when ScanItemAdd is "1", isItemFalg is true and a
                    // matching row exists; otherwise a new row is written. row_qty keeps the grid
                    // quantity, while exist_sale_qty is converted for unit B, so a row of 3 with
                    // factor 12 is checked as 36 + qty.
                    exist_sale_qty = row_qty = Utils.ToDecimal(dgvSaleDetail["item_qty", SaleDetaiIndex].Value);

                    //2012-8-12 修改bug  当原先为普通单位，扫描时改为整箱时，该商品数量要为换算成普通单位的数量
                    if (unitType == "B")
                        exist_sale_qty = row_qty * itemInfo.unit_factor;
                    // qtyPay is the step added to the row quantity: 1 per scan, or the whole
                    // item_qty when itemcs_flag is "1".
                    decimal qtyPay = 1;
                    if (itemInfo.itemcs_flag == "1")
                        qtyPay = itemInfo.item_qty;
                    if (sellWay == SellWay.Return)//退货
                    {
                        // Only a positive step is negated, so a value that is already negative is
                        // not flipped back to positive and a return row keeps growing more
                        // negative.
                        if (qtyPay > 0)
                            qtyPay = -qtyPay;
                    }

                    // The check sees the total after this scan; when it returns false the row is
                    // left untouched.
                    if (FrmCommon.CheckItemQtyFZ(this, itemInfo, exist_sale_qty + qty, sellWay))
                    {
                        dgvSaleDetail["item_qty", SaleDetaiIndex].Value = BizCommon.FormatQty(row_qty + qtyPay);
                        // With itemcs_flag "1" the row amount moves by one unit price on each
                        // scan (down on a return), not by quantity times price, as its new row is
                        // priced. For every other item it is worked out
                        // again from the new quantity.
                        if (itemInfo.itemcs_flag == "1")
                            dgvSaleDetail["sale_amt", SaleDetaiIndex].Value = BizCommon.FormatPrice(Utils.ToDecimal(dgvSaleDetail["sale_price", SaleDetaiIndex].Value) * Math.Sign(qtyPay) + Utils.ToDecimal(dgvSaleDetail["sale_amt", SaleDetaiIndex].Value));
                        else
                            dgvSaleDetail["sale_amt", SaleDetaiIndex].Value = BizCommon.FormatPrice(Utils.ToDecimal(dgvSaleDetail["item_qty", SaleDetaiIndex].Value) * Utils.ToDecimal(dgvSaleDetail["sale_price", SaleDetaiIndex].Value));
                        
                        //余分
                        dgvSaleDetail["round_amt", SaleDetaiIndex].Value = salePriceRet.roundAmt * Utils.ToDecimal(dgvSaleDetail["item_qty", SaleDetaiIndex].Value);

                        //特价
                        if (lPrice != null && lPrice.SpecLevels != null && unitType == "A" && itemInfo.zk_flag == "1")
                        {
                            //找实际售价
                            decimal spec_amt = 0, price;
                            // The absolute value lets a return row, whose quantity is negative,
                            // walk the same tiers; the sign is put back when sale_amt is written.
                            decimal toQty = Math.Abs(Utils.ToDecimal(dgvSaleDetail["item_qty", SaleDetaiIndex].Value));
                            // Walks every unit from 1 up to the row's total quantity so each unit
                            // gets the special price of its own tier; the sum is the row amount. A
                            // fractional remainder is priced at the tier of the next unit, so 2.5
                            // visits units 1, 2 and half of 3. A zero quantity skips the loop and
                            // keeps the shown unit price.
                            for (int i = 1; i < toQty + 1; i++)
                            {
                                price = itemInfo.sale_prc;
                                // For a VIP sale with no SaleType set yet, the VIP price from
                                // salePriceRet is the base handed to the tier lookup instead of
                                // the item's sale_prc.
                                if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                                {
                                    price = Utils.ToDecimal(salePriceRet.Price);
                                }
                                decimal minPrice = BizCommon.GetSpecLevelPrice(lPrice.SpecLevels, price, i, itemInfo.sale_prc);
                                // The tier price is used only when it is below salePriceRet.Price;
                                // SaleType then becomes "60" and stays so for later units and for
                                // the discount_info text.
                                if (minPrice < salePriceRet.Price.Value)
                                {
                                    price = minPrice;
                                    salePriceRet.SaleType = "60";
                                }
                                else
                                {
                                    price = salePriceRet.Price.Value;
                                }
                                // Math.Min gives the weight of each unit: 1 for whole units and
                                // the fraction for the last partial one.
                                spec_amt += price * Math.Min(1m, toQty - i + 1);
                            }
                            if (toQty != 0)
                                dgvSaleDetail["sale_price", SaleDetaiIndex].Value = BizCommon.FormatPrice(spec_amt / toQty);

                            // With rounding on, GetPosdecimal gives the amount kept and the
                            // difference replaces the round_amt set above from roundAmt times
                            // quantity; if it returned 22.3 for 22.37, round_amt would become
                            // 0.07.
                            if(moneyround == "2")
                            {
                                bool isChangeSpecType = false;
                                decimal decimalSaleAmt = BizPrice.GetPosdecimal(spec_amt);
                                if (decimalSaleAmt != spec_amt)
                                {
                                    dgvSaleDetail.Rows[SaleDetaiIndex].Cells["round_amt"].Value = spec_amt - decimalSaleAmt;
                                    isChangeSpecType = true;
                                }
                                spec_amt = decimalSaleAmt;

                                // SaleType becomes "20" only when rounding changed the amount and
                                // PrivatePoint is not "0", replacing any "60" set by the tier
                                // loop.
                                if (isChangeSpecType&&PrivatePoint!="0")
                                {
                                    salePriceRet.SaleType = "20";
                                }
                            }
                            // The row amount is the sum of the tier prices, after the rounding
                            // above when it applies, negative on a return row.
                            dgvSaleDetail["sale_amt", SaleDetaiIndex].Value = BizCommon.FormatPrice(Utils.ToDecimal(dgvSaleDetail["item_qty", SaleDetaiIndex].Value) < 0 ? -spec_amt : spec_amt);

                            // discount_info is taken after the tier and rounding steps, so it
                            // shows the last SaleType they set.
                            dgvSaleDetail.Rows[SaleDetaiIndex].Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);
                            decimal org_price, sale_info;
                            org_price = Utils.ToDecimal(dgvSaleDetail.Rows[SaleDetaiIndex].Cells["org_price"].Value);
                            sale_info = Utils.ToDecimal(dgvSaleDetail["sale_price", SaleDetaiIndex].Value);
                            // The percentage is sale price over original price: 8.8 over 11 gives
                            // 80%. A zero original price skips the cell, avoiding a division by
                            // zero.
                            if (org_price != 0)
                                dgvSaleDetail.Rows[SaleDetaiIndex].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(sale_info / org_price * 100)) + "%";
                        }
                    }

                    #endregion
                }
                else
                {
                    // exist_sale_qty is the quantity already in the sale for this item, and
                    // plan_qty is the position of this scan on the tier ladder, one past GetMSQty.
                    exist_sale_qty = ExistsSaleQtyFZ(itemInfo);
                    decimal plan_qty = GetMSQty(itemInfo) + 1;

                    if (FrmCommon.CheckItemQtyFZ(this, itemInfo, exist_sale_qty + qty, sellWay))
                    {
                        // flowId only advances at the end, after the stock check passes, so a
                        // rejected scan leaves the row counter where it was.
                        dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                        dgvSaleDetail.Rows[flowId - 1].Cells["subno"].Value = itemInfo.item_subno;
                        // The unit type picks barcode and original price; the barcode cell prefers
                        // searchKey, then the unit's barcode, then item_subno when that barcode is
                        // blank.
                        if (itemInfo.unit_type == "A")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.sale_prc);
                            dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.item_barcode;
                            dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = !string.IsNullOrEmpty(searchKey) ? searchKey : (string.IsNullOrWhiteSpace(itemInfo.item_barcode) ? itemInfo.item_subno : itemInfo.item_barcode);
                        }
                        else if (itemInfo.unit_type == "B")
                        {
                            dgvSaleDetail.Rows[flowId - 1].Cells["codeNew"].Value = itemInfo.big_barcode;
                            dgvSaleDetail.Rows[flowId - 1].Cells["barcode"].Value = !string.IsNullOrEmpty(searchKey) ? searchKey : (string.IsNullOrWhiteSpace(itemInfo.big_barcode) ? itemInfo.item_subno : itemInfo.big_barcode);
                            dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value = BizCommon.FormatPrice(itemInfo.big_saleprc);
                        }
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = itemInfo.item_name;
                        // A return row always gets a negative quantity, whatever the sign of
                        // item_qty.
                        if (sellWay == SellWay.Return)//退货
                            dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(-Math.Abs(itemInfo.item_qty));
                        else
                            dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(itemInfo.item_qty);
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_unit"].Value = itemInfo.unit_type == "B" ? itemInfo.maxunit_no : itemInfo.unit_no;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_size"].Value = itemInfo.item_size;


                        //应用余分的金额
                        dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = salePriceRet.roundAmt * Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value);
                        // Unlike the merge branch, this uses the item's own unit_type and does not
                        // test zk_flag, and it prices a single tier rather than walking units.
                        if (lPrice != null && lPrice.SpecLevels != null && itemInfo.unit_type == "A")
                        {
                            decimal price;
                            price = itemInfo.sale_prc;
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                            {
                                price = Utils.ToDecimal(salePriceRet.Price);
                            }


                            // With GetMSQty returning 2, plan_qty is 3 and the lookup gives the
                            // price for the third unit.
                            decimal minPrice = BizCommon.GetSpecLevelPrice(lPrice.SpecLevels, price, plan_qty, itemInfo.sale_prc);
                            if (minPrice < salePriceRet.Price.Value)
                            {
                                sale_prc = minPrice;
                                // When the tier price wins, sale_amt is recomputed as that price
                                // times item_qty; otherwise the caller's sale_amt stands.
                                sale_amt = sale_prc * itemInfo.item_qty;
                                salePriceRet.SaleType = "60";
                            }
                        }
                        // sale_prc here is either the caller's price or the tier price chosen
                        // above, and the discount percentage is based on it.
                        dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(sale_prc);
                        decimal org_price = Utils.ToDecimal(dgvSaleDetail.Rows[flowId - 1].Cells["org_price"].Value);
                        if (org_price != 0)
                            dgvSaleDetail.Rows[flowId - 1].Cells["discount"].Value = BizCommon.TrimZero(BizCommon.FormatPrice(sale_prc / org_price * 100)) + "%";
                        dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value =  itemInfo.sale_prc.ToString("0.00");
                        
                        // Same rounding as in the merge branch, applied to sale_amt before its
                        // sign is set, so round_amt is worked out on the positive amount.
                        if(moneyround== "2")
                        {
                            bool isChangeSpecType = false;
                            decimal decimalSaleAmt = BizPrice.GetPosdecimal(sale_amt);
                            if (decimalSaleAmt != sale_amt)
                            {
                                dgvSaleDetail.Rows[flowId - 1].Cells["round_amt"].Value = sale_amt - decimalSaleAmt;
                                isChangeSpecType = true;
                            }
                            sale_amt = decimalSaleAmt;
                            if (isChangeSpecType && PrivatePoint != "0")
                            {
                                salePriceRet.SaleType = "20";
                            }
                        }


                        // The sign is applied after rounding, giving a return row a negative
                        // amount.
                        if (sellWay == SellWay.Return)//退货
                            dgvSaleDetail["sale_amt", flowId - 1].Value = BizCommon.FormatPrice(-sale_amt);
                        else
                            dgvSaleDetail["sale_amt", flowId - 1].Value = BizCommon.FormatPrice(sale_amt);
                        // SpecType keeps the raw SaleType code while discount_info holds the text
                        // for it.
                        dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype(salePriceRet.SaleType);
                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = salePriceRet.SaleType;
                        // SaleType "40" takes SpecSheet from the item's master_id; every other
                        // type uses the sheet number in salePriceRet.
                        if (salePriceRet.SaleType == "40")
                        {
                             dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = itemInfo.master_id;
                        }
                        else
                        {
                                dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = salePriceRet.SaleSheet_no;
                        }
                        
                        dgvSaleDetail.Rows[flowId - 1].Cells["memo"].Value = string.Empty;
                        // The whole item object is kept in the row for later use by other grid
                        // code.
                        dgvSaleDetail.Rows[flowId - 1].Cells["bi_item"].Value = itemInfo;
                        
                        dgvSaleDetail.Rows[flowId - 1].Cells["unit_type"].Value = itemInfo.unit_type;
                        // colorcm is read without a null check, so the caller must pass one for
                        // the row to be finished.
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_color"].Value = colorcm.color_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_cm"].Value = colorcm.cm_name;
                        dgvSaleDetail.Rows[flowId - 1].Cells["color_id"].Value = colorcm.color_id;
                        dgvSaleDetail.Rows[flowId - 1].Cells["cm_id"].Value = colorcm.cm_id;
                        // The class name is stored on itemInfo itself as well as in the row.
                        itemInfo.clsName = BizCommon.GetClsName(itemInfo.cls_no);
                        dgvSaleDetail.Rows[flowId - 1].Cells["clsName"].Value = itemInfo.clsName;
                        flowId++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
        }
        /// <summary>
        /// 获取单据号
        /// </summary>
        private void GetSaleSheetNo()
        {
            // GetSheetNo returns the short number and fills sLongSheetNo through out.
            sheetNo = BizCommon.GetSheetNo(out sLongSheetNo);
        }
        /// <summary>
        /// Tries the main proxy first; only when that fails are three service addresses decrypted
        /// from the app settings and tested, and that second result is returned.
        /// </summary>
        private bool TestBussNet()
        {
            bool returnBool = PosProxy.TestNet();
            if (!returnBool)
            {
                string ip2 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service2"]);
                string ip3 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service3"]);
                string ip4 = EncryptUtil.Decrypt(System.Configuration.ConfigurationManager.AppSettings["Service4"]);
                returnBool = BizCommon.TestNet(ip2, ip3, ip4);
            }
            return returnBool;
        }
        /// <summary>
        /// Loops forever with a two-second pause, so it has to run on its own thread. oldNet
        /// records the last state and decides when a login or a data update is attempted.
        /// </summary>
        private void TestNet()
        {
            //测试通不通网
            BizSysOper SysCom = new BizSysOper();
            UserInfo user = new UserInfo();
            
            while (true)
            {
                try
                {
                    // Each probe is bounded by SysPara.LostNetTimeout through RunTaskWithTimeout.
                    bool isNet = RunTimeout.RunTaskWithTimeout(TestBussNet, SysPara.LostNetTimeout);
                    #region 通网
                    if (isNet)
                    {
                        // While SysPara.LostNet is true, a reachable network changes no flags.
                        if (!SysPara.LostNet)
                        {
                            if (string.IsNullOrEmpty(SysPara.Key))
                            {
                                // After a failed login oldNet is Fail and no retry happens until a
                                // failed probe sets it to ChangeSuccess; the next reachable probe
                                // then logs in again.
                                if (oldNet != NetState.Fail)
                                {
                                    user.iSoftid = SysPara.softid;
                                    user.sIsfast = "0";
                                    user.sUserId = SysPara.operId;
                                    user.sUserPwd = SysPara.Pwd;
                                    LoginUserResult result = SysCom.LoginSvr(user);
                                    // On success Net and Key are set, and UpdateData runs only
                                    // when the previous state was ChangeSuccess, that is, when the
                                    // link came back after a failed probe.
                                    if (result.bResult)
                                    {
                                        SysPara.Net = true;
                                        SysPara.Key = result.sKey;
                                        /*****优化部分********/
                                        if (oldNet == NetState.ChangeSuccess)
                                            UpdateData();
                                        oldNet = NetState.Success;
                                        /*****优化部分********/
                                    }
                                    else
                                    {
                                        SysPara.Net = false;
                                        oldNet = NetState.Fail;
                                    }
                                }
                            }
                            else
                            {
                                // With a key already held, a reachable network only marks Net
                                // true.
                                SysPara.Net = true;
                                oldNet = NetState.Success;
                            }
                        }

                    }
                    #endregion
                    #region 不通网
                    else
                    {
                        // Key is not cleared here, so if a key is held when the link returns, the
                        // branch above is taken and UpdateData is not called.
                        SysPara.Net = false;
                        oldNet = NetState.ChangeSuccess;
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainSelfCash), ex);
                }
                // The pause sits outside the try, so a loop that keeps throwing still waits
                // between attempts.
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// 测试VIP服务网络
        /// </summary>
        private void TestVipNet()
        {
            while (true)
            {
                try
                {
                    // Every five seconds VipNet mirrors the probe; an exception leaves the last
                    // value in place.
                    bool isNet = PosProxy.TestVipNet();
                    #region 通网
                    if (isNet)
                    {
                        SysPara.VipNet = true;
                    }
                    #endregion
                    #region 不通网
                    else
                    {
                        SysPara.VipNet = false;
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainSelfCash), ex);
                }
                Thread.Sleep(5000);
            }
        }
        private void UpdateData()
        {
            try
            {

                // The thread starts only when the UpInfo enum has at least one name.
                int UpInfoLenght = Enum.GetNames(typeof(UpInfo)).Length;
                if (UpInfoLenght > 0)
                {
                    #region 开启线程进行基础资料的上传下载
                    // Each call starts a new background thread and returns at once without
                    // waiting; IsBackground keeps it from holding the process open at exit.
                    Thread threadPage = new Thread(new ThreadStart(BizUpdata.Instance.UpdatePage));
                    threadPage.IsBackground = true;
                    threadPage.Start();
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }

        }
        /// <summary>
        /// 重置销售窗口
        /// </summary>
        private void ResetSale()
        {
            // The new sheet number is taken first, so the log entry and the video message below
            // carry it.
            GetSaleSheetNo();
            ClearSaleDetail();
            try
            {
                // The exercise-pay flag is read again for every new sale.
                SysPara.IsExercisePay = BizSysExeplan.IsExercisePay();
                BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx(13), sheet_no = sheetNo, oper_txt = "重新开单" });
                // The header lines are padded to a width of 40, with columns of 18, 6, 8 and 8
                // characters adding up to that width.
                if (setupSet.setupVideoSet.IsVideo)
                {
                    DJVideo video = new DJVideo();
                    List<string> sendVideoList = new List<string>();
                    string Pline = video.PaddingCenter("========================================", 40);//第一行
                    string title = video.PaddingCenter("重新开单,单号:" + sheetNo, 40);//标题
                    string banner = video.PaddingRight("商品", 18);
                    string bannerQty = video.PaddingRight(Utils.ToStringEx("数量"), 6);
                    string bannerPrice = video.PaddingRight("单价", 8);
                    string bannerAmt = video.PaddingRight("金额", 8);
                    sendVideoList.Add(Pline);
                    sendVideoList.Add(title);
                    sendVideoList.Add(banner + bannerQty + bannerPrice + bannerAmt);
                    video.SendVideoMsg(Utils.ToStringEx(13), sendVideoList);
                }

                // The customer display is reset to no item, an amount of 0.00 and no VIP.
                ShowDisplay.ShowDisplayItem(null, "0.00");
                ShowDisplay.ShowDisVipInfo(null);
                isPickUpOrder = false;
                isChiness = false;
                isListen = true;
                payList = null;
                ydSheetNo = string.Empty;
                isCancelVip =  false;
                totalAmt = 0;
                cPosDetail = null;
                lblShowMsg.Text = "开始自助收银，请扫描商品";
                lblVip.Text = string.Empty;
                tokenNo = "";
                // Token state is reset with fresh lists and values, so nothing from the last sale
                // carries over.
                checkTokenList = new List<vip_tokenResult>();
                tokenValue = 0;

                saleList = new List<string>();


            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 清除销售表格信息
        /// </summary>
        private void ClearSaleDetail()
        {

            // Puts the sale back into sell mode, drops the VIP and sales-person data, and sets
            // flowId to 1 so the next item is written at row index 0.
            tmpAmt = 0;
            sellWay = SellWay.Sell;
            vipType = string.Empty;
            vipNo = string.Empty;
            isIntegral = false;
            saleMan = string.Empty;
            strReMark = string.Empty;

            //取消会员
            vipInfo = null;
            flowId = 1;
            // The grid rows are cleared only when the collection is present, and Update repaints
            // the emptied grid.
            if (dgvSaleDetail.Rows != null)
            {
                dgvSaleDetail.Rows.Clear();
            }
            dgvSaleDetail.Update();
            lblTotalJS.Text = "0件";
            TotalJS = "0.00";
            lblTotalQty.Text = "0";
            uTotalAmt.sale_amt = "0.00";

            AuthOperId = string.Empty;
            scanBarcode = string.Empty;
            //快捷会员信息
            isFastVipPay = false;
            fastVipInfo = new vip_infoResult();

            txtBarcode.Text = string.Empty;
            // The external display is told to clear along with the on-screen totals.
            Display.SendDis(new display_info() { disCmd = DisCmd.ClearDis });
            // wList is cleared only when it exists and holds entries.
            if (wList != null && wList.Count > 0)
                wList.Clear();
            orgsheetNo = string.Empty;
            isNoPayRet = false;
        }
    }
}
