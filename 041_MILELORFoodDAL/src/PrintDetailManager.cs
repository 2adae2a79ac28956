/*
 * Reads and updates the print-detail rows of an order sheet. The two list methods each run a
 * private query that returns a DataTable and then turn it into pos_printdetailParam objects with
 * the base class's ToModel. Every read only returns rows whose print_flag is '0'. Update builds an
 * UPDATE statement whose SET and WHERE parts depend on which fields of the model are filled in,
 * and runs it as a one-command transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// ToModel, used by both list methods, comes from PrintDetailCommon, so the column names chosen
    /// in the queries below must match what that converter reads.
    /// </summary>
    public class PrintDetailManager : PrintDetailCommon,IPrintDetailManager
    {

        /// <summary>
        /// 查询配菜数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="print_id"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        public List<pos_printdetailParam> GetPrintDetailcsLst(int softid, string sheet_no, string print_id, int sheet_sort)
        {
            DataTable table = GetPrintDetailcsTable( softid,  sheet_no,  print_id,  sheet_sort);
            var myModel = ToModel(table);
            // A null from ToModel is passed on unchanged, so callers must handle null as well as
            // an empty list.
            if (myModel == null) return null;
            return myModel;
        }
        /// <summary>
        /// GetPrintDetailcsTable
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="print_id"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        private DataTable GetPrintDetailcsTable(int softid, String sheet_no, String print_id, int sheet_sort)
        {
            StringBuilder strSql = new StringBuilder();
            // Reads only the sub-item table. Columns it lacks are filled with constants (''
            // unit_no, '0' is_itemcs, 0 isprimary), and child_name/child_size are renamed to
            // item_name/item_size, so the rows fit the same model as main rows.
            strSql.Append("select a.softid,sheet_no,sheet_sort, print_id,cb_no,child_id,cs_qty,'' as unit_no,add_range,'0' as is_itemcs,'' ret_memo,create_date,0 as isprimary,print_date,print_memo,print_num,a.print_flag,a.child_name as item_name,a.child_size as item_size,'' sale_memo ");
            strSql.Append(" from pos_printdetailcs a   ");
            strSql.Append(" where ");
            // All four keys must match and print_flag must be '0', so a call returns at most the
            // unprinted sub items of one sheet line under one print id.
            strSql.Append(" a.softid=@softid and a.sheet_no=@sheet_no and a.print_id=@print_id and a.sheet_sort=@sheet_sort and a.print_flag='0' ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4)};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            parameters[2].Value = print_id;
            parameters[3].Value = sheet_sort;
            return DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
        }
        public bool Update(pos_printdetailParam model)
        {
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> list = new List<CommandInfo>();
            // The array always holds all nine parameters, whether or not the SQL built below
            // refers to each of them.
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@print_date", MySqlDbType.DateTime),
					new MySqlParameter("@print_memo", MySqlDbType.VarChar,50),
					new MySqlParameter("@print_num", MySqlDbType.Int32,4)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.print_id;
            parameters[4].Value = model.cb_no;
            parameters[5].Value = model.print_flag;
            // print_date is always set to this process's current time. The model's own print_date
            // is never used.
            parameters[6].Value = DateTime.Now;
            parameters[7].Value = model.print_memo;
            parameters[8].Value = model.print_num;

            strSql.Append("update pos_printdetail set ");
            strSql.Append("print_flag=@print_flag,print_date=@print_date");
            // print_memo is only written when it is non-blank, so passing an empty memo keeps the
            // stored one.
            if (!string.IsNullOrWhiteSpace(model.print_memo))
            {
                strSql.Append(" ,print_memo=@print_memo");
            }
            // A print_num of 0 means "leave unchanged", so this method cannot set print_num to 0.
            if (model.print_num != 0)
            {
                strSql.Append(" ,print_num=@print_num");
            }
           
            // softid and sheet_no always filter; the optional keys only narrow the match. Example:
            // with print_id blank, sheet_sort 0 and cb_no blank, every row of that sheet gets the
            // new print_flag and print_date.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no  ");
            if (!string.IsNullOrWhiteSpace(model.print_id))
            {
                strSql.Append("  and print_id=@print_id");
            }
            if (model.sheet_sort != 0)
            {
                strSql.Append(" and sheet_sort=@sheet_sort");
            }
            if (!string.IsNullOrWhiteSpace(model.cb_no))
            {
                strSql.Append(" and cb_no=@cb_no");
            }
            list.Add(new CommandInfo(parameters, strSql.ToString()));
            // Returns true only when the transaction helper reports a positive result for the
            // single command.
            return DBHelperMySQL.ExecuteSqlTran(list) > 0;
        }

        /// <summary>
        /// 查询配菜数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<pos_printdetailParam> GetPrintDetailLst(pos_printdetailParam param)
        {
            DataTable table = GetPrintDetailTable(param);
            var myModel = ToModel(table);
            if (myModel == null) return null;
            return myModel;
        }
        private DataTable GetPrintDetailTable(pos_printdetailParam param)
        {
            StringBuilder strSql = new StringBuilder();
            // The outer SELECT reads a UNION of main rows (isprimary 1) and sub-item rows
            // (isprimary 0). It omits create_date, which only the inner SELECTs carry. Because
            // this is UNION and not UNION ALL, rows that are identical in every column appear
            // once.
            strSql.Append("select aa.softid,sheet_no, sheet_sort,print_id,cb_no,aa.item_id,sub_qty,aa.unit_no,real_prc,is_itemcs,ret_memo, isprimary,print_date,print_memo,print_num,aa.print_flag,aa.item_size,aa.item_name,aa.sale_memo,aa.post_time,oper_id from ( ");
            strSql.Append(" select softid,sheet_no, sheet_sort,print_id,cb_no,item_id,");
            strSql.Append(" sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,1 as isprimary,print_date,print_memo,print_num,print_flag,item_size,item_name,sale_memo,post_time,oper_id from pos_printdetail ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and print_id=@print_id and sheet_sort=@sheet_sort  and cb_no=@cb_no and print_flag='0' ");
            strSql.Append(" union");
            // Sub-item rows report child_sort as their sheet_sort and fill the columns the sub
            // table lacks with constants. This gives both branches the same column count and
            // order, which UNION requires.
            strSql.Append(" select softid,sheet_no,child_sort as sheet_sort, print_id,cb_no,child_id,cs_qty,'' as unit_no,add_range,'0' as is_itemcs,'' ret_memo,create_date,0 as isprimary,print_date,print_memo,print_num,print_flag,child_size as item_size,child_name as item_name,'' as sale_memo ,'' as post_time,'' as oper_id  from pos_printdetailcs ");
            // The filter applies to the sub table's own sheet_sort column, while the output shows
            // child_sort in that position.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and print_id=@print_id and sheet_sort=@sheet_sort  and cb_no=@cb_no and print_flag='0' ");
            // The sort is by sheet_no, then sheet_sort, then isprimary descending. Sub rows
            // therefore sort by their child_sort value, and where that equals a main row's
            // sheet_sort, the main row (1) comes before the sub rows (0).
            strSql.Append(" ) aa order by sheet_no,sheet_sort,isprimary desc");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@cb_no", MySqlDbType.VarChar,6)};
            // Unlike the sub-item query, this query also requires cb_no, so a blank cb_no matches
            // only rows whose stored cb_no equals that value.
            parameters[0].Value = param.softid;
            parameters[1].Value = param.sheet_no;
            parameters[2].Value = param.print_id;
            parameters[3].Value = param.sheet_sort;
            parameters[4].Value = param.cb_no;
            return DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
        }
    }
}
