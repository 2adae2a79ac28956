/*
 * Decides whether any sale lines need labels and, if so, serializes the lines, tastes and
 * optionally the master record to JSON and hands them to a label printing routine chosen by
 * configuration. Both Print overloads first compute a label count with GetOrder and return true
 * without printing when it is zero. Template, printer, port and flags all come from
 * SysPara.Instance settings, and a fixed template name is used when none is configured. The
 * overload taking a master record can also append component lines, built by GetZCItem and
 * ItemToDetail from each set item's child records, in catering trade.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>  
    /// 打印条码
    /// </summary>  
    public class BizPrintBarcode : BizBase
    {

        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="details">打印商品信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否打印成功</returns>
        public static bool Print(List<pos_detail> details, List<pos_detailtaste> tastes, ref string errMsg)
        {
            // The count only decides whether to print at all; it is not passed to the printing
            // routine.
            var num = GetOrder(details);
            if (num > 0)
            {
                ///设置标签模板
                var modelName = SysPara.Instance.setupFoodSet.LabelPrintModelName;
                if (string.IsNullOrWhiteSpace(modelName))
                {
                    // A blank or whitespace-only configured template name falls back to this fixed
                    // template.
                    modelName = "32x19Default";
                }

                /// 是否按明细打印份数
                var ispirn = SysPara.Instance.setupFoodSet.IsPrintNumByDetail;

                // The new routine receives the configured label port; the older routine receives
                // LabePrintMold instead.
                if (SysPara.Instance.setupFoodSet.IsLabelNewPrint)
                {
                    return MILELOR.Tools.PrintBarcode.NewPrint1(
                        modelName,
                        SysPara.Instance.setupFoodSet.LabelPrintPort,
                        SysPara.Instance.setupFoodSet.LabePrintName,
                        JsonHelp.ToString(details),
                        JsonHelp.ToString(tastes),
                        ref errMsg,
                        ispirn,
                        SysPara.Instance.setupFoodSet.IsPrintJaiJia
                    );
                }
                else
                {
                    return MILELOR.Tools.PrintBarcode.Print(modelName, SysPara.Instance.setupFoodSet.LabePrintName,
                   SysPara.Instance.setupFoodSet.LabePrintMold,
                   JsonHelp.ToString(details),
                   JsonHelp.ToString(tastes),
                   ref errMsg, ispirn, SysPara.Instance.setupFoodSet.IsPrintJaiJia);
                }
            }
            else
            {
                // Having nothing marked for printing is reported as success, so callers see no
                // error and errMsg is left untouched.
                return true;
            }
        }

        /// <summary>
        /// 打印标签(附带打印主表信息)
        /// </summary>
        /// <param name="master">主表信息</param>
        /// <param name="details">打印商品信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否打印成功</returns>
        public static Boolean Print(pos_master master, List<pos_detail> details, List<pos_detailtaste> tastes, ref string errMsg)
        {
            int count = GetOrder(details);
            if (count > 0)
            {
                // Working on a copy keeps the caller's details list from gaining the component
                // lines added below.
                List<pos_detail> detailAll = new List<pos_detail>();
                detailAll.AddRange(details);
                // Component lines are added only in catering trade with IsPrintZCItem on, after
                // the original lines; the count above was taken from the original lines alone.
                if (SysPara.Trade == PosTrade.catering && SysPara.Instance.setupFoodSet.IsPrintZCItem)
                {
                    detailAll.AddRange(GetZCItem(details));
                }

                ///设置标签模板
                var modelName = SysPara.Instance.setupFoodSet.LabelPrintModelName;
                if (string.IsNullOrWhiteSpace(modelName))
                {
                    modelName = "32x19Default";
                }

                /// 是否按原价打印
                var isorgprice = SysPara.Instance.setupFoodSet.IsOrgPricePrint;
                /// 是否按明细打印份数
                var ispirn = SysPara.Instance.setupFoodSet.IsPrintNumByDetail;
                var isPrintOK = false;
                // This path takes its port from setupPrintSet.LabPrintPort, not setupFoodSet, does
                // not receive isorgprice or ispirn, and passes a literal false after errMsg.
                if (SysPara.Instance.setupFoodSet.IsLabelNewPrint)
                    isPrintOK = MILELOR.Tools.PrintBarcode.NewPrint(
                        JsonHelp.ToString(master),
                        JsonHelp.ToString(detailAll),
                        JsonHelp.ToString(tastes),
                        modelName,
                        SysPara.Instance.setupPrintSet.LabPrintPort,
                        SysPara.Instance.setupFoodSet.LabePrintName,
                       ref errMsg,
                     false,
                       SysPara.Instance.setupFoodSet.IsPrintJaiJia,
                       SysPara.Instance.setupFoodSet.IsPrintZCItem
                       );
                else
                    isPrintOK = MILELOR.Tools.PrintBarcode.Print(modelName, SysPara.Instance.setupFoodSet.LabePrintName,
                                 SysPara.Instance.setupFoodSet.LabePrintMold,
                             JsonHelp.ToString(master),
                                  JsonHelp.ToString(detailAll),
                                   JsonHelp.ToString(tastes),
                                   ref errMsg, isorgprice, ispirn, SysPara.Instance.setupFoodSet.IsPrintJaiJia, SysPara.Instance.setupFoodSet.IsPrintZCItem);
                // Either routine's result is returned as is, and on failure its message comes back
                // through errMsg.
                return isPrintOK;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Counts labels over lines whose is_print is "1": an item_flag of "01" adds one whatever
        /// the quantity, any other line adds sub_qty converted by ToIntEx. Example: printable "01"
        /// line with qty 3, printable other line with qty 2, non-printable line with qty 5 gives 1
        /// + 2 = 3. A null or empty list gives 0.
        /// </summary>
        private static int GetOrder(List<pos_detail> details)
        {
            var num = 0;
            if (details != null && details.Count > 0)
            {
                foreach (var detail in details)
                {
                    if (detail.is_print == "1")
                    {
                        if (detail.item_flag == "01")//要打印的是整体商品则销售数量都按1处理
                            num++;
                        else
                            num += detail.sub_qty.ToIntEx(); //得到营业单数量
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// Expands each line whose is_itemcs is "1" into its child items from detailcss, looking
        /// each child up by child_id. Any exception is logged and the lines gathered so far are
        /// returned, so printing continues with a partial or empty component set.
        /// </summary>
        private static List<pos_detail> GetZCItem(List<pos_detail> details)
        {
            List<pos_detail> zcDetails = new List<pos_detail>();
            BizItemDetail bizItemDetail = new BizItemDetail();
            BizItemInfo bizItem = new BizItemInfo();
            try
            {
                var result = new List<pos_detail>();
                details.ForEach(t =>
                {
                    if (t.is_itemcs == "1")
                    {
                        List<bi_item> itemInfos = new List<bi_item>();
                        t.detailcss.ForEach(j =>
                        {
                            var itemInfo = bizItem.GetItemInfo(j.child_id.ToStringEx());
                            if (itemInfo != null)
                            {
                                // The looked-up item object has its item_qty overwritten with the
                                // child's cs_qty, which ItemToDetail uses for sub_qty and
                                // real_amt.
                                itemInfo.item_qty = j.cs_qty.ToDecimal();
                                itemInfos.Add(itemInfo);
                            }
                        });
                        // Children whose lookup returns null are dropped, and a set with no found
                        // children contributes nothing.
                        if (itemInfos?.Count > 0)
                        {
                            // Each component line takes the parent line's sheet_no.
                            zcDetails.AddRange(ItemToDetail(itemInfos, t.sheet_no));
                        }
                    }
                });
            }
            catch (Exception ex) { Log.WriteLog(typeof(BizPrintBarcode), ex.ToString()); }
            return zcDetails;
        }

        /// <summary>
        /// Only items with print_flag "1" become lines, so every produced line has is_print "1".
        /// Both org_prc and real_prc take sale_prc, and real_amt is sale_prc times item_qty, for
        /// example 2.5 × 2 = 5.0.
        /// </summary>
        private static List<pos_detail> ItemToDetail(List<bi_item> items, string sheetNo)
        {
            List<pos_detail> details = new List<pos_detail>();
            try
            {
                items.ForEach(t =>
                {
                    if (t.print_flag == "1")
                    {
                        details.Add(
                        new pos_detail()
                        {
                            softid = t.softid.ToString(),
                            sheet_no = sheetNo,
                            item_id = t.item_id,
                            item_name = t.item_name,
                            item_size = t.item_size,
                            unit_pack = t.unit_factor,
                            unit_no = t.unit_no,
                            item_barcode = t.item_barcode,
                            input_bar = t.item_barcode,
                            item_subno = t.item_subno,
                            item_flag = t.item_flag,
                            is_print = t.print_flag,
                            org_prc = t.sale_prc,
                            real_prc = t.sale_prc,
                            sub_qty = t.item_qty,
                            real_amt = t.sale_prc * t.item_qty,
                            vip_prc = t.vip_prc,
                            cls_no = t.cls_no,
                            brand_no = t.brand_no
                        });
                    }
                });
            }
            catch (Exception ex) { Log.WriteLog(typeof(BizPrintBarcode), ex.ToString()); }
            // If an exception occurs partway, the lines built before it are still returned after
            // the error is logged.
            return details;
        }
    }
}
