/*
 * Keeps a counter row in pos_sheetno for each softid, branch_no, jh_no and oper_date, and Add
 * works as an upsert by trying Update first. Both methods write max_flow from the model's flow_id
 * and match on the model's own oper_date string, so the caller fully controls which day's row is
 * touched.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.PosSale;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Text;

namespace MILELOR.Food.DAL.PosSale
{
	/// <summary>
	/// 销售流水客户端完全使用oper_date 20140722
	/// </summary>
	public class DalSaleSheetNo : SaleSheetNoCommon,IDalSaleSheetNo
	{
		#region  ExtensionMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(MILELOR.Food.Model.pos_t_sheetnoParam model)
		{
			StringBuilder strSql=new StringBuilder();
            // When Update reports an affected row, the insert is skipped and true is returned. A
            // new row is inserted only when Update changed nothing for this key.
            if (Update(model))
            {
                return true;
            }
            strSql.Append("insert into pos_sheetno(");
			strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
			strSql.Append(" values (");
			strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
			MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@max_flow", MySql.Data.MySqlClient.MySqlDbType.Int32,4)};
			parameters[0].Value = model.softid;
			parameters[1].Value = model.branch_no;
			parameters[2].Value = model.jh_no;
            parameters[3].Value = model.oper_date;
			// The counter column max_flow is filled from flow_id, so the new flow number must be
			// placed in flow_id before the call.
			parameters[4].Value = model.flow_id;

			if (DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(MILELOR.Food.Model.pos_t_sheetnoParam model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update pos_sheetno set ");
			strSql.Append("max_flow=@max_flow");
			// The row is located by all four key columns, with oper_date used exactly as the model
			// gives it.
			strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
			MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@max_flow", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
			parameters[0].Value = model.flow_id;
			parameters[1].Value = model.softid;
			parameters[2].Value = model.branch_no;
			parameters[3].Value = model.jh_no;
			parameters[4].Value = model.oper_date;

			if (DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters) > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		
		#endregion  ExtensionMethod
	}
}
