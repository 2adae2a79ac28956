/*
 * Adds customer and supplier records to bi_t_supcust_info and reads three lookup lists from the
 * region, company-type and fp tables. Both add methods first call GetSupNo with a flag letter, "C"
 * or "S". GetSupNo runs get_freeno_old, checks the returned number against existing rows under
 * that flag and retries once on a clash. The number then becomes supcust_no in a parameterized
 * insert passed to DbHelperSQL.ExecuteSqlTran. Every public method rejects any softid other than
 * -4 before touching the database, either directly or through GetSupNo, and each reports its
 * outcome through the bResult, errMsg, sErrCode, approveErr and oResult members of Result.
 */
namespace MILELOR.Mobile.BLL.ZM
{
    using MILELOR.DBUtility;
    using MILELOR.Mobile.BLL;
    using MILELOR.Mobile.Model;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using System.Web;

    /// <summary>
    /// Overrides the members of IKeHuDangAn and holds no fields, so each call depends only on its
    /// arguments and the database, and the methods can be called in any order.
    /// </summary>
    public class BizKeHuDangAn : IKeHuDangAn
    {

        /// <summary>
        /// 客户档案新增
        /// </summary>
        public override Result AddKuHuDangAn(bi_t_supcust_info param)
        {
            // The result starts as a failure; only a positive return from the insert below sets
            // bResult to true, so every early return reports failure.
            Result result = new Result();
            // The helper takes a list of commands, and this path adds exactly one insert to it.
            List<CommandInfo> list=new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";
            // The free number is requested and checked for duplicates under flag "C". The row
            // itself is inserted under that same flag.
            Result resultNo = GetSupNo(param.softid, "C");
            // GetSupNo is the only softid check on this path; its errMsg and approveErr are passed
            // through unchanged, where approveErr is "2" when the procedure returned no number and
            // "1" when both numbers it returned were taken.
            if (!resultNo.bResult)
            {
                result.approveErr = resultNo.approveErr;
                result.errMsg = resultNo.errMsg;
                return result;
            }
            // A lookup that reports success is still refused when approveErr carries any text, so
            // this method returns approveErr only alongside a failure.
            if (!string.IsNullOrWhiteSpace(resultNo.approveErr))
            {
                result.approveErr = resultNo.approveErr;
                result.errMsg = resultNo.errMsg;
                return result;
            }
            //自动获取返回档案编号
            param.supcust_no = resultNo.oResult.ToStringEx();
            #region 执行sql语句


            // The column list and the values list must keep the same order and count, 45 entries
            // each, because the insert pairs columns and values by position; the parameters are
            // then bound to the placeholders by name.
            var sql = new StringBuilder();
            sql.Append(
                "insert into bi_t_supcust_info(");
            sql.Append(
                "supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,max_change,data_lock,init_money,cust_level,sale_no,cg_money1,cg_type1,total_rate1,return_money1,cg_type2,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch)");
            sql.Append(" values (");
            sql.Append(
                "@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@max_change,@data_lock,@init_money,@cust_level,@sale_no,@cg_money1,@cg_type1,@total_rate1,@return_money1,@cg_type2,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch)");

            // For the VarChar entries, a string longer than the declared Size is cut to that
            // length when sent, so a 70-character sup_name would arrive as its first 60
            // characters.
            SqlParameter[] sqlparameter =
                {
                    new SqlParameter("@supcust_no", SqlDbType.VarChar, 8),
                    new SqlParameter("@supcust_flag", SqlDbType.VarChar, 1),
                    new SqlParameter("@sup_name", SqlDbType.VarChar, 60),
                    new SqlParameter("@region_no", SqlDbType.VarChar, 8),
                    new SqlParameter("@sup_type", SqlDbType.VarChar, 4),
                    new SqlParameter("@sup_man", SqlDbType.VarChar, 18),
                    new SqlParameter("@sup_addr", SqlDbType.VarChar, 200),
                    new SqlParameter("@zip", SqlDbType.VarChar, 10),
                    new SqlParameter("@sup_email", SqlDbType.VarChar, 30),
                    new SqlParameter("@sup_tel", SqlDbType.VarChar, 30),
                    new SqlParameter("@sup_fax", SqlDbType.VarChar, 30),
                    new SqlParameter("@sup_acct_back", SqlDbType.VarChar, 60),
                    new SqlParameter("@sup_acct_no", SqlDbType.VarChar, 60),
                    new SqlParameter("@sup_tax_no", SqlDbType.VarChar, 60),
                    new SqlParameter("@display_flag", SqlDbType.VarChar, 1),
                    new SqlParameter("@check_out_flag", SqlDbType.VarChar, 1),
                    new SqlParameter("@check_out_date", SqlDbType.Decimal, 5),
                    new SqlParameter("@check_out_day", SqlDbType.Decimal, 5),
                    new SqlParameter("@credit_amt", SqlDbType.Decimal, 9),
                    new SqlParameter("@sale_man", SqlDbType.VarChar, 4),
                    new SqlParameter("@fp", SqlDbType.VarChar, 2),
                    new SqlParameter("@other1", SqlDbType.VarChar, 60),
                    new SqlParameter("@other2", SqlDbType.VarChar, 60),
                    new SqlParameter("@other3", SqlDbType.VarChar, 60),
                    new SqlParameter("@num1", SqlDbType.Decimal, 9),
                    new SqlParameter("@num2", SqlDbType.Decimal, 9),
                    new SqlParameter("@num3", SqlDbType.Decimal, 9),
                    new SqlParameter("@update_time", SqlDbType.DateTime),
                    new SqlParameter("@max_change", SqlDbType.Decimal, 9),
                    new SqlParameter("@data_lock", SqlDbType.VarChar, 4),
                    new SqlParameter("@init_money", SqlDbType.Decimal, 9),
                    new SqlParameter("@cust_level", SqlDbType.VarChar, 1),
                    new SqlParameter("@sale_no", SqlDbType.VarChar, 1),
                    new SqlParameter("@cg_money1", SqlDbType.Decimal, 9),
                    new SqlParameter("@cg_type1", SqlDbType.VarChar, 1),
                    new SqlParameter("@total_rate1", SqlDbType.Decimal, 9),
                    new SqlParameter("@return_money1", SqlDbType.Decimal, 9),
                    new SqlParameter("@cg_type2", SqlDbType.VarChar, 1),
                    new SqlParameter("@batch", SqlDbType.Decimal, 9),
                    new SqlParameter("@pycode", SqlDbType.VarChar, 60),
                    new SqlParameter("@parent_no", SqlDbType.VarChar, 8),
                    new SqlParameter("@consign_no", SqlDbType.VarChar, 4),
                    new SqlParameter("@sup_mobile", SqlDbType.VarChar, 30),
                    new SqlParameter("@card_id", SqlDbType.VarChar, 20),
                    new SqlParameter("@create_branch", SqlDbType.VarChar, 6)};
            // Values are assigned by array index, so adding or removing a parameter above shifts
            // every later index, and the assignments here must be moved to match.
            sqlparameter[0].Value = param.supcust_no;
            sqlparameter[1].Value = "C";
            sqlparameter[2].Value = param.sup_name;
            sqlparameter[3].Value = param.region_no;
            sqlparameter[4].Value = param.sup_type;
            sqlparameter[5].Value = param.sup_man;
            sqlparameter[6].Value = param.sup_addr;
            sqlparameter[7].Value = param.zip;
            sqlparameter[8].Value = param.sup_email;
            sqlparameter[9].Value = param.sup_tel;
            sqlparameter[10].Value = param.sup_fax;
            sqlparameter[11].Value = param.sup_acct_back;
            sqlparameter[12].Value = param.sup_acct_no;
            sqlparameter[13].Value = param.sup_tax_no;
            sqlparameter[14].Value = param.display_flag;
            sqlparameter[15].Value = param.check_out_flag;
            sqlparameter[16].Value = param.check_out_date;
            sqlparameter[17].Value = param.check_out_day;
            sqlparameter[18].Value = param.credit_amt;
            sqlparameter[19].Value = param.sale_man;
            sqlparameter[20].Value = param.fp;
            sqlparameter[21].Value = param.other1;
            sqlparameter[22].Value = param.other2;
            sqlparameter[23].Value = param.other3;
            sqlparameter[24].Value = param.num1;
            sqlparameter[25].Value = param.num2;
            sqlparameter[26].Value = param.num3;
            // update_time and the other fields are copied from param as given; nothing here stamps
            // a time or fills in defaults.
            sqlparameter[27].Value = param.update_time;
            sqlparameter[28].Value = param.max_change;
            sqlparameter[29].Value = param.data_lock;
            sqlparameter[30].Value = param.init_money;
            sqlparameter[31].Value = param.cust_level;
            sqlparameter[32].Value = param.sale_no;
            sqlparameter[33].Value = param.cg_money1;
            sqlparameter[34].Value = param.cg_type1;
            sqlparameter[35].Value = param.total_rate1;
            sqlparameter[36].Value = param.return_money1;
            sqlparameter[37].Value = param.cg_type2;
            sqlparameter[38].Value = param.batch;
            sqlparameter[39].Value = param.pycode;
            sqlparameter[40].Value = param.parent_no;
            sqlparameter[41].Value = param.consign_no;
            sqlparameter[42].Value = param.sup_mobile;
            sqlparameter[43].Value = param.card_id;
            sqlparameter[44].Value = param.create_branch;
           
            
            // The statement text and the parameter array travel together in one CommandInfo, so
            // the same array must not be reused for another command.
            list.Add(new CommandInfo(sql.ToString(), sqlparameter));

            // Only the statement text with its placeholders is logged, so the parameter values do
            // not appear in the log.
            Log.WriteDebug(typeof(BizKeHuDangAn), "ZM新增客户档案：" + sql.ToString());

            // Any positive k counts as success and zero or less as failure; this method has no
            // try/catch, so anything the helper throws is not turned into a Result here.
            int k = DbHelperSQL.ExecuteSqlTran(list);

            if (k > 0)
            {
                // pr_version_update_commit runs only after a successful insert and only when an
                // object with that name is listed in sysobjects, so a database without it skips
                // the call instead of failing; the call runs separately from the insert command
                // list and its outcome is not checked.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    //sql数据库
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }
                result.bResult = true;
                result.errMsg = "新增成功";
            }
            else
            {
                // This message replaces the initial failure text while bResult stays false.
                result.errMsg = "新增失败";
            }
            return result;
            #endregion

        }


