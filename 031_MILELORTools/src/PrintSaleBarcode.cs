using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MILELOR.Tools.Device;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using pos_detail = MILELOR.Cloud.POS.Model.pos_detail;
using pos_master = MILELOR.Cloud.POS.Model.pos_master;
using pos_detailtaste = MILELOR.Cloud.POS.Model.pos_detailtaste;

namespace MILELOR.Tools
{
    /// <summary>
    /// 销售商品标签打印(旧打印方式):按模版PrintMold\模版名.xml构造打印对象,交给标签打印机
    /// </summary>
    public class PrintSaleBarcode
    {
        /// <summary>
        /// 打印测试标签(一行示例数据)
        /// </summary>
        public Result PrintTest(string sMoldName, string sPrintName, string sPrintDivType, string posTrade)
        {
            DataTable dt = NewTable();
            DataRow nr = dt.NewRow();
            nr["order_num"] = 1;
            nr["item_barcode"] = "6901234567892";
            nr["item_name"] = "测试商品";
            nr["item_subno"] = "000001";
            nr["unit_no"] = "个";
            nr["sub_qty"] = "1.00";
            nr["sale_prc"] = 1;
            nr["org_prc"] = 1;
            nr["vip_prc"] = 1;
            nr["total_prc"] = 1;
            nr["oper_date"] = DateTimeEx.GetNowLongDate;
            dt.Rows.Add(nr);
            return PrintData(dt, sMoldName, sPrintName, sPrintDivType);
        }

        /// <summary>
        /// 取要打印的明细(is_print为"1"):按明细打印份数时每行一张,否则每份数量一张
        /// (整体商品item_flag为"01"只打一张),拆开的每张数量为1、金额为单价
        /// </summary>
        public List<pos_detail> GetPrintPosDetails(List<pos_detail> details, bool isSameAdd)
        {
            List<pos_detail> lst = new List<pos_detail>();
            if (details == null) return lst;
            foreach (pos_detail detail in details)
            {
                if (detail.is_print != "1") continue;
                int num = detail.sub_qty.ToIntEx();
                if (isSameAdd || detail.item_flag == "01" || num <= 1)
                {
                    lst.Add(detail);
                    continue;
                }
                for (int i = 0; i < num; i++)
                {
                    pos_detail one = JsonHelp.ToObject<pos_detail>(JsonHelp.ToString(detail));
                    one.sub_qty = 1;
                    one.real_amt = detail.real_prc;
                    lst.Add(one);
                }
            }
            return lst;
        }

        /// <summary>
        /// 打印(商品资料item补充备注字段)
        /// </summary>
        public Result Print(string sMoldName, string sPrintName, string sPrintDivType, List<bi_item> item,
            List<pos_detail> details, List<pos_detailtaste> tastes, bool isSameAdd, bool IsPrintJaiJia)
        {
            DataTable dt = GetData(GetPrintPosDetails(details, isSameAdd), tastes, item, "", false, IsPrintJaiJia);
            return PrintData(dt, sMoldName, sPrintName, sPrintDivType);
        }

        /// <summary>
        /// 打印(附带主表:餐牌号取主表;isOrgPricePrint时售价按原价)
        /// </summary>
        public Result Print(string sMoldName, string sPrintName, string sPrintDivType, pos_master master,
            List<pos_detail> details, List<pos_detailtaste> tastes, bool isOrgPricePrint, bool isSameAdd, bool IsPrintJaiJia)
        {
            DataTable dt = GetData(GetPrintPosDetails(details, isSameAdd), tastes, null, master?.desk_no, isOrgPricePrint, IsPrintJaiJia);
            return PrintData(dt, sMoldName, sPrintName, sPrintDivType);
        }

