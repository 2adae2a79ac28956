/*
 * Data access for printer settings and their backup records, keyed by account set (softid) and
 * printer number. Lookups, existence checks and the maximum printer number run right away through
 * a DbHelper opened for the account set. Saving a printer goes through the pr_printinfo stored
 * procedure, which is told whether to insert or update by an existence check made first. The
 * backup insert and update and the printer delete only build SQL text, which the caller must run.
 * Paged listing passes a filter string to DalCommand.GetPageData.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ZalmeRia;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class PrintInfoManager : PrintInfoCommon, IPrintInfoManager
    {
        /// <summary>
        /// 是否存在打印机
        /// </summary>
        /// <param name="softid">账套编号</param>
        /// <param name="print_no">打印机编号</param>
        /// <returns></returns>
        public bool Exists(int? softid, string print_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_printinfo_mysql");

            strSql.Append(" where softid=@softid ");
            // When print_no is blank, the check covers every printer in the account set, so any
            // existing printer makes it true. @print_no is still added to the parameter list
            // either way.
            if (!string.IsNullOrWhiteSpace(print_no))
            {
                strSql.Append("  and print_no=@print_no ");
            }

            SqlParameter[] parameters ={
			        new SqlParameter("@softid", SqlDbType.Int,4),
                      new SqlParameter("@print_no", SqlDbType.VarChar,3)			};
            parameters[0].Value = softid;
            parameters[1].Value = print_no;

            DbHelper dbHelper = new DbHelper((int)softid);
            return dbHelper.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在备份打印机
        /// </summary>
        /// <param name="softid">账套号</param>
        /// <param name="print_no">打印机编号</param>
        /// <returns></returns>
        public bool ExistsBak(int? softid, string print_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_printinfo_bak_mysql");

            strSql.Append(" where softid=@softid ");
            // Same pattern as Exists, but against the backup table; a blank print_no asks whether
            // the account set has any backup rows at all.
            if (!string.IsNullOrWhiteSpace(print_no))
            {
                strSql.Append("  and print_no=@print_no ");
            }

            SqlParameter[] parameters ={
			        new SqlParameter("@softid", SqlDbType.Int,4),
                      new SqlParameter("@print_no", SqlDbType.VarChar,3)			};
            parameters[0].Value = softid;
            parameters[1].Value = print_no;

            DbHelper dbHelper = new DbHelper((int)softid);
            return dbHelper.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取打印机信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<bi_printinfoParam> GetPrintinfo(bi_printinfoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            // The alias exposes somenameqtycolumn under the name somecolnameqty, so the row
            // mapping sees the same column name as the SomeColNameQty field used by Update.
            strSql.Append("select *,somenameqtycolumn as somecolnameqty from bi_printinfo_mysql a ");
            strSql.Append("where a.softid=@softid  ");
            if (!String.IsNullOrWhiteSpace(model.print_style))
            {
                strSql.Append(" and a.print_style=@print_style ");
            }
            // This filter uses IsNullOrEmpty, not IsNullOrWhiteSpace, so a branch_jg of only
            // spaces still adds the branch condition.
            if (!String.IsNullOrEmpty(model.branch_jg))
            {
                strSql.Append(" and branch_jg=@branch_jg ");
            }
            if (!String.IsNullOrWhiteSpace(model.print_no))
            {
                strSql.Append(" and a.print_no=@print_no ");
            }
            // All four parameters are always sent, even when their conditions were left out of the
            // SQL above.
            SqlParameter[] parameters ={
                                           new SqlParameter("@softid",SqlDbType.Int,4),
                                                      new SqlParameter("@print_style",SqlDbType.VarChar,2),
                                                      new SqlParameter("@print_no",SqlDbType.VarChar,6),
                                                      new SqlParameter("@branch_jg",SqlDbType.VarChar,6)
            };

            parameters[0].Value = model.softid;
            parameters[1].Value = model.print_style;
            parameters[2].Value = model.print_no;
            parameters[3].Value = model.branch_jg;
            DbHelper helper = new DbHelper((int)model.softid);
            DataTable dt = helper.QueryTable(strSql.ToStringEx(), parameters);
            List<bi_printinfoParam> reslist = ToModel(dt);
            // The caller gets null when the mapping returns null, and otherwise the mapped list,
            // which may be empty.
            if (reslist == null)
            { return null; }
            return reslist;
        }

        /// <summary>
        /// 打印机最大编号
        /// </summary>
        /// <param name="softid">账套号</param>
        /// <param name="branch_jg">分店机构</param>
        /// <returns></returns>
        public int GetMaxNo(int? softid, string branch_jg)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(print_no) from bi_printinfo_mysql");
            // The maximum is taken within one account set and one branch, so each branch has its
            // own numbering. The single value is turned into an int by Utils.ToIntEx.
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg ");

            SqlParameter[] parameters ={
			        new SqlParameter("@softid", SqlDbType.Int,4),
                      new SqlParameter("@branch_jg", SqlDbType.VarChar,6)
			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            DbHelper dbHelper = new DbHelper((int)softid);
            return Utils.ToIntEx(dbHelper.GetSingle(strSql.ToString(), parameters));
        }

        /// <summary>
        /// 更新打印机
        /// </summary>
        /// <param name="model">打印机实体</param>
        /// <returns></returns>
        public bool Update(bi_printinfoParam model)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@print_no", SqlDbType.VarChar,3),
					new SqlParameter("@print_text", SqlDbType.VarChar,2147483647),
					new SqlParameter("@print_type", SqlDbType.VarChar,10),
					new SqlParameter("@print_len", SqlDbType.Int,4),
					new SqlParameter("@print_name", SqlDbType.VarChar,100),
					new SqlParameter("@print_status", SqlDbType.VarChar,2),
                     new SqlParameter("@last_change",SqlDbType.Int,4),
                      new SqlParameter("@print_style",SqlDbType.VarChar,2),
                                            new SqlParameter("@itemgroup",SqlDbType.VarChar,1),
                                            new SqlParameter("@itemnamenolinefeed",SqlDbType.VarChar,1),
                      new SqlParameter("@printdetail",SqlDbType.VarChar,1),
                      new SqlParameter("@oper_type", SqlDbType.Int,4),
                      new SqlParameter("@return_value",SqlDbType.Int,4),
                      new SqlParameter("@printkcordertablet_no",SqlDbType.VarChar,1),
                      new SqlParameter("@printkcorderrealdrname",SqlDbType.VarChar,1),
                      new SqlParameter("@printbealoneoper",SqlDbType.VarChar,1),
                      new SqlParameter("@cookroom_rule",SqlDbType.VarChar,2),
                      new SqlParameter("@branch_jg",SqlDbType.VarChar,6),
                      new SqlParameter("@somecolnameqty",SqlDbType.VarChar,2)
					};
            // Index 7 (@last_change) and index 12 (@oper_type) are left unset here and filled in
            // by the existence check below.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.print_no;
            parameters[2].Value = model.print_text;
            parameters[3].Value = model.print_type;
            parameters[4].Value = model.print_len;
            parameters[5].Value = model.print_name;
            parameters[6].Value = model.print_status;
            parameters[8].Value = model.print_style;
            // Boolean options go to the procedure as "1" or "0" strings, matching the VarChar(1)
            // parameters.
            parameters[9].Value = model.ItemGroup ? "1" : "0";
            parameters[10].Value = model.ItemNameNoLineFeed ? "1" : "0"; ;
            parameters[11].Value = model.PrintDetail ? "1" : "0";
            // @return_value is read back as the procedure's return value. It starts at -1, and the
            // result below is true only when the procedure returns a number above zero.
            parameters[13].Value = -1;
            parameters[13].Direction = ParameterDirection.ReturnValue;
            parameters[14].Value = model.KCOrdertablet_no ? "1" : "0";
            parameters[15].Value = model.KCOrderPrintRealDrName ? "1" : "0";
            parameters[16].Value = model.PrintBealoneoper ? "1" : "0";
            parameters[17].Value = model.Cookroom_rule;
            parameters[18].Value = model.branch_jg;
            parameters[19].Value = model.SomeColNameQty ? "1" : "0";
            // Insert or update is chosen by whether the printer already exists. An existing
            // printer gets its last_change from SrvCommand.GetLastChg, and a new one starts at 1.
            // Because Exists ignores a blank print_no, a model with an empty print_no in an
            // account set that already has printers takes the update path.
            if (Manager.PrintInfoManager.Exists(model.softid, model.print_no))
            {
                parameters[7].Value = SrvCommand.GetLastChg((int) model.softid, "bi_printinfo_mysql");
                parameters[12].Value = (int)MILELOR.Food.Model.SystemEnum.EnumOperateType.OperUpdate;
            }
            else
            {
                parameters[7].Value = 1;
                parameters[12].Value = (int)MILELOR.Food.Model.SystemEnum.EnumOperateType.OperInsert;
            }
            DbHelper helper = new DbHelper((int)model.softid);
            helper.RunProcedure("pr_printinfo", parameters);
            return (Utils.ToIntEx(parameters[13].Value) > 0);
        }

         /// <summary>
        /// 打印机备份最后变更标识
        /// </summary>
        /// <param name="softid">账套号</param>
        /// <returns>最后变更标识</returns>
        public  int GetBakLastChange(int? softid)
        {
            StringBuilder strSql = new StringBuilder();
            // The next change number is the highest backup last_change in the account set plus
            // one. With no rows, isnull gives 0, so the result is 1. With a maximum of 7, it is 8.
            strSql.Append(string.Format("select isnull(max(last_change),0)+ 1 as last_change from bi_printinfo_bak_mysql where softid={0}", softid));

            DbHelper dbHelper = new DbHelper((int)softid);
            return Utils.ToIntEx(dbHelper.GetSingle(strSql.ToString()));
        }

        /// <summary>
        /// 新增打印机备份
        /// </summary>
        /// <param name="softid">账套号</param>
        /// <param name="print_no">打印机编号</param>
        /// <returns></returns>
        public string AddBak(int? softid, string print_no)
        {
            // The insert text is only returned, not run. softid.Value throws when softid is null.
            // getdate() is placed as raw SQL text so the database fills in the date. The backup
            // change number comes from a query made while the string is built, not when it runs.
            return string.Format(@"insert into bi_printinfo_bak_mysql(softid,print_no,last_date,last_change)
                                        values({0},{1},{2},{3});",
                                      softid.Value,
                                      Utils.GetSQLValue(print_no),
                                      "getdate()",
                                      MILELOR.Utility.Utils.GetSQLValue(GetBakLastChange(softid)));
        }

        /// <summary>
        /// 更新打印机备份
        /// </summary>
        /// <param name="softid">账套号</param>
        /// <param name="print_no">打印机编号</param>
        /// <returns></returns>
        public  string UpdateBak(int? softid, string print_no)
        {
            // Builds the matching update text. It bumps last_date and last_change for one
            // printer's backup row, with last_change read from the database at build time.
            return string.Format(@"update bi_printinfo_bak_mysql set last_date = {0} ,last_change = {1}
                                        where softid = {2} and print_no = {3};", "getdate()", 
                                      MILELOR.Utility.Utils.GetSQLValue(GetBakLastChange(softid)), 
                                      softid,
                                      Utils.GetSQLValue(print_no));
        }

        #region 基类方法

        /// <summary>
        /// 删除打印机
        /// </summary>
        /// <param name="softid">账套号</param>
        /// <param name="print_no">打印机编号</param>
        /// <returns></returns>
        public string Delete(int? softid, string print_no)
        {
            // Returns the delete statement without running it. print_no goes through
            // Utils.GetSQLValue, and softid is written straight into the text.
            return string.Format("delete from bi_printinfo_mysql where softid={0} and print_no = {1};", softid,
                                       Utils.GetSQLValue(print_no));
        }

        /// <summary>
        /// 分页查询打印机
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="queryResult">分页查询结果</param>
        /// <returns></returns>
        public List<bi_printinfoParam> GetPageLst(bi_printinfoParam condition, out PageQueryResult queryResult)
        {
            PageQueryParam pageParam = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            try
            {
                pageParam.iPageIndex = condition.iPageIndex;
                // A page size of -1 is passed to GetPageData together with the caller's page
                // index.
                pageParam.iPageSize = -1;
                pageParam.sFiled = " softid,print_no,print_name,print_text,print_status,print_type,print_len,print_memo,print_style,itemgroup,itemnamenolinefeed,printdetail,printkcordertablet_no,printkcorderrealdrname,printbealoneoper,cookroom_rule,somenameqtycolumn as somecolnameqty ";
                pageParam.sTableName = " bi_printinfo_mysql ";

                /* 过滤条件 */
                strWhere.AppendFormat(" and softid={0} and branch_jg='{1}'", condition.softid, EscapeSqlValue(condition.branch_jg));
                // Only printers with status '01' are listed.
                strWhere.Append(" and print_status='01'");
                if (!string.IsNullOrWhiteSpace(condition.print_no))
                {
                    strWhere.AppendFormat(" and print_no ='{0}' ", EscapeSqlValue(condition.print_no));
                }
                if (!string.IsNullOrWhiteSpace(condition.print_style))
                {
                    strWhere.AppendFormat(" and print_style ='{0}' ", EscapeSqlValue(condition.print_style));
                }
                // Rows are keyed and ordered by print_no.
                pageParam.sOverKey = " print_no";
                pageParam.sOrderBy = "print_no";
                pageParam.sWhere = strWhere.ToStringEx();
                pageParam.softid = condition.softid.ToIntEx();
                queryResult = MILELOR.Food.DAL.DalCommand.GetPageData(pageParam, false);
                // A null result from GetPageData gives an empty list here, while GetPrintinfo can
                // return null.
                if (queryResult != null)
                {
                    return ToModel(queryResult.dts);
                }
                else
                {
                    return new List<bi_printinfoParam>();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string value)
        {
            // Each single quote is doubled so the value can sit inside a quoted SQL literal:
            // O'Neil becomes O''Neil. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
