/*
 * Reads and saves purchase orders, stored as a po_master header with po_detail lines, for one
 * softid. GetMaster and GetDetail fill a PageQueryParam with a field list, table list and where
 * text, run it through SrvCommand.GetPageData, and hand the returned DataTable to a private mapper
 * that turns each row into a parameter object. SavePo validates the header, then either creates a
 * new order under a new sheet number or rewrites the header of an existing unapproved one, passing
 * its SQL statements as one list to DBHelperMSSQL.ExeSqlTran. Results report success through
 * boolReturn, a message and the numeric ErrorCode in message2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model;
using System.Data;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.DAL;
using MILELOR.Food.BLL.Command;

namespace MILELOR.Food.BLL.System
{
    /// <summary>
    /// 采购管理类
    /// </summary>
    public class CaiGouDingHuoDan : IBase<po_masterParam, BizResult>
    {
        /// <summary>
        /// Holds the ErrorCode SavePo last set, only until it is formatted into message2; it is
        /// instance state shared by every SavePo call on this object.
        /// </summary>
        ErrorCode errorEr;

        #region 获取采购单
        /// <summary>
        /// Pages order headers for paramm.softid, optionally narrowed to one branch and a
        /// sheet-number prefix, within an approve_date range.
        /// </summary>
        public PageQueryResult<po_masterParam> GetMaster(po_masterParam paramm)
        {
            PageQueryParam param1 = new PageQueryParam();
            param1.iPageIndex = paramm.iPageIndex;
            param1.iPageSize = paramm.iPageSize;
            PageQueryResult<po_masterParam> returnValue = new PageQueryResult<po_masterParam>();
            StringBuilder strBui = new StringBuilder();
            // Name columns are selected as empty text so each row still has sup_name, branch_name,
            // oper_name and deal_man_name; GetMasterListPage reads sup_name and branch_name by
            // column name and would throw if they were missing.
            param1.sFiled = "softid,sheet_no,sup_no,'' as sup_name,branch_no,'' as branch_name,order_status,order_amt,sheet_amt,oper_id,'' as oper_name,deal_man,'' as deal_man_name,oper_date,approve_date,valid_date,approve_flag,m_memo";
            param1.sTableName = "po_master ";
         
            // softid goes in unquoted as a number, while text values have each single quote
            // doubled so it stays inside the SQL literal, for example ab'c becomes ab''c.
            strBui.AppendFormat(" and softid={0}", paramm.softid);
            if (!string.IsNullOrEmpty(paramm.branch_no))
                strBui.AppendFormat(" and branch_no = '{0}'", paramm.branch_no.Replace("'", "''"));
            if (!string.IsNullOrEmpty(paramm.sheet_no))
                strBui.AppendFormat(" and sheet_no like '{0}%'", paramm.sheet_no.Replace("'", "''"));
            // The range includes its start and excludes its end.
            strBui.AppendFormat(" and approve_date >= '{0}' and approve_date < '{1}'",
                (Convert.ToString(paramm.begindate) ?? string.Empty).Replace("'", "''"),
                (Convert.ToString(paramm.enddate) ?? string.Empty).Replace("'", "''"));

            param1.sOverKey = "sheet_no";
            // Pages are ordered newest approve_date first, with ties broken by sheet_no.
            param1.sOrderBy = "approve_date desc,sheet_no";
            param1.softid = paramm.softid;
            param1.sWhere = strBui.ToString();

            PageQueryResult result1 = SrvCommand.GetPageData(param1);
            // Only the page size and the mapped rows are copied from the page result; the other
            // fields of returnValue keep their defaults.
            returnValue.iPageSize = result1.iPageSize;
            returnValue.LstResult = GetMasterListPage(result1.dts);

            return returnValue;
        }
        private List<po_masterParam> GetMasterListPage(DataTable dts)
        {
            // A null table gives an empty list rather than null; each row becomes a new
            // po_masterParam, with numbers and dates converted through the Utils helpers.
            List<po_masterParam> LstReturn = new List<po_masterParam>();
            po_masterParam param = null;
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    param = new po_masterParam();
                    param.softid = Utils.ToIntEx(dr["softid"]);
                    param.sheet_no = dr["sheet_no"].ToString();
                    param.sup_no = dr["sup_no"].ToString();
                    param.sup_name = dr["sup_name"].ToString();
                    param.branch_no = dr["branch_no"].ToString();
                    param.branch_name = dr["branch_name"].ToString();
                    param.sheet_amt = Utils.ToDecimal(dr["sheet_amt"]);
                    param.oper_id = dr["oper_id"].ToString();
                    param.deal_man = dr["deal_man"].ToString();
                    param.oper_date = Utils.ToDateTimeEx(dr["oper_date"]);
                    param.approve_date = Utils.ToDateTimeEx(dr["approve_date"]);
                    param.approve_flag = dr["approve_flag"].ToString();
                    param.valid_date = Utils.ToDateTimeEx(dr["valid_date"]);
                    param.order_status = dr["order_status"].ToString();//存储状态直接存储英文和数字，因为，英文和数字跨语言环境也不会乱码，所以，在取得数据后直接用就行，不用再进行编码了
                    param.m_memo = dr["m_memo"].ToString();
                    LstReturn.Add(param);
                }
            }
            return LstReturn;
        }
        #endregion

        #region 获取采订单详细
        /// <summary>
        /// Pages the lines of one order, joined to bi_item for item code, name and size, with both
        /// tables limited to the same softid.
        /// </summary>
        public PageQueryResult<po_detailParam> GetDetail(po_detailParam paramm)
        {
            PageQueryParam param1 = new PageQueryParam();
            param1.iPageIndex = paramm.iPageIndex;
            param1.iPageSize = paramm.iPageSize;
            PageQueryResult<po_detailParam> returnValue = new PageQueryResult<po_detailParam>();
            StringBuilder strBui = new StringBuilder();
            param1.sFiled = "a.softid,a.sheet_no,a.sheet_sort,";
            param1.sFiled += "a.item_id,";
            param1.sFiled += "b.item_subno,";
            param1.sFiled += "b.item_name,";
            param1.sFiled += "b.item_size,";
            param1.sFiled += "a.max_pack,";
            param1.sFiled += "a.max_qty,";
            param1.sFiled += "a.unit_no,";
            param1.sFiled += "a.give_qty,";
            param1.sFiled += "a.zk_rate,";
            param1.sFiled += "a.org_prc,";
            param1.sFiled += "a.real_prc,";
            // The barcode follows the pack: curr_pack 1 gives the item's own barcode, any other
            // value gives big_barcode.
            param1.sFiled += "case a.curr_pack when 1 then b.item_barcode else b.big_barcode end as item_barcode,";
            param1.sFiled += "a.in_qty,";
            // sale_prc and sale_amt are fixed at 0 in the query, so the mapper's sale_amt is
            // always 0.
            param1.sFiled += "0 as sale_prc,";
            param1.sFiled += "0 as sale_amt,";
            param1.sFiled += "a.sub_qty,";
            param1.sFiled += "a.org_amt,";
            param1.sFiled += "a.sub_amt,";
            param1.sFiled += "a.curr_pack,";
            param1.sFiled += "a.valid_date,";
            param1.sFiled += "a.m_memo ";
            param1.sTableName = "po_detail a,bi_item b ";

            // Unlike GetMaster, this where text begins with WHERE and carries the join condition
            // itself.
            strBui.AppendFormat("  WHERE a.item_id = b.item_id and a.softid={0} and b.softid={0}", paramm.softid);
            // The ?? string.Empty keeps Replace from being called on a null sheet_no.
            strBui.AppendFormat(" and a.sheet_no = '{0}'", (paramm.sheet_no ?? string.Empty).Replace("'", "''"));
            param1.sOverKey = "sheet_no";
            param1.sOrderBy = "approve_date desc,sheet_no";
            param1.softid = paramm.softid;
            param1.sWhere = strBui.ToString();

            PageQueryResult result1 = SrvCommand.GetPageData(param1);
            returnValue.iPageSize = result1.iPageSize;
            returnValue.LstResult = GetDetailListPage(result1.dts);

            return returnValue;
        }
        private List<po_detailParam> GetDetailListPage(DataTable dts)
        {
            // Uses the same row-to-object pattern as GetMasterListPage; sheet_sort is not copied,
            // and curr_pack is read as a decimal.
            List<po_detailParam> LstReturn = new List<po_detailParam>();
            po_detailParam param = null;
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    param = new po_detailParam();
                    param.softid = Utils.ToIntEx(dr["softid"]);
                    param.sheet_no = dr["sheet_no"].ToString();
                    param.item_id = Utils.ToIntEx(dr["item_id"]);
                    param.item_subno = dr["item_subno"].ToString();
                    param.item_barcode = dr["item_barcode"].ToString();
                    param.item_name = dr["item_name"].ToString();
                    param.item_size = dr["item_size"].ToString();
                    param.max_pack = Utils.ToDecimal(dr["max_pack"]);
                    param.max_qty = Utils.ToDecimal(dr["max_qty"]);
                    param.unit_no = dr["unit_no"].ToString();
                    param.in_qty = Utils.ToDecimal(dr["in_qty"]);
                    param.sale_amt = Utils.ToDecimal(dr["sale_amt"]);
                    param.sub_qty = Utils.ToDecimal(dr["sub_qty"]);
                    param.give_qty = Utils.ToDecimal(dr["give_qty"]);
                    param.org_prc = Utils.ToDecimal(dr["org_prc"]);
                    param.real_prc = Utils.ToDecimal(dr["real_prc"]);
                    param.zk_rate = Utils.ToDecimal(dr["zk_rate"]);
                    param.org_amt = Utils.ToDecimal(dr["org_amt"]);
                    param.sub_amt = Utils.ToDecimal(dr["sub_amt"]);
                    param.curr_pack = Utils.ToDecimal(dr["curr_pack"]);
                    param.valid_date = Utils.ToDateTimeEx(dr["valid_date"]);
                    param.m_memo = dr["m_memo"].ToString();
                    LstReturn.Add(param);
                }
            }
            return LstReturn;
        }
        #endregion

        #region 保存采购单

        public SaveReturnResult SavePo(po_masterParam param)
        {
            SaveReturnResult itemResult = new SaveReturnResult();
          
            // The checks run in a fixed order, and the first failure returns its message with
            // boolReturn still false before the database is touched; softid 0 is rejected after
            // the field checks.
            itemResult.boolReturn = false;
            try
            {
                if (string.IsNullOrEmpty(param.sup_no))
                {
                    itemResult.message = "供应商 不能为空!";
                    return itemResult;
                }
                if (!param.oper_date.HasValue)
                {
                    itemResult.message = "操作日期 不能为空!";
                    return itemResult;
                }
                if (string.IsNullOrEmpty(param.branch_no))
                {
                    itemResult.message = "仓库 不能为空!";
                    return itemResult;
                }
                if (string.IsNullOrEmpty(param.deal_man))
                {
                    itemResult.message = "营业员 不能为空!";
                    return itemResult;
                }
                if (!param.valid_date.HasValue)
                {
                    itemResult.message = "订单有效期 不能为空!";
                    return itemResult;
                }
                StringBuilder strBui = new StringBuilder();
                if (param.softid == 0)
                {
                    itemResult.message = "企业账号为空！";
                    return itemResult;
                }
                int ret = 0;
                // An empty sheet_no marks a new order: a PO number and its sheet date come from
                // DBCommonBLL, and the matching counter-update statement is built before the
                // header insert.
                if (string.IsNullOrEmpty(param.sheet_no))
                {//判断是否新保存
                    param.sheet_no = DBCommonBLL.GetSheetNo("PO");
                    string sheetDate = DBCommonBLL.GetSheetDate("PO");
                    //1.修改单号管理
                    string sql_sys_sheet= DBCommonBLL.GetSql_sys_sheet_flow_Updata("PO", sheetDate);
                    //2.订单主表
                    strBui.Append("INSERT INTO po_master(");
                    strBui.Append("softid,");
                    strBui.Append("sheet_no,");
                    strBui.Append("sup_no,");
                    strBui.Append("branch_no,");
                    strBui.Append("sheet_amt,");
                    strBui.Append("oper_id,");
                    strBui.Append("deal_man,");
                    strBui.Append("oper_date,");
                    strBui.Append("approve_date,");
                    strBui.Append("valid_date,");
                    strBui.Append("approve_flag,");
                    strBui.Append("m_memo");
                    strBui.Append(") VALUES ( ");
                    strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.softid));
                    strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.sheet_no));
                    strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.sup_no));
                    strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.branch_no));
                    strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.sheet_amt));
                    // When oper_id is empty it falls back to DBCommonBLL.GetOperID().
                    strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue((string.IsNullOrEmpty(param.oper_id)) ? DBCommonBLL.GetOperID() : param.oper_id));
                    strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.deal_man));
                    strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.oper_date));
                    // A new order takes the database server's getdate() as approve_date and
                    // approve_flag '0'.
                    strBui.AppendFormat("{0},", "getdate()");
                    strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.valid_date));
                    strBui.AppendFormat("{0},", "'0'");
                    strBui.AppendFormat("{0}", UtilityHandler.GetSQLValue(param.m_memo));
                    strBui.Append(")");
                    string strSql = strBui.ToString();
                    List<string> list = new List<string>();
                    // The counter update goes into the list ahead of the header insert, and the
                    // detail inserts follow, so all reach ExeSqlTran as one batch in that order.
                    list.Add(sql_sys_sheet); list.Add(strSql);
                    // Line numbers continue from the highest sheet_sort already in po_detail for
                    // this softid across all its orders, not only this sheet; ToInt is given 0 as
                    // its fallback.
                    object Oline = DBHelperMSSQL.GetSingleObj(DBCommonBLL.GetSoftID(), string.Format("select top 1 sheet_sort from po_detail where softid={0}  order by sheet_sort desc", param.softid));
                    int? iSort = UtilityHandler.ToInt(Oline, 0);
                    // Each line takes the next number: with 57 as the current maximum, three lines
                    // get 58, 59 and 60, written back into the caller's po_detailParam objects. A
                    // null LstDetail throws here and ends in the catch block.
                    foreach (po_detailParam param2 in param.LstDetail)
                    {
                        //3.采购订单明细
                        param2.sheet_sort = ++iSort;

                        strBui = new StringBuilder();
                        strBui.AppendFormat("insert into po_detail(");
                        strBui.Append("softid,");
                        strBui.Append("sheet_no,");
                        strBui.Append("sheet_sort,");
                        strBui.Append("item_id,");
                        strBui.Append("input_bar,");
                        strBui.Append("max_pack,");
                        strBui.Append("max_qty,");
                        strBui.Append("unit_no,");
                        strBui.Append("in_qty,");
                        strBui.Append("sub_qty,");
                        strBui.Append("give_qty,");
                        strBui.Append("org_prc,");
                        strBui.Append("real_prc,");
                        strBui.Append("zk_rate,");
                        strBui.Append("org_amt,");
                        strBui.Append("sub_amt,");
                        strBui.Append("valid_date,");
                        strBui.Append("m_memo,");
                        strBui.Append("curr_pack) values(");
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.softid));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param.sheet_no));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.sheet_sort));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.item_id));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.input_bar));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.max_pack));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.max_qty));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.unit_no));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.in_qty));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.sub_qty));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.give_qty, 0));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.org_prc));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.real_prc));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.zk_rate));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.org_amt));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.sub_amt));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.valid_date));
                        strBui.AppendFormat("{0},", UtilityHandler.GetSQLValue(param2.m_memo));
                        strBui.AppendFormat("{0})", UtilityHandler.GetSQLValue(param2.curr_pack));
                        string strSql2 = strBui.ToString();
                        list.Add(strSql2);
                    }
                    ret = DBHelperMSSQL.ExeSqlTran(DBCommonBLL.GetSoftID(), list);
                }
                else
                {
                    // An existing order is refused once DBCommonBLL.IsSheetApprove reports it
                    // approved.
                    if (DBCommonBLL.IsSheetApprove("po_master", param.sheet_no))
                    {
                        itemResult.message = "单号[" + param.sheet_no + "] 已审 不能再修改!";
                        return itemResult;
                    }
                    //修改
                    strBui.Append("UPDATE po_master set ");
                    // Only the header is rewritten and the stored lines stay as they are;
                    // approve_date is reset to getdate(), while oper_id and approve_flag keep
                    // their stored values.
                    strBui.AppendFormat("softid={0},", UtilityHandler.GetSQLValue(param.softid));
                    strBui.AppendFormat("sheet_no={0},", UtilityHandler.GetSQLValue(param.sheet_no));
                    strBui.AppendFormat("sup_no={0},", UtilityHandler.GetSQLValue(param.sup_no));
                    strBui.AppendFormat("branch_no={0},", UtilityHandler.GetSQLValue(param.branch_no));
                    strBui.AppendFormat("sheet_amt={0},", UtilityHandler.GetSQLValue(param.sheet_amt));
                    strBui.AppendFormat("deal_man={0},", UtilityHandler.GetSQLValue(param.deal_man));
                    strBui.AppendFormat("oper_date={0},", UtilityHandler.GetSQLValue(param.oper_date));
                    strBui.AppendFormat("approve_date={0},", "getdate()");
                    strBui.AppendFormat("valid_date={0},", UtilityHandler.GetSQLValue(param.valid_date));                   
                    strBui.AppendFormat("m_memo={0}", UtilityHandler.GetSQLValue(param.m_memo));
                    // The row is found by softid and sheet_no, with single quotes in the sheet
                    // number doubled.
                    strBui.AppendFormat(" WHERE softid={0} and sheet_no = '{1}'", param.softid, param.sheet_no.Replace("'", "''"));
                    string strSql = strBui.ToString();
                    List<string> list = new List<string>();
                    list.Add(strSql);
                    ret = DBHelperMSSQL.ExeSqlTran(DBCommonBLL.GetSoftID(), list);              
                }
                // ret is whatever ExeSqlTran returns; any positive value counts as success, and
                // zero or less counts as failure.
                if (ret > 0)
                {
                    itemResult.boolReturn = true;
                    itemResult.message = "上传成功";
                    errorEr = ErrorCode.BISNESS_EXCUTE_SUCCESS;
                    // message2 carries the ErrorCode as its integer text, not its name.
                    itemResult.message2 = ((int)errorEr).ToString();//转换为int类型 并用２存放
                }
                else
                {
                    itemResult.boolReturn = false;
                    itemResult.message = "上传失败";
                    errorEr = ErrorCode.BISNESS_EXCUTE_FAULAT;
                    itemResult.message2 = ((int)errorEr).ToString();//转换为int类型 并用２存放
                }

            }
            catch (Exception ex)
            {
                // An exception leaves boolReturn false from the start and reports its message
                // together with the failure code.
                itemResult.message = ex.Message;
                errorEr = ErrorCode.BISNESS_EXCUTE_FAULAT;
                itemResult.message2 = ((int)errorEr).ToString();//转换为int类型 并用２存放
            }
            return itemResult;
        }
        #endregion
    }

}
