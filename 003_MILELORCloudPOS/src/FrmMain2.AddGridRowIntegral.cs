/*
 * Adds one item to the sales grid while holding a static lock. It makes sure a salesperson is set
 * and prices the item through BizPrice.GetSalePrice. For ordinary items it rejects a missing
 * price, a price below cost or a price below the minimum; dialogs then supply the weight for
 * unweighed scale items or a typed price for price-entry items. In the clothing trade it resolves
 * colour and size, and optionally a batch, then writes one or more rows through itemInfo_FZ; other
 * trades write one row through itemInfo_LS. Afterwards it logs the scan, calls ChangeQty and
 * StatisTotal, refreshes the display image and hides the payment panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System.Linq;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 销售窗体,销售主界面功能代码
    /// </summary>
    public partial class FrmMain2 : FrmBase
    {
        #region 添加购物车
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="itemInfo">商品行</param>
        /// <param name="unitType">商品单位</param>
        /// <param name="isIntegral">是否积分</param>
        /// <param name="isScalage">未过磅是否称重</param>
        /// <param name="searchKey">颜色条码</param>
        public static object objAddItem = new object();
        /// <summary>
        /// objAddItem is static, so calls are serialized across every FrmMain2 instance, not just
        /// this form. searchKey is only used in the clothing path, where it filters the colour and
        /// size lookup.
        /// </summary>
        private void AddDataGridRow(bi_item itemInfo, string unitType, bool isIntegral, bool isScalage, string searchKey = "")
        {
            try
            {
                // Enter blocks until the lock is free. The finally block releases it on every
                // path, including each early return and any exception, so returning from inside
                // the try never leaves the lock held.
                System.Threading.Monitor.Enter(objAddItem);

                if (string.IsNullOrWhiteSpace(SysPara.DealNo))//营业员
                {
                    // With no salesperson set, the DealNow child form is opened. The second check
                    // returns when the operator leaves it without choosing, so nothing is added.
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }

                #region 变量
                decimal decAmt = 0;//价格*数量
                decimal decPrice = 0;//折扣价
                bool isDetailSub = true;
                SalePriceRet salePriceRet = new SalePriceRet();

                string isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
                string moneyRound = BizSystem.GetValue("moneyround");
                #endregion

                salePriceRet = BizPrice.GetSalePrice(itemInfo, unitType, vipType, isIntegral, 0, vipInfo);

                // A serial-coded item is priced as one unit and item_qty is ignored. Otherwise the
                // amount is price × quantity, e.g. 12.50 × 3 = 37.50.
                if (itemInfo.itemcs_flag == "1")//串码
                    decAmt = (decimal)salePriceRet.Price;
                else
                    decAmt = (decimal)salePriceRet.Price * itemInfo.item_qty;

                // Price checks skip price-entry items ("03"), whose price only comes from the
                // dialog further down, and serial-coded items.
                if (itemInfo.item_flag != "03" && itemInfo.itemcs_flag != "1")
                {
                    if (salePriceRet.Price == 0)
                    {
                        MessageBoxEx.Show(this, "价格未录入,不能销售！");
                        return;
                    }
                    //判断调价零售价不能小于进价
                    Result result = BizPrice.SalePriceLessInPrice(itemInfo.item_id, unitType == "B" ? itemInfo.big_inprc : itemInfo.in_prc, unitType, salePriceRet, decAmt);
                    if (!result.bResult && itemInfo.item_flag == "00")//非称重商品低于进价
                    {
                        MessageBoxEx.Show(result.errMsg);
                        return;
                    }

                    if (!string.IsNullOrEmpty(result.errMsg) && itemInfo.item_flag == "00")
                    {
                        DialogResult dialogResult = MessageBoxEx.Show(this, result.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dialogResult == DialogResult.No)
                        {
                            return;
                        }
                    }
                    decimal lowSalePrc = 0;
                    if (unitType == "A")
                        lowSalePrc = itemInfo.lowsale_prc;
                    else if (unitType == "B")
                        lowSalePrc = itemInfo.lowsale_prc * itemInfo.unit_factor;

                    if (salePriceRet.Price < lowSalePrc && lowSalePrc > 0)
                    {
                        MessageBoxEx.Show("不能低于最低售价");
                        return;
                    }
                }

                // The row at index flowId must exist before a row writer fills it, so a row is
                // appended whenever flowId has reached the current row count.
                if (!(flowId < dgvSaleDetail.Rows.Count))
                {
                    dgvSaleDetail.Rows.Add(1);
                }

                string scalgeName = SysPara.Instance.SelScaleShow.scalgeName;
                if (string.IsNullOrEmpty(scalgeName))
                {
                    scalgeName = "无电子秤_none";
                }
                itemInfo.unit_type = unitType;
                itemInfo.is_integral = salePriceRet.Is_integral;
                string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice");

                decPrice = (decimal)salePriceRet.Price;

                // The weighing dialog opens only when the caller asks for it, the item is weighed
                // ("01"), a scale is configured, the unit is "A" and the item is not serial-coded.
                // On OK the dialog's weight becomes item_qty and its amount becomes both decAmt
                // and org_prc. Cancel aborts the add.
                if (isScalage && itemInfo.item_flag == "01" && scalgeName != "无电子秤_none" && itemInfo.unit_type == "A" && itemInfo.itemcs_flag != "1")//未过磅秤
                {
                    FrmScaleItem frmScaleItem = new FrmScaleItem(itemInfo, (decimal)salePriceRet.Price, 0);
                    DialogResult result = frmScaleItem.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        decAmt = frmScaleItem.deAmt;
                        itemInfo.item_qty = frmScaleItem.deckg;
                        itemInfo.org_prc = frmScaleItem.deAmt;
                        if (eleIsDouPrice == "1")//泰和电子秤是"1"
                        {
                            decAmt = decAmt * 2;
                        }
                        if (scalgeName.Equals("大华ACS-A") || scalgeName.Equals("PBX-OS2系列"))
                        {
                            // For the two named scale models the weight is stored in wList under
                            // flowId. An existing entry for that row index is kept, not
                            // overwritten.
                            if (!wList.Keys.Contains(flowId))
                            {
                                wList.Add(flowId, frmScaleItem.deckg);
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                if (itemInfo.item_flag == "01" || itemInfo.item_flag == "02")//称重或称重定价
                {
                    // isDetailSub is false for weighed ("01") and weighed fixed-price ("02") items
                    // and is passed on to the row writers.
                    isDetailSub = false;
                }

                if (itemInfo.item_flag == "01" && eleIsDouPrice == "1" && itemInfo.itemcs_flag != "1")
                {
                    // This recomputes the amount from item_qty, which the dialog may just have
                    // set. For example, a price of 10 and 0.5 kg gives 10 × 0.5 × 2 = 10.
                    decAmt = (decimal)salePriceRet.Price * itemInfo.item_qty * 2;
                }
                else if (itemInfo.item_flag == "03" && itemInfo.itemcs_flag != "1")//录入价
                {
                    // The typed price is written to org_prc, sale_prc and big_saleprc.
                    // GetSalePrice is then called again with isIntegral false, so the VIP pricing
                    // applies to the typed price. The amount is that price × item_qty. Any answer
                    // other than Yes aborts the add.
                    FrmItemEdit form7 = new FrmItemEdit(OperType.录入价, itemInfo, unitType);
                    form7.Location = new Point(this.Width / 2 - form7.Width / 2, this.Height / 2 - form7.Height / 2);
                    form7.StartPosition = FormStartPosition.Manual;
                    form7.Text = "输入价格";
                    if (form7.ShowDialog() == DialogResult.Yes)
                    {
                        decimal price = form7.Result;
                        itemInfo.org_prc = price;
                        decimal sale_prc = itemInfo.sale_prc;
                        decimal big_saleprc = itemInfo.big_saleprc;
                        decPrice = itemInfo.big_saleprc = itemInfo.sale_prc = itemInfo.org_prc;
                        decPrice = UtilityHandler.ToDecimal(BizPrice.GetSalePrice(itemInfo, unitType, vipType, false, 0, vipInfo).Price);
                        decAmt = (decimal)decPrice * itemInfo.item_qty;
                    }
                    else
                    {
                        return;
                    }
                }

                // Colour and size come either from the item itself, when it already carries a
                // colour-size barcode, or from a lookup that may need the operator to choose.
                if (SysPara.Trade == PosTrade.服装)
                {
                    List<bi_itemcolorcm> lisColorCm = null;

                    bi_itemcolorcm itemColorCm = null;
                    int itemID = itemInfo.item_id;

                    int softId = SysPara.softid;
                    BizClothColorCm bizClothColorCm = new BizClothColorCm();
                    BizStock bizStock = new BizStock();
                    if (!string.IsNullOrWhiteSpace(itemInfo.colorcm_bar))
                    {
                        itemColorCm = new bi_itemcolorcm();
                        itemColorCm.color_id = itemInfo.color_id;
                        itemColorCm.color_name = itemInfo.color_name;
                        itemColorCm.cm_id = itemInfo.cm_id;
                        itemColorCm.cm_name = itemInfo.cm_name;
                        itemColorCm.colorcm_bar = itemInfo.colorcm_bar;
                    }
                    else
                    {
                        DataTable dtColorCm = new DataTable();
                        dtColorCm = bizClothColorCm.SelectColorCm(softId, itemID, searchKey);//取颜色尺码
                        string isShowStock = BizSystem.GetValue("IsShowStock");
                        // When online with IsShowStock "1", stock rows replace the colour/size
                        // table, but only if any are returned. With exactly one combination, the
                        // stock query is narrowed to that colour and size.
                        if (SysPara.Net && isShowStock == "1")
                        {
                            List<jxc_stockmoreResult> lisStock = null;

                            if (dtColorCm != null && dtColorCm.Rows.Count == 1)//只有一个颜色和尺寸
                            {
                                int? colorId = UtilityHandler.ToIntEx(dtColorCm.Rows[0]["color_id"]);
                                int? cmId = UtilityHandler.ToIntEx(dtColorCm.Rows[0]["cm_id"]);

                                lisStock = bizStock.GetItemColorCm(SysPara.StockNo, itemID, colorId, cmId);//获取库存

                            }
                            else
                            {
                                lisStock = bizStock.GetItemColorCm(SysPara.StockNo, itemID, null, null);//获取库存
                            }

                            if (lisStock != null && lisStock.Count > 0)
                            {
                                dtColorCm = UtilityHandler.ListToDataTable(lisStock);
                            }
                        }

                        if (dtColorCm != null && dtColorCm.Rows.Count > 0)
                        {
                            if (dtColorCm.Rows.Count == 1)
                            {
                                itemColorCm = new bi_itemcolorcm();
                                itemColorCm.color_id = UtilityHandler.ToIntEx(dtColorCm.Rows[0]["color_id"]);
                                itemColorCm.color_name = UtilityHandler.ToStringEx(dtColorCm.Rows[0]["color_name"]);
                                itemColorCm.cm_id = UtilityHandler.ToIntEx(dtColorCm.Rows[0]["cm_id"]);
                                itemColorCm.cm_name = UtilityHandler.ToStringEx(dtColorCm.Rows[0]["cm_name"]);

                                // The barcode is found by filtering on softid, item_id, color_id
                                // and cm_id. If no row matches, colorcm_bar stays unset.
                                DataRow[] theColorCm = dtColorCm.Select("softid =" + SysPara.softid + " and item_id=" + itemID + " and color_id=" + itemColorCm.color_id + " and cm_id=" + itemColorCm.cm_id);
                                if (theColorCm != null && theColorCm.Length > 0)
                                {
                                    itemColorCm.colorcm_bar = UtilityHandler.ToStringEx(theColorCm[0]["colorcm_bar"]);
                                }
                            }
                            else
                            {
                                // With several combinations a picker opens. On OK it returns a
                                // list of combinations, each with its own quantity; cancel aborts
                                // the add.
                                using (FrmColorCmPub frm = new FrmColorCmPub(dtColorCm, itemID, itemInfo.stock_flag, "sale", sellWay))
                                {
                                    frm.StartPosition = FormStartPosition.CenterScreen;
                                    DialogResult result = frm.ShowDialog();
                                    if (result == DialogResult.OK)
                                    {
                                        lisColorCm = frm.colorcmList;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    //生成多行
                    if (lisColorCm != null)
                    {
                        // The same itemInfo is reused for each picked combination, with its
                        // colour, size, quantity and names overwritten before each itemInfo_FZ
                        // call. decAmt and decPrice are passed unchanged for every row.
                        foreach (bi_itemcolorcm item in lisColorCm)
                        {
                            // Batch selection appears for items with valid_flag "1" when
                            // IsPosSalePC is "1". Cancel breaks out of the loop, so rows already
                            // written stay in the grid and the method still goes on to logging and
                            // totals.
                            if (itemInfo.valid_flag == "1" && BizSystem.GetValue("IsPosSalePC") == "1")
                            {
                                using (FrmSelPCNo frmSelPCNo = new FrmSelPCNo(SysPara.StockNo, itemInfo.item_id, item.color_id, item.cm_id))
                                {
                                    frmSelPCNo.TopMost = true;
                                    frmSelPCNo.StartPosition = FormStartPosition.CenterScreen;
                                    if (frmSelPCNo.ShowDialog() == DialogResult.OK)
                                    {
                                        itemInfo.pcNo = frmSelPCNo.pcNo;
                                        itemInfo.birthDate = frmSelPCNo.birthDate;
                                        itemInfo.validDate = frmSelPCNo.validDate;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            itemInfo.color_id = item.color_id;
                            itemInfo.cm_id = item.cm_id;
                            itemInfo.item_qty = item.item_qty;
                            itemInfo.color_name = item.color_name;
                            itemInfo.cm_name = item.cm_name;
                            // The grid check is repeated for each combination, so every
                            // itemInfo_FZ call has a row at flowId.
                            if (!(flowId < dgvSaleDetail.Rows.Count))//添加行,当前行不够时
                            {
                                dgvSaleDetail.Rows.Add(1);
                            }
                            itemInfo_FZ(itemInfo, isDetailSub, unitType, decAmt, decPrice, salePriceRet, item);
                            // A serial-coded item writes only the first picked combination.
                            if (itemInfo.itemcs_flag == "1")
                            {
                                break;
                            }
                        }
                    }
                    else if (itemColorCm != null)//扫
                    {
                        // Unlike the loop above, cancelling the batch dialog here aborts the whole
                        // add.
                        if (itemInfo.valid_flag == "1" && BizSystem.GetValue("IsPosSalePC") == "1")
                        {
                            using (FrmSelPCNo frmSelPCNo = new FrmSelPCNo(SysPara.StockNo, itemInfo.item_id, itemColorCm.color_id, itemColorCm.cm_id))
                            {
                                frmSelPCNo.TopMost = true;
                                frmSelPCNo.StartPosition = FormStartPosition.CenterScreen;
                                if (frmSelPCNo.ShowDialog() == DialogResult.OK)
                                {
                                    itemInfo.pcNo = frmSelPCNo.pcNo;
                                    itemInfo.birthDate = frmSelPCNo.birthDate;
                                    itemInfo.validDate = frmSelPCNo.validDate;
                                }
                                else
                                {
                                    return;
                                }
                            }
                        }

                        itemInfo.color_id = itemColorCm.color_id;
                        itemInfo.cm_id = itemColorCm.cm_id;
                        // A single combination taken from a barcode or a one-row lookup is always
                        // added with quantity 1.
                        itemInfo.item_qty = 1;
                        itemInfo.color_name = itemColorCm.color_name;
                        itemInfo.cm_name = itemColorCm.cm_name;
                        itemInfo_FZ(itemInfo, isDetailSub, unitType, decAmt, decPrice, salePriceRet, itemColorCm);
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "颜色尺码全部停用,不能销售！");
                        return;
                    }
                }
                else
                {
                    // Non-clothing trades write a single row with the amounts computed above.
                    itemInfo_LS(itemInfo, isDetailSub, unitType, decAmt, decPrice, salePriceRet);
                }

                // The log entry is written only after a row was written, and it records the sheet
                // number and barcode.
                BizLog.AddLog(new pos_log()
                {
                    item_id = itemInfo.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品，条码为：" + itemInfo.item_barcode,
                    oper_type = UtilityHandler.ToStringEx(OperTypeEnum.扫描商品)
                });

                // ChangeQty runs before StatisTotal(true), and both run after the row writers have
                // filled the grid.
                ChangeQty(itemInfo);

                StatisTotal(true);

                ShowDisplay.ShowDisplayImg(UtilityHandler.ToStringEx(itemInfo.item_id));
                if (panlPayDisplay.Visible)
                    panlPayDisplay.Visible = false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the caller never sees a failure from
                // this method.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain2), ex);
            }
            finally
            {
                System.Threading.Monitor.Exit(objAddItem);
            }
        }
        #endregion
    }
}