        /// <summary>
        /// 获取编号
        /// </summary>
        public Result GetSupNo(int softid,string as_date)
        {
            // Asks get_freeno_old for a free number under flag as_date and checks that no row
            // already uses it as supcust_no under that flag. On a clash it asks once more and
            // gives up if the second number also clashes. On success the number is placed in
            // oResult, with bResult true and sErrCode 1000.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string item_no = string.Empty;

            try
            {
                // Only softid -4 passes; any other value returns with bResult false and no
                // approveErr, before any database call is made.
                if (softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                //获取编号
                SqlParameter[] parameters = {
                                   new SqlParameter("@ai_type",SqlDbType.Int),
                                    new SqlParameter("@ai_len",SqlDbType.Int),
                                   new SqlParameter("@as_in_no",SqlDbType.VarChar,20),
                                   new SqlParameter("@as_parm",SqlDbType.VarChar,20),
                                   new SqlParameter("@autobm",SqlDbType.VarChar,20)
                                               };

                // The first three inputs are the same on every call, and only @as_parm varies,
                // carrying the flag. @autobm is marked as output, and RunProcedureValue hands its
                // value back through item_no.
                parameters[0].Value = 8;
                parameters[1].Value = 4;
                parameters[2].Value = "0001";
                parameters[3].Value = as_date;
                parameters[4].Direction = ParameterDirection.Output;
                int ret = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", out item_no);



                Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + item_no);
                // A null, empty or whitespace number means the procedure gave none; approveErr "2"
                // marks that case while bResult stays false.
                if (string.IsNullOrWhiteSpace(item_no))
                {
                    result.approveErr = "2";
                    return result;
                }
                //校验编号是否存在
                int iCounts =UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info","supcust_no='"+item_no+"' and supcust_flag='"+as_date+"'"));

                // Only a positive count triggers the retry; a count of zero skips straight to the
                // success assignments below.
                if (iCounts>0)//存在相同的编码则再次获取下编码
                {
                     // A new parameter array is built for the retry instead of reusing the first
                     // one, because a SqlParameter belongs to one command's parameter collection
                     // at a time.
                     parameters = new SqlParameter[]{
                                   new SqlParameter("@ai_type",SqlDbType.Int),
                                    new SqlParameter("@ai_len",SqlDbType.Int),
                                   new SqlParameter("@as_in_no",SqlDbType.VarChar,20),
                                   new SqlParameter("@as_parm",SqlDbType.VarChar,20),
                                   new SqlParameter("@autobm",SqlDbType.VarChar,20)
                                               };

                    parameters[0].Value = 8;
                    parameters[1].Value = 4;
                    parameters[2].Value = "0001";
                    parameters[3].Value = as_date;
                    parameters[4].Direction = ParameterDirection.Output;
                    // The result of this second call goes through the same empty check and
                    // duplicate check as the first, and there is no third attempt.
                    ret = DbHelperSQL.RunProcedureValue("get_freeno_old", parameters, "@autobm", out item_no);



                    Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + item_no);
                    if (string.IsNullOrWhiteSpace(item_no))
                    {
                        result.approveErr = "2";
                        return result;
                    }
                    //校验编号是否存在
                    iCounts = UtilityHandler.ToIntEx(DbHelperSQL.GetCount("bi_t_supcust_info", "supcust_no='" + item_no + "' and supcust_flag='" + as_date + "'"));
           

                    // approveErr "1" means both numbers returned by the procedure were already in
                    // use under the flag.
                    if (iCounts > 0)
                    {
                        result.approveErr = "1";
                        return result;
                    }
                }

                // This point is reached when either the first number or the retried one passed the
                // check; item_no holds whichever of the two passed.
                result.oResult = item_no;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = UtilityHandler.ToStringEx(1000);
            }
            catch (Exception ex)
            {
                // Any exception from the procedure or the count query ends here: it is logged,
                // bResult stays false, sErrCode becomes 2002 and approveErr is left unset.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return result;
        }

