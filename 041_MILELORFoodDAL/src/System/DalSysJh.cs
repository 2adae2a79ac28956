/*
 * Reads and writes sys_jh rows, each picked by softid, branch_no and jh_no, and checks the
 * registration data stored on sys_jh and bi_branch. Every method builds its SQL in a StringBuilder
 * and runs it on a new DbHelper made from the softid, so the id both filters rows and selects the
 * helper. Most statements bind SqlParameters; GetList and UpdateBindJh put values into the SQL
 * text instead. Binding runs through BindJh or UpdateBindJh, which set jh_state to "1", and
 * GetJhTerminal only returns a terminal for such rows. IsValidJh and IsValidJg compute a CHECKSUM
 * on the server and compare it with stored cert_data, after MD5 in one case and after private-key
 * decryption in the other.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.System
{
    /// <summary>
    /// 数据访问类:sys_jh
    /// </summary>
    public class DalSysJh : SysJhCommon,ISysJh
    {
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softid,string branch_no, string jh_no)
        {
            // Counts rows matching the full three-column key and returns whatever DbHelper.Exists
            // reports for that count.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from sys_jh");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no ");
            // Sizes cap what is sent: ADO.NET cuts longer input strings down to the declared size,
            // so a branch_no over 6 characters or a jh_no over 2 is shortened before it is
            // compared.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            parameters[2].Value = jh_no;

            return new DbHelper(softid).Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(sys_jhParam model)
        {
            // Inserts all seven columns. jh_state is taken from the model as given, unlike Update
            // and the bind methods, which always write "1".
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into sys_jh(");
            strSql.Append("softid,branch_no,jh_no,jh_name,jh_address,jh_terminal,jh_state)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_no,@jh_no,@jh_name,@jh_address,@jh_terminal,@jh_state)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@jh_name", SqlDbType.VarChar,60),
					new SqlParameter("@jh_address", SqlDbType.VarChar,30),
					new SqlParameter("@jh_terminal", SqlDbType.VarChar,60),
					new SqlParameter("@jh_state", SqlDbType.Char,10)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.jh_no;
            parameters[3].Value = model.jh_name;
            parameters[4].Value = model.jh_address;
            parameters[5].Value = model.jh_terminal;
            parameters[6].Value = model.jh_state;

            // The bool comes straight from ExecuteSql; nothing here checks Exists first, so a
            // duplicate key is left to the database and DbHelper.
            return new DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(sys_jhParam model)
        {
            // Only address, terminal and state are changed; jh_name and the key columns are not in
            // the SET list, so a row's name cannot change through this method.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update sys_jh set ");
            strSql.Append("jh_address=@jh_address,");
            strSql.Append("jh_terminal=@jh_terminal,");
            strSql.Append("jh_state=@jh_state");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@jh_address", SqlDbType.VarChar,30),
					new SqlParameter("@jh_terminal", SqlDbType.VarChar,60),
					new SqlParameter("@jh_state", SqlDbType.Char,10),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)};
            parameters[0].Value = model.jh_address;
            parameters[1].Value = model.jh_terminal;
            // State is forced to "1" whatever model.jh_state holds, so an update also marks the
            // terminal as bound.
            parameters[2].Value = "1";
            parameters[3].Value = model.softid;
            parameters[4].Value = model.branch_no;
            parameters[5].Value = model.jh_no;

            return new DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid,string branch_no,string jh_no)
        {
            // Deletes by the full key, so at most the one matching row goes; no match still runs
            // without error, and the result is whatever ExecuteSql returns.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from sys_jh ");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            parameters[2].Value = jh_no;

            return new DbHelper(softid).ExecuteSql(strSql.ToString(), parameters); 
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public sys_jh GetModel(int softid,string branch_no,string jh_no)
        {
            // Only softid, branch_no, jh_no and jh_name are selected, so the entity built by
            // ToModel gets no address, terminal or state from this query.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select  top 1 softid,branch_no,jh_no,jh_name from sys_jh ");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            parameters[2].Value = jh_no;

            DataTable ds = new DbHelper(softid).QueryTable(strSql.ToString(), parameters);
            if(ds.Rows.Count>0)
            {
                return ToModel(ds.Rows[0]);
            }
            else
            {
                // No matching row gives null, so callers must check for it before use.
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetList(string strWhere,int softid)
        {
            // Returns the same four columns as GetModel for any number of rows.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select softid,branch_no,jh_no,jh_name ");
            strSql.Append(" FROM sys_jh ");
            // strWhere is appended as raw SQL after " where ". An empty or blank string returns
            // every row in sys_jh. A null strWhere throws, because Trim is called on it.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            return new DbHelper(softid).QueryTable(strSql.ToString());
        }
        #endregion
        #region ExtensionMethod
        /// <summary>
        /// 收银机绑定机号
        /// </summary>
        public bool BindJh(sys_jhParam model)
        {
            // Marks a terminal as bound by setting address and state "1"; jh_terminal and
            // last_change stay as they were, unlike UpdateBindJh.
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            strSql.Append("update sys_jh set ");
            strSql.Append("jh_address=@jh_address,");
            strSql.Append("jh_state=@jh_state");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@jh_address", SqlDbType.VarChar,30),					
					new SqlParameter("@jh_state", SqlDbType.VarChar,1),
					new SqlParameter("@softid", SqlDbType.Int,11),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2) 
                    };
            parameters[0].Value = model.jh_address;
            parameters[1].Value = "1";
            parameters[2].Value = model.softid;
            parameters[3].Value = model.branch_no;
            parameters[4].Value = model.jh_no;
            // softid goes through Utils.ToIntEx before it reaches DbHelper. The if/else only
            // passes ExecuteSql's result through.
            if (new DbHelper(Utils.ToIntEx(model.softid)).ExecuteSql(strSql.ToString(), parameters))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        
        /// <summary>
        /// 取机号状态
        /// </summary>
        public string GetJhState(sys_jhParam param)
        {
            // Reads state and terminal into a temporary sys_jhParam, but only jh_state is
            // returned.
            StringBuilder Sql = new StringBuilder();
            sys_jhParam ret = new sys_jhParam();
            Sql.Append("select jh_state,jh_terminal from sys_jh");
            Sql.Append(" where softid=@softid");
            Sql.Append(" and branch_no=@branch_no");
            Sql.Append(" and jh_no=@jh_no");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@jh_no",SqlDbType.VarChar,2)};
            parameters[0].Value = param.softid;
            parameters[1].Value = param.branch_no;
            parameters[2].Value = param.jh_no;
            DataTable dt = new DbHelper(Utils.ToIntEx(param.softid)).QueryTable(Utils.ToStringEx(Sql), parameters);
            // With no row, the result is whatever jh_state a new sys_jhParam starts with, so an
            // unknown terminal cannot be told apart from one with that default state.
            if (dt != null && dt.Rows.Count > 0)
            {
                ret.jh_state = Utils.ToStringEx(dt.Rows[0]["jh_state"]);
                ret.jh_terminal = Utils.ToStringEx(dt.Rows[0]["jh_terminal"]);
            }
            return ret.jh_state;
        }
        /// <summary>
        /// 取机号绑定的机号
        /// </summary>
        public object GetJhTerminal(int softid,string branchNo,string jhNo)
        {
            // The jh_state='1' filter means only bound terminals give a value. For a missing or
            // unbound row the caller gets whatever GetSingle returns when there is no result.
            StringBuilder Sql = new StringBuilder();
            sys_jh ret = new sys_jh();
            Sql.Append("select jh_terminal");
            Sql.Append(" from sys_jh");
            Sql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no  and jh_state='1'");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@jh_no",SqlDbType.VarChar,2)};
            parameters[0].Value = softid;
            parameters[1].Value = branchNo;
            parameters[2].Value = jhNo;
            return new DbHelper(softid).GetSingle(Sql.ToString(), parameters);
        }
        /// <summary>
        /// 修改收银机绑定机号
        /// </summary>
        public bool UpdateBindJh(sys_jhParam model)
        {
            // The next change number is the stored max_flow for table 'sys_jh' plus one. A missing
            // value counts as 0 through isnull in SQL and the default 0 in Utils.ToInt, so a first
            // change gets 1, and max_flow 41 gives last_change 42.
            int? intChg = Utils.ToInt(new DbHelper(Utils.ToIntEx(model.softid)).GetSingle(string.Format("select isnull(max_flow,0) as max_flow from sys_lastchg where softid={0} and table_id = '{1}' ", Utils.ToIntEx(model.softid), "sys_jh")), 0);
            intChg = intChg + 1;
            Log.WriteDebug(typeof(DalSysJh), "修改绑定机号,第1步last_change:" + intChg);
            StringBuilder strSql = new StringBuilder();
            List<string> strSqllist = new List<string>();
            strSql.Append("update sys_jh set ");
            // Values are placed in the text after SqlEscape doubles each quote, so O'Neil becomes
            // 'O''Neil'. A null address or terminal is formatted as '' and stored as an empty
            // string, not NULL.
            strSql.AppendFormat("jh_address='{0}',", SqlEscape(model.jh_address));
            strSql.AppendFormat("jh_state='{0}',", "1");
            strSql.AppendFormat("jh_terminal='{0}',", SqlEscape(model.jh_terminal));
            strSql.AppendFormat("last_change='{0}'", intChg);
            // softid is written as a bare number, while branch_no and jh_no are escaped and quoted
            // like the other strings.
            strSql.AppendFormat(" where softid={0} and branch_no='{1}' and jh_no='{2}' ", model.softid, SqlEscape(model.branch_no), SqlEscape(model.jh_no));
            Log.WriteDebug(typeof(DalSysJh), "修改绑定机号,第2步:" + Utils.ToStringEx(strSql));
            strSqllist.Add(Utils.ToStringEx(strSql));
            // The update and the pr_update_lastchg call go into one list for ExecuteSqlTran, so
            // they run as one transaction, the update first.
            strSqllist.Add(string.Format("exec pr_update_lastchg {0},'{1}'", model.softid, "sys_jh"));
            int ret = new DbHelper(Utils.ToIntEx(model.softid)).ExecuteSqlTran(strSqllist);
            Log.WriteDebug(typeof(DalSysJh), "修改绑定机号,第3步ret:" + ret);
            // Success is any ret above zero; zero or less returns false, and the debug log keeps
            // the value.
            if (ret > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Null passes through unchanged; any other string has each single quote doubled so it
            // can sit inside a quoted SQL literal.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 机号注册验证
        /// </summary>
        public bool IsValidJh(sys_jhParam param)
        {
            // Step one loads the cert_data stored for this terminal. If the row is missing,
            // blValid stays false and the method returns false.
            StringBuilder sbMain = new StringBuilder();
            string szJhDataTemp = string.Empty;
            bool blValid = false;
            sbMain.Append("select cert_data from sys_jh");
            sbMain.Append(" where softid=@softid");
            sbMain.Append(" and branch_no=@branch_no");
            sbMain.Append(" and jh_no=@jh_no");

            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@jh_no",SqlDbType.VarChar,2)};
            parameters[0].Value = param.softid;
            parameters[1].Value = param.branch_no;
            parameters[2].Value = param.jh_no;

            DataTable dtJh = new DbHelper(Utils.ToIntEx(param.softid)).QueryTable(Utils.ToStringEx(sbMain), parameters);
            if (dtJh != null && dtJh.Rows.Count > 0)
            {
                szJhDataTemp = Utils.ToStringEx(dtJh.Rows[0]["cert_data"]);
                sbMain = new StringBuilder();
                // Step two has the server compute CHECKSUM over @id, softid as text, branch_no,
                // @jh_qty and jh_no for the same row. IsNull turns a NULL checksum into 0.
                sbMain.Append("select IsNull( ");
                sbMain.Append(" CHECKSUM(@id,convert(varchar,softid),branch_no,");
                
                sbMain.Append(" @jh_qty,");
                sbMain.Append(" jh_no),0)");
                sbMain.Append(" as cert_data from sys_jh ");
                sbMain.Append(" where softid=@softid");
                sbMain.Append(" and branch_no=@branch_no");
                sbMain.Append(" and jh_no=@jh_no");

                SqlParameter[] parameter = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					new SqlParameter("@jh_no",SqlDbType.VarChar,2),
                    new SqlParameter("@jh_qty",SqlDbType.VarChar,2),
                    new SqlParameter("@id",SqlDbType.VarChar,3)};
                parameter[0].Value = param.softid;
                parameter[1].Value = param.branch_no;
                parameter[2].Value = param.jh_no;
                parameter[3].Value = Utils.ToStringEx(param.jh_qty);
                // @id is chItemId only when it equals "14"; any other value, null included, binds
                // the char '4'.
                if (param.chItemId == "14")
                {
                    parameter[4].Value = Utils.ToStringEx(param.chItemId);
                }
                else
                {
                    parameter[4].Value = '4';
                }
                DataTable dt = new DbHelper(Utils.ToIntEx(param.softid)).QueryTable(Utils.ToStringEx(sbMain), parameter);
                if (dtJh != null && dtJh.Rows.Count > 0)
                {
                    string szJhDataSql = Utils.ToStringEx(dt.Rows[0]["cert_data"]);
                    // The checksum text is wrapped in a fixed prefix and suffix before hashing,
                    // e.g. checksum -123 becomes the prefix, then "-123", then "8848".
                    szJhDataSql = string.Format("{0}{1}{2}", "MILELOR", szJhDataSql, "8848");
                    string szJhDataSqlMd5 = DEncrypt.GetMD5(szJhDataSql);
                    // An empty or blank digest never validates. Otherwise the digest must equal
                    // the stored cert_data exactly, with case and length included.
                    if (!string.IsNullOrWhiteSpace(szJhDataSqlMd5))
                    {
                        if (szJhDataSqlMd5 == szJhDataTemp)
                            blValid = true;
                    }
                }
            }
            return blValid;
        }
        /// <summary>
        /// 机构注册验证
        /// </summary>
        public bool IsValidJg(sys_jhParam param)
        {
            // Validates a branch rather than one terminal: it reads both cert_data and
            // cert_data_az from bi_branch, and an unknown branch returns false.
            StringBuilder sbMain = new StringBuilder();
            string szJgDataTemp = string.Empty;
            string szJgDataTempAz = string.Empty;
            bool blValid = false;
            sbMain.Append("select cert_data,cert_data_az from bi_branch");
            sbMain.Append(" where softid=@softid");
            sbMain.Append(" and branch_no=@branch_no");

            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_no",SqlDbType.VarChar,6)};
            parameters[0].Value = param.softid;
            parameters[1].Value = param.branch_no;

            DataTable dtJg = new DbHelper(Utils.ToIntEx(param.softid)).QueryTable(Utils.ToStringEx(sbMain), parameters);
            if (dtJg != null && dtJg.Rows.Count > 0)
            {
                szJgDataTemp = Utils.ToStringEx(dtJg.Rows[0]["cert_data"]);
                szJgDataTempAz = Utils.ToStringEx(dtJg.Rows[0]["cert_data_az"]);
                sbMain = new StringBuilder();
                // Averages the CHECKSUM over every sys_jh row of the branch with the given
                // jh_zdflag, cast to numeric(24,8). Checksums 10 and 21 give 15.5 with eight
                // decimal places. With no rows IsNull yields 0.
                sbMain.Append("Select IsNull(AVG(CAST(CHECKSUM(@id,convert(varchar,softid),branch_no,@jh_qty,jh_no) as numeric(24, 8))),0) as cert_data  ");
                sbMain.Append(" From sys_jh ");
                sbMain.Append(" where softid=@softid");
                sbMain.Append(" and branch_no=@branch_no");
                sbMain.Append(" and jh_zdflag=@jh_zdflag");
                SqlParameter[] parameter = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@jh_qty",SqlDbType.VarChar,2),
                    new SqlParameter("@id",SqlDbType.VarChar,3),
                    new SqlParameter("@jh_zdflag",SqlDbType.VarChar,1)
                    };
                parameter[0].Value = param.softid;
                parameter[1].Value = param.branch_no;
                parameter[2].Value = Utils.ToStringEx(param.jh_qty);
                // @id follows the same rule as in IsValidJh: chItemId when it equals "14",
                // otherwise the char '4'.
                if (param.chItemId == "14")
                {
                    parameter[3].Value = Utils.ToStringEx(param.chItemId);
                }
                else
                {
                    parameter[3].Value = '4';
                }

                // The flag also depends on chItemId: "14" averages rows with jh_zdflag '2',
                // anything else rows with '1', so the two registration kinds are checked against
                // different sets of terminals.
                if (param.chItemId == "14")
                { parameter[4].Value = '2'; }
                else
                {
                    parameter[4].Value = '1';
                }
                DataTable dt = new DbHelper(Utils.ToIntEx(param.softid)).QueryTable(Utils.ToStringEx(sbMain), parameter);
                if (dtJg != null && dtJg.Rows.Count > 0)
                {
                    string szJgDataSql = Utils.ToStringEx(dt.Rows[0]["cert_data"]);
                    // Each branch decrypts one stored column with BWRSA.DecryptByPrivateKey and
                    // compares the plain text with the checksum text as strings, so the decrypted
                    // value must match the decimal form exactly.
                    BWRSA bwrsa = new BWRSA();
                    //14为进销存注册，其余为前台注册
                    if (param.chItemId == "14")
                    {
                        // Decrypts cert_data_az; a blank result leaves blValid false.
                        string szJgDataSqlTempAz = bwrsa.DecryptByPrivateKey(szJgDataTempAz );
                        if (!string.IsNullOrWhiteSpace(szJgDataSqlTempAz))
                        {
                            if (szJgDataSqlTempAz == szJgDataSql)
                                blValid = true;
                        }
                    }
                    else
                    {
                        // Decrypts cert_data instead; a blank result again leaves blValid false.
                        string szJgDataSqlTemp = bwrsa.DecryptByPrivateKey(szJgDataTemp);
                        if (!string.IsNullOrWhiteSpace(szJgDataSqlTemp))
                        {
                            if (szJgDataSqlTemp == szJgDataSql)
                                blValid = true;
                        }
                    }
                }
            }
            return blValid;
        }
        #endregion ExtensionMethod
    }
}
