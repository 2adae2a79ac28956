/*
 * Turns sale data into saved rows and back into model lists for the POS sale flow. AddSale hands a
 * sale's header, lines and taste rows to the data layer and then raises a static event so
 * listeners see the new header. The query methods load DataTables through a fresh DalSale and map
 * each DataRow field by field into pos_detail, pos_master, pos_pay, pos_detailcs or
 * pos_detailtaste objects. Each mapper only reads rows; row order in the result follows the table.
 * Deletion goes straight to the data layer with no wrapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using System.Data.SqlClient;
namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// Holds an order position with a unit price and amount beside the remaining quantity; nothing
    /// in this file reads or writes it.
    /// </summary>
    public class MoreAddSendItemInfo
    {

        public int Order { get; set; }
        //允许计量的数量
        public decimal LeaveQry { get; set; }
        public decimal itemPrc { get; set; }
        public decimal itemAmt { get; set; }
    }
    public class BizSaleProduce
    {
        /// <summary>
        /// Write-side data access for saving and deleting sales; the query methods build their own
        /// DalSale instead of using this field.
        /// </summary>
        private DalSaleProduce dalSale = new DalSaleProduce();
        /// <summary>
        /// Static, so every subscriber attached through any code sees headers saved by every
        /// BizSaleProduce instance for as long as the process holds the handler.
        /// </summary>
        public static event Action<pos_master> AddMasterView;

        /// <summary>
        /// 添加销售单 
        /// </summary>
        /// <param name="master">销售单表头主单</param>
        /// <param name="details">销售单表身(包括表头、子项)</param>
        /// <returns>bool</returns>
        public bool AddSale(pos_master master, List<pos_detail> details, List<pos_detailtaste> tastes)
        {
            // Stays false unless every step in the try block finishes, so callers get false for
            // any failure rather than an exception.
            bool IsSuccess = false;
            try
            {
                // The event below is raised only after this call returns without throwing, so
                // listeners never see a header the data layer rejected.
                dalSale.AddSale(master, details, tastes);
                if (AddMasterView != null)
                {
                    // A listener that throws lands in the catch below too, so the method can
                    // return false even though the data layer call has already completed.
                    AddMasterView(master);
                }
                IsSuccess = true;
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed; the only signal to the caller is the
                // false return.
                Log.WriteLog(typeof(BizSaleProduce), e);
            }
            return IsSuccess;
        }

        /// <summary>
        /// Reads the rows for one sheet number through a new DalSale and maps them with
        /// DetailToList, so an empty table gives an empty list.
        /// </summary>
        public List<pos_detail> DetailQuery(string sheeNo)
        {
            DalSale DalSale = new DalSale();
            List<pos_detail> lstPosDetail = this.DetailToList(DalSale.Select(sheeNo));
            return lstPosDetail;
        }

        /// <summary>
        /// Expects every named column to exist, because indexing a DataRow by a missing column name
        /// throws. A database null arrives as DBNull.Value, whose ToString is empty, so the
        /// empty-string test is what keeps numeric fields at their defaults, while string fields
        /// without that test receive an empty string.
        /// </summary>
        public List<pos_detail> DetailToList(DataTable dt)
        {
            List<pos_detail> lstdetail = new List<pos_detail>();
            BizItemDetail biItemDetail = new BizItemDetail();
            BizTaste bsaleTaste = new BizTaste();
            foreach (DataRow dr in dt.Rows)
            {
                pos_detail detail = new pos_detail();
                if (dr["softid"] != null && dr["softid"].ToString() != "")
                {
                    detail.softid = dr["softid"].ToString();
                }
                if (dr["sheet_no"] != null)
                {
                    detail.sheet_no = dr["sheet_no"].ToString();
                }
                if (dr["item_name"] != null)
                {
                    detail.item_name = dr["item_name"].ToString();
                }
                if (dr["sheet_sort"] != null && dr["sheet_sort"].ToString() != "")
                {
                    // int.Parse uses the current culture and throws FormatException on text such
                    // as "1.0", which ends the whole mapping.
                    detail.sheet_sort = int.Parse(dr["sheet_sort"].ToString());
                }
                if (dr["oper_date"] != null && dr["oper_date"].ToString() != "")
                {
                    detail.oper_date = dr["oper_date"].ToString();
                }
                if (dr["item_id"] != null && dr["item_id"].ToString() != "")
                {
                    detail.item_id = int.Parse(dr["item_id"].ToString());
                }
                if (dr["input_bar"] != null)
                {
                    detail.input_bar = dr["input_bar"].ToString();
                }
                if (dr["sell_way"] != null)
                {
                    detail.sell_way = dr["sell_way"].ToString();
                }
                if (dr["unit_type"] != null)
                {
                    detail.unit_type = dr["unit_type"].ToString();
                }
                if (dr["unit_no"] != null)
                {
                    detail.unit_no = dr["unit_no"].ToString();
                }

                // For example a unit_pack of "12.5" becomes 12.5m; an empty or DBNull value leaves
                // the default 0.
                if (dr["unit_pack"] != null && dr["unit_pack"].ToString() != "")
                {
                    detail.unit_pack = decimal.Parse(dr["unit_pack"].ToString());
                }
                if (dr["sub_qty"] != null && dr["sub_qty"].ToString() != "")
                {
                    detail.sub_qty = decimal.Parse(dr["sub_qty"].ToString());
                }
                if (dr["org_prc"] != null && dr["org_prc"].ToString() != "")
                {
                    detail.org_prc = decimal.Parse(dr["org_prc"].ToString());
                }
                if (dr["real_prc"] != null && dr["real_prc"].ToString() != "")
                {
                    detail.real_prc = decimal.Parse(dr["real_prc"].ToString());
                }
                if (dr["org_amt"] != null && dr["org_amt"].ToString() != "")
                {
                    detail.org_amt = decimal.Parse(dr["org_amt"].ToString());
                }
                if (dr["real_amt"] != null && dr["real_amt"].ToString() != "")
                {
                    detail.real_amt = decimal.Parse(dr["real_amt"].ToString());
                }
                if (dr["spec_type"] != null)
                {
                    detail.spec_type = dr["spec_type"].ToString();
                }
                if (dr["spec_sheet"] != null)
                {
                    detail.spec_sheet = dr["spec_sheet"].ToString();
                }
                if (dr["vip_integral"] != null && dr["vip_integral"].ToString() != "")
                {
                    detail.vip_integral = decimal.Parse(dr["vip_integral"].ToString());
                }
                if (dr["sale_man"] != null)
                {
                    detail.sale_man = dr["sale_man"].ToString();
                }
                if (dr["ml_amt"] != null && dr["ml_amt"].ToString() != "")
                {
                    detail.ml_amt = decimal.Parse(dr["ml_amt"].ToString());
                }

                if (dr["power_id"] != null)
                {
                    detail.power_id = dr["power_id"].ToString();
                }

                if (dr["cost_prc"] != null && dr["cost_prc"].ToString() != "")
                {
                    detail.cost_prc = decimal.Parse(dr["cost_prc"].ToString());
                }
                if (dr["cost_amt"] != null && dr["cost_amt"].ToString() != "")
                {
                    detail.cost_amt = decimal.Parse(dr["cost_amt"].ToString());
                }
                if (dr["sale_memo"] != null)
                {
                    detail.sale_memo = dr["sale_memo"].ToString();
                }

                if (dr["item_subno"] != null)
                {
                    detail.item_subno = dr["item_subno"].ToString();
                }

                // One pos_detail is added per row, so the list length always equals dt.Rows.Count.
                lstdetail.Add(detail);
            }
            return lstdetail;
        }
        public List<pos_master> MasterQuery()
        {
            DalSale DalSale = new DalSale();
            List<pos_master> lstPosMaster = this.MasterDtToList(DalSale.Select());
            return lstPosMaster;
        }

        /// <summary>
        /// Maps sale headers; every column except dalnenia_mobile must be present in the table, or
        /// the indexer throws.
        /// </summary>
        public List<pos_master> MasterDtToList(DataTable dt)
        {
            List<pos_master> lstmaster = new List<pos_master>();
            foreach (DataRow dr in dt.Rows)
            {
                pos_master master = new pos_master();
                if (dr["softid"] != null && dr["softid"].ToString() != "")
                {
                    master.softid = dr["softid"].ToString();
                }
                if (dr["sheet_no"] != null)
                {
                    master.sheet_no = dr["sheet_no"].ToString();
                }

                if (dr["sheet_type"] != null)
                {
                    master.sheet_type = dr["sheet_type"].ToString();
                }
                if (dr["branch_no"] != null)
                {
                    master.branch_no = dr["branch_no"].ToString();
                }

                // Unlike the other fields, oper_date goes through Utils.ToStringEx rather than
                // ToString.
                if (dr["oper_date"] != null)
                {
                    master.oper_date =Utils.ToStringEx(dr["oper_date"],false);
                }
                if (dr["oper_txt"] != null)
                {
                    master.oper_txt = dr["oper_txt"].ToString();
                }

                if (dr["deal_no"] != null)
                {
                    master.deal_no = dr["deal_no"].ToString();
                }
                if (dr["oper_id"] != null)
                {
                    master.oper_id = dr["oper_id"].ToString();
                }
                if (dr["jh_no"] != null)
                {
                    master.jh_no = dr["jh_no"].ToString();
                }
                if (dr["vip_no"] != null)
                {
                    master.vip_no = dr["vip_no"].ToString();
                }
                if (dr["org_amt"] != null && dr["org_amt"].ToString() != "")
                {
                    master.org_amt = decimal.Parse(dr["org_amt"].ToString());
                }
                if (dr["real_amt"] != null && dr["real_amt"].ToString() != "")
                {
                    master.real_amt = decimal.Parse(dr["real_amt"].ToString());
                }
                if (dr["pay_amt"] != null && dr["pay_amt"].ToString() != "")
                {
                    master.pay_amt = decimal.Parse(dr["pay_amt"].ToString());
                }
                if (dr["ml_amt"] != null && dr["ml_amt"].ToString() != "")
                {
                    master.ml_amt = decimal.Parse(dr["ml_amt"].ToString());
                }

                if (dr["ret_flag"] != null)
                {
                    master.ret_flag = dr["ret_flag"].ToString();
                }
                if (dr["appr_flag"] != null)
                {
                    master.appr_flag = dr["appr_flag"].ToString();
                }
                if (dr["pos_memo"] != null)
                {
                    master.pos_memo = dr["pos_memo"].ToString();
                }
                if (dr["pos_frm"] != null)
                {
                    master.pos_frm = dr["pos_frm"].ToString();
                }
                if (dr["org_sheet"] != null)
                {
                    master.org_sheet = dr["org_sheet"].ToString();
                }
                // The only column checked for existence, so tables without a mobile column still
                // map and leave the property unset.
                if (dt.Columns.Contains("dalnenia_mobile"))
                {
                    master.dalnenia_mobile = dr["dalnenia_mobile"].ToString();
                }
                lstmaster.Add(master);
            }
            return lstmaster;
        }

        /// <summary>
        /// Uses Utils conversion helpers for every field instead of the null-and-empty guards used
        /// by the other mappers.
        /// </summary>
        public List<pos_pay> PayToList(DataTable dts)
        {
            pos_pay dto = null;
            List<pos_pay> list = new List<pos_pay>();
            foreach (DataRow dr in dts.Rows)
            {
                if (dr != null)
                {
                    dto = new pos_pay();
                    dto.softid = Utils.ToStringEx(dr["softid"], false);
                    dto.sheet_no = Utils.ToStringEx(dr["sheet_no"], false);
                    // No empty check guards this parse, so a sheet_sort text that int.Parse cannot
                    // read throws and no list is returned.
                    dto.sheet_sort = int.Parse(Utils.ToStringEx(dr["sheet_sort"], false));
                    dto.oper_date = Utils.ToStringEx(dr["oper_date"], false);
                    dto.pay_type = Utils.ToStringEx(dr["pay_type"], false);
                    dto.pay_way = Utils.ToStringEx(dr["pay_way"], false);
                    dto.card_no = Utils.ToStringEx(dr["card_no"], false);
                    dto.pay_amt = Utils.ToDecimal(dr["pay_amt"]);
                    dto.pay_memo = Utils.ToStringEx(dr["pay_memo"], false);
                    dto.trade_no = Utils.ToStringEx(dr["trade_no"],false);
                    list.Add(dto);
                }
            }
            return list;
        }

        /// <summary>
        /// Maps cost-split rows; softid is parsed to int here, while the detail and header mappers
        /// keep it as a string.
        /// </summary>
        public List<pos_detailcs> DetailcsDtToLst(DataTable dts)
        {
            List<pos_detailcs> list = new List<pos_detailcs>();
            foreach (DataRow Row in dts.Rows)
            {
                pos_detailcs dto = new pos_detailcs();
                if (Row != null)
                {
                    if (Row["softid"] != null && Row["softid"].ToString() != "")
                    {
                        dto.softid = int.Parse(Row["softid"].ToString());
                    }
                    if (Row["sheet_no"] != null )
                    {
                        dto.sheet_no = Row["sheet_no"].ToString();
                    }
                    if (Row["sheet_sort"] != null && Row["sheet_sort"].ToString() != "")
                    {
                        dto.sheet_sort = int.Parse(Row["sheet_sort"].ToString());
                    }
                    if (Row["child_id"] != null && Row["child_id"].ToString() != "")
                    {
                        dto.child_id = int.Parse(Row["child_id"].ToString());
                    }
                    if (Row["cs_qty"] != null && Row["cs_qty"].ToString() != "")
                    {
                        dto.cs_qty = decimal.Parse(Row["cs_qty"].ToString());
                    }
                    if (Row["cost_prc"] != null && Row["cost_prc"].ToString() != "")
                    {
                        dto.cost_prc = decimal.Parse(Row["cost_prc"].ToString());
                    }
                    if (Row["add_range"] != null && Row["add_range"].ToString() != "")
                    {
                        dto.add_range = decimal.Parse(Row["add_range"].ToString());
                    }
                    list.Add(dto);
                }
            }
            return list;
        }

        /// <summary>
        /// Same guard pattern as DetailcsDtToLst: empty or DBNull numeric values leave defaults,
        /// and non-numeric text throws.
        /// </summary>
        public List<pos_detailtaste> DetailTasteDtToLst(DataTable dts)
        {
            List<pos_detailtaste> list = new List<pos_detailtaste>();
            foreach (DataRow Row in dts.Rows)
            {
                pos_detailtaste dto = new pos_detailtaste();
                if (Row != null)
                {
                    if (Row["softid"] != null && Row["softid"].ToString() != "")
                    {
                        dto.softid = int.Parse(Row["softid"].ToString());
                    }
                    if (Row["sheet_no"] != null)
                    {
                        dto.sheet_no = Row["sheet_no"].ToString();
                    }
                    if (Row["sheet_sort"] != null && Row["sheet_sort"].ToString() != "")
                    {
                        dto.sheet_sort = int.Parse(Row["sheet_sort"].ToString());
                    }
                    if (Row["taste_no"] != null)
                    {
                        dto.taste_no = Row["taste_no"].ToString();
                    }
                    if (Row["add_range"] != null && Row["add_range"].ToString() != "")
                    {
                        dto.add_range = decimal.Parse(Row["add_range"].ToString());
                    }
                    if (Row["item_id"] != null && Row["item_id"].ToString() != "")
                    {
                        dto.item_id = int.Parse(Row["item_id"].ToString());
                    }
                    list.Add(dto);
                }
            }
            return list;
        }

        /// <summary>
        /// Passes the data layer result through unchanged; unlike AddSale there is no catch, so
        /// exceptions reach the caller.
        /// </summary>
        public bool DelSaleOrder(string sheetNo)
        {
            return dalSale.DelSaleOrder(sheetNo);
        }

    }
}
