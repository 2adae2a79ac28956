/*
 * Turns a sale (its master record, detail lines, set-meal children and taste records) into a print
 * job for an IP printer by filling a pos_printmasterParam and its detail rows. The single method
 * copies header fields from the sale master and stamps one generated print_id on the header and on
 * every row it builds. Each sale detail becomes one print row, with matching tastes and, for set
 * meals, nested child rows. A final pass totals the amounts of rows flagged xl_flag "1" and writes
 * that total, with section and service staff, onto every top-level row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;
using MILELOR.SrvProxy;
using pos_master = MILELOR.Food.Model.pos_master;

namespace MILELOR.Food.POS.BLL
{
 public partial class BizPrint
    {
        /// <summary>
        /// Fills param in place and reorders posSale.details as a side effect, so callers that
        /// later read posSale.details see the sorted order. An empty details list leaves
        /// param.details as an empty list.
        /// </summary>
        private void GetIpPrintInfo(pos_printmasterParam param, PosSaleParam posSale)
        {
            param.softid = posSale.master.softid;
            // The hash of a fresh Guid gives a non-negative number used as the job key; every row
            // built below copies it so the rows can be matched back to this header.
            param.print_id = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
            param.sheet_no = posSale.master.sheet_no;
            param.dr_no = posSale.master.dr_no;
            param.sect_no = posSale.master.sect_no;
            param.sect_name = posSale.master.sect_name;
            param.service_man = posSale.master.service_man;
            // Header and rows all start with print_flag "0" and print_num 0, a not-yet-printed
            // state.
            param.print_flag = "0";
            // The descending string sort puts xl_flag "1" lines ahead of "0" lines, and the list
            // is assigned back to posSale, so the loop and the later total both work on the sorted
            // list.
            posSale.details = posSale.details.OrderByDescending(x => x.xl_flag).ToList();
            var printdetails = new List<pos_printdetailParam>();
            for (var i = 0; i < posSale.details.Count; i++)
            {
                // Actual_Qty is kept apart from the row's sub_qty because only the child amount
                // calculation below uses it.
                var sub_qty = posSale.details[i].Actual_Qty();
                var item = new pos_printdetailParam();
                item.softid = posSale.details[i].softid;
                item.sheet_no = posSale.details[i].sheet_no;
                item.sheet_sort = posSale.details[i].sheet_sort;
                item.print_id = param.print_id;
                item.item_id = posSale.details[i].item_id;
                item.sub_qty = posSale.details[i].sub_qty;
                item.real_prc = posSale.details[i].real_prc;
                item.real_amt = Utils.ToDecimal(posSale.details[i].real_amt);
                item.is_itemcs = posSale.details[i].is_itemcs;
                item.xl_flag = posSale.details[i].xl_flag;
                item.ret_memo = posSale.details[i].ret_memo;
                item.create_date = Convert.ToDateTime(DateTimeEx.GetNowLongDate);
                item.print_date = null;
                item.print_memo = posSale.details[i].sale_memo;
                item.print_num = 0; 
                item.print_flag = "0";
                item.Integral = Convert.ToDecimal(posSale.details[i].vip_integral);
                item.SpecType = posSale.details[i].spec_type;
                // A temporary name entered at sale time, when present, is printed instead of the
                // catalogue name.
                if (!string.IsNullOrEmpty(posSale.details[i].tmpitem_name))
                {
                    item.item_name = posSale.details[i].tmpitem_name;
                }
                else
                {
                    item.item_name = posSale.details[i].item_name;
                }
                // Flag "00" prints the catalogue unit and no size; flags "04" and "12" print the
                // sale line's size and no unit; any other flag leaves both fields as the new
                // object set them.
                if (posSale.details[i].item.item_flag == "00")
                {
                    item.unit_no = posSale.details[i].item.unit_no;
                    item.item_size = string.Empty;
                }
                else if (posSale.details[i].item.item_flag == "04" || posSale.details[i].item.item_flag == "12")
                {
                    item.unit_no = string.Empty;
                    item.item_size = posSale.details[i].item_size;
                }
                // If the line has no original price, the real price stands in, so org_prc is never
                // taken from a null.
                item.org_prc = posSale.details[i].org_prc == null ? Convert.ToDecimal(posSale.details[i].real_prc) : Convert.ToDecimal(posSale.details[i].org_prc);
                item.cookroom_rule = "2";
                item.desk_name = posSale.master.dr_name;
                item.jh_no = posSale.master.jh_no;
                item.sTitle = BizSystem.GetValue("1001", false);
                item.desk_date = posSale.saleDesk?.desk_date;
                item.man_nums = posSale.saleDesk?.man_nums;
                item.settle_date = posSale.master.settle_date;
                item.print_name = PosConfig.PosInstance.PrintSetup.PrinterName;
                item.service_amt = posSale.saleDesk?.service_amt;
                item.overmoney_amt = posSale.saleDesk?.overmoney_amt;
                item.cover_amt = posSale.saleDesk?.cover_amt;
                item.mincons_amt = posSale.saleDesk?.mincons_amt;
                // Tastes are linked to a row by sheet_sort. The list is created whenever the sale
                // has any tastes at all, so a row with no matching taste gets an empty list rather
                // than null.
                if (posSale.posTastes != null && posSale.posTastes.Count > 0)
                {
                    item.lstTaste = new List<pos_detailtaste>();
                    for (var j = 0; j < posSale.posTastes.Count; j++)
                    {
                        if (posSale.posTastes[j].sheet_sort == item.sheet_sort)
                        {
                            pos_detailtaste CSItem = new pos_detailtaste();
                            CSItem.softid = posSale.posTastes[j].softid;
                            CSItem.sheet_no = posSale.posTastes[j].sheet_no;
                            CSItem.sheet_sort = posSale.posTastes[j].sheet_sort;
                            CSItem.taste_no = posSale.posTastes[j].taste_no;
                            CSItem.teste_txt = posSale.posTastes[j].teste_txt;
                            CSItem.taste_name = posSale.posTastes[j].teste_txt;
                            CSItem.add_range = posSale.posTastes[j].add_range;
                            CSItem.taste_type = posSale.posTastes[j].taste_type;
                            CSItem.qty_dou = posSale.posTastes[j].qty_dou;
                            CSItem.add_type = posSale.posTastes[j].add_type;
                            item.lstTaste.Add(CSItem);
                        }
                    }
                }

                //将打印套餐从主菜中分离本处用于取消打印处理
               if (posSale.details[i].posDetails != null  && posSale.details[i].posDetails.Count > 0)
                {
                    // Set-meal children become separate rows nested under the parent so they can
                    // be handled apart from the main dish, as the comment above says.
                    item.detailcs = new List<pos_printdetailParam>();
                    for (var c = 0; c < posSale.details[i].posDetails.Count; c++)
                    {
                        pos_printdetailParam dt = new pos_printdetailParam();
                        dt.softid = posSale.details[i].softid;
                        dt.sheet_no = posSale.details[i].sheet_no;
                        dt.sheet_sort = posSale.details[i].posDetails[c].child_sort;

                        dt.print_id = param.print_id;
                        dt.item_id = posSale.details[i].posDetails[c].child_id;
                        // With merging on and a positive child quantity, quantity is cs_qty times
                        // the child's own sub_qty; otherwise cs_qty times the parent's sub_qty.
                        // For example, cs_qty 2 under a parent of 3 gives 6.
                        dt.sub_qty = posSale.details[i].posDetails[c].sub_qty > 0 && posSale.IsMergeDetail ? posSale.details[i].posDetails[c].cs_qty*posSale.details[i].posDetails[c].sub_qty : posSale.details[i].posDetails[c].cs_qty*posSale.details[i].sub_qty;//子菜品加价数量（需要合并生成新的数量）
                        dt.unit_no = "";
                        // A child's prices are its surcharge (add_range), not a menu price.
                        dt.org_prc = Utils.ToDecimal(posSale.details[i].posDetails[c].add_range);  //原价
                        dt.real_prc = posSale.details[i].posDetails[c].add_range;  //售价
                        dt.is_itemcs = "0";
                        // Amount is the surcharge times the child's sub_qty in the merge case,
                        // else times the parent's Actual_Qty; a null product becomes 0. For
                        // example, add_range 1.5 with an actual quantity of 2 gives 3.
                        dt.real_amt = posSale.details[i].posDetails[c].sub_qty > 0 && posSale.IsMergeDetail
                            ? ((posSale.details[i].posDetails[c].add_range*posSale.details[i].posDetails[c].sub_qty).HasValue ? Utils.ToDecimal(posSale.details[i].posDetails[c].add_range*posSale.details[i].posDetails[c].sub_qty) : 0)
                            : ((posSale.details[i].posDetails[c].add_range*sub_qty).HasValue ? Utils.ToDecimal(posSale.details[i].posDetails[c].add_range*sub_qty) : 0);
                        dt.ret_memo = "";
                        dt.create_date = Convert.ToDateTime(DateTimeEx.GetNowLongDate);
                        // isprimary "0" marks the row as a child; top-level rows do not set it
                        // here.
                        dt.isprimary = "0";
                        dt.print_date = null;
                        dt.print_memo = "";
                        dt.print_num = 0;
                        dt.print_flag = "0";
                        dt.item_name = posSale.details[i].posDetails[c].child_name;
                        dt.item_size = "";
                        if (posSale.posTastes != null && posSale.posTastes.Count > 0)
                        {
                            dt.lstTaste = new List<pos_detailtaste>();
                            for (var j = 0; j < posSale.posTastes.Count; j++)
                            {
                                // Child tastes match on child_sort instead of the parent's
                                // sheet_sort, and also carry Main_csqty, which top-level taste
                                // copies do not.
                                if (posSale.posTastes[j].sheet_sort == posSale.details[i].posDetails[c].child_sort)
                                {
                                    pos_detailtaste CSItem = new pos_detailtaste();
                                    CSItem.softid = posSale.posTastes[j].softid;
                                    CSItem.sheet_no = posSale.posTastes[j].sheet_no;
                                    CSItem.sheet_sort = posSale.posTastes[j].sheet_sort;
                                    CSItem.taste_no = posSale.posTastes[j].taste_no;
                                    CSItem.teste_txt = posSale.posTastes[j].teste_txt;
                                    CSItem.add_range = posSale.posTastes[j].add_range;
                                    CSItem.taste_type = posSale.posTastes[j].taste_type;
                                    CSItem.qty_dou = posSale.posTastes[j].qty_dou;
                                    CSItem.add_type = posSale.posTastes[j].add_type;
                                    CSItem.taste_name = posSale.posTastes[j].teste_txt;
                                    CSItem.Main_csqty = posSale.posTastes[j].Main_csqty;

                                    dt.lstTaste.Add(CSItem);
                                }
                            }
                        }
                        item.detailcs.Add(dt);
                    }
                }
               // Child rows take section and service staff from the header here, because the final
               // pass over top-level rows does not reach nested rows.
               if (item.detailcs != null && item.detailcs.Count > 0)
                {
                    foreach(var d in item.detailcs){
                      d.sect_no = param.sect_name;
                      d.service_man = param.service_man;
                    }
                }
                printdetails.Add(item);
            }

            if (printdetails != null && printdetails.Count > 0)
            {
                // Sorting again by xl_flag keeps the print order the same as the sorted sale
                // lines.
                printdetails = printdetails.OrderByDescending(x => x.xl_flag).ToList();
                decimal yxj_amt=0;
                // The total is taken from the sale lines, not the print rows, and adds real_amt
                // and add_amt for each xl_flag "1" line. For example, lines of 10+2 and 5+0 give
                // 17.
                foreach (var det in posSale.details)
                {
                    if(det.xl_flag=="1"){
                        yxj_amt = yxj_amt + Utils.ToDecimal(det.real_amt) +
                                     Utils.ToDecimal(det.add_amt);
                    } 
                }
                // Every top-level row carries the same header values and the same total, whatever
                // its own flag.
                foreach (var det in printdetails)
                {
                    det.sect_no = param.sect_name;
                    det.service_man = param.service_man;
                    det.yxj_amt = yxj_amt;    
                }
            }
            // Replaces any rows param held before with the rows built here.
            param.details = printdetails;
        }


    }
}
