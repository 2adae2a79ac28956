/*
 * Reads rows that are due for upload from a MySQL database, turns DataTables of point-of-sale
 * records into model objects, and moves finished records from the live tables into matching _bak
 * tables. GetUpdataKeyList and GetUpData build their SELECT text from an upTableDesc: table name,
 * key column, field list, extra where text and a trailing size text. GetUpData and CopyTobak both
 * take a set of keys as one comma-separated text, which is spliced into an IN (...) list. The
 * mapping methods copy columns by name, so a column missing from the table leaves the model's
 * default value. DetailToList also queries pos_detailcs once per detail row, and SortModel takes
 * softid and branch from Model.SysParam rather than from the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model.RowNumber;

namespace MILELOR.Food.Transfer.DAL
{
    /// <summary>
    /// The class has no fields, so each method works only on its arguments, on the database reached
    /// through DBHelperMySQL and, in SortModel, on the static values in Model.SysParam. Methods
    /// handle failures in different ways. CopyTobak logs the error and rethrows it. ClearDB logs it
    /// and returns false. The query and mapping methods do not catch anything, so exceptions pass
    /// straight to the caller.
    /// </summary>
    public class DalUpdata
    {

        /// <summary>
        /// 根据 表设置 获取需要更新的数据 主键列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetUpdataKeyList(MILELOR.Food.Model.upTableDesc param, int softId)
        {
            DataTable dt = null;
            // The placeholders are filled out of order: {1} is the key column, {2} the table, {3}
            // softId, {4} sWhere and {0} size, which comes last. sWhere follows softid='...'
            // directly, so it must be empty or start with a connective such as "and". For softId
            // 7, sWhere " and x=1" and an empty size, the text reads: select key from table where
            // softid='7' and x=1. softId is written inside quotes, so the database compares it as
            // text against the softid column.
            string sql = string.Format("select  {1}  from {2} where softid='{3}'   {4} {0} ", 
                param.size, param.PrimaryKey, param.TableName, softId , param.sWhere);
            // The QueryTable result is returned unchanged. Its columns are whatever
            // param.PrimaryKey names, and this method adds no null or empty-table check.
            dt = DBHelperMySQL.QueryTable(sql);
            return dt;
        }

        /// <summary>
        /// Unlike the overload above, this one adds no softid filter, and sWhere is the whole
        /// condition after where. It must therefore be a complete, non-empty condition with no
        /// leading "and". For example, sWhere "a=1" gives "where a=1", while an empty sWhere leaves
        /// "where" with nothing after it. size is again appended after the condition.
        /// </summary>
        public DataTable GetUpdataKeyList(MILELOR.Food.Model.upTableDesc param)
        {
            DataTable dt = null;
            string sql = string.Format("select  {1}  from {2} where {3} {0}", param.size, param.PrimaryKey, param.TableName, param.sWhere);
            dt = DBHelperMySQL.QueryTable(sql);
            return dt;
        }


        public DataTable GetUpData(MILELOR.Food.Model.upTableDesc param, int softid, string sheetNo)
        {
            DataTable dt = null;
            // sheetNo is spliced in exactly as given, so it must already be a valid SQL value
            // list, with quotes when the key is text. For example, softid 7 with sheetNo
            // 'S01','S02' gives: where softid='7' and sheet_no in('S01','S02'). An empty sheetNo
            // leaves in() with nothing inside, which MySQL rejects as a syntax error.
            string sql = string.Format("select {0}  from {1} where softid='{2}' and {3} in({4})"
                , param.Fields, param.TableName, softid, param.PrimaryKey, sheetNo);
            dt = DBHelperMySQL.QueryTable(sql);
            // The result is named after the source table, so it carries the name of the table it
            // was read from to any code that later checks DataTable.TableName.
            dt.TableName = param.TableName;
            return dt;
        }


        /// <summary>
        /// 线上-线下交易数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetUpData(MILELOR.Food.Model.upTableDesc param)
        {
            DataTable dt = null;
            // The fixed 1=1 lets the caller's condition always follow "and". param.sWhere must
            // therefore be a complete, non-empty condition with no "and" of its own. For example,
            // sWhere "a=1" gives where 1=1 and a=1. Fields and TableName are inserted exactly as
            // given, with no quoting.
            string sql = string.Format("select {0} from {1} where 1=1 and {2}"
                , param.Fields, param.TableName, param.sWhere);
            dt = DBHelperMySQL.QueryTable(sql);
            dt.TableName = param.TableName;
            return dt;
        }

        //返结帐移到bak表
        public void CopyTobak(MILELOR.Food.Model.UpInfo upInfo, int softid, string sheetNo)
        {
            // Collects every statement for the chosen group into sqlLst and hands them to
            // DBHelperMySQL.ExecuteSqlTran in one call, in list order. For each table the steps
            // run in this order: delete backup rows that would clash, copy the live rows into the
            // _bak table, then delete them from the live table. Swapping the last two steps would
            // leave nothing to copy.
            List<String> sqlLst = new List<string>();
            StringBuilder strSql;
            // upInfo chooses which tables are touched. sheetNo holds sheet numbers for pos_master,
            // flow ids for log and deal numbers for pos_deal, and the pos_sortdata_local case does
            // not use it. softid is used only in the log case, to find the current highest backup
            // up_id.
            switch (upInfo)
            {
                // Handles seven tables in turn, all keyed by sheet_no: pos_master, pos_detail,
                // pos_pay, pos_detailcs, pos_detailtaste, pos_saledesk and pos_deposit, each with
                // its own _bak table. Every statement for all seven goes into the one sqlLst sent
                // below.
                case Model.UpInfo.pos_master:
                    #region master
                    //1 删除 bak
                    strSql = new StringBuilder();
                    // This delete is not limited to sheetNo. It removes every backup row whose
                    // sheet_no still exists in live pos_master, so the copy that follows does not
                    // add a second backup of any sheet. The wrapping select * from (...) a forces
                    // MySQL to build the sheet list first, because MySQL refuses a subquery that
                    // reads the table the delete is changing.
                    strSql.AppendFormat(@"delete from  pos_master_bak where sheet_no in (select * from (select b.sheet_no from  pos_master a join pos_master_bak b on a.sheet_no=b.sheet_no)a)");
                    sqlLst.Add(strSql.ToString());
                    //2 从业务移到bak表
                    strSql = new StringBuilder();
                    // The insert column list and the select list that follows must name the same
                    // columns in the same order, because values are matched by position, not by
                    // name. A new column has to be added to both lists, at the same place in each.
                    strSql.Append(@"  insert into pos_master_bak  (softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,settle_date, ");
                    strSql.Append(@" pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,
                    order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm,jxc_date,jxc_time,discount,order_type,tablet_no ) ");
                    strSql.Append(@" select softid,sheet_no,sheet_type,branch_jg,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,settle_date, ");
                    strSql.Append(@" pos_memo,dr_no,cust_name,cust_tel,cust_addr,sect_no,sale_type,pay_status,service_amt,service_man,zk_man,
                    order_no,order_amt,free_amt,drsheet_no,pos_ver,ret_memo,pos_frm ,jxc_date,jxc_time,discount,order_type,tablet_no ");
                    strSql.Append(@" from pos_master");
                    // Only the sheets named in sheetNo are copied. For example, sheetNo
                    // 'S01','S02' copies just those two master rows, even though the delete above
                    // may have cleared backup rows for more sheets.
                    strSql.AppendFormat(" where sheet_no in({0}) ", sheetNo);
                    sqlLst.Add(strSql.ToString());
                    //3 删除数据
                    sqlLst.Add(string.Format(@"delete from  pos_master where sheet_no in({0}) ", sheetNo));
                    #endregion
                    #region detail
                    //1 删除 bak
                    strSql = new StringBuilder();
                    // This is the same stale-backup delete as for the master, here against
                    // pos_detail_bak. It again covers every sheet still present in pos_detail, not
                    // only those in sheetNo, so a sheet's detail lines are never doubled in the
                    // backup.
                    strSql.AppendFormat(@"delete from  pos_detail_bak where sheet_no in (select * from (select b.sheet_no from  pos_detail a join pos_detail_bak b on a.sheet_no=b.sheet_no)a)");
                    sqlLst.Add(strSql.ToString());
                    //2 从业务移到bak表
                    strSql = new StringBuilder();
                    // The pos_detail column lists are split across several Append calls, each
                    // ending with a comma or space so the pieces join into valid SQL. The insert
                    // list and the select list must stay aligned column for column.
                    strSql.Append(@"  insert into pos_detail_bak (softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,");
                    strSql.Append(@" spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man, ");
                    strSql.Append(@"cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,
                    org_sort,item_size,give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,order_man,selforder_flag,order_time,order_jh,discount) ");
                    strSql.Append(@" select softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet, ");
                    strSql.Append(@" vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag, ");
                    strSql.Append(@" hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,
                    item_size,give_memo,dis_memo,ret_memo,branch_no,xl_flag,give_flag,order_man,selforder_flag,order_time,order_jh,discount from pos_detail ");
                    // The detail filter uses the same sheetNo text as the master step, so every
                    // detail line of the moved sheets is copied, whatever its sheet_sort.
                    strSql.AppendFormat(" where sheet_no in({0}) ", sheetNo);
                    sqlLst.Add(strSql.ToString());
                    //3 删除数据
                    sqlLst.Add(string.Format(@"delete from pos_detail where sheet_no in({0}) ", sheetNo));
                    #endregion
                    #region pay
                    //1 删除 bak
                    strSql = new StringBuilder();
                    // Payment rows are matched only by sheet_no, so all payment lines of a sheet
                    // are cleared from the backup, copied and deleted together.
                    strSql.AppendFormat(@"delete from  pos_pay_bak where sheet_no in (select * from (select b.sheet_no from  pos_pay a join pos_pay_bak b on a.sheet_no=b.sheet_no)a)");
                    sqlLst.Add(strSql.ToString());
                    //2 从业务移到bak表
                    strSql = new StringBuilder();
                    // Both lists name the same twelve columns in the same order, from softid
                    // through oper_id.
                    strSql.Append(@" insert into pos_pay_bak(softid ,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag,oper_id )");
                    strSql.Append(@" select softid ,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no,refund_flag,oper_id from  ");
                    strSql.AppendFormat(@" pos_pay ");
                    strSql.AppendFormat(@" where sheet_no in({0}) ", sheetNo);
                    sqlLst.Add(strSql.ToString());
                    //3 删除数据
                    sqlLst.Add(string.Format(@"delete from pos_pay where sheet_no in({0}) ", sheetNo));
                    #endregion
                    #region pos_detailcs
                    //1 删除 bak
                    strSql = new StringBuilder();
                    // The pos_detailcs backup is cleared the same way, for every sheet_no present
                    // in both the live and the backup table.
                    strSql.AppendFormat(@"delete from  pos_detailcs_bak where sheet_no in (select * from (select b.sheet_no from  pos_detailcs a join pos_detailcs_bak b on a.sheet_no=b.sheet_no)a)");
                    sqlLst.Add(strSql.ToString());
                    //2 从业务移到bak表
                    strSql = new StringBuilder();
                    // The copy includes post_flag and post_time. GetPoDetailcs does not read those
                    // two columns when it loads the same table.
                    strSql.Append(@"  insert into pos_detailcs_bak (softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time) ");
                    strSql.Append(@" select softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range,post_flag,post_time from pos_detailcs ");
                    strSql.AppendFormat(" where sheet_no in({0}) ", sheetNo);
                    sqlLst.Add(strSql.ToString());
                    //3 删除数据
                    sqlLst.Add(string.Format(@"delete from pos_detailcs where sheet_no in({0}) ", sheetNo));
                    #endregion
                    #region pos_detailtaste
                    //1 删除 bak
                    strSql = new StringBuilder();
                    // Here the join lists pos_detailtaste_bak first and selects b.sheet_no from
                    // the live table. As an inner join on equal sheet_no, it still yields the
                    // sheets found in both tables, as the other groups do.
                    strSql.AppendFormat(@"delete from  pos_detailtaste_bak where sheet_no in (select * from (select b.sheet_no from  pos_detailtaste_bak a join pos_detailtaste b on a.sheet_no=b.sheet_no)a)");
                    sqlLst.Add(strSql.ToString());
                    //2 从业务移到bak表
                    strSql = new StringBuilder();
                    // The eight columns, including teste_txt, appear in the same order in the
                    // insert list and the select list.
                    strSql.Append(@"  insert into pos_detailtaste_bak (softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range) ");
                    strSql.Append(@" select softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range  from pos_detailtaste ");
                    strSql.AppendFormat(" where sheet_no in({0}) ", sheetNo);
                    sqlLst.Add(strSql.ToString());
                    //3 删除数据
                    sqlLst.Add(string.Format(@"delete from pos_detailtaste where sheet_no in({0}) ", sheetNo));
                    #endregion
                    #region pos_saledesk
                    //1 删除 bak
                    strSql = new StringBuilder();
                    // Stale backup rows of pos_saledesk are removed for every sheet that is also
                    // in the live table.
                    strSql.AppendFormat(@"delete from  pos_saledesk_bak where sheet_no in (select * from (select b.sheet_no from  pos_saledesk a join pos_saledesk_bak b on a.sheet_no=b.sheet_no)a)");
                    sqlLst.Add(strSql.ToString());
                    //2 从业务移到bak表
                    strSql = new StringBuilder();
                    // The insert and select lists here are the same twenty columns in the same
                    // order, so each value lands in its own column.
                    strSql.Append(@"  insert into pos_saledesk_bak (softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,desk_date,service_pirce,cover_pirce,overmoney_amt,overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt) ");
                    strSql.Append(@" select softid,sheet_no,dr_no,man_nums,desk_status,cash_total,service_amt,mincons_amt,cover_amt,main_flag,olddr_no,tmpdr_name,desk_date,service_pirce,cover_pirce,overmoney_amt,overmoney_org_amt,service_org_amt,mincons_org_amt,cover_org_amt from pos_saledesk ");
                    strSql.AppendFormat(" where sheet_no in({0}) ", sheetNo);
                    sqlLst.Add(strSql.ToString());
                    //3 删除数据
                    sqlLst.Add(string.Format(@"delete from pos_saledesk where sheet_no in({0}) ", sheetNo));
                    #endregion
                    #region pos_deposit
                    //1 删除 bak
                    strSql = new StringBuilder();
                    // The join also compares sheet_sort, but only sheet_no is selected. Every
                    // backup row of a matched sheet is therefore deleted, whatever its sheet_sort.
                    // For example, live rows (S01, 1) and backup rows (S01, 1) and (S01, 2) remove
                    // both backup rows.
                    strSql.AppendFormat(@"delete from  pos_deposit_bak where sheet_no in (select * from (select b.sheet_no from  pos_deposit a join pos_deposit_bak b on a.sheet_no=b.sheet_no and a.sheet_sort = b.sheet_sort )a)");
                    sqlLst.Add(strSql.ToString());
                    //2 从业务移到bak表
                    strSql = new StringBuilder();
                    strSql.Append(@"  insert into pos_deposit_bak ");
                    // Because no column list is given, insert ... select * needs pos_deposit_bak
                    // to have exactly the same columns in the same order as pos_deposit. A column
                    // added to one table and not the other makes this statement fail.
                    strSql.Append(@" select * from pos_deposit ");
                    strSql.AppendFormat(" where sheet_no in({0}) ", sheetNo);
                    sqlLst.Add(strSql.ToString());
                    //3 删除数据
                    sqlLst.Add(string.Format(@"delete from pos_deposit where sheet_no in({0}) ", sheetNo));
                    #endregion
                    break;
                case Model.UpInfo.log:
                    #region log
                    // The highest up_id already stored in pos_log_bak for this softid is read
                    // straight away. This read runs on its own, before and outside the statement
                    // list sent below.
                    string maxSql = "select max( ifnull(up_id,0)) from pos_log_bak where softid=" + softid.ToString();
                    // Each new backup up_id is this maximum plus the local up_id. With a stored
                    // maximum of 500, a local row with up_id 3 is saved as 503, so new rows are
                    // numbered above the stored ones as long as local up_id values are positive.
                    // When pos_log_bak has no rows for softid, MAX returns NULL, and the offset is
                    // whatever Utils.ToIntEx makes of that.
                    int maxUpId = Utils.ToIntEx(DBHelperMySQL.GetSingle(maxSql));
                    
                    //删除日志
                    strSql = new StringBuilder();
                    // Queued first, this deletes every pos_log row whose oper_date lies more than
                    // 31 days before today, across all softids and flow ids. DATEDIFF counts whole
                    // days: a row 32 days old is removed and a row 31 days old is kept. Because it
                    // runs before the copy, such rows never reach pos_log_bak.
                    strSql.AppendFormat(@"delete from pos_log where DATEDIFF(now(),oper_date)>31");
                    sqlLst.Add(strSql.ToString());

                    //2 从业务移到bak表
                    strSql = new StringBuilder();
                    strSql.Append(@" insert into pos_log_bak  (softid, up_id, flow_id, oper_date, jh_no, other_flag, oper_id, power_id, oper_type, sheet_no, item_id, oper_txt) ");
                    // The offset is written into the SQL text as a number, so the database
                    // computes maxUpId + up_id for each copied row.
                    strSql.Append(@" select softid,"+ maxUpId.ToString() + @"+ up_id,flow_id, oper_date, jh_no, other_flag, oper_id, power_id, oper_type, sheet_no, item_id, oper_txt ");
                    strSql.Append(@" from pos_log");
                    // Log rows are chosen by flow_id, so in this case sheetNo carries flow ids,
                    // for example 11,12,13.
                    strSql.AppendFormat(" where flow_id in({0}) ", sheetNo);
                    sqlLst.Add(Utils.ToStringEx(strSql));
                    //3 删除数据
                    strSql = new StringBuilder();
                    // Deleting by the same flow_id list after the copy removes the rows just
                    // backed up. It also removes any of those ids the 31-day rule had not already
                    // deleted.
                    strSql.AppendFormat(@"delete from pos_log where flow_id in({0}) ", sheetNo);
                    sqlLst.Add(Utils.ToStringEx(strSql));
                    #endregion
                    break;
                case Model.UpInfo.pos_deal:
                    #region pos_deal
                    //3 删除数据
                    strSql = new StringBuilder();
                    // Rows are deleted from pos_deal and then from pos_dealflow by deal_no, and no
                    // backup copy is made in this case.
                    strSql.AppendFormat(@"delete  from pos_deal where deal_no in({0}) ", sheetNo);
                    sqlLst.Add(Utils.ToStringEx(strSql));
                    #endregion
                    #region pos_dealflow
                    strSql = new StringBuilder();
                    strSql.AppendFormat(@"delete  from pos_dealflow where deal_no in({0}) ", sheetNo);
                    sqlLst.Add(Utils.ToStringEx(strSql));
                    #endregion
                    break;
                case Model.UpInfo.pos_sortdata_local:
                    #region pos_sortdata

                    strSql = new StringBuilder();
                    // Ignores sheetNo and softid. Every row of pos_sortdata_local whose is_up is
                    // still '0' when the statement runs is set to '1'.
                    strSql.Append(@"update pos_sortdata_local set is_up='1' where is_up='0' ");
                    sqlLst.Add(Utils.ToStringEx(strSql));
                    #endregion
                    break;

                // Any other UpInfo value queues nothing, and the empty list is still passed to
                // ExecuteSqlTran below.
                default:
                    break;
            }
            // A failure is written to the log and then passed on to the caller, so it can tell
            // that the rows were not moved.
            try
            {
                DBHelperMySQL.ExecuteSqlTran(sqlLst);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalUpdata), ex);
                throw;
            }
        }

        /// <summary>
        /// A null table gives an empty list instead of an exception. Each column is copied only
        /// when the table has it, so a missing column leaves the pos_deal default. softid goes
        /// through ToIntEx, the three dates through ToDateTimeEx, work_amt through ToDecimal, and
        /// the rest through ToStringEx.
        /// </summary>
        public List<Model.pos_deal> ToModels(DataTable dts)
        {
            List<Model.pos_deal> modelList = new List<Model.pos_deal>();
            Model.pos_deal model = null;
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    model = new Model.pos_deal();
                    if (dr.Table.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dr.Table.Columns.Contains("deal_no"))
                    {
                        model.deal_no = Utils.ToStringEx(dr["deal_no"]);
                    }
                    if (dr.Table.Columns.Contains("jh_no"))
                    {
                        model.jh_no = Utils.ToStringEx(dr["jh_no"]);
                    }
                    if (dr.Table.Columns.Contains("branch_no"))
                    {
                        model.branch_no = Utils.ToStringEx(dr["branch_no"]);
                    }
                    if (dr.Table.Columns.Contains("oper_id"))
                    {
                        model.oper_id = Utils.ToStringEx(dr["oper_id"]);
                    }
                    if (dr.Table.Columns.Contains("start_date"))
                    {
                        model.start_date = Utils.ToDateTimeEx(dr["start_date"]);
                    }
                    if (dr.Table.Columns.Contains("work_amt"))
                    {
                        model.work_amt = Utils.ToDecimal(dr["work_amt"]);
                    }
                    if (dr.Table.Columns.Contains("end_date"))
                    {
                        model.end_date = Utils.ToDateTimeEx(dr["end_date"]);
                    }
                    if (dr.Table.Columns.Contains("appr_flag"))
                    {
                        model.appr_flag = Utils.ToStringEx(dr["appr_flag"]);
                    }
                    if (dr.Table.Columns.Contains("appr_date"))
                    {
                        model.appr_date = Utils.ToDateTimeEx(dr["appr_date"]);
                    }
                    modelList.Add(model);
                }
            }

            return modelList;
        }


        #region 线下到线上的DataTable－转模型

        public List<Model.pos_master> MasterDtToList(DataTable dt)
        {
            // Unlike ToModels, there is no null check on dt, so a null table throws when dt.Rows
            // is read. The list keeps the row order of the table, one pos_master per row.
            List<Model.pos_master> lst = new List<Model.pos_master>();
            foreach (DataRow dr in dt.Rows)
            {
                Model.pos_master model = new Model.pos_master();
                if (dr.Table.Columns.Contains("softid"))
                {
                    model.softid = Utils.ToIntEx(dr["softid"]);
                }
                if (dr.Table.Columns.Contains("sheet_no"))
                {
                    model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                }
                if (dr.Table.Columns.Contains("sheet_type"))
                {
                    model.sheet_type = Utils.ToStringEx(dr["sheet_type"]);
                }
                if (dr.Table.Columns.Contains("branch_jg"))
                {
                    model.branch_jg = Utils.ToStringEx(dr["branch_jg"]);
                }
                if (dr.Table.Columns.Contains("oper_date"))
                {
                    model.oper_date = Utils.ToDateTimeEx(dr["oper_date"]);
                }
                if (dr.Table.Columns.Contains("oper_txt"))
                {
                    model.oper_txt = Utils.ToStringEx(dr["oper_txt"]);
                }
                if (dr.Table.Columns.Contains("deal_no"))
                {
                    model.deal_no = Utils.ToStringEx(dr["deal_no"]);
                }
                if (dr.Table.Columns.Contains("oper_id"))
                {
                    model.oper_id = Utils.ToStringEx(dr["oper_id"]);
                }
                if (dr.Table.Columns.Contains("jh_no"))
                {
                    model.jh_no = Utils.ToStringEx(dr["jh_no"]);
                }
                if (dr.Table.Columns.Contains("vip_no"))
                {
                    model.vip_no = Utils.ToStringEx(dr["vip_no"]);
                }
                if (dr.Table.Columns.Contains("org_amt"))
                {
                    // The money columns org_amt, real_amt, pay_amt, ml_amt, service_amt,
                    // order_amt, free_amt and discount all go through Utils.ToDecimal. The flags
                    // stay text.
                    model.org_amt = Utils.ToDecimal(dr["org_amt"]);
                }
                if (dr.Table.Columns.Contains("real_amt"))
                {
                    model.real_amt = Utils.ToDecimal(dr["real_amt"]);
                }
                if (dr.Table.Columns.Contains("pay_amt"))
                {
                    model.pay_amt = Utils.ToDecimal(dr["pay_amt"]);
                }
                if (dr.Table.Columns.Contains("ml_amt"))
                {
                    model.ml_amt = Utils.ToDecimal(dr["ml_amt"]);
                }
                if (dr.Table.Columns.Contains("ret_flag"))
                {
                    model.ret_flag = Utils.ToStringEx(dr["ret_flag"]);
                }
                if (dr.Table.Columns.Contains("appr_flag"))
                {
                    model.appr_flag = Utils.ToStringEx(dr["appr_flag"]);
                }
                if (dr.Table.Columns.Contains("pos_memo"))
                {
                    model.pos_memo = Utils.ToStringEx(dr["pos_memo"]);
                }
                if (dr.Table.Columns.Contains("dr_no"))
                {
                    // A table number containing "_" loses its last underscore and everything after
                    // it, for example "A12_1" becomes "A12".
                    string tmpDr = dr["dr_no"].ToString();
                    if (tmpDr.Contains("_")) tmpDr = tmpDr.Substring(0, tmpDr.LastIndexOf('_'));                     
                    // Here the cell is read with a plain ToString, not the Utils.ToStringEx used
                    // for the other columns, before the underscore suffix is trimmed.
                    model.dr_no = tmpDr;
                }
                if (dr.Table.Columns.Contains("cust_name"))
                {
                    model.cust_name = Utils.ToStringEx(dr["cust_name"]);
                }
                if (dr.Table.Columns.Contains("cust_tel"))
                {
                    model.cust_tel = Utils.ToStringEx(dr["cust_tel"]);
                }
                if (dr.Table.Columns.Contains("cust_addr"))
                {
                    model.cust_addr = Utils.ToStringEx(dr["cust_addr"]);
                }
                if (dr.Table.Columns.Contains("sect_no"))
                {
                    model.sect_no = Utils.ToStringEx(dr["sect_no"]);
                }
                if (dr.Table.Columns.Contains("sale_type"))
                {
                    model.sale_type = Utils.ToStringEx(dr["sale_type"]);
                }
                if (dr.Table.Columns.Contains("pay_status"))
                {
                    model.pay_status = Utils.ToStringEx(dr["pay_status"]);
                }
                if (dr.Table.Columns.Contains("service_amt"))
                {
                    model.service_amt = Utils.ToDecimal(dr["service_amt"]);
                }
                if (dr.Table.Columns.Contains("service_man"))
                {
                    model.service_man = Utils.ToStringEx(dr["service_man"]);
                }
                if (dr.Table.Columns.Contains("zk_man"))
                {
                    model.zk_man = Utils.ToStringEx(dr["zk_man"]);
                }
                if (dr.Table.Columns.Contains("order_no"))
                {
                    model.order_no = Utils.ToStringEx(dr["order_no"]);
                }
                if (dr.Table.Columns.Contains("order_amt"))
                {
                    model.order_amt = Utils.ToDecimal(dr["order_amt"]);
                }
                if (dr.Table.Columns.Contains("free_amt"))
                {
                    model.free_amt = Utils.ToDecimal(dr["free_amt"]);
                }
                if (dr.Table.Columns.Contains("drsheet_no"))
                {
                    model.drsheet_no = Utils.ToStringEx(dr["drsheet_no"]);
                }
                if (dr.Table.Columns.Contains("pos_ver"))
                {
                    // pos_ver is the only integer column in the master mapping apart from softid.
                    model.pos_ver = Utils.ToIntEx(dr["pos_ver"]);
                }
                if (dr.Table.Columns.Contains("ret_memo"))
                {
                    model.ret_memo = Utils.ToStringEx(dr["ret_memo"]);
                }
                if (dr.Table.Columns.Contains("pos_frm"))
                {
                    model.pos_frm = Utils.ToStringEx(dr["pos_frm"]);
                }
                if (dr.Table.Columns.Contains("jxc_date"))
                {
                    // jxc_date and jxc_time are kept as text here, while GetDealFlow parses its
                    // jxc_date column as a date.
                    model.jxc_date = Utils.ToStringEx(dr["jxc_date"]);
                }
                if (dr.Table.Columns.Contains("jxc_time"))
                {
                    model.jxc_time = Utils.ToStringEx(dr["jxc_time"]);
                }
                if (dr.Table.Columns.Contains("settle_date"))
                {
                    model.settle_date = Utils.ToDateTimeEx(dr["settle_date"]);
                }
                if (dr.Table.Columns.Contains("discount"))
                {
                    model.discount = Utils.ToDecimal(dr["discount"]);
                }
                if (dr.Table.Columns.Contains("order_type"))
                {
                    model.order_type = Utils.ToStringEx(dr["order_type"]);
                }
                if (dr.Table.Columns.Contains("tablet_no"))
                {
                    model.tablet_no = Utils.ToStringEx(dr["tablet_no"]);
                }
                lst.Add(model);
            }
            return lst;
        }

        public List<Model.pos_detail> DetailToList(DataTable dt)
        {
            // Each row becomes one pos_detail. Each row also runs GetPoDetailcs, so a table of 50
            // detail rows costs 50 extra database queries before the list is returned.
            List<Model.pos_detail> lst = new List<Model.pos_detail>();
            foreach (DataRow dr in dt.Rows)
            {
                Model.pos_detail model = new Model.pos_detail();
                if (dr.Table.Columns.Contains("is_itemcs"))
                {
                    model.is_itemcs = Utils.ToStringEx(dr["is_itemcs"]);
                }
                if (dr.Table.Columns.Contains("softid"))
                {
                    model.softid = Utils.ToIntEx(dr["softid"]);
                }
                if (dr.Table.Columns.Contains("sheet_no"))
                {
                    model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                }
                // item_name, pack_no and is_print are read when the table has them, although the
                // CopyTobak copy of pos_detail does not list them.
                if (dr.Table.Columns.Contains("item_name"))
                {
                    model.item_name = Utils.ToStringEx(dr["item_name"]);
                }
                if (dr.Table.Columns.Contains("sheet_sort"))
                {
                    model.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                }
                if (dr.Table.Columns.Contains("oper_date"))
                {
                    model.oper_date = Utils.ToDateTimeEx(dr["oper_date"]);
                }
                if (dr.Table.Columns.Contains("item_id"))
                {
                    model.item_id = Utils.ToIntEx(dr["item_id"]);
                }
                if (dr.Table.Columns.Contains("input_bar"))
                {
                    model.input_bar = Utils.ToStringEx(dr["input_bar"]);
                }
                if (dr.Table.Columns.Contains("sell_way"))
                {
                    model.sell_way = Utils.ToStringEx(dr["sell_way"]);
                }
                if (dr.Table.Columns.Contains("unit_type"))
                {
                    model.unit_type = Utils.ToStringEx(dr["unit_type"]);
                }
                if (dr.Table.Columns.Contains("unit_no"))
                {
                    model.unit_no = Utils.ToStringEx(dr["unit_no"]);
                }
                if (dr.Table.Columns.Contains("unit_pack"))
                {
                    model.unit_pack = Utils.ToDecimal(dr["unit_pack"]);
                }
                if (dr.Table.Columns.Contains("sub_qty"))
                {
                    model.sub_qty = Utils.ToDecimal(dr["sub_qty"]);
                }
                if (dr.Table.Columns.Contains("org_prc"))
                {
                    model.org_prc = Utils.ToDecimal(dr["org_prc"]);
                }
                if (dr.Table.Columns.Contains("real_prc"))
                {
                    model.real_prc = Utils.ToDecimal(dr["real_prc"]);
                }
                if (dr.Table.Columns.Contains("org_amt"))
                {
                    model.org_amt = Utils.ToDecimal(dr["org_amt"]);
                }
                if (dr.Table.Columns.Contains("real_amt"))
                {
                    model.real_amt = Utils.ToDecimal(dr["real_amt"]);
                }
                if (dr.Table.Columns.Contains("add_amt"))
                {
                    model.add_amt = Utils.ToDecimal(dr["add_amt"]);
                }
                if (dr.Table.Columns.Contains("spec_type"))
                {
                    model.spec_type = Utils.ToStringEx(dr["spec_type"]);
                }
                if (dr.Table.Columns.Contains("spec_sheet"))
                {
                    model.spec_sheet = Utils.ToStringEx(dr["spec_sheet"]);
                }
                if (dr.Table.Columns.Contains("vip_integral"))
                {
                    model.vip_integral = Utils.ToDecimal(dr["vip_integral"]);
                }
                if (dr.Table.Columns.Contains("sale_man"))
                {
                    model.sale_man = Utils.ToStringEx(dr["sale_man"]);
                }
                if (dr.Table.Columns.Contains("ml_amt"))
                {
                    model.ml_amt = Utils.ToDecimal(dr["ml_amt"]);
                }
                if (dr.Table.Columns.Contains("power_id"))
                {
                    model.power_id = Utils.ToStringEx(dr["power_id"]);
                }
                if (dr.Table.Columns.Contains("cost_prc"))
                {
                    model.cost_prc = Utils.ToDecimal(dr["cost_prc"]);
                }
                if (dr.Table.Columns.Contains("cost_amt"))
                {
                    model.cost_amt = Utils.ToDecimal(dr["cost_amt"]);
                }
                if (dr.Table.Columns.Contains("sale_memo"))
                {
                    model.sale_memo = Utils.ToStringEx(dr["sale_memo"]);
                }
                if (dr.Table.Columns.Contains("pack_no"))
                {
                    model.pack_no = Utils.ToIntEx(dr["pack_no"]);
                }
                if (dr.Table.Columns.Contains("item_size"))
                {
                    model.item_size = Utils.ToStringEx(dr["item_size"]);
                }
                if (dr.Table.Columns.Contains("branch_no"))
                {
                    model.branch_no = Utils.ToStringEx(dr["branch_no"]);
                }
                if (dr.Table.Columns.Contains("give_qty"))
                {
                    model.give_qty = Utils.ToDecimal(dr["give_qty"]);
                }
                if (dr.Table.Columns.Contains("orgsale_qty"))
                {
                    model.orgsale_qty = Utils.ToDecimal(dr["orgsale_qty"]);
                }
                if (dr.Table.Columns.Contains("ret_qty"))
                {
                    model.ret_qty = Utils.ToDecimal(dr["ret_qty"]);
                }
                if (dr.Table.Columns.Contains("org_sort"))
                {
                    // org_sort is converted as a decimal, while sheet_sort above is an int.
                    model.org_sort = Utils.ToDecimal(dr["org_sort"]);
                }
                if (dr.Table.Columns.Contains("give_memo"))
                {
                    model.give_memo = Utils.ToStringEx(dr["give_memo"]);
                }
                if (dr.Table.Columns.Contains("dis_memo"))
                {
                    model.dis_memo = Utils.ToStringEx(dr["dis_memo"]);
                }
                if (dr.Table.Columns.Contains("ret_memo"))
                {
                    model.ret_memo = Utils.ToStringEx(dr["ret_memo"]);
                }
                if (dr.Table.Columns.Contains("give_flag"))
                {
                    model.give_flag = Utils.ToIntEx(dr["give_flag"]);
                }
                if (dr.Table.Columns.Contains("order_man"))
                {
                    model.order_man = Utils.ToStringEx(dr["order_man"]);
                }
                if (dr.Table.Columns.Contains("selforder_flag"))
                {
                    model.selforder_flag = Utils.ToIntEx(dr["selforder_flag"]);
                }
                if (dr.Table.Columns.Contains("order_time"))
                {
                    model.order_time = Utils.ToDateTimeEx(dr["order_time"]);
                }
                if (dr.Table.Columns.Contains("order_jh"))
                {
                    model.order_jh = Utils.ToStringEx(dr["order_jh"]);
                }

                // The lookup uses the softid, sheet_no and sheet_sort already set on the model
                // above, so this call must stay after those mappings. If one of those columns is
                // missing from the table, the model's default value is sent as the parameter.
                DataTable dtDetailcs = GetPoDetailcs(model.softid, model.sheet_no, model.sheet_sort);
                // posDetails is created only when at least one pos_detailcs row comes back.
                // Otherwise it keeps whatever value pos_detail gives it, so code that reads it
                // must allow for that.
                if (dtDetailcs != null && dtDetailcs.Rows.Count > 0)
                {
                    model.posDetails = new List<Model.pos_detailcs>();
                    model.posDetails.AddRange(DetailcsDtToLst(dtDetailcs));
                }
                // is_print and discount are mapped after the pos_detailcs lookup. Their place here
                // does not change the lookup, which depends only on the three key fields.
                if (dr.Table.Columns.Contains("is_print"))
                {
                    model.is_print = Utils.ToStringEx(dr["is_print"]);
                }
                if (dr.Table.Columns.Contains("discount"))
                {
                    model.discount = Utils.ToDecimal(dr["discount"]);
                }
                lst.Add(model);
            }
            return lst;
        }
         //获取明细做法
        public DataTable GetPoDetailcs(int softid, string sheet_no, int sheet_sort)
        {
            // Reads the pos_detailcs rows of one detail line, matched on all three keys. Unlike
            // the string-built queries above, the values go in as MySqlParameter objects. sheet_no
            // is declared as VarChar with size 20, and the two ints with size 4.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"select softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,child_sort,org_range from pos_detailcs ");
            sb.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {                      
				    new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4 ),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no",MySql.Data.MySqlClient.MySqlDbType.VarChar,20 ),
                    new MySql.Data.MySqlClient.MySqlParameter("@sheet_sort", MySql.Data.MySqlClient.MySqlDbType.Int32,4 )
                 };
            // The values are set by array position, so they must stay in the order @softid,
            // @sheet_no, @sheet_sort used when the array is built.
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            parameters[2].Value = sheet_sort;
            return MILELOR.DBUtility.DBHelperMySQL.QueryTable(Utils.ToStringEx(sb), parameters);
        }
        //做法 ----- 模型
        public List<Model.pos_detailcs> DetailcsDtToLst(DataTable dts)
        {
            // Maps pos_detailcs rows such as those returned by GetPoDetailcs. cs_qty, cost_prc,
            // add_range and org_range become decimals, and softid, sheet_sort, child_id and
            // child_sort become ints. dts itself is not checked for null.
            List<Model.pos_detailcs> modelLst = new List<Model.pos_detailcs>();

            foreach (DataRow dr in dts.Rows)
            {
                Model.pos_detailcs model = new Model.pos_detailcs();
                if (dr != null)
                {
                    if (dr.Table.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dr.Table.Columns.Contains("sheet_no"))
                    {
                        model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                    }
                    if (dr.Table.Columns.Contains("sheet_sort"))
                    {
                        model.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                    }
                    if (dr.Table.Columns.Contains("child_id"))
                    {
                        model.child_id = Utils.ToIntEx(dr["child_id"]);
                    }
                    if (dr.Table.Columns.Contains("cs_qty"))
                    {
                        model.cs_qty = Utils.ToDecimal(dr["cs_qty"]);
                    }
                    if (dr.Table.Columns.Contains("cost_prc"))
                    {
                        model.cost_prc = Utils.ToDecimal(dr["cost_prc"]);
                    }
                    if (dr.Table.Columns.Contains("add_range"))
                    {
                        model.add_range = Utils.ToDecimal(dr["add_range"]);
                    }
                    if (dr.Table.Columns.Contains("child_sort"))
                    {
                        model.child_sort = Utils.ToIntEx(dr["child_sort"]);
                    }
                    if (dr.Table.Columns.Contains("org_range"))
                    {
                        model.org_range = Utils.ToDecimal(dr["org_range"]);
                    }
                    modelLst.Add(model);
                }
            }

            return modelLst;
        }
        //口味 ------模型
        public List<Model.pos_detailtaste> DetailTasteDtToLst(DataTable dts)
        {
            // taste_no stays text, while item_id is converted to an int. The teste_txt column,
            // which CopyTobak copies to the backup, is not mapped here.
            List<Model.pos_detailtaste> modelLst = new List<Model.pos_detailtaste>();

            foreach (DataRow dr in dts.Rows)
            {
                Model.pos_detailtaste model = new Model.pos_detailtaste();
                if (dr != null)
                {
                    if (dr.Table.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dr.Table.Columns.Contains("sheet_no"))
                    {
                        model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                    }
                    if (dr.Table.Columns.Contains("sheet_sort"))
                    {
                        model.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                    }
                    if (dr.Table.Columns.Contains("taste_no"))
                    {
                        model.taste_no = Utils.ToStringEx(dr["taste_no"]);
                    }
                    if (dr.Table.Columns.Contains("add_range"))
                    {
                        model.add_range = Utils.ToDecimal(dr["add_range"]);
                    }
                    if (dr.Table.Columns.Contains("org_range"))
                    {
                        model.org_range = Utils.ToDecimal(dr["org_range"]);
                    }
                    if (dr.Table.Columns.Contains("item_id"))
                    {
                        model.item_id = Utils.ToIntEx(dr["item_id"]);
                    }
                    modelLst.Add(model);
                }
            }
            return modelLst;
        }

        public List<Model.pos_pay> PayToList(DataTable dts)
        {
            Model.pos_pay model = null;
            // Maps pos_pay rows. pay_amt goes through ToDecimal, sheet_sort through ToIntEx and
            // oper_date through ToDateTimeEx. pay_type, pay_way, card_no, trade_no and refund_flag
            // are kept as text.
            List<Model.pos_pay> lst = new List<Model.pos_pay>();
            foreach (DataRow dr in dts.Rows)
            {
                if (dr != null)
                {
                    model = new Model.pos_pay();
                    if (dr.Table.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dr.Table.Columns.Contains("sheet_no"))
                    {
                        model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                    }
                    if (dr.Table.Columns.Contains("sheet_sort"))
                    {
                        model.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                    }
                    if (dr.Table.Columns.Contains("oper_date"))
                    {
                        model.oper_date = Utils.ToDateTimeEx(dr["oper_date"]);
                    }
                    if (dr.Table.Columns.Contains("pay_type"))
                    {
                        model.pay_type = Utils.ToStringEx(dr["pay_type"]);
                    }
                    if (dr.Table.Columns.Contains("pay_way"))
                    {
                        model.pay_way = Utils.ToStringEx(dr["pay_way"]);
                    }
                    if (dr.Table.Columns.Contains("card_no"))
                    {
                        model.card_no = Utils.ToStringEx(dr["card_no"]);
                    }
                    if (dr.Table.Columns.Contains("pay_amt"))
                    {
                        model.pay_amt = Utils.ToDecimal(dr["pay_amt"]);
                    }
                    if (dr.Table.Columns.Contains("pay_memo"))
                    {
                        model.pay_memo = Utils.ToStringEx(dr["pay_memo"]);
                    }
                    if (dr.Table.Columns.Contains("trade_no"))
                    {
                        model.trade_no = Utils.ToStringEx(dr["trade_no"]);
                    }
                    if (dr.Table.Columns.Contains("refund_flag"))
                    {
                        model.refund_flag = Utils.ToStringEx(dr["refund_flag"]);
                    }
                    if (dr.Table.Columns.Contains("oper_id"))
                    {
                        model.oper_id = Utils.ToStringEx(dr["oper_id"]);
                    }
                    lst.Add(model);
                }
            }
            return lst;
        }

        public List<Model.pos_saledesk> SaleDeskModel(DataTable dts)
        {
            Model.pos_saledesk model = null;
            // Maps pos_saledesk rows. Amounts become decimals and man_nums an int. desk_date,
            // service_pirce and cover_pirce, which CopyTobak copies to the backup, are not mapped
            // here.
            List<Model.pos_saledesk> lst = new List<Model.pos_saledesk>();
            foreach (DataRow dr in dts.Rows)
            {
                if (dr != null)
                {
                    model = new Model.pos_saledesk();
                    if (dr.Table.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dr.Table.Columns.Contains("sheet_no"))
                    {
                        model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                    }
                    if (dr.Table.Columns.Contains("dr_no"))
                    {
                        model.dr_no = Utils.ToStringEx(dr["dr_no"]);
                    }
                    if (dr.Table.Columns.Contains("man_nums"))
                    {
                        model.man_nums = Utils.ToIntEx(dr["man_nums"]);
                    }
                    if (dr.Table.Columns.Contains("desk_status"))
                    {
                        model.desk_status = Utils.ToStringEx(dr["desk_status"]);
                    }
                    if (dr.Table.Columns.Contains("cash_total"))
                    {
                        model.cash_total = Utils.ToDecimal(dr["cash_total"]);
                    }
                    if (dr.Table.Columns.Contains("service_amt"))
                    {
                        model.service_amt = Utils.ToDecimal(dr["service_amt"]);
                    }
                    if (dr.Table.Columns.Contains("mincons_amt"))
                    {
                        model.mincons_amt = Utils.ToDecimal(dr["mincons_amt"]);
                    }
                    if (dr.Table.Columns.Contains("cover_amt"))
                    {
                        model.cover_amt = Utils.ToDecimal(dr["cover_amt"]);
                    }
                    if (dr.Table.Columns.Contains("main_flag"))
                    {
                        model.main_flag = Utils.ToStringEx(dr["main_flag"]);
                    }
                    if (dr.Table.Columns.Contains("olddr_no"))
                    {
                        model.olddr_no = Utils.ToStringEx(dr["olddr_no"]);
                    }
                    if (dr.Table.Columns.Contains("tmpdr_name"))
                    {
                        model.tmpdr_name = Utils.ToStringEx(dr["tmpdr_name"]);
                    }
                    if (dr.Table.Columns.Contains("overmoney_amt"))
                    {
                        model.overmoney_amt = Utils.ToDecimal(dr["overmoney_amt"]);
                    }
                    if (dr.Table.Columns.Contains("overmoney_org_amt"))
                    {
                        model.overmoney_org_amt = Utils.ToDecimal(dr["overmoney_org_amt"]);
                    }
                    if (dr.Table.Columns.Contains("cover_org_amt"))
                    {
                        model.cover_org_amt = Utils.ToDecimal(dr["cover_org_amt"]);
                    }
                    if (dr.Table.Columns.Contains("service_org_amt"))
                    {
                        model.service_org_amt = Utils.ToDecimal(dr["service_org_amt"]);
                    }
                    if (dr.Table.Columns.Contains("mincons_org_amt"))
                    {
                        model.mincons_org_amt = Utils.ToDecimal(dr["mincons_org_amt"]);
                    }
                    lst.Add(model);
                }
            }
            return lst;
        }

        public List<Model.pos_deposit> DepositModel(DataTable dts)
        {
            Model.pos_deposit model = null;
            // Maps pos_deposit rows. deposit_amt is a decimal, sheet_sort and print_time are ints,
            // and oper_date and approve_date are dates. The flags and the code_no and code_value
            // fields stay text.
            List<Model.pos_deposit> lst = new List<Model.pos_deposit>();
            foreach (DataRow dr in dts.Rows)
            {
                if (dr != null)
                {
                    model = new Model.pos_deposit();
                    if (dr.Table.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dr.Table.Columns.Contains("sheet_no"))
                    {
                        model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                    }
                    if (dr.Table.Columns.Contains("dr_no"))
                    {
                        model.dr_no = Utils.ToStringEx(dr["dr_no"]);
                    }
                    if (dr.Table.Columns.Contains("sheet_sort"))
                    {
                        model.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                    }
                    if (dr.Table.Columns.Contains("deposit_type"))
                    {
                        model.deposit_type = Utils.ToStringEx(dr["deposit_type"]);
                    }
                    if (dr.Table.Columns.Contains("pay_way"))
                    {
                        model.pay_way = Utils.ToStringEx(dr["pay_way"]);
                    }
                    if (dr.Table.Columns.Contains("deposit_amt"))
                    {
                        model.deposit_amt = Utils.ToDecimal(dr["deposit_amt"]);
                    }
                    if (dr.Table.Columns.Contains("oper_id"))
                    {
                        model.oper_id = Utils.ToStringEx(dr["oper_id"]);
                    }
                    if (dr.Table.Columns.Contains("oper_date"))
                    {
                        model.oper_date = Utils.ToDateTimeEx(dr["oper_date"]);
                    }
                    if (dr.Table.Columns.Contains("print_time"))
                    {
                        model.print_time = Utils.ToIntEx(dr["print_time"]);
                    }
                    if (dr.Table.Columns.Contains("pay_sheet_no"))
                    {
                        model.pay_sheet_no = Utils.ToStringEx(dr["pay_sheet_no"]);
                    }
                    if (dr.Table.Columns.Contains("approve_flag"))
                    {
                        model.approve_flag = Utils.ToStringEx(dr["approve_flag"]);
                    }
                    if (dr.Table.Columns.Contains("approve_date"))
                    {
                        model.approve_date = Utils.ToDateTimeEx(dr["approve_date"]);
                    }
                    if (dr.Table.Columns.Contains("rever_pay_flag"))
                    {
                        model.rever_pay_flag = Utils.ToStringEx(dr["rever_pay_flag"]);
                    }
                    if (dr.Table.Columns.Contains("code_no"))
                    {
                        model.code_no = Utils.ToStringEx(dr["code_no"]);
                    }
                    if (dr.Table.Columns.Contains("code_value"))
                    {
                        model.code_value = Utils.ToStringEx(dr["code_value"]);
                    }
                    lst.Add(model);
                }
            }
            return lst;
        }

        public Model.pos_log LogModel(DataTable dts)
        {
            // Returns one pos_log, not a list. The break at the end of the loop stops after the
            // first row, so any later rows are ignored. An empty table returns a pos_log that
            // keeps only its default values.
            Model.pos_log model = new Model.pos_log();
            foreach (DataRow dr in dts.Rows)
            { 
                
                if (dr.Table.Columns.Contains("softid"))
                {
                    model.softid = Utils.ToIntEx(dr["softid"]);
                }
                if (dr.Table.Columns.Contains("up_id"))
                {
                    model.up_id = Utils.ToIntEx(dr["up_id"]);
                }
                if (dr.Table.Columns.Contains("flow_id"))
                {
                    model.flow_id = Utils.ToIntEx(dr["flow_id"]);
                }
                if (dr.Table.Columns.Contains("oper_date"))
                {
                    model.oper_date = Utils.ToDateTimeEx(dr["oper_date"]);
                }
                if (dr.Table.Columns.Contains("jh_no"))
                {
                    model.jh_no = Utils.ToStringEx(dr["jh_no"]);
                }
                if (dr.Table.Columns.Contains("other_flag"))
                {
                    model.other_flag = Utils.ToStringEx(dr["other_flag"]);
                }
                if (dr.Table.Columns.Contains("oper_id"))
                {
                    model.oper_id = Utils.ToStringEx(dr["oper_id"]);
                }
                if (dr.Table.Columns.Contains("power_id"))
                {
                    model.power_id = Utils.ToStringEx(dr["power_id"]);
                }
                if (dr.Table.Columns.Contains("oper_type"))
                {
                    model.oper_type = Utils.ToStringEx(dr["oper_type"]);
                }
                if (dr.Table.Columns.Contains("sheet_no"))
                {
                    model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                }
                if (dr.Table.Columns.Contains("item_id"))
                {
                    model.item_id = Utils.ToIntEx(dr["item_id"]);
                }
                if (dr.Table.Columns.Contains("oper_txt"))
                {
                    model.oper_txt = Utils.ToStringEx(dr["oper_txt"]);
                    // Text of 140 or more characters is cut to its first 140. Text of 120
                    // characters stays whole.
                    if (!string.IsNullOrWhiteSpace(model.oper_txt) && model.oper_txt.Length >= 140)
                    {
                        model.oper_txt = model.oper_txt.Substring(0, 140);
                    }
                }                               
                break;
            }
            return model;
        }

        public List<Model.pos_dealflow> GetDealFlow(DataTable dts)
        {
            // As in ToModels, a null table gives an empty list. coin_rate, fini_amt and up_amt
            // become decimals, and start_time, end_time and jxc_date become dates. jh and work_no
            // stay text.
            List<Model.pos_dealflow> modelList = new List<Model.pos_dealflow>();
            Model.pos_dealflow model = null;
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    model = new Model.pos_dealflow();
                    if (dr.Table.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(dr["softid"]);
                    }
                    if (dr.Table.Columns.Contains("deal_no"))
                    {
                        model.deal_no = Utils.ToStringEx(dr["deal_no"]);
                    }
                    if (dr.Table.Columns.Contains("pay_way"))
                    {
                        model.pay_way = Utils.ToStringEx(dr["pay_way"]);
                    }
                    if (dr.Table.Columns.Contains("app_type"))
                    {
                        model.app_type = Utils.ToStringEx(dr["app_type"]);
                    }
                    if (dr.Table.Columns.Contains("branch_jg"))
                    {
                        model.branch_jg = Utils.ToStringEx(dr["branch_jg"]);
                    }
                    if (dr.Table.Columns.Contains("jh"))
                    {
                        model.jh = Utils.ToStringEx(dr["jh"]);
                    }
                    if (dr.Table.Columns.Contains("work_no"))
                    {
                        model.work_no = Utils.ToStringEx(dr["work_no"]);
                    }
                    if (dr.Table.Columns.Contains("oper_id"))
                    {
                        model.oper_id = Utils.ToStringEx(dr["oper_id"]);
                    }
                    if (dr.Table.Columns.Contains("start_time"))
                    {
                        model.start_time = Utils.ToDateTimeEx(dr["start_time"]);
                    }
                    if (dr.Table.Columns.Contains("end_time"))
                    {
                        model.end_time = Utils.ToDateTimeEx(dr["end_time"]);
                    }
                    if (dr.Table.Columns.Contains("coin_rate"))
                    {
                        model.coin_rate = Utils.ToDecimal(dr["coin_rate"]);
                    }
                    if (dr.Table.Columns.Contains("fini_amt"))
                    {
                        model.fini_amt = Utils.ToDecimal(dr["fini_amt"]);
                    }
                    if (dr.Table.Columns.Contains("up_amt"))
                    {
                        model.up_amt = Utils.ToDecimal(dr["up_amt"]);
                    }
                    if (dr.Table.Columns.Contains("up_flag"))
                    {
                        model.up_flag = Utils.ToStringEx(dr["up_flag"]);
                    }
                    if (dr.Table.Columns.Contains("jxc_date"))
                    {
                        model.jxc_date = Utils.ToDateTimeEx(dr["jxc_date"]);
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        public List<pos_sortdata_local> SortModel(DataTable dts)
        {
            // There is no null check on dts. Each row yields one pos_sortdata_local from the
            // RowNumber model namespace, imported at the top of the file.
            List<pos_sortdata_local> modelList = new List<pos_sortdata_local>();

            foreach (DataRow dr in dts.Rows)
            {
                Model.RowNumber.pos_sortdata_local model = new Model.RowNumber.pos_sortdata_local();
                // softid and branch_jg are taken from the static Model.SysParam values, not from
                // the row. Every model in the list therefore carries the current settings, even
                // when the table has its own softid column.
                model.softid = Model.SysParam.softId;
                model.branch_jg = Model.SysParam.BranchNo;
                if (dr.Table.Columns.Contains("rownum_no"))
                {
                    model.rownum_no = Utils.ToStringEx(dr["rownum_no"]);
                }
                if (dr.Table.Columns.Contains("create_date"))
                {
                    // create_date and sort_date become dates, man_nums an int, and rownum_no,
                    // sortcls_no and is_use stay text.
                    model.create_date = Utils.ToDateTimeEx(dr["create_date"]);
                }
                if (dr.Table.Columns.Contains("sortcls_no"))
                {
                    model.sortcls_no = Utils.ToStringEx(dr["sortcls_no"]);
                }
                if (dr.Table.Columns.Contains("sort_date"))
                {
                    model.sort_date = Utils.ToDateTimeEx(dr["sort_date"]);
                }
                if (dr.Table.Columns.Contains("man_nums"))
                {
                    model.man_nums = Utils.ToIntEx(dr["man_nums"]);
                }
                if (dr.Table.Columns.Contains("cust_name"))
                {
                    model.cust_name = Utils.ToStringEx(dr["cust_name"]);
                }
                if (dr.Table.Columns.Contains("cust_tel"))
                {
                    model.cust_tel = Utils.ToStringEx(dr["cust_tel"]);
                }
                if (dr.Table.Columns.Contains("is_use"))
                {
                    model.is_use = Utils.ToStringEx(dr["is_use"]);
                }
                modelList.Add(model);               
            }

            return modelList;
        }

        public bool UpdateCmtrans(int softid)
        {
            // Sets down_flag to -1 on every cm_trans row of this softid, as one parameterised
            // command. The method returns true only when the value returned by ExecuteSqlTran is
            // above zero.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = null;
            StringBuilder strSql = new StringBuilder();
            List<MILELOR.DBUtility.CommandInfo> listcmd = new List<CommandInfo>();
            //更新
            strSql = new StringBuilder();
            strSql.Append(@"update cm_trans set down_flag=-1 ");
            strSql.Append(" where softid=@softid ");
            parameters = new MySql.Data.MySqlClient.MySqlParameter[] {
				    new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4 ) };
            parameters[0].Value = softid;
            // This uses the ExecuteSqlTran overload that takes CommandInfo objects, each pairing
            // SQL text with its parameters. CopyTobak uses the plain string-list overload instead.
            listcmd.Add(new CommandInfo() { CommandText = Utils.ToStringEx(strSql), MyParameters = parameters });
            return DBHelperMySQL.ExecuteSqlTran(listcmd) > 0;
        }

        public bool ClearDB(int softid)
        {
            // flag becomes true only when the stored procedure call returns without throwing. The
            // DataTable that QueryTable returns is not used.
            bool flag = false;
            try
            {               
                StringBuilder strSql = new StringBuilder();
                strSql = new StringBuilder();
                // prRe_data_clear is called with softid as its one argument, passed as an Int32
                // parameter rather than spliced into the text.
                strSql.Append(@"call prRe_data_clear (@softid) ");
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
				                 new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4 )
                                   
			                    };
                parameters[0].Value = softid;
               DataTable dt= MILELOR.DBUtility.DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
               flag = true;
            }
            catch (Exception ex)
            {
                // The exception is only written with WriteDebug and not rethrown, so the caller
                // learns of a failure only from the false result. CopyTobak, by contrast,
                // rethrows.
                Log.WriteDebug(typeof(DalUpdata), ex);
            }
            return flag;
        }
            #endregion
    }

}
