/*
 * Edits the sale card's item lines: it raises or lowers quantities, deletes lines, checks
 * limited-quantity specials and tiered promotions, and recomputes the totals. Each line is a
 * ControlEx.UserItemNew kept in the pnlSaleDetail panel and in listUserItem, and DelItem also
 * removes its match from itemList, so a removal has to touch all of these. A quantity edit runs in
 * a fixed order: authorization, refusal checks, validation by FrmCommonNew.ChangQty, the line
 * update through ChangeQty, a pos_log entry, an optional video-overlay message, and last
 * StatisTotal. Deletion goes through DelItem, whose SetOrderby renumbers the rows and checks the
 * first one, which is then reselected through saleItem_Click.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;


namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// 销售卡片
    /// </summary>
    public partial class USaleCard : UserControl
    {
        /// <summary>
        /// 获取特价商品，超过特价数量后折回原价
        /// </summary>
        /// <param name="salePriceRet"></param>
        /// <param name="unitType"></param>
        /// <param name="item"></param>
        /// <param name="peanEx"></param>
        /// <returns></returns>
        private decimal GetSpecAny(SalePriceRet salePriceRet, string unitType, bi_item item, ControlEx.UserItemNew peanEx)
        {
            // Returns how much of item.item_qty may still sell at the special price, and changes
            // salePriceRet and peanEx in place. If the special's limit is already used up, the
            // price falls back to the regular price. If an exception occurs, it returns whatever
            // qty holds at that point, which starts as the full item quantity.
            decimal qty;
            qty = item.item_qty;
            decimal limit = salePriceRet.Limit_Qty;
            decimal salecount = 0;
            string saleType = salePriceRet.SaleType;
            try
            {
                List<ControlEx.UserItemNew> listPanel = new List<ControlEx.UserItemNew>();
                foreach (var control in pnlSaleDetail.Controls)
                {
                    if (control is ControlEx.UserItemNew)
                    {
                        listPanel.Add((ControlEx.UserItemNew)control);
                    }
                }
                // Counts how much of this item already sits on lines bound to the same special
                // sheet. The absolute value is taken so that negative (return) quantities count
                // toward the limit too.
                salecount = Math.Abs(listPanel.Sum(t => t.SpecSheet == salePriceRet.SaleSheet_no && (t.itemInfo.item_id == item.item_id) ? t.item_qty : Decimal.Zero));
                // Once the limit is reached, the caller's salePriceRet is turned back into a
                // regular price, and its special type and sheet are cleared so that later steps
                // treat the line as non-special.
                if (salecount >= limit) //超过特价数量
                {
                    if (unitType == "B")
                    {
                        //在保证大单位售价的情况下
                        if (item.big_saleprc > 0)
                        {
                            salePriceRet.Price = item.big_saleprc;
                        }
                        else
                        {
                            // With no stored big-unit price, the big-unit price is derived from
                            // the unit price: for example, sale_prc 2.5 × unit_factor 12 gives 30.
                            salePriceRet.Price = item.sale_prc * item.unit_factor;
                        }
                    }
                    else
                    {
                        salePriceRet.Price = item.sale_prc;
                    }
                    peanEx.itemInfo.haveSpec = false;
                    salePriceRet.SaleType = "";
                    salePriceRet.SaleSheet_no = "";
                }
                else
                {
                    // When the remaining allowance is smaller than the requested quantity, the
                    // quantity is capped to that allowance and keeps its sign. Example: limit 5,
                    // salecount 3, item_qty 4 gives 2, and item_qty -4 gives -2.
                    if (limit - salecount < (Math.Abs(item.item_qty)))
                    {
                        qty = item.item_qty < 0 ? -(limit - salecount) : (limit - salecount);
                        peanEx.itemInfo.haveSpec = true;
                    }
                    else
                    {
                        peanEx.itemInfo.haveSpec = true;
                    }
                }
            }
            catch (Exception)
            { }

            return qty;
        }

        private T CopyEntity<T>(T obj)
        {
            // Makes a deep copy by writing obj through DataContractSerializer into memory and
            // reading it back, so only data-contract members are carried over. Any failure gives
            // default(T).
            DataContractSerializer b;
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    b = new DataContractSerializer(typeof(T));
                    b.WriteObject(ms, obj);
                    // The stream must be rewound after writing, or ReadObject would start reading
                    // at its end.
                    ms.Seek(0, SeekOrigin.Begin);  //设置当前流的位置为流的开始
                    return (T)b.ReadObject(ms);
                }
            }
            catch (Exception ex)
            {

            }
            return default(T);
        }
        /// <summary>
        /// 根据当前商品信息删除 相同商品
        /// </summary>
        /// <param name="uItem">当前商品</param>
        /// <param name="haveSpec">是否删除选中的特价行</param>
        private void DelSameItem(ControlEx.UserItemNew uItem, bool haveSpec = false)
        {
            // With haveSpec set, every checked line is removed and uItem is ignored. Otherwise,
            // the lines removed are those with the same item_id and unit_type that are not bundle
            // lines (itemcs_flag "1").
            try
            {
                if (haveSpec)
                {
                    // Iterates over a copied list, because Controls.Remove changes the collection
                    // being walked.
                    foreach (var control in pnlSaleDetail.Controls.Cast<Control>().ToList())
                    {
                        if (control is ControlEx.UserItemNew)
                        {
                            if (((ControlEx.UserItemNew)control).Checked)
                            {
                                pnlSaleDetail.Controls.Remove((Control)control);
                                listUserItem.Remove((ControlEx.UserItemNew)control);
                            }
                        }
                    }
                }
                else
                {
                    // Only the panel is changed inside this loop; listUserItem is pruned
                    // afterwards with RemoveAll, because removing from a List during its own
                    // foreach throws.
                    foreach (ControlEx.UserItemNew t in listUserItem)
                    {
                        if (t.itemInfo.item_id == uItem.itemInfo.item_id && t.unit_type == uItem.unit_type && t.itemInfo.itemcs_flag != "1")
                        {
                            pnlSaleDetail.Controls.Remove((Control)t);
                        }
                    }
                    listUserItem.RemoveAll(t => t.itemInfo.item_id == uItem.itemInfo.item_id && t.unit_type == uItem.unit_type && t.itemInfo.itemcs_flag != "1");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 减少是弹出的提示信息
        /// </summary>
        private bool FrmShowMsg(ControlEx.UserItemNew uItem)
        {
            // Returns true, after showing a message, only for a weighed item (item_flag "01") that
            // was scanned and when the system setting forbids changing scanned weights. Callers
            // stop the edit when it returns true.
            bool flag = false;
            if (uItem.itemInfo.item_flag == "01")// 称重商品
            {
                if (uItem.scanWeight && BizCommonHelper.Instance.GetCZItemUpdateQty())
                {
                    MessageBoxEx.Show(Frm,"扫描的称重商品不允许手动修改数量！", "",false);
                    flag = true;
                }
            }
            return flag;
        }

        //将上一个商品高亮显示
        public void SelectItemUp()
        {
            // Moves the highlight within pnlSaleDetail through bizItemInfo; the next-line variant
            // below works the same way.
            bizItemInfo.SelectItemUpNew(pnlSaleDetail);
        }

     
        //将下一个商品高亮显示
        public void SelectItemNext()
        {
            bizItemInfo.SelectItemNextNew(pnlSaleDetail);
        }

        /// <summary>
        /// 买满促销
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        private bool IsMSPromote(ControlEx.UserItemNew uItem)
        {
            // Returns false when the user must not or chooses not to go on with a tiered-promotion
            // price. It applies only to small-unit ("A") lines with zk_flag "1", outside PlanIn
            // and not bundled.
            bool flag = true;
            //计算允许的当前商品的满输数量
            decimal currentNeedLimitQty = GetMSQty(uItem) + 1;
            if (uItem.unit_type == "A" && uItem.itemInfo.zk_flag == "1" && sellWay != SellWay.PlanIn && uItem.itemInfo.itemcs_flag != "1")
            {
                var result = BizPrice.GetSpecLevelPrice(uItem.itemInfo);
                if (result != null && result.SpecLevels != null)
                {
                    // Checks each quantity from 1 up to the allowed count. Each tier price below
                    // the line's current price is tested against the cost price by
                    // SalePriceLessInPrice.
                    for (int i = 1; i <= currentNeedLimitQty; i++)
                    {
                        //计算的满输的最低售价
                        decimal p = BizCommon.GetSpecLevelPrice(result.SpecLevels, uItem.itemInfo.sale_prc, i, uItem.itemInfo.sale_prc);

                        if (p < uItem.sale_prc)
                        {
                            SalePriceRet priceRet = new SalePriceRet();
                            priceRet.Price = p;
                            priceRet.SaleType = SpecCode.MJCX;
                            var res = BizPrice.SalePriceLessInPrice(uItem.itemInfo.item_id, uItem.itemInfo.in_prc, "A", priceRet, p);
                            // For item_flag "00", a failed check stops the edit outright. A
                            // message without failure is a warning the user confirms with Yes or
                            // rejects with No.
                            if (!res.bResult && uItem.itemInfo.item_flag == "00")
                            {
                                MessageBoxEx.Show(res.errMsg, "", false);
                                return false;
                            }
                            if (!string.IsNullOrEmpty(res.errMsg) && uItem.itemInfo.item_flag == "00")
                            {
                                DialogResult frmrs = MessageBoxEx.Show(Frm,res.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,false);
                                if (frmrs == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 删除当前选中行
        /// </summary>
        public void Delete()
        {
            // Deletes every checked line in turn, then recomputes totals once. Any exception is
            // logged by its message only.
            try
            {
                List<ControlEx.UserItemNew> deleteKeys = GetCheckedItems();
                foreach(ControlEx.UserItemNew uControl in deleteKeys)
                {
                    Delete(uControl);
                }
                StatisTotal();//统计
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex.Message);
            }
        }

        /// <summary>
        /// 删除选中行 
        /// </summary>
        private void Delete(ControlEx.UserItemNew item)
        {
            // Nothing is removed unless the operator passes the "AN" authorization.
            bool sqr = AuthOper.Authorized("AN",string.Empty,string.Empty);
            if (!sqr)
            {
                return;
            }
            DelItem(item);//删除行
            // ChangeQty runs after the line has already left the panel and lists.
            ChangeQty(item, true); //数量总金额的相关处理
            BizLog.AddLog(new pos_log()
            {
                oper_type = Utils.ToStringEx(LogOperType.DeleteItem),
                sheet_no = sheetNo,
                item_id = item.itemInfo.item_id,
                oper_txt = "删除商品，条码为：" + item.itemInfo.item_barcode
            });
            if (SysPara.Instance.setupVideoSet.IsVideo)
            {
                DJVideo djv = new DJVideo();
                string msgstr = "删除商品,货号(" + item.itemInfo.item_subno + ")";
                // Pads the message to a width of 40 before it goes to the video overlay.
                msgstr = djv.PaddingCenter(msgstr, 40);
                List<string> listMsg = new List<string>();
                listMsg.Add(msgstr);
                djv.SendVideoMsg(Utils.ToStringEx(LogOperType.DeleteItem), listMsg);
            }
            // When the last line is gone, the status text and the salesperson display are reset
            // through their events.
            if (pnlSaleDetail.Controls.Count == 0) //删除所有商品信息
            {
                if (StateMsg != null)
                {
                    StateMsg("欢迎使用云象pos互联网收银系统，查看帮助可按F1");
                }
                if (SaleMan != null)
                {
                    SaleMan(String.Empty);
                }
            }
            else
            {
                // Otherwise, the lines now checked are reselected so the item details refresh; the
                // SetOrderby call inside DelItem has checked the first row.
                List<ControlEx.UserItemNew> deleteKeys = GetCheckedItems();
                foreach (ControlEx.UserItemNew ctrl in deleteKeys)
                {
                    saleItem_Click(ctrl, null);
                }
            }
        }

        /// <summary>
        /// 数量+
        /// </summary>
        public void AddQty(ControlEx.UserItemNew item, decimal qty)
        {
            // Raises a line's quantity by one step. A limited special may need the line to be
            // rebuilt, which is handled below. Requires the "A0" authorization.
            bool sqr = AuthOper.Authorized("A0", string.Empty, string.Empty);
            if (!sqr)
            {
                return;
            }
            if (item.zkm != null)
            {
                MessageBoxEx.Show(Frm,"已使用折扣码的商品不能改数量！", "",false);
                return;
            }
            if (item.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(Frm,"零售特价打包不允许修改数量！", "",false);
                return;
            }
            if (FrmShowMsg(item))
            {
                return;
            }

            // In PlanIn (return) mode, the caller's qty is lowered by one, making the return
            // larger. With isNoPayRet set, the result may not exceed the original quantity in
            // absolute terms: for example, an original 3 allows -3 but rejects -4.
            if (sellWay == SellWay.PlanIn)
            {
                qty -= 1;
                if (isNoPayRet)
                {
                    if (Math.Abs(qty) > Math.Abs(item.itemInfo.item_qty))
                    {
                        MessageBoxEx.Show(Frm,"按单退货数量不能大于原销售数量！", "",false);
                        return ;
                    }
                }
            }
            else
            {
                // In every other mode, the passed qty is replaced by the line quantity plus one.
                qty = item.item_qty + 1;
            }
            // Works on a copy, so the price lookup and the flags set below do not change the
            // existing line's itemInfo.
            bi_item itemInfo = CopyEntity(item.itemInfo);
            decimal? reAddQty = null;
            SalePriceRet salePriceRet = BizPrice.GetSalePrice(itemInfo,sheetNo, item.unit_type, vipType, isIntegral, 1m, vipInfo , 0m, false);
            // For a limited-quantity special that the line currently has, the line is removed and
            // re-added through AddSpecSaleItem with the new quantity. Its edited price, remark,
            // salesperson and scan flag are carried over, so that the special limit is reapplied.
            if (salePriceRet.Limit_Type == 1 && salePriceRet.Limit_Qty > 0 && item.itemInfo.haveSpec)
            {
                bool scanWeight = item.scanWeight;
                itemInfo.sale_oldPrc = item.sale_prc;
                itemInfo.haveSpec = false;
                decimal decQty = item.item_qty;
                decimal editPrice = 0;
                if (item.EditPrice != 0)
                {
                    editPrice = item.EditPrice;
                }
                string remark = item.item_demo;
                string saleMan = item.SaleMan;
                pnlSaleDetail.Controls.Remove(item);
                listUserItem.Remove(item);
                if (sellWay == SellWay.PlanIn)
                {
                    itemInfo.item_qty = decQty - 1;
                }
                else
                {
                    itemInfo.item_qty = decQty + 1;
                }
                // The old control is gone at this point, so reAddQty holds the new quantity for
                // the log and the video message below.
                reAddQty = itemInfo.item_qty;
                AddSpecSaleItem(itemInfo, item.unit_type, sellWay, false, itemInfo.item_qty, item.itemcolorcm, scanWeight, false, false, editPrice, remark, saleMan, false);
            }
            else
            {
                // On the normal path, the tiered-promotion check and ChangQty's validation must
                // both pass before the quantity is written.
                if (!IsMSPromote(item)) return;
                if (FrmCommonNew.ChangQty(item, qty, sellWay, listUserItem))
                {
                    string dr = item.itemInfo.poison_flag;
                    // Normalizes poison_flag: null, empty or blank becomes "0". Any other value
                    // marks the item as counted in poisonQty for tobacco-and-alcohol trade in Sale
                    // mode.
                    dr = string.IsNullOrEmpty(dr) ? "0" : dr.Trim();
                    if (dr == "")
                        dr = "0";
                    if (sellWay == SellWay.Sale && SysPara.Trade == PosTrade.TobaccoAndAlcohol && dr != "0")
                        poisonQty++;
                    item.item_qty = qty;
                    ChangeQty(item, true); //数量总金额的相关处理 
                }
            }
            BizLog.AddLog(new pos_log()
            {
                oper_type = Utils.ToStringEx(LogOperType.ModifyQty),
                item_id = item.itemInfo.item_id,
                sheet_no = sheetNo,
                oper_txt = "数量增加为：" + (reAddQty ?? item.item_qty).ToString()
            });
            if (SysPara.Instance.setupVideoSet.IsVideo)
            {
                DJVideo djv = new DJVideo();
                string msgstr = "商品,货号(" + item.itemInfo.item_subno + ")数量增加为:" + (reAddQty ?? item.item_qty).ToString();
                msgstr = djv.PaddingCenter(msgstr, 40);

                List<string> listMsg = new List<string>();
                listMsg.Add(msgstr);
                djv.SendVideoMsg(Utils.ToStringEx(LogOperType.ModifyQty), listMsg);
            }

            StatisTotal(); //统计数量金额
        }

        /// <summary>
        /// 数量-
        /// </summary>
        public void SubQty(ControlEx.UserItemNew item, decimal qty)
        {
            // Lowers a line's quantity by one step. Results of zero or less either delete the line
            // or, in PlanIn, move a return toward zero. Requires the "A0" authorization.
            bool sqr = AuthOper.Authorized("A0", string.Empty, string.Empty);
            if (!sqr)
            {
                return;
            }
            if (item.zkm != null)
            {
                MessageBoxEx.Show(Frm,"已使用折扣码的商品不能改数量！", "",false);
                return;
            }
            if (item.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(Frm,"零售特价打包不允许修改数量！", "",false);
                return;
            }
            // In PlanIn, return quantities are negative, so "less" means one step toward zero: for
            // example, -3 becomes -2. In the other modes the line quantity drops by one.
            if (sellWay == SellWay.PlanIn)
            {
                qty = item.item_qty + 1;
            }
            else
            {
                qty = item.item_qty - 1;
            }
            // A negative result in PlanIn is still a valid return and goes through ChangQty. In
            // other modes, for example 0.5 going to -0.5, the line is deleted instead.
            if (qty < 0)//订货退货如果数量小于0自动+1
            {
                if (sellWay == SellWay.PlanIn)
                {
                    if (FrmCommonNew.ChangQty(item, qty, sellWay, listUserItem))
                    {
                        string dr = item.itemInfo.poison_flag;
                        dr = string.IsNullOrEmpty(dr) ? "0" : dr.Trim();
                        if (dr == "")
                            dr = "0";
                        if (sellWay == SellWay.PlanIn && SysPara.Trade == PosTrade.TobaccoAndAlcohol && dr != "0")
                            poisonQty++;
                        item.item_qty = qty;
                        ChangeQty(item, true); //数量总金额的相关处理 
                    }
                }
                else
                {
                    Delete(item);
                }
            }
            else if (qty == 0)
            {
                // Reaching zero deletes the line: for example, 1 going to 0 in Sale, or -1 going
                // to 0 in PlanIn.
                Delete(item);
            }
            else
            {
                if (item.itemInfo.itemcs_flag == "1")
                {
                    MessageBoxEx.Show(Frm,"零售特价打包不允许修改数量！", "",false);
                    return;
                }
                if (FrmShowMsg(item))
                {
                    return;
                }
                if (item.item_qty <= 1 && (sellWay == SellWay.PlanOrder || sellWay == SellWay.Sale || sellWay == SellWay.StockOut || sellWay == SellWay.StockChange))
                {
                    MessageBoxEx.Show(Frm,"数量小于等于1时不允许再减少！", "",false);
                    return;
                }
                if (item.item_qty == -1 && sellWay == SellWay.PlanIn)
                {
                    MessageBoxEx.Show(Frm,"数量已经是-1不允许再减少！", "",false);
                    return;
                }
                // A fractional return quantity in PlanIn is not reduced: for example, -0.5 would
                // become 0.5 and is refused here.
                if (item.item_qty > -1 && item.item_qty < 0 && sellWay == SellWay.PlanIn)
                {
                    MessageBoxEx.Show(Frm,"数量不允许再减少！", "",false);
                    return;
                }
                if (FrmCommonNew.ChangQty(item, qty, sellWay, listUserItem))
                {
                    string dr = item.itemInfo.poison_flag;
                    dr = string.IsNullOrEmpty(dr) ? "0" : dr.Trim();
                    if (dr == "")
                        dr = "0";
                    // poisonQty is lowered only in Sale mode, mirroring the increase in AddQty.
                    if (sellWay == SellWay.Sale && SysPara.Trade == PosTrade.TobaccoAndAlcohol && dr != "0")
                        poisonQty--;
                    item.item_qty = qty;
                    ChangeQty(item, true); //数量总金额的相关处理
                }
                // Only this positive-result branch logs a quantity change; deletions are logged by
                // Delete.
                BizLog.AddLog(new pos_log()
                {
                    oper_type = Utils.ToStringEx(LogOperType.ModifyQty),
                    item_id = item.itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "数量减少为：" + item.item_qty.ToString(),
                });
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo djv = new DJVideo();
                    string msgstr = "商品,货号(" + item.itemInfo.item_subno + ")数量减少为:" + item.item_qty.ToString();
                    msgstr = djv.PaddingCenter(msgstr, 40);

                    List<string> listMsg = new List<string>();
                    listMsg.Add(msgstr);
                    djv.SendVideoMsg(Utils.ToStringEx(LogOperType.ModifyQty), listMsg);
                }
            }
            // Totals are recomputed after any change, but the early returns above skip this.
            StatisTotal();
        }

        //从销售列表中删除
        private void DelItem(ControlEx.UserItemNew uContrl)
        {
            // Removes a line from the panel, listUserItem and its Order/item_id match in itemList,
            // and lowers poisonQty by the removed quantity. Deleting a bundle line removes every
            // line with the same master_id.
            bool isDelWLJJ = false;
            int count = pnlSaleDetail.Controls.Count;
            if (uContrl.itemInfo.itemcs_flag == "1")
            {
                // Deleting a bundle line removes every line that shares its master_id. The loop
                // runs over a copy, as it removes lines from the panel's Controls.
                foreach (ControlEx.UserItemNew ctrl in pnlSaleDetail.Controls.Cast<ControlEx.UserItemNew>().ToList())
                {
                    if (ctrl.itemInfo.master_id == uContrl.itemInfo.master_id)
                    {
                        isDelWLJJ = true;
                        ControlEx.UserItemNew result = itemList.Find(t => t.Order == ctrl.Order && t.itemInfo.item_id == ctrl.itemInfo.item_id);
                        if (result != null)
                        {
                            itemList.Remove(result);
                        }
                        pnlSaleDetail.Controls.Remove(ctrl);
                        listUserItem.Remove(ctrl);
                        string dr = ctrl.itemInfo.poison_flag;
                        dr = string.IsNullOrEmpty(dr) ? "0" : dr.Trim();
                        if (dr == "")
                            dr = "0";
                        if (sellWay == SellWay.Sale && SysPara.Trade == PosTrade.TobaccoAndAlcohol && dr != "0")
                        {
                            // Lowers the counter by each removed line's own quantity.
                            poisonQty -= ctrl.item_qty;
                        }
                    }
                }
            }
            else
            {
                ControlEx.UserItemNew result = itemList.Find(t => t.Order == uContrl.Order && t.itemInfo.item_id == uContrl.itemInfo.item_id);
                if (result != null)
                {
                    itemList.Remove(result);
                }
                pnlSaleDetail.Controls.Remove(uContrl);
                listUserItem.Remove(uContrl);
                string dr = uContrl.itemInfo.poison_flag;
                dr = string.IsNullOrEmpty(dr) ? "0" : dr.Trim();
                if (dr == "")
                    dr = "0";
                if (sellWay == SellWay.Sale && SysPara.Trade == PosTrade.TobaccoAndAlcohol && dr != "0")
                {
                    poisonQty -= uContrl.item_qty;
                }
            }
            // After a bundle deletion, the call repeats on the same line. Its master_id group is
            // already gone, so the second pass matches nothing, leaves isDelWLJJ false and ends in
            // SetOrderby.
            if (isDelWLJJ) //删除物料关联中删除自己
            {
                DelItem(uContrl);
            }
            else //普通方式删除
            {
                SetOrderby();
            }
        }

        /// <summary>
        /// 统计总金额总数量
        /// </summary>
        public void StatisTotal(bool sendNFC = true)
        {
            // Rebuilds the totals from every line in the panel. It updates dTotal, the piece and
            // quantity labels, uTotalAmt and the customer display, and raises change notifications
            // only when the amount or quantity differs from the last recorded values.
            decimal decTotalQty = 0;
            dTotal = 0;
            decimal decTotalJS = 0;
            decimal fristRow = 0;
            int pnlIndex = 0;
            string cashAmt;
            foreach (ControlEx.UserItemNew t in pnlSaleDetail.Controls.OfType<ControlEx.UserItemNew>())
            {
                if (SysPara.Trade == PosTrade.SmallShop || SysPara.Trade == PosTrade.RetrailChain)
                {
                    // Each line amount is rounded to two decimals through its text form before it
                    // is added. SmallShop and RetrailChain trades also add each line's add_amt.
                    dTotal += (Convert.ToDecimal(t.sale_amt.ToString("0.00")) + Convert.ToDecimal(t.add_amt.ToString("0.00")));
                }
                else
                {
                    dTotal += Convert.ToDecimal(t.sale_amt.ToString("0.00"));
                }
                decTotalQty += t.item_qty;
                // A weighed line that is not a pack counts as one piece whatever its weight. Other
                // lines count the absolute value of their quantity.
                if (t.itemInfo.item_flag == "01" && t.itemInfo.itemcs_flag != "1")
                {
                    decTotalJS += 1;
                }
                else
                {
                    decTotalJS += Math.Abs(t.item_qty);
                }
                // The first panel row's amount is kept for the customer display when the total is
                // not to be sent.
                if (pnlIndex == 0)
                {
                    fristRow = t.sale_amt;
                }
                pnlIndex++;
            }
            if (sellWay == SellWay.PlanIn)
            {
                // In PlanIn, the total is always shown as negative, whatever the signs of the
                // lines.
                dTotal = -Math.Abs(dTotal);
            }
            if (BizSystem.IsSendTotalAmt())
            {
                display_info disOne = new display_info();
                disOne.disCmd = DisCmd.Last;
                disOne.disText = new string[] { Utils.ToStringAmtN(dTotal.ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma) };
                Display.SendDis(disOne);
            }
            else
            {
                display_info disOne = new display_info();
                disOne.disCmd = DisCmd.Last;
                disOne.disText = new string[] { Utils.ToStringAmtN(fristRow.ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma) };
                Display.SendDis(disOne);
            }
            cashAmt = Utils.ToStringAmtN(dTotal.ToString("0.00"), SysPara.Instance.setupOpSet.IsAmtAddComma);
            lblTotalJS.Text = decTotalJS.ToString("0.00");
            lblTotalQty.Text = decTotalQty.ToString("0.00");
            uTotalAmt.sale_amt = cashAmt;
            // tmpAmt is updated only when sendNFC is true. After a call with sendNFC false, the
            // same amount still counts as changed on the next call and fires the notifications
            // again.
            if (tmpAmt != dTotal || tmpQty != decTotalQty)
            {
                lblTotal_TextChanged(null, null);
                if (sendNFC)
                {
                    tmpAmt = dTotal;
                }
                tmpQty = decTotalQty;
                if (this.OnTotalAmtQtyChange != null)
                    this.OnTotalAmtQtyChange();
            }
        }

        //重置表行号
        private void SetOrderby()
        {
            // Numbers the rows in descending order, so the first panel control gets the highest
            // Order: with 3 rows they get 3, 2 and 1. It checks the first row and makes at most
            // one hidden row visible.
            int i = 0;
            int fCount = 0;
            int num = pnlSaleDetail.Controls.Count;
            foreach (ControlEx.UserItemNew t in pnlSaleDetail.Controls.OfType<ControlEx.UserItemNew>())
            {
                if (!pnlSaleDetail.Controls[i].Visible)
                {
                    if (fCount == 0)
                    {
                        pnlSaleDetail.Controls[i].Visible = true;
                        fCount++;
                    }
                }
                if (i == 0)
                {
                    t.Checked = true;
                }
                t.Order = num - i;
                i++;
            }
            if (pnlSaleDetail.Controls.Count > 0) 
            {
                // The paging panel shows when the rows at their height exceed the panel: for
                // example, 10 rows × 40 = 400 against a height of 350.
                if (listUserItem.Count * pnlSaleDetail.Controls[0].Height > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
            }
            else
            {
                pnlPage.Visible = false;
            }
        }

        /// <summary>
        /// 选中商品行
        /// </summary>
        private void saleItem_Click(object sender, EventArgs e)
        {
            // paenEx holds the line now selected, which other members read. The salesperson name
            // is pushed out only when either system setting that requires a salesperson entry is
            // "1".
            paenEx = (ControlEx.UserItemNew)sender;
            SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
            string ba = BizSystem.GetValue(SysIds.PosMustInputToItem, false);
            string ib = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
            if (ba == "1" || ib == "1")
            {
                if (SaleMan != null)
                {
                    SaleMan(paenEx.SaleManName);
                }
            }
        }
    }
}
