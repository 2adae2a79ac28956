/*
 * Keeps the max_flow counter in pos_sheetno, one row per softid, branch_no, jh_no and oper_date.
 * Add first calls Update and inserts only when no row changed, so it acts as an upsert. Both write
 * model.flow_id as max_flow.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据访问类:pos_sheetno
    /// </summary>
    public class DalSaleSheetNo : SaleSheetNoCommon, IDalSaleSheetNo
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(pos_t_sheetnoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            // If a row already exists for these four keys, its max_flow is overwritten and no
            // insert happens; only a zero-row update leads to the insert.
            if (Update(model) == true)
            {
                return true;
            }
            strSql.Append("insert into pos_sheetno(");
            strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                    new SqlParameter("@oper_date", SqlDbType.VarChar,10),
                    new SqlParameter("@max_flow", SqlDbType.Int,4),
                    };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.jh_no;
            // oper_date is sent as text of up to 10 characters, so later updates must pass the
            // same text form for the key to match.
            parameters[3].Value = model.oper_date;
            parameters[4].Value = model.flow_id;

            if (new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(pos_t_sheetnoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_sheetno set ");
            strSql.Append("max_flow=@max_flow");
            // All four key columns must match; if none do, zero rows change and Update returns
            // false.
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
            SqlParameter[] parameters = {
					new SqlParameter("@max_flow", SqlDbType.Int,4),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@oper_date", SqlDbType.VarChar,10)};
            parameters[0].Value = model.flow_id;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_no;
            parameters[3].Value = model.jh_no;
            parameters[4].Value = model.oper_date;

            // True only when at least one row was updated; this result is what lets Add skip its
            // insert.
            if (new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
        }
    }
}
