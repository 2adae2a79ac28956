/*
 * Adds a scanned or entered item to the sale grid after working out its price. AddSpecDataGridRow
 * holds the objAddItem lock and fetches the sale price. It caps the quantity to what is left of a
 * limited-quantity promotion through GetSpecAny, then applies tiered price levels and price-floor
 * checks. It may open a scale, price-entry or colour/size dialog before handing the row to
 * itemInfo_FZ (clothing trade) or itemInfo_LS (other trades). When a promotion covers only part of
 * the quantity, the method calls itself on a CopyEntity copy to add the rest as a second row at
 * the regular price. Grid rows, flowId, wList and the item object are state these steps read and
 * change in order.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2
    {
        #region 添加商品
        /// <summary>
        /// 添加商品到导购单
        /// </summary>
        /// <param name="searchKey">条码</param>
        /// <param name="addNum">数量</param>
        /// <param name="scanshop">0-扫描,1-手工录入,2-会员销售</param>
        /// <param name="needConWeight">是否需要连接电子称</param>
        /// <param name="reFresh">更改规格是否需要重新计算价格</param>
        private void AddSpecDataGridRow(bi_item itemInfo, string unitType, bool isIntegral, bool isScalage, string searchKey,
                    decimal addNum, int scanshop = 0, bool needConWeight = false, bool reFresh = false, decimal EditPrice = 0, string memo = "", string saleMan = "", string saleManName = "", string sechkey_old = "", bool IsScanAmt = false)
        {
            // The quantity is forced positive, so every later promotion count and split treats it
            // as a number of units to add.
            addNum = Math.Abs(addNum);

            decimal item_qty = addNum;
            //折扣开关变量
            Boolean ScalageFlag = false;
            // Keeps the requested quantity so that, if GetSpecAny caps it to the promotion's
            // remainder, the leftover (requested minus capped) can be added afterwards as a second
            // row.
            decimal itemItemQty = addNum;
            // Snapshot of the regular price, taken before any step below changes itemInfo; the
            // recursive calls reset their copy's sale_prc to this value.
            decimal brandDiscount = itemInfo.sale_prc;
            // Monitor.Enter is reentrant for the same thread, so the recursive calls below
            // re-acquire objAddItem while the outer call still holds it; each call's finally
            // releases its own acquisition, including on early returns.
            try
            {
                //检测是否存在线程中申请了对象？
                Monitor.Enter(objAddItem);

                //记录当唤醒电子称的标记位
                decimal tempcs = 0;

                //需要特别折扣
                bool isScalage1 = false;
                // Sums the quantities already recorded in wList; the total is handed to the scale
                // dialog as tempcs.
                if (wList.Count > 0)
                {
                    foreach (var item in wList)
                    {
                        tempcs += item.Value;
                    }
                }
                else
                {
                    tempcs = 0;
                }
                // A sale cannot proceed without a handling operator: the picker is shown once, and
                // if DealNo is still blank the method returns and the finally releases the lock.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    //打开选定经办人代销。
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }
                //价格
                decimal itemPrice = 0;

                //商品总价
                decimal totalPrice = 0;

                bool isChange = true;

                SalePriceRet salePriceRet = new SalePriceRet();

                string value = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string moneyround = BizSystem.GetValue(SysIds.moneyround);


                // The price lookup receives the current sheet, unit, VIP type, VIP info and any
                // edited price, with qtyValue at zero and isEighteen false.
                CalcuParam param = new CalcuParam();
                param.sheetNo = this.sheetNo;
                param.item = itemInfo;
                param.unitType = unitType;
                param.viptype_no = vipType;
                param.isIntegral = isIntegral;
                param.qtyValue = decimal.Zero;
                param.vipInfo = vipInfo;
                param.EditPrice = EditPrice;
                param.isEighteen = false;

                // GetSalePriceNew is used only when a non-zero edited price arrives together with
                // reFresh; every other path uses GetSalePrice.
                if (EditPrice != 0 && reFresh)
                {
                    salePriceRet = BizPrice.GetSalePriceNew(param);
                }
                else
                {
                    salePriceRet = BizPrice.GetSalePrice(param);
                }


                //如果是有效特价
                if (salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1 && itemInfo.item_flag != CommonSer.itemdz)
                {

                    // A positive Limit_Qty with Limit_Type 1 marks a limited-quantity promotion,
                    // and itemdz items skip this step. GetSpecAny may lower item_qty and may also
                    // reset salePriceRet to the regular price when the limit is used up. Example:
                    // limit 3, 2 already in promotion rows, 5 requested gives item_qty 1, and
                    // ScalageFlag is set so the other 4 are added later.
                    item_qty = GetSpecAny(salePriceRet, unitType, itemInfo, addNum);
                    if (item_qty != addNum)
                    {
                        ScalageFlag = true;
                    }
                    decimal price_lowOne = 0;
                    // price_lowOne is the regular price for the chosen unit: the unit price for
                    // unitA, or the unit price times unit_factor for unitB. For any other unit it
                    // stays 0, and the second test below cannot match.
                    if (unitType == CommonSer.unitA)
                    {
                        price_lowOne = itemInfo.sale_prc;
                    }
                    else if (unitType == CommonSer.unitB)
                    {
                        price_lowOne = itemInfo.sale_prc * itemInfo.unit_factor;
                    }

                    //如果和吊牌价格一致或调原价
                    if ((itemInfo.sale_oldPrc != 0 && itemInfo.sale_oldPrc == salePriceRet.Price) || (salePriceRet.Price == price_lowOne && price_lowOne != 0 && !reFresh))
                    {
                        // When the returned price equals a non-zero sale_oldPrc, or equals the
                        // regular unit price outside a refresh, the price is replaced by
                        // sale_oldPrc.
                        salePriceRet.Price = itemInfo.sale_oldPrc;
                    }
                }

                // For itemcs_flag items itemPrice is the unit price. Otherwise it starts as a line
                // total, e.g. 2.50 × 4 = 10.00.
                if (itemInfo.itemcs_flag == Requre.isYes)
                {
                    itemPrice = salePriceRet.Price.Value;
                }
                else
                {
                    itemPrice = salePriceRet.Price.Value * item_qty;
                }
                //不需要特价适用
                if (unitType == CommonSer.unitA && itemInfo.zk_flag == CommonSer.YES && !(salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1))
                {
                    // Tiered price levels apply only to unitA items with zk_flag set and no active
                    // limited-quantity promotion.
                    SpecLevelResult specLevelResult = BizPrice.GetSpecLevelPrice(itemInfo);
                    if (specLevelResult != null && specLevelResult.SpecLevels != null)
                    {
                        //定义一个变量为原价
                        decimal temppp = itemInfo.sale_prc;
                        // Tiers are based on the regular price, or on the looked-up price when a
                        // VIP type is set and no promotion type was returned.
                        if (!string.IsNullOrWhiteSpace(this.vipType) && string.IsNullOrWhiteSpace(salePriceRet.SaleType))
                        {
                            temppp = salePriceRet.Price.Value;
                        }

                        //获取当前购买总数量
                        decimal totalQty = GetMSQty(itemInfo) + 1;

                        //满赠优惠
                        decimal msPrice = BizCommon.GetSpecLevelPrice(specLevelResult.SpecLevels, temppp, totalQty, itemInfo.sale_prc);

                        // The quantity given to the tiers is what GetMSQty reports plus one for
                        // this add. The tier price replaces the current price only if it is lower,
                        // and then the row is tagged with the tier sheet number and SpecCode.MJCX.
                        if (msPrice < salePriceRet.Price)
                        {
                            salePriceRet.SaleSheet_no = specLevelResult.sheet_no;
                            salePriceRet.Price = msPrice;
                            salePriceRet.SaleType = SpecCode.MJCX;
                        }
                    }
                }

                // Price floors are checked only for items that are neither itemdz nor itemcs, and
                // a zero price stops the sale here.
                if (itemInfo.item_flag != CommonSer.itemdz && itemInfo.itemcs_flag != CommonSer.YES)
                {
                    if (salePriceRet.Price.Value == 0)
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");
                        return;
                    }
                    //销售价格
                    decimal salePriceNum = itemPrice;
                    // For a limited-quantity promotion the floor check is given the unit price
                    // instead of the line total.
                    if (salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1)
                    {
                        salePriceNum = salePriceRet.Price.Value;
                    }

                    //拆零价格
                    itemInfo.item_demo = Utils.RemoveString(itemInfo.item_demo, new string[] { "低于最低价", "低于进价" }, '|');
                    //去除所有的有关备注条件
                    BizLessPrcCheckPrc BizLessPrcCheckPrcInstance = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(itemInfo);
                    // The purchase-price check runs first. Without a question flag, a changed
                    // price is announced and applied, its remark replaces item_demo and the
                    // promotion data is cleared. With a question flag the cashier must confirm,
                    // and No abandons the add.
                    BizLessPrcResult bizLessPrcInPrice = BizPriceNew.LessInPrice(itemInfo, salePriceRet, BizLessPrcCheckPrcInstance, salePriceNum);
                    BizLessPrcResult bizLessPrcLowPrice;
                    if (!bizLessPrcInPrice.Question && !string.IsNullOrEmpty(bizLessPrcInPrice.Message) && bizLessPrcInPrice.IsChangedPrc)
                    {
                        MessageBoxEx.Show(this, bizLessPrcInPrice.Message);
                        itemInfo.item_demo = bizLessPrcInPrice.Remark;
                        salePriceRet.Price = bizLessPrcInPrice.RealPrc;
                        // The line total is rounded to two decimals by formatting with "0.00" and
                        // parsing back.
                        itemPrice = decimal.Parse((salePriceRet.Price.Value * itemInfo.item_qty).ToString("0.00"));
                        salePriceRet.SaleType = string.Empty;
                        salePriceRet.SaleSheet_no = string.Empty;
                        salePriceRet.roundAmt = 0;
                    }
                    //对低于进价增加确认框选择是与否,如果选择否返回空，不进行其它计算
                    else if (bizLessPrcInPrice.Question && !string.IsNullOrEmpty(bizLessPrcInPrice.Message))
                    {
                        
                        DialogResult dr = MessageBoxEx.Show(this, bizLessPrcInPrice.Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question
                            , MessageBoxDefaultButton.Button1,false);
                        if (dr == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // The minimum-sale-price check runs second, so it sees any price already
                    // replaced by the purchase-price check; a change is applied the same way.
                    bizLessPrcLowPrice = BizPriceNew.lessLowPrc(itemInfo, salePriceRet, BizLessPrcCheckPrcInstance);
                    if (bizLessPrcLowPrice.IsChangedPrc)
                    {

                        MessageBoxEx.Show(this, bizLessPrcLowPrice.Message);
                        itemInfo.item_demo = bizLessPrcLowPrice.Remark;
                        salePriceRet.Price = bizLessPrcLowPrice.RealPrc;
                        itemPrice = decimal.Parse((salePriceRet.Price.Value * itemInfo.item_qty).ToString("0.00"));
                        salePriceRet.SaleType = string.Empty;
                        salePriceRet.SaleSheet_no = string.Empty;
                        salePriceRet.roundAmt = 0;
                    }
                }
                // Makes sure the grid has a row at index flowId before any row values are written.
                if (!(flowId < dgvSaleDetail.Rows.Count))
                {
                    dgvSaleDetail.Rows.Add();
                }
                // An empty scale setting falls back to CommonSer.mhdzp, which also keeps the scale
                // dialog below from opening.
                string scalgeName = SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(scalgeName))
                {
                    scalgeName = CommonSer.mhdzp;
                }

               

                itemInfo.unit_type = unitType;
                // is_integral comes from the price lookup, not from the isIntegral argument.
                itemInfo.is_integral = salePriceRet.Is_integral ? CommonSer.YES : CommonSer.NO;
                string eleIsDouPrice = BizSystem.GetValue(Model.SysIds.eleIsDouPrice);

                //改变小数点方式
                String barCodeTYpe = BizSystem.GetValue(Model.SysIds.elebarCodeType);
                // From here itemPrice is the unit price. The branches below keep it, replace it
                // with a scale or entered price, or turn it into a line total.
                itemPrice = salePriceRet.Price.Value;
                //控制计价器是否可以操作
                if (isScalage && itemInfo.item_flag == CommonSer.itemkg
                               && scalgeName != CommonSer.mhdzp && itemInfo.unit_type == CommonSer.unitA
                               && itemInfo.itemcs_flag != CommonSer.YES)//生鲜计价
                {
                    //生鲜商品
                    using (FrmScaleItem frm = new FrmScaleItem(itemInfo, salePriceRet.Price.Value, tempcs))
                    {
                    // The scale dialog opens only for weighed (itemkg) unitA items that are not
                    // itemcs, with isScalage true and a scale configured; Cancel abandons the add.
                    DialogResult res = frm.ShowDialog();

                    if (res == DialogResult.OK)
                    {
                        // OK takes the weighed amount as totalPrice and org_prc, and the weight as
                        // item_qty.
                        totalPrice = frm.deAmt;
                        itemInfo.item_qty = frm.deckg;
                        itemInfo.org_prc = frm.deAmt;
                        //价格保留2位小数，数量*100
                        if (eleIsDouPrice == Requre.isYes && barCodeTYpe != BarCodeType.QIWEI)
                        {
                            // With eleIsDouPrice on and a barcode type other than QIWEI, amount
                            // and weight are both doubled, e.g. 3.00 and 0.5 become 6.00 and 1.0.
                            totalPrice = totalPrice * 2;
                            itemInfo.item_qty = itemInfo.item_qty * 2;
                        }
                        // For the two listed scale models, a flowId not yet in wList is marked so
                        // its weight is recorded below.
                        if ((scalgeName.Equals(CommonSer.daHuaElectronScale2) || scalgeName.Equals(CommonSer.pBX_OS2Electron)) && !wList.Keys.Contains(flowId))
                        {
                            needConWeight = true;
                        }
                        // A price changed in the dialog becomes itemPrice and is logged with its
                        // old and new values.
                        if (salePriceRet.Price.Value != frm.dprice)
                        {
                            //当前行积分
                            isChange = true;

                            itemPrice = frm.dprice;
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx((int)LogType.电子秤改价),
                                item_id = itemInfo.item_id,
                                sheet_no = this.sheetNo,
                                oper_txt = "改价为：" + frm.dprice.ToString() + " ，原价：" + salePriceRet.Price.Value.ToString()
                            });

                        }
                        // Under a limited-quantity promotion the weighed line is not written here.
                        // Instead, a copy with the regular price restored and sale_oldPrc set to
                        // the scale price goes through a recursive call. That call uses isScalage
                        // false, so the dialog does not reopen, and the weight as its quantity.
                        // This call then returns.
                        if (salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1)
                        {
                            ScalageFlag = false;
                            bi_item teItem = this.CopyEntity<bi_item>(itemInfo);
                            addNum = itemInfo.item_qty;
                            teItem.sale_prc = brandDiscount;
                            teItem.sale_oldPrc = frm.dprice;
                            teItem.haveSpec = false;
                            this.AddSpecDataGridRow(teItem, unitType, isIntegral, false, searchKey, addNum, scanshop, needConWeight, reFresh, 0, memo, saleMan, saleManName, searchKey, IsScanAmt);
                            return;
                        }
                        else
                        {
                            item_qty = itemInfo.item_qty;
                        }
                    }
                    else
                    {
                        //计价器称重取消
                        return;
                    }
                    }
                }

                //2019年6月6日修改 称类商品都加入称重数组
                if (needConWeight)
                {
                    // The row's quantity is stored in wList under flowId, and tempcs sums these
                    // values on the next add.
                    wList.Add(flowId, item_qty);
                }

                //重设本行单价前判断是否为积分商品，方便作后面的积分记入判断(应该以base_item为准，再以item_voucher覆盖)
                //商品类修改 在判断条件中加入   (itemInfo.item_flag == "03")
                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02" || itemInfo.item_flag == "03")
                {
                    // isScalage1 is true only for item_flag "01", "02" or "03", and it is passed
                    // on to the row writers.
                    isScalage1 = true;
                }
                else
                {
                    isScalage1 = false;
                }
                //计算总价
                if (itemInfo.item_flag == CommonSer.itemkg && eleIsDouPrice == Requre.isYes
                && itemInfo.itemcs_flag != CommonSer.YES)
                {
                    // For weighed items with eleIsDouPrice on, itemPrice becomes a line total:
                    // unit price times item_qty.
                    itemPrice = salePriceRet.Price.Value * item_qty;
                }
                else if (itemInfo.item_flag == CommonSer.itemdz && itemInfo.itemcs_flag != CommonSer.YES)
                {
                    // For itemdz items, a refresh looks the price up again. Otherwise a
                    // price-entry dialog is centred on the form, and any result but Yes abandons
                    // the add.
                    if (reFresh)
                    {
                        itemPrice = decimal.Parse(BizPrice.GetSalePrice(itemInfo, this.sheetNo, unitType, this.vipType, false, 0, this.vipInfo, 0, false).Price.ToString());
                        totalPrice = itemPrice * item_qty;
                    }
                    else
                    {
                        using (FrmItemEdit frm = new FrmItemEdit(OperType.Z, itemInfo, unitType))
                        {
                        frm.Location = new System.Drawing.Point(this.Width / 2 - frm.Width / 2, this.Height / 2 - frm.Height / 2);
                        frm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                        if (frm.ShowDialog() == DialogResult.Yes)
                        {
                            decimal newPrice = frm.Result;
                            decimal lowsale_prc = 0;
                            if (unitType == CommonSer.unitA)
                                lowsale_prc = itemInfo.lowsale_prc;
                            else if (unitType == CommonSer.unitB)
                                lowsale_prc = itemInfo.lowsale_prc * itemInfo.unit_factor;
                            // The floor follows the unit, e.g. lowsale_prc 2 with unit_factor 6
                            // gives 12 for unitB; a floor of 0 turns the check off.
                            if (newPrice < lowsale_prc && lowsale_prc > 0)
                            {
                                MessageBoxEx.Show("不能低于最低售价");
                                return;
                            }
                            itemInfo.org_prc = newPrice;
                            decimal temp_sale_prc = itemInfo.sale_prc, temp_big_saleprc = itemInfo.big_saleprc;
                            // The entered price is written into sale_prc and big_saleprc before
                            // the lookup so the lookup starts from it; totalPrice is the result
                            // times item_qty.
                            itemInfo.sale_prc = itemInfo.big_saleprc = itemInfo.org_prc;
                            itemPrice = decimal.Parse(BizPrice.GetSalePrice(itemInfo, this.sheetNo, unitType, this.vipType, false, 0, this.vipInfo, 0, false).Price.ToString());
                            totalPrice = itemPrice * item_qty;
                            itemInfo.sale_oldPrc = newPrice;
                        }
                        else
                        {
                            return;
                        }
                        }
                    }
                }
                // In the clothing trade a colour and size must be resolved before a row can be
                // written.
                if (SysPara.Trade == PosTrade.clothing)
                {
                    List<bi_itemcolorcm> modelColorCmList = null;
                    bi_itemcolorcm modelColorCm = null;
                    int item_id = itemInfo.item_id;
                    int softid = SysPara.softid;
                    BizClothColorCm bizColorCmInstance = new BizClothColorCm();
                    BizStock bizStockInstance = new BizStock();
                    if (!string.IsNullOrWhiteSpace(itemInfo.colorcm_bar)
                        || reFresh)
                    {
                        // A barcode that already names a colour/size, or a refresh, reuses the
                        // colour and size already on itemInfo.
                        modelColorCm = new bi_itemcolorcm();
                        modelColorCm.color_id = itemInfo.color_id;
                        modelColorCm.color_name = itemInfo.color_name;
                        modelColorCm.cm_id = itemInfo.cm_id;
                        modelColorCm.cm_name = itemInfo.cm_name;
                        modelColorCm.colorcm_bar = itemInfo.colorcm_bar;
                    }
                    else
                    {
                        DataTable colorCmTable = new DataTable();
                        // Otherwise the colour/size options for this item and search key are
                        // loaded.
                        colorCmTable = bizColorCmInstance.SelectColorCm(softid, item_id, searchKey);
                        #region 添加有网时不只是查询该门店的库存

                        string showStock = BizSystem.GetValue(Model.SysIds.IsShowStock);
                        // When online with stock display on, stock results replace the table. They
                        // are filtered by colour and size when the table has exactly one row, and
                        // unfiltered otherwise. An empty result keeps the local table.
                        if (SysPara.Net && showStock == Requre.isYes)
                        {
                            List<jxc_stockmoreResult> modelColorCmListNew = null;
                            if (colorCmTable != null && colorCmTable.Rows.Count == 1)
                            {
                                int? color_id = Utils.ToIntEx(colorCmTable.Rows[0]["color_id"]);
                                int? cm_id = Utils.ToIntEx(colorCmTable.Rows[0]["cm_id"]);
                                modelColorCmListNew = bizStockInstance.GetItemColorCm(SysPara.StockNo, item_id, color_id, cm_id);
                            }
                            else
                                modelColorCmListNew = bizStockInstance.GetItemColorCm(SysPara.StockNo, item_id, null, null);
                            if (modelColorCmListNew != null && modelColorCmListNew.Count > 0)
                            {
                                //List到datatable 的转换
                                colorCmTable = UtilityHandler.ListToDataTable(modelColorCmListNew);

                            }
                        }

                        #endregion

                        // A single option is taken without asking. Its barcode comes from a
                        // DataTable.Select on softid, item_id, color_id and cm_id, and stays unset
                        // if no row matches. Several options open a selection dialog, where Cancel
                        // abandons the add.
                        if (colorCmTable != null && colorCmTable.Rows.Count > 0)
                        {
                            //如果只有一个颜色、一个尺码，那就不用弹出对应的窗口来选项颜色和尺码了
                            if (colorCmTable.Rows.Count == 1)
                            {
                                modelColorCm = new bi_itemcolorcm();
                                modelColorCm.color_id = Utils.ToIntEx(colorCmTable.Rows[0]["color_id"]);
                                modelColorCm.color_name = Utils.ToStringEx(colorCmTable.Rows[0]["color_name"]);
                                modelColorCm.cm_id = Utils.ToIntEx(colorCmTable.Rows[0]["cm_id"]);
                                modelColorCm.cm_name = Utils.ToStringEx(colorCmTable.Rows[0]["cm_name"]);
                                DataRow[] rows = colorCmTable.Select("softid =" + SysPara.softid + " and item_id=" + item_id + " and color_id=" + modelColorCm.color_id + " and cm_id=" + modelColorCm.cm_id);
                                if (rows != null && rows.Length > 0)
                                {
                                    modelColorCm.colorcm_bar = Utils.ToStringEx(rows[0]["colorcm_bar"]);
                                }
                            }
                            else
                            {
                                //弹出颜色尺码窗口
                                using (FrmColorCmPub frmColorCm = new FrmColorCmPub(colorCmTable, item_id, itemInfo.stock_flag, "sale", sellWay))
                                {
                                    frmColorCm.StartPosition = FormStartPosition.CenterScreen;
                                    if (frmColorCm.ShowDialog() == DialogResult.OK)
                                    {
                                        modelColorCmList = frmColorCm.colorcmList;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // Each selected colour/size is written as its own row with that selection's
                    // quantity. itemInfo is reused and overwritten on every pass, and a grid row
                    // is added whenever flowId is past the last row.
                    if (modelColorCmList != null)
                    {
                        foreach (var cm in modelColorCmList)
                        {
                            itemInfo.color_id = cm.color_id;
                            itemInfo.cm_id = cm.cm_id;
                            itemInfo.item_qty = cm.item_qty;
                            itemInfo.color_name = cm.color_name;
                            itemInfo.cm_name = cm.cm_name;

                            if (!(flowId < dgvSaleDetail.Rows.Count))
                            {
                                dgvSaleDetail.Rows.Add();
                            }

                            this.itemInfo_FZ(itemInfo, isScalage1, unitType, totalPrice, itemPrice,
                            salePriceRet, cm, searchKey, sechkey_old);
                        }
                    }
                    else if (modelColorCm != null)
                    {
                        itemInfo.color_id = modelColorCm.color_id;
                        itemInfo.cm_id = modelColorCm.cm_id;
                        // A single resolved colour/size is written with quantity 1.
                        itemInfo.item_qty = 1;
                        itemInfo.color_name = modelColorCm.color_name;
                        itemInfo.cm_name = modelColorCm.cm_name;
                        this.itemInfo_FZ(itemInfo, isScalage1, unitType, totalPrice, itemPrice,
                           salePriceRet, modelColorCm, searchKey, sechkey_old);
                    }
                    else
                    {
                        // With no options both selections stay null, and the sale stops with a
                        // message.
                        MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！");
                        return;
                    }
                }
                else
                {
                    // Other trades write one row with the computed prices, quantity and sales
                    // person.
                    itemInfo_LS(itemInfo, isScalage1, unitType, totalPrice, itemPrice,
                        salePriceRet, item_qty, searchKey, scanshop, isChange, memo, reFresh, saleMan, saleManName, sechkey_old);
                }

                BizLog.AddLog(new pos_log()
                {
                    item_id = itemInfo.item_id,
                    sheet_no = this.sheetNo,
                    oper_txt = "扫描商品，条码为：" + itemInfo.item_barcode,
                    oper_type = Utils.ToStringEx((int)LogType.ScanGoods)
                });
                //支付面板不显示
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;



                // ChangeQty is skipped for limited-quantity promotion rows. StatisTotal then
                // recalculates the totals, and the customer display shows the item.
                if (!(salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1))
                {
                    this.ChangeQty(itemInfo, true);
                }
                StatisTotal(true, false, true);
                Pub.ShowDisplay.ShowDisplayImg(Utils.ToStringEx(itemInfo.item_id));
                // The promotion capped the quantity, so the rest goes into a new row. It is added
                // as a copy with the regular price, haveSpec false and sale_oldPrc 0, for the
                // requested minus the capped quantity (5 − 1 = 4 in the earlier example). If the
                // rows now fill the limit, GetSpecAny in that call resets to the regular price and
                // returns the quantity unchanged.
                if (ScalageFlag)
                {
                    ScalageFlag = false;
                    bi_item teItem = this.CopyEntity<bi_item>(itemInfo);
                    addNum = itemItemQty - item_qty;
                    teItem.sale_prc = brandDiscount;
                    teItem.haveSpec = false;
                    teItem.sale_oldPrc = 0;
                    this.AddSpecDataGridRow(teItem, unitType, isIntegral, false, searchKey, addNum, scanshop, needConWeight, reFresh, 0, memo, saleMan, saleManName, searchKey);
                }
            }
            catch (Exception em)
            {
                // Any exception in the steps above is logged and swallowed, and the caller gets no
                // signal.
                Log.WriteLog(typeof(FrmMain2), em);
            }
            finally
            {
                //退出线程
                Monitor.Exit(objAddItem);
                if (ScalageFlag)
                {
                    ScalageFlag = false;

                }
                // Manually entered weighed items get item_qty reset to 1 on every exit path, early
                // returns included.
                if (scanshop == 1 && itemInfo.item_flag == CommonSer.itemkg)
                {
                    itemInfo.item_qty = 1;
                }
            }
        }
        #endregion

        /// <summary>
        /// 深复制，排除引用关系
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="obj">类型为T的对象</param>
        /// <returns>深复制后的类型为T的对象</returns>
        private T CopyEntity<T>(T obj)
        {
            // Makes a deep copy through a DataContractSerializer round trip. The object is written
            // to a memory stream, the stream is rewound, and it is read back as a new object
            // graph, so T must be serializable by that serializer.
            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    //序列化对象(如果该对象不可序列化则抛出异常)  => 这就是为什么需要序列化特性的原因
                    DataContractSerializer serializer = new DataContractSerializer(typeof(T));
                    serializer.WriteObject(ms, obj);
                    // Without rewinding, ReadObject would start at the end of the data just
                    // written.
                    ms.Seek(0, System.IO.SeekOrigin.Begin);
                    //重新分配内存,并将序列化的对象拷贝到里面
                    return (T)serializer.ReadObject(ms);
                }
            }
            catch (Exception)
            {
            }
            // Any serialization failure is swallowed and default(T) is returned, which is null for
            // a class such as bi_item.
            return default(T);
        }
        /// <summary>
        /// 规格中任意件数优惠时的数量处理（当数量大于等于规格件数时候，将规格调整为0，按当时商品原价销售；当数量小于规格件数时候，则需要分裂）
        /// </summary>
        /// <param name="salePriceRet">原价</param>
        /// <param name="unitType">大小件</param>
        /// <param name="item">商品</param>
        /// <param name="addNum">原数量（扫描销售为1，点选销售为负，手工录入为9999）</param>
        /// <returns>商品数量</returns>
        private decimal GetSpecAny(SalePriceRet salePriceRet, string unitType, bi_item item, decimal addNum)
        {
            // Returns addNum unless the promotion's remainder is smaller. It also changes
            // salePriceRet and item, and the caller sees those changes.
            decimal item_qty = addNum;
            //规格件数
            decimal limit_qty = salePriceRet.Limit_Qty;
            //已购数量
            decimal boughtNum = 0;
            //促销类型
            string saleType = salePriceRet.SaleType;
            try
            {
                /****先计算出本次销售数量****/
                for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
                {
                    // Each grid row holding the same item under the same promotion sheet (the
                    // SpecSheet column) adds its item_qty to boughtNum; rows without a bi_item are
                    // skipped.
                    bi_item tempItem = (bi_item)dgvSaleDetail["bi_item", i].Value;
                    if (tempItem != null)
                    {
                        if (Utils.ToStringEx(dgvSaleDetail["SpecSheet", i].Value) == salePriceRet.SaleSheet_no && tempItem.item_id == item.item_id)
                        {
                            boughtNum = boughtNum + Utils.ToDecimal(dgvSaleDetail["item_qty", i].Value);
                        }
                    }
                }
                boughtNum = Math.Abs(boughtNum);
                // When the limit is used up, the price is reset to the regular price for the unit.
                // For unitB that is big_saleprc when positive, otherwise sale_prc × unit_factor
                // (e.g. 2 × 6 = 12). haveSpec becomes false and the promotion type and sheet are
                // cleared, while the quantity is left unchanged.
                if (boughtNum >= limit_qty)
                {
                    if (unitType == CommonSer.unitB)
                    {
                        if (item.big_saleprc > 0)
                        {
                            salePriceRet.Price = item.big_saleprc;
                        }
                        else
                        {
                            salePriceRet.Price = item.sale_prc * item.unit_factor;
                        }
                    }
                    else
                    {
                        salePriceRet.Price = item.sale_prc;
                    }
                    item.haveSpec = false;

                    salePriceRet.SaleType = "";
                    salePriceRet.SaleSheet_no = "";
                }
                else
                {
                    // Otherwise the item counts as promotional. If the remainder is below
                    // |addNum|, the quantity is cut to the remainder with addNum's sign, e.g.
                    // limit 3, bought 2, addNum −5 gives −1.
                    if ((limit_qty - boughtNum) < Math.Abs(addNum))
                    {
                        item_qty = addNum < 0 ? -(limit_qty - boughtNum) : (limit_qty - boughtNum);
                        item.haveSpec = true;
                    }
                    else
                    {
                        item.haveSpec = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            // An exception while reading the grid is swallowed, and whatever item_qty holds at
            // that point is returned.
            return item_qty;
        }
    }
}
