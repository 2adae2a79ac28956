/*
 * Reads and updates sys_jh rows, which are keyed by softid, branch_no and jh_no. GetJhTerminal and
 * GetJhNo look up one column in opposite directions. BindJh writes address and terminal onto a
 * number and sets jh_state to '1', the state GetJhTerminal requires. IsValidJh and IsValidJg
 * compare a stored cert_data with a value the database computes with CHECKSUM over the row fields
 * plus a caller-supplied jh_qty. The stored side is checked through MD5 in one and RSA private-key
 * decryption in the other. mysqlIsValidJh only checks that a matching row exists, and GetPageLst
 * pages through numbers with jh_state '2' via SrvCommand.GetPageData.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;


namespace MILELOR.Food.DAL.ZalmeRia.System
{
	/// <summary>
	/// 门店绑定机号
	/// </summary>
    public class DalSysLocalJh : SysLocalJhCommon, IDalSysLocalJh
	{   
		#region  BasicMethod

         /// <summary>
         /// Only rows with jh_state '1', the value BindJh writes, are matched; GetSingle returns
         /// the first column of the first row.
         /// </summary>
         public object GetJhTerminal(int softid, string branchNo, string jhNo)
         {
             StringBuilder strSql = new StringBuilder();
             strSql.Append("select jh_terminal");
             strSql.Append(" from sys_jh");
             strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and jh_state='1'");
             SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)
			};
             parameters[0].Value = softid;
             parameters[1].Value = branchNo;
             parameters[2].Value = jhNo;
             DbHelper dbHelper = new DbHelper(softid);
          return  dbHelper.GetSingle(strSql.ToString(), parameters);
         }

         /// <summary>
         /// Runs two queries. The first reads the stored cert_data for the number. The second makes
         /// the database compute a checksum over the same row, which is then wrapped, MD5-hashed
         /// and compared with the stored value. With no sys_jh row the result stays false.
         /// </summary>
         public bool IsValidJh(sys_jhParam param)
         {
             StringBuilder strSql = new StringBuilder();
             string documentNo=string.Empty;
             bool isKg=false;//合法
             strSql.Append("select cert_data from sys_jh");
             strSql.Append(" where softid=@softid");
             strSql.Append(" and branch_no=@branch_no");
             strSql.Append(" and jh_no=@jh_no");
             SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)
			};
             parameters[0].Value = param.softid;
             parameters[1].Value = param.branch_no;
             parameters[2].Value = param.jh_no;
             DbHelper dr = new DbHelper(Utils.ToIntEx(param.softid));
             DataTable dt= dr.QueryTable(Utils.ToStringEx(strSql),parameters);
             if (dt!=null && dt.Rows.Count>0)
             {
                 documentNo = Utils.ToStringEx(dt.Rows[0]["cert_data"]);//数据库职校校验码
                 strSql = new StringBuilder();
                 // CHECKSUM runs over a constant, softid as text, branch_no, the supplied @jh_qty
                 // and jh_no; IsNull turns a null checksum into 0.
                 strSql.Append("select IsNull( ");
                 strSql.Append(" CHECKSUM('4',convert(varchar,softid),branch_no,");
                 strSql.Append(" @jh_qty,"); //门店机号数
                 strSql.Append(" jh_no),0)");
                 strSql.Append(" as cert_data from sys_jh ");///客户端实际校验码
                 strSql.Append(" where softid=@softid");
                 strSql.Append(" and branch_no=@branch_no");
                 strSql.Append(" and jh_no=@jh_no");
                 SqlParameter[] pas = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                    new SqlParameter("@jh_qty", SqlDbType.VarChar,2),
			          };
                 pas[0].Value = param.softid;
                 pas[1].Value = param.branch_no;
                 pas[2].Value = param.jh_no;
                 // jh_qty is turned into a string and sent as VarChar, so it enters the checksum
                 // as text, not as a number.
                 pas[3].Value =Utils.ToStringEx(param.jh_qty);
                 DbHelper dr1 = new DbHelper(Utils.ToIntEx(param.softid));
                 DataTable dt1 = dr1.QueryTable(Utils.ToStringEx(strSql), pas);
                 if (dt != null && dt.Rows.Count > 0)
                 {
                     string clientDocument = Utils.ToStringEx(dt1.Rows[0]["cert_data"]);
                     // The checksum text is placed between fixed prefix and suffix strings before
                     // hashing; the stored cert_data must equal the MD5 of exactly this string.
                     clientDocument = string.Format("{0}{1}{2}", "MILELOR", clientDocument, "8848");
                     string jIemi = DEncrypt.GetMD5(clientDocument);
                     // An empty hash is rejected, and the comparison is ordinal and
                     // case-sensitive, so the stored value must use the same letter case as
                     // GetMD5's output.
                     if (!string.IsNullOrWhiteSpace(jIemi) && jIemi==documentNo)
                     {
                         isKg = true;
                     }
                 }
             }
             return isKg;
         }
         /// <summary>
         /// Returns true when at least one sys_jh row matches tenant, branch, number and
         /// jh_terminal together; no checksum is involved.
         /// </summary>
         public bool mysqlIsValidJh(sys_jhParam param)
         {
             StringBuilder strSql = new StringBuilder();
             bool isKg = false;//合法
             strSql.Append("select * from sys_jh");
             strSql.Append(" where softid=@softid");
             strSql.Append(" and branch_no=@branch_no");
             strSql.Append(" and jh_no=@jh_no");
             strSql.Append(" and jh_terminal=@jh_terminal");
             SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                    new SqlParameter("@jh_address", SqlDbType.VarChar,100),
					new SqlParameter("@jh_terminal", SqlDbType.VarChar,60)
			};
             parameters[0].Value = param.softid;
             parameters[1].Value = param.branch_no;
             parameters[2].Value = param.jh_no;
             parameters[3].Value = param.jh_address;
             parameters[4].Value = param.jh_terminal;
             DbHelper dr = new DbHelper(param.softid);
             DataTable dt = dr.QueryTable(Utils.ToStringEx(strSql), parameters);
             if (dt != null && dt.Rows.Count > 0)
             {
                 isKg = true;
             }
             return isKg;
         }

         /// <summary>
         /// Branch-level check. cert_data is read from bi_branch, and the value compared is one
         /// figure computed over all of the branch's sys_jh rows, not over a single number.
         /// </summary>
         public bool IsValidJg(sys_jhParam param)
         {
             StringBuilder strSql = new StringBuilder();
             string documentNo = string.Empty;
             bool isKg = false;//合法
             strSql.Append("select cert_data from bi_branch");
             strSql.Append(" where softid=@softid");
             strSql.Append(" and branch_no=@branch_no");
             SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)
			};
             parameters[0].Value = param.softid;
             parameters[1].Value = param.branch_no;
             DbHelper dr = new DbHelper(Utils.ToIntEx(param.softid));
             DataTable dt = dr.QueryTable(Utils.ToStringEx(strSql), parameters);
             if (dt != null && dt.Rows.Count > 0)
             {
                 documentNo = Utils.ToStringEx(dt.Rows[0]["cert_data"]);//数据库职校校验码
                 strSql = new StringBuilder();
                 strSql.Append("Select IsNull(AVG(CAST(CHECKSUM('4',convert(varchar,softid),branch_no," );
                 strSql.Append("@jh_qty,"); //门店机号数
                 // The checksums are cast to numeric(24,8) before AVG so the average keeps its
                 // fraction. For example, checksums 3 and 4 give 3.5 rather than the integer
                 // average 3. A branch with no sys_jh rows gives 0 through IsNull.
                 strSql.Append("jh_no) as numeric(24, 8))),0) as cert_data  ");///客户端实际效验码
                 strSql.Append(" From sys_jh ");
                 strSql.Append(" where softid=@softid");
                 strSql.Append(" and branch_no=@branch_no");
                 SqlParameter[] pas = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@jh_qty", SqlDbType.VarChar,2),
			          };
                 pas[0].Value = param.softid;
                 pas[1].Value = param.branch_no;
                 // As in IsValidJh, jh_qty enters the checksum as text.
                 pas[2].Value = Utils.ToStringEx(param.jh_qty);
                 DbHelper dr1 = new DbHelper(Utils.ToIntEx(param.softid));
                 DataTable dt1 = dr1.QueryTable(Utils.ToStringEx(strSql), pas);
                 if (dt != null && dt.Rows.Count > 0)
                 {
                     string clientDocument = Utils.ToStringEx(dt1.Rows[0]["cert_data"]);
                     // The stored branch cert_data is decrypted with the private key and must
                     // equal the averaged checksum's text exactly, so the decimal's formatting and
                     // scale have to match what was encrypted.
                     string jIemi = new BWRSA().DecryptByPrivateKey(documentNo);
                     if (!string.IsNullOrWhiteSpace(jIemi) && jIemi == clientDocument)
                     {
                         isKg = true;
                     }
                 }
             }
             return isKg;
         }


         /// <summary>
         /// jh_state is always set to '1', whatever the model holds. The result is true when at
         /// least one row was updated, and false when no row matches softid, branch_no and jh_no.
         /// </summary>
         public bool BindJh(sys_jhParam model)
         {
             StringBuilder strSql = new StringBuilder();
             strSql.Append("update sys_jh set ");
             strSql.Append("jh_address=@jh_address,");
             strSql.Append("jh_state=@jh_state,");
             strSql.Append("jh_terminal=@jh_terminal");
             strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no ");
             SqlParameter[] parameters = {
					new SqlParameter("@jh_address", SqlDbType.VarChar,100),
					new SqlParameter("@jh_state", SqlDbType.VarChar,1),
					new SqlParameter("@jh_terminal", SqlDbType.VarChar,60),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2)};
             parameters[0].Value = model.jh_address;
             parameters[1].Value = "1";
             parameters[2].Value = model.jh_terminal;
             parameters[3].Value = model.softid;
             parameters[4].Value = model.branch_no;
             parameters[5].Value = model.jh_no;
             DbHelper dbHelper = new DbHelper(Utils.ToIntEx(model.softid));
             int rows = dbHelper.ExecuteSqlCount(strSql.ToString(), parameters);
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
         /// Reverse of GetJhTerminal: finds the number bound to a terminal, without any jh_state
         /// filter. There is no ORDER BY, so if several rows share the terminal, the query does not
         /// fix which jh_no is returned.
         /// </summary>
         public object GetJhNo(sys_jhParam model)
         {
             StringBuilder strSql = new StringBuilder();
             strSql.Append("select jh_no");
             strSql.Append(" from sys_jh");
             strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_terminal=@jh_terminal");
             SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_terminal", SqlDbType.VarChar,60)
			};
             parameters[0].Value = model.softid;
             parameters[1].Value = model.branch_no;
             parameters[2].Value = model.jh_terminal;
             DbHelper dbHelper = new DbHelper(Utils.ToIntEx(model.softid));
             return dbHelper.GetSingle(strSql.ToString(), parameters);

         }
        


        /// <summary>
        ///  机号下载
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
         public List<sys_jhParam> GetPageLst(sys_jhParam condition, out int iPageSize)
         {
             // Fills a PageQueryParam for sys_jh and hands it to SrvCommand.GetPageData. Each
             // WHERE fragment below begins with " and ".
             PageQueryParam param = new PageQueryParam();
             iPageSize = 0;
             try
             {

                 // Paging position and size come straight from the condition object.
                 param.iPageIndex = condition.iPageIndex;
                 param.iPageSize = condition.iPageSize;



                 StringBuilder querystr = new StringBuilder();
                 param.sFiled = "  softid,branch_no,jh_no,jh_name ";
                 param.sTableName = "sys_jh";

                 querystr.AppendFormat(" and softid={0}", condition.softid);
                 // String values pass through EscapeSql before being quoted into the clause, e.g.
                 // O'Neil becomes 'O''Neil'.
                 querystr.AppendFormat(" and branch_no='{0}'", EscapeSql(condition.branch_no));
                 querystr.AppendFormat(" and jh_zdflag='{0}'", EscapeSql(condition.jh_zdflag)); //当前终端
                 // Because BindJh sets jh_state to '1', a number drops out of this list once it is
                 // bound.
                 querystr.AppendFormat(" and jh_state='2'"); // //只能把空置的机号分配给 终端

                 // sOverKey and sOrderBy are both jh_no, so pages are ordered by number.
                 param.sOverKey = "jh_no";
                 param.sOrderBy = "jh_no";
                 param.softid = condition.softid;
                 param.sWhere = Utils.ToStringEx(querystr);
                 PageQueryResult result = SrvCommand.GetPageData(param);

                 #region  赋值
                 if (result != null)
                 {
                     // iPageSize is overwritten with the value from the result, and stays 0 when
                     // there is no result.
                     iPageSize = result.iPageSize;
                     return this.ToModels(result.dts);
                 }
                 else
                 {
                     // A null paging result gives a null list, not an empty one.
                     return null;
                 }

                 #endregion
             }
             catch (Exception ex)
             {
                 // The exception is logged against this type and then thrown again to the caller.
                 Log.WriteLog(this.GetType(), ex);
                 throw ex;
             }
         }

         /// <summary>
         /// Doubles every single quote so the value can sit inside a quoted SQL literal;
         /// Convert.ToString turns a null object into an empty string.
         /// </summary>
         private static string EscapeSql(object value)
         {
             return Convert.ToString(value).Replace("'", "''");
         }
        #endregion  BasicMethod
	}
}
