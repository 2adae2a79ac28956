/*
 * Creates customer and supplier rows in bi_t_supcust_info, and reads three lookup tables (regions,
 * company types and fp entries) whose codes those rows can hold. Both insert methods first call
 * GetSupNo with the flag they will store ("C" or "S"). GetSupNo asks the stored procedure
 * get_freeno_old for the next number and asks once more if that number is already used for the
 * same flag; its string output becomes supcust_no. Each insert then runs as a one-command
 * transaction and, on success, runs pr_version_update_commit if that procedure exists.
 * ExistSupName lets a caller look up an existing row by name and flag. Every public method turns
 * away a softid other than -7 before it touches the database; AddKuHuDangAn does this through
 * GetSupNo.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Text;

using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
namespace MILELOR.Mobile.BLL.ZY
{
   public class BizKeHuDangAn : MILELOR.Mobile.BLL.IKeHuDangAn
    {
        /// <summary>
        /// Inserts a customer row whose supcust_flag is always "C". Any supcust_no the caller sets
        /// is replaced by the generated one. This method does no softid check of its own; GetSupNo
        /// rejects a softid other than -7, and its error message is passed back.
        /// </summary>
        public override Result AddKuHuDangAn(MILELOR.Mobile.Model.bi_t_supcust_info param)
        {
            Result result = new Result();
            List<CommandInfo> sqlList = new List<CommandInfo>();
            // The result starts as a failure, so every early return below reports failure unless
            // it is set otherwise.
            result.bResult = false;
            result.errMsg = "新增档案失败";
            // The flag passed here must match the flag written at parameters[1], because GetSupNo
            // checks for duplicate numbers under that flag.
            Result res_supno = GetSupNo(param.softid, "C");
            if (!res_supno.bResult)
            {
                // If number generation fails, approveErr and errMsg are copied through. For
                // example, an empty procedure output gives approveErr "2" and errMsg "获取失败".
                result.approveErr = res_supno.approveErr;
                result.errMsg = res_supno.errMsg;
                return result;
            }
            else if (!string.IsNullOrWhiteSpace(res_supno.approveErr))
            {
                // This branch covers a GetSupNo result that reports success but still carries an
                // approveErr. No row is inserted in that case.
                result.approveErr = res_supno.approveErr;
                result.errMsg = res_supno.errMsg;
                return result;
            }
            // The generated number is stored on param, so parameters[0] below takes it from there.
            param.supcust_no = UtilityHandler.ToStringEx(res_supno.oResult);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,max_change,data_lock,init_money,cust_level,sale_no,cg_money1,cg_type1,total_rate1,return_money1,cg_type2,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@max_change,@data_lock,@init_money,@cust_level,@sale_no,@cg_money1,@cg_type1,@total_rate1,@return_money1,@cg_type2,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch)");
            // Values are assigned by array index further down. Each SqlParameter's position must
            // therefore match its placeholder in the column list.
            SqlParameter[] parameters = {
					new SqlParameter("@supcust_no", SqlDbType.VarChar,8),
					new SqlParameter("@supcust_flag", SqlDbType.VarChar,1),
					new SqlParameter("@sup_name", SqlDbType.VarChar,60),
					new SqlParameter("@region_no", SqlDbType.VarChar,8),
					new SqlParameter("@sup_type", SqlDbType.VarChar,4),
					new SqlParameter("@sup_man", SqlDbType.VarChar,18),
					new SqlParameter("@sup_addr", SqlDbType.VarChar,200),
					new SqlParameter("@zip", SqlDbType.VarChar,10),
					new SqlParameter("@sup_email", SqlDbType.VarChar,30),
					new SqlParameter("@sup_tel", SqlDbType.VarChar,30),
					new SqlParameter("@sup_fax", SqlDbType.VarChar,30),
					new SqlParameter("@sup_acct_back", SqlDbType.VarChar,60),
					new SqlParameter("@sup_acct_no", SqlDbType.VarChar,60),
					new SqlParameter("@sup_tax_no", SqlDbType.VarChar,60),
					new SqlParameter("@display_flag", SqlDbType.VarChar,1),
					new SqlParameter("@check_out_flag", SqlDbType.VarChar,1),
					new SqlParameter("@check_out_date", SqlDbType.Decimal,5),
					new SqlParameter("@check_out_day", SqlDbType.Decimal,5),
					new SqlParameter("@credit_amt", SqlDbType.Decimal,9),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@fp", SqlDbType.VarChar,2),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other2", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60),
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
					new SqlParameter("@num3", SqlDbType.Decimal,9),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@max_change", SqlDbType.Decimal,9),
					new SqlParameter("@data_lock", SqlDbType.VarChar,4),
					new SqlParameter("@init_money", SqlDbType.Decimal,9),
					new SqlParameter("@cust_level", SqlDbType.VarChar,1),
					new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					new SqlParameter("@cg_money1", SqlDbType.Decimal,9),
					new SqlParameter("@cg_type1", SqlDbType.VarChar,1),
					new SqlParameter("@total_rate1", SqlDbType.Decimal,9),
					new SqlParameter("@return_money1", SqlDbType.Decimal,9),
					new SqlParameter("@cg_type2", SqlDbType.VarChar,1),
					new SqlParameter("@batch", SqlDbType.Decimal,9),
					new SqlParameter("@pycode", SqlDbType.VarChar,60),
					new SqlParameter("@parent_no", SqlDbType.VarChar,8),
					new SqlParameter("@consign_no", SqlDbType.VarChar,4),
					new SqlParameter("@sup_mobile", SqlDbType.VarChar,30),
					new SqlParameter("@card_id", SqlDbType.VarChar,20),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6)};
            // If you add or remove a column, insert the parameter at the same position and shift
            // every index that follows.
            parameters[0].Value = param.supcust_no;
            // The flag is a literal here; param.supcust_flag is not read.
            parameters[1].Value = "C";
            parameters[2].Value = param.sup_name;
            parameters[3].Value = param.region_no;
            parameters[4].Value = param.sup_type;
            parameters[5].Value = param.sup_man;
            parameters[6].Value = param.sup_addr;
            parameters[7].Value = param.zip;
            parameters[8].Value = param.sup_email;
            parameters[9].Value = param.sup_tel;
            parameters[10].Value = param.sup_fax;
            parameters[11].Value = param.sup_acct_back;
            parameters[12].Value = param.sup_acct_no;
            parameters[13].Value = param.sup_tax_no;
            parameters[14].Value = param.display_flag;
            parameters[15].Value = param.check_out_flag;
            parameters[16].Value = param.check_out_date;
            parameters[17].Value = param.check_out_day;
            parameters[18].Value = param.credit_amt;
            parameters[19].Value = param.sale_man;
            parameters[20].Value = param.fp;
            parameters[21].Value = param.other1;
            parameters[22].Value = param.other2;
            parameters[23].Value = param.other3;
            parameters[24].Value = param.num1;
            parameters[25].Value = param.num2;
            parameters[26].Value = param.num3;
            parameters[27].Value = param.update_time;
            parameters[28].Value = param.max_change;
            parameters[29].Value = param.data_lock;
            parameters[30].Value = param.init_money;
            parameters[31].Value = param.cust_level;
            parameters[32].Value = param.sale_no;
            parameters[33].Value = param.cg_money1;
            parameters[34].Value = param.cg_type1;
            parameters[35].Value = param.total_rate1;
            parameters[36].Value = param.return_money1;
            parameters[37].Value = param.cg_type2;
            parameters[38].Value = param.batch;
            parameters[39].Value = param.pycode;
            parameters[40].Value = param.parent_no;
            parameters[41].Value = param.consign_no;
            parameters[42].Value = param.sup_mobile;
            parameters[43].Value = param.card_id;
            parameters[44].Value = param.create_branch;
            // The list holds only this one command. ExecuteSqlTran runs it as a transaction, so a
            // failed insert writes nothing.
            sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
            // The logged text contains the @ placeholders, not the parameter values.
            Log.WriteDebug(typeof(BizKeHuDangAn), "ZY新增客户档案：" + strSql.ToString());
            // There is no try block in this method, so exceptions from the insert reach the caller
            // instead of becoming a Result. Only a count above zero counts as success.
            int cnt = DbHelperSQL.ExecuteSqlTran(sqlList);

            if (cnt > 0)
            {

                // The sysobjects lookup lets databases without pr_version_update_commit skip the
                // call. The call runs after the insert transaction has finished, and its outcome
                // does not change the result.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                        DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");//升级数据修改日期，保证升级数据拿的到
                result.bResult = true;
                result.errMsg = "新增成功";
            }
            else
            {
                // This branch is reached when the transaction returns zero or less.
                result.errMsg = "新增失败";
            }
            return result;
        }


        /// <summary>
        /// 获取供应商系统编号
        /// </summary>
        /// <returns></returns>
        public Result GetSupNo(int softid, string as_date)
        {
            // Produces the next free supcust_no for a flag. as_date carries the flag ("C" or "S")
            // into the procedure's @as_parm and into both duplicate checks. On success, oResult
            // holds the number as a string and sErrCode is "1000".
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string item_no = string.Empty;
            try
            {
                // Any softid other than -7 stops here, with bResult false and approveErr left
                // unset.
                if (softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // The procedure gets fixed inputs (8, 4, "0001") plus the flag. @autobm is an
                // output parameter, which RunProcedureValue reads by name into item_no.
                SqlParameter[] parameters = {
                                        new SqlParameter("@ai_type", SqlDbType.Int),
                                        new SqlParameter("@ai_len", SqlDbType.Int),
                                        new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
                                        new SqlParameter("@as_parm", SqlDbType.VarChar,20),
                                        new SqlParameter("@autobm", SqlDbType.VarChar,20)};
                parameters[0].Value = 8;
                parameters[1].Value = 4;
                parameters[2].Value = "0001";
                parameters[3].Value = as_date;
                parameters[4].Direction = ParameterDirection.Output;

                int cnt = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref item_no);
                Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + item_no);
                // An empty or whitespace output sets approveErr "2" and leaves bResult false.
                // Callers then stop before inserting.
                if (string.IsNullOrWhiteSpace(item_no))
                {
                    result.approveErr = "2";//生成序列有误，请联系供应商群临时解决！
                    return result;
                }

                // The generated number is checked against existing rows with the same flag. If it
                // is already present, the procedure is called one more time.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info", "supcust_no='" + item_no + "' and supcust_flag='" + as_date + "'")) > 0)
                {
                    // The array is built fresh because a SqlParameter already used by the first
                    // procedure call cannot be added to another command's parameter collection.
                    parameters = new SqlParameter[]{
					new SqlParameter("@ai_type", SqlDbType.Int),
					new SqlParameter("@ai_len", SqlDbType.Int),
					new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
					new SqlParameter("@as_parm", SqlDbType.VarChar,20),                        
					new SqlParameter("@autobm", SqlDbType.VarChar,20)};
                    parameters[0].Value = 8;
                    parameters[1].Value = 4;
                    parameters[2].Value = "0001";
                    parameters[3].Value = as_date;
                    parameters[4].Direction = ParameterDirection.Output;
                    cnt = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref item_no);
                    Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + item_no);
                    if (string.IsNullOrWhiteSpace(item_no))
                    {
                        result.approveErr = "2";
                        return result;
                    }

                    // There is no third attempt. For example, if the first call yields a taken
                    // number and the second yields another taken number, approveErr becomes "1".
                    // If the second number is free, it is returned instead.
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info", "supcust_no='" + item_no + "' and supcust_flag='" + as_date + "'")) > 0)
                    {
                        result.approveErr = "1";
                        return result;
                    }
                }
                // oResult carries the number as a string. AddKuHuDangAn and AddHuoShangDangAn
                // convert it with ToStringEx before storing it.
                result.oResult = item_no;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx(1000);
            }
            catch (Exception ex)
            {
                // An exception from the procedure or a count query ends here, with bResult false,
                // code "2002" and approveErr still empty. Callers then return with this errMsg.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return result;

        }

        public override Result GetRegionInfo(int softid)
        {
            // Returns all regions as a JSON list. The same pattern is repeated in GetCompanyType
            // and GetFpInfo.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                if (softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Every row is read, with no filter and no ORDER BY, so the order of the list is
                // whatever the query returns.
                DataTable dt = DbHelperSQL.QueryTable("SELECT region_no,region_name FROM bi_t_region_info");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> listreg = new List<RegionInfoResult>();
                    RegionInfoResult reg = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each row becomes one RegionInfoResult. Both columns go through
                        // ToStringEx before being stored.
                        reg = new RegionInfoResult();
                        reg.region_no = UtilityHandler.ToStringEx(dr["region_no"]);
                        reg.region_name = UtilityHandler.ToStringEx(dr["region_name"]);
                        listreg.Add(reg);
                    }
                    // oResult is a JSON string, not a list. For example, two region rows produce a
                    // two-element array of objects with region_no and region_name.
                    result.oResult = JsonHelp.ToString(listreg);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    // An empty table still counts as success (bResult true) with code "5001".
                    // errMsg keeps its initial "获取失败".
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx(5001);
                }
            }
            catch (Exception ex)
            {
                // This logs the exception and returns code "2002" with bResult false.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return result;
        }

        public override Result GetCompanyType(int softid)
        {
            // Returns company types in the same JSON form as GetRegionInfo, built with the same
            // result class.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                if (softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                DataTable dt = DbHelperSQL.QueryTable("SELECT [type_no],[type_name] FROM bi_t_company_type");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> listreg = new List<RegionInfoResult>();
                    RegionInfoResult reg = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        reg = new RegionInfoResult();
                        // type_no and type_name are stored in the region_no and region_name
                        // fields, so the JSON uses region_* keys for company types.
                        reg.region_no = UtilityHandler.ToStringEx(dr["type_no"]);
                        reg.region_name = UtilityHandler.ToStringEx(dr["type_name"]);
                        listreg.Add(reg);
                    }
                    result.oResult = JsonHelp.ToString(listreg);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    // An empty company type table gives bResult true with code "5001", the same as
                    // in GetRegionInfo.
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx(5001);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return result;
        }

        public override Result GetFpInfo(int softid)
        {
            // Returns the rows of bi_t_fp_info in the same JSON form as GetRegionInfo.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                if (softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                DataTable dt = DbHelperSQL.QueryTable("SELECT [fp_no],[fp_name] FROM bi_t_fp_info");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> listreg = new List<RegionInfoResult>();
                    RegionInfoResult reg = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        reg = new RegionInfoResult();
                        // fp_no and fp_name also appear in the JSON under the region_no and
                        // region_name keys.
                        reg.region_no = UtilityHandler.ToStringEx(dr["fp_no"]);
                        reg.region_name = UtilityHandler.ToStringEx(dr["fp_name"]);
                        listreg.Add(reg);
                    }
                    result.oResult = JsonHelp.ToString(listreg);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    // An empty bi_t_fp_info table gives bResult true with code "5001".
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx(5001);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return result;
        }

        public override Result AddHuoShangDangAn(MILELOR.Mobile.Model.bi_t_supcust_info param)
        {
            // Inserts a supplier row whose flag is always "S". Its column set differs from the
            // customer insert: it adds spec_day, sup_inprice, pay_day, the create and modify
            // fields and is_enterprise, and leaves out the cg_*, total_rate1 and return_money1
            // columns.
            Result result = new Result();
            List<CommandInfo> sqlList = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";

             // softid is checked here and again inside GetSupNo; either check turns away a value
             // other than -7.
             if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The "S" passed here matches the flag written at parameters[1], so the duplicate
            // check in GetSupNo looks only at supplier numbers.
            Result res_supno = GetSupNo(param.softid, "S");
            if (!res_supno.bResult)
            {
                // This copies the number-generation error, as in AddKuHuDangAn.
                result.approveErr = res_supno.approveErr;
                result.errMsg = res_supno.errMsg;
                return result;
            }
            else if (!string.IsNullOrWhiteSpace(res_supno.approveErr))
            {
                result.approveErr = res_supno.approveErr;
                result.errMsg = res_supno.errMsg;
                return result;
            }
            // The generated number replaces any supcust_no already set on param.
            param.supcust_no = UtilityHandler.ToStringEx(res_supno.oResult);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,max_change,data_lock,init_money,cust_level,sale_no,spec_day,sup_inprice,pay_day,create_date,create_man,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch,modify_date,modify_man,is_enterprise)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@max_change,@data_lock,@init_money,@cust_level,@sale_no,@spec_day,@sup_inprice,@pay_day,@create_date,@create_man,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch,@modify_date,@modify_man,@is_enterprise)");
            // There are 48 parameters, and their order must match the column list above. The last
            // three (modify_date, modify_man, is_enterprise) have no counterpart in the customer
            // insert.
            SqlParameter[] parameters = {
					new SqlParameter("@supcust_no", SqlDbType.VarChar,8),
					new SqlParameter("@supcust_flag", SqlDbType.VarChar,1),
					new SqlParameter("@sup_name", SqlDbType.VarChar,60),
					new SqlParameter("@region_no", SqlDbType.VarChar,8),
					new SqlParameter("@sup_type", SqlDbType.VarChar,4),
					new SqlParameter("@sup_man", SqlDbType.VarChar,18),
					new SqlParameter("@sup_addr", SqlDbType.VarChar,200),
					new SqlParameter("@zip", SqlDbType.VarChar,10),
					new SqlParameter("@sup_email", SqlDbType.VarChar,30),
					new SqlParameter("@sup_tel", SqlDbType.VarChar,30),
					new SqlParameter("@sup_fax", SqlDbType.VarChar,30),
					new SqlParameter("@sup_acct_back", SqlDbType.VarChar,60),
					new SqlParameter("@sup_acct_no", SqlDbType.VarChar,60),
					new SqlParameter("@sup_tax_no", SqlDbType.VarChar,60),
					new SqlParameter("@display_flag", SqlDbType.VarChar,1),
					new SqlParameter("@check_out_flag", SqlDbType.VarChar,1),
					new SqlParameter("@check_out_date", SqlDbType.Decimal,5),
					new SqlParameter("@check_out_day", SqlDbType.Decimal,5),
					new SqlParameter("@credit_amt", SqlDbType.Decimal,9),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@fp", SqlDbType.VarChar,2),
					new SqlParameter("@other1", SqlDbType.VarChar,60),
					new SqlParameter("@other2", SqlDbType.VarChar,60),
					new SqlParameter("@other3", SqlDbType.VarChar,60),
					new SqlParameter("@num1", SqlDbType.Decimal,9),
					new SqlParameter("@num2", SqlDbType.Decimal,9),
					new SqlParameter("@num3", SqlDbType.Decimal,9),
					new SqlParameter("@update_time", SqlDbType.DateTime),
					new SqlParameter("@max_change", SqlDbType.Decimal,9),
					new SqlParameter("@data_lock", SqlDbType.VarChar,4),
					new SqlParameter("@init_money", SqlDbType.Decimal,9),
					new SqlParameter("@cust_level", SqlDbType.VarChar,1),
					new SqlParameter("@sale_no", SqlDbType.VarChar,1),
					new SqlParameter("@spec_day", SqlDbType.Decimal,9),
					new SqlParameter("@sup_inprice", SqlDbType.VarChar,1),
					new SqlParameter("@pay_day", SqlDbType.Decimal,9),
					new SqlParameter("@create_date", SqlDbType.DateTime),
					new SqlParameter("@create_man", SqlDbType.VarChar,4),
					new SqlParameter("@batch", SqlDbType.Decimal,9),
					new SqlParameter("@pycode", SqlDbType.VarChar,60),
					new SqlParameter("@parent_no", SqlDbType.VarChar,8),
					new SqlParameter("@consign_no", SqlDbType.VarChar,4),
					new SqlParameter("@sup_mobile", SqlDbType.VarChar,30),
					new SqlParameter("@card_id", SqlDbType.VarChar,20),
					new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                    new SqlParameter("@modify_date", SqlDbType.DateTime),
					new SqlParameter("@modify_man", SqlDbType.VarChar,4),
                    new SqlParameter("@is_enterprise",SqlDbType.VarChar,1)};
            // Indices 33 to 37 hold supplier-only fields. The shared fields after them sit two
            // places higher than in AddKuHuDangAn, so indices cannot be copied across between the
            // two methods.
            parameters[0].Value = param.supcust_no;
            parameters[1].Value = "S";
            parameters[2].Value = param.sup_name;
            parameters[3].Value = param.region_no;
            parameters[4].Value = param.sup_type;
            parameters[5].Value = param.sup_man;
            parameters[6].Value = param.sup_addr;
            parameters[7].Value = param.zip;
            parameters[8].Value = param.sup_email;
            parameters[9].Value = param.sup_tel;
            parameters[10].Value = param.sup_fax;
            parameters[11].Value = param.sup_acct_back;
            parameters[12].Value = param.sup_acct_no;
            parameters[13].Value = param.sup_tax_no;
            parameters[14].Value = param.display_flag;
            parameters[15].Value = param.check_out_flag;
            parameters[16].Value = param.check_out_date;
            parameters[17].Value = param.check_out_day;
            parameters[18].Value = param.credit_amt;
            parameters[19].Value = param.sale_man;
            parameters[20].Value = param.fp;
            parameters[21].Value = param.other1;
            parameters[22].Value = param.other2;
            parameters[23].Value = param.other3;
            parameters[24].Value = param.num1;
            parameters[25].Value = param.num2;
            parameters[26].Value = param.num3;
            parameters[27].Value = param.update_time;
            parameters[28].Value = param.max_change;
            parameters[29].Value = param.data_lock;
            parameters[30].Value = param.init_money;
            parameters[31].Value = param.cust_level;
            parameters[32].Value = param.sale_no;
            parameters[33].Value = param.spec_day;
            parameters[34].Value = param.sup_inprice;
            parameters[35].Value = param.pay_day;
            parameters[36].Value = param.create_date;
            parameters[37].Value = param.create_man;
            parameters[38].Value = param.batch;
            parameters[39].Value = param.pycode;
            parameters[40].Value = param.parent_no;
            parameters[41].Value = param.consign_no;
            parameters[42].Value = param.sup_mobile;
            parameters[43].Value = param.card_id;
            parameters[44].Value = param.create_branch;
            // modify_date and modify_man take the same values as create_date and create_man, so a
            // new row's modify fields match its creation fields.
            parameters[45].Value = param.create_date;
            parameters[46].Value = param.create_man;
            parameters[47].Value = "0";//先默认是非企业

            sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
            Log.WriteDebug(typeof(BizKeHuDangAn), "ZY新增货商档案：" + strSql.ToString());
            // As in the customer insert, there is no try block here, so database exceptions reach
            // the caller.
            int cnt = DbHelperSQL.ExecuteSqlTran(sqlList);

            if (cnt > 0)
            {

                // This runs only after a successful insert and is skipped when the procedure is
                // absent. Its outcome does not affect the result.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");//升级数据修改日期，保证升级数据拿的到
                result.bResult = true;
                result.errMsg = "新增成功";
            }
            else
            {
                // This branch is reached when the transaction returns zero or less.
                result.errMsg = "新增失败";
            }
            return result;
        }


        /// <summary>
        /// 判断供应商档案是否存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public override Result ExistSupName(int softid, string name,string type)
        {
            // type is compared with supcust_flag, so passing "C" or "S" chooses customer or
            // supplier rows. Both outcomes set bResult true, so callers must read sErrCode to tell
            // them apart.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            try
            {
                // Any softid other than -7 returns before the database is queried.
                if (softid != -7)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // name and type are placed inside quoted SQL text, so each single quote is
                // doubled; for example, O'Neil becomes O''Neil. A null name or type becomes an
                // empty string and matches only empty values.
                string safeName = (name ?? string.Empty).Replace("'", "''");
                string safeType = (type ?? string.Empty).Replace("'", "''");
                // The trailing spaces inside the filter text do not change the match.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info", "sup_name='" + safeName + "' and supcust_flag='" + safeType + "'  ")) > 0)
                {
                    // The query has TOP 1 with no ORDER BY, so when several rows share the name
                    // and flag, the query does not decide which supcust_no is returned. oResult
                    // holds whatever GetSingle returns, without conversion.
                    result.oResult = DbHelperSQL.GetSingle("select top 1 supcust_no from bi_t_supcust_info where  sup_name='" + safeName + "' and supcust_flag='" + safeType + "'");
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx(7003);//存在
                }
                else
                {
                    // A missing row is reported as a successful lookup, with errMsg left as
                    // "获取失败".
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx(7002);//不存在
                }
            }
            catch (Exception ex)
            {
                // Errors from either query end here with code "2002" and bResult false.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return result;
        }
    }
}