        /// <summary>
        /// 查询地区信息
        /// </summary>

        public override Result GetRegionInfo(int softid)
        {
            // Reads every row of bi_t_region_info, without a filter or ORDER BY, and returns them
            // as a JSON list of RegionInfoResult in oResult.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string item_no = string.Empty;
            

            try
            {
                // Only softid -4 passes this check; any other value returns the failure message
                // before the query runs.
                if (softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                DataTable dt = DbHelperSQL.QueryTable("SELECT region_no,region_name FROM bi_t_region_info");
                // An empty or missing table is not treated as an error: bResult becomes true with
                // sErrCode 5001, oResult stays unset and errMsg keeps its initial failure text. A
                // caller must therefore read sErrCode, not just bResult, to tell an empty list
                // from a filled one.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> ret = new List<RegionInfoResult>();
                    RegionInfoResult rst = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        rst = new RegionInfoResult();
                        rst.region_no = UtilityHandler.ToStringEx(dr["region_no"]);
                        rst.region_name = UtilityHandler.ToStringEx(dr["region_name"]);
                        ret.Add(rst);
                    }
                    // oResult receives the serialized JSON string, not the list object itself.
                    result.oResult = JsonHelp.ToString<List<RegionInfoResult>>(ret);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx(5001);
                }
            }
            catch (Exception ex)
            {
                // Query or serialization failures are logged and reported as sErrCode 2002, with
                // bResult false and oResult unset.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return result;
        }

