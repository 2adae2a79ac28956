/*
 * Reads and writes rows of bi_cbinfo, the per-stall printer settings keyed by softid, branch_jg
 * and cb_no. Update only builds a parameterized UPDATE and hands it back as a CommandInfo, so the
 * caller decides when and in which batch it runs. The read methods each open a DbHelper for the
 * given softid, run a query and turn the resulting DataTable into bi_cookroomParam models through
 * the inherited ToModels. GetName is the exception: it returns just the stall name as a string.
 * The joined read also brings in the stall's dispatch styles and printer rows from bi_cbstyle and
 * bi_printinfo_mysql, with optional filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Data.Common;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class CbInfoManager : CookRoomCommon, MILELOR.Food.DAL.Interface.ICbInfoManager
    {
        //更新
        public CommandInfo Update(bi_cookroomParam model)
        {
            // Nothing is executed here; the returned CommandInfo has effect only once it is passed
            // to a DbHelper execution. Only rows matching all three keys (softid, cb_no,
            // branch_jg) change. cb_sort, cb_type, cb_name, print_agreement and other_agreement
            // are left as stored.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_cbinfo set ");
            strSql.Append(" cookroom_rule=@cookroom_rule,print_num=@print_num,print_line=@print_line,");
            strSql.Append(" print_type=@print_type,cut_cmd=@cut_cmd,print_name=@print_name,print_id=@print_id,");
            strSql.Append(" cut_cmd_bak=@cut_cmd_bak,print_name_bak=@print_name_bak,print_id_bak=@print_id_bak,print_model_bak=@print_model_bak,add_cmd = @add_cmd, ");
            strSql.Append(" print_port=@print_port,baud_rate=@baud_rate,databits=@databits,stopbits=@stopbits,print_model=@print_model,moredeskmorebill=@moredeskmorebill ");
            strSql.Append(" where softid=@softid and cb_no=@cb_no and branch_jg=@branch_jg");
            // SQL binds these by name, but the Value assignments below bind by array index.
            // Indexes 0–2 are the WHERE keys and 3–20 the SET values, so adding or reordering an
            // entry here means shifting every index below to match.
            SqlParameter[] parameters = {				
										new SqlParameter("@softid", SqlDbType.Int),
                                        new SqlParameter("@cb_no", SqlDbType.VarChar,6),
                                        new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
										new SqlParameter("@cookroom_rule", SqlDbType.VarChar,6),
										new SqlParameter("@print_num", SqlDbType.Int),
										new SqlParameter("@print_line", SqlDbType.Int),
					                    new SqlParameter("@print_type", SqlDbType.VarChar,2),
					                    new SqlParameter("@cut_cmd", SqlDbType.VarChar,50),
					                    new SqlParameter("@print_name", SqlDbType.VarChar,50),
					                    new SqlParameter("@print_id", SqlDbType.VarChar,50),
                                        new SqlParameter("@print_port", SqlDbType.VarChar,10), 
                                        new SqlParameter("@baud_rate", SqlDbType.VarChar,10),
                                        new SqlParameter("@databits", SqlDbType.Int),
                                        new SqlParameter("@stopbits", SqlDbType.Int),
                                        new SqlParameter("@print_model", SqlDbType.VarChar,50),
                                        new SqlParameter("@cut_cmd_bak", SqlDbType.VarChar,50),
                                        new SqlParameter("@print_name_bak", SqlDbType.VarChar,50),
                                        new SqlParameter("@print_id_bak", SqlDbType.VarChar,50),
                                        new SqlParameter("@print_model_bak", SqlDbType.VarChar,50),
                                        new SqlParameter("@add_cmd", SqlDbType.VarChar,50),
                                        new SqlParameter("@moredeskmorebill", SqlDbType.VarChar,1)

                                        };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.cb_no;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.cookroom_rule;
            parameters[4].Value = model.print_num;
            parameters[5].Value = model.print_line;
            parameters[6].Value = model.print_type;
            parameters[7].Value = model.cut_cmd;
            parameters[8].Value = model.print_name;
            parameters[9].Value = model.print_id;
            parameters[10].Value = model.print_port;
            parameters[11].Value = model.baud_rate;
            parameters[12].Value = model.databits;
            parameters[13].Value = model.stopbits;
            parameters[14].Value = model.print_model;
            parameters[15].Value = model.cut_cmd_bak;
            parameters[16].Value = model.print_name_bak;
            parameters[17].Value = model.print_id_bak;   
            parameters[18].Value = model.print_model_bak;
            parameters[19].Value = model.add_cmd;
            // The flag is stored as a one-character string: only true becomes "1". Anything else,
            // including null if the property is nullable, becomes "0".
            parameters[20].Value = model.moredeskmorebill==true?"1":"0";   

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// 获得档口名
        /// </summary>
        /// <returns></returns>
        public string GetName(int softid,string branch_jg,string cb_no)
        {
            string cbname = string.Empty;
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            // Selects only cb_name for the one stall named by all three keys; the scalar returned
            // by GetSingle is converted with ToStringEx and returned directly.
            strSql.Append("select cb_name from bi_cbinfo ");
            strSql.Append("  where softid=@softid and branch_jg=@branch_jg and cb_no=@cb_no ");
            parameters = new SqlParameter[]{
                new SqlParameter("@softid",SqlDbType.Int),
                new SqlParameter("@branch_jg", SqlDbType.VarChar,6), 
                new SqlParameter("@cb_no",SqlDbType.VarChar,6) 
                                        };
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = cb_no;

            DbHelper helper = new DbHelper(softid);
            return helper.GetSingle(strSql.ToString(), parameters).ToStringEx();
        }


        /// <summary>
        /// 获取打印机配置
        /// </summary>
        private DataTable GetCookroomDT(int softid, string branch_jg, string cb_no)
        {
            // The column list matches what ToModels reads for a plain stall row, without the style
            // and printer columns the joined query adds.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select softid,cb_no,branch_jg,cb_sort,cb_type,cb_name,cookroom_rule,print_num ");
            strSql.Append(@" ,print_line,print_type,cut_cmd,print_name,print_id,print_port,baud_rate,print_agreement ");
            strSql.Append(@" ,other_agreement,databits,stopbits,print_model ");
            strSql.Append(@" ,print_name_bak,print_id_bak,print_model_bak,cut_cmd_bak,add_cmd,moredeskmorebill ");
            strSql.Append(@" from bi_cbinfo ");
            strSql.Append(@" where softid=@softid and branch_jg=@branch_jg");
            // The cb_no filter is appended only when cb_no has non-whitespace text. For example,
            // null, "" or "  " returns every stall of the branch in cb_no order, while "01"
            // returns just that stall.
            if (!string.IsNullOrWhiteSpace(cb_no))
            {
                strSql.Append(@" and cb_no=@cb_no ");
            }
            strSql.Append(@" order by cb_no");

            try
            {
                // The same three-parameter array is used whether or not the cb_no clause was
                // appended, so @cb_no is bound even when the SQL does not mention it.
                SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@softid", SqlDbType.Int, 4) ,     
                new SqlParameter("@branch_jg",SqlDbType.VarChar,6),
                new SqlParameter("@cb_no",SqlDbType.VarChar,6)
                };
                parameters[0].Value = softid;
                parameters[1].Value = branch_jg;
                parameters[2].Value = cb_no;         


                DbHelper helper = new DbHelper(softid);
                return helper.QueryTable(strSql.ToString(), parameters);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown to the caller; nothing is logged here.
                throw ex;
            }
        }


        /// <summary>
        /// Returns models for every stall of the branch when cb_no is blank, otherwise for the
        /// matching stall only.
        /// </summary>
        public List<bi_cookroomParam> Get(int softid, string branch_jg, string cb_no)
        {
            DataTable dt = GetCookroomDT(softid, branch_jg, cb_no);
            List<bi_cookroomParam> param = ToModels(dt);
            return param;
        }


        private DataTable GetCookroomTable(bi_cookroomParam model)
        {
            // Inner-joins each stall (a) to its dispatch-style rows (b) and to the printer rows
            // (c) those point at. A stall with two style rows therefore yields two rows, and a
            // stall with no bi_cbstyle or matching printer row is left out.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select a.softid,a.cb_no,a.branch_jg,cb_sort,cb_type,cb_name,b.print_style,b.print_no,c.print_name as style_name ");
            // The rule from the printer row wins when it is non-empty; null or '' falls back to
            // the stall's own rule. For example, c null and a '01' gives '01', while c '02' gives
            // '02'.
            strSql.Append(@",case when c.cookroom_rule is null then a.cookroom_rule when c.cookroom_rule='' then a.cookroom_rule else  c.cookroom_rule  end as cookroom_rule ");
            strSql.Append(@",print_num ,print_line,a.print_type,cut_cmd,a.print_name,print_id,print_port,baud_rate,print_agreement ");
            strSql.Append(@" ,cut_cmd_bak,a.print_name_bak,print_id_bak,print_model_bak,add_cmd ");
            strSql.Append(@" ,other_agreement,databits,stopbits,print_model,moredeskmorebill");
            strSql.Append(@" from bi_cbinfo a ,bi_cbstyle b,bi_printinfo_mysql c ");
            strSql.Append(@" where a.softid=b.softid and a.cb_no=b.cb_no and a.softid=c.softid and b.print_no=c.print_no ");
            strSql.Append(@" and a.softid=@softid and a.branch_jg=@branch_jg");
            // cb_no, print_style and print_no each narrow the result only when they hold
            // non-whitespace text. With all three blank, every joined row for softid and branch_jg
            // is returned.
            if (!string.IsNullOrWhiteSpace(model.cb_no))
            {
                strSql.Append(@" and a.cb_no=@cb_no ");
            }
            //打印方式
            if (!string.IsNullOrWhiteSpace(model.print_style))
            {
                strSql.Append(@" and b.print_style=@print_style ");
            }
            //打印机标识
            if (!string.IsNullOrWhiteSpace(model.print_no))
            {
                strSql.Append(@" and b.print_no=@print_no ");
            }
            strSql.Append(@" order by a.cb_no");

            SqlParameter[] parameters = new SqlParameter[]{
                                            
                                            new SqlParameter("@softid", SqlDbType.Int, 4),
                
                                            new SqlParameter("@branch_jg",SqlDbType.VarChar, 6),
                                            new SqlParameter("@cb_no",SqlDbType.VarChar, 6),
                                            new SqlParameter("@print_style", SqlDbType.VarChar,2),
                                            new SqlParameter("@print_no", SqlDbType.VarChar,6)
                                            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.cb_no;
            parameters[3].Value = model.print_style;
            parameters[4].Value = model.print_no;

            // softid is nullable here; .Value throws InvalidOperationException when it is null,
            // before any connection is made.
            DbHelper helper = new DbHelper(model.softid.Value);
            return helper.QueryTable(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Same mapping as the other Get overload, but the rows carry print_style, print_no and
        /// style_name from the join.
        /// </summary>
        public List<bi_cookroomParam> Get(bi_cookroomParam model)
        {
            DataTable dt = GetCookroomTable(model);
            List<bi_cookroomParam> param = ToModels(dt);

            return param;
        }

        public List<bi_cookroomParam> GetRedisData(int softid, string branch_jg)
        {
            List<bi_cookroomParam> param = new List<bi_cookroomParam>( );
           
            try
            {
                // Loads every column of every stall in the branch with no joins or ordering, into
                // a fresh list.
                string strSql = @"select * from bi_cbinfo where softid=@softid and branch_jg=@branch_jg";
                SqlParameter[] parameters = new SqlParameter[]{
                                            new SqlParameter("@softid", SqlDbType.Int),
                                            new SqlParameter("@branch_jg", SqlDbType.VarChar, 6)
                                            };
                parameters[0].Value = softid;
                parameters[1].Value = branch_jg;

                DataTable dt = new DbHelper(softid).QueryTable(strSql, parameters);
                param = ToModels(dt);
            }
            catch (Exception ex)
            {
                // The exception is logged against this type and then rethrown with throw;, so
                // callers still receive it with its original stack.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return param;
        }

    }
}
