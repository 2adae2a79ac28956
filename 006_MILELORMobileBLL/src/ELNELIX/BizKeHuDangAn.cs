/*
 * Creates customer and supplier records in bi_t_supcust_info, and serves lookup lists and a name
 * check for those records. Every public method first rejects any softid other than -5 and returns
 * a Result whose bResult, errMsg, approveErr, sErrCode and oResult carry the outcome. The two add
 * methods first obtain a new code from GetSupNo with flag "C" or "S". They then insert one row
 * through DbHelperSQL.ExecuteSqlTran and, after a successful insert, run pr_version_update_commit
 * if sysobjects lists it. The three list methods read a whole table and return it as a JSON string
 * in oResult. ExistSupName looks up a name under a flag and returns the matching code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 客户档案
    /// </summary>
    public class BizKeHuDangAn : IKeHuDangAn
    {
        #region 客户档案

        /// <summary>
        /// 新增客户档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result AddKuHuDangAn(bi_t_supcust_info param)
        {
            // The result starts as a failure, so every early return below reports bResult false
            // with at least the default errMsg.
            Result result = new Result();
            List<CommandInfo> cmdList = new List<CommandInfo>();

            result.bResult = false;
            result.errMsg = "新增客户档案失败";

            // Only softid -5 passes. Any other value returns before a code is generated or any SQL
            // runs, and approveErr stays null.
            if (param.softid == -5)
            {
 
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The code is generated with flag "C", the same value written to supcust_flag below.
            // GetSupNo's duplicate check therefore looks at the same set of rows this insert
            // joins. On failure its approveErr ("2" for no code returned, "1" for two duplicate
            // codes) and errMsg are passed through unchanged.
            Result resNo = GetSupNo(param.softid, "C");
            if (!resNo.bResult)
            {
                result.approveErr = resNo.approveErr;
                result.errMsg = resNo.errMsg;
                return result;
            }
            // A code is used only when bResult is true and approveErr is blank. GetSupNo sets
            // approveErr to an empty string on success, so both checks pass together in that case.
            if (!string.IsNullOrWhiteSpace(resNo.approveErr))
            {
                result.approveErr = resNo.approveErr;
                result.errMsg = resNo.errMsg;
                return result;
            }

            // The generated code replaces any supcust_no the caller supplied, so a caller can't
            // choose the customer code.
            param.supcust_no = UtilityHandler.ToStringEx(resNo.oResult);

            // The column list, the placeholder list and the parameters array must stay in the same
            // order. Values are assigned by array index below, so inserting a column in only one
            // of the three would shift every later value into the wrong column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,max_change,data_lock,init_money,cust_level,sale_no,cg_money1,cg_type1,total_rate1,return_money1,cg_type2,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@max_change,@data_lock,@init_money,@cust_level,@sale_no,@cg_money1,@cg_type1,@total_rate1,@return_money1,@cg_type2,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch)");

            // There are 45 parameters, indices 0 to 44. The declared VarChar sizes and Decimal
            // sizes define what each value is sent as, so they should be kept in step with the
            // table's columns when either changes.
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
            // Index 1 is hard-coded to "C" regardless of anything on param, so this method can
            // only create records under the customer flag.
            parameters[0].Value = param.supcust_no;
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
            // update_time comes from the caller rather than being set on the server, so a caller
            // that leaves it unset stores whatever default the model holds.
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

            // The list holds a single command. The count returned by ExecuteSqlTran is taken below
            // as the number of affected rows, and anything above zero counts as success.
            cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
            // Only the SQL text with its @ placeholders is logged, not the parameter values.
            Log.WriteDebug(typeof(BizKeHuDangAn), "FZ新增客户档案：" + strSql.ToString());

            int rows = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (rows > 0)
            {
                // The procedure is looked up by name in sysobjects and run only when present, so
                // databases without it still report success. It runs after ExecuteSqlTran has
                // returned, as a separate call whose outcome is not checked.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }

                // The insert's success alone decides bResult; the optional procedure call above
                // does not affect it.
                result.bResult = true;
                result.errMsg = "新增成功";
            }
            else
            {
                // Zero affected rows replaces the default message with a shorter one; approveErr
                // stays unset.
                result.errMsg = "新增失败";
            }

            return result;
        }

        /// <summary>
        /// 获取自动编码

        /// </summary>
        /// <param name="softid"></param>
        /// <param name="as_date">C：客户，S：供应商</param>
        /// <returns></returns>
        public Result GetSupNo(int softid, string as_date)
        {
            // Produces a new code for the flag in as_date ("C" or "S") by calling the stored
            // procedure get_freeno_old and reading its @autobm output. If that code already exists
            // under the same flag, the procedure is called once more. On success oResult holds the
            // code and approveErr is "". An empty code sets approveErr to "2", and a second
            // duplicate sets it to "1". In all three failures bResult stays false.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            string item_no = string.Empty;

            try
            {
                // Same softid gate as the public methods. It returns with approveErr still null,
                // so callers receive only errMsg from this path.
                if (softid == -5)
                {

                }
                else
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Four inputs and one output. @autobm is marked as Output below, and its value is
                // what the helper hands back through item_no.
                SqlParameter[] parameters = {
					new SqlParameter("@ai_type", SqlDbType.Int),
					new SqlParameter("@ai_len", SqlDbType.Int),
					new SqlParameter("@as_in_no", SqlDbType.VarChar,20),
					new SqlParameter("@as_parm", SqlDbType.VarChar,20),
					new SqlParameter("@autobm", SqlDbType.VarChar,20)};
                // @ai_type, @ai_len and @as_in_no are fixed for every call; only @as_parm varies,
                // carrying the customer/supplier flag.
                parameters[0].Value = 8;
                parameters[1].Value = 4;
                parameters[2].Value = "0001";
                parameters[3].Value = as_date;
                parameters[4].Direction = ParameterDirection.Output;

                // item_no is filled by reference from the @autobm output. Only that string, not
                // the returned row count, decides what happens next.
                int rows = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref item_no);
                Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + item_no);
                // A null, empty or whitespace code stops generation with approveErr "2" and
                // bResult still false.
                if (string.IsNullOrWhiteSpace(item_no))
                {
                    //获取编码错误
                    result.approveErr = "2";
                    return result;
                }

                //判断编码重复
                if ((UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info",
                     "supcust_no='" + item_no + "' and supcust_flag='" + as_date + "'"))) > 0)
                {
                    // The first code already exists for this flag, so a fresh parameter array is
                    // built with the same values and the procedure is called a second time. For
                    // example, if the first call returns a code already stored under flag "C", the
                    // second call's code is checked the same way before use.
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

                    // item_no is overwritten with the second code, and the first one is discarded.
                    rows = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", ref item_no);
                    // An empty second code gives the same approveErr "2" as an empty first code.
                    if (string.IsNullOrWhiteSpace(item_no))
                    {
                        //获取编码错误
                        result.approveErr = "2";
                        return result;
                    }
                    //判断编码再次重复
                    if ((UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info",
                         "supcust_no='" + item_no + "' and supcust_flag='" + as_date + "'"))) > 0)
                    {
                        //获取编码错误2
                        result.approveErr = "1";
                        // Only two attempts are made. If the second code also exists, the method
                        // gives up with approveErr "1" rather than trying again.
                        return result;
                    }
                }

                // Success clears approveErr to an empty string. The add methods rely on this when
                // they test approveErr after bResult.
                result.oResult = item_no;
                result.approveErr = "";
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SUCCESS);

            }
            catch (Exception ex)
            {
                // Any exception from the procedure or the count query is logged, and a generic
                // message is returned with BIZ_DATA_INVALID. bResult stays false and approveErr
                // stays null.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.BIZ_DATA_INVALID);
            }

            return result;
        }


        /// <summary>
        /// 获取行政区域编码
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public override Result GetRegionInfo(int softid)
        {
            // Returns every row of bi_t_region_info as a JSON list of region_no and region_name,
            // serialized into oResult. No filter or ordering is applied.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            string itemNo = string.Empty;

            try
            {
                // Same softid gate. Any value but -5 returns bResult false before the table is
                // read.
                if (softid == -5)
                {

                }
                else
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // The whole table is read in one query, so the list holds every stored region.
                DataTable dt = DbHelperSQL.QueryTable("SELECT region_no,region_name FROM bi_t_region_info");

                // A null table, null Rows or zero rows all lead to the "no data" branch below
                // rather than to an empty JSON list.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> regions = new List<RegionInfoResult>();
                    RegionInfoResult regionInfoResult = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        // A new object is created for each row, so each list entry is independent
                        // even though the same variable is reused.
                        regionInfoResult = new RegionInfoResult();
                        regionInfoResult.region_no = UtilityHandler.ToStringEx(row["region_no"]);
                        regionInfoResult.region_name = UtilityHandler.ToStringEx(row["region_name"]);
                        regions.Add(regionInfoResult);
                    }

                    // oResult holds the JSON text, not the list, so callers receive a string.
                    result.oResult = JsonHelp.ToString(regions);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SUCCESS);
                }
                else
                {
                    // An empty table still counts as success: bResult is true, sErrCode is
                    // NO_NEW_DATE and errMsg keeps its default failure text. Callers must tell
                    // this case apart by sErrCode.
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NO_NEW_DATE);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.BIZ_DATA_INVALID);
            }

            return result;
        }


        /// <summary>
        /// 获取客户类型
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public override Result GetCompanyType(int softid)
        {
            // Same flow as GetRegionInfo over bi_t_company_type. It reuses RegionInfoResult, so
            // each type_no and type_name is carried in the region_no and region_name fields.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            string itemNo = string.Empty;

            try
            {
                if (softid == -5)
                {

                }
                else
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                DataTable dt = DbHelperSQL.QueryTable("SELECT [type_no],[type_name] FROM bi_t_company_type");

                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> regions = new List<RegionInfoResult>();
                    RegionInfoResult regionInfoResult = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        regionInfoResult = new RegionInfoResult();
                        // type_no is stored in the region_no field and type_name in region_name
                        // below. The serialized entries use the same field names as the region
                        // list.
                        regionInfoResult.region_no = UtilityHandler.ToStringEx(row["type_no"]);
                        regionInfoResult.region_name = UtilityHandler.ToStringEx(row["type_name"]);
                        regions.Add(regionInfoResult);
                    }

                    result.oResult = JsonHelp.ToString(regions);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SUCCESS);
                }
                else
                {
                    // An empty type table gives bResult true with NO_NEW_DATE, the same as the
                    // region lookup.
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NO_NEW_DATE);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.BIZ_DATA_INVALID);
            }

            return result;
        }

        /// <summary>
        /// 获取财务分类
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public override Result GetFpInfo(int softid)
        {
            // Same flow as GetRegionInfo over bi_t_fp_info. fp_no and fp_name are carried in the
            // region_no and region_name fields of RegionInfoResult.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            string itemNo = string.Empty;

            try
            {
                if (softid == -5)
                {

                }
                else
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                DataTable dt = DbHelperSQL.QueryTable("SELECT [fp_no],[fp_name] FROM bi_t_fp_info");

                // Null, missing or zero rows lead to the NO_NEW_DATE branch, with bResult still
                // true.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> regions = new List<RegionInfoResult>();
                    RegionInfoResult regionInfoResult = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        regionInfoResult = new RegionInfoResult();
                        regionInfoResult.region_no = UtilityHandler.ToStringEx(row["fp_no"]);
                        regionInfoResult.region_name = UtilityHandler.ToStringEx(row["fp_name"]);
                        regions.Add(regionInfoResult);
                    }

                    // The list is serialized to a JSON string in oResult, in the order the query
                    // returned the rows.
                    result.oResult = JsonHelp.ToString(regions);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SUCCESS);
                }
                else
                {
                    // Callers distinguish "no categories" from success only by sErrCode, since
                    // bResult is true in both cases.
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.NO_NEW_DATE);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.BIZ_DATA_INVALID);
            }

            return result;
        }
        #endregion

        #region 供应商档案

        /// <summary>
        /// 新增供应商档案
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result AddHuoShangDangAn(bi_t_supcust_info param)
        {
            // Supplier counterpart of AddKuHuDangAn. It uses flag "S" and a different column set:
            // spec_day, sup_inprice, pay_day, create_date, create_man, modify_date, modify_man and
            // is_enterprise take the place of the cg_* and return_money1 columns.
            Result result = new Result();
            List<CommandInfo> cmdList = new List<CommandInfo>();

            result.bResult = false;
            result.errMsg = "新增档案失败";

            // Only softid -5 passes. Any other value returns before a code is generated.
            if (param.softid == -5)
            {

            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The code is generated with flag "S", matching the supcust_flag written below, so
            // uniqueness is checked only among supplier rows.
            Result resNo = GetSupNo(param.softid, "S");
            if (!resNo.bResult)
            {
                result.errMsg = resNo.errMsg;
                result.approveErr = resNo.approveErr;
                return result;
            }
            // Same rule as for customers: a code is used only when bResult is true and approveErr
            // is blank.
            if (!string.IsNullOrWhiteSpace(resNo.approveErr))
            {
                result.approveErr = resNo.approveErr;
                result.errMsg = resNo.errMsg;
                return result;
            }

            // The generated code replaces any caller-supplied supcust_no.
            param.supcust_no = UtilityHandler.ToStringEx(resNo.oResult);

            // The column list, the placeholders and the parameters array share one order. Values
            // are set by index, so all three must change together.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,max_change,data_lock,init_money,cust_level,sale_no,spec_day,sup_inprice,pay_day,create_date,create_man,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch,modify_date,modify_man,is_enterprise)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@max_change,@data_lock,@init_money,@cust_level,@sale_no,@spec_day,@sup_inprice,@pay_day,@create_date,@create_man,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch,@modify_date,@modify_man,@is_enterprise)");

            // There are 48 parameters, indices 0 to 47. create_branch stays at index 44 as in the
            // customer insert, followed by modify_date, modify_man and is_enterprise.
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
					new SqlParameter("@is_enterprise", SqlDbType.VarChar,1)};
            parameters[0].Value = param.supcust_no;
            // The flag is fixed to "S", so this method only ever creates supplier records.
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
            // Indices 33 to 37 hold the supplier-only fields, where the customer insert has its
            // cg_* and return_money1 values.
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
            parameters[43].Value = null;
            parameters[44].Value = param.create_branch;
            // modify_date and modify_man are filled from create_date and create_man, so a new
            // record shows its creator as its last modifier at the same time.
            parameters[45].Value = param.create_date;
            parameters[46].Value = param.create_man;
            // is_enterprise is always written as "0" for records created here.
            parameters[47].Value = "0";

            cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

            // Any affected-row count above zero is treated as success.
            int rows = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (rows > 0)
            {
                // The optional procedure runs only after a successful insert and only if
                // sysobjects lists it; its outcome is not checked.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }

                result.bResult = true;
                result.errMsg = "新增成功";
            }
            else
            {
                // A zero row count replaces the default message while bResult stays false.
                result.errMsg = "新增失败";
            }

            return result;
        }

        /// <summary>
        /// 存在客户供应商名称
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public override Result ExistSupName(int softid, string name, string type)
        {
            // Checks whether a record with this exact sup_name exists under the given flag. Both
            // outcomes report bResult true: 7003 with the first matching supcust_no in oResult, or
            // 7002 with oResult unset. Callers must read sErrCode to tell them apart.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            try
            {
                // Same softid gate as the other methods. It returns bResult false before any query
                // runs.
                if (softid == -5)
                {

                }
                else
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Each single quote is doubled so the values can sit inside the quoted SQL
                // literals below. A null name or type stays null, and C# concatenation turns it
                // into an empty string, so a null name is compared with sup_name=''.
                string safeName = name == null ? null : name.Replace("'", "''");
                string safeType = type == null ? null : type.Replace("'", "''");

                //判断名称重复
                if ((UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info",
                     "sup_name='" + safeName + "' and supcust_flag='" + safeType + "'  "))) > 0)
                {
                    // The code is fetched with a second query using the same condition. TOP 1 has
                    // no ORDER BY, so when several rows share the name, which code comes back is
                    // not fixed.
                    result.oResult = DbHelperSQL.GetSingle("select top 1 supcust_no from bi_t_supcust_info where  sup_name='" + safeName + "' and supcust_flag='" + safeType + "'");
                    result.bResult = true;
                    //重复
                    result.sErrCode = UtilityHandler.ToStringEx(7003);
                }
                else
                {
                    // A name that is not found is still a successful call; only sErrCode 7002
                    // signals that no match exists.
                    result.bResult = true;
                    //没有重复
                    result.sErrCode = UtilityHandler.ToStringEx(7002);

                }

            }
            catch (Exception ex)
            {
                // Exceptions from either query are logged and reported with bResult false and
                // BIZ_DATA_INVALID. This is the only way the method returns bResult false once the
                // softid check has passed.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.BIZ_DATA_INVALID);
            }

            return result;
        }

        #endregion

    }
}
