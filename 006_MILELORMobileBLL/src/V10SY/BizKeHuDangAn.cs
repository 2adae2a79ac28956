/*
 * Creates records in bi_t_supcust_info with flag "C" or flag "S", and serves lookup lists to the
 * mobile client. Each add method first gets a new number from GetSupNo, which calls the get_freeno
 * stored procedure and checks the number against existing rows with the same flag. It then binds
 * the request model to a parameter array and runs one insert through DbHelperSQL.ExecuteSqlTran.
 * The three list methods read a two-column table and return it as JSON, and ExistSupName finds a
 * record number by name and flag. Every public method reports through Result and turns away any
 * softid other than -2 before it reaches the database.
 */
using System;
using System.Text;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace MILELOR.Mobile.BLL.V10SY
{
    /// <summary>
    /// Implements IKeHuDangAn against the V10SY database schema. The class holds no fields, so its
    /// methods share nothing but the database they query.
    /// </summary>
    public class BizKeHuDangAn : IKeHuDangAn
    {     
        /// <summary>
        /// Adds one record with supcust_flag "C". The softid check happens inside GetSupNo rather
        /// than here, so an invalid softid comes back with GetSupNo's error message. The number
        /// that GetSupNo returns overwrites param.supcust_no before anything is bound, so any
        /// number the caller supplies is ignored.
        /// </summary>
        public override Result AddKuHuDangAn(MILELOR.Mobile.Model.bi_t_supcust_info param)
        {
            // res starts as a failure with a generic message; every early return below relies on
            // these defaults unless it overwrites them.
            Result res = new Result();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            res.bResult = false;
            res.errMsg = "新增档案失败";
            // "C" becomes both the get_freeno suffix argument and the supcust_flag used in the
            // duplicate check, so the number is unique only among rows with flag "C".
            Result rstno = GetSupNo(param.softid, "C");
            if (!rstno.bResult)
            {
                // A failed numbering call passes its approveErr through to the caller: "2" for an
                // empty number, "1" when both tries hit an existing row, or empty for a softid or
                // database error.
                res.approveErr = rstno.approveErr;
                res.errMsg = rstno.errMsg;
                return res;
            }
            else if (!string.IsNullOrWhiteSpace(rstno.approveErr))
            {
                // Even when bResult is true, a Result that carries a non-empty approveErr is
                // treated as a failure and the insert is skipped.
                res.approveErr = rstno.approveErr;
                res.errMsg = rstno.errMsg;
                return res;
            }
            // oResult holds the number as an object, so it is converted back to a string before it
            // is stored on the model and bound.
            param.supcust_no = UtilityHandler.ToStringEx(rstno.oResult);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            // The column list, the values list and the parameter array below must stay in the same
            // order: 44 entries each. The code binds by array index, so inserting a column in the
            // middle shifts every later index.
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,data_lock,init_money,cust_level,sale_no,cg_money1,cg_type1,total_rate1,return_money1,cg_type2,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@data_lock,@init_money,@cust_level,@sale_no,@cg_money1,@cg_type1,@total_rate1,@return_money1,@cg_type2,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch)");
            // The sizes mirror the column widths; supcust_no is VarChar 8, and the numbering call
            // requests length 4 for it.
            SqlParameter[] parameterCust ={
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
                new SqlParameter("@create_branch", SqlDbType.VarChar,6)                
              };

            // The indexes follow the declaration order above; for example index 18 is @credit_amt
            // and index 43 is @create_branch.
            parameterCust[0].Value = param.supcust_no;
            // The flag is fixed here and does not come from the request, so the stored flag always
            // matches the one that GetSupNo checked.
            parameterCust[1].Value = "C";
            parameterCust[2].Value = param.sup_name;
            parameterCust[3].Value = param.region_no;
            parameterCust[4].Value = param.sup_type;
            parameterCust[5].Value = param.sup_man;
            parameterCust[6].Value = param.sup_addr;
            parameterCust[7].Value = param.zip;
            parameterCust[8].Value = param.sup_email;
            parameterCust[9].Value = param.sup_tel;
            parameterCust[10].Value = param.sup_fax;
            parameterCust[11].Value = param.sup_acct_back;
            parameterCust[12].Value = param.sup_acct_no;
            parameterCust[13].Value = param.sup_tax_no;
            parameterCust[14].Value = param.display_flag;
            parameterCust[15].Value = param.check_out_flag;
            parameterCust[16].Value = param.check_out_date;
            parameterCust[17].Value = param.check_out_day;
            parameterCust[18].Value = param.credit_amt;
            parameterCust[19].Value = param.sale_man;
            parameterCust[20].Value = param.fp;
            parameterCust[21].Value = param.other1;
            parameterCust[22].Value = param.other2;
            parameterCust[23].Value = param.other3;
            parameterCust[24].Value = param.num1;
            parameterCust[25].Value = param.num2;
            parameterCust[26].Value = param.num3;
            parameterCust[27].Value = param.update_time;
            parameterCust[28].Value = param.data_lock;
            parameterCust[29].Value = param.init_money;
            parameterCust[30].Value = param.cust_level;
            parameterCust[31].Value = param.sale_no;
            parameterCust[32].Value = param.cg_money1;
            parameterCust[33].Value = param.cg_type1;
            parameterCust[34].Value = param.total_rate1;
            parameterCust[35].Value = param.return_money1;
            parameterCust[36].Value = param.cg_type2;
            parameterCust[37].Value = param.batch;
            parameterCust[38].Value = param.pycode;
            parameterCust[39].Value = param.parent_no;
            parameterCust[40].Value = param.consign_no;
            parameterCust[41].Value = param.sup_mobile;
            parameterCust[42].Value = param.card_id;                   
            parameterCust[43].Value = param.create_branch;                    
            // The list holds only this one insert, but it goes through the transactional helper;
            // its return value is the only success signal checked.
            cmdList.Add(new CommandInfo(strSql.ToString(), parameterCust));
            // Only the SQL text with its @ placeholders is logged, not the bound values.
            Log.WriteDebug(typeof(BizKeHuDangAn), "V10新增客户档案：" + strSql.ToString());
            int count = DbHelperSQL.ExecuteSqlTran(cmdList);
            // count is compared with zero, so any positive value from ExecuteSqlTran counts as
            // success; zero leaves bResult false with the message "新增失败".
            if (count > 0)
            {
                res.bResult = true;
                res.errMsg = "新增成功";
            }
            else
            {
                res.errMsg = "新增失败";
            }
            return res;
        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a '...' literal in hand-built
        /// SQL; for example a'b becomes a''b. Null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns a new number for the flag in as_date, in oResult. The flag is "C" or "S" from
        /// the two add methods. When bResult is true, sErrCode is "1000". approveErr is "2" if the
        /// procedure returns a blank, and "1" if both the first and the retried number already
        /// exist under that flag. Exceptions are logged and come back with sErrCode "2002".
        /// </summary>
        public Result GetSupNo(int softid, string as_date)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            string strNo = string.Empty;
            try
            {
                // Only softid -2 is accepted; anything else returns at once with bResult false and
                // no approveErr.
                if (softid != -2)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // Four inputs to get_freeno. Only @as_parm varies, taking the flag; the other
                // three stay fixed and are the same in the retry below.
                SqlParameter[] parameters = {
                    new SqlParameter("@ai_type", SqlDbType.Int),
                    new SqlParameter("@ai_len", SqlDbType.Int),
                    new SqlParameter("@as_in_no", SqlDbType.VarChar,20),  
                    new SqlParameter("@as_parm", SqlDbType.VarChar,20)};
                parameters[0].Value = 8;
                parameters[1].Value = 4;
                parameters[2].Value = "0001";
                parameters[3].Value = as_date;
                // The procedure's result set is read as a DataSet named table1; only the first
                // column of the first row is used.
                DataSet ds = DbHelperSQL.RunProcedure("get_freeno", parameters, "table1");
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    DataTable dt = ds.Tables[0];
                    Log.WriteDebug(typeof(BizKeHuDangAn), "4.5 参数 dt.Rows[0][0]: " + JsonHelp.ToString(dt.Rows[0][0]));
                    strNo = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                }

                // A null or whitespace number becomes approveErr "2" with bResult still false, so
                // the add methods stop before any insert.
                if (string.IsNullOrWhiteSpace(strNo))
                {
                    res.approveErr = "2";
                    return res;
                }
                // The number is checked against rows that have the same flag. The values go into
                // the WHERE text through EscapeSql rather than as parameters.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info", "supcust_no='" + EscapeSql(strNo) + "' and supcust_flag='" + EscapeSql(as_date) + "'")) > 0)
                {
                    // If the number is already taken, the same procedure call runs exactly once
                    // more; there is no loop, so a second collision is not retried.
                    parameters = new SqlParameter[]{
                    new SqlParameter("@ai_type", SqlDbType.Int),
                    new SqlParameter("@ai_len", SqlDbType.Int),
                    new SqlParameter("@as_in_no", SqlDbType.VarChar,20),  
                    new SqlParameter("@as_parm", SqlDbType.VarChar,20)};
                    parameters[0].Value = 8;
                    parameters[1].Value = 4;
                    parameters[2].Value = "0001";
                    parameters[3].Value = as_date;
                    ds = DbHelperSQL.RunProcedure("get_freeno", parameters, "table1");
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        Log.WriteDebug(typeof(BizKeHuDangAn), "4.5 参数 dt.Rows[0][0]: " + JsonHelp.ToString(dt.Rows[0][0]));
                        strNo = UtilityHandler.ToStringEx(dt.Rows[0][0]);
                    }
                    if (string.IsNullOrWhiteSpace(strNo))
                    {
                        res.approveErr = "2";
                        return res;
                    }
                    // A second number that also exists ends with approveErr "1" and bResult false.
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info", "supcust_no='" + EscapeSql(strNo) + "' and supcust_flag='" + EscapeSql(as_date) + "'")) > 0)
                    {
                        res.approveErr = "1";
                        return res;
                    }
                }
                // Reached when the first number is free, or when the retried one is; only in this
                // case does oResult carry the number.
                res.oResult = strNo;
                res.bResult = true;
                res.errMsg = "成功！";
                res.sErrCode = UtilityHandler.ToStringEx(1000);
            }
            catch (Exception ex)
            {
                // Any exception raised in the try, including one from the procedure call or the
                // count query, is logged here and reported with the generic data-layer message.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                res.errMsg = "数据访问层未知异常错误";
                res.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return res;
        }

        /// <summary>
        /// 获取整理分类
        /// </summary>
        /// <returns></returns>
        public override Result GetRegionInfo(int softid)
        {
            // Returns every row of bi_t_region_info as a JSON array in oResult, serialized from
            // RegionInfoResult objects that each hold a region_no and a region_name.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            string strNo = string.Empty;
            try
            {
                // The same softid -2 check as GetSupNo; on failure no query runs.
                if (softid != -2)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                DataTable dp = DbHelperSQL.QueryTable(@"SELECT region_no,region_name FROM bi_t_region_info");
                // A null or empty table is not an error: the else branch sets bResult true with
                // sErrCode "5001", and oResult stays unset.
                if (dp != null && dp.Rows != null && dp.Rows.Count > 0)
                {
                    List<RegionInfoResult> list = new List<RegionInfoResult>();
                    RegionInfoResult result = null;
                    foreach (DataRow dr in dp.Rows)
                    {
                        // A new object is made for every row, so the list holds separate items
                        // rather than one reused instance.
                        result = new RegionInfoResult();
                        result.region_no = UtilityHandler.ToStringEx(dr["region_no"]);
                        result.region_name = UtilityHandler.ToStringEx(dr["region_name"]);
                        list.Add(result);
                    }
                    //返回发送信息
                    res.oResult = JsonHelp.ToString(list);
                    // Success sets sErrCode "1000", the same code GetSupNo uses on success.
                    res.bResult = true;
                    res.errMsg = "成功！";
                    res.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    // errMsg still holds the initial "获取失败" here even though bResult is true, so
                    // callers should branch on sErrCode rather than the message.
                    res.bResult = true;
                    res.sErrCode = UtilityHandler.ToStringEx(5001);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                res.errMsg = "数据访问层未知异常错误";
                res.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return res;
        }

        /// <summary>
        /// 获取客户类型
        /// </summary>
        /// <returns></returns>
        public override Result GetCompanyType(int softid)
        {
            // Returns bi_t_company_type as JSON, using the same RegionInfoResult shape as
            // GetRegionInfo: type_no goes into region_no and type_name into region_name.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            string strNo = string.Empty;
            try
            {
                if (softid != -2)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // Only type_no and type_name are read; the bracketed names are plain T-SQL
                // identifier quoting.
                DataTable dp = DbHelperSQL.QueryTable(@"SELECT [type_no],[type_name] FROM bi_t_company_type");
                if (dp != null && dp.Rows != null && dp.Rows.Count > 0)
                {
                    List<RegionInfoResult> list = new List<RegionInfoResult>();
                    RegionInfoResult result = null;
                    foreach (DataRow dr in dp.Rows)
                    {
                        // The client receives region_no and region_name keys for company types as
                        // well, because the result class is shared.
                        result = new RegionInfoResult();
                        result.region_no = UtilityHandler.ToStringEx(dr["type_no"]);
                        result.region_name = UtilityHandler.ToStringEx(dr["type_name"]);
                        list.Add(result);
                    }
                    //返回发送信息
                    res.oResult = JsonHelp.ToString(list);
                    res.bResult = true;
                    res.errMsg = "成功！";
                    res.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    // An empty table gives bResult true with sErrCode "5001", the same as the
                    // other list methods.
                    res.bResult = true;
                    res.sErrCode = UtilityHandler.ToStringEx(5001);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under BizKeHuDangAn and mapped to sErrCode "2002" like every
                // other method here.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                res.errMsg = "数据访问层未知异常错误";
                res.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return res;
        }

        /// <summary>
        /// 获取部门
        /// </summary>
        /// <returns></returns>
        public override Result GetFpInfo(int softid)
        {
            // Returns bi_t_fp_info as JSON in the shared RegionInfoResult shape: fp_no goes into
            // region_no and fp_name into region_name.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            string strNo = string.Empty;
            try
            {
                if (softid != -2)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // The values read here are the codes that callers can place in the fp column of
                // the supcust insert, bound as VarChar 2.
                DataTable dp = DbHelperSQL.QueryTable(@"SELECT [fp_no],[fp_name] FROM bi_t_fp_info");
                if (dp != null && dp.Rows != null && dp.Rows.Count > 0)
                {
                    List<RegionInfoResult> list = new List<RegionInfoResult>();
                    RegionInfoResult result = null;
                    foreach (DataRow dr in dp.Rows)
                    {
                        // The field mapping follows the same pattern as the other two list
                        // methods, so the client parses all three lists the same way.
                        result = new RegionInfoResult();
                        result.region_no = UtilityHandler.ToStringEx(dr["fp_no"]);
                        result.region_name = UtilityHandler.ToStringEx(dr["fp_name"]);
                        list.Add(result);
                    }
                    //返回发送信息
                    res.oResult = JsonHelp.ToString(list);
                    res.bResult = true;
                    res.errMsg = "成功！";
                    res.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    // No rows gives bResult true and sErrCode "5001", with oResult left unset.
                    res.bResult = true;
                    res.sErrCode = UtilityHandler.ToStringEx(5001);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                res.errMsg = "数据访问层未知异常错误";
                res.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return res;
        }

        /// <summary>
        /// 新增供应商档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result AddHuoShangDangAn(bi_t_supcust_info param)
        {
            // Adds one record with supcust_flag "S". Unlike AddKuHuDangAn, it checks softid itself
            // before numbering and writes 47 columns, including creation, modification and
            // is_enterprise fields. It also writes no debug log.
            Result res = new Result();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            res.bResult = false;
            res.errMsg = "新增档案失败";
            // This check returns before GetSupNo is called, so an invalid softid here gives this
            // method's own message, with no approveErr.
            if (param.softid != -2)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            // Numbering uses the "S" flag, so numbers under "S" are checked apart from numbers
            // under "C".
            Result rstno = GetSupNo(param.softid, "S");
            if (!rstno.bResult)
            {
                res.approveErr = rstno.approveErr;
                res.errMsg = rstno.errMsg;
                return res;
            }
            else if (!string.IsNullOrWhiteSpace(rstno.approveErr))
            {
                res.approveErr = rstno.approveErr;
                res.errMsg = rstno.errMsg;
                return res;
            }
            param.supcust_no = UtilityHandler.ToStringEx(rstno.oResult);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            // This column list differs from the "C" insert: it replaces cg_money1 through cg_type2
            // with spec_day, sup_inprice, pay_day, create_date and create_man, and adds
            // modify_date, modify_man and is_enterprise.
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,data_lock,init_money,cust_level,sale_no,spec_day,sup_inprice,pay_day,create_date,create_man,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch,modify_date,modify_man,is_enterprise)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@data_lock,@init_money,@cust_level,@sale_no,@spec_day,@sup_inprice,@pay_day,@create_date,@create_man,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch,@modify_date,@modify_man,@is_enterprise)");
            // 47 parameters in column order; index 44 onward is new relative to the "C" insert, so
            // indexes here do not line up with those in AddKuHuDangAn.
            SqlParameter[] parameterCust ={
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
                new SqlParameter("@is_enterprise", SqlDbType.VarChar,1)             
              };

            parameterCust[0].Value = param.supcust_no;
            // The flag is fixed to "S" and does not come from the request.
            parameterCust[1].Value = "S";
            parameterCust[2].Value = param.sup_name;
            parameterCust[3].Value = param.region_no;
            parameterCust[4].Value = param.sup_type;
            parameterCust[5].Value = param.sup_man;
            parameterCust[6].Value = param.sup_addr;
            parameterCust[7].Value = param.zip;
            parameterCust[8].Value = param.sup_email;
            parameterCust[9].Value = param.sup_tel;
            parameterCust[10].Value = param.sup_fax;
            parameterCust[11].Value = param.sup_acct_back;
            parameterCust[12].Value = param.sup_acct_no;
            parameterCust[13].Value = param.sup_tax_no;
            parameterCust[14].Value = param.display_flag;
            parameterCust[15].Value = param.check_out_flag;
            parameterCust[16].Value = param.check_out_date;
            parameterCust[17].Value = param.check_out_day;
            parameterCust[18].Value = param.credit_amt;
            parameterCust[19].Value = param.sale_man;
            parameterCust[20].Value = param.fp;
            parameterCust[21].Value = param.other1;
            parameterCust[22].Value = param.other2;
            parameterCust[23].Value = param.other3;
            parameterCust[24].Value = param.num1;
            parameterCust[25].Value = param.num2;
            parameterCust[26].Value = param.num3;
            parameterCust[27].Value = param.update_time;
            parameterCust[28].Value = param.data_lock;
            parameterCust[29].Value = param.init_money;
            parameterCust[30].Value = param.cust_level;
            parameterCust[31].Value = param.sale_no;
            parameterCust[32].Value = param.spec_day;
            parameterCust[33].Value = param.sup_inprice;
            parameterCust[34].Value = param.pay_day;
            parameterCust[35].Value = param.create_date;
            parameterCust[36].Value = param.create_man;
            parameterCust[37].Value = param.batch;
            parameterCust[38].Value = param.pycode;
            parameterCust[39].Value = param.parent_no;
            parameterCust[40].Value = param.consign_no;
            parameterCust[41].Value = param.sup_mobile;
            // card_id is bound as null whatever the request holds, unlike the "C" insert, which
            // takes param.card_id.
            parameterCust[42].Value = null;
            parameterCust[43].Value = param.create_branch;
            // The modification fields reuse the creation values, so a new record starts with
            // modify_date equal to create_date and modify_man equal to create_man.
            parameterCust[44].Value = param.create_date;
            parameterCust[45].Value = param.create_man;
            // is_enterprise is always written as "0" by this method.
            parameterCust[46].Value = "0";
            cmdList.Add(new CommandInfo(strSql.ToString(), parameterCust));
            // A single-command transaction; a positive count means success, as in AddKuHuDangAn.
            int count = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (count > 0)
            {
                res.bResult = true;
                res.errMsg = "新增成功";
            }
            else
            {
                res.errMsg = "新增失败";
            }
            return res;
        }

        /// <summary>
        /// Reports whether a record with this exact sup_name exists under the flag in type, for
        /// example "C" or "S". bResult is true whenever the queries run, even when nothing matches;
        /// existence is signalled by sErrCode "7003" (found) or "7002" (not found).
        /// </summary>
        public override Result ExistSupName(int softid, string name, string type)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "获取失败";
            string strNo = string.Empty;
            try
            {
                if (softid != -2)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // Name and flag are both escaped and placed in the WHERE text. The match is an
                // equality test, so the result depends on the database collation for case and
                // trailing spaces.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info", "sup_name='" + EscapeSql(name) + "' and supcust_flag='" + EscapeSql(type) + "'  ")) > 0)
                {
                    // With duplicate names under one flag, TOP 1 returns one unordered supcust_no;
                    // oResult holds the raw object from GetSingle, not a converted string.
                    res.oResult = DbHelperSQL.GetSingle("select top 1 supcust_no from bi_t_supcust_info where  sup_name='" + EscapeSql(name) + "' and supcust_flag='" + EscapeSql(type) + "'");
                    res.bResult = true;
                    res.sErrCode = UtilityHandler.ToStringEx(7003);
                }
                else
                {
                    // No match leaves oResult unset, so callers must check sErrCode before reading
                    // it.
                    res.bResult = true;
                    res.sErrCode = UtilityHandler.ToStringEx(7002);
                }
            }
            catch (Exception ex)
            {
                // A database exception gives bResult false and sErrCode "2002", which is distinct
                // from the not-found case.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                res.errMsg = "数据访问层未知异常错误";
                res.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return res;
        }
    }
}
