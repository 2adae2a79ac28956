/*
 * Adds a scanned or chosen item to the cashier sales grid. There are two variants: a plain one,
 * and one that splits a line when a promotion's quantity limit is reached. Both hold the
 * objAddItem lock, make sure a deal number exists and price the item through BizPrice. They reject
 * zero or below-cost prices, may ask for a batch number, then open weighing or price-entry dialogs
 * depending on item_flag. Finally they hand the row to itemInfo_LS, log the scan and refresh
 * quantity, totals and the display. Weights from continuous-weighing scales live in dictWeight
 * keyed by row flow id, and RemoveFromDictWeight shifts later keys down when one is removed. The
 * promotion variant uses GetSpecAny to count quantity already on the grid under the same promotion
 * sheet, and CopyEntity to clone the item for a remainder row that it adds by calling itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Device;
using System.Drawing;
using System.Threading;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.ControlEx;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 收银销售页面
    /// </summary>
    public partial class FrmMain2 : FrmBase
    {
        #region 添加商品到DataGridView

        /// <summary>
        /// 添加商品到DataGridView
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <param name="unitType"></param>
        /// <param name="isIntegral"></param>
        /// <param name="isScalage"></param>
        /// <param name="searchKey"></param>
        /// <param name="addNum"></param>
        /// <param name="isJF"></param>
        /// <param name="saleAmtQty"></param>
        private void AddDataGridRow(bi_item itemInfo, string unitType, bool isIntegral, bool isScalage, string searchKey, decimal addNum, bool isJF = false, decimal? saleAmtQty = 0)
        {
            try
            {
                // Serializes item additions so two scans cannot fill the same flowId row at once;
                // the lock is released in finally on every exit path, including the early returns
                // below.
                Monitor.Enter(objAddItem);
                // Total of all weights recorded for earlier rows on a continuous-weighing scale;
                // it is handed to the weighing dialog further down.
                decimal elephantWeight = dictWeight.Sum(x => x.Value);//需要吸塑秤大象时的重量
                // Without an open deal number the DealNow child form is shown first; if the number
                // is still empty after it closes, the item is not added.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }

                decimal saleAmt = 0;//计算金额
                bool needConWeight = true;//是否需要连续计量设备

                // 获得售价与感相关信息
                #region

                SalePriceRet salePriceRet = BizPrice.GetSalePrice(itemInfo, unitType, this.vipType, isIntegral, 0, this.vipInfo);
                // For the manufacturer special case the amount is the price itself, not multiplied
                // by quantity; otherwise, e.g. price 3.50 and item_qty 2 give 7.00.
                if (itemInfo.itemcs_flag == "1") saleAmt = salePriceRet.Price.Value;//厂商特例
                else
                {
                    saleAmt = salePriceRet.Price.Value * itemInfo.item_qty;
                    // When isJF is set, saleAmtQty replaces the looked-up unit price both here and
                    // for price at the later assignment.
                    if (isJF)
                    {
                        saleAmt = saleAmtQty.ToDecimal() * itemInfo.item_qty;
                    }
                }

                bool isAllowEditPriceToWeigh = false;//允许先称重再录入价格
                string scaleName = base.setupSet.SelScaleShow.scalgeName;
                // An empty scale name is replaced by the "无电子秤_none" marker, which every later
                // scale check compares against to mean no scale is configured.
                if (string.IsNullOrEmpty(scaleName))
                {
                    scaleName = "无电子秤_none";
                }

                // Price validation is skipped for non-barcode items ("03") and manufacturer
                // special cases, because their price is entered by hand later.
                if (itemInfo.item_flag != "03" && itemInfo.itemcs_flag != "1")
                {
                    //item_flag 类型  00 标准条码 01 定量条码 02 不定量条码 03 非条码 04 计贯条码 05 定值条码
                    // 吸塑秤
                    if ((itemInfo.item_flag == "01" && salePriceRet.Price.Value == 0 && setupSet.setupOpSet.IsAllowEditPrice_Weight) && scaleName != "无电子秤_none")//基础选项中配置允许也是销售判断
                    {
                        isAllowEditPriceToWeigh = true;
                    }
                    else
                    {
                        if (salePriceRet.Price.Value == 0)
                        {
                            MessageBoxEx.Show(this, "价格未录入,不能销售！");
                            return;
                        }
                        //判断售价是否低于进价
                        Result rst = BizPrice.SalePriceLessInPrice(itemInfo.item_id, itemInfo.unit_type == "B" ? itemInfo.big_inprc : itemInfo.in_prc, unitType, salePriceRet, salePriceRet.Price.Value);
                        if (!rst.bResult && itemInfo.item_flag == "00")
                        {
                            MessageBoxEx.Show(rst.errMsg);
                            return;
                        }
                        if (!string.IsNullOrEmpty(rst.errMsg) && itemInfo.item_flag == "00")
                        {
                            DialogResult res = MessageBoxEx.Show(this, rst.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (res == DialogResult.No)
                            {
                                return;
                            }
                        }
                        // IsLowestSalePrice returning true stops the add; its own check and any
                        // message come from that method.
                        if (IsLowestSalePrice(itemInfo, unitType, salePriceRet.Price.Value))
                            return; // 通关定价模式为门店模式
                    }
                }
                #endregion

                // flowId is the grid row to fill; when it points past the last row, one empty row
                // is appended first.
                if (flowId >= dgvSaleDetail.Rows.Count)
                {
                    dgvSaleDetail.Rows.Add(1);
                }
                // Batch selection runs only when the IsPosSalePC system value is "1". For "05"
                // items the batch and validity flag come from the parent item returned by
                // GetLevelItemId, with -5 mapped to id 0. Cancelling the batch dialog aborts the
                // add; otherwise its batch number, birth date and validity are written onto the
                // item.
                if (BizSystem.GetValue(SysIds.IsPosSalePC, false) == "1")
                {
                    var curItemId = itemInfo.item_id;
                    var validFlag = itemInfo.valid_flag == "1";
                    //判断是否虚拟货号, 卖组合货号
                    if (itemInfo.item_flag == "05")
                    {
                        var parentId = bizItemInfo.GetLevelItemId(itemInfo.item_id);
                        curItemId = parentId == -5 ? 0 : parentId;
                        validFlag = bizItemInfo.GetValidFlagItemId(curItemId) == "1";
                    }
                    if (validFlag)
                    {
                        using (var frm = new FrmSelPCNo(SysPara.StockNo, curItemId))
                        {
                            frm.TopMost = true;
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            if (!(frm.ShowDialog() == DialogResult.OK))
                            {
                                return;
                            }
                            itemInfo.pcNo = frm.pcNo;
                            itemInfo.birthDate = frm.birthDate;
                            itemInfo.valid_days = frm.validDate;
                        }
                    }
                }

                // Unit type and integral flag are stored on the item so itemInfo_LS and the
                // dialogs below see the values used for pricing.
                itemInfo.unit_type = unitType;
                itemInfo.is_integral = salePriceRet.Is_integral ? "1" : "0";
                decimal price = salePriceRet.Price.Value;
                if (isJF)
                {
                    price = saleAmtQty.ToDecimal();
                }
                // The weighing dialog opens only for a scale-enabled call on an "01" or "05"
                // barcode in unit "A" with a configured scale, and never for the manufacturer
                // special case.
                if (isScalage && (itemInfo.item_flag == "01" || itemInfo.item_flag == "05") && (scaleName != "无电子秤_none" && itemInfo.unit_type == "A") && itemInfo.itemcs_flag != "1")//称重条码并且不是厂商特例退货
                {
                    //判断数量是否为大于0
                    if ((isAllowEditPriceToWeigh == true || setupSet.setupOpSet.IsAllowEditPrice_Weight) && itemInfo.sale_prc == 0)
                    {
                        using (FrmItemEdit frm = new FrmItemEdit(OperType.修改金额, itemInfo, unitType))
                        {

                        frm.Location = new Point(base.Width / 2 - frm.Width / 2, base.Height / 2 - frm.Height / 2);
                        frm.StartPosition = FormStartPosition.Manual;
                        if (!(frm.ShowDialog() == DialogResult.Yes)) return;
                        decimal dPrice = frm.Result;

                        if (IsLowestSalePrice(itemInfo, unitType, dPrice)) return;  // 通关定价模式为门店模式

                        itemInfo.org_prc = dPrice;
                        salePriceRet.Price = dPrice;
                        itemInfo.big_saleprc = itemInfo.sale_oldPrc = itemInfo.sale_prc = itemInfo.org_prc;
                        price = BizPrice.GetSalePrice(itemInfo, unitType, this.vipType, false, 0, this.vipInfo).Price.ToDecimal();

                        }
                    }


                    // The weighing dialog gets the unit price and the accumulated weight. On OK
                    // its weight (deckg) becomes item_qty and its amount (deAmt) becomes saleAmt
                    // and org_prc; any other result aborts the add.
                    using (FrmScaleItem frmScaleItem = new FrmScaleItem(itemInfo, salePriceRet.Price.Value, elephantWeight))
                    {
                    DialogResult res = frmScaleItem.ShowDialog();


                    if (res != DialogResult.OK)
                    {
                        return;
                    }
                    saleAmt = frmScaleItem.deAmt;
                    itemInfo.item_qty = frmScaleItem.deckg;
                    itemInfo.org_prc = frmScaleItem.deAmt;

                    // The weight is kept against flowId only when continuous weighing applies; see
                    // AddToDictWeight.
                    AddToDictWeight(scaleName, frmScaleItem.deckg);

                    // The weighed quantity replaces the requested quantity passed on to
                    // itemInfo_LS.
                    addNum = itemInfo.item_qty;

                    }
                }

                //需求：2.0面不去称条码非重量条码标价 在pos前台显示标价是标签上价格 没有标签价去手动输入价格 --start
                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02" || itemInfo.item_flag == "05")
                {
                    needConWeight = false;
                }
                else if (itemInfo.item_flag == "03" && itemInfo.itemcs_flag != "1") // 厂商特例: 退货输入退货金额
                {
                    using (FrmItemEdit frm = new FrmItemEdit(OperType.修改金额, itemInfo, unitType))// 输入价格
                    {
                    frm.Location = new Point(base.Width / 2 - frm.Width / 2, base.Height / 2 - frm.Height / 2);
                    frm.StartPosition = FormStartPosition.Manual;
                    if (!(frm.ShowDialog() == DialogResult.Yes))
                    {
                        return;
                    }

                    decimal itemPrice = frm.Result;
                    itemInfo.org_prc = itemPrice;
                    // 取价格
                    itemInfo.big_saleprc = itemInfo.sale_oldPrc = itemInfo.sale_prc = itemInfo.org_prc;
                    price = BizPrice.GetSalePrice(itemInfo, unitType, this.vipType, false, 0, this.vipInfo).Price.ToDecimal();

                    saleAmt = price * itemInfo.item_qty;
                    }
                }
                //需求：2.0面不去称条码非重量条码标价 在pos前台显示标价是标签上价格 没有标签价去手动输入价格 --end

                itemInfo_LS(itemInfo, needConWeight, unitType, saleAmt, price, salePriceRet, addNum, searchKey);



                //2.1增加日志
                string sOperText = FrmCommon.GetScanItemOperText(itemInfo);
                // Each added item is logged as operation type "20", tied to the current sheet
                // number.
                BizLog.AddLog(new pos_log()
                {
                    item_id = itemInfo.item_id,
                    sheet_no = this.sheetNo,
                    oper_txt = sOperText,
                    oper_type = "20"
                });


                // Quantity and totals are recomputed only after itemInfo_LS has filled the row, so
                // the new item is included.
                ChangeQty(itemInfo);
                StatisTotal(true);

                // 更改主副屏图片显示
                Pub.ShowDisplay.ShowDisplayImg(itemInfo.item_id.ToString());

                //当切换删除时候panlPayDisplay  在输入商品时候  会显示银联看板 这里是修复 如果在切换时候 panlPayDisplay 是在显示状态
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller gets no failure signal; the
                // lock is still released in finally.
                MILELOR.Utility.Log.Error(ex);
            }
            finally
            {
                Monitor.Exit(objAddItem);
            }
        }


        /// <summary>
        /// 吸塑秤，记录重量
        /// </summary>
        /// <param name="scaleName"></param>
        /// <param name="dWeight"></param>
        private void AddToDictWeight(string scaleName, decimal dWeight)
        {
            // A weight is recorded only when continuous weighing is enabled and the configured
            // scale is a continuous-weight model. An existing entry for the same flowId is left as
            // it was, so the first weight recorded for a row is kept.
            if (base.setupSet.SelScaleShow.IsConWeight && MILELOR.Cloud.POS.Device.ScaleNames.IsContinueWeightScales(scaleName))
            {
                if (!dictWeight.Keys.Contains(flowId))
                {
                    dictWeight.TryAdd(flowId, dWeight);
                }
            }
        }

        /// <summary>
        /// 吸塑秤，清除重量
        /// </summary>
        /// <param name="iSort"></param>
        private void RemoveFromDictWeight(int iSort)
        {
            // Removes the weight for flow id iSort, then renumbers: entries above iSort move down
            // by one. E.g. {1:0.5, 2:0.3, 3:0.2} minus 2 becomes {1:0.5, 2:0.2}.
            if (!dictWeight.Keys.Contains(iSort)) return;
            decimal dRow;
            if (!dictWeight.TryRemove(iSort, out dRow)) return;
            // If the removed entry was the only one, there is nothing to renumber.
            if (!dictWeight.Any()) return;
            // The entries are copied out first because the dictionary is cleared and rebuilt with
            // shifted keys.
            var tmpDice = new ConcurrentDictionary<int, decimal>();
            foreach (var item in dictWeight)
            {
                tmpDice.TryAdd(item.Key, item.Value);
            }
            dictWeight.Clear();
            foreach (var item in tmpDice)
            {
                if (item.Key > iSort)
                {
                    dictWeight.TryAdd(item.Key - 1, item.Value);
                }
                else
                {
                    dictWeight.TryAdd(item.Key, item.Value);
                }
            }
        }

        /// <summary>
        /// 吸塑秤，删除重量
        /// </summary>
        private void RemoveFromDictWeight()
        {
            // Reads the flow id from the cs_flow_id cell of the row holding the current cell, so a
            // current cell must exist.
            int iSort = UtilityHandler.ToIntEx(dgvSaleDetail.Rows[dgvSaleDetail.CurrentCell.RowIndex].Cells[cs_flow_id].Value);

            RemoveFromDictWeight(iSort);
        }


        /// <summary>
        /// 添加商品到DataGridView
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <param name="unitType"></param>
        /// <param name="bIntegral"></param>
        /// <param name="isScalage"></param>
        /// <param name="searchKey"></param>
        /// <param name="addNum"></param>
        private void AddSpecDataGridRow(bi_item itemInfo, string unitType, bool bIntegral, bool isScalage, string searchKey, decimal addNum, int scanshop = 0, bool needConWeight = false, bool reFresh = false, decimal EditPrice = 0, string memo = "", string sSaleMan = "", string saleManName = "")
        {
            // The requested quantity is made positive. SpecNum is the quantity for this row and
            // may be capped by a promotion limit. addNumBack keeps the full request for the
            // remainder row, and saleOldPriceBack keeps the unchanged sale_prc to restore on
            // copies. isJF stays false on this path.
            addNum = Math.Abs(addNum);
            decimal SpecNum = addNum;
            bool isSpec = false;
            decimal addNumBack = addNum;
            decimal saleOldPriceBack = itemInfo.sale_prc;
            bool isJF = false;// 厂商特例退货标志
            try
            {
                Monitor.Enter(objAddItem);


                // Sum of recorded continuous-scale weights, passed to the weighing dialog below.
                decimal elephantWeight = dictWeight.Sum(x => x.Value);//需要吸塑秤大象时的重量


                // As in the plain path, a missing deal number opens DealNow, and the add stops if
                // none is set afterwards.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }
                decimal saleAmt = 0;//计算金额
                SalePriceRet salePriceRet = BizPrice.GetSalePrice(itemInfo, unitType, this.vipType, bIntegral, 0, this.vipInfo);


                // 促销限量拆分
                #region
                if (salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1 && itemInfo.item_flag != "03")
                {
                    SpecNum = GetSpecAny(salePriceRet, unitType, itemInfo, addNum);
                    if (SpecNum != addNum)
                    {
                        isSpec = true;
                    }
                    // thePrice is the normal price for the unit: sale_prc for "A", or sale_prc ×
                    // unit_factor for "B".
                    decimal thePrice = 0;
                    if (unitType == "A")
                    {
                        thePrice = itemInfo.sale_prc;
                    }
                    else if (unitType == "B")
                    {
                        thePrice = itemInfo.sale_prc * itemInfo.unit_factor;
                    }
                    // When the item carries a sale_oldPrc that differs from both the promotion
                    // price and the normal price, outside a refresh, that value becomes the price.
                    // The copy made at the weighing split is such an item: its sale_oldPrc is set
                    // to the dialog's dprice.
                    if ((itemInfo.sale_oldPrc != 0 && itemInfo.sale_oldPrc != salePriceRet.Price && salePriceRet.Price != thePrice && thePrice != 0) && !reFresh)
                    {
                        salePriceRet.Price = itemInfo.sale_oldPrc;

                    }
                }
                #endregion

                if (itemInfo.itemcs_flag == "1")
                {
                    saleAmt = salePriceRet.Price.Value;//厂商特例
                }
                else
                {
                    // The amount uses the possibly capped quantity. E.g. price 2, request 5 and 3
                    // left under the limit give 6 for this row.
                    saleAmt = salePriceRet.Price.Value * SpecNum;
                }
                //需求：2.0面不去称条码非重量条码标价 在pos前台显示标价是标签上价格 没有标签价去手动输入价格 --start
                if (itemInfo.item_flag != "03" && itemInfo.itemcs_flag != "1")
                {
                    //item_flag 类型  00 标准条码 01 定量条码 02 不定量条码 03 非条码 04 计贯条码 05 定值条码
                    if (salePriceRet.Price.Value == 0)
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");
                        return;
                    }
                    //判断售价是否低于进价
                    Result rst = BizPrice.SalePriceLessInPrice(itemInfo.item_id, itemInfo.unit_type == "B" ? itemInfo.big_inprc : itemInfo.in_prc, unitType, salePriceRet, salePriceRet.Price.Value);
                    if (!rst.bResult && itemInfo.item_flag == "00")
                    {
                        MessageBoxEx.Show(rst.errMsg);
                        return;
                    }
                    if (!string.IsNullOrEmpty(rst.errMsg) && itemInfo.item_flag == "00")
                    {
                        DialogResult res = MessageBoxEx.Show(this, rst.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (res == DialogResult.No)
                        {
                            return;
                        }
                    }

                    if (IsLowestSalePrice(itemInfo, unitType, salePriceRet.Price.Value)) return; // 通关定价模式为门店模式
                }
                //需求：2.0面不去称条码非重量条码标价 在pos前台显示标价是标签上价格 没有标签价去手动输入价格 --end
                if (flowId >= dgvSaleDetail.Rows.Count)
                {
                    dgvSaleDetail.Rows.Add(1);
                }
                // Batch selection as in the plain path: "05" items use the parent item, and
                // cancelling aborts.
                if (BizSystem.GetValue(SysIds.IsPosSalePC, false) == "1")
                {
                    var curItemId = itemInfo.item_id;
                    var validFlag = itemInfo.valid_flag == "1";
                    //判断是否虚拟货号, 卖组合货号
                    if (itemInfo.item_flag == "05")
                    {
                        var parentId = bizItemInfo.GetLevelItemId(itemInfo.item_id);
                        curItemId = parentId == -5 ? 0 : parentId;
                        validFlag = bizItemInfo.GetValidFlagItemId(curItemId) == "1";
                    }
                    if (validFlag)
                    {
                        using (var frm = new FrmSelPCNo(SysPara.StockNo, curItemId))
                        {
                            frm.TopMost = true;
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            if (!(frm.ShowDialog() == DialogResult.OK))
                            {
                                return;
                            }
                            itemInfo.pcNo = frm.pcNo;
                            itemInfo.birthDate = frm.birthDate;
                            itemInfo.valid_days = frm.validDate;
                        }
                    }
                }
                string scalage = base.setupSet.SelScaleShow.scalgeName;
                // Empty scale name becomes the no-scale marker used by the weighing condition.
                if (string.IsNullOrEmpty(scalage))
                {
                    scalage = "无电子秤_none";
                }
                itemInfo.unit_type = unitType;
                itemInfo.is_integral = salePriceRet.Is_integral ? "1" : "0";
                decimal price = salePriceRet.Price.Value;
                // Weighing runs under the same conditions as in the plain path; a cancelled dialog
                // aborts the add.
                if (isScalage && (itemInfo.item_flag == "01" || itemInfo.item_flag == "05") && (scalage != "无电子秤_none" && itemInfo.unit_type == "A") && itemInfo.itemcs_flag != "1")//称重条码并且不是厂商特例退货
                {
                    using (FrmScaleItem frmScaleItem = new FrmScaleItem(itemInfo, salePriceRet.Price.Value, elephantWeight))
                    {
                    DialogResult res = frmScaleItem.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        saleAmt = frmScaleItem.deAmt;
                        itemInfo.item_qty = frmScaleItem.deckg;
                        itemInfo.org_prc = frmScaleItem.deAmt;
                        // needConWeight is turned on only for a continuous-weight scale with no
                        // weight yet recorded for flowId; otherwise the caller's value is kept.
                        if (base.setupSet.SelScaleShow.IsConWeight && MILELOR.Cloud.POS.Device.ScaleNames.IsContinueWeightScales(scalage))
                        {
                            if (!dictWeight.Keys.Contains(flowId))
                            {
                                needConWeight = true;
                            }
                        }



                        #region 促销限量 拆分行


                        // With a limited promotion the weighed item is not added by this call. A
                        // copy carrying the weighed quantity, the original sale_prc and the dialog
                        // price in sale_oldPrc is added by a recursive call with weighing off, so
                        // the scale dialog is not shown again. The Monitor is reentrant on the
                        // same thread, so the nested Enter does not block, and each finally exits
                        // once.
                        if (salePriceRet.Limit_Qty > 0 && salePriceRet.Limit_Type == 1)
                        {
                            isSpec = false;
                            bi_item itemInfoCopy = CopyEntity(itemInfo);
                            addNum = itemInfo.item_qty;
                            itemInfoCopy.sale_prc = saleOldPriceBack;
                            itemInfoCopy.sale_oldPrc = frmScaleItem.dprice;
                            itemInfoCopy.haveSpec = false;
                            AddSpecDataGridRow(itemInfoCopy, unitType, bIntegral, false, searchKey, addNum, scanshop, needConWeight, reFresh, 0, memo, sSaleMan, saleManName);
                            return;
                        }
                        #endregion

                        // Without a promotion split, the weighed quantity is this row's quantity.
                        SpecNum = itemInfo.item_qty;
                    }
                    else
                    {
                        return;
                    }
                    }
                }
                // Records this row's weight when continuous weighing applies, through the same
                // first-wins rule.
                if (needConWeight)
                {
                    AddToDictWeight(scalage, SpecNum);
                }

                // Passed to itemInfo_LS as its scale flag; it is cleared for the weighed and label
                // barcode types, as in the plain path.
                bool isNeedScale = true;//是否需要称重
                #region

                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02" || itemInfo.item_flag == "05")
                {
                    isNeedScale = false;
                }
                else if (itemInfo.item_flag == "03" && itemInfo.itemcs_flag != "1") // 厂商特例: 退货输入退货金额
                {
                    // On refresh no price dialog is shown; the item is re-priced from its stored
                    // prices and multiplied by SpecNum.
                    if (reFresh)
                    {
                        price = BizPrice.GetSalePrice(itemInfo, unitType, this.vipType, false, 0, this.vipInfo).Price.ToDecimal();
                        saleAmt = price * SpecNum;
                    }
                    else
                    {
                        // Without refresh the cashier enters a price. It becomes the item's base
                        // prices and sale_oldPrc, and the amount is the re-priced price ×
                        // item_qty; cancelling aborts.
                        using (FrmItemEdit frm = new FrmItemEdit(OperType.修改金额, itemInfo, unitType))// 输入价格
                        {
                        frm.Location = new Point(base.Width / 2 - frm.Width / 2, base.Height / 2 - frm.Height / 2);
                        frm.StartPosition = FormStartPosition.Manual;
                        if (frm.ShowDialog() == DialogResult.Yes)
                        {
                            decimal itemPrice = frm.Result;
                            itemInfo.org_prc = itemPrice;
                            // 取价格
                            itemInfo.big_saleprc = itemInfo.sale_prc = itemInfo.org_prc;
                            price = BizPrice.GetSalePrice(itemInfo, unitType, this.vipType, false, 0, this.vipInfo).Price.ToDecimal();

                            saleAmt = price * itemInfo.item_qty;
                            itemInfo.sale_oldPrc = itemPrice;
                        }
                        else
                        {
                            return;
                        }
                        }
                    }
                }

                // This variant passes SpecNum as the row quantity, plus the scan source, memo,
                // refresh flag and salesman to itemInfo_LS.
                itemInfo_LS(itemInfo, isNeedScale, unitType, saleAmt, price, salePriceRet, SpecNum, searchKey, scanshop, isJF, memo, reFresh, sSaleMan, saleManName);



                //2.1增加pos操作日志
                BizLog.AddLog(new pos_log()
                {
                    item_id = itemInfo.item_id,
                    sheet_no = this.sheetNo,
                    oper_txt = "扫描商品，条码为：" + itemInfo.item_barcode,
                    oper_type = "20"
                });

                #endregion


                // Totals are recomputed only after the row has been filled.
                ChangeQty(itemInfo);
                StatisTotal(true);

                // 更改主副屏图片显示
                Pub.ShowDisplay.ShowDisplayImg(itemInfo.item_id.ToString());

                //当切换删除时候panlPayDisplay  在输入商品时候  会显示银联看板 这里是修复 如果在切换时候 panlPayDisplay 是在显示状态
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;



                #region 再打印点数量项或者重量项
                // When the promotion capped this row, the rest of the request is added as a second
                // row by a recursive call. E.g. limit 3, none in the cart and 5 scanned: this row
                // takes 3 at the promotion price and the call adds 2. The copy resets sale_prc to
                // the original, sets sale_oldPrc to 0 so the override above does not apply, and
                // clears haveSpec. GetSpecAny then runs again, counts the rows already under the
                // promotion sheet and can return the normal price.
                if (isSpec)
                {
                    isSpec = false;
                    bi_item itemInfoCopy = CopyEntity(itemInfo);
                    addNum = addNumBack - SpecNum; //三方品会有大小数量
                    itemInfoCopy.sale_prc = saleOldPriceBack;
                    itemInfoCopy.haveSpec = false;
                    itemInfoCopy.sale_oldPrc = 0;
                    AddSpecDataGridRow(itemInfoCopy, unitType, bIntegral, false, searchKey, addNum, scanshop, needConWeight, reFresh, 0, memo, sSaleMan, saleManName);
                }
                #endregion

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error(ex);
            }
            finally
            {
                // Releases one level of the lock; nested recursive calls each release their own.
                Monitor.Exit(objAddItem);

                if (isSpec)
                {
                    isSpec = false;
                }

                // For scan source 1 on an "01" barcode, the caller's item object gets item_qty
                // reset to 1 after the add.
                if (scanshop == 1 && itemInfo.item_flag == "01")
                {
                    itemInfo.item_qty = 1;
                }
            }
        }

        /// <summary>
        /// 实体复制
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        private T CopyEntity<T>(T obj)
        {
            // Makes a deep copy by a BinaryFormatter serialize and deserialize round trip through
            // memory, so T and everything it references must be marked serializable.
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(ms, obj);
                    // The stream is rewound so deserialization reads from the start of what was
                    // just written.
                    ms.Seek(0, SeekOrigin.Begin);

                    return (T)formatter.Deserialize(ms);
                }

            }
            catch (Exception ex)
            {
                // Failures are logged, and default(T) is returned, which is null for reference
                // types such as bi_item.
                MILELOR.Utility.Log.Error("复制实体出错。" + ex.Message);
            }
            return default(T);

        }

        /// <summary>
        /// 获取促销限量
        /// </summary>
        /// <param name="salePriceRet"></param>
        /// <param name="addNum"></param>
        /// <returns></returns>
        private decimal GetSpecAny(SalePriceRet salePriceRet, string unitType, bi_item item, decimal addNum)
        {

            // Returns addNum unless the promotion limit forces a smaller quantity; it also changes
            // salePriceRet and item.haveSpec as side effects.
            decimal returnResult = addNum;
            decimal dSpecNum = salePriceRet.Limit_Qty;
            decimal dCountRow = 0;
            try
            {

                //循环COM集合
                for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
                {
                    // Rows with no item object, such as an empty trailing row, are skipped.
                    bi_item itemTmp = (bi_item)dgvSaleDetail[cs_bi_item, i].Value;
                    if (itemTmp == null)
                    {
                        continue;
                    }
                    // Only rows with the same item whose SpecSheet cell equals the promotion sheet
                    // number count toward the limit.
                    if (UtilityHandler.ToStringEx(dgvSaleDetail["SpecSheet", i].Value) == salePriceRet.SaleSheet_no && itemTmp.item_id == item.item_id)
                    {
                        dCountRow += UtilityHandler.ToDecimal(dgvSaleDetail[cs_item_qty, i].Value);
                    }

                }

                // The absolute value is taken of the total, so negative rows offset positive ones
                // before the comparison.
                dCountRow = Math.Abs(dCountRow);
                // Once counted quantity reaches the limit, the normal price replaces the promotion
                // price. For "B" that is big_saleprc when positive, else sale_prc × unit_factor;
                // for "A" it is sale_prc. The sale type and sheet are cleared so the row is not
                // tied to the promotion, and addNum is returned unchanged.
                if (dCountRow >= dSpecNum)//如果数量大于则指定价格为非终端价
                {
                    if (unitType == "B")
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
                    //拆分条件
                    if ((dSpecNum - dCountRow) < Math.Abs(addNum))
                    {
                        returnResult = addNum < 0 ? -(dSpecNum - dCountRow) : dSpecNum - dCountRow;
                        item.haveSpec = true;
                    }
                    else
                    {
                        item.haveSpec = true;
                    }

                }

            }
            catch (Exception ex)
            {
                // On an error nothing is capped: the original addNum is returned.
                MILELOR.Utility.Log.Error("促销限量拆分判断出错。" + ex.Message);
            }
            return returnResult;
        }
        #endregion

    }
}
