/*
 * Reads and writes member records in the vip_info table and their history rows in vip_flow, with
 * every query scoped by the softid tenant number and run through a DbHelper built for that softid.
 * Add and ExitVipCard gather several commands into one list and hand it to ExecuteSqlTran; each
 * vip_flow insert takes its flow_id from SrvCommand.GetAutoKey and is followed in the same list by
 * SrvCommand.UpdateFlowId for that table. Select chooses one query by querType and then passes the
 * rows to GetVipDateTable, which drops or adjusts them for the calling branch using
 * GetBranch_Type, before GetList maps them to models. ExitVipCard reads the member's current
 * balances through Select before it writes the closing flow row and zeroes the record. The
 * integral rule and integral bean lookups match rows by the branch, or '*', and by the member
 * type, or '%'.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.VipInfo
{
    /// <summary>
    /// 数据访问类:DalVipInfo
    /// </summary>
    public class DalVipInfo : VipInfoCommon, IDalVipInfo
    {

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public int Exists(int softid, string vip_no)
        {
            // Returns the row count that GetCount reports for this softid and vip_no. The filter
            // is built as text, so a null vip_no becomes an empty string and single quotes are
            // doubled; for example O'Neil is written as 'O''Neil'. softid is an int and is
            // formatted directly.
            DbHelper dh = new DbHelper(softid);
            return dh.GetCount(softid, "vip_info", string.Format("softid={0} and vip_no='{1}'", softid, (vip_no ?? string.Empty).Replace("'", "''")));
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(vip_infoParam model)
        {
            // Queues four commands that run together in one ExecuteSqlTran call: the vip_info
            // insert, UpdateFlowId for vip_info, a vip_flow creation row, and UpdateFlowId for
            // vip_flow. The method returns true when ExecuteSqlTran returns a value above zero.
            // vip_no is taken from the model as given, and nothing here generates it.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo cmd = null;
            List<CommandInfo> list = new List<CommandInfo>();
            strSql.Append("insert into vip_info(");
            strSql.Append("softid,vip_no,vipin_id,vip_pass,viptype_no,vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,is_spare,spare_amt,least_amt,pub_branch,pub_date,vip_memo,viparea_no,py_code,totalgive_amt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@vip_no,@vipin_id,@vip_pass,@viptype_no,@vip_name,@vip_sex,@vip_addr,@vip_zip,@vip_tel,@vip_mobile,@vip_fax,@vip_email,@vip_qq,@vip_wx,@birth_date,@birth_date2,@vip_status,@valid_flag,@start_date,@end_date,@vip_totamt,@is_integral,@vip_integral,@sale_nums,@is_spare,@spare_amt,@least_amt,@pub_branch,@pub_date,@vip_memo,@viparea_no,@py_code,@totalgive_amt)");
            // Values are filled by position below, so this array and the index assignments must
            // keep the same order; adding a column means changing the column list, the values
            // list, this array and the indexes together.
            parameters = new SqlParameter[] {
                new SqlParameter("@softid", SqlDbType.Int,4),
                        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                        new SqlParameter("@vipin_id", SqlDbType.VarChar,60),
                        new SqlParameter("@vip_pass", SqlDbType.VarChar,32),
                        new SqlParameter("@viptype_no", SqlDbType.VarChar,3),
                        new SqlParameter("@vip_name", SqlDbType.VarChar,60),
                        new SqlParameter("@vip_sex", SqlDbType.VarChar,1),
                        new SqlParameter("@vip_addr", SqlDbType.VarChar,100),
                        new SqlParameter("@vip_zip", SqlDbType.VarChar,20),
                        new SqlParameter("@vip_tel", SqlDbType.VarChar,30),
                        new SqlParameter("@vip_mobile", SqlDbType.VarChar,30),
                        new SqlParameter("@vip_fax", SqlDbType.VarChar,30),
                        new SqlParameter("@vip_email", SqlDbType.VarChar,60),
                        new SqlParameter("@vip_qq", SqlDbType.VarChar,30),
                        new SqlParameter("@vip_wx", SqlDbType.VarChar,30),
                        new SqlParameter("@birth_date", SqlDbType.DateTime),
                        new SqlParameter("@birth_date2", SqlDbType.VarChar,10),
                        new SqlParameter("@vip_status", SqlDbType.VarChar,2),
                        new SqlParameter("@valid_flag", SqlDbType.VarChar,1),
                        new SqlParameter("@start_date", SqlDbType.DateTime),
                        new SqlParameter("@end_date", SqlDbType.DateTime),
                        new SqlParameter("@vip_totamt", SqlDbType.Decimal,13),
                        new SqlParameter("@is_integral", SqlDbType.VarChar,1),
                        new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
                        new SqlParameter("@sale_nums", SqlDbType.Int,4),
                        new SqlParameter("@is_spare", SqlDbType.VarChar,1),
                        new SqlParameter("@spare_amt", SqlDbType.Decimal,13),
                        new SqlParameter("@least_amt", SqlDbType.Decimal,13),
                        new SqlParameter("@pub_branch", SqlDbType.VarChar,6),
                        new SqlParameter("@pub_date", SqlDbType.DateTime),
                        new SqlParameter("@vip_memo", SqlDbType.VarChar,200),
                        new SqlParameter("@viparea_no", SqlDbType.VarChar,4),
                        new SqlParameter("@py_code", SqlDbType.VarChar,100),
                        new SqlParameter("@totalgive_amt", SqlDbType.Decimal,13)};
            // Each value is copied straight from the model, except the five numeric fields further
            // down that are replaced with 0 when null.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.vip_no;
            parameters[2].Value = model.vipin_id;
            parameters[3].Value = model.vip_pass;
            parameters[4].Value = model.viptype_no;
            parameters[5].Value = model.vip_name;
            parameters[6].Value = model.vip_sex;
            parameters[7].Value = model.vip_addr;
            parameters[8].Value = model.vip_zip;
            parameters[9].Value = model.vip_tel;
            parameters[10].Value = model.vip_mobile;
            parameters[11].Value = model.vip_fax;
            parameters[12].Value = model.vip_email;
            parameters[13].Value = model.vip_qq;
            parameters[14].Value = model.vip_wx;
            parameters[15].Value = model.birth_date;
            parameters[16].Value = model.birth_date2;
            parameters[17].Value = model.vip_status;
            parameters[18].Value = model.valid_flag;
            parameters[19].Value = model.start_date;
            parameters[20].Value = model.end_date;
            parameters[21].Value = model.vip_totamt;
            parameters[22].Value = model.is_integral;
            // Only vip_integral, sale_nums, spare_amt, least_amt and totalgive_amt fall back to 0
            // when null; the other fields, vip_totamt among them, are passed exactly as the model
            // holds them.
            parameters[23].Value = model.vip_integral == null ? 0 : model.vip_integral;
            parameters[24].Value = model.sale_nums == null ? 0 : model.sale_nums;
            parameters[25].Value = model.is_spare;
            parameters[26].Value = model.spare_amt == null ? 0 : model.spare_amt;
            parameters[27].Value = model.least_amt == null ? 0 : model.least_amt;
            parameters[28].Value = model.pub_branch;
            parameters[29].Value = model.pub_date;
            parameters[30].Value = model.vip_memo;
            parameters[31].Value = model.viparea_no;
            parameters[32].Value = model.py_code;
            parameters[33].Value = model.totalgive_amt == null ? 0 : model.totalgive_amt;

            // The vip_info insert is the first command in the batch, ahead of the key update and
            // the flow rows.
            cmd = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            list.Add(cmd);

            cmd = new CommandInfo();
            // UpdateFlowId for vip_info goes into the same list as the insert, so it is executed
            // in the same ExecuteSqlTran call as the new row.
            cmd = SrvCommand.UpdateFlowId(model.softid, "vip_info");
            list.Add(cmd);

            //会员加1
            strSql = new StringBuilder();
            // A vip_flow row records the new member, with zero integral, amount and cash, so the
            // member's history starts with the creation.
            strSql.Append("insert into vip_flow(");
            strSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,oper_txt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@oper_txt)");
            parameters = new SqlParameter[] {
                new SqlParameter("@softid", SqlDbType.Int,4),
                        new SqlParameter("@flow_id", SqlDbType.Int,4),
                        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                        new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                        new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
                        new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
                        new SqlParameter("@vip_amt", SqlDbType.Decimal,13),
                        new SqlParameter("@spare_cash", SqlDbType.Decimal,13),
                        new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
            parameters[0].Value = model.softid;
            // flow_id is read from GetAutoKey while the batch is being built, before anything
            // runs. The UpdateFlowId for vip_flow queued after this insert is executed in the same
            // ExecuteSqlTran call.
            parameters[1].Value = SrvCommand.GetAutoKey(model.softid, "vip_flow");
            parameters[2].Value = model.vip_no;
            parameters[3].Value = model.branch_no;
            parameters[4].Value = model.jh_no;
            // oper_date is the application host's local clock at the moment the batch is built,
            // not a database-side time.
            parameters[5].Value = DateTime.Now;
            parameters[6].Value = model.oper_id;
            // oper_type is written as the literal "60" for this creation row; ExitVipCard writes
            // "90" for its closing row.
            parameters[7].Value = "60";
            parameters[8].Value = 0;
            parameters[9].Value = 0;
            parameters[10].Value = 0;
            // oper_txt is a fixed Chinese label saying the member was added at the front desk.
            parameters[11].Value = "前台新增会员";

            cmd = new CommandInfo(Utils.ToStringEx(strSql), parameters);
            list.Add(cmd);

            cmd = new CommandInfo();
            cmd = SrvCommand.UpdateFlowId(model.softid, "vip_flow");
            list.Add(cmd);

            DbHelper dh = new DbHelper(model.softid);
            // A fresh DbHelper for the model's softid runs the whole list, and its return value is
            // reduced to a bool.
            return dh.ExecuteSqlTran(list) > 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(vip_infoParam model)
        {
            List<CommandInfo> list = new List<CommandInfo>();

            // Rewrites the profile, status, date and balance columns of one member, matched by
            // softid and vip_no. vip_no, vipin_id, vip_pass, py_code and totalgive_amt are not in
            // the SET list, so this method never changes them; passwords go through UpdatePwd
            // instead.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update vip_info set ");
            strSql.Append("viptype_no=@viptype_no,");
            strSql.Append("vip_name=@vip_name,");
            strSql.Append("vip_sex=@vip_sex,");
            strSql.Append("vip_addr=@vip_addr,");
            strSql.Append("vip_zip=@vip_zip,");
            strSql.Append("vip_tel=@vip_tel,");
            strSql.Append("vip_mobile=@vip_mobile,");
            strSql.Append("vip_fax=@vip_fax,");
            strSql.Append("vip_email=@vip_email,");
            strSql.Append("vip_qq=@vip_qq,");
            strSql.Append("vip_wx=@vip_wx,");
            strSql.Append("birth_date=@birth_date,");
            strSql.Append("birth_date2=@birth_date2,");
            strSql.Append("vip_status=@vip_status,");
            strSql.Append("valid_flag=@valid_flag,");
            strSql.Append("start_date=@start_date,");
            strSql.Append("end_date=@end_date,");
            strSql.Append("vip_totamt=@vip_totamt,");
            strSql.Append("is_integral=@is_integral,");
            strSql.Append("vip_integral=@vip_integral,");
            strSql.Append("sale_nums=@sale_nums,");
            strSql.Append("is_spare=@is_spare,");
            strSql.Append("spare_amt=@spare_amt,");
            strSql.Append("least_amt=@least_amt,");
            strSql.Append("pub_branch=@pub_branch,");
            strSql.Append("pub_date=@pub_date,");
            strSql.Append("vip_memo=@vip_memo,");
            strSql.Append("viparea_no=@viparea_no");
            strSql.Append(" where softid=@softid and vip_no=@vip_no ");
            // Unlike Add, the key parameters come last here (softid at index 28, vip_no at 29),
            // which matches the order of the SET list followed by the WHERE clause.
            SqlParameter[] parameters = { 
							new SqlParameter("@viptype_no", SqlDbType.VarChar,3),
							new SqlParameter("@vip_name", SqlDbType.VarChar,60),
							new SqlParameter("@vip_sex", SqlDbType.VarChar,1),
							new SqlParameter("@vip_addr", SqlDbType.VarChar,100),
							new SqlParameter("@vip_zip", SqlDbType.VarChar,20),
							new SqlParameter("@vip_tel", SqlDbType.VarChar,30),
							new SqlParameter("@vip_mobile", SqlDbType.VarChar,30),
							new SqlParameter("@vip_fax", SqlDbType.VarChar,30),
							new SqlParameter("@vip_email", SqlDbType.VarChar,60),
							new SqlParameter("@vip_qq", SqlDbType.VarChar,30),
							new SqlParameter("@vip_wx", SqlDbType.VarChar,30),
							new SqlParameter("@birth_date", SqlDbType.DateTime),
							new SqlParameter("@birth_date2", SqlDbType.VarChar,10),
							new SqlParameter("@vip_status", SqlDbType.VarChar,2),
							new SqlParameter("@valid_flag", SqlDbType.VarChar,1),
							new SqlParameter("@start_date", SqlDbType.DateTime),
							new SqlParameter("@end_date", SqlDbType.DateTime),
							new SqlParameter("@vip_totamt", SqlDbType.Decimal,13),
							new SqlParameter("@is_integral", SqlDbType.VarChar,1),
							new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
							new SqlParameter("@sale_nums", SqlDbType.Int,4),
							new SqlParameter("@is_spare", SqlDbType.VarChar,1),
							new SqlParameter("@spare_amt", SqlDbType.Decimal,13),
							new SqlParameter("@least_amt", SqlDbType.Decimal,13),
							new SqlParameter("@pub_branch", SqlDbType.VarChar,6),
							new SqlParameter("@pub_date", SqlDbType.DateTime),
							new SqlParameter("@vip_memo", SqlDbType.VarChar,200),
							new SqlParameter("@viparea_no", SqlDbType.VarChar,4),
							new SqlParameter("@softid", SqlDbType.Int,4),
							new SqlParameter("@vip_no", SqlDbType.VarChar,30)};
            parameters[0].Value = model.viptype_no;
            parameters[1].Value = model.vip_name;
            parameters[2].Value = model.vip_sex;
            parameters[3].Value = model.vip_addr;
            parameters[4].Value = model.vip_zip;
            parameters[5].Value = model.vip_tel;
            parameters[6].Value = model.vip_mobile;
            parameters[7].Value = model.vip_fax;
            parameters[8].Value = model.vip_email;
            parameters[9].Value = model.vip_qq;
            parameters[10].Value = model.vip_wx;
            parameters[11].Value = model.birth_date;
            parameters[12].Value = model.birth_date2;
            parameters[13].Value = model.vip_status;
            parameters[14].Value = model.valid_flag;
            parameters[15].Value = model.start_date;
            parameters[16].Value = model.end_date;
            parameters[17].Value = model.vip_totamt;
            parameters[18].Value = model.is_integral;
            // No null-to-zero fallback is applied in Update; vip_integral, sale_nums, spare_amt
            // and least_amt are passed exactly as the model holds them.
            parameters[19].Value = model.vip_integral;
            parameters[20].Value = model.sale_nums;
            parameters[21].Value = model.is_spare;
            parameters[22].Value = model.spare_amt;
            parameters[23].Value = model.least_amt;
            parameters[24].Value = model.pub_branch;
            parameters[25].Value = model.pub_date;
            parameters[26].Value = model.vip_memo;
            parameters[27].Value = model.viparea_no;
            parameters[28].Value = model.softid;
            parameters[29].Value = model.vip_no;

            // Update runs a single statement through ExecuteSql and returns its bool; there is no
            // command list and no flow row.
            DbHelper dh = new DbHelper(model.softid);
            string sql = strSql.ToString();
            // The SqlParameter array is passed as a DbParameter array through C# array covariance;
            // no copy is made.
            DbParameter[] parameter = parameters;
            return dh.ExecuteSql(sql, parameter);
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        public BizResult UpdatePwd(vip_infoParam model)
        {
            // Reads the stored password first. A blank stored value lets the new password be set
            // without checking old_pwd, a value equal to old_pwd lets it be changed, and any other
            // value returns an error result and writes nothing.
            BizResult result = new BizResult();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append(" select vip_pass from vip_info where softid=@softid and vip_no=@vip_no ");
                SqlParameter[] queryParameters = {
							new SqlParameter("@softid", SqlDbType.Int,4),
							new SqlParameter("@vip_no", SqlDbType.VarChar,30)};
                queryParameters[0].Value = model.softid;
                queryParameters[1].Value = model.vip_no;
                // Convert.ToString turns both null, when no row matches, and DBNull into an empty
                // string. A missing member therefore takes the same branch as a member with a
                // blank password.
                string pwd = Convert.ToString(new DbHelper(model.softid).GetSingle(strSql.ToString(), queryParameters));
                if (string.IsNullOrWhiteSpace(pwd))
                {
                    strSql.Append("update vip_info set ");
                    strSql.Append("vip_pass=@vip_pass");
                    strSql.Append(" where softid=@softid and vip_no=@vip_no ");
                    SqlParameter[] parameters = { 
							new SqlParameter("@vip_pass", SqlDbType.VarChar,50),
							new SqlParameter("@softid", SqlDbType.Int,4),
							new SqlParameter("@vip_no", SqlDbType.VarChar,30)};
                    parameters[0].Value = model.vip_pass;
                    parameters[1].Value = model.softid;
                    parameters[2].Value = model.vip_no;
                    // bResult is whatever ExecuteSql returns for this softid.
                    result.bResult = new DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters);
                }
                else if (pwd == model.old_pwd)
                {
                    // The check is an exact, case-sensitive string comparison of the stored
                    // vip_pass against model.old_pwd.
                    strSql.Append("update vip_info set ");
                    strSql.Append("vip_pass=@vip_pass");
                    strSql.Append(" where softid=@softid and vip_no=@vip_no ");
                    SqlParameter[] parameters = { 
							new SqlParameter("@vip_pass", SqlDbType.VarChar,50),
							new SqlParameter("@softid", SqlDbType.Int,4),
							new SqlParameter("@vip_no", SqlDbType.VarChar,30)};
                    parameters[0].Value = model.vip_pass;
                    parameters[1].Value = model.softid;
                    parameters[2].Value = model.vip_no;
                    result.bResult = new DbHelper(model.softid).ExecuteSql(strSql.ToString(), parameters);
                }
                else
                {
                    // On a mismatch, sErrCode and errMsg both receive the same Chinese text saying
                    // the old password is wrong, and nothing is written.
                    result.bResult = false;
                    result.sErrCode = result.errMsg = "原密码错误";
                }
            }
            catch (Exception e)
            {
                // Any exception, including database errors, is logged and returned as errMsg with
                // bResult false; it is not rethrown.
                result.bResult = false;
                result.errMsg = e.Message;
                MILELOR.Utility.Log.WriteLog(typeof(DalVipInfo), e);
            }
            return result;
        }
        /// <summary>
        /// 查询
        /// </summary>
        public PageQueryResult<vip_infoParam> Select(vip_infoParam param)
        {
            // bResult starts as false and becomes true only after the query, the branch filter and
            // the mapping have all completed without throwing.
            PageQueryResult<vip_infoParam> result = new PageQueryResult<vip_infoParam>();
            result.bResult = false;
            try
            {
                DataTable dts;
                StringBuilder strSql = new StringBuilder();
                string tableName = string.Empty;
                // querType is compared as an exact, case-sensitive string. Null or any value not
                // listed here falls through to the last else branch, which runs a suffix search on
                // the member number, telephone and mobile. Every branch keeps only members whose
                // vip_status is '01'.
                if (param.querType == "name")
                {
                    // Name search matches vip_name or py_code. viptype_name comes from a
                    // correlated subquery whose alias b refers to vip_typeinfo, so a member whose
                    // type has no vip_typeinfo row is still returned, with viptype_name null.
                    strSql.Append(@"select a.softid,vip_no,vipin_id,vip_pass,viptype_no,(select viptype_name from vip_typeinfo b where a.softid=b.softid and b.viptype_no=a.viptype_no) viptype_name,
                                            vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,vip_status,valid_flag,start_date,end_date,
                                            vip_totamt,is_integral,vip_integral,sale_nums,is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid 
                                            from vip_info a ");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' and (vip_name like @vip_name or py_code like @vip_name) ");
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int, 11), new SqlParameter("@vip_name", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.softid;
                    // querValue is wrapped on both sides, so "li" becomes "%li%". A null querValue
                    // gives "%%", which matches every row whose vip_name or py_code is not null.
                    // Any % or _ inside querValue also acts as a wildcard.
                    parameters[1].Value = param.querValue != null ? "%" + param.querValue + "%" : "%%";
                    dts = new DbHelper(param.softid).QueryTable(strSql.ToString(), parameters);
                }
                else if (param.querType == "query")//按会员号或卡号查询
                {
                    // Looks up one value as vip_no, vip_mobile, vipin_id or vip_tel through four
                    // UNION ALL branches. The outer DISTINCT merges identical rows that more than
                    // one branch returned, for example when a member's number is also their
                    // mobile. The inner join to vip_typeinfo drops members with no matching type
                    // row, and only this branch adds sale_way.
                    Log.WriteDebug("会员号查询:" + param.querValue);
                    strSql.Append(" SELECT DISTINCT a.*,b.viptype_name,b.sale_way from (");
                    strSql.Append(@" select a.softid,vip_no,vipin_id,vip_pass,viptype_no,vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                                        vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                                        is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid  
                                                from vip_info a");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' and vip_no=@vip_no");
                    strSql.Append(" union all ");
                    strSql.Append(@" SELECT a.softid,vip_no,vipin_id,vip_pass,viptype_no,vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                                        vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                                         is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid  
                                            from vip_info a");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' and vip_mobile=@vip_no");
                    strSql.Append(" union all ");
                    strSql.Append(@" SELECT a.softid,vip_no,vipin_id,vip_pass,viptype_no,vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                                        vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                                         is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid  
                                            from vip_info a");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' and vipin_id=@vip_no");
                    strSql.Append(" union all ");
                    strSql.Append(@" SELECT a.softid,vip_no,vipin_id,vip_pass,viptype_no,vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                                         vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                                        is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid  
                                            from vip_info a");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' and vip_tel=@vip_no");
                    strSql.Append(" ) a,vip_typeinfo b where a.viptype_no=b.viptype_no and a.softid=b.softid");
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int, 11), new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.querValue;
                    dts = new DbHelper(param.softid).QueryTable(strSql.ToString(), parameters);
                    // Writes the full SQL text and the row count to the debug log.
                    Log.WriteDebug("SQL语句:" + strSql.ToString() + "\r\n查询结果条数:" + dts.Rows.Count);
                }
                else if (param.querType == "vipin_id")//商城用户名
                {
                    // Exact match on vipin_id, with the type name read through the same correlated
                    // subquery as the name search.
                    strSql.Append(@"select a.softid,vip_no,vipin_id,vip_pass,viptype_no,(select viptype_name from vip_typeinfo b where a.softid=b.softid and b.viptype_no=a.viptype_no) viptype_name,
                                             vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                             vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                        is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid  
                                        from vip_info as a");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' and vipin_id=@vipin_id");
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int, 11), new SqlParameter("@vipin_id", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.querValue;
                    dts = new DbHelper(param.softid).QueryTable(strSql.ToString(), parameters);
                }
                else if (param.querType == "vip_no")//会员号
                {
                    // Exact match on vip_no. ExitVipCard uses this branch to read the member it is
                    // about to close.
                    strSql.Append(@"select a.softid,vip_no,vipin_id,vip_pass,viptype_no,(select viptype_name from vip_typeinfo b where a.softid=b.softid and b.viptype_no=a.viptype_no) viptype_name,vip_name,
                                                        vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                                        vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                                        is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid 
                                            from vip_info a");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' and vip_no=@vip_no");
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int, 11), new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.querValue;
                    dts = new DbHelper(param.softid).QueryTable(strSql.ToString(), parameters);
                }
                else if (param.querType == "mobile")//手机号或电话
                {
                    // Two UNION ALL branches match querValue against vip_no, or against vip_mobile
                    // or vip_tel. DISTINCT merges a member found by both branches, and the inner
                    // join to vip_typeinfo drops members with no matching type.
                    strSql.Append(" SELECT DISTINCT a.*,b.viptype_name from (");
                    strSql.Append(@" select a.softid,vip_no,vipin_id,vip_pass,viptype_no,vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                                    vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                                    is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid   
                                            from vip_info a ");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' and vip_no=@vip_no");
                    strSql.Append(" union all ");
                    strSql.Append(@" SELECT a.softid,vip_no,vipin_id,vip_pass,viptype_no,vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                                     vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                                    is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid   
                                            from vip_info a ");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' and (vip_mobile=@vip_no or vip_tel =@vip_no  )");
                    strSql.Append(" ) a,vip_typeinfo b where a.viptype_no=b.viptype_no and a.softid=b.softid");
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int, 11), new SqlParameter("@vip_no", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.querValue;
                    dts = new DbHelper(param.softid).QueryTable(strSql.ToString(), parameters);
                }
                else if (param.querType == "all")//会员全部数据
                {
                    // Returns every active member of the softid, and only this branch adds
                    // py_code. Both UNION ALL branches select the same rows, and the outer
                    // DISTINCT leaves one copy of each distinct row. querValue is not used.
                    strSql.Append(" SELECT DISTINCT a.*,b.viptype_name from (");
                    strSql.Append(@" select a.softid,py_code,vip_no,vipin_id,vip_pass,viptype_no,vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                                    vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                                    is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid   
                                            from vip_info a ");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01'");
                    strSql.Append(" union all ");
                    strSql.Append(@" SELECT a.softid,py_code,vip_no,vipin_id,vip_pass,viptype_no,vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                                     vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                                    is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt,a.wx_openid   
                                            from vip_info a ");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' ");
                    strSql.Append(" ) a,vip_typeinfo b where a.viptype_no=b.viptype_no and a.softid=b.softid");
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int, 11) };
                    parameters[0].Value = param.softid;
                    dts = new DbHelper(param.softid).QueryTable(strSql.ToString(), parameters);
                }
                else//重新模糊查询
                {
                    // Fallback search. A % is added only in front of querValue, so "5678" matches
                    // a vip_no, vip_tel or vip_mobile that ends in 5678. A null querValue gives
                    // just "%". This branch does not select wx_openid.
                    strSql.Append(@"select a.softid,a.vip_no,vipin_id,vip_pass,viptype_no,(select viptype_name from vip_typeinfo b where a.softid=b.softid and b.viptype_no=a.viptype_no) viptype_name,
                                                        vip_name,vip_sex,vip_addr,vip_zip,vip_tel,vip_mobile,vip_fax,vip_email,vip_qq,vip_wx,birth_date,birth_date2,
                                                        vip_status,valid_flag,start_date,end_date,vip_totamt,is_integral,vip_integral,sale_nums,
                                                        is_spare,spare_amt,totalgive_amt,pub_branch,pub_date,vip_memo,a.viparea_no,least_amt,b.branch_all,a.credit_amt 
                                            from vip_info a");
                    strSql.Append(" left join vip_branchlimit_master b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                    strSql.Append(" where a.softid=@softid and vip_status='01' and (vip_no like @sechKey or vip_tel like @sechKey or vip_mobile like @sechKey)");
                    SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@softid", SqlDbType.Int, 11), new SqlParameter("@sechKey", SqlDbType.VarChar, 30) };
                    parameters[0].Value = param.softid;
                    parameters[1].Value = "%" + param.querValue;
                    dts = new DbHelper(param.softid).QueryTable(strSql.ToString(), parameters);
                    Log.WriteDebug("SQL语句:" + strSql.ToString() + "\r\n查询结果条数:" + dts.Rows.Count);
                }
                // Every branch selects viparea_no, branch_all, pub_branch, is_spare and
                // is_integral, and GetVipDateTable needs these to filter and adjust the rows for
                // param.branch_no before GetList builds the result list.
                dts = GetVipDateTable(param.softid, param.branch_no, dts);
                result.LstResult = GetList(dts);
                result.bResult = true;
            }
            catch (SqlException e)
            {
                // Catch order matters: a SqlException, including one rethrown by GetBranch_Type,
                // is reported as the EXCEPTION_DB code, and any other exception as the
                // EXCEPTION_GETCONFIG code. Each is logged, and errMsg holds the code as a number
                // string.
                MILELOR.Utility.Log.WriteLog(typeof(DalVipInfo), e);
                ErrorCode code = ErrorCode.EXCEPTION_DB;
                result.errMsg = ((int)code).ToString();
            }
            catch (Exception e)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalVipInfo), e);
                ErrorCode code = ErrorCode.EXCEPTION_GETCONFIG;
                result.errMsg = ((int)code).ToString();
            }
            return result;
        }

        /// <summary>
        /// 会员销户
        /// </summary>
        public bool ExitVipCard(vip_infoParam model)
        {
            // Closes a membership. The member is read through Select, a flow row records the
            // values being cleared, and the record is zeroed with its status set to '00'; the two
            // writes and the key update run in one ExecuteSqlTran call. The method returns false
            // when the member is not found, when the batch returns zero or less, or when an
            // exception occurs.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo cmd = null;
            List<CommandInfo> list = new List<CommandInfo>();
            vip_infoParam info = null;
            try
            {
                // branch_no is passed on, so GetVipDateTable applies the branch rules. A member
                // who is not visible from this branch is treated as not found, just like an
                // inactive or missing member.
                PageQueryResult<vip_infoParam> pqResult = Select(new vip_infoParam { softid = model.softid, querType = "vip_no", querValue = model.vip_no, branch_no = model.branch_no });
                if (pqResult.bResult && pqResult.LstResult != null && pqResult.LstResult.Count > 0)
                {
                    info = pqResult.LstResult[0];
                }
                if (info != null)
                {
                    // This flow row takes the integral, total amount, spare amount and gift amount
                    // from the record as Select read it, outside the transaction, so the history
                    // holds the balances that the update below sets to zero.
                    strSql.Append("insert into vip_flow(");
                    strSql.Append("softid,flow_id,vip_no,branch_no,jh_no,oper_date,oper_id,oper_type,vip_integral,vip_amt,spare_cash,oper_txt,pay_way,give_cash)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@flow_id,@vip_no,@branch_no,@jh_no,@oper_date,@oper_id,@oper_type,@vip_integral,@vip_amt,@spare_cash,@oper_txt,@pay_way,@give_cash)");
                    parameters = new SqlParameter[] {
                        new SqlParameter("@softid", SqlDbType.Int,4),
                        new SqlParameter("@flow_id", SqlDbType.Int,4),
                        new SqlParameter("@vip_no", SqlDbType.VarChar,30),
                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                        new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                        new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
                        new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
                        new SqlParameter("@vip_amt", SqlDbType.Decimal,13),
                        new SqlParameter("@spare_cash", SqlDbType.Decimal,13),
                        new SqlParameter("@oper_txt", SqlDbType.VarChar,200),
                        new SqlParameter("@pay_way", SqlDbType.VarChar,3),
                        new SqlParameter("@give_cash", SqlDbType.Decimal,8)};

                    parameters[0].Value = model.softid;
                    // flow_id comes from GetAutoKey, and the matching UpdateFlowId for vip_flow is
                    // queued right after this insert.
                    parameters[1].Value = SrvCommand.GetAutoKey(model.softid, "vip_flow");
                    parameters[2].Value = model.vip_no;
                    parameters[3].Value = model.branch_no;
                    parameters[4].Value = model.jh_no;
                    parameters[5].Value = DateTime.Now;
                    parameters[6].Value = model.oper_id;
                    parameters[7].Value = "90";
                    parameters[8].Value = info.vip_integral;
                    parameters[9].Value = info.vip_totamt;
                    parameters[10].Value = info.spare_amt;
                    parameters[11].Value = "会员销户清除积分与余额";
                    parameters[12].Value = "100";//备用现金
                    parameters[13].Value = info.totalgive_amt;//赠送现金

                    cmd = new CommandInfo(Utils.ToStringEx(strSql), parameters);
                    list.Add(cmd);

                    cmd = new CommandInfo();
                    cmd = SrvCommand.UpdateFlowId(model.softid, "vip_flow");
                    list.Add(cmd);

                    // Zeroes spare_amt, totalgive_amt, vip_totamt and vip_integral and sets
                    // vip_status to '00'. Every Select branch requires '01', so a closed member no
                    // longer appears in Select, and a second call for the same member logs "not
                    // found" and returns false.
                    strSql = new StringBuilder();
                    strSql.Append("update vip_info set ");
                    strSql.Append("spare_amt=0,totalgive_amt = 0,");
                    strSql.Append("vip_totamt = 0,");
                    strSql.Append("vip_integral = 0,");
                    strSql.Append("vip_status = '00' ");
                    strSql.Append("where vip_no=@vip_no and softid=@softid");
                    parameters = new SqlParameter[]{
                        new SqlParameter("@softid", SqlDbType.Int,4),
                        new SqlParameter("@vip_no", SqlDbType.VarChar,30)};

                    parameters[0].Value = model.softid;
                    parameters[1].Value = model.vip_no;

                    cmd = new CommandInfo(Utils.ToStringEx(strSql), parameters);
                    list.Add(cmd);

                    // Runs the flow insert, the key update and the closing update, in that order,
                    // in one ExecuteSqlTran call.
                    DbHelper dh = new DbHelper(model.softid);
                    if (dh.ExecuteSqlTran(list) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Logs a Chinese message saying the member was not found. Callers receive the
                    // same false as for a failed batch or an exception.
                    MILELOR.Utility.Log.WriteLog(typeof(DalVipInfo), "未找到会员");
                    return false;
                }
            }
            catch (Exception e)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalVipInfo), e);
                return false;
            }
        }
        /// <summary>
        /// 判断手机是否已绑定
        /// </summary>
        public BizResult ExistsTELPhone(vip_infoParam param)
        {
            // Looks for a member whose wx_openid is null or empty and whose phone matches. oResult
            // gets the first vip_no found, or an empty string, and bResult is true once the query
            // has run. A softid of 0, or a tel and mobile that are both empty, returns early with
            // bResult false and a Chinese errMsg.
            BizResult result = new BizResult();
            result.bResult = false;
            string sql = "select vip_no from vip_info where (wx_openid is null or wx_openid='') ";
            if (param.softid == 0)
            {
                result.errMsg = "没有找到企业ID";
                return result;
            }
            if (string.IsNullOrEmpty(param.vip_tel) && string.IsNullOrEmpty(param.vip_mobile))
            {
                result.errMsg = "没有找到手机号或者电话";
                return result;
            }
            List<SqlParameter> pars = new List<SqlParameter>();
            // softid is an int and is formatted into the SQL text; the phone values below are
            // added as parameters.
            sql += string.Format(" and softid={0} ", param.softid);
            // Each non-empty number adds its own AND condition. When both are given, one row must
            // match both; for example, tel "123" with an empty mobile filters on vip_tel only.
            if (!string.IsNullOrEmpty(param.vip_tel))
            {
                sql += " and vip_tel=@vip_tel ";
                pars.Add(new SqlParameter("@vip_tel", param.vip_tel));
            }
            if (!string.IsNullOrEmpty(param.vip_mobile))
            {
                sql += " and vip_mobile=@vip_mobile ";
                pars.Add(new SqlParameter("@vip_mobile", param.vip_mobile));
            }
            DbHelper dh = new DbHelper(param.softid);
            DataTable dta = dh.QueryTable(sql, pars.ToArray());
            if (dta != null && dta.Rows.Count > 0)
            {
                // Only the first row is read. The query has no ORDER BY, so when several members
                // match, which vip_no comes back is not fixed.
                result.oResult = Utils.ToStringEx(dta.Rows[0]["vip_no"]);
            }
            else
            {
                result.oResult = string.Empty;
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 获取当前会员的流水号
        /// </summary>
        public BizResult SelVipNo(int softid)
        {
            // Puts into oResult whatever GetAutoKey returns for vip_info; this method does not
            // call UpdateFlowId.
            BizResult result = new BizResult();
            result.oResult = SrvCommand.GetAutoKey(softid, "vip_info");
            return result;
        }
        /// <summary>
        /// 获取最大短会员号
        /// </summary>
        public BizResult GetSortMax(int softid)
        {
            // Finds the highest short vip_no: shorter than 10 characters and with no ASCII
            // letters. Sorting by length first makes "1000" come before "999", and among equal
            // lengths the string order of plain digits matches numeric order. Only letters are
            // excluded, so values with other non-digit characters can still be chosen.
            BizResult br = new BizResult();
            string sql = "select top 1 vip_no from vip_info where softid=" + softid + " and LEN(vip_no)<10 and PATINDEX('%[A-Za-z]%', vip_no)= 0  order by LEN(vip_no) desc, vip_no desc";
            br.oResult = Utils.ToStringEx(new DbHelper(softid).GetSingle(sql));
            return br;
        }

        /// <summary>
        /// Filters and adjusts Select rows for the calling branch, working on the given table in
        /// place and returning it. A row whose viparea_no is "0" is kept as it is. For other rows,
        /// branch_all decides: "0" needs exactly one detail row for this branch, "1" needs
        /// pub_branch to equal branch_no, "2" needs the current branch's type to be "1", and "*"
        /// keeps every row. Any other branch_all value leaves the row untouched.
        /// </summary>
        private DataTable GetVipDateTable(int softid, string branch_no, DataTable dts)
        {
            DataTable dtb = null;
            DataTable dsNew = new DataTable();
            // The branch type is looked up once, before the loop, even when there are no rows;
            // only rows whose branch_all is "2" use it.
            string type = GetBranch_Type(softid, branch_no);
            if (dts != null && dts.Rows != null && dts.Rows.Count > 0)
            {
                for (int i = 0; i < dts.Rows.Count; i++)
                {
                    SqlParameter[] pars = null;
                    StringBuilder strSql = new StringBuilder();
                    if (dts.Rows[i]["viparea_no"] != null && Utils.ToStringEx(dts.Rows[i]["viparea_no"]) != "0")
                    {
                        if (dts.Rows[i]["branch_all"] != null && Utils.ToStringEx(dts.Rows[i]["branch_all"]) == "0")//指定门店会员范围
                        {
                            strSql.Append("select a.softid,a.viparea_no,b.can_spare as is_spare,b.can_integral as is_integral from vip_branchlimit_master a inner join vip_branchlimit_detail b on a.softid = b.softid and a.viparea_no = b.viparea_no");
                            strSql.Append(" where a.softid = @softid and a.viparea_no = @viparea_no and b.branch_jg = @branch_jg");
                            pars = new SqlParameter[] {
                                new SqlParameter("@softid", SqlDbType.Int, 4),
                                new SqlParameter("@viparea_no", SqlDbType.VarChar, 4),
                                new SqlParameter("@branch_jg", SqlDbType.VarChar, 4)
                            };
                            pars[0].Value = softid;
                            pars[1].Value = Utils.ToStringEx(dts.Rows[i]["viparea_no"]);
                            pars[2].Value = branch_no;
                            dtb = new DbHelper(softid).QueryTable(strSql.ToString(), pars);
                            // Exactly one detail row lets the member through and may replace its
                            // flags. Zero rows, or more than one, removes the member.
                            if (dtb != null && dtb.Rows.Count == 1)
                            {
                                // A flag is replaced only when the limit row has a non-empty
                                // value; otherwise the member keeps its own is_spare and
                                // is_integral.
                                if (!string.IsNullOrEmpty(Utils.ToStringEx(dtb.Rows[0]["is_spare"])))
                                {
                                    dts.Rows[i]["is_spare"] = dtb.Rows[0]["is_spare"];
                                }
                                if (!string.IsNullOrEmpty(Utils.ToStringEx(dtb.Rows[0]["is_integral"])))
                                {
                                    dts.Rows[i]["is_integral"] = dtb.Rows[0]["is_integral"];
                                }
                            }
                            else
                            {
                                // Removing row i moves the next row into index i, so i is stepped
                                // back to check that index again. For example, with rows A, B, C,
                                // removing A at i=0 sets i to -1, the loop raises it back to 0,
                                // and B is checked next.
                                dts.Rows.Remove(dts.Rows[i]);
                                i = i - 1;
                            }
                        }
                        else if (dts.Rows[i]["branch_all"] != null && Utils.ToStringEx(dts.Rows[i]["branch_all"]) == "1")//归属门店会员范围
                        {
                            // DBNull.ToString() gives an empty string, so a member with no
                            // pub_branch is kept only if branch_no is also empty. Unlike case "0",
                            // a master lookup that does not return exactly one row keeps the
                            // member with its own flags.
                            if (dts.Rows[i]["pub_branch"].ToString() == branch_no)
                            {
                                strSql.Append("select softid,viparea_no,can_spare as is_spare,can_integral as is_integral from vip_branchlimit_master where softid = @softid and viparea_no = @viparea_no");
                                pars = new SqlParameter[] {
                                    new SqlParameter("@softid", SqlDbType.Int, 4),
                                    new SqlParameter("@viparea_no", SqlDbType.VarChar, 4)
                                };
                                pars[0].Value = softid;
                                pars[1].Value = Utils.ToStringEx(dts.Rows[i]["viparea_no"]);
                                dtb = new DbHelper(softid).QueryTable(strSql.ToString(), pars);
                                if (dtb != null && dtb.Rows.Count == 1)
                                {
                                    if (!string.IsNullOrEmpty(Utils.ToStringEx(dtb.Rows[0]["is_spare"])))
                                    {
                                        dts.Rows[i]["is_spare"] = dtb.Rows[0]["is_spare"];
                                    }
                                    if (!string.IsNullOrEmpty(Utils.ToStringEx(dtb.Rows[0]["is_integral"])))
                                    {
                                        dts.Rows[i]["is_integral"] = dtb.Rows[0]["is_integral"];
                                    }
                                }
                            }
                            else
                            {
                                dts.Rows.Remove(dts.Rows[i]);
                                i = i - 1;
                            }
                        }
                        else if (dts.Rows[i]["branch_all"] != null && Utils.ToStringEx(dts.Rows[i]["branch_all"]) == "2")//连锁体系会员范围
                        {
                            // GetBranch_Type returns an empty string when the branch is not found,
                            // or is not active, so such a branch, or any branch whose type is not
                            // "1", removes the member.
                            if (type == "1" && !string.IsNullOrEmpty(type))
                            {
                                strSql.Append("select softid,viparea_no,can_spare as is_spare,can_integral as is_integral from vip_branchlimit_master where softid = @softid and viparea_no = @viparea_no");
                                pars = new SqlParameter[] {
                                    new SqlParameter("@softid", SqlDbType.Int, 4),
                                    new SqlParameter("@viparea_no", SqlDbType.VarChar, 4)
                                };
                                pars[0].Value = softid;
                                pars[1].Value = Utils.ToStringEx(dts.Rows[i]["viparea_no"]);
                                dtb = new DbHelper(softid).QueryTable(strSql.ToString(), pars);
                                if (dtb != null && dtb.Rows.Count == 1)
                                {
                                    if (!string.IsNullOrEmpty(Utils.ToStringEx(dtb.Rows[0]["is_spare"])))
                                    {
                                        dts.Rows[i]["is_spare"] = dtb.Rows[0]["is_spare"];
                                    }
                                    if (!string.IsNullOrEmpty(Utils.ToStringEx(dtb.Rows[0]["is_integral"])))
                                    {
                                        dts.Rows[i]["is_integral"] = dtb.Rows[0]["is_integral"];
                                    }
                                }
                            }
                            else
                            {
                                dts.Rows.Remove(dts.Rows[i]);
                                i = i - 1;
                            }
                        }
                        else if (dts.Rows[i]["branch_all"] != null && Utils.ToStringEx(dts.Rows[i]["branch_all"]) == "*")//完全开放会员范围
                        {
                            // Open scope never removes a member; the master row can only replace
                            // the two flags.
                            strSql.Append("select softid,viparea_no,can_spare as is_spare,can_integral as is_integral from vip_branchlimit_master where softid = @softid and viparea_no = @viparea_no");
                            pars = new SqlParameter[] {
                                new SqlParameter("@softid", SqlDbType.Int, 4),
                                new SqlParameter("@viparea_no", SqlDbType.VarChar, 4)
                            };
                            pars[0].Value = softid;
                            pars[1].Value = Utils.ToStringEx(dts.Rows[i]["viparea_no"]);
                            dtb = new DbHelper(softid).QueryTable(strSql.ToString(), pars);
                            if (dtb != null && dtb.Rows.Count == 1)
                            {
                                if (!string.IsNullOrEmpty(Utils.ToStringEx(dtb.Rows[0]["is_spare"])))
                                {
                                    dts.Rows[i]["is_spare"] = dtb.Rows[0]["is_spare"];
                                }
                                if (!string.IsNullOrEmpty(Utils.ToStringEx(dtb.Rows[0]["is_integral"])))
                                {
                                    dts.Rows[i]["is_integral"] = dtb.Rows[0]["is_integral"];
                                }
                            }
                        }
                    }
                }
                if (dsNew != null && dsNew.Rows != null && dsNew.Rows.Count > 0)
                {
                    for (int j = 0; j < dsNew.Rows.Count; j++)
                    {
                        dts.Rows.Remove(dsNew.Rows[j]);
                    }
                }
            }
            // The caller's table is returned after being changed in place: rows removed and flags
            // replaced.
            return dts;
        }
        #region 用户积分规则

        /// <summary>
        /// 根据门店、会员类型以及商品信息获取一份站队的积分规则
        /// </summary>
        /// <param name="param">param参数需要设置：
        /// softid： form ; 
        /// branch_no ： form ;
        /// viptype_no : form ;
        /// cls_no: 商品的大类代号；
        /// brand_no：商品的品牌代号
        /// </param>
        /// <returns></returns>
        public List<Vip_IntegralRule> GetIntegralRule(vip_infoParam param)
        {
            // Combines three rule sets with UNION, which also removes duplicate rows. Class rules
            // ('01') match cls_no, and brand rules ('02') match brand_no; both need is_integral
            // '1', a branch_no equal to the parameter or '*', and a viptype_no equal to the
            // parameter or '%'. '%' is compared with IN, so it matches only a stored '%' and not
            // as a LIKE pattern. Rules of type '00' are filtered by softid alone. Rows whose
            // integral_rate is zero or less are dropped before the ascending sort.
            DataTable dt = null;
            SqlParameter[] pars = null;
            StringBuilder strSql = new StringBuilder();
            //注意这里有个排序，按照从小到大是为了同时满足可能出现多种规则，按照从小到大排序取最后一个
            strSql.Append(@"select softid,rule_type,is_integral,integral_rate,rate_type,more_amt from (");

            strSql.Append(
                @"  select softid,rule_type,is_integral,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid and is_integral='1' and branch_no in(@branch_no,'*')
  and viptype_no in(@viptype_no,'%') and rule_type='01' and data_no=@cls_no
  union
  select softid,rule_type,is_integral,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid and is_integral='1' and branch_no in(@branch_no,'*')
  and viptype_no in(@viptype_no,'%')  and rule_type='02'  and data_no=@brand_no
  union
  select softid,rule_type,is_integral,integral_rate,rate_type,more_amt from vip_integralrule where softid=@softid  and  rule_type='00'
   )aa where aa.integral_rate>0 order by integral_rate asc");

            pars = new SqlParameter[] {
                    new SqlParameter("@softid", SqlDbType.Int, 4),
                    new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                    new SqlParameter("@viptype_no", SqlDbType.VarChar,3),
                     new SqlParameter("@cls_no", SqlDbType.VarChar,30),
                    new SqlParameter("@brand_no", SqlDbType.VarChar,30)
            };
            pars[0].Value = param.softid;
            pars[1].Value = param.branch_no;
            pars[2].Value = param.viptype_no;
            pars[3].Value = param.cls_no;
            pars[4].Value = param.brand_no;
            DbHelper dh = new DbHelper(param.softid);
            dt = dh.QueryTable(strSql.ToString(), pars);
            return GetRuleModel(dt);
        }
        #endregion
        #region 获取积分豆
        /// <summary>
        /// Returns the integral bean rows for the branch, or '*', and the member type, or '%',
        /// sorted by dou_nums from highest to lowest, and converted by GetDouModel. There is no
        /// filter on date or week here; start_date, end_date and week_str are simply returned.
        /// </summary>
        public List<vip_integraldou> GetIntegralDou(vip_infoParam param)
        {
            DataTable dt = null;
            SqlParameter[] pars = null;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(
            @"  select dou_type,start_date as start_date,end_date as end_date,week_str,dou_nums from vip_integraldou where softid=@softid and branch_no in(@branch_no,'*') and viptype_no in(@viptype_no,'%')");
            strSql.Append(
            @"  order by dou_nums desc");
            pars = new SqlParameter[] {
                    new SqlParameter("@softid", SqlDbType.Int, 4),
                    new SqlParameter("@branch_no", SqlDbType.VarChar, 6),
                    new SqlParameter("@viptype_no", SqlDbType.VarChar,3)
            };
            pars[0].Value = param.softid;
            pars[1].Value = param.branch_no;
            pars[2].Value = param.viptype_no;
            DbHelper dh = new DbHelper(param.softid);
            dt = dh.QueryTable(strSql.ToString(), pars);
            return GetDouModel(dt);
        }
        #endregion
        /// <summary>
        /// 是否存在收款记录
        /// </summary>
        public bool isPay(int softid,string vipNo,string sheetNo)
        {
            // True when GetCount finds at least one vip_flow row for this member and sheet number.
            // As in Exists, nulls become empty strings and single quotes are doubled before they
            // go into the filter text.
            DbHelper dh = new DbHelper(softid);
            return dh.GetCount(softid, "vip_flow", string.Format("softid={0} and vip_no='{1}' and sheet_no='{2}'", softid, (vipNo ?? string.Empty).Replace("'", "''"), (sheetNo ?? string.Empty).Replace("'", "''"))) > 0;
        }
        /// <summary>
        /// Returns branch_type for an active ('01') branch when exactly one row matches and the
        /// value is not empty, and an empty string otherwise. Exceptions are logged and rethrown,
        /// so inside Select they reach Select's own handlers.
        /// </summary>
        public string GetBranch_Type(int softid, string branch_no)
        {
            string branchType = string.Empty;
            try
            {
                DataTable dtb = null;
                SqlParameter[] pars = null;
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select softid,branch_no,branch_type,branch_name,parent_no,branch_addr,branch_zip,branch_tel,branch_fax,branch_man, ");
                strSql.Append("branch_email,branch_status  FROM bi_branch where softid=@softid and branch_status='01' and branch_no=@branch_no order by branch_no ");
                pars = new SqlParameter[]{
                        new SqlParameter("@softid", SqlDbType.Int, 4),
                        new SqlParameter("@branch_no", SqlDbType.VarChar,6)
                    };
                pars[0].Value = softid;
                pars[1].Value = branch_no;
                dtb = new DbHelper(softid).QueryTable(strSql.ToString(), pars);
                if (dtb != null && dtb.Rows != null && dtb.Rows.Count == 1)
                {
                    if (!string.IsNullOrEmpty(Utils.ToStringEx(dtb.Rows[0]["branch_type"])))
                    {
                        branchType = Utils.ToStringEx(dtb.Rows[0]["branch_type"]);
                    }
                }
            }
            catch (SqlException e)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalVipInfo), e);
                throw;
            }
            catch (Exception e)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalVipInfo), e);
                throw;
            }
            return branchType;
        }
        #endregion  BasicMethod
    }
}
