/*
 * Adds an item to the sale grid of the main sales form after pricing and checking it. Each call
 * holds a shared static lock and makes sure a deal number exists. It gets the sale price from
 * BizPrice and checks it against zero, cost and minimum price. Weighing on a scale or a typed-in
 * price can then change the quantity and amount. In the clothing trade it resolves color and size
 * from the barcode, a single row or a picker dialog, can ask for a batch, and hands each resolved
 * line to itemInfo_FZ before logging the scan and updating totals and the customer display. The
 * two methods run the same steps and differ only in how the typed-in price block is laid out.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.EmployGoal;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer.SaleIO;
using MILELOR.Common;
using MILELOR.Tools;
using MILELOR.Utility;
using ZXing;
using SysIds = MILELOR.Cloud.POS.Model.Static.SysIds;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Enums;
namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 销售界面
    /// </summary>
    public partial class FrmMain2 : FrmBase
    {
        #region 成员对象
        /// <summary>
        /// Static, so one lock is shared by every FrmMain2 instance. Both methods below hold it for
        /// their whole run, so grid additions cannot interleave, and each releases it in its
        /// finally block.
        /// </summary>
        public static object objAddItem = new object();
        /// <summary>
        /// 向表格中添加行
        /// </summary>
        private void AddDataGridRow(bi_item itemInfo, string unitType, bool isScalage, ref bool isConcel, string searchKey = "")
        {
            // Runs the whole add under objAddItem. Any exception is written to Log and swallowed,
            // so callers see a normal return. Every early return still passes through finally and
            // releases the lock. isConcel is set to true only when the color/size picker is
            // cancelled; other early exits leave it as the caller passed it.
            try
            {
                Monitor.Enter(objAddItem);
                // A sale needs a deal number. When none is set, the deal form is shown. If the
                // number is still empty after that form closes, the item is not added.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }

                //商品总额
                decimal dbbillAmt;
                // itFlag starts true and is cleared further down for item_flag 01 and 02. In this
                // method it is only passed on to itemInfo_FZ.
                bool itFlag = true;
                var salePriceRet = BizPrice.GetSalePrice(itemInfo, unitType, this.vipData);
                // For combo detail lines (itemcs_flag 1) the starting amount is the price alone;
                // otherwise it is price times quantity, e.g. 12.50 × 3 = 37.50. Weighing, doubling
                // or a typed-in price below may replace this amount.
                if (itemInfo.itemcs_flag == "1")///套餐明细
                {
                    dbbillAmt = salePriceRet.Price.Value;
                }
                else
                {
                    dbbillAmt = salePriceRet.Price.Value * itemInfo.item_qty;
                }



                // Items with item_flag 03 skip these checks because their price is typed in later.
                // Combo detail lines skip them too.
                if (itemInfo.item_flag != "03" && itemInfo.itemcs_flag != "1")///套餐明细
                {
                    // A zero price blocks the sale outright, before any cost check.
                    if (salePriceRet.Price.Value == 0)
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");
                        return;
                    }
                    // The cost price is chosen from itemInfo.unit_type, which still holds the
                    // incoming value here; it is overwritten with unitType only further down.
                    Result strPrc = BizPrice.SalePriceLessInPrice(itemInfo.item_id, itemInfo.unit_type == "B" ? itemInfo.big_inprc : itemInfo.in_prc, unitType, salePriceRet, dbbillAmt);
                    // The cost check result is acted on only for item_flag 00. A failed result
                    // shows its message and stops. A passing result that still carries a message
                    // asks Yes/No and stops on No.
                    if (!strPrc.bResult && itemInfo.item_flag == "00")
                    {
                        MessageBoxEx.Show(strPrc.errMsg);
                        return;
                    }
                    if (!string.IsNullOrEmpty(strPrc.errMsg) && itemInfo.item_flag == "00")
                    {
                        DialogResult dRes = MessageBoxEx.Show(this, strPrc.errMsg,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dRes == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // The minimum price scales with the unit. For unit B, lowsale_prc 2.00 with
                    // unit_factor 12 gives 24.00, so a price of 20.00 is refused. Any other unit
                    // type, or a minimum of 0, turns the check off.
                    decimal lowSalePrc = 0;
                    if (unitType == "A")///基本类型
                        lowSalePrc = itemInfo.lowsale_prc;
                    else if (unitType == "B")///其他类型
                        lowSalePrc = itemInfo.lowsale_prc * itemInfo.unit_factor;
                    if (salePriceRet.Price.Value < lowSalePrc && lowSalePrc > 0)
                    {
                        MessageBoxEx.Show("不能低于最低售价");
                        return;
                    }
                }

                // Makes sure the grid has a row at index flowId before anything writes to it.
                if (flowId >= this.dgvSaleDetail.Rows.Count)//添加行
                {
                    this.dgvSaleDetail.Rows.Add();
                }

                // An empty scale name is replaced by the no-scale placeholder, so the weighing
                // check below compares against a single value.
                string softName = this.setupSet.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(softName))
                {
                    softName = "无电子秤_none";
                }
                // From here itemInfo carries the requested unit and the integral flag from the
                // price result, and later steps read them from itemInfo.
                itemInfo.unit_type = unitType;
                itemInfo.is_integral = salePriceRet.Is_integral;
                string eleIsDouPrice = BizSystem.GetValue(SysIds.eleIsDouPrice);
                decimal dbprice = salePriceRet.Price.Value;
                // The weighing dialog opens only when the caller asks for it and a scale is
                // configured, for item_flag 01 items in unit A that are not combo detail lines. OK
                // makes the weighed amount both the bill amount and org_prc, and makes the weight
                // the quantity. Cancelling abandons the add.
                if (isScalage)
                {
                    if (itemInfo.item_flag == "01" && softName != "无电子秤_none" && itemInfo.unit_type == "A" && itemInfo.itemcs_flag != "1")//判断商品是否是计量商品
                    {
                        using (FrmScaleItem myscalgeitem = new FrmScaleItem(itemInfo, salePriceRet.Price.Value))
                        {
                            DialogResult Dr = myscalgeitem.ShowDialog();
                            if (Dr == DialogResult.OK)
                            {
                                dbbillAmt = myscalgeitem.deAmt;
                                itemInfo.item_qty = myscalgeitem.deckg;
                                itemInfo.org_prc = myscalgeitem.deAmt;
                                // With eleIsDouPrice set to 1 the weighed amount is doubled, e.g.
                                // 18.00 becomes 36.00. For the two named scale models the weight
                                // is also stored in wList under flowId, once per row index.
                                if (eleIsDouPrice == "1")
                                {
                                    dbbillAmt = dbbillAmt * 2;
                                }
                                //处理称接口大华ACS-A已经大华PBX-OS2系列自动称重获取数量问题
                                if ((softName.Equals("大华ACS-A") || softName.Equals("PBX-OS2系列")) && !wList.Keys.Contains(flowId))
                                    wList.Add(flowId, myscalgeitem.deckg);
                            }
                            else
                                return;
                        }
                    }
                }

                // Only item_flag 01 and 02 clear itFlag; every other flag, including 03, keeps it
                // true.
                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                {
                    itFlag = false;
                }
                // With eleIsDouPrice 1, item_flag 01 amounts are recomputed as price × quantity ×
                // 2. After weighing, this replaces the doubled scale amount: price 10.00 and 1.5
                // kg give 30.00, whatever deAmt was.
                if (itemInfo.item_flag == "01" && eleIsDouPrice == "1" && itemInfo.itemcs_flag != "1")//判断商品是否是计量商品
                {
                    dbbillAmt = salePriceRet.Price.Value * itemInfo.item_qty * 2;
                }
                else if (itemInfo.item_flag == "03" && itemInfo.itemcs_flag != "1")//手工码
                {
                    // The typed price becomes org_prc, sale_prc and big_saleprc. The item is then
                    // priced again, so dbprice and the amount follow it: a typed 8.00 priced back
                    // at 8.00 with quantity 2 gives 16.00. Any dialog result other than Yes
                    // abandons the add.
                    decimal price = 0.0M;
                    using (FrmItemEdit frmItemEdit = new FrmItemEdit(OperType.hwUpdatePrc, itemInfo, unitType))
                    {
                        frmItemEdit.Location = new Point(this.Width / 2 - frmItemEdit.Width / 2, this.Height / 2 - frmItemEdit.Height / 2);
                        frmItemEdit.StartPosition = FormStartPosition.Manual;
                        frmItemEdit.Text = "输入价格";
                        if (frmItemEdit.ShowDialog() == DialogResult.Yes)
                        {
                            price = frmItemEdit.Result;
                        }
                        else
                        {
                            return;
                        }
                    }
                    itemInfo.org_prc = price;
                    itemInfo.sale_prc = itemInfo.big_saleprc = itemInfo.org_prc;
                    dbprice = BizPrice.GetSalePrice(itemInfo, unitType, this.vipData).Price.ToDecimal();
                    dbbillAmt = dbprice * itemInfo.item_qty;
                }

                // Only the clothing trade resolves color and size and calls itemInfo_FZ here. For
                // other trades the method goes straight from pricing to logging and ChangeQty.
                if (SysPara.Trade == PosTrade.Cloth)//服饰
                {
                    List<bi_itemcolorcm> colorcms = null;
                    bi_itemcolorcm colorcm = null;
                    int itemId = itemInfo.item_id;
                    int softId = SysPara.softid;
                    BizClothColorCm clothColorCm = new BizClothColorCm();
                    BizStock BLL = new BizStock();
                    //扫描的条码中即存在颜色又存在尺码，则直接销售，不再显示颜色尺码列表
                    if (!string.IsNullOrWhiteSpace(itemInfo.colorcm_bar))
                    {
                        // A barcode that already names both color and size gives one line
                        // directly, with no lookup and no picker.
                        colorcm = new bi_itemcolorcm();
                        colorcm.color_id = itemInfo.color_id;
                        colorcm.color_name = itemInfo.color_name;
                        colorcm.cm_id = itemInfo.cm_id;
                        colorcm.cm_name = itemInfo.cm_name;
                        colorcm.colorcm_bar = itemInfo.colorcm_bar;
                    }
                    else
                    {
                        // Otherwise the item's color/size table is loaded, narrowed by searchKey.
                        DataTable dt = clothColorCm.SelectColorCm(softId, itemId, searchKey);
                        string isShowStock = BizSystem.GetValue(SysIds.IsShowStock);
                        // When online with stock display on, the table is replaced by stock rows
                        // if any come back. With exactly one defined color/size, the stock query
                        // is narrowed to it; otherwise all stock colors and sizes of the item are
                        // asked for. An empty stock answer keeps the original table.
                        if (SysPara.Net && isShowStock == "1")
                        {
                            List<jxc_stockmoreResult> jxc_stockmore = null;
                            //颜色尺码唯一时查询在库颜色尺码，不唯一时显示全部颜色尺码
                            if (dt != null && dt.Rows.Count == 1)
                            {
                                int? colorId = UtilityHandler.ToIntEx(dt.Rows[0]["color_id"]);
                                int? cmId = UtilityHandler.ToIntEx(dt.Rows[0]["cm_id"]);
                                jxc_stockmore = BLL.GetItemColorCm(SysPara.StockNo, itemId, colorId, cmId);
                            }
                            else
                                jxc_stockmore = BLL.GetItemColorCm(SysPara.StockNo, itemId);
                            if (jxc_stockmore != null && jxc_stockmore.Count > 0)
                                dt = jxc_stockmore.ListToDataTable();
                        }

                        if (dt != null && dt.Rows.Count > 0)//根据型号已定义颜色尺系弹出颜色尺码选择框
                        {
                            // A single row is taken without a picker. Its barcode is looked up in
                            // the same table by softid, item_id, color_id and cm_id; with no
                            // match, colorcm_bar stays unset.
                            if (dt.Rows.Count == 1)//只有一条颜色尺码数据,直接根据型号获取颜色尺寸
                            {
                                colorcm = new bi_itemcolorcm();
                                colorcm.color_id = UtilityHandler.ToIntEx(dt.Rows[0]["color_id"]);
                                colorcm.color_name = UtilityHandler.ToStringEx(dt.Rows[0]["color_name"]);
                                colorcm.cm_id = UtilityHandler.ToIntEx(dt.Rows[0]["cm_id"]);
                                colorcm.cm_name = UtilityHandler.ToStringEx(dt.Rows[0]["cm_name"]);
                                var clrCmRows = dt.Select("softid =" + SysPara.softid + " and item_id=" + itemId + " and color_id=" + colorcm.color_id + " and cm_id=" + colorcm.cm_id);
                                if (clrCmRows != null && clrCmRows.Length > 0)
                                {
                                    colorcm.colorcm_bar = UtilityHandler.ToStringEx(clrCmRows[0]["colorcm_bar"]);
                                }
                            }
                            else
                            {
                                // Several rows open the picker. OK yields a list of picks, each
                                // with its own quantity. Cancel sets isConcel and stops.
                                using (FrmColorCmPub frmColorcmPub = new FrmColorCmPub(dt, itemId, itemInfo.stock_flag, "sale", sellWay))
                                {
                                    frmColorcmPub.StartPosition = FormStartPosition.CenterScreen;
                                    if (frmColorcmPub.ShowDialog() == DialogResult.OK)///用户点击确定按钮
                                    {
                                        colorcms = frmColorcmPub.colorcmList;
                                    }
                                    else
                                    {
                                        isConcel = true;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // Each pick becomes its own grid line through itemInfo_FZ, with itemInfo
                    // reused and overwritten for every pick.
                    if (colorcms != null)
                    {
                        //把填写的颜色尺码信息写入数据表的行中
                        foreach (bi_itemcolorcm colorcm1 in colorcms)
                        {
                            //循环商品，设置批次
                            if (itemInfo.valid_flag == "1" && BizSystem.GetValue(SysIds.IsPosSalePC) == "1")
                            {
                                // A batch is asked per pick when the item has valid_flag 1 and
                                // IsPosSalePC is 1, and the chosen batch and dates go onto
                                // itemInfo before itemInfo_FZ reads it. Cancelling breaks the
                                // loop, so earlier picks stay added and the method still logs and
                                // updates totals.
                                using (FrmSelPCNo frm = new FrmSelPCNo(SysPara.StockNo, itemInfo.item_id, colorcm1.color_id, colorcm1.cm_id))
                                {
                                    frm.TopMost = true;
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        itemInfo.pcNo = frm.pcNo;
                                        itemInfo.birthDate = frm.birthDate;
                                        itemInfo.validDate = frm.validDate;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            itemInfo.color_id = colorcm1.color_id;
                            itemInfo.cm_id = colorcm1.cm_id;
                            decimal currqty = itemInfo.item_qty;//备份数量
                            // The line quantity is the larger of the incoming and the picked
                            // quantity: incoming 1 with picked 3 gives 3, and incoming 2 with
                            // picked 0 gives 2.
                            itemInfo.item_qty = currqty > colorcm1.item_qty ? currqty : colorcm1.item_qty;
                            itemInfo.color_name = colorcm1.color_name;
                            itemInfo.cm_name = colorcm1.cm_name;
                            itemInfo.colorcm_bar = colorcm1.colorcm_bar;
                            // The row at flowId is checked again for each pick, so every pick has
                            // a grid row to fill.
                            if (flowId >= this.dgvSaleDetail.Rows.Count)//添加行
                            {
                                this.dgvSaleDetail.Rows.Add();
                            }
                            itemInfo_FZ(itemInfo, itFlag, unitType, dbbillAmt, dbprice, salePriceRet, colorcm1);
                            // The quantity is put back, so a larger pick does not carry to the next one.
                            itemInfo.item_qty = currqty;//还原数量
                            // A combo detail line takes only the first pick.
                            if (itemInfo.itemcs_flag == "1")///套餐明细
                            {
                                break;
                            }
                        }
                    }
                    else if (colorcm != null)
                    {
                        //判断商品是否启启用批次
                        if (itemInfo.valid_flag == "1" && BizSystem.GetValue(SysIds.IsPosSalePC) == "1")
                        {
                            // The same batch prompt as in the loop, but cancelling here abandons
                            // the whole add.
                            using (FrmSelPCNo frm = new FrmSelPCNo(SysPara.StockNo, itemInfo.item_id, colorcm.color_id, colorcm.cm_id))
                            {
                                frm.TopMost = true;
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    itemInfo.pcNo = frm.pcNo;
                                    itemInfo.birthDate = frm.birthDate;
                                    itemInfo.validDate = frm.validDate;
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                        itemInfo.color_id = colorcm.color_id;
                        itemInfo.cm_id = colorcm.cm_id;
                        decimal currqty = itemInfo.item_qty;//备份数量
                        // A zero or negative quantity becomes 1 for this line. Unlike in the loop
                        // above, it is not restored afterwards.
                        itemInfo.item_qty = currqty > 0 ? currqty : 1;
                        itemInfo.color_name = colorcm.color_name;
                        itemInfo.cm_name = colorcm.cm_name;
                        itemInfo_FZ(itemInfo, itFlag, unitType, dbbillAmt, dbprice, salePriceRet, colorcm);
                    }
                    else
                    {
                        // Reached when the barcode named no color/size and the table was null or
                        // empty.
                        MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！");
                        return;
                    }
                }
                // Logs the scan under the current sheet. ChangeQty then handles the item,
                // StatisTotal(true) updates totals, the customer display shows the item, and the
                // payment panel is hidden if it was open.
                string stras = FrmCommon.GetScanItemOperText(itemInfo);
                //添加日志
                BizLog.AddLog(new pos_log()
                {
                    item_id = itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = stras,
                    oper_type = ((int)LogType.doAllPriceScan).ToStringEx(),
                });
                ChangeQty(itemInfo);
                StatisTotal(true);
                ShowDisplay.ShowDisplayImg(itemInfo.item_id.ToStringEx());///显示客显
                if (this.panlPayDisplay.Visible) this.panlPayDisplay.Visible = false;
            }
            catch (Exception ex)
            {
                // Exceptions end here with no message to the user.
                Log.Error(ex);              
            }
            finally
            {
                // Releases the lock on every path, including each early return.
                Monitor.Exit(objAddItem);
            }
        }
        /// <summary>
        /// 向表格中添加行
        /// </summary>
        private void AddDataGridRow_20260128(bi_item itemInfo, string unitType, bool isScalage, ref bool isConcel, string searchKey = "")
        {
            // Same flow, lock, swallowed exceptions and isConcel rule as the method above. Only
            // the typed-in price block is laid out differently.
            try
            {
                Monitor.Enter(objAddItem);
                // Without a deal number the deal form is shown. If there is still no number
                // afterwards, nothing is added.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }

                //商品总额
                decimal dbbillAmt;
                bool itFlag = true;
                var salePriceRet = BizPrice.GetSalePrice(itemInfo, unitType, this.vipData);
                // Starting amount: the price alone for combo detail lines, otherwise price ×
                // quantity, e.g. 4.00 × 5 = 20.00.
                if (itemInfo.itemcs_flag == "1")///套餐明细
                {
                    dbbillAmt = salePriceRet.Price.Value;
                }
                else
                {
                    dbbillAmt = salePriceRet.Price.Value * itemInfo.item_qty;
                }



                // The zero-price, cost and minimum-price checks apply to all items except
                // item_flag 03 and combo detail lines.
                if (itemInfo.item_flag != "03" && itemInfo.itemcs_flag != "1")///套餐明细
                {
                    if (salePriceRet.Price.Value == 0)
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");
                        return;
                    }
                    // Cost comes from big_inprc when itemInfo.unit_type is still B, before it is
                    // reset to unitType. Only item_flag 00 items are stopped or asked to confirm.
                    Result strPrc = BizPrice.SalePriceLessInPrice(itemInfo.item_id, itemInfo.unit_type == "B" ? itemInfo.big_inprc : itemInfo.in_prc, unitType, salePriceRet, dbbillAmt);
                    if (!strPrc.bResult && itemInfo.item_flag == "00")
                    {
                        MessageBoxEx.Show(strPrc.errMsg);
                        return;
                    }
                    if (!string.IsNullOrEmpty(strPrc.errMsg) && itemInfo.item_flag == "00")
                    {
                        DialogResult dRes = MessageBoxEx.Show(this, strPrc.errMsg,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dRes == DialogResult.No)
                        {
                            return;
                        }
                    }
                    // For unit B the minimum price is lowsale_prc × unit_factor, e.g. 1.50 × 10 =
                    // 15.00. A minimum of 0 allows any price.
                    decimal lowSalePrc = 0;
                    if (unitType == "A")///基本类型
                        lowSalePrc = itemInfo.lowsale_prc;
                    else if (unitType == "B")///其他类型
                        lowSalePrc = itemInfo.lowsale_prc * itemInfo.unit_factor;
                    if (salePriceRet.Price.Value < lowSalePrc && lowSalePrc > 0)
                    {
                        MessageBoxEx.Show("不能低于最低售价");
                        return;
                    }
                }

                // Makes sure a grid row exists at index flowId.
                if (flowId >= this.dgvSaleDetail.Rows.Count)//添加行
                {
                    this.dgvSaleDetail.Rows.Add();
                }

                string softName = this.setupSet.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(softName))
                {
                    softName = "无电子秤_none";
                }
                itemInfo.unit_type = unitType;
                itemInfo.is_integral = salePriceRet.Is_integral;
                // eleIsDouPrice is read once and drives both the doubled scale amount and the
                // recompute below.
                string eleIsDouPrice = BizSystem.GetValue(SysIds.eleIsDouPrice);
                decimal dbprice = salePriceRet.Price.Value;
                // Weighing runs only for item_flag 01 in unit A with a scale configured, outside
                // combo detail lines. Cancel abandons the add.
                if (isScalage)
                {
                    if (itemInfo.item_flag == "01" && softName != "无电子秤_none" && itemInfo.unit_type == "A" && itemInfo.itemcs_flag != "1")//判断商品是否是计量商品
                    {
                        using (FrmScaleItem myscalgeitem = new FrmScaleItem(itemInfo, salePriceRet.Price.Value))
                        {
                            DialogResult Dr = myscalgeitem.ShowDialog();
                            if (Dr == DialogResult.OK)
                            {
                                dbbillAmt = myscalgeitem.deAmt;
                                itemInfo.item_qty = myscalgeitem.deckg;
                                itemInfo.org_prc = myscalgeitem.deAmt;
                                // Doubles the weighed amount when eleIsDouPrice is 1, e.g. 7.20
                                // becomes 14.40.
                                if (eleIsDouPrice == "1")
                                {
                                    dbbillAmt = dbbillAmt * 2;
                                }
                                //处理称接口大华ACS-A已经大华PBX-OS2系列自动称重获取数量问题
                                if ((softName.Equals("大华ACS-A") || softName.Equals("PBX-OS2系列")) && !wList.Keys.Contains(flowId))
                                    wList.Add(flowId, myscalgeitem.deckg);
                            }
                            else
                                return;
                        }
                    }
                }

                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")
                {
                    itFlag = false;
                }
                // Recomputes as price × quantity × 2, e.g. 6.00 and 2 kg give 24.00, replacing any
                // weighed amount.
                if (itemInfo.item_flag == "01" && eleIsDouPrice == "1" && itemInfo.itemcs_flag != "1")//判断商品是否是计量商品
                {
                    dbbillAmt = salePriceRet.Price.Value * itemInfo.item_qty * 2;
                }
                else if (itemInfo.item_flag == "03" && itemInfo.itemcs_flag != "1")//手工码
                {
                    // The typed price is applied inside the Yes branch here, with the same result
                    // as above: a typed 5.00 at quantity 3 gives 15.00 if pricing returns 5.00.
                    using (FrmItemEdit _frmItemEdit = new FrmItemEdit(OperType.hwUpdatePrc, itemInfo, unitType))
                    {
                        _frmItemEdit.Location = new Point(this.Width / 2 - _frmItemEdit.Width / 2, this.Height / 2 - _frmItemEdit.Height / 2);
                        _frmItemEdit.StartPosition = FormStartPosition.Manual;
                        _frmItemEdit.Text = "输入价格";
                        if (_frmItemEdit.ShowDialog() == DialogResult.Yes)
                        {
                            decimal price = _frmItemEdit.Result;
                            itemInfo.org_prc = price;
                            itemInfo.sale_prc = itemInfo.big_saleprc = itemInfo.org_prc;
                            dbprice = BizPrice.GetSalePrice(itemInfo, unitType, this.vipData).Price.ToDecimal();
                            dbbillAmt = dbprice * itemInfo.item_qty;
                        }
                        else
                        {
                            return;
                        }
                    }

                }

                // Color and size are resolved only in the clothing trade.
                if (SysPara.Trade == PosTrade.Cloth)//服饰
                {
                    List<bi_itemcolorcm> colorcms = null;
                    bi_itemcolorcm colorcm = null;
                    int itemId = itemInfo.item_id;
                    int softId = SysPara.softid;
                    BizClothColorCm clothColorCm = new BizClothColorCm();
                    BizStock BLL = new BizStock();
                    //扫描的条码中即存在颜色又存在尺码，则直接销售，不再显示颜色尺码列表
                    if (!string.IsNullOrWhiteSpace(itemInfo.colorcm_bar))
                    {
                        // A barcode carrying color and size skips the lookup and the picker.
                        colorcm = new bi_itemcolorcm();
                        colorcm.color_id = itemInfo.color_id;
                        colorcm.color_name = itemInfo.color_name;
                        colorcm.cm_id = itemInfo.cm_id;
                        colorcm.cm_name = itemInfo.cm_name;
                        colorcm.colorcm_bar = itemInfo.colorcm_bar;
                    }
                    else
                    {
                        DataTable dt = clothColorCm.SelectColorCm(softId, itemId, searchKey);
                        string isShowStock = BizSystem.GetValue(SysIds.IsShowStock);
                        // Stock rows replace the table only when online, with stock display on and
                        // a non-empty answer.
                        if (SysPara.Net && isShowStock == "1")
                        {
                            List<jxc_stockmoreResult> jxc_stockmore = null;
                            //颜色尺码唯一时查询在库颜色尺码，不唯一时显示全部颜色尺码
                            if (dt != null && dt.Rows.Count == 1)
                            {
                                int? colorId = UtilityHandler.ToIntEx(dt.Rows[0]["color_id"]);
                                int? cmId = UtilityHandler.ToIntEx(dt.Rows[0]["cm_id"]);
                                jxc_stockmore = BLL.GetItemColorCm(SysPara.StockNo, itemId, colorId, cmId);
                            }
                            else
                                jxc_stockmore = BLL.GetItemColorCm(SysPara.StockNo, itemId);
                            if (jxc_stockmore != null && jxc_stockmore.Count > 0)
                                dt = jxc_stockmore.ListToDataTable();
                        }

                        if (dt != null && dt.Rows.Count > 0)//根据型号已定义颜色尺系弹出颜色尺码选择框
                        {
                            // One row is used directly, and its barcode comes from a matching row
                            // in the same table.
                            if (dt.Rows.Count == 1)//只有一条颜色尺码数据,直接根据型号获取颜色尺寸
                            {
                                colorcm = new bi_itemcolorcm();
                                colorcm.color_id = UtilityHandler.ToIntEx(dt.Rows[0]["color_id"]);
                                colorcm.color_name = UtilityHandler.ToStringEx(dt.Rows[0]["color_name"]);
                                colorcm.cm_id = UtilityHandler.ToIntEx(dt.Rows[0]["cm_id"]);
                                colorcm.cm_name = UtilityHandler.ToStringEx(dt.Rows[0]["cm_name"]);
                                var clrCmRows = dt.Select("softid =" + SysPara.softid + " and item_id=" + itemId + " and color_id=" + colorcm.color_id + " and cm_id=" + colorcm.cm_id);
                                if (clrCmRows != null && clrCmRows.Length > 0)
                                {
                                    colorcm.colorcm_bar = UtilityHandler.ToStringEx(clrCmRows[0]["colorcm_bar"]);
                                }
                            }
                            else
                            {
                                // The picker's OK gives a list of picks. Cancel sets isConcel and
                                // returns.
                                using (FrmColorCmPub frmColorcmPub = new FrmColorCmPub(dt, itemId, itemInfo.stock_flag, "sale", sellWay))
                                {
                                    frmColorcmPub.StartPosition = FormStartPosition.CenterScreen;
                                    if (frmColorcmPub.ShowDialog() == DialogResult.OK)///用户点击确定按钮
                                    {
                                        colorcms = frmColorcmPub.colorcmList;
                                    }
                                    else
                                    {
                                        isConcel = true;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // Each pick goes to itemInfo_FZ. A cancelled batch prompt breaks out, but the
                    // picks already added are kept.
                    if (colorcms != null)
                    {
                        //把填写的颜色尺码信息写入数据表的行中
                        foreach (bi_itemcolorcm colorcm1 in colorcms)
                        {
                            //循环商品，设置批次
                            if (itemInfo.valid_flag == "1" && BizSystem.GetValue(SysIds.IsPosSalePC) == "1")
                            {
                                using (FrmSelPCNo frm = new FrmSelPCNo(SysPara.StockNo, itemInfo.item_id, colorcm1.color_id, colorcm1.cm_id))
                                {
                                    frm.TopMost = true;
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    if (frm.ShowDialog() == DialogResult.OK)
                                    {
                                        itemInfo.pcNo = frm.pcNo;
                                        itemInfo.birthDate = frm.birthDate;
                                        itemInfo.validDate = frm.validDate;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            itemInfo.color_id = colorcm1.color_id;
                            itemInfo.cm_id = colorcm1.cm_id;
                            decimal currqty = itemInfo.item_qty;//备份数量
                            // Uses the larger of the incoming and picked quantity, e.g. 1 and 4
                            // give 4.
                            itemInfo.item_qty = currqty > colorcm1.item_qty ? currqty : colorcm1.item_qty;
                            itemInfo.color_name = colorcm1.color_name;
                            itemInfo.cm_name = colorcm1.cm_name;
                            itemInfo.colorcm_bar = colorcm1.colorcm_bar;
                            if (flowId >= this.dgvSaleDetail.Rows.Count)//添加行
                            {
                                this.dgvSaleDetail.Rows.Add();
                            }
                            itemInfo_FZ(itemInfo, itFlag, unitType, dbbillAmt, dbprice, salePriceRet, colorcm1);
                            // The quantity is put back, so a larger pick does not carry to the next one.
                            itemInfo.item_qty = currqty;//还原数量
                            // Combo detail lines stop after the first pick.
                            if (itemInfo.itemcs_flag == "1")///套餐明细
                            {
                                break;
                            }
                        }
                    }
                    else if (colorcm != null)
                    {
                        //判断商品是否启启用批次
                        if (itemInfo.valid_flag == "1" && BizSystem.GetValue(SysIds.IsPosSalePC) == "1")
                        {
                            // Cancelling the batch prompt for the single line abandons the add.
                            using (FrmSelPCNo frm = new FrmSelPCNo(SysPara.StockNo, itemInfo.item_id, colorcm.color_id, colorcm.cm_id))
                            {
                                frm.TopMost = true;
                                frm.StartPosition = FormStartPosition.CenterScreen;
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    itemInfo.pcNo = frm.pcNo;
                                    itemInfo.birthDate = frm.birthDate;
                                    itemInfo.validDate = frm.validDate;
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }
                        itemInfo.color_id = colorcm.color_id;
                        itemInfo.cm_id = colorcm.cm_id;
                        decimal currqty = itemInfo.item_qty;//备份数量
                        // A quantity of 0 becomes 1 and is left that way after itemInfo_FZ.
                        itemInfo.item_qty = currqty > 0 ? currqty : 1;
                        itemInfo.color_name = colorcm.color_name;
                        itemInfo.cm_name = colorcm.cm_name;
                        itemInfo_FZ(itemInfo, itFlag, unitType, dbbillAmt, dbprice, salePriceRet, colorcm);
                    }
                    else
                    {
                        // No barcode match and no color/size rows means the item cannot be sold.
                        MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！");
                        return;
                    }
                }
                // Logs the scan, then updates quantity, totals and the customer display, and hides
                // the payment panel.
                string stras = FrmCommon.GetScanItemOperText(itemInfo);
                //添加日志
                BizLog.AddLog(new pos_log()
                {
                    item_id = itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = stras,
                    oper_type = ((int)LogType.doAllPriceScan).ToStringEx(),
                });
                ChangeQty(itemInfo);
                StatisTotal(true);
                ShowDisplay.ShowDisplayImg(itemInfo.item_id.ToStringEx());///显示客显
                if (this.panlPayDisplay.Visible) this.panlPayDisplay.Visible = false;
            }
            catch (Exception ex)
            {
                Log.Error(ex);              
            }
            finally
            {
                // The lock is released whether the add finished, returned early or threw.
                Monitor.Exit(objAddItem);
            }
        }
        #endregion

    }
}
