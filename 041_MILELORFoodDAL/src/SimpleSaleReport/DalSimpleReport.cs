/*
 * Builds sales report data for one softid over a time window by running MySQL queries through
 * DBHelperMySQL.QueryTable and turning each resulting DataTable into a list of report models with
 * JsonHelp.DataTableChangeList. Several methods run the same SQL once against
 * pos_master/pos_detail and once against the _bak table pair, then merge the two result tables.
 * Others combine both table pairs with UNION ALL inside a single statement, and the two sale
 * summary methods read only the _bak tables. Every method catches MySqlException, logs it and
 * returns the list it holds, which is still empty when the failure comes before mapping. No state
 * is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using System.Data;
using MILELOR.Food.Model.SimpleSaleReport;

namespace MILELOR.Food.DAL.SimpleSaleReport
{
    /// <summary>
    /// Each public method takes a ReportModelAll and reads softid plus Query_dateStart (and in some
    /// methods Query_dateEnd, IsDay or sheet_no). It binds them as named MySQL parameters, so these
    /// values never become part of the SQL text. The one exception is the optional sheet_no filter
    /// clause, which is a fixed literal that is either appended or left out.
    /// </summary>
    public class DalSimpleReport : SimpleReportCommon, ISimpleReport
    {
        #region 单品明细
        /// <summary>
        /// 单品明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportCountDetail> GetListCountDetail(ReportModelAll param)
        {
            // Starts empty and is replaced only after a query and the mapping succeed, so a
            // MySqlException from either query makes the method return this empty list.
            List<ReportCountDetail> list = new List<ReportCountDetail>();
            try
            {
                StringBuilder sb_sql = new StringBuilder();

                // cls_no holds only the first two characters of the item's class code, and cls_no1
                // holds the full code. For example, a class code '0305' gives cls_no '03' and
                // cls_no1 '0305'.
                sb_sql.Append("select  b.item_id, b.item_name,a.tmpitem_name,a.item_size,SUBSTRING(b.cls_no,1,2) as cls_no,\r\n\t\t\t\t                                    b.cls_no as cls_no1,c.cls_name,b.sale_prc,a.sub_qty,a.orgsale_qty,a.ret_qty,\r\n\t\t\t\t                                    a.org_prc,a.real_prc,a.org_amt,a.real_amt, a.sheet_no ");
                sb_sql.Append("from  pos_detail a  ");   
                // pos_master is left joined, but the where clause tests m.sheet_type, so lines
                // with no matching master row are dropped just as an inner join would drop them.
                sb_sql.Append("LEFT JOIN pos_master m on a.softid = m.softid and a.sheet_no = m.sheet_no \r\n                                            left join bi_item b on a.item_id = b.item_id  and a.softid = b.softid\r\n                                            left join bi_cls c on b.softid = c.softid  and  b.cls_no = c.cls_no  ");
                // b.item_id is not NULL drops detail lines whose item_id has no bi_item row for
                // the same softid. The window is half-open: oper_date equal to the end bound is
                // excluded.
                sb_sql.Append("where  a.softid =@softid  and  m.sheet_type ='11' and  b.item_id  is not NULL and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date) ");

                MySqlParameter[] p_list ={
					           new MySqlParameter("@softid",MySqlDbType.Int32,11),
                               new MySqlParameter("@beginsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@endsettle_date",MySqlDbType.DateTime)
                                            };

                // The same parameter array is passed to both queries, so both run with identical
                // softid and window values.
                p_list[0].Value = param.softid;
                // Only Query_dateStart is read, and the window is exactly 24 hours from it. A
                // start at 08:00 covers lines up to, but not including, 08:00 the next day.
                p_list[1].Value = param.Query_dateStart; p_list[2].Value = param.Query_dateStart.AddDays(1);

                // dt1 holds the rows from the pos_master/pos_detail pair.
                DataTable dt1 = DBUtility.DBHelperMySQL.QueryTable(sb_sql.ToString(), p_list);
                #region 备份
                StringBuilder sb_sql1 = new StringBuilder();

                // Same column list and filters as the first query; only the detail and master
                // tables change to their _bak counterparts, so both tables share a column layout
                // and can be merged.
                sb_sql1.Append("select  b.item_id, b.item_name,a.tmpitem_name,a.item_size,SUBSTRING(b.cls_no,1,2) as cls_no,\r\n\t\t\t\t                                    b.cls_no as cls_no1,c.cls_name,b.sale_prc,a.sub_qty,a.orgsale_qty,a.ret_qty,\r\n\t\t\t\t                                    a.org_prc,a.real_prc,a.org_amt,a.real_amt, a.sheet_no ");
                sb_sql1.Append("from  pos_detail_bak a  ");  
                sb_sql1.Append("LEFT JOIN pos_master_bak m on a.softid = m.softid and a.sheet_no = m.sheet_no \r\n                                            left join bi_item b on a.item_id = b.item_id  and a.softid = b.softid\r\n                                            left join bi_cls c on b.softid = c.softid  and  b.cls_no = c.cls_no  ");
                sb_sql1.Append("where  a.softid =@softid  and  m.sheet_type ='11' and  b.item_id  is not NULL and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date) ");

                DataTable dt2 = DBUtility.DBHelperMySQL.QueryTable(sb_sql1.ToString(), p_list);
                #endregion

                // When the _bak query returns nothing (null or zero rows), only dt1 is mapped.
                // This also covers a null dt2, which Merge could not be called on.
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    // Merge copies dt1's rows into dt2, so the _bak rows come first and the live
                    // rows follow. With no primary key on dt2, rows are appended rather than
                    // matched, so 3 _bak rows and 5 live rows give 8 list items. AddWithKey adds
                    // any column of dt1 that dt2 lacks.
                    dt2.Merge(dt1, false, MissingSchemaAction.AddWithKey);
                    list = MILELOR.Utility.JsonHelp.DataTableChangeList<ReportCountDetail>(dt2);
                }
                else
                {
                    list = MILELOR.Utility.JsonHelp.DataTableChangeList<ReportCountDetail>(dt1);
                }
            }
            catch (MySqlException ex)
            {
                // Only MySqlException is caught here. Any other exception, for example from the
                // mapping helper, propagates to the caller.
                MILELOR.Utility.Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }
        #endregion

        #region 退单表
        public List<ReportReturnSheet> GetListReturnSheet(ReportModelAll param)
        {
            // Returns one row per detail line of every sheet whose ret_flag is '1' in the window,
            // from both the live and the _bak table pairs. The rows can optionally be narrowed to
            // a single sheet_no.
            List<ReportReturnSheet> list = new List<ReportReturnSheet>();
            try
            {
                StringBuilder sb_sheet_no = new StringBuilder();
                // A null, empty or whitespace-only sheet_no leaves the splice empty, so the query
                // then covers every qualifying sheet in the window.
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    sb_sheet_no.Append("and  R.sheet_no =@sheet_no");
                }
            
                StringBuilder sb_sql = new StringBuilder();

                // The derived table R joins master and detail with an inner join, so sheets
                // without detail lines are absent. It left joins item, operator and section names,
                // which come back null when no row matches. The outer where then filters R by
                // softid, ret_flag, the optional sheet_no and the window.
                sb_sql.Append("SELECT *  from ( \r\n                                                select   a.softid,a.ret_flag,a.sheet_no,a.sheet_type,a.oper_id,o.oper_name,a.dr_no,a.oper_date,\r\n                                                        a.pos_memo,a.ret_memo,a.sect_no,s.sect_name,\r\n\t\t\t\t                                        b.item_id,bi.item_name,b.tmpitem_name,b.sub_qty,a.real_amt,a.order_type\r\n                                                from  pos_master  a\r\n                                                inner join pos_detail b on a.softid = b.softid and a.sheet_no = b.sheet_no\r\n                                                left join bi_item bi on b.softid = bi.softid  and b.item_id = bi.item_id\r\n                                                left join sys_oper o on a.softid = o.softid and  a.oper_id = o.oper_id\r\n                                                left join bi_sect s on a.softid = s.softid and  a.sect_no = s.sect_no \r\n                                                ) R  ");
                // The splice has no leading space of its own and relies on the trailing space
                // after the ret_flag condition.
                sb_sql.Append("where  R.softid =@softid and R.ret_flag = '1' " + sb_sheet_no.ToString() + " and (R.oper_date>=@beginsettle_date and R.oper_date<@endsettle_date) ");

                MySqlParameter[] p_list ={
					           new MySqlParameter("@softid",MySqlDbType.Int32,11),
                               new MySqlParameter("@beginsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@endsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@sheet_no",MySqlDbType.VarChar)
                                            };

                p_list[0].Value = param.softid;
                // As in the item detail report, the window runs 24 hours from Query_dateStart and
                // Query_dateEnd is not used.
                p_list[1].Value = param.Query_dateStart; p_list[2].Value = param.Query_dateStart.AddDays(1);
                // The value is bound whether or not the clause was appended; the SQL refers to
                // @sheet_no only when sb_sheet_no is non-empty.
                p_list[3].Value = param.sheet_no;

                DataTable dt1 = DBUtility.DBHelperMySQL.QueryTable(sb_sql.ToString(), p_list);
                #region 备份
                StringBuilder sb_sql1 = new StringBuilder();

                // Same statement as the first query with pos_master_bak and pos_detail_bak inside
                // R. The same sb_sheet_no splice and parameter array are reused, so both queries
                // apply identical filters.
                sb_sql1.Append("SELECT *  from ( \r\n                                                select   a.softid,a.ret_flag,a.sheet_no,a.sheet_type,a.oper_id,o.oper_name,a.dr_no,a.oper_date,\r\n                                                        a.pos_memo,a.ret_memo,a.sect_no,s.sect_name,\r\n\t\t\t\t                                        b.item_id,bi.item_name,b.tmpitem_name,b.sub_qty,a.real_amt,a.order_type\r\n                                                from  pos_master_bak  a\r\n                                                inner join pos_detail_bak b on a.softid = b.softid and a.sheet_no = b.sheet_no\r\n                                                left join bi_item bi on b.softid = bi.softid  and b.item_id = bi.item_id\r\n                                                left join sys_oper o on a.softid = o.softid and  a.oper_id = o.oper_id\r\n                                                left join bi_sect s on a.softid = s.softid and  a.sect_no = s.sect_no \r\n                                                ) R  ");
                sb_sql1.Append("where  R.softid =@softid and R.ret_flag = '1' " + sb_sheet_no.ToString() + " and (R.oper_date>=@beginsettle_date and R.oper_date<@endsettle_date) ");

                DataTable dt2 = DBUtility.DBHelperMySQL.QueryTable(sb_sql1.ToString(), p_list);
                #endregion

                // Same combining rule as the item detail report: _bak rows first, then live rows,
                // or the live rows alone when the _bak result is null or empty.
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    dt2.Merge(dt1, false, MissingSchemaAction.AddWithKey);
                    list = MILELOR.Utility.JsonHelp.DataTableChangeList<ReportReturnSheet>(dt2);
                }
                else
                {
                    list = MILELOR.Utility.JsonHelp.DataTableChangeList<ReportReturnSheet>(dt1);
                }
            }
            catch (MySqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }
        #endregion

        #region 单品退菜明细
        public List<ReportReturnDetail> GetLstReportReturnDetail(ReportModelAll param)
        {
            // Returns detail lines with a positive ret_qty on sheets whose ret_flag is not '1',
            // from both table pairs, with quantities and amounts turned negative.
            List<ReportReturnDetail> list = new List<ReportReturnDetail>();
            try
            {
                StringBuilder sb_sheet_no = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    // Unlike the return sheet query, this splice carries its own leading space, so
                    // it does not depend on spacing in the surrounding text.
                    sb_sheet_no.Append(" and a.sheet_no =@sheet_no");
                }
               

                StringBuilder sb_sql = new StringBuilder();

                // ret_qty is negated, and real_amt is recomputed from org_prc instead of taken
                // from the line. The unqualified ret_qty inside the product resolves to a table
                // column, not the negated alias, because MySQL does not let a select-list alias be
                // used in the same select list. So org_prc 12 and ret_qty 2 give ret_qty -2 and
                // real_amt -24. flag_name is the first literal label when many_flag is 1, the
                // second when itemcs_flag is 1, and the third otherwise. ret_memo is the line memo
                // unless it equals '0'; then it is the sheet's pos_memo when ret_flag is '1', and
                // otherwise the line memo.
                sb_sql.Append("select  a.softid,a.ret_flag,a.sheet_no,a.dr_no,d.dr_name,b.item_id,bi.item_subno,bi.item_name,b.tmpitem_name,\r\n\t\t\t\t                                    b.item_size,b.sub_qty,-b.ret_qty as ret_qty ,-(b.org_prc* ret_qty) as real_amt,b.oper_date,bi.itemcs_flag,b.order_jh,bi.cls_no,c.cls_name,\r\n\t\t\t\t                                    case when bi.many_flag = 1 then '一品多吃'when bi.itemcs_flag = 1 then '套菜'when bi.many_flag = 1 then '单品'else '单品' end as flag_name,\r\n                                                    case when b.ret_memo != '0' then b.ret_memo when  a.ret_flag = '1' then a.pos_memo else  b.ret_memo end as ret_memo,\r\n                                                    o.oper_name,b.sheet_sort  ");
                // Master and detail are inner joined, so only sheets that have lines appear. Item,
                // class, desk-room and operator names are left joined and come back null when no
                // matching row exists for the softid.
                sb_sql.Append("from  pos_master  a\r\n                                                    inner join pos_detail b on a.softid = b.softid and a.sheet_no = b.sheet_no\r\n                                                    left join bi_item bi on b.softid = bi.softid  and b.item_id = bi.item_id\r\n                                                    left join bi_cls c on bi.softid = c.softid  and  bi.cls_no = c.cls_no\r\n                                                    left join bi_deskroom d on a.softid = d.softid  and  a.dr_no = d.dr_no\r\n                                                    left join sys_oper o on a.softid = o.softid and a.oper_id= o.oper_id ");
                // Only lines with ret_qty above zero are kept, so a line whose ret_qty is zero or
                // negative is left out even within the window. The window again covers 24 hours
                // from Query_dateStart.
                sb_sql.Append("where  a.softid =@softid and b.ret_qty >0  and  ret_flag !='1' " + sb_sheet_no.ToString() + " and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date) ");

                MySqlParameter[] p_list ={
					           new MySqlParameter("@softid",MySqlDbType.Int32,11),
                               new MySqlParameter("@beginsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@endsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@sheet_no",MySqlDbType.VarChar)
                                            };

                p_list[0].Value = param.softid;
                p_list[1].Value = param.Query_dateStart; p_list[2].Value = param.Query_dateStart.AddDays(1);
                p_list[3].Value = param.sheet_no;

                DataTable dt1 = DBUtility.DBHelperMySQL.QueryTable(sb_sql.ToString(), p_list);
                #region 备份
                StringBuilder sb_sql1 = new StringBuilder();

                // Identical to the first statement except that the _bak master and detail tables
                // are read; the same parameters and sheet filter apply.
                sb_sql1.Append("select  a.softid,a.ret_flag,a.sheet_no,a.dr_no,d.dr_name,b.item_id,bi.item_subno,bi.item_name,b.tmpitem_name,\r\n\t\t\t\t                                    b.item_size,b.sub_qty,-b.ret_qty as ret_qty ,-(b.org_prc* ret_qty) as real_amt,b.oper_date,bi.itemcs_flag,b.order_jh,bi.cls_no,c.cls_name,\r\n\t\t\t\t                                    case when bi.many_flag = 1 then '一品多吃'when bi.itemcs_flag = 1 then '套菜'when bi.many_flag = 1 then '单品'else '单品' end as flag_name,\r\n                                                    case when b.ret_memo != '0' then b.ret_memo when  a.ret_flag = '1' then a.pos_memo else  b.ret_memo end as ret_memo,\r\n                                                    o.oper_name,b.sheet_sort  ");
                sb_sql1.Append("from  pos_master_bak  a\r\n                                                    inner join pos_detail_bak b on a.softid = b.softid and a.sheet_no = b.sheet_no\r\n                                                    left join bi_item bi on b.softid = bi.softid  and b.item_id = bi.item_id\r\n                                                    left join bi_cls c on bi.softid = c.softid  and  bi.cls_no = c.cls_no\r\n                                                    left join bi_deskroom d on a.softid = d.softid  and  a.dr_no = d.dr_no\r\n                                                    left join sys_oper o on a.softid = o.softid and a.oper_id= o.oper_id ");
                sb_sql1.Append("where  a.softid =@softid and b.ret_qty >0  and  ret_flag !='1' " + sb_sheet_no.ToString() + " and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date) ");

                DataTable dt2 = DBUtility.DBHelperMySQL.QueryTable(sb_sql1.ToString(), p_list);
                #endregion

                // Combined the same way as the other paired reports: _bak rows first, live rows
                // appended, or live rows only when the _bak result is empty.
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    dt2.Merge(dt1, false, MissingSchemaAction.AddWithKey);
                    list = MILELOR.Utility.JsonHelp.DataTableChangeList<ReportReturnDetail>(dt2);
                }
                else
                {
                    list = MILELOR.Utility.JsonHelp.DataTableChangeList<ReportReturnDetail>(dt1);
                }
            }
            catch (MySqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }
        #endregion

        #region 时段客台数
        public List<ReportTimeCustomer> GetLstReportTimeCustomer(ReportModelAll param)
        {
            // Returns per-hour totals of man_nums and real_amt for one softid over a 24-hour
            // window, built from three grouped blocks in one statement.
            List<ReportTimeCustomer> list = new List<ReportTimeCustomer>();
            try
            {
                StringBuilder sb_sql = new StringBuilder();

                // Groups by the hour of the sheet's oper_date, so Thour is 0 to 23. All rows
                // already share @softid, so min(m.softid) only gives the grouped row a softid
                // column. Two sheets in hour 12 with man_nums 4 and 3 give one row with Thour 12
                // and man_nums 7.
                sb_sql.Append("(select hour(m.oper_date) as Thour,min(m.softid) as softid ,SUM(s.man_nums) as man_nums,SUM(m.real_amt) as real_amt\r\n                                            from pos_v_saledesk s\r\n                                            INNER JOIN pos_master_bak m on s.softid = m.softid and s.sheet_no = m.sheet_no and s.dr_no = m.dr_no ");
                sb_sql.Append("where  m.softid =@softid  and (m.oper_date>=@beginsettle_date and m.oper_date<@endsettle_date) ");
                sb_sql.Append("group by hour(m.oper_date) order by hour(m.oper_date)) ");
                // UNION ALL keeps every row of each block and does not re-aggregate them. One hour
                // can therefore appear up to three times, once per block, and any caller wanting a
                // single total per hour must add them.
                sb_sql.Append("union all ");
                // The second block is the same grouping over pos_v_saledesk joined to the live
                // pos_master instead of pos_master_bak.
                sb_sql.Append("(select hour(m.oper_date) as Thour,min(m.softid) as softid ,SUM(s.man_nums) as man_nums,SUM(m.real_amt) as real_amt\r\n                                            from pos_v_saledesk s\r\n                                            INNER JOIN pos_master m on s.softid = m.softid and s.sheet_no = m.sheet_no and s.dr_no = m.dr_no ");
                sb_sql.Append("where  m.softid =@softid  and (m.oper_date>=@beginsettle_date and m.oper_date<@endsettle_date) ");
                sb_sql.Append("group by hour(m.oper_date) order by hour(m.oper_date)) ");
                sb_sql.Append("union all ");
                // The third block takes man_nums from bi_deskroom_status, joined to the live
                // pos_master on softid, sheet_no and dr_no. Only sheets that have a row in that
                // table count here.
                sb_sql.Append("(select hour(m.oper_date) as Thour , min(m.softid) as softid ,SUM(s.man_nums) as man_nums ,SUM(m.real_amt) as real_amt\r\n                                            from bi_deskroom_status s\r\n                                            INNER JOIN pos_master m on s.softid = m.softid and s.sheet_no = m.sheet_no and s.dr_no = m.dr_no ");
                sb_sql.Append("where  m.softid =@softid  and (m.oper_date>=@beginsettle_date and m.oper_date<@endsettle_date) ");
                sb_sql.Append("group by hour(m.oper_date) order by hour(m.oper_date)) ");

                MySqlParameter[] p_list ={
					           new MySqlParameter("@softid",MySqlDbType.Int32,11),
                               new MySqlParameter("@beginsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@endsettle_date",MySqlDbType.DateTime)
                                            };

                p_list[0].Value = param.softid;
                // The same three parameters are shared by all three blocks, so each block sees the
                // same softid and the same 24-hour window.
                p_list[1].Value = param.Query_dateStart; p_list[2].Value = param.Query_dateStart.AddDays(1);

                // Unlike the paired reports, one statement returns both live and _bak data, so no
                // DataTable merge is needed.
                DataTable dt = DBUtility.DBHelperMySQL.QueryTable(sb_sql.ToString(), p_list);

                list = MILELOR.Utility.JsonHelp.DataTableChangeList<ReportTimeCustomer>(dt);
            }
            catch (MySqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }
        #endregion

        #region 大类
        /// <summary>
        /// 获取大类(条件暂定查pay_status='02')
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportMainClass> GetListMainClass(ReportModelAll param)
        {
            // Returns one row per top-level class of the softid, flagged for output, with its
            // summed sales from both table pairs. A class with no qualifying sales still appears,
            // with null real_amt and sub_qty, because of the left join.
            List<ReportMainClass> list = new List<ReportMainClass>();

            try
            {
                StringBuilder sb_sql = new StringBuilder();

                // real_amt and sub_qty come from the aggregated subquery L, while cls_no and
                // cls_name come from bi_cls itself.
                sb_sql.Append("select  bc.cls_no,bc.cls_name,L.real_amt,L.sub_qty  ");
                sb_sql.Append("from bi_cls bc  ");
                // Each line counts real_amt plus add_amt and is grouped under ifnull(cs.cls_no,
                // b.cls_no): the parent of the item's class when that parent row exists, otherwise
                // the item's own class. An item in '0101' whose parent_no '01' exists is counted
                // under '01'. An item in top class '01' keeps '01' unless a bi_cls row with cls_no
                // '0' exists. Only lines with sub_qty above 0, ret_flag not '1' and pay_status
                // '02' count. Each '#' begins a MySQL comment that ends at the next embedded line
                // break, so removing those breaks would comment out the rest of the query.
                sb_sql.Append("left join \r\n                                            (\r\n\t                                            select G.cls_no,G.cls_name ,sum(real_amt) as real_amt,sum(sub_qty) as sub_qty \r\n\t                                            from \r\n\t\t\t                                    (select  b.item_id, b.item_name,(a.real_amt+a.add_amt) as real_amt,a.sub_qty,\r\n\t\t\t\t\t\t\t                                    ifnull(cs.cls_no,b.cls_no) as cls_no,ifnull(cs.cls_name,c.cls_name) as cls_name,\r\n\t\t\t\t\t\t\t                                    c.parent_no,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name\r\n\t\t\t\t\t\t\t                                    #,c.cls_no,c.cls_name\r\n\t\t\t                                    from  pos_detail_bak a \r\n                                                inner join pos_master_bak m on a.softid = m.softid and  a.sheet_no = m.sheet_no\r\n\t\t\t                                    left join bi_item b on  a.softid = b.softid and a.item_id = b.item_id  \r\n\t\t\t                                    left join bi_cls c on b.softid = c.softid  and  b.cls_no = c.cls_no\r\n\t\t\t                                    left join bi_cls cs on c.softid = cs.softid and  c.parent_no  = cs.cls_no \r\n\t\t\t                                    where a.softid =@softid   and a.sub_qty>0 and m.ret_flag !='1' and  m.pay_status = '02' \r\n                                                        and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date)\r\n                                                union all\r\n                                                select  b.item_id, b.item_name,(a.real_amt+a.add_amt) as real_amt,a.sub_qty,\r\n\t\t\t\t\t\t\t                                    ifnull(cs.cls_no,b.cls_no) as cls_no,ifnull(cs.cls_name,c.cls_name) as cls_name,\r\n\t\t\t\t\t\t\t                                    c.parent_no,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name\r\n\t\t\t\t\t\t\t                                    #,c.cls_no,c.cls_name\r\n\t\t\t                                    from  pos_detail a \r\n                                                inner join pos_master m on a.softid = m.softid and  a.sheet_no = m.sheet_no\r\n\t\t\t                                    left join bi_item b on  a.softid = b.softid and a.item_id = b.item_id  \r\n\t\t\t                                    left join bi_cls c on b.softid = c.softid  and  b.cls_no = c.cls_no\r\n\t\t\t                                    left join bi_cls cs on c.softid = cs.softid and  c.parent_no  = cs.cls_no \r\n\t\t\t                                    where a.softid =@softid   and a.sub_qty>0 and m.ret_flag !='1' and  m.pay_status = '02' \r\n                                                        and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date)\r\n\r\n\t\t\t                                    ) G GROUP BY G.cls_no,G.cls_name\r\n\t                                         ) L on bc.cls_no = L.cls_no  ");
                // parent_no '0' marks the top-level classes kept in the output; output_flag must
                // also be '1'. Sales grouped under a class code not in this set are dropped by the
                // outer filter.
                sb_sql.Append("where bc.softid = @softid and bc.parent_no = '0' and bc.output_flag = '1'  ");

                MySqlParameter[] p_list ={
					           new MySqlParameter("@softid",MySqlDbType.Int32,11),
                               new MySqlParameter("@beginsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@endsettle_date",MySqlDbType.DateTime)
                                            };

                p_list[0].Value = param.softid;
                // The window covers 24 hours from Query_dateStart, and both union branches inside
                // the subquery use the same bounds.
                p_list[1].Value = param.Query_dateStart; p_list[2].Value = param.Query_dateStart.AddDays(1);

                DataTable dt1 = DBUtility.DBHelperMySQL.QueryTable(sb_sql.ToString(), p_list);               
                

                // One query covers both table pairs, so the rows are mapped directly without a
                // merge.
                list = MILELOR.Utility.JsonHelp.DataTableChangeList<ReportMainClass>(dt1);
            }
            catch (MySqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }
        #endregion

        #region 小类
        /// <summary>
        /// 获取小类(条件暂定查pay_status='02')
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportSmallClass> GetListSmallClass(ReportModelAll param)
        {
            // Returns one row per subclass of the softid, flagged for output, with the sales of
            // items whose own class is that subclass, from both table pairs. Subclasses with no
            // qualifying sales come back with null totals.
            List<ReportSmallClass> list = new List<ReportSmallClass>();

            try
            {
                StringBuilder sb_sql = new StringBuilder();

                sb_sql.Append("select  bc.cls_no,bc.cls_name,L.real_amt,L.sub_qty  ");
                sb_sql.Append("from bi_cls bc  ");
                // Unlike the top-level report, lines are grouped by the item's own class c.cls_no,
                // not its parent. c.parent_no != '0' keeps only items whose class is itself a
                // subclass, so items placed directly in a top-level class are not counted here. A
                // line also needs sub_qty above 0, ret_flag not '1' and pay_status '02', and it
                // contributes real_amt plus add_amt.
                sb_sql.Append(" left join \r\n                                            (\r\n\t\t\t                                        select G.cls_no,G.cls_name ,sum(real_amt) as real_amt,sum(sub_qty) as sub_qty \r\n\t\t\t                                        from \r\n\t\t\t                                        (select b.item_id, b.item_name,(a.real_amt+a.add_amt) as real_amt,a.sub_qty,c.cls_no,c.cls_name,\r\n\t\t\t\t\t\t\t                                        c.parent_no,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name\r\n\t\t\t                                        from  pos_detail_bak a \r\n\t\t\t                                        inner join pos_master_bak m on a.softid = m.softid and  a.sheet_no = m.sheet_no\r\n\t\t\t                                        left join bi_item b on  a.softid = b.softid and a.item_id = b.item_id  \r\n\t\t\t                                        left join bi_cls c on b.softid = c.softid  and  b.cls_no = c.cls_no\r\n\t\t\t                                        left join bi_cls cs on c.softid = cs.softid and  c.parent_no  = cs.cls_no \r\n\t\t\t                                        where a.softid = @softid and a.sub_qty>0 and m.ret_flag !='1' and m.pay_status = '02' and c.parent_no !='0' \r\n                                                            and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date)\r\n\r\n                                                    union all\r\n\r\n                                                    select b.item_id, b.item_name,(a.real_amt+a.add_amt) as real_amt,a.sub_qty,c.cls_no,c.cls_name,\r\n\t\t\t\t\t\t\t                                        c.parent_no,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name\r\n\t\t\t                                        from  pos_detail a \r\n\t\t\t                                        inner join pos_master m on a.softid = m.softid and  a.sheet_no = m.sheet_no\r\n\t\t\t                                        left join bi_item b on  a.softid = b.softid and a.item_id = b.item_id  \r\n\t\t\t                                        left join bi_cls c on b.softid = c.softid  and  b.cls_no = c.cls_no\r\n\t\t\t                                        left join bi_cls cs on c.softid = cs.softid and  c.parent_no  = cs.cls_no \r\n\t\t\t                                        where a.softid = @softid and a.sub_qty>0 and m.ret_flag !='1' and m.pay_status = '02' and c.parent_no !='0' \r\n                                                            and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date)\r\n\r\n\t\t\t                                        ) G GROUP BY G.cls_no,G.cls_name\r\n\t                                            ) L on bc.cls_no = L.cls_no  ");
                // The outer filter lists every bi_cls row for the softid with parent_no other than
                // '0' and output_flag '1'.
                sb_sql.Append("where bc.softid = @softid and bc.parent_no != '0' and bc.output_flag = '1'  ");

                MySqlParameter[] p_list ={
					           new MySqlParameter("@softid",MySqlDbType.Int32,11),
                               new MySqlParameter("@beginsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@endsettle_date",MySqlDbType.DateTime)
                                            };

                p_list[0].Value = param.softid;
                p_list[1].Value = param.Query_dateStart; p_list[2].Value = param.Query_dateStart.AddDays(1);

                DataTable dt1 = DBUtility.DBHelperMySQL.QueryTable(sb_sql.ToString(), p_list);               


                // No merge step is needed, because the union inside the statement already covers
                // the live and _bak tables.
                list = MILELOR.Utility.JsonHelp.DataTableChangeList<ReportSmallClass>(dt1);
            }
            catch (MySqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }
        #endregion

        #region 菜品销售汇总SaleDetail
        /// <summary>
        /// 菜品销售汇总SaleDetail
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportSaleDetail> GetListReportSaleDetail(ReportModelAll param)
        {
            // Returns one row per detail line of every sheet in the window, with item and class
            // names plus parent class (cs_cls_no, cs_cls_name). Unlike the class reports, no
            // ret_flag, pay_status or sub_qty filter is applied.
            List<ReportSaleDetail> list = new List<ReportSaleDetail>();
            try
            {
                StringBuilder sb_sql = new StringBuilder();
                // Stays null until one of the two branches builds it; each branch creates its own
                // three parameters.
                MySqlParameter[] p_list = null;

                // Both branches read only pos_master_bak and pos_detail_bak and differ only in how
                // the end of the window is treated.
                if (param.IsDay)  //按天查询
                {            
                sb_sql.Append("select m.softid,m.branch_jg,m.sheet_no,m.oper_date,a.sheet_sort,a.item_id,b.item_name,a.tmpitem_name,  ");
                sb_sql.Append(" a.sub_qty,a.ret_qty,a.real_amt,a.real_prc,a.add_amt,\r\n\t\t\t                                a.is_itemcs,b.many_flag,b.itemcs_flag,\r\n\t\t\t                                c.cls_no,c.cls_name,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name  ");
                sb_sql.Append(" from  pos_master_bak m \r\n                                                    inner join pos_detail_bak a on  m.sheet_no = a.sheet_no and m.softid = a.softid \r\n                                                    left join bi_item b on  a.item_id = b.item_id  and a.softid = b.softid \r\n                                                    left join bi_cls c on   b.cls_no = c.cls_no and b.softid = c.softid  \r\n                                                    left join bi_cls cs on  c.parent_no  = cs.cls_no  and c.softid = cs.softid  ");
                // The upper bound is exclusive here, with the end bound set to one day past
                // Query_dateEnd.
                sb_sql.Append("where m.softid = @softid and (m.oper_date>=@beginsettle_date and m.oper_date<@endsettle_date)");      
                          

                p_list = new MySqlParameter[]{
					           new MySqlParameter("@softid",MySqlDbType.Int32,11),
                               new MySqlParameter("@beginsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@endsettle_date",MySqlDbType.DateTime)
                                            };

                p_list[0].Value = param.softid;
                // The window runs from Query_dateStart to one day after Query_dateEnd, exclusive.
                // Start and end both at midnight of the same day cover that whole day, and an end
                // two days later covers three days.
                p_list[1].Value = param.Query_dateStart; p_list[2].Value = param.Query_dateEnd.AddDays(1);

                }
                else
                {
                    
                    sb_sql.Append(" select m.softid,m.branch_jg,m.sheet_no,m.oper_date,a.sheet_sort,a.item_id,b.item_name,a.tmpitem_name,  ");
                    sb_sql.Append(" a.sub_qty,a.ret_qty,a.real_amt,a.real_prc,a.add_amt,\r\n\t\t\t                                a.is_itemcs,b.many_flag,b.itemcs_flag,\r\n\t\t\t                                c.cls_no,c.cls_name,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name  ");
                    sb_sql.Append(" from  pos_master_bak m \r\n                                                    inner join pos_detail_bak a on  m.sheet_no = a.sheet_no and m.softid = a.softid \r\n                                                    left join bi_item b on  a.item_id = b.item_id  and a.softid = b.softid \r\n                                                    left join bi_cls c on   b.cls_no = c.cls_no and b.softid = c.softid  \r\n                                                    left join bi_cls cs on  c.parent_no  = cs.cls_no  and c.softid = cs.softid  ");
                    // Here the upper bound is inclusive and uses Query_dateEnd exactly, so a line
                    // stamped at that instant is included and nothing after it is.
                    sb_sql.Append("where m.softid = @softid and (m.oper_date>=@beginsettle_date and m.oper_date<=@endsettle_date)");


                    p_list = new MySqlParameter[]{
					           new MySqlParameter("@softid",MySqlDbType.Int32,11),
                               new MySqlParameter("@beginsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@endsettle_date",MySqlDbType.DateTime)
                                            };

                    p_list[0].Value = param.softid;
                    // No day is added. With start and end both at midnight of the same day, only
                    // lines stamped exactly at that midnight match.
                    p_list[1].Value = param.Query_dateStart; p_list[2].Value = param.Query_dateEnd;
                }

                // If a branch left p_list or the SQL incomplete this call would fail, but both
                // branches always set both, so the query always runs with three parameters.
                DataTable dt1 = DBUtility.DBHelperMySQL.QueryTable(sb_sql.ToString(), p_list);

                list = MILELOR.Utility.JsonHelp.DataTableChangeList<ReportSaleDetail>(dt1);
            }
            catch (MySqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }
        #endregion

        #region 套菜销售汇总SaleDetail
        /// <summary>
        /// 套菜销售汇总
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<SaleDetailcs> GetListSaleDetailcs(ReportModelAll param)
        {
            // Returns one row per set meal component found in pos_detailcs_bak for detail lines in
            // the window, reading only the _bak tables. No ret_flag or pay_status filter is
            // applied.
            List<SaleDetailcs> list = new List<SaleDetailcs>();
            try
            {
                StringBuilder sb_sql = new StringBuilder();
                MySqlParameter[] p_list = null;

                if (param.IsDay)  //按天查询
                {
                    // b.item_name and item_nameCs both come from the same bi_item row, so they
                    // hold the same value, and many_flag, itemcs_flag and the classes describe the
                    // component.
                    sb_sql.Append("select m.softid,m.branch_jg,m.sheet_no,m.oper_date,a.sheet_sort,a.item_id,b.item_name,a.tmpitem_name, \r\n\t\t\t                                        a.sub_qty,a.real_amt,a.real_prc,a.add_amt,\r\n\t\t\t                                        a.is_itemcs,b.many_flag,b.itemcs_flag,c.cls_no,c.cls_name,\r\n\t\t\t                                        d.*,b.item_name as item_nameCs ,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name  ");
                    // Components are matched on softid, sheet_sort and sheet_no. bi_item is joined
                    // through child_id, so item_name, item_nameCs and the classes describe the
                    // component, not the set meal. The inner join keeps only lines that have
                    // component rows. d.* brings every component column, and any name it shares
                    // with an earlier column reaches the mapping twice.
                    sb_sql.Append("from  pos_master_bak m \r\n                                                    inner join pos_detail_bak a on  m.sheet_no =  a.sheet_no and m.softid = a.softid \r\n                                                    inner join pos_detailcs_bak d on a.sheet_sort = d.sheet_sort and a.sheet_no = d.sheet_no and a.softid = d.softid\r\n                                                    left join bi_item b on  d.child_id = b.item_id  and a.softid = b.softid \r\n                                                    left join bi_cls c on   b.cls_no = c.cls_no and b.softid = c.softid  \r\n                                                    left join bi_cls cs on  c.parent_no  = cs.cls_no  and c.softid = cs.softid   ");
                    // Exclusive upper bound, matched with a bound one day past Query_dateEnd.
                    sb_sql.Append("where m.softid = @softid and (m.oper_date>=@beginsettle_date and m.oper_date<@endsettle_date)");

                  

                    p_list = new MySqlParameter[]{
					           new MySqlParameter("@softid",MySqlDbType.Int32,11),
                               new MySqlParameter("@beginsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@endsettle_date",MySqlDbType.DateTime)
                                            };

                    p_list[0].Value = param.softid;
                    // Same window rule as the item sale summary: Query_dateStart up to, but
                    // excluding, one day after Query_dateEnd.
                    p_list[1].Value = param.Query_dateStart; p_list[2].Value = param.Query_dateEnd.AddDays(1);

                }
                else
                {

                    sb_sql.Append("select m.softid,m.branch_jg,m.sheet_no,m.oper_date,a.sheet_sort,a.item_id,b.item_name,a.tmpitem_name, \r\n\t\t\t                                        a.sub_qty,a.real_amt,a.real_prc,a.add_amt,\r\n\t\t\t                                        a.is_itemcs,b.many_flag,b.itemcs_flag,c.cls_no,c.cls_name,\r\n\t\t\t                                        d.*,b.item_name as item_nameCs ,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name  ");
                    sb_sql.Append("from  pos_master_bak m \r\n                                                    inner join pos_detail_bak a on  m.sheet_no =  a.sheet_no and m.softid = a.softid \r\n                                                    inner join pos_detailcs_bak d on a.sheet_sort = d.sheet_sort and a.sheet_no = d.sheet_no and a.softid = d.softid\r\n                                                    left join bi_item b on  d.child_id = b.item_id  and a.softid = b.softid \r\n                                                    left join bi_cls c on   b.cls_no = c.cls_no and b.softid = c.softid  \r\n                                                    left join bi_cls cs on  c.parent_no  = cs.cls_no  and c.softid = cs.softid   ");
                    // This branch repeats the statement with an inclusive upper bound of exactly
                    // Query_dateEnd.
                    sb_sql.Append("where m.softid = @softid and (m.oper_date>=@beginsettle_date and m.oper_date<=@endsettle_date)");

                    p_list = new MySqlParameter[]{
					           new MySqlParameter("@softid",MySqlDbType.Int32,11),
                               new MySqlParameter("@beginsettle_date",MySqlDbType.DateTime),
                               new MySqlParameter("@endsettle_date",MySqlDbType.DateTime)
                                            };

                    p_list[0].Value = param.softid;
                    // Without the added day, an end at midnight admits only lines stamped up to
                    // that exact instant.
                    p_list[1].Value = param.Query_dateStart; p_list[2].Value = param.Query_dateEnd;
                }               

                DataTable dt1 = DBUtility.DBHelperMySQL.QueryTable(sb_sql.ToString(), p_list);
                
                // The mapping receives every column that d.* produced, so component columns appear
                // alongside the master and detail fields.
                list = MILELOR.Utility.JsonHelp.DataTableChangeList<SaleDetailcs>(dt1);
            }
            catch (MySqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }
        #endregion
    }
}
