/*
 * Adds one row to pos_exception for a store. Add runs two separate statements against a DbHelper
 * built from the model's softid. The first reads the next flow number, and the second inserts the
 * model's fields with that number. Add then reports whether any row was written.
 */
using System;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.Data;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// Records program errors in pos_exception. The flow id is the next number after the largest
    /// one in pos_exception for the softid.
    /// </summary>
    public class DalPosException :PosExceptionCommon, IPosException
    {
        public bool Add(pos_exceptionParam model)
        {
            // flow_id is cast to int before MAX because it is bound as VarChar below; compared as
            // text "9" would rank above "10", while the cast compares 9 and 10 as numbers, so the
            // next id after them is 11.
            string strSql = "select isnull(max(cast(flow_id as int)),0)+1 from pos_exception where softid=" + model.softid;
            DbHelper dh = new DbHelper((int)model.softid);
            int flow_id = Utils.ToIntEx(dh.GetSingle(strSql));
            StringBuilder strSql2 = new StringBuilder();
            strSql2.Append("insert into pos_exception(");
            strSql2.Append("flow_id,oper_date,softid,branch_no,oper_id,jh_no,class,method,exception,pos_frm,sheet_no)");
            strSql2.Append(" values (");
            strSql2.Append("@flow_id,@oper_date,@softid,@branch_no,@oper_id,@jh_no,@class,@method,@exception,@pos_frm,@sheet_no)");
            SqlParameter[] parameters = {
					new SqlParameter("@flow_id", SqlDbType.VarChar,50),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@oper_id", SqlDbType.VarChar,6),
					new SqlParameter("@jh_no", SqlDbType.VarChar,4),
					new SqlParameter("@class", SqlDbType.VarChar,100),
					new SqlParameter("@method", SqlDbType.VarChar,100),
					new SqlParameter("@exception", SqlDbType.VarChar,8000),
					new SqlParameter("@pos_frm", SqlDbType.VarChar,10),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
                                         };
            // The integer flow number is bound to a VarChar parameter, so it is stored in its text
            // form.
            parameters[0].Value = flow_id;
            parameters[1].Value = model.oper_date;
            parameters[2].Value = model.softid;
            parameters[3].Value = model.branch_no;
            parameters[4].Value = model.oper_id;
            parameters[5].Value = model.jh_no;
            // The class column is filled from the model's classmodel property.
            parameters[6].Value = model.classmodel;
            parameters[7].Value = model.method;
            parameters[8].Value = model.exception;
            parameters[9].Value = model.pos_frm;
            parameters[10].Value = model.sheet_no;
            // A fresh DbHelper for the same softid runs the insert; ExecuteSqlCount returns the
            // affected row count, and any count above zero is reported as success.
            int rows=new DbHelper((int)model.softid).ExecuteSqlCount(strSql2.ToString(), parameters);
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