        /// <summary>
        /// 查询客户货商类型
        /// </summary>

        public override Result GetCompanyType(int softid)
        {
            // Follows the same steps and result codes as GetRegionInfo, but reads
            // bi_t_company_type.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string item_no = string.Empty;


            try
            {
                // Only softid -4 passes; other values return before the query.
                if (softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                DataTable dt = DbHelperSQL.QueryTable("SELECT [type_no],[type_name] FROM bi_t_company_type");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> ret = new List<RegionInfoResult>();
                    RegionInfoResult rst = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        rst = new RegionInfoResult();
                        // type_no and type_name are stored in the region_no and region_name
                        // members, so the type list has the same shape as the region list.
                        rst.region_no = UtilityHandler.ToStringEx(dr["type_no"]);
                        rst.region_name = UtilityHandler.ToStringEx(dr["type_name"]);
                        ret.Add(rst);
                    }
                    result.oResult = JsonHelp.ToString <List<RegionInfoResult>>(ret);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    // An empty type table gives bResult true with sErrCode 5001 and no oResult, as
                    // in the region lookup.
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx(5001);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as sErrCode 2002 with bResult false.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return result;
        }

        /// <summary>
        /// 查询FP信息
        /// </summary>

        public override Result GetFpInfo(int softid)
        {
            // Follows the same steps and result codes as GetRegionInfo, but reads bi_t_fp_info.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string item_no = string.Empty;


            try
            {
                // Only softid -4 passes; other values return before the query.
                if (softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                DataTable dt = DbHelperSQL.QueryTable("SELECT [fp_no],[fp_name] FROM bi_t_fp_info");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> ret = new List<RegionInfoResult>();
                    RegionInfoResult rst = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        rst = new RegionInfoResult();
                        // fp_no and fp_name are also placed in the region_no and region_name
                        // members of RegionInfoResult.
                        rst.region_no = UtilityHandler.ToStringEx(dr["fp_no"]);
                        rst.region_name = UtilityHandler.ToStringEx(dr["fp_name"]);
                        ret.Add(rst);
                    }
                    result.oResult = JsonHelp.ToString<List<RegionInfoResult>>(ret);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = UtilityHandler.ToStringEx(1000);
                }
                else
                {
                    // An empty fp table gives bResult true with sErrCode 5001 and no oResult.
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx(5001);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as sErrCode 2002 with bResult false.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }
            return result;
        }



        /// <summary>
        /// 货商档案新增
        /// </summary>

        public override Result AddHuoShangDangAn(bi_t_supcust_info param)
        {
            // Follows the same sequence as AddKuHuDangAn, fetching a number and then running one
            // insert, but under flag "S" and with a different column set.
            Result result = new Result();
            List<CommandInfo> list = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";

            // Unlike the customer path, softid is checked here as well as inside GetSupNo, so a
            // wrong softid returns this message before any number is requested.
            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
                

            // The flag "S" used here for numbering and for the duplicate check must match the
            // value written at index 1 below; otherwise the uniqueness check would search a
            // different flag from the one the row is stored under.
            Result resultNo = GetSupNo(param.softid, "S");
            if (!resultNo.bResult)
            {
                result.approveErr = resultNo.approveErr;
                result.errMsg = resultNo.errMsg;
                return result;
            }
            // As in the customer path, any approveErr text turns a successful lookup into a
            // failure.
            if (!string.IsNullOrWhiteSpace(resultNo.approveErr))
            {
                result.approveErr = resultNo.approveErr;
                result.errMsg = resultNo.errMsg;
                return result;
            }
            //自动获取返回档案编号
            param.supcust_no = resultNo.oResult.ToStringEx();
            #region 执行sql语句


            // This column list differs from the customer insert. It drops max_change, cg_money1,
            // cg_type1, total_rate1, return_money1 and cg_type2, and it adds spec_day,
            // sup_inprice, pay_day, create_date, create_man, modify_date, modify_man and
            // is_enterprise. That gives 47 columns, which must line up by position with the 47
            // placeholders.
            var sql = new StringBuilder();
            sql.Append(
                "insert into bi_t_supcust_info(");
            sql.Append(
                "supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,data_lock,init_money,cust_level,sale_no,spec_day,sup_inprice,pay_day,create_date,create_man,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch,modify_date,modify_man,is_enterprise)");
            sql.Append(" values (");
            sql.Append(
                "@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@data_lock,@init_money,@cust_level,@sale_no,@spec_day,@sup_inprice,@pay_day,@create_date,@create_man,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch,@modify_date,@modify_man,@is_enterprise)");

            // This array follows the supplier column order, so its indexes differ from the
            // customer method's from index 28 onward. For example, data_lock is at index 29 in the
            // customer method and at index 28 here.
            SqlParameter[] sqlparameter =
                {
                    new SqlParameter("@supcust_no", SqlDbType.VarChar, 8),
                    new SqlParameter("@supcust_flag", SqlDbType.VarChar, 1),
                    new SqlParameter("@sup_name", SqlDbType.VarChar, 60),
                    new SqlParameter("@region_no", SqlDbType.VarChar, 8),
                    new SqlParameter("@sup_type", SqlDbType.VarChar, 4),
                    new SqlParameter("@sup_man", SqlDbType.VarChar, 18),
                    new SqlParameter("@sup_addr", SqlDbType.VarChar, 200),
                    new SqlParameter("@zip", SqlDbType.VarChar, 10),
                    new SqlParameter("@sup_email", SqlDbType.VarChar, 30),
                    new SqlParameter("@sup_tel", SqlDbType.VarChar, 30),
                    new SqlParameter("@sup_fax", SqlDbType.VarChar, 30),
                    new SqlParameter("@sup_acct_back", SqlDbType.VarChar, 60),
                    new SqlParameter("@sup_acct_no", SqlDbType.VarChar, 60),
                    new SqlParameter("@sup_tax_no", SqlDbType.VarChar, 60),
                    new SqlParameter("@display_flag", SqlDbType.VarChar, 1),
                    new SqlParameter("@check_out_flag", SqlDbType.VarChar, 1),
                    new SqlParameter("@check_out_date", SqlDbType.Decimal, 5),
                    new SqlParameter("@check_out_day", SqlDbType.Decimal, 5),
                    new SqlParameter("@credit_amt", SqlDbType.Decimal, 9),
                    new SqlParameter("@sale_man", SqlDbType.VarChar, 4),
                    new SqlParameter("@fp", SqlDbType.VarChar, 2),
                    new SqlParameter("@other1", SqlDbType.VarChar, 60),
                    new SqlParameter("@other2", SqlDbType.VarChar, 60),
                    new SqlParameter("@other3", SqlDbType.VarChar, 60),
                    new SqlParameter("@num1", SqlDbType.Decimal, 9),
                    new SqlParameter("@num2", SqlDbType.Decimal, 9),
                    new SqlParameter("@num3", SqlDbType.Decimal, 9),
                    new SqlParameter("@update_time", SqlDbType.DateTime),
                    new SqlParameter("@data_lock", SqlDbType.VarChar, 4),
                    new SqlParameter("@init_money", SqlDbType.Decimal, 9),
                    new SqlParameter("@cust_level", SqlDbType.VarChar, 1),
                    new SqlParameter("@sale_no", SqlDbType.VarChar, 1),
                    new SqlParameter("@spec_day", SqlDbType.Decimal, 9),
                    new SqlParameter("@sup_inprice", SqlDbType.VarChar, 1),
                    new SqlParameter("@pay_day", SqlDbType.Decimal, 9),
                    new SqlParameter("@create_date", SqlDbType.DateTime),
                    new SqlParameter("@create_man", SqlDbType.VarChar, 4),
                    new SqlParameter("@batch", SqlDbType.Decimal, 9),
                    new SqlParameter("@pycode", SqlDbType.VarChar, 60),
                    new SqlParameter("@parent_no", SqlDbType.VarChar, 8),
                    new SqlParameter("@consign_no", SqlDbType.VarChar, 4),
                    new SqlParameter("@sup_mobile", SqlDbType.VarChar, 30),
                    new SqlParameter("@card_id", SqlDbType.VarChar, 20),
                    new SqlParameter("@create_branch", SqlDbType.VarChar, 6),
                    new SqlParameter("@modify_date", SqlDbType.DateTime),
                    new SqlParameter("@modify_man", SqlDbType.VarChar, 4),
                    new SqlParameter("@is_enterprise", SqlDbType.VarChar, 1)};
            // Values are set by index into this array; adding or removing a parameter means
            // renumbering every assignment after it.
            sqlparameter[0].Value = param.supcust_no;
            sqlparameter[1].Value = "S";
            sqlparameter[2].Value = param.sup_name;
            sqlparameter[3].Value = param.region_no;
            sqlparameter[4].Value = param.sup_type;
            sqlparameter[5].Value = param.sup_man;
            sqlparameter[6].Value = param.sup_addr;
            sqlparameter[7].Value = param.zip;
            sqlparameter[8].Value = param.sup_email;
            sqlparameter[9].Value = param.sup_tel;
            sqlparameter[10].Value = param.sup_fax;
            sqlparameter[11].Value = param.sup_acct_back;
            sqlparameter[12].Value = param.sup_acct_no;
            sqlparameter[13].Value = param.sup_tax_no;
            sqlparameter[14].Value = param.display_flag;
            sqlparameter[15].Value = param.check_out_flag;
            sqlparameter[16].Value = param.check_out_date;
            sqlparameter[17].Value = param.check_out_day;
            sqlparameter[18].Value = param.credit_amt;
            sqlparameter[19].Value = param.sale_man;
            sqlparameter[20].Value = param.fp;
            sqlparameter[21].Value = param.other1;
            sqlparameter[22].Value = param.other2;
            sqlparameter[23].Value = param.other3;
            sqlparameter[24].Value = param.num1;
            sqlparameter[25].Value = param.num2;
            sqlparameter[26].Value = param.num3;
            sqlparameter[27].Value = param.update_time;
            sqlparameter[28].Value = param.data_lock;
            sqlparameter[29].Value = param.init_money;
            sqlparameter[30].Value = param.cust_level;
            sqlparameter[31].Value = param.sale_no;
            sqlparameter[32].Value = param.spec_day;
            sqlparameter[33].Value = param.sup_inprice;
            sqlparameter[34].Value = param.pay_day;
            sqlparameter[35].Value = param.create_date;
            sqlparameter[36].Value = param.create_man;
            sqlparameter[37].Value = param.batch;
            sqlparameter[38].Value = param.pycode;
            sqlparameter[39].Value = param.parent_no;
            sqlparameter[40].Value = param.consign_no;
            sqlparameter[41].Value = param.sup_mobile;
            // card_id is always null here, whatever param.card_id holds.
            sqlparameter[42].Value = null;
            sqlparameter[43].Value = param.create_branch;
            // modify_date and modify_man reuse create_date and create_man, so a new record shows
            // its creation as its last change.
            sqlparameter[44].Value = param.create_date;
            sqlparameter[45].Value = param.create_man;
            // is_enterprise is always written as "0".
            sqlparameter[46].Value = "0";

            list.Add(new CommandInfo(sql.ToString(), sqlparameter));
            // The same success rule applies as in the customer insert: a positive k counts as
            // success. This path writes no debug log of the SQL.
            int k = DbHelperSQL.ExecuteSqlTran(list);

            if (k > 0)
            {
                // pr_version_update_commit runs only when the insert succeeded and only when it is
                // listed in sysobjects.
                if (DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_update_commit'") > 0)
                {
                    //sql数据库
                    DbHelperSQL.ExecuteSql(" exec pr_version_update_commit");
                }
                result.bResult = true;
                result.errMsg = "新增成功";
            }
            else
            {
                // A non-positive k leaves bResult false and sets this message.
                result.errMsg = "新增失败";
            }
            return result;
            #endregion

        }

        /// <summary>
        /// 查询档案名称是否已存在
        /// </summary>

        public override Result ExistSupName(int softid,string name, string type)
        {
            // Checks whether a record with exactly this sup_name exists under flag type. Both
            // outcomes set bResult true, and sErrCode tells them apart: 7003 means a match was
            // found and the first matching supcust_no is in oResult, while 7002 means no match and
            // oResult stays unset.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string item_no = string.Empty;


            try
            {
                // Only softid -4 passes; any other value returns with bResult false before either
                // query runs.
                if (softid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // A null name or type becomes an empty string, so the query compares against ''
                // rather than SQL NULL, which would never match with =.
                SqlParameter[] countParameters = {
                    new SqlParameter("@sup_name", SqlDbType.VarChar) { Value = name ?? string.Empty },
                    new SqlParameter("@supcust_flag", SqlDbType.VarChar) { Value = type ?? string.Empty }};
                // The count is checked first, and the number is fetched only when the count is
                // above zero, in a second query.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(1) from bi_t_supcust_info where sup_name=@sup_name and supcust_flag=@supcust_flag", countParameters)) > 0)
                {
                    // New parameter objects are built instead of reusing countParameters, because
                    // a SqlParameter belongs to one command's parameter collection at a time.
                    SqlParameter[] noParameters = {
                        new SqlParameter("@sup_name", SqlDbType.VarChar) { Value = name ?? string.Empty },
                        new SqlParameter("@supcust_flag", SqlDbType.VarChar) { Value = type ?? string.Empty }};
                    // TOP 1 without ORDER BY returns one of the matches, and which row comes back
                    // is not fixed when several records share the name.
                    result.oResult = DbHelperSQL.GetSingle("select top 1 supcust_no from bi_t_supcust_info where  sup_name=@sup_name and supcust_flag=@supcust_flag", noParameters);
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx(7003);
                }
                else
                {
                    result.bResult = true;
                    result.sErrCode = UtilityHandler.ToStringEx(7002);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either query are logged and reported as sErrCode 2002 with
                // bResult false.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = UtilityHandler.ToStringEx(2002);
            }

            return result;

        }


    }
}
