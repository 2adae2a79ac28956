/*
 * Reads the unprinted lines of a sheet for a printer and marks lines as printed. The reads query
 * pos_printdetail and its set-meal child table pos_printdetailcs, keep only rows with print_flag
 * '0', and map the DataTable through the inherited ToModel into pos_printdetailParam lists. Both
 * tables are selected under the same column names so one model fits both. Update builds a single
 * UPDATE whose SET and WHERE clauses grow with the fields the model fills, then runs it as a
 * one-command transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Data.Common;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System.Data;
using MILELOR.Food.DAL;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class PrintDetailManager : PrintDetailCommon, IPrintDetailManager
    {
        /// <summary>
        /// 打印套菜
        /// </summary>
        /// <returns></returns>
        public List<pos_printdetailParam> GetPrintDetailcsLst(int softid, string sheet_no, string print_id, int sheet_sort)
        {
            DataTable dt = GetPrintDetailcsTable(softid, sheet_no, print_id, sheet_sort);
            List<pos_printdetailParam> param = ToModel(dt);
            return param;
        }

        private DataTable GetPrintDetailcsTable(int softid, string sheet_no, string print_id, int sheet_sort)
        {
            StringBuilder strSql = new StringBuilder();
            // Reads child lines only. Columns the child table lacks are filled with constants (''
            // unit_no, '0' is_itemcs, 0 isprimary, '' sale_memo), and child_name/child_size are
            // renamed to item_name/item_size so ToModel reads them like main lines.
            strSql.Append(" select a.softid,sheet_no,sheet_sort, print_id,cb_no,child_id,cs_qty,'' as unit_no,add_range,'0' as is_itemcs,'' ret_memo,create_date,0 as isprimary,print_date,print_memo,print_num,a.print_flag,a.child_name as item_name,a.child_size as item_size,'' sale_memo ");
            strSql.Append(" from pos_printdetailcs a   ");          
            strSql.Append(" where ");
            strSql.Append(" a.softid=@softid and a.sheet_no=@sheet_no and a.print_id=@print_id and a.sheet_sort=@sheet_sort and a.print_flag='0' ");

            SqlParameter[] parameters = new SqlParameter[]{     
                                            new SqlParameter("@softid", SqlDbType.Int,4), 
                                            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                            new SqlParameter("@print_id", SqlDbType.VarChar,32),
                                            new SqlParameter("@sheet_sort",SqlDbType.Int,4)
                                            };
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            parameters[2].Value = print_id;
            parameters[3].Value = sheet_sort;
            DbHelper helper = new DbHelper(softid);
            return helper.QueryTable(strSql.ToString(), parameters);
        }

        public bool Update(pos_printdetailParam model)
        {
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            // Every parameter is bound even when its clause is not appended, so one array serves
            // each combination of optional clauses.
            SqlParameter[] parameters = new SqlParameter[]{
                                        new SqlParameter("@softid",SqlDbType.Int), 
                                        new SqlParameter("@sheet_no",SqlDbType.VarChar,20),
                                        new SqlParameter("@sheet_sort",SqlDbType.Int),
                                        new SqlParameter("@print_id",SqlDbType.VarChar,32),
                                        new SqlParameter("@cb_no",SqlDbType.VarChar,6),
			                            new SqlParameter("@print_flag",SqlDbType.VarChar,1),
			                            new SqlParameter("@print_date",SqlDbType.DateTime),
                                        new SqlParameter("@print_memo",SqlDbType.VarChar,50),
                                        new SqlParameter("@print_num",SqlDbType.Int)              
                                        };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.print_id;
            parameters[4].Value = model.cb_no;
            parameters[5].Value = model.print_flag;
            // print_date is always set to the local time of the call, whatever the model holds.
            parameters[6].Value = DateTime.Now;
            parameters[7].Value = model.print_memo;
            parameters[8].Value = model.print_num;
            strSql.Append("update pos_printdetail set ");
            strSql.Append("print_flag=@print_flag,print_date=@print_date");
            // print_memo is written only when non-blank and print_num only when non-zero, so an
            // empty memo or a zero count keeps the stored value.
            if (!string.IsNullOrWhiteSpace(model.print_memo))
            {
                strSql.Append(" ,print_memo=@print_memo");
            }
            if (model.print_num!=0)
            {
                strSql.Append(" ,print_num=@print_num");
            }
           
            // softid and sheet_no always filter; print_id, a non-zero sheet_sort and cb_no narrow
            // further. A model with only softid and sheet_no set therefore updates every line of
            // the sheet.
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
            cmdList.Add(new CommandInfo(strSql.ToStringEx(), parameters));
            // Returns true only when ExecuteSqlTran reports a count above zero, so an update that
            // matches no rows gives false.
            return new DbHelper(model.softid).ExecuteSqlTran(cmdList) > 0;

        }

        public List<pos_printdetailParam> GetPrintDetailLst(pos_printdetailParam param)
        {
            DataTable dt = GetPrintDetailTable(param);
            List<pos_printdetailParam> parms = ToModel(dt);
            return parms;
        }

        private DataTable GetPrintDetailTable(pos_printdetailParam param)
        {
          StringBuilder strSql = new StringBuilder();
         // The inner query takes unprinted main lines, tagged isprimary 1, for one sheet line,
         // printer id and stall.
         strSql.Append(" select aa.softid,sheet_no, sheet_sort,print_id,cb_no,aa.item_id,sub_qty,aa.unit_no,real_prc,is_itemcs,ret_memo, isprimary,print_date,print_memo,print_num,aa.print_flag,aa.item_size,aa.item_name,aa.sale_memo,aa.post_time from ( ");
         strSql.Append(" select softid,sheet_no, sheet_sort,print_id,cb_no,item_id,");
         strSql.Append(" sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,1 as isprimary,print_date,print_memo,print_num,print_flag,item_size,item_name,sale_memo,post_time from pos_printdetail ");
         strSql.Append(" where softid=@softid and sheet_no=@sheet_no and print_id=@print_id and sheet_sort=@sheet_sort  and cb_no=@cb_no and print_flag='0' ");        
         strSql.Append(" union");
         // Child rows fill the same column positions: child_sort stands in for sheet_sort,
         // child_id for item_id, cs_qty for sub_qty and add_range for real_prc. The filter still
         // uses the parent's sheet_sort, and UNION drops rows that are exact duplicates.
         strSql.Append(" select softid,sheet_no,child_sort as sheet_sort, print_id,cb_no,child_id,cs_qty,'' as unit_no,add_range,'0' as is_itemcs,'' ret_memo,create_date,0 as isprimary,print_date,print_memo,print_num,print_flag,child_size as item_size,child_name as item_name,'' as sale_memo ,'' as post_time  from pos_printdetailcs ");
         strSql.Append(" where softid=@softid and sheet_no=@sheet_no and print_id=@print_id and sheet_sort=@sheet_sort  and cb_no=@cb_no and print_flag='0' ");    
          // isprimary desc puts the main line (1) ahead of its set-meal children (0), which then
          // follow in child_sort order.
          strSql.Append(" ) aa order by sheet_no,isprimary desc,sheet_sort");

            SqlParameter[] parameters = new SqlParameter[]{     
                                            new SqlParameter("@softid", SqlDbType.Int,4), 
                                            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                            new SqlParameter("@print_id", SqlDbType.VarChar,32),
                                            new SqlParameter("@sheet_sort",SqlDbType.Int,4), 
                                            new SqlParameter("@cb_no",SqlDbType.VarChar,6)
                                            };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.sheet_no;
            parameters[2].Value = param.print_id;
            parameters[3].Value = param.sheet_sort;
            parameters[4].Value = param.cb_no;
            DbHelper helper = new DbHelper(param.softid);
            return helper.QueryTable(strSql.ToString(), parameters);
        }
    }
}
