/*
 * Data access for cash register (收银机) records in sys_jh and for branch authorization in bi_branch,
 * reaching the database by two paths: MySQL through the static DBHelperMySQL, and SqlParameter
 * queries through a DbHelper built per softid. The IsValidJh and IsValidJg checks run two queries:
 * one reads the stored cert_data, and one has the server compute a CHECKSUM over softid,
 * branch_no, the caller's jh_qty and jh_no. They then compare the two, by MD5 for a register or by
 * private-key decryption for a branch. BindJh writes jh_state '1', the state GetJhTerminal filters
 * on, so a register reports a terminal only after binding. GetPageLst pages registers whose state
 * is '2'.
 */
using System;
using System.Data;
using System.Text;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.Food.DAL.Interface.System;

namespace MILELOR.Food.DAL.System
{
    /// <summary>
    /// 数据访问类:收银机
    /// </summary>
    public class DalSysLocalJh : SysLocalJhCommon, IDalSysLocalJh
    {
        /// <summary>
        /// 获取终端号
        /// </summary>
        /// <returns></returns>
        public object GetJhTerminal(int softid, string branchNo, string jhNo)
        {
            // Only rows with jh_state '1' match, so an unbound register yields no terminal.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select jh_terminal");
            strSql.Append(" from sys_jh");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and jh_state='1'");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2)};
            parameters[0].Value = softid;
            parameters[1].Value = branchNo;
            parameters[2].Value = jhNo;

            // The scalar is returned as a plain object, so converting or checking it is left to
            // the caller.
            return DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters);
        }

        //判断收银机授权是否有效
        public bool IsValidJh(sys_jhParam param)
        {
            // The first query fetches the stored certificate; the second, further down, makes the
            // server recompute the expected value for the same row.
            StringBuilder strSql = new StringBuilder();
            // Despite its name, this holds the stored cert_data text, not the jh_state column.
            string jh_state = string.Empty;
            bool bRet = false;
            //获取授权的数据
            strSql.Append("select cert_data from sys_jh");
            strSql.Append(" where softid=@softid");
            strSql.Append(" and branch_no=@branch_no");
            strSql.Append(" and jh_no=@jh_no");

            // These are SqlParameter objects for DbHelper, not MySQL parameters, so this check
            // runs on the connection that DbHelper opens for the given softid.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)
              };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.branch_no;
            parameters[2].Value = param.jh_no;
            //获取正常的数据
            DbHelper dbHelper = new DbHelper(Utils.ToIntEx(param.softid));
            DataTable dt = dbHelper.QueryTable(Utils.ToStringEx(strSql), parameters);
            // When the register row is missing, bRet stays false and the second query is skipped.
            if (dt != null && dt.Rows.Count > 0)
            {
                jh_state = Utils.ToStringEx(dt.Rows[0]["cert_data"]);
                strSql = new StringBuilder();

                // IsNull turns a null CHECKSUM into 0, so the comparison below always has a value
                // to hash.
                strSql.Append("select IsNull( ");
                //终端号取消
                strSql.Append(" CHECKSUM('4',convert(varchar,softid),branch_no,");
                // jh_qty comes from the caller, not the table, so a quantity other than the one
                // used to issue the certificate gives a different checksum and the check fails.
                strSql.Append(" @jh_qty,");
                strSql.Append(" jh_no),0)");
                strSql.Append(" as cert_data from sys_jh ");
                strSql.Append(" where softid=@softid");
                strSql.Append(" and branch_no=@branch_no");
                strSql.Append(" and jh_no=@jh_no");

                SqlParameter[] parameters1 = {
					             new SqlParameter("@softid", SqlDbType.Int),
					            new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                               new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                               new SqlParameter("@jh_qty", SqlDbType.VarChar,2)
                                      };
                parameters1[0].Value = param.softid;
                parameters1[1].Value = param.branch_no;
                parameters1[2].Value = param.jh_no;
                // jh_qty is sent as text to match the VarChar(2) parameter that CHECKSUM receives.
                parameters1[3].Value = Utils.ToStringEx(param.jh_qty);

                DbHelper dbHelpers = new DbHelper(Utils.ToIntEx(param.softid));

                DataTable dts = dbHelpers.QueryTable(Utils.ToStringEx(strSql), parameters1);
                if (dt != null && dt.Rows.Count > 0)
                {
                    string cert_data = Utils.ToStringEx(dts.Rows[0]["cert_data"]);
                    //增加密钥验证
                    cert_data = string.Format("{0}{1}{2}", "MILELOR", cert_data, "8848");
                    string md5_data = DEncrypt.GetMD5(cert_data);
                    // Plain string equality is case-sensitive, so the MD5 text from GetMD5 and the
                    // stored cert_data must use the same letter case.
                    if (!string.IsNullOrWhiteSpace(md5_data) && md5_data == jh_state)
                    {
                        bRet = true;
                    }
                }
            }

