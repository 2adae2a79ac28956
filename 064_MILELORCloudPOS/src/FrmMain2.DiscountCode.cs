/*
 * Turns a scanned discount-code record into a filled sale line: the linked item's details and a
 * price derived from the code's rule. It first makes sure a sale is open, looks up the item, and
 * may swap in the branch price. It then writes cells in the grid row at index flowId - 1,
 * optionally adds clothing color/size and stock, writes two log entries and two customer-display
 * messages, then advances flowId and recalculates totals. Any exception is logged and swallowed,
 * so a failure partway leaves whatever cells were already written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using MILELOR.Tools;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2
    {
        #region 折扣码
        /// <summary>
        /// 使用折扣码
        /// </summary>
        /// <param name="zkm"></param>
        void SechZKMItem(zkmModel zkm)
        {
            try
            {

                // With no deal number the DealNow form is shown; if the number is still empty
                // afterwards, the code is dropped without touching the grid.
                if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    ShowMoreFrm(ChildrenFrm.DealNow);
                    if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        return;
                    }
                }

                int item_id = zkm.item_id;
                // A missing item shows a message and returns before any row is written or flowId
                // changes.
                bi_item bi = bizItemInfo.GetItemInfoItemId(item_id.ToStringEx());
                if (bi == null)
                {
                    MessageBoxEx.Show(this, "折扣码:" + zkm.zk_barcode + "找不到商品");
                    return;
                }
                // Unit type "A" is forced here and reused for branch pricing and the unit_type
                // cell.
                bi.unit_type = "A";
                #region 分公司取价
                // Branch "0000" keeps the item's own prices; other branches override both original
                // and sale price only when the branch lookup succeeds.
                if (SysPara.BranchNo != "0000")
                {
                    SalePriceRet ret = BizPrice.GetbranchPrice(bi, "A");
                    if (ret.bResult)
                    {
                        bi.org_prc = ret.Price.ToDecimal();
                        bi.sale_prc = ret.Price.ToDecimal();
                    }
                }
                #endregion
                // flowId is the 1-based number of the line being filled, so this row must already
                // exist in dgvSaleDetail; otherwise the indexer throws and the outer catch only
                // logs it.
                int index = flowId - 1;
                dgvSaleDetail.Rows[index].Cells["flow_id"].Value = flowId;
                dgvSaleDetail.Rows[index].Cells["org_price"].Value = BizCommon.FormatPrice(bi.sale_prc);
                dgvSaleDetail.Rows[index].Cells["barcode"].Value = zkm.zk_barcode;
                dgvSaleDetail.Rows[index].Cells["subno"].Value = bi.item_subno;
                dgvSaleDetail.Rows[index].Cells["codeNew"].Value = bi.item_barcode;
                dgvSaleDetail.Rows[index].Cells["item_name"].Value = bi.item_name;
                dgvSaleDetail.Rows[index].Cells["item_unit"].Value = bi.unit_no;
                dgvSaleDetail.Rows[index].Cells["item_size"].Value = bi.item_size;
                dgvSaleDetail.Rows[index].Cells["round_amt"].Value = "0.00";
                // Special type "31" tags the row, and its description comes from the same code.
                dgvSaleDetail.Rows[index].Cells["discount_info"].Value = BizCommon.GetSpectype("31");
                dgvSaleDetail.Rows[index].Cells["SpecType"].Value = "31";
                dgvSaleDetail.Rows[index].Cells["SpecSheet"].Value = string.Empty;
                dgvSaleDetail.Rows[index].Cells["memo"].Value = string.Empty;
                dgvSaleDetail.Rows[index].Cells["bi_item"].Value = bi;
                dgvSaleDetail.Rows[index].Cells["unit_type"].Value = "A";
                dgvSaleDetail.Rows[index].Cells["shopAttributeEx"].Value = "";

                // For clothing, the first color/size combination is used; with none, the
                // placeholders and ids of 0 are stored.
                if (SysPara.Trade == PosTrade.服装)
                {
                    List<bi_itemcolorcm> list = bizClothColorCm.GetItemcolorcm(item_id);
                    if (list?.Count > 0)
                    {
                        bi_itemcolorcm iec = list.FirstOrDefault();
                        dgvSaleDetail.Rows[index].Cells["item_color"].Value = iec.color_name;
                        dgvSaleDetail.Rows[index].Cells["item_cm"].Value = iec.cm_name;
                        dgvSaleDetail.Rows[index].Cells["color_id"].Value = iec.color_id;
                        dgvSaleDetail.Rows[index].Cells["cm_id"].Value = iec.cm_id;
                    }
                    else
                    {
                        dgvSaleDetail.Rows[index].Cells["item_color"].Value = "不定";
                        dgvSaleDetail.Rows[index].Cells["item_cm"].Value = "无";
                        dgvSaleDetail.Rows[index].Cells["color_id"].Value = 0;
                        dgvSaleDetail.Rows[index].Cells["cm_id"].Value = 0;
                    }
                }

                dgvSaleDetail.Rows[index].Cells["sale_man"].Value = saleMan;
                dgvSaleDetail.Rows[index].Cells["sale_manname"].Value = BizSysOper.GetSaleManName(saleMan);
                dgvSaleDetail.Rows[index].Cells["item_qty"].Value = BizCommon.FormatQty(1);
                // prc_zk "0" makes prc_zkrate a fixed price, "1" makes it a multiplier, and any
                // other value keeps the sale price. Example: sale price 20 with "1" and rate 0.8
                // gives 16; with "0" and rate 15 it gives 15.
                decimal m_price = bi.sale_prc;
                if (zkm.prc_zk == "0")
                {
                    m_price = zkm.prc_zkrate;
                }
                else if (zkm.prc_zk == "1")
                {
                    m_price *= zkm.prc_zkrate;
                }
                // Quantity is 1, so the amount is the price rounded to two decimals.
                dgvSaleDetail.Rows[index].Cells["sale_amt"].Value = (Utils.ToStringAmtEx(m_price, 2)).ToDecimal();
                dgvSaleDetail.Rows[index].Cells["sale_price"].Value = BizCommon.FormatPrice(m_price);
                #region 设置折扣率
                dgvSaleDetail.Rows[index].Cells["zk_salePrc"].Value = BizCommon.FormatPrice(bi.sale_prc);
                // Shown as a percentage of the sale price, e.g. 16 / 20 * 100 = 80 gives "80%"; a
                // zero sale price leaves it empty to avoid dividing by zero.
                dgvSaleDetail.Rows[index].Cells["discount"].Value = bi.sale_prc == 0 ? string.Empty : BizCommon.TrimZero(BizCommon.FormatPrice(m_price / bi.sale_prc * 100)) + "%";
                #endregion
                dgvSaleDetail.Rows[index].Cells["EditPrice"].Value = m_price;
                dgvSaleDetail.Rows[index].Cells["item_memo"].Value = "使用折扣码:" + zkm.zk_barcode;
                dgvSaleDetail.Rows[index].Cells["zk_barcode"].Value = zkm.zk_barcode;
                #region 显示库存
                // Stock is fetched only when online, the item is stock-tracked and the column is
                // visible; this inner catch keeps a failed stock query from aborting the line.
                try
                {
                    if (SysPara.Net && bi.stock_flag == "1")
                    {
                        if (dgvSaleDetail.Columns["stock_qty"].Visible)
                        {
                            string item = item_id.ToStringEx();
                            Result ret_stock = bizstock.GetSerStockNum(item);
                            if (ret_stock.bResult)
                            {
                                dgvSaleDetail.Rows[index].Cells["stock_qty"].Value = Utils.ToDecimal(ret_stock.oResult);

                            }
                        }

                    }

                }
                catch (Exception ex)
                {
                    Log.WriteLog(GetType(), ex);

                }
                #endregion
                // This first entry records the scan; the second one below records the discount
                // with terminal, operator and software ids.
                BizLog.AddLog(new pos_log()
                {
                    item_id = item_id,
                    sheet_no = sheetNo,
                    oper_txt = "扫描商品，折扣码为：" + zkm.zk_barcode,
                    oper_type = Utils.ToStringEx((int)LogType.扫描商品,false),
                });
                #region 写入视频显示
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo dJVideo = new DJVideo();
                    List<string> strs = new List<string>();
                    // The display gets two fixed-width lines: name padded to 40, then item number
                    // 18, quantity 6, price 8 and amount 8, where amount equals price because
                    // quantity is 1.
                    String strHeader = dJVideo.PaddingRight(bi.item_name, 40);
                    string strDesc = dJVideo.PaddingRight(bi.item_subno, 18);
                    string strUnit = dJVideo.PaddingRight("1", 6);
                    string strPrice = dJVideo.PaddingRight(m_price.ToString("F2"), 8);
                    string strAmount = dJVideo.PaddingRight(m_price.ToString("F2"), 8);
                    strs.Add(strHeader);
                    strs.Add(strDesc + strUnit + strPrice + strAmount);

                    dJVideo.SendVideoMsg(Utils.ToStringEx((int)LogType.扫描商品, false), strs);
                }
                #endregion
                BizLog.AddLog(new pos_log()
                {
                    item_id = item_id,
                    jh_no = SysPara.Jh,
                    oper_id = SysPara.operId,
                    sheet_no = sheetNo,
                    softid = SysPara.softid,
                    oper_txt = "使用折扣码:" + zkm.zk_barcode,
                    other_flag = "1",
                    oper_type = Utils.ToStringEx((int)LogType.单品折扣,false),
                });

                #region 写入视频显示
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    DJVideo dJVideo = new DJVideo();

                    // Here the discount is in tenths, e.g. 16 / 20 * 10 = 8 shows "8 折".
                    String strHeader = String.Format("商品,货号({0}),单品折扣:{1} 折", bi.item_subno, bi.sale_prc == 0 ? string.Empty : BizCommon.TrimZero(BizCommon.FormatPrice(m_price / bi.sale_prc * 10)));
                    strHeader = dJVideo.PaddingCenter(strHeader, 40);
                    List<string> strs = new List<string>();
                    strs.Add(strHeader);
                    dJVideo.SendVideoMsg(Utils.ToStringEx((int)LogType.单品折扣, false), strs);
                }
                #endregion
                // flowId advances only after the row is fully written, so an earlier failure
                // leaves the next scan targeting the same row.
                flowId++;
                StatisTotal(true, false, true);
                //显示商品图片
                ShowDisplay.ShowDisplayImg(item_id.ToStringEx());
            }
            catch (Exception ex)
            {
                // Errors are only logged; the cashier sees no message and flowId stays unchanged.
                Log.WriteLog(GetType(), ex);
            }
        }

        #endregion
    }
}