        private DataTable NewTable()
        {
            DataTable dt = new DataTable();
            foreach (string col in new string[] { "order_num", "item_barcode", "item_name", "item_subno", "brand_no", "brand_name",
                "unit_no", "item_size", "sub_qty", "total_prc", "sale_prc", "org_prc", "vip_prc", "sup_name", "oper_date",
                "item_area", "sup_no", "taste_no", "sale_memo", "item_memo", "str_memo1", "str_memo2", "str_memo3",
                "num_memo1", "num_memo2", "num_memo3", "sheet_no", "desk_no" })
            {
                dt.Columns.Add(col);
            }
            return dt;
        }

        private DataTable GetData(List<pos_detail> details, List<pos_detailtaste> tastes, List<bi_item> item,
            string deskno, bool isOrgPricePrint, bool IsPrintJaiJia)
        {
            DataTable dt = NewTable();
            foreach (pos_detail detail in details)
            {
                var addPrice = 0.0m;
                if (tastes != null)
                {
                    addPrice = tastes.Where(x => x.item_id == detail.item_id && x.sheet_sort == detail.sheet_sort).Select(x => x.add_range.ToDecimal()).Sum();
                }
                var by = item?.Find(p => p.item_id == detail.item_id);
                DataRow nr = dt.NewRow();
                nr["order_num"] = detail.sheet_sort;
                nr["item_barcode"] = detail.input_bar;
                nr["item_name"] = detail.item_name;
                nr["item_subno"] = detail.item_subno;
                nr["brand_no"] = detail.brand_no;
                nr["brand_name"] = detail.brand_name;
                nr["unit_no"] = detail.unit_no;
                nr["item_size"] = detail.item_size;
                nr["sub_qty"] = detail.sub_qty.ToDecimal().ToString("0.00");
                nr["total_prc"] = detail.real_amt.ToDecimal() + addPrice;
                nr["sale_prc"] = isOrgPricePrint ? detail.org_prc : detail.real_prc;
                nr["org_prc"] = detail.org_prc;
                nr["vip_prc"] = detail.vip_prc;
                nr["sup_name"] = detail.sup_no;
                nr["oper_date"] = detail.oper_date;
                nr["item_area"] = detail.item_area;
                nr["sup_no"] = detail.sup_no;
                nr["taste_no"] = PrintBarcode.GetTastes(detail.item_id.ToIntEx(), detail.sheet_sort, tastes, IsPrintJaiJia);
                nr["sale_memo"] = detail.sale_memo;
                nr["sheet_no"] = detail.sheet_no;
                nr["desk_no"] = deskno;
                if (by != null)
                {
                    nr["item_memo"] = by.item_memo;
                    nr["str_memo1"] = by.str_memo1;
                    nr["str_memo2"] = by.str_memo2;
                    nr["str_memo3"] = by.str_memo3;
                    nr["num_memo1"] = by.num_memo1;
                    nr["num_memo2"] = by.num_memo2;
                    nr["num_memo3"] = by.num_memo3;
                }
                dt.Rows.Add(nr);
            }
            return dt;
        }

        private Result PrintData(DataTable dt, string sMoldName, string sPrintName, string sPrintDivType)
        {
            Result ret = new Result() { bResult = false };
            if (string.IsNullOrEmpty(sPrintName)) { ret.errMsg = "没有选择打印机"; return ret; }
            if (string.IsNullOrEmpty(sMoldName)) { ret.errMsg = "没有选择模版"; return ret; }
            if (dt.Rows.Count <= 0) { ret.errMsg = "没有要打印的商品"; return ret; }
            ResultT<PrintObj> retObj = FrmDCommon.GetPrintObj(Path.Combine(CurProc.AppDir, "PrintMold", sMoldName + ".xml"), dt, DeCommon.GetPixels(sPrintDivType));
            if (!retObj.bResult)
            {
                ret.errMsg = retObj.errMsg;
                return ret;
            }
            PrintObj prnObj = retObj.oResult;
            prnObj.PrintName = sPrintName;
            return new PrintBarCode().Print(DeCommon.GetPrintType(sPrintDivType), prnObj, false);
        }
    }
}