            return bRet;
        }
        /// <summary>
        /// Checks only that a row exists matching softid, branch_no, jh_no and jh_terminal in
        /// MySQL; no certificate is compared, and any matching row gives true.
        /// </summary>
        public bool mysqlIsValidJh(sys_jhParam param)
        {
            StringBuilder strSql = new StringBuilder();
            bool bRet = false;
            //获取授权的数据
            strSql.Append("select * from sys_jh");
            strSql.Append(" where softid=@softid");
            strSql.Append(" and branch_no=@branch_no");
            strSql.Append(" and jh_no=@jh_no");

            strSql.Append(" and jh_terminal=@jh_terminal");

            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
                    new MySqlParameter("@jh_address", MySqlDbType.VarChar,100),
					new MySqlParameter("@jh_terminal", MySqlDbType.VarChar,60)
              };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.branch_no;
            parameters[2].Value = param.jh_no;
            parameters[3].Value = param.jh_address;
            parameters[4].Value = param.jh_terminal;
            //获取正常的数据

            DataTable dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                bRet = true;
            }
            return bRet;

        }


        //判断门店授权是否有效
        public bool IsValidJg(sys_jhParam param)
        {
            // Branch-level check: bi_branch.cert_data holds encrypted text, which is decrypted and
            // compared with a value the server derives from every register of the branch.
            StringBuilder strSql = new StringBuilder();
            string jh_state = string.Empty;
            bool bRet = false;
            //获取授权的数据
            strSql.Append("select cert_data from bi_branch");
            strSql.Append(" where softid=@softid");
            strSql.Append(" and branch_no=@branch_no");

            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)
              };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.branch_no;

            //获取正常的数据
            DbHelper dbHelper = new DbHelper(Utils.ToIntEx(param.softid));
            DataTable dt = dbHelper.QueryTable(Utils.ToStringEx(strSql), parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                jh_state = Utils.ToStringEx(dt.Rows[0]["cert_data"]);
                strSql = new StringBuilder();

                // AVG runs over all sys_jh rows of the branch, cast to numeric(24,8); for example,
                // checksums 10 and 20 give 15.00000000, and a branch with no registers gives a
                // null AVG, which IsNull turns into 0.
                strSql.Append("Select IsNull(AVG(CAST(CHECKSUM('4',convert(varchar,softid),branch_no,@jh_qty,jh_no) as numeric(24, 8))),0) as cert_data  ");
                strSql.Append(" From sys_jh ");
                strSql.Append(" where softid=@softid");
                strSql.Append(" and branch_no=@branch_no");


                SqlParameter[] parameters1 = {
					             new SqlParameter("@softid", SqlDbType.Int),
					            new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                               new SqlParameter("@jh_qty", SqlDbType.VarChar,2)
                                      };
                parameters1[0].Value = param.softid;
                parameters1[1].Value = param.branch_no;
                parameters1[2].Value = Utils.ToStringEx(param.jh_qty);


                DbHelper dbHelpers = new DbHelper(Utils.ToIntEx(param.softid));

                DataTable dts = dbHelpers.QueryTable(Utils.ToStringEx(strSql), parameters1);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The decrypted text must equal this numeric value exactly in the string form
                    // that Utils.ToStringEx gives it, including its decimal places.
                    string cert_data = Utils.ToStringEx(dts.Rows[0]["cert_data"]);

                    // DecryptByPrivateKey recovers the plain text stored at issue time.
                    var decStr = new BWRSA().DecryptByPrivateKey(jh_state);

                    if (!string.IsNullOrWhiteSpace(decStr) && decStr == cert_data)
                    {
                        bRet = true;
                    }
                }
            }

            return bRet;
        }



        /// <summary>
        /// Binds a terminal to a register. It returns true when at least one row is updated, and
        /// false when softid, branch_no and jh_no match no register.
        /// </summary>
        public bool BindJh(sys_jhParam model)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("update sys_jh set ");
            strSql.Append("jh_address=@jh_address,");
            strSql.Append("jh_state=@jh_state,");
            strSql.Append("jh_terminal=@jh_terminal");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no ");

            MySqlParameter[] parameter = {
                new MySqlParameter("@jh_address", MySqlDbType.VarChar,100),
                new MySqlParameter("@jh_state", MySqlDbType.VarChar,1),
                        new MySqlParameter("@jh_terminal", MySqlDbType.VarChar,60),
                 new MySqlParameter("@softid", MySqlDbType.Int32,11),
				new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
				new MySqlParameter("@jh_no", MySqlDbType.VarChar,2)
            };
            parameter[0].Value = model.jh_address;
            // The state is always set to '1' whatever the model holds; GetJhTerminal depends on
            // this value.
            parameter[1].Value = "1";
            parameter[2].Value = model.jh_terminal;

            parameter[3].Value = model.softid;
            parameter[4].Value = model.branch_no;
            parameter[5].Value = model.jh_no;

            int iRst = DBHelperMySQL.ExecuteSql(Utils.ToStringEx(strSql), parameter);
            if (iRst > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取收款机编号
        /// </summary>
        /// <returns></returns>
        public object GetJhNo(sys_jhParam model)
        {
            // Reverse lookup from terminal to register number; unlike GetJhTerminal it has no
            // jh_state condition.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select jh_no");
            strSql.Append(" from sys_jh");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_terminal=@jh_terminal");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
				    new MySqlParameter("@jh_terminal", MySqlDbType.VarChar,60)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.jh_terminal;


            return DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters);
        }




        #region  ExtensionMethod

        /// <summary>
        /// Fills a PageQueryParam for SrvCommand.GetPageData and maps the returned table to models.
        /// iPageSize is 0 unless a result comes back, and null is returned when GetPageData returns
        /// null.
        /// </summary>
        public List<sys_jhParam> GetPageLst(sys_jhParam condition, out int iPageSize)
        {
            PageQueryParam param = new PageQueryParam();
            iPageSize = 0;
            try
            {
                param.iPageIndex = condition.iPageIndex;
                param.iPageSize = condition.iPageSize;
                StringBuilder strSql = new StringBuilder();

                param.sFiled = "  softid,branch_no,jh_no,jh_name ";
                param.sTableName = "sys_jh";

                // The filter is built as literal SQL text in sWhere rather than as parameters, so
                // text values get their single quotes doubled below, while softid is formatted as
                // it stands.
                strSql.AppendFormat(" and softid={0}", condition.softid);
                // For example, a branch_no of O'B is written as 'O''B', which keeps the quote
                // inside the string literal.
                strSql.AppendFormat(" and branch_no='{0}'", Utils.ToStringEx(condition.branch_no).Replace("'", "''"));

                strSql.AppendFormat(" and jh_zdflag='{0}'", Utils.ToStringEx(condition.jh_zdflag).Replace("'", "''"));
                // Only registers with state '2' are listed, a different state from the '1' that
                // BindJh writes.
                strSql.Append(" and jh_state='2'");

                // jh_no is both the paging key and the sort column, so the pages follow
                // register-number order.
                param.sOverKey = "jh_no";
                param.sOrderBy = "jh_no";
                param.softid = condition.softid;
                param.sWhere = Utils.ToStringEx(strSql);

                PageQueryResult ret = SrvCommand.GetPageData(param);
                if (ret != null)
                {
                    iPageSize = ret.iPageSize;
                    return ToModels(ret.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                // The exception is logged with this type and then rethrown to the caller.
                Log.WriteLog(this.GetType(), ex);
                throw ex;
            }
        }
        #endregion
    }
}
