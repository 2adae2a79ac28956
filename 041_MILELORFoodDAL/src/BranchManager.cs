/*
 * Reads and writes rows of the bi_branch table, each keyed by softid plus branch_no, through the
 * DBHelperMySQL helpers. Add queues one insert, and for a four-character branch number a second
 * insert for a companion row. It then submits the queued commands together through
 * NewExecuteSqlTran, calling Exists beforehand to decide whether the companion is needed. Update,
 * Delete and Exists each run one parameterised statement, and GetMaxClsNo reads the highest branch
 * number under a parent. Get builds a filtered select and hands the resulting table to ToModel
 * from BranchCommon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL;


namespace MILELOR.Food.DAL
{
 public   class BranchManager : BranchCommon,IBranchManager
    {

        /// <summary>
        /// Inserts a branch and returns the result of NewExecuteSqlTran. Every command in cmdList
        /// goes into that single call, so the branch row and its companion row are submitted
        /// together. model.branch_no must not be null, because its Length is read to decide on the
        /// companion.
        /// </summary>
        public bool Add(MILELOR.Food.Model.bi_branchParam model)
        {
            // Stays empty unless the branch number has exactly four characters.
            string child_branch_no = string.Empty;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_branch(");
            strSql.Append("softid,branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,last_date,last_change,area_no)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_no,@branch_name,@parent_no,@branch_addr,@branch_zip,@branch_tel,@branch_fax,@branch_man,@branch_email,@branch_status,@last_date,@last_change,@area_no)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@branch_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@parent_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@branch_addr", MySqlDbType.VarChar,100),
					new MySqlParameter("@branch_zip", MySqlDbType.VarChar,10),
					new MySqlParameter("@branch_tel", MySqlDbType.VarChar,50),
					new MySqlParameter("@branch_fax", MySqlDbType.VarChar,50),
					new MySqlParameter("@branch_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@branch_email", MySqlDbType.VarChar,50),
					new MySqlParameter("@branch_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@area_no", MySqlDbType.VarChar,20)};

            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.branch_name;
            parameters[3].Value = model.parent_no;
            parameters[4].Value = model.branch_addr;
            parameters[5].Value = model.branch_zip;
            parameters[6].Value = model.branch_tel;
            parameters[7].Value = model.branch_fax;
            parameters[8].Value = model.branch_man;
            parameters[9].Value = model.branch_email;
            parameters[10].Value = model.branch_status;
            // last_date is stamped with the current time and last_change starts at 1. area_no is
            // written as "0" on every insert, so model.area_no is not stored by Add.
            parameters[11].Value = DateTimeEx.GetNowLongDate;
            parameters[12].Value = 1;
            parameters[13].Value = "0";
            // The statement is only queued here; nothing reaches the database until
            // NewExecuteSqlTran is called at the end.
            cmdList.Add(new CommandInfo(parameters, strSql.ToStringEx()));
            // Only a four-character branch number gets a companion row. For example, "0001" yields
            // "000101", which still fits the six-character branch_no parameter.
            if (model.branch_no.Length == 4)
            {
                child_branch_no = model.branch_no + "01";
                // Exists runs as its own query before the transaction is submitted. If a row
                // ending in "01" already exists, it is left as is and only the main insert is
                // queued.
                if (!Exists(model.softid, child_branch_no))
                {
                    // A new builder and a new parameter array are created, so the already queued
                    // first command keeps its own array instead of sharing this one.
                    strSql = new StringBuilder(); 
                    strSql.Append("insert into bi_branch(");
                    strSql.Append("softid,branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,last_date,last_change,area_no)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@branch_no,@branch_name,@parent_no,@branch_addr,@branch_zip,@branch_tel,@branch_fax,@branch_man,@branch_email,@branch_status,@last_date,@last_change,@area_no)");
                    parameters = new MySqlParameter[] {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@branch_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@parent_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@branch_addr", MySqlDbType.VarChar,100),
					new MySqlParameter("@branch_zip", MySqlDbType.VarChar,10),
					new MySqlParameter("@branch_tel", MySqlDbType.VarChar,50),
					new MySqlParameter("@branch_fax", MySqlDbType.VarChar,50),
					new MySqlParameter("@branch_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@branch_email", MySqlDbType.VarChar,50),
					new MySqlParameter("@branch_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@area_no", MySqlDbType.VarChar,20)};
                    parameters[0].Value = model.softid;
                    parameters[1].Value = child_branch_no;
                    // The companion copies the branch's other fields but takes the name with the
                    // suffix "仓库". Its parent_no is the branch's own parent_no, not the new branch
                    // number.
                    parameters[2].Value = model.branch_name + "仓库";
                    parameters[3].Value = model.parent_no;
                    parameters[4].Value = model.branch_addr;
                    parameters[5].Value = model.branch_zip;
                    parameters[6].Value = model.branch_tel;
                    parameters[7].Value = model.branch_fax;
                    parameters[8].Value = model.branch_man;
                    parameters[9].Value = model.branch_email;
                    parameters[10].Value = model.branch_status;
                    parameters[11].Value = DateTimeEx.GetNowLongDate;
                    parameters[12].Value = 1;
                    parameters[13].Value = "0";
                    cmdList.Add(new CommandInfo(parameters, strSql.ToStringEx()));
                }
            }
            
            return DBHelperMySQL.NewExecuteSqlTran(cmdList);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MILELOR.Food.Model.bi_branchParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_branch set ");
            strSql.Append("branch_name=@branch_name,");
            strSql.Append("parent_no=@parent_no,");
            strSql.Append("branch_addr=@branch_addr,");
            strSql.Append("branch_zip=@branch_zip,");
            strSql.Append("branch_tel=@branch_tel,");
            strSql.Append("branch_fax=@branch_fax,");
            strSql.Append("branch_man=@branch_man,");
            strSql.Append("branch_email=@branch_email,");
            strSql.Append("branch_status=@branch_status,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change,");
            strSql.Append("area_no=@area_no");
            strSql.Append(" where softid=@softid and branch_no=@branch_no ");
            // The array order differs from the order in the SQL text, which works because
            // MySqlParameter values bind by parameter name.
            MySqlParameter[] parameters = {
					new MySqlParameter("@branch_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@parent_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@branch_addr", MySqlDbType.VarChar,100),
					new MySqlParameter("@branch_zip", MySqlDbType.VarChar,10),
					new MySqlParameter("@branch_tel", MySqlDbType.VarChar,50),
					new MySqlParameter("@branch_fax", MySqlDbType.VarChar,50),
					new MySqlParameter("@branch_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@branch_email", MySqlDbType.VarChar,50),
					new MySqlParameter("@branch_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@area_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4)};

            parameters[0].Value = model.branch_name;
            parameters[1].Value = model.parent_no;
            parameters[2].Value = model.branch_addr;
            parameters[3].Value = model.branch_zip;
            parameters[4].Value = model.branch_tel;
            parameters[5].Value = model.branch_fax;
            parameters[6].Value = model.branch_man;
            parameters[7].Value = model.branch_email;
            parameters[8].Value = model.branch_status;
            // last_date is reset to the current time on every update.
            parameters[9].Value = DateTimeEx.GetNowLongDate;
            parameters[10].Value = model.area_no;
            parameters[11].Value = model.softid;
            parameters[12].Value = model.branch_no;
            // last_change is written with the change counter looked up for this table.
            parameters[13].Value = DalCommand.GetLastChg(model.softid, "bi_branch");

            int rows = Utils.ToIntEx(DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters));

            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softid, string branch_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_branch");
            strSql.Append(" where softid=@softid and branch_no=@branch_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取最大编码
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="parent_no"></param>
        /// <returns></returns>
        public int GetMaxClsNo(int softId, string parent_no)
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            strSql.Append("select max(branch_no) from bi_branch");
            strSql.Append(" where  softid=@softid ");
            strSql.Append(" and  parent_no=@parent_no ");
            parameters = new MySqlParameter[] {
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@parent_no", MySqlDbType.VarChar,6)};
            parameters[0].Value = softId;
            parameters[1].Value = parent_no;

            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToString(), parameters));
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softId,string branch_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_branch ");
            strSql.Append(" where softid=@softid and branch_no=@branch_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6)			};
            parameters[0].Value = softId;
            parameters[1].Value = branch_no;

            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 查询门店信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<bi_branchParam> Get(bi_branchParam param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select branch_no,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man,branch_email,branch_status,last_date,menu_no,is_cloud from bi_branch ");
            strSql.AppendFormat(" where softid={0}", param.softid);

            // Null, empty or whitespace filters are skipped, so a param carrying only softid lists
            // every branch of that softid.
            if (!string.IsNullOrWhiteSpace(param.branch_no))
            {
                strSql.AppendFormat(" and branch_no ='{0}'", MySqlHelper.EscapeString(param.branch_no));
            }

            if (!string.IsNullOrWhiteSpace(param.branch_name))
            {
                // branch_name acts as a search term matched as a substring against both the number
                // and the name. For example, "01" finds "000101" as well as any name containing
                // "01".
                strSql.AppendFormat(" and (branch_no like'%{0}%' or branch_name like'%{0}%')", MySqlHelper.EscapeString(param.branch_name));
            }

            if (!string.IsNullOrWhiteSpace(param.parent_no))
            {
                strSql.AppendFormat(" and parent_no='{0}'", MySqlHelper.EscapeString(param.parent_no));
            }
            // The selected columns include menu_no and is_cloud, which neither Add nor Update
            // writes; ToModel turns the table into the returned list.
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToStringEx());

            return ToModel(dt);
        }

    }

}
