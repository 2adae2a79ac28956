/*
 * Creates and looks up rows in bi_t_supcust_info, which holds customer rows under flag "C" and
 * supplier rows under flag "S", and reads code/name lists from the region, company-type and fp
 * tables. Each public operation requires softid to equal -3, checked directly or through GetSupNo,
 * and reports through a Result whose bResult, errMsg, sErrCode, approveErr and oResult fields
 * carry the outcome. Both insert paths call GetSupNo first: it takes a number from the get_freeno
 * stored procedure and checks that no row with the same flag already uses it. That number is then
 * bound into a parameterized insert run through DbHelperSQL.ExecuteSqlTran. The name check escapes
 * its text with EscapeSqlLiteral before placing it in a WHERE clause.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// Holds no fields, so calls share no state; each method builds and returns its own Result. The
    /// override methods supply members of IKeHuDangAn, while GetSupNo and EscapeSqlLiteral are
    /// added here and used only inside this type.
    /// </summary>
    public class BizKeHuDangAn : IKeHuDangAn
    {
        /// <summary>
        /// Creates a customer record. The number comes from GetSupNo under flag "C", and the row is
        /// inserted with flag "C" as well, whatever param.supcust_flag holds, so the two always
        /// agree.
        /// </summary>
        public override Result AddKuHuDangAn(bi_t_supcust_info param)
        {
            // Starts as a failure so that any early return reports bResult false; only a positive
            // row count from the insert sets it to true.
            Result result = new Result();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";
            // There is no softid check in this method; a softid other than -3 comes back from
            // GetSupNo as bResult false with its "invalid company ID" message, which is copied out
            // below.
            Result fp = GetSupNo(param.softid, "C");
            if (!fp.bResult)
            {
                // Covers both GetSupNo failures: an empty number (approveErr "2") and a number
                // taken twice (approveErr "1"). errMsg then keeps GetSupNo's "获取失败" text.
                result.approveErr = fp.approveErr;
                result.errMsg = fp.errMsg;
                return result;
            }
            // A second guard for a Result that reports success but still carries an approveErr;
            // the caller gets the same two fields copied out.
            if (!string.IsNullOrWhiteSpace(fp.approveErr))
            {
                result.approveErr = fp.approveErr;
                result.errMsg = fp.errMsg;
                return result;
            }
            // The number drawn above replaces any supcust_no the caller sent, so the inserted key
            // always comes from get_freeno.
            param.supcust_no = fp.oResult.ToStringEx();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            // The column list, the VALUES list and the parameter array below must stay in the same
            // order and count (51 entries); the extra spaces inside the lists are ignored by SQL
            // Server.
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,           sup_fax,              sup_acct_back,       sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,data_lock,init_money,cust_level,sale_no,            cg_money1,cg_type1,total_rate1,return_money1,cg_type2,batch,trans_flag,pycode,parent_no,consign_no,sup_mobile,have_stock,ly_kl,card_id,create_branch,create_date,create_man,spec_day,sup_rate,pay_way)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,  @sup_fax,       @sup_acct_back,       @sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@data_lock,@init_money,@cust_level,@sale_no,@cg_money1,@cg_type1,@total_rate1,@return_money1,@cg_type2,@batch,@trans_flag,@pycode,@parent_no,@consign_no,@sup_mobile,@have_stock,@ly_kl,@card_id,@create_branch,@create_date,@create_man,@spec_day,@sup_rate,@pay_way)");
            // Values are later bound by array index, not by name, so inserting or moving an entry
            // here without shifting every array[n] assignment would put fields into the wrong
            // parameters. The VarChar sizes cap how many characters SqlClient sends for each
            // string value.
            SqlParameter[] array = new SqlParameter[]
            {
                new SqlParameter("@supcust_no", SqlDbType.VarChar, 8),
                new SqlParameter("@supcust_flag", SqlDbType.VarChar, 1),
                new SqlParameter("@sup_name", SqlDbType.VarChar, 60),
                new SqlParameter("@region_no", SqlDbType.VarChar, 8),
                new SqlParameter("@sup_type", SqlDbType.VarChar, 4),
                new SqlParameter("@sup_man", SqlDbType.VarChar, 18),
                new SqlParameter("@sup_addr", SqlDbType.VarChar, 254),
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
                new SqlParameter("@trans_flag", SqlDbType.VarChar, 1),
                new SqlParameter("@pycode", SqlDbType.VarChar, 60),
                new SqlParameter("@parent_no", SqlDbType.VarChar, 8),
                new SqlParameter("@consign_no", SqlDbType.VarChar, 4),
                new SqlParameter("@sup_mobile", SqlDbType.VarChar, 30),
                new SqlParameter("@have_stock", SqlDbType.VarChar, 1),
                new SqlParameter("@ly_kl", SqlDbType.Decimal, 9),
                new SqlParameter("@card_id", SqlDbType.VarChar, 20),
                new SqlParameter("@create_branch", SqlDbType.VarChar, 6),
                new SqlParameter("@create_date", SqlDbType.DateTime),
                new SqlParameter("@create_man", SqlDbType.VarChar, 4),
                new SqlParameter("@spec_day", SqlDbType.Decimal, 9),
                new SqlParameter("@sup_rate", SqlDbType.Decimal, 5),
                new SqlParameter("@pay_way", SqlDbType.VarChar, 2)
            };
            // Index 0 is the key from GetSupNo; indexes 1 to 50 follow the parameter array
            // exactly, so a field added to the insert needs a new parameter, a new index and
            // matching column and VALUES entries.
            array[0].Value = param.supcust_no;
            // Hard-coded to "C" to match the flag GetSupNo used when it checked the number for
            // duplicates.
            array[1].Value = "C";
            array[2].Value = param.sup_name;
            array[3].Value = param.region_no;
            array[4].Value = param.sup_type;
            array[5].Value = param.sup_man;
            array[6].Value = param.sup_addr;
            array[7].Value = param.zip;
            array[8].Value = param.sup_email;
            array[9].Value = param.sup_tel;
            array[10].Value = param.sup_fax;
            array[11].Value = param.sup_acct_back;
            array[12].Value = param.sup_acct_no;
            array[13].Value = param.sup_tax_no;
            array[14].Value = param.display_flag;
            array[15].Value = param.check_out_flag;
            array[16].Value = param.check_out_date;
            array[17].Value = param.check_out_day;
            array[18].Value = param.credit_amt;
            array[19].Value = param.sale_man;
            array[20].Value = param.fp;
            array[21].Value = param.other1;
            array[22].Value = param.other2;
            array[23].Value = param.other3;
            array[24].Value = param.num1;
            array[25].Value = param.num2;
            array[26].Value = param.num3;
            array[27].Value = param.data_lock;
            array[28].Value = param.init_money;
            array[29].Value = param.cust_level;
            array[30].Value = param.sale_no;
            array[31].Value = param.cg_money1;
            array[32].Value = param.cg_type1;
            array[33].Value = param.total_rate1;
            array[34].Value = param.return_money1;
            array[35].Value = param.cg_type2;
            array[36].Value = param.batch;
            array[37].Value = param.trans_flag;
            array[38].Value = param.pycode;
            array[39].Value = param.parent_no;
            array[40].Value = param.consign_no;
            array[41].Value = param.sup_mobile;
            array[42].Value = param.have_stock;
            array[43].Value = param.ly_kl;
            array[44].Value = param.card_id;
            array[45].Value = param.create_branch;
            array[46].Value = param.create_date;
            array[47].Value = param.create_man;
            array[48].Value = param.spec_day;
            array[49].Value = param.sup_rate;
            array[50].Value = param.pay_way;
            // A single command still goes through the transaction helper, so the insert either
            // commits as one statement or not at all.
            cmdList.Add(new CommandInfo(strSql.ToString(), array));
            // Logs only the SQL text with its @ placeholders; the bound values are not part of
            // this string.
            Log.WriteDebug(typeof(BizKeHuDangAn), "V6新增客户档案：" + strSql.ToString());
            // The result counts affected rows; a count of 0 is reported as failure with the
            // message "新增失败".
            int Count = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (Count > 0)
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
        public Result GetSupNo(int softid, string as_date)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            string text = string.Empty;
            try
            {
                // -3 is the only softid accepted; any other value returns at once with bResult
                // false and no database call.
                if (softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                }
                else
                {
                    SqlParameter[] array = new SqlParameter[]
                    {
                        new SqlParameter("@ai_type", SqlDbType.Int),
                        new SqlParameter("@ai_len", SqlDbType.Int),
                        new SqlParameter("@as_in_no", SqlDbType.VarChar, 20),
                        new SqlParameter("@as_parm", SqlDbType.VarChar, 20)
                    };
                    // The procedure gets fixed inputs 8, 4 and "0001"; only @as_parm varies with
                    // the call.
                    array[0].Value = 8;
                    array[1].Value = 4;
                    array[2].Value = "0001";
                    array[3].Value = as_date;
                    // Only the first cell of the first returned table is read, giving the
                    // candidate number.
                    DataSet dataset = DbHelperSQL.RunProcedure("get_freeno", array, "table1");
                    // If the table exists but has no rows, Rows[0] throws; the catch below turns
                    // that into sErrCode "2002" and the generic data-access message.
                    if (dataset != null && dataset.Tables != null && dataset.Tables.Count > 0)
                    {
                        DataTable dt = dataset.Tables[0];
                        Log.WriteDebug(typeof(BizKeHuDangAn), "4.5 参数 dt.Rows[0][0]: " + JsonHelp.ToString(dt.Rows[0][0]));
                        text = dt.Rows[0][0].ToStringEx();
                    }
                    Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + text);
                    // A null or blank number leaves bResult false and sets approveErr "2"; since
                    // this branch is the last step of the try, control falls through to the final
                    // return.
                    if (string.IsNullOrWhiteSpace(text))
                    {
                        result.approveErr = "2";
                    }
                    else
                    {
                        // Builds the filter supcust_no='<number>' and supcust_flag='<flag>', so a
                        // number is a duplicate only among rows of the same flag; the same number
                        // under the other flag is not counted.
                        string table = "bi_t_supcust_info";
                        string[] array2 = new string[5];
                        array2[0] = "supcust_no='";
                        array2[1] = text;
                        array2[2] = "' and supcust_flag='";
                        array2[3] = as_date;
                        array2[4] = "'";
                        // A clash triggers exactly one more call to get_freeno with the same
                        // inputs; there is no loop, so at most two numbers are tried.
                        if (DbHelperSQL.GetCount(table, string.Concat(array2)).ToIntEx() > 0)
                        {
                            array = new SqlParameter[]
                            {
                                new SqlParameter("@ai_type", SqlDbType.Int),
                                new SqlParameter("@ai_len", SqlDbType.Int),
                                new SqlParameter("@as_in_no", SqlDbType.VarChar, 20),
                                new SqlParameter("@as_parm", SqlDbType.VarChar, 20)
                            };
                            array[0].Value = 8;
                            array[1].Value = 4;
                            array[2].Value = "0001";
                            array[3].Value = as_date;
                            dataset = DbHelperSQL.RunProcedure("get_freeno", array, "table1");
                            if (dataset != null && dataset.Tables != null && dataset.Tables.Count > 0)
                            {
                                DataTable dt2 = dataset.Tables[0];
                                Log.WriteDebug(typeof(BizKeHuDangAn), "4.5 参数 dt.Rows[0][0]: " + JsonHelp.ToString(dt2.Rows[0][0]));
                                text = dt2.Rows[0][0].ToStringEx();
                            }
                            Log.WriteDebug(typeof(BizKeHuDangAn), "4 参数 item_no: " + text);
                            // Unlike the first attempt, an empty second number returns here at
                            // once with approveErr "2".
                            if (string.IsNullOrWhiteSpace(text))
                            {
                                result.approveErr = "2";
                                return result;
                            }
                            string table2 = "bi_t_supcust_info";
                            array2 = new string[5];
                            array2[0] = "supcust_no='";
                            array2[1] = text;
                            array2[2] = "' and supcust_flag='";
                            array2[3] = as_date;
                            array2[4] = "'";
                            // If the second number is also taken, the call gives up with
                            // approveErr "1" and bResult false. Example: the first call returns a
                            // number already stored under "C", the second returns another stored
                            // under "C", so approveErr becomes "1".
                            if (DbHelperSQL.GetCount(table2, string.Concat(array2)).ToIntEx() > 0)
                            {
                                result.approveErr = "1";
                                return result;
                            }
                        }
                        // Reached when the first number was free, or when it clashed and the
                        // second was free; oResult is a string in both cases.
                        result.oResult = text;
                        result.bResult = true;
                        result.errMsg = "成功！";
                        result.sErrCode = 1000.ToStringEx();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including an empty result table, is logged and mapped to sErrCode
                // "2002" with bResult left false.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }
            return result;
        }
        /// <summary>
        /// Returns every region as a JSON list of region_no and region_name pairs in oResult, with
        /// sErrCode "1000". An empty table still sets bResult true, but with sErrCode "5001", no
        /// oResult and errMsg left at "获取失败", so callers must read sErrCode to tell "no data" from
        /// success.
        /// </summary>
        public override Result GetRegionInfo(int softid)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                if (softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                }
                else
                {
                    // Reads the whole table with no filter or ordering, so the list follows
                    // whatever order the database returns.
                    DataTable dataTable = DbHelperSQL.QueryTable("SELECT region_no,region_name FROM bi_t_region_info");
                    if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
                    {
                        // Each row becomes its own RegionInfoResult; the variable is reassigned on
                        // every pass, so list entries never share an object.
                        List<RegionInfoResult> list = new List<RegionInfoResult>();
                        RegionInfoResult regionInfoResult = null;
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            regionInfoResult = new RegionInfoResult();
                            regionInfoResult.region_no = dataRow["region_no"].ToStringEx();
                            regionInfoResult.region_name = dataRow["region_name"].ToStringEx();
                            list.Add(regionInfoResult);
                        }
                        // The list is sent as a JSON string rather than as objects, so callers get
                        // text in oResult.
                        result.oResult = JsonHelp.ToString<List<RegionInfoResult>>(list);
                        result.bResult = true;
                        result.errMsg = "成功！";
                        result.sErrCode = 1000.ToStringEx();
                    }
                    else
                    {
                        // bResult is true here even though nothing was found; "5001" is the only
                        // signal of the empty case.
                        result.bResult = true;
                        result.sErrCode = 5001.ToStringEx();
                    }
                }
            }
            catch (Exception ex)
            {
                // Query or conversion errors end here as sErrCode "2002" with bResult false.
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
            }
            return result;
        }
        /// <summary>
        /// Same flow and result codes as GetRegionInfo, over bi_t_company_type: type_no and
        /// type_name are stored in RegionInfoResult's region_no and region_name, so the JSON keys
        /// read region_no and region_name even though they hold type values.
        /// </summary>
        public override Result GetCompanyType(int softid)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                if (softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                }
                else
                {
                    // The bracketed names are plain quoted identifiers; they select the same
                    // columns as unbracketed names would.
                    DataTable dataTable = DbHelperSQL.QueryTable("SELECT [type_no],[type_name] FROM bi_t_company_type");
                    if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
                    {
                        // The JSON field names come from RegionInfoResult, so a client reading
                        // this list must use region_no and region_name, not type_no and type_name.
                        List<RegionInfoResult> list = new List<RegionInfoResult>();
                        RegionInfoResult regionInfoResult = null;
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            regionInfoResult = new RegionInfoResult();
                            regionInfoResult.region_no = dataRow["type_no"].ToStringEx();
                            regionInfoResult.region_name = dataRow["type_name"].ToStringEx();
                            list.Add(regionInfoResult);
                        }
                        result.oResult = JsonHelp.ToString<List<RegionInfoResult>>(list);
                        result.bResult = true;
                        result.errMsg = "成功！";
                        result.sErrCode = 1000.ToStringEx();
                    }
                    else
                    {
                        // An empty company-type table gives bResult true with sErrCode "5001" and
                        // no oResult, as in the region lookup.
                        result.bResult = true;
                        result.sErrCode = 5001.ToStringEx();
                    }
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
        /// Same flow and result codes as GetRegionInfo, over bi_t_fp_info; fp_no and fp_name are
        /// returned in the region_no and region_name JSON fields.
        /// </summary>
        public override Result GetFpInfo(int softid)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            try
            {
                if (softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                }
                else
                {
                    // Reads all fp rows with no filter; the codes here are the kind of value the
                    // insert methods store in the two-character fp column.
                    DataTable dataTable = DbHelperSQL.QueryTable("SELECT [fp_no],[fp_name] FROM bi_t_fp_info");
                    if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
                    {
                        List<RegionInfoResult> list = new List<RegionInfoResult>();
                        RegionInfoResult regionInfoResult = null;
                        foreach (DataRow dataRow in dataTable.Rows)
                        {
                            regionInfoResult = new RegionInfoResult();
                            // Key and name are copied as strings through ToStringEx, so numeric
                            // codes also reach the client as text.
                            regionInfoResult.region_no = dataRow["fp_no"].ToStringEx();
                            regionInfoResult.region_name = dataRow["fp_name"].ToStringEx();
                            list.Add(regionInfoResult);
                        }
                        result.oResult = JsonHelp.ToString<List<RegionInfoResult>>(list);
                        result.bResult = true;
                        result.errMsg = "成功！";
                        result.sErrCode = 1000.ToStringEx();
                    }
                    else
                    {
                        // An empty fp table is reported as bResult true with sErrCode "5001", so
                        // callers must not treat bResult alone as data present.
                        result.bResult = true;
                        result.sErrCode = 5001.ToStringEx();
                    }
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
        /// Creates a supplier record: the number comes from GetSupNo under flag "S" and the row is
        /// stored with flag "S" whatever param.supcust_flag holds. The column set differs from the
        /// customer insert; it adds update_time and sup_inprice and leaves out columns such as
        /// trans_flag, have_stock, create_date and pay_way.
        /// </summary>
        public override Result AddHuoShangDangAn(bi_t_supcust_info param)
        {
            Result result = new Result();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            result.bResult = false;
            result.errMsg = "新增档案失败";
            // Unlike AddKuHuDangAn, the softid is checked here before GetSupNo runs, so a wrong ID
            // returns without calling the procedure.
            if (param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Failures from the number lookup pass through unchanged: approveErr "2" for an empty
            // number, "1" for two numbers already in use.
            Result fp = GetSupNo(param.softid, "S");
            if (!fp.bResult)
            {
                result.approveErr = fp.approveErr;
                result.errMsg = fp.errMsg;
                return result;
            }
            if (!string.IsNullOrWhiteSpace(fp.approveErr))
            {
                result.approveErr = fp.approveErr;
                result.errMsg = fp.errMsg;
                return result;
            }
            // The number from get_freeno replaces any supcust_no the caller sent, so the duplicate
            // check in GetSupNo applies to the key actually inserted.
            param.supcust_no = fp.oResult.ToStringEx();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_t_supcust_info(");
            // These 42 columns, the VALUES list and the parameter array below must keep the same
            // order and count; this column list has no padding spaces, unlike the customer insert.
            strSql.Append("supcust_no,supcust_flag,sup_name,region_no,sup_type,sup_man,sup_addr,zip,sup_email,sup_tel,sup_fax,sup_acct_back,sup_acct_no,sup_tax_no,display_flag,check_out_flag,check_out_date,check_out_day,credit_amt,sale_man,fp,other1,other2,other3,num1,num2,num3,update_time,data_lock,init_money,cust_level,sale_no,spec_day,sup_inprice,batch,pycode,parent_no,consign_no,sup_mobile,card_id,create_branch,sup_rate)");
            strSql.Append(" values (");
            strSql.Append("@supcust_no,@supcust_flag,@sup_name,@region_no,@sup_type,@sup_man,@sup_addr,@zip,@sup_email,@sup_tel,@sup_fax,@sup_acct_back,@sup_acct_no,@sup_tax_no,@display_flag,@check_out_flag,@check_out_date,@check_out_day,@credit_amt,@sale_man,@fp,@other1,@other2,@other3,@num1,@num2,@num3,@update_time,@data_lock,@init_money,@cust_level,@sale_no,@spec_day,@sup_inprice,@batch,@pycode,@parent_no,@consign_no,@sup_mobile,@card_id,@create_branch,@sup_rate)");
            // As in the customer insert, values are bound by position, so every array[n] below
            // depends on where each parameter sits in this list. Here sup_addr is sized 200 and
            // sup_rate is a Decimal with size 9, unlike the customer insert.
            SqlParameter[] array = new SqlParameter[]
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
                new SqlParameter("@batch", SqlDbType.Decimal, 9),
                new SqlParameter("@pycode", SqlDbType.VarChar, 60),
                new SqlParameter("@parent_no", SqlDbType.VarChar, 8),
                new SqlParameter("@consign_no", SqlDbType.VarChar, 4),
                new SqlParameter("@sup_mobile", SqlDbType.VarChar, 30),
                new SqlParameter("@card_id", SqlDbType.VarChar, 20),
                new SqlParameter("@create_branch", SqlDbType.VarChar, 6),
                new SqlParameter("@sup_rate", SqlDbType.Decimal, 9)
            };
            array[0].Value = param.supcust_no;
            // Hard-coded to "S" so the stored flag matches the one GetSupNo used for its duplicate
            // check.
            array[1].Value = "S";
            array[2].Value = param.sup_name;
            array[3].Value = param.region_no;
            array[4].Value = param.sup_type;
            array[5].Value = param.sup_man;
            array[6].Value = param.sup_addr;
            array[7].Value = param.zip;
            array[8].Value = param.sup_email;
            array[9].Value = param.sup_tel;
            array[10].Value = param.sup_fax;
            array[11].Value = param.sup_acct_back;
            array[12].Value = param.sup_acct_no;
            array[13].Value = param.sup_tax_no;
            array[14].Value = param.display_flag;
            array[15].Value = param.check_out_flag;
            array[16].Value = param.check_out_date;
            array[17].Value = param.check_out_day;
            array[18].Value = param.credit_amt;
            array[19].Value = param.sale_man;
            array[20].Value = param.fp;
            array[21].Value = param.other1;
            array[22].Value = param.other2;
            array[23].Value = param.other3;
            array[24].Value = param.num1;
            array[25].Value = param.num2;
            array[26].Value = param.num3;
            // update_time comes from the caller's object and is not set by this method.
            array[27].Value = param.update_time;
            array[28].Value = param.data_lock;
            array[29].Value = param.init_money;
            array[30].Value = param.cust_level;
            array[31].Value = param.sale_no;
            array[32].Value = param.spec_day;
            array[33].Value = param.sup_inprice;
            array[34].Value = param.batch;
            array[35].Value = param.pycode;
            array[36].Value = param.parent_no;
            array[37].Value = param.consign_no;
            array[38].Value = param.sup_mobile;
            // Index 39 is the @card_id parameter, and it is bound to null here instead of to a
            // field of param.
            array[39].Value = null;
            array[40].Value = param.create_branch;
            array[41].Value = param.sup_rate;
            cmdList.Add(new CommandInfo(strSql.ToString(), array));
            // The single insert runs inside a transaction; a row count of 0 is reported as "新增失败"
            // with bResult false.
            int Count = DbHelperSQL.ExecuteSqlTran(cmdList);
            if (Count > 0)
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
        /// Checks whether a row with this exact sup_name exists under the given flag (type). A
        /// match gives bResult true, sErrCode "7003" and the first matching supcust_no in oResult;
        /// no match gives bResult true with sErrCode "7002". A softid other than -3 or an exception
        /// leaves bResult false, with sErrCode "2002" for the exception.
        /// </summary>
        public override Result ExistSupName(int softid, string name, string type)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "获取失败";
            Result result2;
            try
            {
                if (softid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    result2 = result;
                }
                else
                {
                    // Both name and type are escaped before they go into the quoted WHERE text.
                    // Example: the name a'b becomes sup_name='a''b', which SQL Server reads as the
                    // literal a'b.
                    string table = "bi_t_supcust_info";
                    string[] array = new string[5];
                    array[0] = "sup_name='";
                    array[1] = EscapeSqlLiteral(name);
                    array[2] = "' and supcust_flag='";
                    array[3] = EscapeSqlLiteral(type);
                    array[4] = "'  ";
                    // The match is an exact string comparison; a name with extra spaces or a
                    // different flag counts as new.
                    if (DbHelperSQL.GetCount(table, string.Concat(array)).ToIntEx() > 0)
                    {
                        // result3 refers to the same object as result, so setting oResult through
                        // it fills the Result that is returned.
                        Result result3 = result;
                        array = new string[5];
                        array[0] = "select top 1 supcust_no from bi_t_supcust_info where  sup_name='";
                        array[1] = EscapeSqlLiteral(name);
                        array[2] = "' and supcust_flag='";
                        array[3] = EscapeSqlLiteral(type);
                        array[4] = "'";
                        // top 1 without ORDER BY picks any one matching row when several share the
                        // name and flag, so the returned number is not fixed among duplicates.
                        result3.oResult = DbHelperSQL.GetSingle(string.Concat(array));
                        result.bResult = true;
                        result.sErrCode = 7003.ToStringEx();
                    }
                    else
                    {
                        // "7002" marks a name that is free to use; bResult is true here as well,
                        // so callers tell the two outcomes apart by sErrCode.
                        result.bResult = true;
                        result.sErrCode = 7002.ToStringEx();
                    }
                    result2 = result;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizKeHuDangAn), ex);
                result.errMsg = "数据访问层未知异常错误";
                result.sErrCode = 2002.ToStringEx();
                result2 = result;
            }
            // result2 always refers to result, so every branch returns the same object through
            // this single exit.
            return result2;
        }
        /// <summary>
        /// Doubles each single quote so that the value can sit inside a '...' SQL literal without
        /// ending it; null comes back as null. Example: it's becomes it''s.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
