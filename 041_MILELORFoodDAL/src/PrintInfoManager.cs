/*
 * Manages print schemes stored in bi_printinfo and the bookkeeping rows in bi_printinfo_bak.
 * Delete, AddBak and UpdateBak do not run anything; they return SQL text made with string.Format
 * for the caller to execute. AddBak and UpdateBak query the database right away to get the next
 * change number. Update checks whether the scheme exists through Manager.PrintInfoManager.Exists
 * and then inserts or updates. GetPageLst passes a WHERE fragment to DalCommand.MySqlGetPageData
 * for paging and converts the result with ToModel from PrintInfoCommon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 打印方案
    /// </summary>
    public class PrintInfoManager : PrintInfoCommon,IPrintInfoManager
    {
        #region  BasicMethod

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public string Delete(int? softid, string print_no)
        {
            // print_no goes through Utils.GetSQLValue before it is placed in the text, while
            // softid is written into the statement as given.
            return string.Format("delete from bi_printinfo where softid={0} and print_no = {1};"
                    , softid
                    , Utils.GetSQLValue(print_no));
        }
      

        /// <summary>
        /// 获取BAK表的LastChange
        /// </summary>
        public int GetBakLastChange(int? softid)
        {
            StringBuilder strSql = new StringBuilder();
            // The next change number is the largest last_change in bi_printinfo_bak plus one.
            // Example: a maximum of 7 gives 8, and an empty table gives ifnull(NULL,0)+1 = 1.
            strSql.Append("select ifnull(max(last_change),0)+ 1 as last_change from bi_printinfo_bak");
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToString()));
        }
        /// <summary>
        /// 备份表
        /// </summary>
        public string AddBak(int? softid, string print_no)
        {
            // NOW() is inserted as literal SQL, so last_date is taken when the statement runs.
            // last_change, by contrast, is fetched when the string is built, so two statements
            // built before either one runs carry the same number.
            return  string.Format(@"insert into bi_printinfo_bak(softid,print_no,last_date,last_change)
                                        values({0},{1},{2},{3});",
                                softid,
                                Utils.GetSQLValue(print_no),
                                "NOW()",
                                Utils.GetSQLValue(GetBakLastChange(softid))
                                );
        }
        /// <summary>
        /// 备份表
        /// </summary>
        public string UpdateBak(int? softid, string print_no)
        {
            // The UPDATE only touches rows that match softid and print_no. The change number is
            // read immediately, just as in AddBak.
            return  string.Format(@"update bi_printinfo_bak set last_date = {0} ,last_change = {1}
                                        where softid = {2} and print_no = {3};",
                                "NOW()",
                                Utils.GetSQLValue(GetBakLastChange(softid)),
                                softid,
                                Utils.GetSQLValue(print_no)
                                );
        }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int? softid, string print_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_printinfo");
            strSql.Append(" where softid=@softid ");
            // A blank print_no drops that filter, so Exists then reports whether the store has any
            // scheme at all.
            if (!string.IsNullOrWhiteSpace(print_no))
            {

                strSql.Append("  and print_no=@print_no ");
            }
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@print_no", MySqlDbType.VarChar,3)			};
            parameters[0].Value = softid;
            parameters[1].Value = print_no;

            // DBHelperMySQL.Exists decides the result from the count(1) value this query returns.
            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 备份表是否存在该记录
        /// </summary>
        public bool ExistsBak(int? softid, string print_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_printinfo_bak");
            strSql.Append(" where softid=@softid ");
            // Same rule as Exists: a blank print_no makes this check whether the store has any
            // backup row.
            if (!string.IsNullOrWhiteSpace(print_no))
            {

                strSql.Append("  and print_no=@print_no ");
            }
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@print_no", MySqlDbType.VarChar,3)			};
            parameters[0].Value = softid;
            parameters[1].Value = print_no;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取打印方案
        /// </summary>
        public List<bi_printinfoParam> GetPrintinfo(bi_printinfoParam model)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from bi_printinfo a ");
            strSql.Append("where a.softid=@softid  ");
            // print_style and print_no are optional filters; leaving both blank returns every
            // scheme of the store.
            if (!string.IsNullOrWhiteSpace(model.print_style))
            {
                strSql.Append(" and a.print_style=@print_style ");
            }
            if (!string.IsNullOrWhiteSpace(model.print_no))
            {
                strSql.Append(" and a.print_no=@print_no ");
            }
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@print_style", MySqlDbType.VarChar,2),
					new MySqlParameter("@print_no", MySqlDbType.VarChar,6)			};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.print_style;
            parameters[2].Value = model.print_no;

            // select * hands ToModel all columns, so any column added to bi_printinfo reaches the
            // converter.
            DataTable table = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
            var myModel = ToModel(table);
            if (myModel == null) return null;
            return myModel;
        }
        /// <summary>
        /// 获取最大打印方案编号
        /// </summary>
        public int GetMaxNo(int? softid, string branch_jg)
        {

            StringBuilder strSql = new StringBuilder();
            // Takes MAX over print_no for the store. With no schemes this is NULL, and the result
            // is whatever Utils.ToIntEx returns for that value.
            strSql.Append("select max(print_no) from bi_printinfo");
            strSql.Append(" where softid=@softid ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4)			};
            parameters[0].Value = softid;
             return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToString(),parameters));
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(bi_printinfoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            // Existence is checked through Manager.PrintInfoManager rather than this instance. The
            // check and the write are separate round trips, not one atomic statement.
            if (Manager.PrintInfoManager.Exists(model.softid, model.print_no ))
            {
                strSql.Append("update bi_printinfo set ");
                // The UPDATE path never changes softid or print_no, because they only appear in
                // the WHERE clause.
                strSql.Append(" cookroom_rule=@cookroom_rule, print_name=@print_name,print_text=@print_text,print_type=@print_type");
                strSql.Append(" ,print_len=@print_len,print_status=@print_status");
                strSql.Append(" ,last_date=@last_date,last_change=@last_change,print_style=@print_style,itemgroup=@itemgroup,itemnamenolinefeed=@itemnamenolinefeed,printdetail=@printdetail,printkcordertablet_no=@printkcordertablet_no,printkcorderrealdrname=@printkcorderrealdrname,printbealoneoper=@printbealoneoper,somecolnameqty=@somecolnameqty ");
                strSql.Append(" where softid=@softid and print_no=@print_no");
            }
            else
            {
                strSql.Append("insert into bi_printinfo(softid,print_no,print_name,print_text ");
                strSql.Append(" ,print_status,print_type,print_len,last_date,last_change,print_style,itemgroup,itemnamenolinefeed,printdetail,printkcordertablet_no,printkcorderrealdrname,printbealoneoper,cookroom_rule,somecolnameqty)");
                strSql.Append(" values (@softid,@print_no,@print_name,@print_text");
                strSql.Append(" ,@print_status,@print_type,@print_len,@last_date,@last_change,@print_style,@itemgroup,@itemnamenolinefeed,@printdetail,@printkcordertablet_no,@printkcorderrealdrname,@printbealoneoper,@cookroom_rule,@somecolnameqty)");
            }
            // One parameter list serves both the UPDATE and the INSERT text, so both must use
            // exactly these eighteen names.
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@print_no", MySqlDbType.VarChar,3),
					new MySqlParameter("@print_text", MySqlDbType.VarChar,40000),
                    new MySqlParameter("@print_type", MySqlDbType.VarChar,10),
					new MySqlParameter("@print_len", MySqlDbType.Int32,4),
					new MySqlParameter("@print_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@print_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@print_style", MySqlDbType.VarChar,2),
                                        new MySqlParameter("@itemgroup", MySqlDbType.VarChar,1),
                                        new MySqlParameter("@itemnamenolinefeed", MySqlDbType.VarChar,1),
                                        new MySqlParameter("@printdetail", MySqlDbType.VarChar,1),
                                        new MySqlParameter("@printkcordertablet_no", MySqlDbType.VarChar,1),
                                        new MySqlParameter("@printkcorderrealdrname", MySqlDbType.VarChar,1),
                                        new MySqlParameter("@printbealoneoper", MySqlDbType.VarChar,1),
                                        new MySqlParameter("@cookroom_rule", MySqlDbType.VarChar,2),
                                        new MySqlParameter("@somecolnameqty", MySqlDbType.VarChar,2)
                                        };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.print_no;
            parameters[2].Value = model.print_text;
            parameters[3].Value = model.print_type;
            parameters[4].Value = model.print_len;
            parameters[5].Value = model.print_name;
            parameters[6].Value = model.print_status;
            // last_date is this process's time, and last_change is reset to 1 on both insert and
            // update.
            parameters[7].Value = DateTime.Now;
            parameters[8].Value = 1;
            parameters[9].Value = model.print_style;
            // Boolean model flags are stored as the one-character strings "1" and "0".
            parameters[10].Value = model.ItemGroup ? "1" : "0";
            parameters[11].Value = model.ItemNameNoLineFeed ? "1" : "0";
            parameters[12].Value = model.PrintDetail ? "1" : "0";
            parameters[13].Value = model.KCOrdertablet_no ? "1" : "0";
            parameters[14].Value = model.KCOrderPrintRealDrName ? "1" : "0";
            parameters[15].Value = model.PrintBealoneoper ? "1" : "0";
            // Cookroom_rule is the only option passed through as a string and not converted from a
            // bool.
            parameters[16].Value = model.Cookroom_rule;
            parameters[17].Value = model.SomeColNameQty ? "1" : "0";
            // Returns true when ExecuteSql reports at least one affected row for the chosen
            // statement.
            return DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<MILELOR.Food.Model.PrintModel.bi_printinfoParam> GetPageLst(MILELOR.Food.Model.PrintModel.bi_printinfoParam condition, out PageQueryResult queryResult)
        {
            PageQueryParam myParam = new PageQueryParam();
            StringBuilder strSql = new StringBuilder();

            try
            {
                myParam.iPageIndex = condition.iPageIndex;
                myParam.iPageSize = -1;
                myParam.sFiled = " softid,print_no,print_name,print_text,print_status,print_type,print_len,print_memo,print_style,itemgroup,itemnamenolinefeed,printdetail,printkcordertablet_no,printkcorderrealdrname,printbealoneoper,cookroom_rule,somecolnameqty ";
                myParam.sTableName = " bi_printinfo ";
                // sWhere is a fragment where each condition starts with " and ". softid is
                // formatted directly, while print_no and print_style are escaped with
                // MySqlHelper.EscapeString and wrapped in quotes.
                strSql.AppendFormat(" and softid={0}", condition.softid);
                // Only schemes whose print_status is '01' are listed.
                strSql.Append(" and print_status='01'");
                
                if (!string.IsNullOrWhiteSpace(condition.print_no))
                {
                    strSql.AppendFormat(" and print_no ='{0}' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.print_no));
                }
                if (!string.IsNullOrWhiteSpace(condition.print_style))
                {
                    strSql.AppendFormat(" and print_style ='{0}' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.print_style));
                }
                // Both the OVER key and the ORDER BY use print_no, so pages come back in print_no
                // order.
                myParam.sOverKey = " print_no";
                myParam.sOrderBy = "print_no";
                myParam.sWhere = Utils.ToStringEx(strSql);
                myParam.softid = Utils.ToIntEx(condition.softid);
                queryResult = DalCommand.MySqlGetPageData(myParam, false);
                // A null paging result becomes an empty list here, while GetPrintinfo can return
                // null.
                if (queryResult != null)
                {
                    return ToModel(queryResult.dts);
                }
                else
                    return new List<bi_printinfoParam>();
            }
            catch (Exception ex)
            {

                // Any failure in building the query or paging is rethrown to the caller, so
                // queryResult is never left half-set on a normal return.
                throw ex;
            }
        }
       
        #endregion  BasicMethod
    }
}
