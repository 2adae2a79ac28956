/*
 * Loads lines from an earlier sale or from a pickup order into the sale detail grid, so that a
 * return or an order pickup can be rung up on the current sheet. For each source line, the catalog
 * item is fetched by id, or a blank item is made when none is found. The item is then overwritten
 * with the line's own values and written to grid row flowId - 1, and flowId then advances. Batch
 * details come either from a per-line server query or from a list passed in with the order. Both
 * loaders set the member info first, recompute totals with StatisTotal at the end, and log any
 * exception without rethrowing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        #region 自定义成员方法
        /// <summary>
        /// 添加退货商品明细
        /// </summary>
        /// <param name="lstDetails"></param>
        /// <param name="vip_info"></param>
        private void AddRetItem(List<MILELOR.Cloud.POS.Model.pos_detail> lstDetails, MILELOR.Cloud.POS.Model.vip_infoResult vip_info, bool isRet = true)
        {
            // When isRet is false, the lines are reloaded as a normal sale: the screen is cleared
            // first and quantities and amounts are shown positive. When isRet is true (the
            // default), they are shown negative as a return. Any exception is logged and
            // swallowed, so rows already written stay in the grid.
            try
            {
                //清屏
                if (!isRet)
                    ResetSale();

                //隐藏付款列表
                if (this.panlPayDisplay.Visible)
                    this.panlPayDisplay.Visible = false;

                //设置会员信息
                SetVipInfo(vip_info);

                foreach (var t in lstDetails)
                {
                    // The catalog record supplies fields that are not copied below, such as
                    // big_barcode and item_barcode used for codeNew. The line's own values then
                    // override the name, unit, prices and size.
                    var bi_item = new BizItemInfo().GetItemInfo(SysPara.softid, UtilityHandler.ToIntEx(t.item_id));

                    if (bi_item == null)
                    {
                        bi_item = new bi_item();
                    }
                    bi_item.unit_type = t.unit_type;
                    bi_item.item_id = UtilityHandler.ToIntEx(t.item_id);
                    bi_item.item_name = t.item_name;
                    bi_item.unit_no = t.unit_no;
                    bi_item.vip_prc = t.vip_prc;//会员价
                    bi_item.item_size = t.item_size;
                    bi_item.brand_no = t.brand_no;
                    bi_item.item_subno = t.item_subno;
                    bi_item.org_prc = UtilityHandler.ToDecimal(t.org_prc);//吊牌价
                    // The quantity stored on the item is always negative whatever the sign of
                    // sub_qty; for example, 2 and -2 both become -2.
                    bi_item.item_qty = -Math.Abs(UtilityHandler.ToDecimal(t.sub_qty));//数量
                    // The points flag follows the original line: a vip_integral above zero gives
                    // "1", and zero or a negative value gives "0".
                    bi_item.is_integral = UtilityHandler.ToDecimal(t.vip_integral) > 0M ? "1" : "0";

                    //批次信息
                    var posDetailPc = ShowlistdetailPc(t.sheet_no, t.sheet_sort);

                    // The batch number and dates are copied only when the query returned a record
                    // with a non-empty pc_no.
                    if (posDetailPc != null)
                    {
                        if (!string.IsNullOrEmpty(posDetailPc.pc_no))
                        {
                            bi_item.pcNo = posDetailPc.pc_no;
                            bi_item.birthDate = posDetailPc.birth_date;
                            bi_item.valid_days = posDetailPc.valid_date;
                        }
                    }

                    // Only an is_itemcs of "2" maps to "1"; null, blank or any other value gives
                    // "0".
                    bi_item.itemcs_flag = string.IsNullOrWhiteSpace(t.is_itemcs) ? "0" : (t.is_itemcs == "2" ? "1" : "0"); 

                    // flowId is the 1-based number of the next row to fill, so the grid must
                    // already hold a row at index flowId - 1.
                    var dr = dgvSaleDetail.Rows[flowId - 1];
                    dr.Cells[cs_flow_id].Value = flowId;//流水号
                    dr.Cells[cs_org_price].Value = BizCommon.FormatPrice(bi_item.org_prc);     //吊牌价
                    dr.Cells[cs_barcode].Value = t.input_bar;    //条码
                    dr.Cells["codeNew"].Value = t.unit_type == "B" ? bi_item.big_barcode : bi_item.item_barcode;    //新条码
                    dr.Cells[cs_item_name].Value = bi_item.item_name;     //商品名称
                    // The displayed quantity and amount go through Math.Abs, so their sign depends
                    // only on isRet. For example, a real_amt of 15.50 shows as -15.50 for a return
                    // and as 15.50 otherwise, while item_qty on the stored item stays negative in
                    // both cases.
                    if (isRet)
                    {
                        dr.Cells[cs_item_qty].Value = (-Math.Abs(bi_item.item_qty)).ToString("0.000");    //数量
                        dr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(-Math.Abs(UtilityHandler.ToDecimal(t.real_amt)));    //小计金额
                    }
                    else
                    {
                        dr.Cells[cs_item_qty].Value = Math.Abs(bi_item.item_qty).ToString("0.000");    //数量
                        dr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(Math.Abs(UtilityHandler.ToDecimal(t.real_amt)));     //小计金额
                    }

                    dr.Cells[cs_item_unit].Value = bi_item.unit_no;    //单位
                    // The price column takes the line's real_prc as it is, with no sign applied.
                    dr.Cells[cs_sale_price].Value = BizCommon.FormatPrice(UtilityHandler.ToDecimal(t.real_prc));  //销售价
                    dr.Cells[cs_memo].Value = string.Empty;   //备注信息
                    dr.Cells[cs_bi_item].Value = bi_item;     //商品项
                    dr.Cells[cs_unit_type].Value = t.unit_type; ;   //销售包装
                    dr.Cells["item_size"].Value = bi_item.item_size;//规格
                    flowId++;
                }
                //最后一个销售明细输入框需要往下移动，所以流水号为明细数量时需要增加一个新行
                if (flowId >= dgvSaleDetail.Rows.Count)
                {
                    dgvSaleDetail.Rows.Add(1);
                }
                //计算总计信息
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// 查询销售明细批次信息
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        private pos_detail_pc ShowlistdetailPc(string sheet_no, int sheet_sort)
        {
            // This record is returned only when the query throws, so callers get an empty record
            // rather than an exception. Otherwise the query's own result, including null, is
            // passed straight back.
            var detailpc = new pos_detail_pc();
            try
            {
                // The query key is the company id plus the sheet number and line position of the
                // original sale.
                var para = new pos_detail_pc();
                para.softid = SysPara.softid;
                para.sheet_no = sheet_no;
                para.sheet_sort = sheet_sort;

                var posSale = new BizSale();
                return posSale.DetailPCQuery(para);
                
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return detailpc;
        }

        /// <summary>
        /// 添加提货单商品明细
        /// </summary>
        /// <param name="lstDetails"></param>
        /// <param name="vip_info"></param>
        private void AddOrderItem(List<MILELOR.Cloud.POS.Model.pos_detail> lstDetails, vip_infoResult vip_info, pos_masterorderResult master, List<pos_detail_pc> detailPcs)
        {
            // Unlike the return loader, this does not clear the screen first. It marks the sale as
            // a pickup and keeps the order master in _master.
            try
            {
                //隐藏付款列表
                if (this.panlPayDisplay.Visible)
                {
                    this.panlPayDisplay.Visible = false;
                }

                //是提货单商品
                isPickUpOrder = true;
                _master = master;

                //有会员信息
                SetVipInfo(vip_info);

                // 是否判商品库存
                var isCheckStock = BizSystem.GetValue(SysIds.IsCheckStock, false);

                foreach (var t in lstDetails)
                {
                    var bi_item = new MILELOR.Cloud.POS.BLL.BizItemInfo().GetItemInfo(SysPara.softid, UtilityHandler.ToIntEx(t.item_id));
                    if (bi_item == null)
                    {
                        bi_item = new bi_item();
                    }
                    bi_item.item_id = UtilityHandler.ToIntEx(t.item_id);
                    bi_item.item_name = t.item_name;
                    // The barcode comes from the line's input_bar; when that is blank, the grid
                    // falls back to item_subno.
                    bi_item.item_barcode = t.input_bar;
                    bi_item.unit_no = t.unit_no;
                    bi_item.unit_type = t.unit_type;
                    bi_item.vip_prc = t.vip_prc;//会员价
                    bi_item.item_size = t.item_size;
                    bi_item.brand_no = t.brand_no;
                    bi_item.org_prc = UtilityHandler.ToDecimal(t.org_prc);//吊牌价
                    // Order quantities are always positive here, the opposite of the return
                    // loader.
                    bi_item.item_qty = Math.Abs(UtilityHandler.ToDecimal(t.sub_qty));//数量

                    // Points stay on only when the catalog item is flagged "1" and the current
                    // sale allows points.
                    bi_item.is_integral = bi_item.is_integral == "1" && isIntegral ? "1" : "0";

                    //批次信息
                    if (detailPcs != null && detailPcs.Any())
                    {
                        // The match uses the master's softid and sheet_no plus the line's
                        // sheet_sort, so each line takes its own batch record.
                        pos_detail_pc posDetailPc = detailPcs.FirstOrDefault(pc => pc.softid == master.softid && pc.sheet_no == master.sheet_no && pc.sheet_sort == t.sheet_sort);
                        if (posDetailPc != null)
                        {
                            bi_item.pcNo = posDetailPc.pc_no;
                            bi_item.birthDate = Convert.ToDateTime(posDetailPc.birth_date).ToString("yyyy-MM-dd");
                            bi_item.valid_days = Convert.ToDateTime(posDetailPc.valid_date).ToString("yyyy-MM-dd");
                        }
                    }

                    // Stock is compared in base units: for a big-pack line ("B"), the quantity is
                    // multiplied by unit_factor, so 3 packs with a factor of 12 give 36.
                    decimal qty = bi_item.item_qty;
                    if (bi_item.unit_type == "B")
                        qty = bi_item.item_qty * bi_item.unit_factor;

                    // The check runs only when the stock setting is "1", the terminal is online
                    // and the item itself is stock-tracked.
                    if (isCheckStock == "1" && SysPara.Net)
                    {
                        if (bi_item.stock_flag == "1")
                        {
                            BizStock ticket = new BizStock();
                            Result result = null;
                            string item_id = UtilityHandler.ToStringEx(bi_item.item_id, false);
                            // Items with item_flag "05" are checked against the id from
                            // GetLevelItemId, and a result of -5 is sent as "0".
                            if (bi_item.item_flag == "05")
                            {
                                int levelItemId = bizItemInfo.GetLevelItemId(bi_item.item_id);
                                item_id = levelItemId == -5 ? "0" : levelItemId.ToString();
                            }
                            result = ticket.GetSerStockNum(item_id);
                            if (result.bResult)
                            {
                                // The quantity already in the sale for this item is added before
                                // comparing. For example, 10 already entered plus 36 against a
                                // stock of 40 is a shortage.
                                decimal saleQty = ExistsSaleQty(bi_item);
                                decimal StockNum = UtilityHandler.ToDecimal(result.oResult);
                                if (saleQty + qty > StockNum)
                                {
                                    // A shortage is accepted for items with item_flag "01" or
                                    // cs_flag "05". Any other item shows a message, resets the
                                    // sale and returns, so later lines are not loaded and totals
                                    // are not recalculated.
                                    if (bi_item.item_flag != "01" && bi_item.cs_flag != "05")
                                    {
                                        MessageBoxEx.Show(bi_item.item_name + "商品库存不足", "", false);
                                        ResetSale();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // If the server stock cannot be read, the load is abandoned the
                                // same way.
                                MessageBoxEx.Show("库存无法获取，可能访问服务器错误", "", false);
                                ResetSale();
                                return;
                            }
                        }
                    }
                    // The computed sale price is used only for the discount label and the rounding
                    // amount; the price and amount shown come from the order line.
                    var salePrc = BizPrice.GetSalePrice(bi_item, bi_item.unit_type, vipType, isIntegral, 0M, vipInfo, 0M);
                    var dr = dgvSaleDetail.Rows[flowId - 1];
                    dr.Cells[cs_flow_id].Value = flowId;//流水号
                    dr.Cells[cs_org_price].Value = BizCommon.FormatPrice(bi_item.org_prc);     //吊牌价                
                    if (string.IsNullOrWhiteSpace(bi_item.item_barcode))
                        dr.Cells[cs_barcode].Value = bi_item.item_subno;    //条码
                    else
                        dr.Cells[cs_barcode].Value = bi_item.item_barcode;  //条码

                    dr.Cells[cs_item_name].Value = bi_item.item_name;     //商品名称
                    dr.Cells[cs_item_qty].Value = Math.Abs(bi_item.item_qty).ToString("0.000");    //数量

                    //营业员必录，取提货明细中的营业员，没有则取电脑对应的营业员
                    string posMustInputOfToItem = BizSystem.GetValue(SysIds.PosMustInputToItem, false),
                           posMustInputOfItemNo = BizSystem.GetValue(SysIds.PosMustInputItemNo, false);
                    // Both settings are read for every line. When a line names a salesman and
                    // either setting is "1", the salesman is stored on that row; otherwise, the
                    // line's salesman becomes the sheet-wide saleMan. In both cases the label
                    // shows the name, so after the loop it holds the salesman of the last line
                    // that had one.
                    if (!string.IsNullOrEmpty(t.sale_man))
                    {
                        if (posMustInputOfToItem == "1" || posMustInputOfItemNo == "1")
                        {
                            dr.Cells[cs_sale_man].Value = t.sale_man;  //营业员编码
                            dr.Cells["sale_manname"].Value = lblSaleMan.Text = BizSysOper.GetSaleManName(t.sale_man); //营业员名称
                        }
                        else
                        {
                            saleMan = t.sale_man;   //零售单中的营业员
                            lblSaleMan.Text = BizSysOper.GetSaleManName(t.sale_man); //营业员名称
                        }
                    }

                    dr.Cells[cs_item_unit].Value = bi_item.unit_no;    //单位
                    dr.Cells["item_size"].Value = bi_item.item_size;    //规格
                    dr.Cells[cs_sale_price].Value = BizCommon.FormatPrice(UtilityHandler.ToDecimal(t.real_prc));  //销售价
                    dr.Cells[cs_sale_amt].Value = BizCommon.FormatPrice(UtilityHandler.ToDecimal(t.real_amt));     //小计金额
                    dr.Cells["discount_info"].Value = BizCommon.GetSpectype(salePrc.SaleType);   //优惠信息 
                    dr.Cells[cs_spec_type].Value = t.spec_type;      //销售类型
                    dr.Cells["SpecSheet"].Value = t.spec_sheet; //存优惠单号
                    dr.Cells[cs_round_amt].Value = salePrc.roundAmt;   //含整金额
                    dr.Cells[cs_memo].Value = string.Empty;   //备注信息
                    dr.Cells[cs_bi_item].Value = bi_item;     //商品项
                    dr.Cells[cs_unit_type].Value = t.unit_type; ;   //销售包装
                    flowId++;
                }
                // No spare entry row is appended here, unlike the return loader.
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void tmrKeybd_Tick(object sender, EventArgs e)
        {
        }

        private void GetYDSheetNo()
        {
            // Fetches a new sheet number, keeps it in ydSheetNo and shows it on the sheet-number
            // label.
            ydSheetNo = BizCommon.GetYDSheetNo();
            UtilityHandler.SetText(lblSheetNo, ydSheetNo);
        }

        private void CancelVipInfo()
        {
            // Does nothing unless isCancelVip is set. Otherwise, it clears the member and reprices
            // the lines, using NewSetPricePrc when limit prices exist and SetPricePrc otherwise.
            // It then clears the member info shown through ShowDisplay.
            if (isCancelVip)
            {
                SetVipInfo(null);
                if (BizPrice.GetIsExistLimitPrc())
                    NewSetPricePrc();
                else
                    SetPricePrc();
                ShowDisplay.ShowDisVipInfo(null);
            }
        }

        #endregion
    }
}
