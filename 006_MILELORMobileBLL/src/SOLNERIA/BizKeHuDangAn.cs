/*
 * Creates customer and supplier records in bi_t_supcust_info and reads three code/name lookup
 * tables through DbHelperSQL, reporting outcomes in Result objects. Both insert methods first ask
 * GetSupNo for a new supcust_no under a flag, "C" or "S". They copy that number into param and
 * then insert one row with the same flag as a single-command transaction. GetSupNo draws numbers
 * from the get_freeno stored procedure and tests each against existing rows, calling the procedure
 * at most twice. The lookup methods and ExistSupName share one pattern: a softid gate, a query,
 * mapping into Result fields, and a catch that logs and sets sErrCode "2002".
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// Derives from IKeHuDangAn and overrides its members; GetSupNo is a public helper of its own.
    /// The class has no fields, so each call builds all of its state from scratch.
    /// </summary>
    public class BizKeHuDangAn : IKeHuDangAn
    {
        /// <summary>
        /// Inserts a row with supcust_flag "C" built from param. The softid gate for this path runs
        /// inside GetSupNo, and its errMsg is passed back. On success param.supcust_no is
        /// overwritten with the drawn number, so the caller's object carries the new key
        /// afterwards.
        /// </summary>
        public override Result AddKuHuDangAn(bi_t_supcust_info param)
        {
            Result result = new Result();
            // Holds the commands passed to ExecuteSqlTran; only the single insert is ever added.
            List<CommandInfo> sqllist = new List<CommandInfo>();
            // Starts pessimistic with bResult false and a failure message, so every early return
            // reports failure without touching these fields again.
            result.bResult = false;
            result.errMsg = "新增档案失败";
            // The number is drawn and checked for uniqueness under flag "C", and the row written
            // below takes the same flag.
            Result noResult = GetSupNo(param.softid, "C");
            // A failed draw has bResult false. This covers a bad softid, an empty number, a
            // repeated clash or an exception. approveErr and errMsg are copied over so the caller
            // can tell the cases apart: "2" for an empty number, "1" for a second clash, and unset
            // otherwise.
            if (!noResult.bResult)
            {
                result.approveErr = noResult.approveErr;
                result.errMsg = noResult.errMsg;
                return result;
            }
            // A second guard: any non-blank approveErr stops the insert even if bResult came back
            // true.
            if (!string.IsNullOrWhiteSpace(noResult.approveErr))
            {
                result.approveErr = noResult.approveErr;
                result.errMsg = noResult.errMsg;
                return result;
            }

            // The drawn number becomes the row's key; it is written back into param, which
            // parameters[0] reads below.
            param.supcust_no = noResult.oResult.ToStringEx();

            // Placeholders bind by name, but the values below are set by array index. Adding a
            // column therefore means adding its placeholder, a SqlParameter and a Value line at
            // the matching index.
            StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into bi_t_supcust_info(");
                strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,           sup_fax,              sup_acct_back,       sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,data_lock,init_money,cust_level,sale_no,            cg_money1,cg_type1,total_rate1,return_money1,cg_type2,batch,trans_flag,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch,spec_day)");
                strSql.Append(" values (");
                strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,  @sup_fax,       @sup_acct_back,       @sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@data_lock,@init_money,@cust_level,@sale_no,@cg_money1,@cg_type1,@total_rate1,@return_money1,@cg_type2,@batch,@trans_flag,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch,@spec_day)");

                // This array has 45 parameters, indexes 0 to 44. For VarChar parameters the given
                // size caps what is sent, so for example a sup_name longer than 60 characters is
                // cut to 60.
                SqlParameter[] parameters = new SqlParameter[]
					{
							new SqlParameter("@supcust_no", SqlDbType.VarChar,8),
                new SqlParameter("@supcust_flag", SqlDbType.VarChar,1),
                new SqlParameter("@sup_name", SqlDbType.VarChar,60),
                new SqlParameter("@region_no", SqlDbType.VarChar,8),
                new SqlParameter("@sup_type", SqlDbType.VarChar,4),
                new SqlParameter("@sup_man", SqlDbType.VarChar,18),
                new SqlParameter("@sup_addr", SqlDbType.VarChar,254),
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
                new SqlParameter("@trans_flag", SqlDbType.VarChar,1),
                new SqlParameter("@pycode", SqlDbType.VarChar,60),
                new SqlParameter("@parent_no", SqlDbType.VarChar,8),
                new SqlParameter("@consign_no", SqlDbType.VarChar,4),
                new SqlParameter("@sup_mobile", SqlDbType.VarChar,30),
                new SqlParameter("@card_id", SqlDbType.VarChar,20),
                new SqlParameter("@create_branch", SqlDbType.VarChar,6),
                new SqlParameter("@spec_day",SqlDbType.Decimal,9)                                                                                                                                                                                         };
                parameters[0].Value = param.supcust_no;
                // The flag is fixed at "C" rather than taken from param, so it matches the flag
                // GetSupNo used for its clash check.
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
                parameters[27].Value = param.data_lock;
                parameters[28].Value = param.init_money;
                parameters[29].Value = param.cust_level;
                parameters[30].Value = param.sale_no;
                parameters[31].Value = param.cg_money1;
                parameters[32].Value = param.cg_type1;
                parameters[33].Value = param.total_rate1;
                parameters[34].Value = param.return_money1;
                parameters[35].Value = param.cg_type2;
                parameters[36].Value = param.batch;
                parameters[37].Value = param.trans_flag;
                parameters[38].Value = param.pycode;
                parameters[39].Value = param.parent_no;
                parameters[40].Value = param.consign_no;
                parameters[41].Value = param.sup_mobile;
                parameters[42].Value = param.card_id;
                parameters[43].Value = param.create_branch;
                parameters[44].Value = param.spec_day;
                // Only one command is in the list, so the transaction covers just this insert.
                sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                // Only the SQL text with its placeholders is logged, not the parameter values.
                Log.WriteDebug(typeof(BizKeHuDangAn), "V6新增客户档案：" + strSql.ToString());
                // A count above zero is treated as success; zero leaves bResult false with a plain
                // failure message. Exceptions from this call are not caught in this method.
                int nCount= DbHelperSQL.ExecuteSqlTran(sqllist);
                if (nCount > 0)
                {
                    result.bResult = true;
                    result.errMsg = "新增成功";
                }
                else
                {
                    result.errMsg = "新增失败";
                }
            return result;
        }

        /// <summary>
        /// Draws a new supcust_no for the flag in as_date and checks that no row already has that
        /// number and flag. On success, oResult holds the number, bResult is true and sErrCode is
        /// "1000". An empty number gives approveErr "2", a number that clashes twice gives
        /// approveErr "1", and a softid other than -31 gives only a message. Any exception is
        /// logged and gives sErrCode "2002". Example: if the first draw returns a number already
        /// stored under "C", the procedure is called again, and if that second number is free it is
        /// returned.
        /// </summary>
        public Result GetSupNo(int softid, string as_date)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            // Stays empty unless the procedure returns a table, and the blank check below then
            // turns it into approveErr "2".
            string supno = string.Empty;

            try
            {
                // Any softid other than -31 is turned away before any database call, with bResult
                // false and no approveErr set.
                if (softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Quotes in the flag are doubled because the flag is spliced into the GetCount
                // filter text. The procedure receives as_date itself as a typed parameter, where
                // no escaping is needed.
                string safeFlag = (as_date ?? string.Empty).Replace("'", "''");
                SqlParameter[] para;
                DataSet set;
                DataTable dt;

                para = new SqlParameter[]
                {
                    new SqlParameter("@ai_type",SqlDbType.Int),
                    new SqlParameter("@ai_len",SqlDbType.Int),
                    new SqlParameter("@as_in_no",SqlDbType.VarChar,20),
                    new SqlParameter("@as_parm",SqlDbType.VarChar,20)
                };
                // ai_type, ai_len and as_in_no are fixed values; only as_parm varies, carrying the
                // caller's flag.
                para[0].Value = 8;
                para[1].Value = 4;
                para[2].Value = "0001";
                para[3].Value = as_date;
                // The result set is requested under the table name "table1", but the code reads
                // Tables[0] either way.
                set = DbHelperSQL.RunProcedure("get_freeno", para, "table1");
                if (set != null && set.Tables != null && set.Tables.Count > 0)
                {
                    dt = set.Tables[0];
                    // Rows[0] is read without a row count check, so a first table with no rows
                    // throws here and ends in the catch with code "2002".
                    Log.WriteDebug(typeof(BizKeHuDangAn), "4.5 参数 dt.Rows[0][0]: " + JsonHelp.ToString(dt.Rows[0][0]));
                    supno = dt.Rows[0][0].ToStringEx();
                }
                Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + supno);
                if (String.IsNullOrWhiteSpace(supno))
                {
                    // approveErr "2" marks an empty number, and both insert methods copy it into
                    // their own Result.
                    result.approveErr = "2";
                    return result;
                }
                //检查id是否存在
                if ((DbHelperSQL.GetCount("bi_t_supcust_info", "supcust_no='" + supno + "' and supcust_flag='" + safeFlag + "'")).ToIntEx() > 0)
                {
                    // Reached when the first number already exists under this flag. The procedure
                    // is called once more with the same four values, and the new number goes
                    // through the same blank and clash checks.
                    para = new SqlParameter[]
                {
                    new SqlParameter("@ai_type",SqlDbType.Int),
                    new SqlParameter("@ai_len",SqlDbType.Int),
                    new SqlParameter("@as_in_no",SqlDbType.VarChar,20),
                    new SqlParameter("@as_parm",SqlDbType.VarChar,20)
                };
                    para[0].Value = 8;
                    para[1].Value = 4;
                    para[2].Value = "0001";
                    para[3].Value = as_date;
                    set = DbHelperSQL.RunProcedure("get_freeno", para, "table1");
                    if (set != null && set.Tables != null && set.Tables.Count > 0)
                    {
                        dt = set.Tables[0];
                        Log.WriteDebug(typeof(BizKeHuDangAn), "4.5 参数 dt.Rows[0][0]: " + JsonHelp.ToString(dt.Rows[0][0]));
                        supno = dt.Rows[0][0].ToStringEx();
                    }
                    Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + supno);
                    if (String.IsNullOrWhiteSpace(supno))
                    {
                        result.approveErr = "2";
                        return result;
                    }
                    //检查id是否存在
                    if ((DbHelperSQL.GetCount("bi_t_supcust_info", "supcust_no='" + supno + "' and supcust_flag='" + safeFlag + "'")).ToIntEx() > 0)
                    {
                        // On a second clash the method gives up with approveErr "1" instead of
                        // drawing again, which keeps it to at most two procedure calls per
                        // request.
                        result.approveErr = "1";
                        return result;
                    }
                }

                // Reached when either the first or the second number was free; sErrCode "1000"
                // marks this path.
                result.oResult = supno;
                result.bResult = true;
                result.errMsg = "成功！";
                result.sErrCode = 1000.ToStringEx();
            }
            catch (Exception ex)
            {
                // Any failure in the procedure, the count query or the row access lands here.
                // bResult stays false and approveErr stays unset, so callers stop at their first
                // guard.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }
            return result;
        }
        /// <summary>
        /// Lists every row of bi_t_region_info as region_no/region_name pairs. A table with rows
        /// gives oResult as the string from JsonHelp.ToString, with code "1000". No rows or a null
        /// table gives bResult true with code "5001", no oResult and the default failure text still
        /// in errMsg. An empty list is therefore told apart from a filled one by sErrCode, not by
        /// bResult.
        /// </summary>
        public override Result GetRegionInfo(int softid)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            try
            {
                if (softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Reads the whole table with no filter and no ORDER BY, so list order is whatever
                // the query returns.
                DataTable dt = DbHelperSQL.QueryTable("SELECT region_no,region_name FROM bi_t_region_info");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    List<RegionInfoResult> listResult = new List<RegionInfoResult>();
                    RegionInfoResult item = null;
                    // Each row becomes one RegionInfoResult, with both cells converted through
                    // ToStringEx.
                    foreach (DataRow dr in dt.Rows)
                    {
                        item = new RegionInfoResult();
                        item.region_no = (dr["region_no"]).ToStringEx();
                        item.region_name = (dr["region_name"]).ToStringEx();
                        listResult.Add(item);
                    }
                    result.oResult = JsonHelp.ToString(listResult);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = 1000.ToStringEx();
                }
                else
                {
                    result.bResult = true;
                    result.sErrCode = 5001.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }
            return result;
        }


        /// <summary>
        /// Same flow as GetRegionInfo over bi_t_company_type, with codes "1000", "5001" and "2002"
        /// on the same paths.
        /// </summary>
        public override Result GetCompanyType(int softid)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            try
            {
                if (softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                DataTable dt = DbHelperSQL.QueryTable("SELECT [type_no],[type_name] FROM bi_t_company_type");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // RegionInfoResult is reused as a generic code/name pair: type_no goes into
                    // region_no and type_name into region_name, so every lookup yields the same
                    // field names.
                    List<RegionInfoResult> listResult = new List<RegionInfoResult>();
                    RegionInfoResult item = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        item = new RegionInfoResult();
                        item.region_no = (dr["type_no"]).ToStringEx();
                        item.region_name = (dr["type_name"]).ToStringEx();
                        listResult.Add(item);
                    }
                    result.oResult = JsonHelp.ToString(listResult);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = 1000.ToStringEx();
                }
                else
                {
                    result.bResult = true;
                    result.sErrCode = 5001.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }
            return result;
        }

        /// <summary>
        /// Same flow as GetRegionInfo over bi_t_fp_info, with the same result codes.
        /// </summary>
        public override Result GetFpInfo(int softid)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";

            try
            {
                if (softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                DataTable dt = DbHelperSQL.QueryTable("SELECT [fp_no],[fp_name] FROM bi_t_fp_info");
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    // fp_no and fp_name are likewise carried in the region_no and region_name
                    // fields.
                    List<RegionInfoResult> listResult = new List<RegionInfoResult>();
                    RegionInfoResult item = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        item = new RegionInfoResult();
                        item.region_no = (dr["fp_no"]).ToStringEx();
                        item.region_name = (dr["fp_name"]).ToStringEx();
                        listResult.Add(item);
                    }
                    result.oResult = JsonHelp.ToString(listResult);
                    result.bResult = true;
                    result.errMsg = "成功！";
                    result.sErrCode = 1000.ToStringEx();
                }
                else
                {
                    result.bResult = true;
                    result.sErrCode = 5001.ToStringEx();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }
            return result;
        }

        /// <summary>
        /// Inserts a row with supcust_flag "S". Unlike AddKuHuDangAn it checks softid itself before
        /// drawing a number. Its column set also differs: it adds update_time and sup_inprice and
        /// leaves out cg_money1, cg_type1, cg_type2, total_rate1, return_money1 and trans_flag. The
        /// clash check filters by flag, so the number drawn under "S" is compared only with "S"
        /// rows and may already exist under "C".
        /// </summary>
        public override Result AddHuoShangDangAn(bi_t_supcust_info param)
        {
            Result result = new Result();
            List<CommandInfo> sqllist = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";
            if (param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The same two guards as in AddKuHuDangAn follow; only the flag passed to GetSupNo
            // differs.
            Result noResult = GetSupNo(param.softid, "S");
            if (!noResult.bResult)
            {
                result.approveErr = noResult.approveErr;
                result.errMsg = noResult.errMsg;
                return result;
            }
            if (!string.IsNullOrWhiteSpace(noResult.approveErr))
            {
                result.approveErr = noResult.approveErr;
                result.errMsg = noResult.errMsg;
                return result;
            }
            param.supcust_no = noResult.oResult.ToStringEx();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,data_lock,init_money,cust_level,sale_no,spec_day,sup_inprice,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@data_lock,@init_money,@cust_level,@sale_no,@spec_day,@sup_inprice,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch)");

            // This array has 41 parameters, indexes 0 to 40, in a different order from
            // AddKuHuDangAn. Here update_time sits at 27 and spec_day at 32, so index-based Value
            // lines cannot be copied between the two methods.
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
                new SqlParameter("@data_lock", SqlDbType.VarChar,4),
                new SqlParameter("@init_money", SqlDbType.Decimal,9),
                new SqlParameter("@cust_level", SqlDbType.VarChar,1),
                new SqlParameter("@sale_no", SqlDbType.VarChar,1),
                new SqlParameter("@spec_day", SqlDbType.Decimal,9),
                new SqlParameter("@sup_inprice", SqlDbType.VarChar,1),
                new SqlParameter("@batch", SqlDbType.Decimal,9),
                new SqlParameter("@pycode", SqlDbType.VarChar,60),
                new SqlParameter("@parent_no", SqlDbType.VarChar,8),
                new SqlParameter("@consign_no", SqlDbType.VarChar,4),
                new SqlParameter("@sup_mobile", SqlDbType.VarChar,30),
                new SqlParameter("@card_id", SqlDbType.VarChar,20),
                new SqlParameter("@create_branch", SqlDbType.VarChar,6)                                                                                                                                                                                   };
            parameters[0].Value = param.supcust_no;
            // Fixed "S", matching the flag GetSupNo checked.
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
            // update_time is taken from param as given; this method supplies no time of its own.
            parameters[27].Value = param.update_time;
            parameters[28].Value = param.data_lock;
            parameters[29].Value = param.init_money;
            parameters[30].Value = param.cust_level;
            parameters[31].Value = param.sale_no;
            parameters[32].Value = param.spec_day;
            parameters[33].Value = param.sup_inprice;
            parameters[34].Value = param.batch;
            parameters[35].Value = param.pycode;
            parameters[36].Value = param.parent_no;
            parameters[37].Value = param.consign_no;
            parameters[38].Value = param.sup_mobile;
            parameters[39].Value = null;
            parameters[40].Value = param.create_branch;
            sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
            // Same success rule as the other insert: a count above zero. No catch here either, so
            // exceptions propagate to the caller.
            int nCount = DbHelperSQL.ExecuteSqlTran(sqllist);
            if (nCount > 0)
            {
                result.bResult = true;
                result.errMsg = "新增成功";
            }
            else
            {
                result.errMsg = "新增失败";
            }
            return result;
        }

        /// <summary>
        /// Tells whether a row with this exact sup_name and supcust_flag exists. bResult is true on
        /// both outcomes. sErrCode "7003" with oResult set to a matching supcust_no means found,
        /// and "7002" with no oResult means not found. With duplicate names the top 1 query has no
        /// ORDER BY, so which supcust_no comes back is not fixed.
        /// </summary>
        public override Result ExistSupName(int softid, string name, string type)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                if (softid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }

                // Null name or type becomes an empty string, and quotes are doubled because both
                // values are spliced into SQL text. For example ab'c becomes ab''c, which matches
                // a stored ab'c.
                string safeName = (name ?? string.Empty).Replace("'", "''");
                string safeType = (type ?? string.Empty).Replace("'", "''");
                if ((DbHelperSQL.GetCount("bi_t_supcust_info", "sup_name='" + safeName + "' and supcust_flag='" + safeType + "'  ")).ToIntEx() > 0)
                {
                    // The count and this fetch are two separate queries over the same filter.
                    result.oResult = DbHelperSQL.GetSingle("select top 1 supcust_no from bi_t_supcust_info where  sup_name='" + safeName + "' and supcust_flag='" + safeType + "'");
                    result.bResult = true;
                    result.sErrCode = 7003.ToStringEx();
                }
                else
                {
                    result.bResult = true;
                    result.sErrCode = 7002.ToStringEx();
                }
                // Both non-exception paths return here; the final return below is reached only
                // after the catch.
                return result;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }
            return result;
        }

    }
}
