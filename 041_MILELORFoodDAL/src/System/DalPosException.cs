/*
 * Records one POS exception row in pos_exception. It reads the next numeric flow_id for the softid
 * in a separate query, then inserts the model's fields under that key with a parameterised INSERT.
 * It reports whether a row was written.
 */
namespace MILELOR.Food.DAL.System 
{ 
     using MILELOR.DBUtility; 
     using MILELOR.Food.Model; 
     using MILELOR.Food.DAL.Interface;
     using global::System; 
     using global::System.Data; 
     using global::System.Text; 
     using global::System.Data.SqlClient; 
     using MySql.Data.MySqlClient; 
     using global::System.Collections.Generic;
     using MILELOR.Utility;

     public class DalPosException:PosExceptionCommon,IPosException 
     { 
        /// <summary> 
	    /// 增加一条数据 
	    /// </summary> 
        public bool Add(pos_exceptionParam model) 
		{
            #region 产生主键
            // The new key is the numeric max(flow_id) plus one, read from pos_exception (flow_id is
            // text, so it is compared as a number). If that table has no rows for the softid, the
            // max is taken as 0 and the key starts at 1.
            int flow_id = Utils.ToIntEx(DBHelperMySQL.GetSingle("select ifnull(max(cast(flow_id as unsigned)),0)+1 from pos_exception where softid=" + model.softid));
            #endregion
            StringBuilder strSql = new StringBuilder();			
			strSql.Append("insert into pos_exception(");
			strSql.Append("flow_id,oper_date,softid,branch_no,oper_id,jh_no,class,method,exception,pos_frm,sheet_no)");
            strSql.Append(" values (");
            strSql.Append("@flow_id,@oper_date,@softid,@branch_no,@oper_id,@jh_no,@class,@method,@exception,@pos_frm,@sheet_no)");
			// flow_id is bound as VarChar even though it is computed as an int, which matches the
			// text column that the key query casts to unsigned. model.classmodel feeds the class
			// column.
			MySqlParameter[] parameters = {
					new MySqlParameter("@flow_id", MySqlDbType.VarChar,50),
                    new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@softid",MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no",MySqlDbType.VarChar,6),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,6),
					new MySqlParameter("@jh_no",MySqlDbType.VarChar,4),
					new MySqlParameter("@class", MySqlDbType.VarChar,100),
					new MySqlParameter("@method", MySqlDbType.VarChar,100),
					new MySqlParameter("@exception", MySqlDbType.VarChar,8000),
					new MySqlParameter("@pos_frm", MySqlDbType.VarChar,10),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};
            // For example, with existing keys "9" and "10" the numeric max is 10 and the new row
            // gets 11, whereas a text max would have been "9".
            parameters[0].Value = flow_id;
			parameters[1].Value = model.oper_date;
			parameters[2].Value = model.softid;
			parameters[3].Value = model.branch_no;
			parameters[4].Value =model.oper_id;
			parameters[5].Value =model.jh_no;
			parameters[6].Value = model.classmodel;
			parameters[7].Value =model.method;
            parameters[8].Value = model.exception;
            parameters[9].Value = model.pos_frm;
            parameters[10].Value = model.sheet_no;
			// Returns true when ExecuteSql reports at least one affected row and false for zero.
			// Exceptions from the key query or the insert are not caught here.
			int rows=DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
    } 
}
