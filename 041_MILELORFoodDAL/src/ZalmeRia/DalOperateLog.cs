/*
 * Writes and reads the per-store operation log in pos_log, with every query filtered by softid and
 * run through a DbHelper built from that softid. GetMaxFlow reports the next flow number as the
 * largest flow_id plus one. Insert computes the same number inside its own INSERT…SELECT, so the
 * value is taken as the statement runs. Insert defaults or trims some model fields before binding
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Data;
using System.Data.SqlClient;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class DalOperateLog : OperateLogCommon, IOperateLog
    {
        /// <summary>
        /// 获取当前门店日志序列最大ID
        /// </summary>
        /// <param name="softid">门店ID</param>
        /// <returns>返回当前门店日志流水最大ID如1</returns>
        public int GetMaxFlow(int softid)
        {
            // isnull turns the empty case into 0, so a store with no rows gets 1 and one whose
            // largest flow_id is 7 gets 8.
            string strSql = "select isnull(max(flow_id),0)+1 from pos_log where softid=" + softid;
            return Utils.ToIntEx(new DbHelper(softid).GetSingle(strSql));
           
        }
        /// <summary>
        /// 添加一条操作日志
        /// </summary>
        public void Insert(pos_log model)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] para = null;
            CommandInfo cmd = null;
            List<CommandInfo> list = new List<CommandInfo>();
            //获取日志流水ID
            string maxFlow = @"(select isnull(max(flow_id),0)+1 from pos_log where softid=" + model.softid + ")";

            strSql = new StringBuilder();
            strSql.Append("insert into pos_log(");
            strSql.Append("softid,up_id,flow_id,oper_date,jh_no,other_flag,oper_id,power_id,oper_type,sheet_no,item_id,oper_txt)");
            strSql.Append(" select ");
            strSql.Append("@softid,@up_id," + maxFlow + ",@oper_date,@jh_no,@other_flag,@oper_id,@power_id,@oper_type,@sheet_no,@item_id,@oper_txt");
            para = new[] { 			
				    new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@up_id", SqlDbType.Int,4),
                    new SqlParameter("@flow_id", SqlDbType.Int,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@jh_no", SqlDbType.VarChar,2),
					new SqlParameter("@other_flag", SqlDbType.VarChar,1),
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@power_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_type", SqlDbType.VarChar,2),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@item_id", SqlDbType.Int,4),
                    new SqlParameter("@oper_txt",SqlDbType.VarChar,80)
                    };
            para[0].Value = model.softid;
            // Month and day are joined without zero padding, so 5 March gives "35" and 15 December
            // gives "1215".
            para[1].Value = DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString();
            para[2].Value = GetMaxFlow(Utils.ToIntEx(model.softid));
            // The date is sent as text with millisecond precision; if oper_date cannot be
            // converted, Convert.ToDateTime throws and Insert leaves before anything is executed.
            para[3].Value = Convert.ToDateTime(model.oper_date).ToString("yyyy-MM-dd HH:mm:ss.fff");
            // A null, empty or whitespace jh_no is stored as "99".
            para[4].Value = string.IsNullOrWhiteSpace(model.jh_no) ? "99" : model.jh_no;
            // Only an exact empty string is replaced by "0"; a null other_flag is bound as it is.
            para[5].Value = model.other_flag == string.Empty ? "0" : model.other_flag;
            para[6].Value = model.oper_id;
            para[7].Value = model.power_id; 
            para[8].Value = model.oper_type;
            para[9].Value = model.sheet_no;
            para[10].Value = model.item_id;
            if (string.IsNullOrWhiteSpace(model.oper_txt))
            {
                para[11].Value = "";
            }
            else
            {
                // Text of 140 characters or more is cut to its first 140 before single quotes are
                // removed from it.
                if (!string.IsNullOrWhiteSpace(model.oper_txt) && model.oper_txt.Length >= 140)
                {
                    model.oper_txt = model.oper_txt.Substring(0, 140);
                }
                para[11].Value = model.oper_txt.Replace("'", "");
            }
            cmd = new CommandInfo(Utils.ToStringEx(strSql), para);
            list.Add(cmd);
            new DbHelper((int)model.softid).ExecuteSqlTran(list);
        }
        /// <summary>
        /// 获取业态所有日志
        /// </summary>
        public DataTable GetAllLog(int softid)
        {
            string strSql = "select * from pos_log where softid=" + softid;
            return new DbHelper(softid).QueryTable(strSql);
        }
    }
}
