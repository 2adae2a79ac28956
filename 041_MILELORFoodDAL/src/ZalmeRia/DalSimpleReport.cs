/*
 * Builds and runs the SQL behind a set of point-of-sale reports: ordered-item lines, whole-sheet
 * returns, item returns, takings by hour, sales by top-level class and by sub-class, and item and
 * set-component sale lines. Each public method follows the same path: it assembles a query text,
 * binds @softid and a date window, creates a DbHelper for that softid, runs QueryTable and turns
 * the resulting DataTable into a typed list. No state is shared between calls, because each method
 * creates its own builder, parameters and helper. A SqlException is logged and leaves the returned
 * list empty, while any other exception reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.Model.SimpleSaleReport;
using MILELOR.Utility;
using System.Data;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// Implements the ISimpleReport queries without fields of its own, so the methods can be called
    /// in any order and are independent of one another.
    /// </summary>
    public class DalSimpleReport : SimpleReportCommon,ISimpleReport
    {


        /// <summary>
        /// 统计点单项目
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportCountDetail> GetListCountDetail(ReportModelAll param)
        {
            // The list starts empty so that a caught SqlException still yields an empty, non-null
            // result.
            var list = new List<ReportCountDetail>();
            try
            {
                StringBuilder sqlSelect = new StringBuilder();
                // SUBSTRING(b.cls_no,1,2) returns the first two characters of the item's class
                // code as cls_no, while the full code comes back as cls_no1, so the model receives
                // both the prefix and the whole code.
                sqlSelect.Append(@"select  b.item_id, b.item_name,a.tmpitem_name,a.item_size,SUBSTRING(b.cls_no,1,2) as cls_no,
				                                    b.cls_no as cls_no1,c.cls_name,b.sale_prc,a.sub_qty,a.orgsale_qty,a.ret_qty,
				                                    a.org_prc,a.real_prc,a.org_amt,a.real_amt, a.sheet_no ");
                sqlSelect.Append("from  pos_detail a  ");
                // Although pos_master is left joined, the WHERE test on m.sheet_type drops detail
                // rows with no matching master, so only lines of sheets of type '11' survive; the
                // b.item_id is not NULL test likewise drops lines whose item is absent from
                // bi_item.
                sqlSelect.Append(@"LEFT JOIN pos_master m on a.softid = m.softid and a.sheet_no = m.sheet_no 
                                            left join bi_item b on a.item_id = b.item_id  and a.softid = b.softid
                                            left join bi_cls c on b.softid = c.softid  and  b.cls_no = c.cls_no  ");
                // The window is half-open: oper_date must be at or after the start and strictly
                // before the end, so a row stamped exactly at the end bound is left out. This
                // report filters on the detail line's own oper_date.
                sqlSelect.Append("where  a.softid =@softid  and  m.sheet_type ='11' and  b.item_id  is not NULL and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date) ");

                SqlParameter[] parameters = new[] { 
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@beginsettle_date",SqlDbType.DateTime),
                    new SqlParameter("@endsettle_date",SqlDbType.DateTime)};
                // softid is bound as SqlDbType.Int, so param.softid must convert to an integer
                // when the command runs.
                parameters[0].Value = param.softid;
                parameters[1].Value = param.Query_dateStart;
                // The end bound is the start plus one day, so this report always covers 24 hours
                // from Query_dateStart and ignores Query_dateEnd; if the start carries a time of
                // day, the window runs to the same time on the next day.
                parameters[2].Value = param.Query_dateStart.AddDays(1);

                DbHelper dbHelper = new DbHelper(param.softid);
                var sql = sqlSelect.ToString();
                {
                    // QueryTable runs the text with the parameter array, and DataTableChangeList
                    // turns the table into ReportCountDetail items, so the column names chosen in
                    // the SELECT are what reach that conversion.
                    list = dbHelper.QueryTable(sql, parameters).DataTableChangeList<ReportCountDetail>();
                }
               
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught; it is logged against this type and the method falls
                // through to return the list as it stands.
                Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }

        /// <summary>
        /// 退单统计
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportReturnSheet> GetListReturnSheet(ReportModelAll param)
        {
            var list = new List<ReportReturnSheet>();
            try
            {

                StringBuilder sqlSelect = new StringBuilder();
                // The optional sheet filter is built first and spliced into the WHERE text below.
                // It has no leading space and relies on the trailing space after R.ret_flag = '1'
                // in the string it is appended to.
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    sqlSelect.Append("and  R.sheet_no =@sheet_no");
                }
                StringBuilder sqlFrom = new StringBuilder();
                // The derived table R pairs each sheet's master row with every one of its detail
                // lines. A sheet with three lines therefore yields three rows, each repeating the
                // master's real_amt, and summing that column over the list counts the amount once
                // per line.
                sqlFrom.Append(@"SELECT *  from ( 
                                                select   a.softid,a.ret_flag,a.sheet_no,a.sheet_type,a.oper_id,o.oper_name,a.dr_no,a.oper_date,
                                                        a.pos_memo,a.ret_memo,a.sect_no,s.sect_name,
				                                        b.item_id,bi.item_name,b.tmpitem_name,b.sub_qty,a.real_amt,a.order_type
                                                from  pos_master  a
                                                inner join pos_detail b on a.softid = b.softid and a.sheet_no = b.sheet_no
                                                left join bi_item bi on b.softid = bi.softid  and b.item_id = bi.item_id
                                                left join sys_oper o on a.softid = o.softid and  a.oper_id = o.oper_id
                                                left join bi_sect s on a.softid = s.softid and  a.sect_no = s.sect_no 
                                                ) R  ");
                // ret_flag = '1' keeps only sheets that were returned as a whole; the time filter
                // is on the master's oper_date.
                sqlFrom.Append("where  R.softid =@softid and R.ret_flag = '1' " + sqlSelect.ToString() + " and (R.oper_date>=@beginsettle_date and R.oper_date<@endsettle_date) ");

                SqlParameter[] parameters = new[] { 
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@beginsettle_date",SqlDbType.DateTime),
                    new SqlParameter("@endsettle_date",SqlDbType.DateTime)};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.Query_dateStart;
                parameters[2].Value = param.Query_dateStart.AddDays(1);

                // The fixed array is copied into a list so that the optional parameter can be
                // appended before it is passed on as an array.
                var paramList = new List<SqlParameter>(parameters);
                // This test must stay in step with the one above. The @sheet_no parameter is added
                // only when the clause naming it was appended, and the same IsNullOrWhiteSpace
                // check decides both.
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    paramList.Add(new SqlParameter("@sheet_no", param.sheet_no));
                }

                DbHelper dbHelper = new DbHelper(param.softid);
                var sql = sqlFrom.ToString();
                {
                    list = dbHelper.QueryTable(sql, paramList.ToArray()).DataTableChangeList<ReportReturnSheet>();
                }

              
               
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }

        /// <summary>
        /// 菜品退菜统计
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportReturnDetail> GetLstReportReturnDetail(ReportModelAll param)
        {
            List<ReportReturnDetail> list = new List<ReportReturnDetail>();
            try
            {
                StringBuilder sqlSelect = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    // Filters on the master's sheet_no (alias a) and is spliced after ret_flag
                    // !='1' in the WHERE text.
                    sqlSelect.Append(" and a.sheet_no =@sheet_no");
                }
                StringBuilder sqlFrom = new StringBuilder();
                // Quantities and amounts are negated so that returned items read as negatives, and
                // the amount is priced at org_prc. For example, a line with org_prc 12 and ret_qty
                // 2 comes back as ret_qty -2 and real_amt -24.
                sqlFrom.Append(@"select  a.softid,a.ret_flag,a.sheet_no,a.dr_no,d.dr_name,b.item_id,bi.item_subno,bi.item_name,b.tmpitem_name,
				                                    b.item_size,b.sub_qty,-b.ret_qty as ret_qty ,-(b.org_prc* ret_qty) as real_amt,b.oper_date,bi.itemcs_flag,b.order_jh,bi.cls_no,c.cls_name,
				                                    case when bi.many_flag = 1 then '一品多吃'when bi.itemcs_flag = 1 then '套菜'when bi.many_flag = 1 then '单品'else '单品' end as flag_name,
                                                    case when b.ret_memo != '0' then b.ret_memo when  a.ret_flag = '1' then a.pos_memo else  b.ret_memo end as ret_memo,
                                                    o.oper_name,b.sheet_sort  ");
                sqlFrom.Append(@"from  pos_master  a
                                                    inner join pos_detail b on a.softid = b.softid and a.sheet_no = b.sheet_no
                                                    left join bi_item bi on b.softid = bi.softid  and b.item_id = bi.item_id
                                                    left join bi_cls c on bi.softid = c.softid  and  bi.cls_no = c.cls_no
                                                    left join bi_deskroom d on a.softid = d.softid  and  a.dr_no = d.dr_no
                                                    left join sys_oper o on a.oper_id= o.oper_id  and a.softid= o.softid ");
                // Picks lines with some returned quantity on sheets that were not returned whole,
                // which keeps these rows apart from those of GetListReturnSheet. The window is on
                // the master's oper_date.
                sqlFrom.Append("where  a.softid =@softid and b.ret_qty >0  and  ret_flag !='1' " + sqlSelect.ToString() + " and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date) ");


                SqlParameter[] parameters = new[] { 
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@beginsettle_date",SqlDbType.DateTime),
                    new SqlParameter("@endsettle_date",SqlDbType.DateTime)};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.Query_dateStart;
                parameters[2].Value = param.Query_dateStart.AddDays(1);

                var paramList = new List<SqlParameter>(parameters);
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    paramList.Add(new SqlParameter("@sheet_no", param.sheet_no));
                }
                DbHelper dbHelper = new DbHelper(param.softid);

                string sql = sqlFrom.ToString();
                {
                    list = dbHelper.QueryTable(sql, paramList.ToArray()).DataTableChangeList<ReportReturnDetail>();
                }

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }


        /// <summary>
        /// 按时间段报表统计列出数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportTimeCustomer> GetLstReportTimeCustomer(ReportModelAll param)
        {
            var list = new List<ReportTimeCustomer>();
            try
            {
                StringBuilder sqlFrom = new StringBuilder();
                // datepart(hour, ...) buckets sheets by the hour of the master's oper_date, from 0
                // to 23. min(m.softid) only carries through the GROUP BY the single softid that
                // the WHERE lets through.
                sqlFrom.Append(@"select * from (select datepart(hour, m.oper_date) as Thour,min(m.softid) as softid ,SUM(s.man_nums) as man_nums,SUM(m.real_amt) as real_amt
                                            from pos_saledesk s
                                            INNER JOIN pos_master m on s.softid = m.softid and s.sheet_no = m.sheet_no and s.dr_no = m.dr_no ");
                sqlFrom.Append("where  m.softid =@softid  and (m.oper_date>=@beginsettle_date and m.oper_date<@endsettle_date) ");
                sqlFrom.Append("group by datepart(hour, m.oper_date) ");
                // UNION ALL keeps both halves without merging them. An hour found in both
                // pos_saledesk and bi_deskroom_status therefore comes back as two rows with the
                // same Thour, one per source.
                sqlFrom.Append("union all ");
                sqlFrom.Append(@"select datepart(hour, m.oper_date) as Thour , min(m.softid) as softid ,SUM(s.man_nums) as man_nums ,SUM(m.real_amt) as real_amt
                                            from bi_deskroom_status s
                                            INNER JOIN pos_master m on s.softid = m.softid and s.sheet_no = m.sheet_no and s.dr_no = m.dr_no ");
                sqlFrom.Append("where  m.softid =@softid  and (m.oper_date>=@beginsettle_date and m.oper_date<@endsettle_date) ");
                // The ORDER BY sits on the outer select so that it sorts the combined result; the
                // derived table needs the alias a for this form.
                sqlFrom.Append("group by datepart(hour, m.oper_date)) a order by Thour ");


                SqlParameter[] parameters = new[] { 
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@beginsettle_date",SqlDbType.DateTime),
                    new SqlParameter("@endsettle_date",SqlDbType.DateTime)};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.Query_dateStart;
                parameters[2].Value =param.Query_dateStart.AddDays(1);


                DbHelper dbHelper = new DbHelper(param.softid);
                var sql = sqlFrom.ToString();

                // This report converts the DataTable by hand through ToModel instead of using
                // DataTableChangeList.
                DataTable dt = dbHelper.QueryTable(sql, parameters);
                list = ToModel(dt);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }




        /// <summary>
        /// Builds one ReportTimeCustomer per row, reading columns by name through the Utils
        /// helpers: softid becomes text, Thour an int, and man_nums and real_amt decimals.
        /// </summary>
        private List<ReportTimeCustomer> ToModel(DataTable dt)
        {
            var list = new List<ReportTimeCustomer>();
            // dt?.Rows?.Count is an int?, and comparing null with > 0 gives false, so a null table
            // or a table with no rows returns an empty list without throwing.
            if (dt?.Rows?.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(new ReportTimeCustomer()
                    {
                        softid = Utils.ToStringEx(dr["softid"]),
                        Thour = Utils.ToIntEx(dr["Thour"]),
                        man_nums = Utils.ToDecimal(dr["man_nums"]),
                        real_amt = Utils.ToDecimal(dr["real_amt"])
                    });
                }
            }
            return list;
        }



        /// <summary>
        /// 菜品大类销售统计
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportMainClass> GetListMainClass(ReportModelAll param)
        {
            var list = new List<ReportMainClass>();
            try
            {
                StringBuilder sqlFrom = new StringBuilder();
                // isnull(...,0) puts zeros on classes that sold nothing in the window; because
                // bi_cls drives the left join, every listed class appears in the result.
                sqlFrom.Append(@"select  bc.cls_no,bc.cls_name,isnull(L.real_amt,0) as real_amt,isnull(L.sub_qty,0) as sub_qty  ");
                sqlFrom.Append(@"from bi_cls bc  ");
                // The subquery rolls sales up one level: isnull(cs.cls_no, b.cls_no) uses the
                // parent of the item's class when that parent row exists, and otherwise the item's
                // own class. An item in a class whose parent_no is P is summed under P. Each line
                // counts real_amt plus add_amt, with nulls taken as 0. Only lines with positive
                // sub_qty, on sheets not returned whole and with pay_status '02', whose detail
                // oper_date falls in the window, are summed.
                sqlFrom.Append(@"left join 
                                            (
	                                            select sum(isnull(a.real_amt,0)+isnull(a.add_amt,0)) as real_amt,sum(a.sub_qty) as sub_qty,
						                                    isnull(cs.cls_no,b.cls_no) as cls_no,isnull(cs.cls_name,c.cls_name) as cls_name
			                                    from  pos_detail a 
                                                inner join pos_master m on a.softid = m.softid and  a.sheet_no = m.sheet_no
				                                    left join bi_item b on  a.softid = b.softid and a.item_id = b.item_id  
				                                    left join bi_cls c on b.softid = c.softid  and  b.cls_no = c.cls_no
				                                    left join bi_cls cs on c.softid = cs.softid and  c.parent_no  = cs.cls_no 
				                                    where a.softid =@softid   and a.sub_qty>0 and m.ret_flag !='1' and  m.pay_status = '02' 
                                                and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date) group by isnull(cs.cls_no,b.cls_no),isnull(cs.cls_name,c.cls_name)

	                                         ) L on bc.cls_no = L.cls_no  ");
                // Lists top-level classes (parent_no '0') with output_flag '1'. L is already
                // restricted to @softid inside the subquery, so the join on cls_no alone keeps to
                // one softid.
                sqlFrom.Append("where bc.softid = @softid and bc.parent_no = '0' and bc.output_flag = '1'  ");

                SqlParameter[] parameters = new[] { 
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@beginsettle_date",SqlDbType.DateTime),
                    new SqlParameter("@endsettle_date",SqlDbType.DateTime)};

                parameters[0].Value = param.softid;
                parameters[1].Value =param.Query_dateStart;
                parameters[2].Value = param.Query_dateStart.AddDays(1);

                DbHelper dbHelper = new DbHelper(param.softid);
                var sql = sqlFrom.ToString();
                {
                    list = dbHelper.QueryTable(sql, parameters).DataTableChangeList<ReportMainClass>();
                }


                
                
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }


        /// <summary>
        /// 菜品小类销售统计
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportSmallClass> GetListSmallClass(ReportModelAll param)
        {
            var list = new List<ReportSmallClass>();
            try
            {
                StringBuilder sqlFrom = new StringBuilder();
                sqlFrom.Append(@"select  bc.cls_no,bc.cls_name,isnull(L.real_amt,0) as real_amt,isnull(L.sub_qty,0) as sub_qty ");
                sqlFrom.Append(@"from bi_cls bc  ");
                // Here sales are grouped by the item's own class, and c.parent_no !='0' drops
                // lines whose class is top-level, so the totals line up with the sub-class rows of
                // the outer query. The sale filters are the same as in GetListMainClass: positive
                // sub_qty, sheet not returned whole, and pay_status '02'.
                sqlFrom.Append(@" left join 
                                            (
			                                        
                                                    select sum(isnull(a.real_amt,0)+isnull(a.add_amt,0)) as real_amt,sum(a.sub_qty) as sub_qty,c.cls_no,c.cls_name
			                                        from  pos_detail a 
			                                        inner join pos_master m on a.softid = m.softid and  a.sheet_no = m.sheet_no
			                                        left join bi_item b on  a.softid = b.softid and a.item_id = b.item_id  
			                                        left join bi_cls c on b.softid = c.softid  and  b.cls_no = c.cls_no
			                                        where a.softid = @softid and a.sub_qty>0 and m.ret_flag !='1' and m.pay_status = '02' and c.parent_no !='0' 
                                                            and (a.oper_date>=@beginsettle_date and a.oper_date<@endsettle_date) group by c.cls_no,c.cls_name

	                                            ) L on bc.cls_no = L.cls_no  ");
                // Lists every sub-class with output_flag '1', including those without sales, whose
                // amounts come back as 0.
                sqlFrom.Append("where bc.softid = @softid and bc.parent_no != '0' and bc.output_flag = '1'  ");


                SqlParameter[] parameters = new[] { 
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@beginsettle_date",SqlDbType.DateTime),
                    new SqlParameter("@endsettle_date",SqlDbType.DateTime)};

                parameters[0].Value = param.softid;
                parameters[1].Value = param.Query_dateStart;
                parameters[2].Value = param.Query_dateStart.AddDays(1);

                DbHelper dbHelper = new DbHelper(param.softid);
                var sql = sqlFrom.ToString();
                {
                    list = dbHelper.QueryTable(sql, parameters).DataTableChangeList<ReportSmallClass>();
                }
               
               
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }

        /// <summary>
        /// 菜品销售统计
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<ReportSaleDetail> GetListReportSaleDetail(ReportModelAll param)
        {
            var list = new List<ReportSaleDetail>();
            try
            {
                StringBuilder sqlFrom = new StringBuilder();
                // Assigned in both branches below, so it is not null by the time it reaches
                // QueryTable.
                SqlParameter[] parameters=null;
                // IsDay changes only the end of the window; the select, joins and the rest of the
                // filter are the same text in both branches.
                if (param.IsDay)
                {
                    // Returns raw line-level rows with no filter on ret_flag or pay_status. It
                    // joins each item's class (c) and that class's parent (cs) so the caller can
                    // group at either level.
                    sqlFrom.Append("select m.softid,m.branch_jg,m.sheet_no,m.oper_date,a.sheet_sort,a.item_id,b.item_name,a.tmpitem_name,  ");
                    sqlFrom.Append(@" a.sub_qty,a.ret_qty,a.real_amt,a.real_prc,a.add_amt,
			                                a.is_itemcs,b.many_flag,b.itemcs_flag,
			                                c.cls_no,c.cls_name,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name  ");
                    sqlFrom.Append(@" from  pos_master m 
                                                    inner join pos_detail a on  m.sheet_no = a.sheet_no and m.softid = a.softid 
                                                    left join bi_item b on  a.item_id = b.item_id  and a.softid = b.softid 
                                                    left join bi_cls c on   b.cls_no = c.cls_no and b.softid = c.softid  
                                                    left join bi_cls cs on  c.parent_no  = cs.cls_no  and c.softid = cs.softid  ");
                    sqlFrom.Append("where m.softid = @softid and (m.oper_date>=@beginsettle_date and m.oper_date<@endsettle_date)");

                    parameters = new[] { 
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@beginsettle_date",SqlDbType.DateTime),
                    new SqlParameter("@endsettle_date",SqlDbType.DateTime)};
                    parameters[0].Value = param.softid;
                    parameters[1].Value =param.Query_dateStart;
                    // With IsDay, the end bound is Query_dateEnd plus one day together with a
                    // strict <, so when Query_dateEnd is a midnight the whole of that day is
                    // included.
                    parameters[2].Value =param.Query_dateEnd.AddDays(1);
                }
                else
                {
                    sqlFrom.Append("select m.softid,m.branch_jg,m.sheet_no,m.oper_date,a.sheet_sort,a.item_id,b.item_name,a.tmpitem_name,  ");
                    sqlFrom.Append(@" a.sub_qty,a.ret_qty,a.real_amt,a.real_prc,a.add_amt,
			                                a.is_itemcs,b.many_flag,b.itemcs_flag,
			                                c.cls_no,c.cls_name,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name  ");
                    sqlFrom.Append(@" from  pos_master m 
                                                    inner join pos_detail a on  m.sheet_no = a.sheet_no and m.softid = a.softid 
                                                    left join bi_item b on  a.item_id = b.item_id  and a.softid = b.softid 
                                                    left join bi_cls c on   b.cls_no = c.cls_no and b.softid = c.softid  
                                                    left join bi_cls cs on  c.parent_no  = cs.cls_no  and c.softid = cs.softid  ");
                    // Without IsDay, the comparison is <=, so a row stamped exactly at
                    // Query_dateEnd is included.
                    sqlFrom.Append("where m.softid = @softid and (m.oper_date>=@beginsettle_date and m.oper_date<=@endsettle_date)");

                    parameters = new[] { 
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@beginsettle_date",SqlDbType.DateTime),
                    new SqlParameter("@endsettle_date",SqlDbType.DateTime)};
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.Query_dateStart;
                    // Query_dateEnd is used as given; when it is a midnight, rows later on that
                    // day fall outside the window.
                    parameters[2].Value = param.Query_dateEnd;
                }
               
               
                DbHelper dbHelper = new DbHelper(param.softid);
                var sql = sqlFrom.ToString();
                {
                    list = dbHelper.QueryTable(sql, parameters).DataTableChangeList<ReportSaleDetail>();
                }
              
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        } 

        /// <summary>
        /// 菜品销售统计产品组合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<SaleDetailcs> GetListSaleDetailcs(ReportModelAll param)
        {
            var list = new List<SaleDetailcs>();
            try
            {
                StringBuilder sqlFrom = new StringBuilder();
                SqlParameter[] parameters = null;
                // The IsDay rule is the same as in GetListReportSaleDetail: with IsDay the window
                // is half-open up to one day past Query_dateEnd, and otherwise it runs inclusively
                // to Query_dateEnd.
                if (param.IsDay)
                {
                    // d.* pulls every column of pos_detailcs into the result, and item_nameCs
                    // repeats b.item_name under a second alias.
                    sqlFrom.Append(@"select m.softid,m.branch_jg,m.sheet_no,m.oper_date,a.sheet_sort,a.item_id,b.item_name,a.tmpitem_name, 
			                                        a.sub_qty,a.real_amt,a.real_prc,a.add_amt,
			                                        a.is_itemcs,b.many_flag,b.itemcs_flag,c.cls_no,c.cls_name,
			                                        d.*,b.item_name as item_nameCs ,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name  ");
                    sqlFrom.Append(@"from  pos_master m 
                                                    inner join pos_detail a on  m.sheet_no =  a.sheet_no and m.softid = a.softid 
                                                    inner join pos_detailcs d on a.sheet_sort = d.sheet_sort and a.sheet_no = d.sheet_no and a.softid = d.softid
                                                    left join bi_item b on  d.child_id = b.item_id  and a.softid = b.softid 
                                                    left join bi_cls c on   b.cls_no = c.cls_no and b.softid = c.softid  
                                                    left join bi_cls cs on  c.parent_no  = cs.cls_no  and c.softid = cs.softid   ");
                    sqlFrom.Append("where m.softid = @softid and (m.oper_date>=@beginsettle_date and m.oper_date<@endsettle_date)");

                    parameters = new[] { 
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@beginsettle_date",SqlDbType.DateTime),
                    new SqlParameter("@endsettle_date",SqlDbType.DateTime)};
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.Query_dateStart;
                    parameters[2].Value =param.Query_dateEnd.AddDays(1);
                }
                else
                {
                    sqlFrom.Append(@"select m.softid,m.branch_jg,m.sheet_no,m.oper_date,a.sheet_sort,a.item_id,b.item_name,a.tmpitem_name, 
			                                        a.sub_qty,a.real_amt,a.real_prc,a.add_amt,
			                                        a.is_itemcs,b.many_flag,b.itemcs_flag,c.cls_no,c.cls_name,
			                                        d.*,b.item_name as item_nameCs ,cs.cls_no as cs_cls_no,cs.cls_name as cs_cls_name  ");
                    sqlFrom.Append(@"from  pos_master m 
                                                    inner join pos_detail a on  m.sheet_no =  a.sheet_no and m.softid = a.softid 
                                                    inner join pos_detailcs d on a.sheet_sort = d.sheet_sort and a.sheet_no = d.sheet_no and a.softid = d.softid
                                                    left join bi_item b on  d.child_id = b.item_id  and a.softid = b.softid 
                                                    left join bi_cls c on   b.cls_no = c.cls_no and b.softid = c.softid  
                                                    left join bi_cls cs on  c.parent_no  = cs.cls_no  and c.softid = cs.softid   ");
                    sqlFrom.Append("where m.softid = @softid and (m.oper_date>=@beginsettle_date and m.oper_date<=@endsettle_date)");

                    parameters = new[] { 
                    new SqlParameter("@softid",SqlDbType.Int),
                    new SqlParameter("@beginsettle_date",SqlDbType.DateTime),
                    new SqlParameter("@endsettle_date",SqlDbType.DateTime)};
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.Query_dateStart;
                    parameters[2].Value = param.Query_dateEnd;
                }

                DbHelper dbHelper = new DbHelper(param.softid);
                var sql = sqlFrom.ToString();
                {
                    // Each returned SaleDetailcs is one component of a line; lines without
                    // components do not appear, so this list complements the one from
                    // GetListReportSaleDetail rather than replacing it.
                    list = dbHelper.QueryTable(sql, parameters).DataTableChangeList<SaleDetailcs>();
                }

               
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalSimpleReport), ex);
            }
            return list;
        }
    }
}
