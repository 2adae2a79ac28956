/*
 * Reads and writes supplier rows in the MySQL table bi_sup, where a supplier is identified by the
 * pair softid and sup_no. Each method builds its SQL in a StringBuilder, fills a MySqlParameter
 * array by index and passes both to DBHelperMySQL. Reads turn the resulting DataTable into
 * bi_supParam objects through ToModel, which this class inherits. Add and Update both stamp the
 * current time and a value from DalCommand.GetLastChg for "bi_sup". The paged listing instead
 * builds a where fragment as text and hands it to DalCommand.MySqlGetPageData.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;


namespace MILELOR.Food.DAL
{
    public class DalSup : SupCommon, IDalSup
    {
        #region 方法实现===================================================================

        /// <summary>
        /// Checks whether a supplier with this number exists under the given softid by running a
        /// count(1) query on the composite key; DBHelperMySQL.Exists decides the boolean from that
        /// count.
        /// </summary>
        public bool Exists(int softid, string sup_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_sup");
            strSql.Append(" where softid=@softid and sup_no=@sup_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sup_no", MySqlDbType.VarChar,15)			};
            parameters[0].Value = softid;
            parameters[1].Value = sup_no;
            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts one supplier row built from the model and returns true when at least one row was
        /// affected. The caller supplies softid and sup_no, so a duplicate key is not checked here;
        /// Exists can be called first.
        /// </summary>
        public bool Add(bi_supParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_sup(");
            strSql.Append("softid,sup_no,sup_name,sup_py,sup_licence,sup_man,sale_man,sup_tel,sup_mobil,sup_fax,sup_email,bank_acctno,bank_no,sup_addr,sup_status,settle_flag,sup_memo,last_date,last_change,init_amt,sup_pass,login_status)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sup_no,@sup_name,@sup_py,@sup_licence,@sup_man,@sale_man,@sup_tel,@sup_mobil,@sup_fax,@sup_email,@bank_acctno,@bank_no,@sup_addr,@sup_status,@settle_flag,@sup_memo,@last_date,@last_change,@init_amt,@sup_pass,@login_status)");
            // The value assignments below set each parameter by array position. A new column needs
            // its parameter added here and its value set at the matching index, or values land on
            // the wrong names.
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sup_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@sup_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@sup_py", MySqlDbType.VarChar,50),
					new MySqlParameter("@sup_licence", MySqlDbType.VarChar,50),
					new MySqlParameter("@sup_man", MySqlDbType.VarChar,20),
					new MySqlParameter("@sale_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@sup_tel", MySqlDbType.VarChar,60),
					new MySqlParameter("@sup_mobil", MySqlDbType.VarChar,60),
					new MySqlParameter("@sup_fax", MySqlDbType.VarChar,60),
					new MySqlParameter("@sup_email", MySqlDbType.VarChar,100),
					new MySqlParameter("@bank_acctno", MySqlDbType.VarChar,100),
					new MySqlParameter("@bank_no", MySqlDbType.VarChar,100),
					new MySqlParameter("@sup_addr", MySqlDbType.VarChar,100),
					new MySqlParameter("@sup_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@settle_flag", MySqlDbType.VarChar,2),
					new MySqlParameter("@sup_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@init_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@sup_pass", MySqlDbType.VarChar,32),
					new MySqlParameter("@login_status", MySqlDbType.VarChar,2)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sup_no;
            parameters[2].Value = model.sup_name;
            parameters[3].Value = model.sup_py;
            parameters[4].Value = model.sup_licence;
            parameters[5].Value = model.sup_man;
            parameters[6].Value = model.sale_man;
            parameters[7].Value = model.sup_tel;
            parameters[8].Value = model.sup_mobil;
            parameters[9].Value = model.sup_fax;
            parameters[10].Value = model.sup_email;
            parameters[11].Value = model.bank_acctno;
            parameters[12].Value = model.bank_no;
            parameters[13].Value = model.sup_addr;
            parameters[14].Value = model.sup_status;
            parameters[15].Value = model.settle_flag;
            parameters[16].Value = model.sup_memo;
            // last_date and last_change are never taken from the model: the time comes from
            // DateTimeEx.GetNowLongDate and the change value from DalCommand.GetLastChg for this
            // softid and table.
            parameters[17].Value = DateTimeEx.GetNowLongDate;
            parameters[18].Value = DalCommand.GetLastChg(model.softid, "bi_sup");
            parameters[19].Value = model.init_amt;
            parameters[20].Value = "";//初始化登陆密码为空
            parameters[21].Value = "0"; //初始化登陆禁用状态，0不禁用 1禁用

            // Any affected row count above zero counts as success; zero gives false rather than an
            // exception.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites the editable columns of the supplier matched by softid and sup_no and returns
        /// false when no row matched. The key columns themselves are never changed.
        /// </summary>
        public bool Update(bi_supParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_sup set ");
            strSql.Append("sup_name=@sup_name,");
            strSql.Append("sup_py=@sup_py,");
            strSql.Append("sup_licence=@sup_licence,");
            strSql.Append("sup_man=@sup_man,");
            strSql.Append("sale_man=@sale_man,");
            strSql.Append("sup_tel=@sup_tel,");
            strSql.Append("sup_mobil=@sup_mobil,");
            strSql.Append("sup_fax=@sup_fax,");
            strSql.Append("sup_email=@sup_email,");
            strSql.Append("bank_acctno=@bank_acctno,");
            strSql.Append("bank_no=@bank_no,");
            strSql.Append("sup_addr=@sup_addr,");
            strSql.Append("sup_status=@sup_status,");
            strSql.Append("settle_flag=@settle_flag,");
            strSql.Append("sup_memo=@sup_memo,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change,");
            strSql.Append("init_amt=@init_amt,");
            // These two assignments set sup_pass and login_status to their own current values, so
            // an update keeps the stored password and login status as they were.
            strSql.Append("sup_pass=sup_pass,");
            strSql.Append("login_status=login_status");
            strSql.Append(" where softid=@softid and sup_no=@sup_no ");
            // The key parameters come last here, so the key values sit at indexes 20 and 21 rather
            // than 0 and 1 as in Add.
            MySqlParameter[] parameters = {
					new MySqlParameter("@sup_name", MySqlDbType.VarChar,100),
					new MySqlParameter("@sup_py", MySqlDbType.VarChar,50),
					new MySqlParameter("@sup_licence", MySqlDbType.VarChar,50),
					new MySqlParameter("@sup_man", MySqlDbType.VarChar,20),
					new MySqlParameter("@sale_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@sup_tel", MySqlDbType.VarChar,60),
					new MySqlParameter("@sup_mobil", MySqlDbType.VarChar,60),
					new MySqlParameter("@sup_fax", MySqlDbType.VarChar,60),
					new MySqlParameter("@sup_email", MySqlDbType.VarChar,100),
					new MySqlParameter("@bank_acctno", MySqlDbType.VarChar,100),
					new MySqlParameter("@bank_no", MySqlDbType.VarChar,100),
					new MySqlParameter("@sup_addr", MySqlDbType.VarChar,100),
					new MySqlParameter("@sup_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@settle_flag", MySqlDbType.VarChar,2),
					new MySqlParameter("@sup_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@init_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@sup_pass", MySqlDbType.VarChar,32),
					new MySqlParameter("@login_status", MySqlDbType.VarChar,2),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sup_no", MySqlDbType.VarChar,15)};
            parameters[0].Value = model.sup_name;
            parameters[1].Value = model.sup_py;
            parameters[2].Value = model.sup_licence;
            parameters[3].Value = model.sup_man;
            parameters[4].Value = model.sale_man;
            parameters[5].Value = model.sup_tel;
            parameters[6].Value = model.sup_mobil;
            parameters[7].Value = model.sup_fax;
            parameters[8].Value = model.sup_email;
            parameters[9].Value = model.bank_acctno;
            parameters[10].Value = model.bank_no;
            parameters[11].Value = model.sup_addr;
            parameters[12].Value = model.sup_status;
            parameters[13].Value = model.settle_flag;
            parameters[14].Value = model.sup_memo;
            parameters[15].Value = DateTimeEx.GetNowLongDate;
            // Each update calls GetLastChg again, so last_change is refreshed on every edit, the
            // same as on insert.
            parameters[16].Value = DalCommand.GetLastChg(model.softid, "bi_sup");
            parameters[17].Value = model.init_amt;
            parameters[18].Value = "";//初始化登陆密码为空
            parameters[19].Value = "0"; //初始化登陆禁用状态，0不禁用 1禁用
            parameters[20].Value = model.softid;
            parameters[21].Value = model.sup_no;

            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Removes the supplier row matched by softid and sup_no. It returns true only when a row
        /// was deleted, so deleting an unknown number gives false.
        /// </summary>
        public bool Delete(int softid, string sup_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_sup ");
            strSql.Append(" where softid=@softid and sup_no=@sup_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sup_no", MySqlDbType.VarChar,15)			};
            parameters[0].Value = softid;
            parameters[1].Value = sup_no;

            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads one supplier as a list holding at most one element, because of LIMIT 1; an unknown
        /// key gives whatever ToModel builds from an empty table. The select leaves out softid,
        /// last_change, sup_pass and login_status.
        /// </summary>
        public List<bi_supParam> GetSupInfo(int softid, string sup_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  sup_no,sup_name,sup_py,sup_licence,sup_man,sale_man,sup_tel,sup_mobil,sup_fax,sup_email,bank_acctno,bank_no,sup_addr,sup_status,settle_flag,sup_memo,last_date,init_amt from bi_sup ");
            strSql.Append(" where softid=@softid and sup_no=@sup_no LIMIT 1 ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sup_no", MySqlDbType.VarChar,15)			};
            parameters[0].Value = softid;
            parameters[1].Value = sup_no;

            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
            return ToModel(dt);
        }

        /// <summary>
        /// Returns one page of suppliers for criteria.softid, filtered by the optional name and
        /// number fields of criteria. The out value is set from pageresult.iPageSize, or stays 0
        /// when the paging call returns null.
        /// </summary>
        public List<bi_supParam> GetPageLst(bi_supParam criteria, out int iPageSize)
        {
            PageQueryParam pagecriteria = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            iPageSize = 0;
            pagecriteria.iPageIndex = criteria.iPageIndex;
            pagecriteria.iPageSize = criteria.iPageSize;
            pagecriteria.sFiled = " * ";
            pagecriteria.sTableName = "bi_sup";
            // softid is an int, so it is formatted straight into the SQL text. The text filters
            // below are escaped with MySqlHelper.EscapeString because they are also formatted into
            // the text rather than bound as parameters.
            sbWhere.AppendFormat(" and softid={0}", criteria.softid);

            // The name field searches both columns anywhere in the text. For example, "01" matches
            // sup_no "1001" and a name "Farm 01", while the number filter below only matches
            // numbers that start with the value.
            if (!String.IsNullOrWhiteSpace(criteria.sup_name))
                sbWhere.AppendFormat(" and (sup_name like'%{0}%' or sup_no like'%{0}%') ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(criteria.sup_name));
            // This is a prefix match, so "01" finds "0105" but not "1001". Each clause starts with
            // " and ", so either filter, both or neither can be appended.
            if (!String.IsNullOrWhiteSpace(criteria.sup_no))
                sbWhere.AppendFormat(" and sup_no like '{0}%' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(criteria.sup_no));
            // sOverKey and sOrderBy both use sup_no, so pages are ordered by supplier number.
            pagecriteria.sOverKey = "sup_no";
            pagecriteria.sOrderBy = "sup_no";
            pagecriteria.softid = criteria.softid;
            pagecriteria.sWhere = sbWhere.ToStringEx();
            try
            {
                PageQueryResult pageresult = DalCommand.MySqlGetPageData(pagecriteria, false);
                if (pageresult != null)
                {
                    iPageSize = pageresult.iPageSize;
                    return ToModel(pageresult.dts);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // The log entry records the exception together with the where fragment that was
                // built, before the exception is thrown again to the caller.
                Log.WriteLog(typeof(DalSup), ex + ";sql=" + sbWhere.ToStringEx());
                throw ex;
            }

        }
        #endregion 方法实现===================================================================
    }
}
