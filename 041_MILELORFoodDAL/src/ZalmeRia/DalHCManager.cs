/*
 * Builds and runs SQL Server commands against the pos_hcflow table, which holds per-dish rows tied
 * to a sheet and sort position. Every query opens a DbHelper for the softid it is given, and every
 * statement filters on softid. Some methods only build a CommandInfo (text plus parameters) for
 * the caller to run later. Update with Find set to true, and CancelHCUpdate, first read the
 * current row and then run the statement themselves. They return null when at least one row
 * changed, and otherwise a CommandInfo whose CommandText holds a message. GetHC_Number builds a
 * number from the server date and a counter from a stored procedure.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// Keeps no fields, so every call builds its own DbHelper and parameter arrays, and instances
    /// share no state between calls.
    /// </summary>
    public class DalHCManager : IDalHCManager
    {
        /// <summary>
        /// Expression-bodied property, so each read creates a new MasterManager; Update reads it
        /// only when it needs to check the sheet's payment state.
        /// </summary>
        public IMasterManager MasterManager => new MasterManager();
        /// <summary>
        /// Maps a pos_hcflow onto the 23 insert parameters in the order of the declaration array.
        /// The index of each Value assignment must match that order, so any change to the array
        /// must shift the indexes below.
        /// </summary>
        private SqlParameter[] GetSqlParameters(pos_hcflow hcflow)
        {

            SqlParameter[] parameters = {
                    new SqlParameter("@hc_no", SqlDbType.VarChar,20),
                    new SqlParameter("@jh_No", SqlDbType.VarChar,2),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                    new SqlParameter("@item_id", SqlDbType.Int),
                    new SqlParameter("@sub_qty", SqlDbType.Decimal),
                    new SqlParameter("@teste_txt", SqlDbType.VarChar,100),
                    new SqlParameter("@hasten_time", SqlDbType.DateTime),
                    new SqlParameter("@hasten_nums", SqlDbType.Int),
                    new SqlParameter("@hc_time", SqlDbType.DateTime),
                    new SqlParameter("@hc_oper", SqlDbType.VarChar,4),
                    new SqlParameter("@hc_status", SqlDbType.VarChar,1),
                    new SqlParameter("@cook_status", SqlDbType.VarChar,1),
                    new SqlParameter("@cb_no", SqlDbType.VarChar,6),
                    new SqlParameter("@flow_id", SqlDbType.VarChar,6),
                    new SqlParameter("@po_time", SqlDbType.DateTime),
                    new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@man_nums", SqlDbType.Int),
                    new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
                    new SqlParameter("@item_memo", SqlDbType.VarChar,100),
                    new SqlParameter("@item_size", SqlDbType.VarChar,30),
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,6) };
            parameters[0].Value = hcflow.hc_no;
            parameters[1].Value = hcflow.jh_no;
            parameters[2].Value = hcflow.sheet_no;
            parameters[3].Value = hcflow.dr_no;
            parameters[4].Value = hcflow.item_id;
            parameters[5].Value = hcflow.sub_qty;
            parameters[6].Value = hcflow.teste_txt;
            parameters[7].Value = hcflow.hasten_time;
            parameters[8].Value = hcflow.hasten_nums;
            parameters[9].Value = hcflow.hc_time;
            parameters[10].Value = hcflow.hc_oper;
            parameters[11].Value = hcflow.hc_status;
            parameters[12].Value = hcflow.cook_status;
            // Takes cb_no from the first HCList entry, not from hcflow.cb_no, so HCList must be
            // non-null and hold at least one item or this throws.
            parameters[13].Value = hcflow.HCList[0].cb_no;
            parameters[14].Value = hcflow.flow_id;
            parameters[15].Value = hcflow.po_time;
            parameters[16].Value = hcflow.sheet_sort;
            parameters[17].Value = hcflow.man_nums;
            parameters[18].Value = hcflow.tmpitem_name;
            parameters[19].Value = hcflow.item_memo;
            parameters[20].Value = hcflow.item_size;
            parameters[21].Value = hcflow.softid;
            // Null or empty branch_jg becomes an empty string; otherwise it is trimmed. For
            // example, " ABCDEF " becomes "ABCDEF", and the next line cuts it to "ABCD".
            string branch_jg = string.IsNullOrEmpty(hcflow.branch_jg) ? "" : hcflow.branch_jg.Trim();
            if (branch_jg.Length > 4) { branch_jg = branch_jg.Substring(0, 4); }
            parameters[22].Value = branch_jg;
            return parameters;
        }

        /// <summary>
        /// 取划菜流水号
        /// </summary>
        /// <param name="MaxNum"></param>
        public string GetHC_Number(int softid, ref int MaxNum)
        {
            // Gets the counter from pr_get_hcmaxflow, hands its integer form back through MaxNum,
            // and appends it, zero-padded to six digits, to the server date. The combined string
            // then goes to the get_ean procedure, which returns the final number.
            Log.WriteDebug(GetType(), "softid:" + softid.ToString());
            DbHelper dbHelper = new DbHelper(softid);
            string number = string.Empty;
            StringBuilder sqlStr = new StringBuilder();
            object obj = Gethcmaxflow(softid);
            MaxNum = obj.ToIntEx();

            string maxnum = obj.ToStringEx();
            sqlStr.Clear();
            // SQL Server convert style 12 gives the date as six yymmdd digits, so with a counter
            // of 42 the string sent to get_ean is those six digits followed by "000042".
            sqlStr.Append("select  convert(varchar(100),getdate(),12)");
            string nowstr = dbHelper.QueryTable(sqlStr.ToStringEx()).Rows[0][0].ToStringEx() + Calculation(maxnum, 6);
            get_ean(dbHelper, softid, nowstr, out number);
            return number;
        }

        /// <summary>
        /// Left-pads rownum with zeros up to digit characters; a string already that long or longer
        /// comes back unchanged. For example, ("42", 6) gives "000042" and ("1234567", 6) gives
        /// "1234567". A null rownum throws on Length.
        /// </summary>
        protected string Calculation(string rownum, int digit)
        {
            int num = rownum.Length;
            if (num >= digit)
            {
                return rownum;
            }
            for (int i = 0; i < digit - num; i++)
            {
                rownum = "0" + rownum;
            }
            return rownum;
        }

        private object Gethcmaxflow(int softid)
        {
            Log.WriteDebug(GetType(), "softid:" + softid.ToString());
            SqlParameter[] parameters =
            {
                new SqlParameter("@softid",SqlDbType.Int),
                new SqlParameter("@oper_date",SqlDbType.VarChar,10),
                new SqlParameter("@v_value",SqlDbType.Int)
            };
            parameters[0].Value = softid;
            parameters[1].Value = string.Empty;
            parameters[2].Value = 0;
            // Without InputOutput the procedure's value would not be copied back into
            // parameters[2] after the call.
            parameters[2].Direction = ParameterDirection.InputOutput;
            DbHelper dbHelper = new DbHelper(softid);
            dbHelper.RunProcedure("pr_get_hcmaxflow", parameters);

            return parameters[2].Value;
        }

        private int get_ean(DbHelper dbHelper, int softid, string num, out string number)
        {
            Log.WriteDebug(GetType(), "softid:" + softid.ToString());
            // The cast to object forces a reference comparison, bypassing any == overload on
            // DbHelper; a null helper is replaced with one built for softid.
            if ((object)dbHelper == null)
                dbHelper = new DbHelper(softid);

            SqlParameter[] parameters = {
                new SqlParameter("@return_value", SqlDbType.Int),
                new SqlParameter("@v_as_data", SqlDbType.VarChar,13) };
            parameters[1].Value = num;
            parameters[1].Direction = ParameterDirection.InputOutput;
            parameters[0].Value = 0;
            // A ReturnValue parameter receives the procedure's RETURN code; the 0 assigned before
            // it is not sent.
            parameters[0].Direction = ParameterDirection.ReturnValue;

            dbHelper.RunProcedure("get_ean", parameters);

            number = parameters[1].Value.ToStringEx();
            return parameters[0].Value.ToIntEx();
        }

        /// <summary>
        /// 根据划菜单表头信息删除对应的划菜单信息
        /// </summary>
        /// <param name="hcflow"></param>
        public CommandInfo Delete(pos_hcflow hcflow)
        {
            // Only builds the delete, keyed on sheet_sort, sheet_no and softid; the caller runs
            // it. A null hcflow gives null instead of a command.
            if (hcflow == null)
                return null;

            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("  delete from pos_hcflow where sheet_sort=@sheet_sort and sheet_no=@sheet_no and softid=@softid");
            parameters = new[] {
                    new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = hcflow.sheet_sort;
            parameters[1].Value = hcflow.sheet_no;
            parameters[2].Value = hcflow.softid;

            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 插入划菜单
        /// </summary>
        /// <param name="hcflow"></param>
        /// <param name="flow_id"></param>
        public CommandInfo Add(pos_hcflow hcflow, int flow_id)
        {
            // Same insert as the single-argument Add, but flow_id comes from the argument and
            // cb_no from hcflow.cb_no instead of HCList[0]. Any exception, including a null
            // hcflow, is logged and null is returned.
            CommandInfo cmdinfo = null;
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("insert into pos_hcflow(");
                strSql.Append("cb_no,hc_no,po_time,jh_No,flow_id,sheet_no,sheet_sort,dr_no,item_id,sub_qty,\r\n                                       teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status,cook_status,man_nums,tmpitem_name,item_memo,item_size,softid,branch_jg)");
                strSql.Append(" values (");
                strSql.Append("@cb_no,@hc_no,@po_time,@jh_No,@flow_id,@sheet_no,@sheet_sort,@dr_no,@item_id,\r\n                                       @sub_qty,@teste_txt,@hasten_time,@hasten_nums,@hc_time,\r\n                                       @hc_oper,@hc_status,@cook_status,@man_nums,@tmpitem_name,@item_memo,@item_size,@softid,@branch_jg)");

                SqlParameter[] parameters = {
                    new SqlParameter("@hc_no", SqlDbType.VarChar,20),
                    new SqlParameter("@jh_No", SqlDbType.VarChar,2),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                    new SqlParameter("@item_id", SqlDbType.Int),
                    new SqlParameter("@sub_qty", SqlDbType.Decimal),
                    new SqlParameter("@teste_txt", SqlDbType.VarChar,100),
                    new SqlParameter("@hasten_time", SqlDbType.DateTime),
                    new SqlParameter("@hasten_nums", SqlDbType.Int),
                    new SqlParameter("@hc_time", SqlDbType.DateTime),
                    new SqlParameter("@hc_oper", SqlDbType.VarChar,4),
                    new SqlParameter("@hc_status", SqlDbType.VarChar,1),
                    new SqlParameter("@cook_status", SqlDbType.VarChar,1),
                    new SqlParameter("@cb_no", SqlDbType.VarChar,6),
                    new SqlParameter("@flow_id", SqlDbType.VarChar,6),
                    new SqlParameter("@po_time", SqlDbType.DateTime),
                    new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@man_nums", SqlDbType.Int),
                    new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
                    new SqlParameter("@item_memo", SqlDbType.VarChar,100),
                    new SqlParameter("@item_size", SqlDbType.VarChar,30),
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar,6)};
                parameters[0].Value = hcflow.hc_no;
                parameters[1].Value = hcflow.jh_no;
                parameters[2].Value = hcflow.sheet_no;
                parameters[3].Value = hcflow.dr_no;
                parameters[4].Value = hcflow.item_id;
                parameters[5].Value = hcflow.sub_qty;
                parameters[6].Value = hcflow.teste_txt;
                parameters[7].Value = hcflow.hasten_time;
                parameters[8].Value = hcflow.hasten_nums;
                parameters[9].Value = hcflow.hc_time;
                parameters[10].Value = hcflow.hc_oper;
                parameters[11].Value = hcflow.hc_status;
                parameters[12].Value = hcflow.cook_status;
                parameters[13].Value = hcflow.cb_no;
                parameters[14].Value = flow_id;
                parameters[15].Value = hcflow.po_time;
                parameters[16].Value = hcflow.sheet_sort;
                parameters[17].Value = hcflow.man_nums;
                parameters[18].Value = hcflow.tmpitem_name;
                parameters[19].Value = hcflow.item_memo;
                parameters[20].Value = hcflow.item_size;
                parameters[21].Value = hcflow.softid;
                // Same branch_jg rule as GetSqlParameters: trim, then keep at most the first four
                // characters.
                string branch_jg = string.IsNullOrEmpty(hcflow.branch_jg) ? "" : hcflow.branch_jg.Trim();
                if (branch_jg.Length > 4) { branch_jg = branch_jg.Substring(0, 4); }
                parameters[22].Value = branch_jg;

                cmdinfo = new CommandInfo(strSql.ToStringEx(), parameters);
            }
            catch (Exception ex) { Log.WriteLog(GetType(), ex); }
            return cmdinfo;
        }

        /// <summary>
        /// 插入划菜单
        /// </summary>
        /// <param name="hcflow"></param>
        public CommandInfo Add(pos_hcflow hcflow)
        {
            // Returns null for null input, otherwise the insert text paired with GetSqlParameters.
            // The column and value lists must stay aligned with that method's parameter names.
            if (hcflow == null)
                return null;

            Log.WriteDebug(GetType(), "softid:" + hcflow.softid.ToString());
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("insert into pos_hcflow(");
            strSql.Append("cb_no,hc_no,po_time,jh_No,flow_id,sheet_no,sheet_sort,dr_no,item_id,sub_qty,\r\n                                               teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status,cook_status,man_nums,tmpitem_name,item_memo,item_size,softid,branch_jg)");
            strSql.Append(" values (");
            strSql.Append("@cb_no,@hc_no,@po_time,@jh_No,@flow_id,@sheet_no,@sheet_sort,@dr_no,@item_id,\r\n                                               @sub_qty,@teste_txt,@hasten_time,@hasten_nums,@hc_time,\r\n                                               @hc_oper,@hc_status,@cook_status,@man_nums,@tmpitem_name,@item_memo,@item_size,@softid,@branch_jg)");

            parameters = GetSqlParameters(hcflow);

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// 修改划菜列表
        /// </summary>
        /// <param name="hcflow"></param>
        /// <param name="Find">true 直接执行 false 返回执行命令</param>
        /// <returns></returns>
        public CommandInfo Update(pos_hcflow hcflow, bool Find)
        {
            // Chooses a single SET clause by the first matching field: a non-null hasten_time,
            // then a non-null hc_time, then a non-null sub_qty, then a non-empty cook_status.
            // Lower fields are ignored once a higher one matches.
            if (hcflow == null)
                return new CommandInfo();

            DbHelper dbHelper = new DbHelper(hcflow.softid);
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            string status = string.Empty;
            strSql.Append("update pos_hcflow set ");

            //提速
            if (hcflow.hasten_time != null)
            {
                // The hasten branch uses the server clock and adds one to the stored hasten_nums.
                // The hasten_time value itself is only a switch and is never sent.
                strSql.Append(" hasten_time=getdate(), ");
                strSql.Append(" hasten_nums=hasten_nums+1, ");
                strSql.Append(" cook_status='3' ");
            }
            //划菜
            else if (hcflow.hc_time != null)
            {
                strSql.Append(" hc_time=getdate(), ");
                strSql.Append(" hc_oper=@hc_oper, ");
                // With ISFind_No the completed quantity is set to the row's own sub_qty in one
                // step; otherwise bc_qty is added to what is already recorded.
                if (hcflow.ISFind_No)
                {
                    strSql.Append(" hc_qty=sub_qty, "); //修改完成数量标记为一次性全清
                }
                else
                {
                    strSql.Append(" hc_qty=hc_qty+@bc_qty, "); //修改完成数量
                }
                strSql.Append(" hc_status=@hc_status ");
            }
            //修改划菜数量
            else if (hcflow.sub_qty != null)
            {
                // A sub_qty of zero or below appends no SET clause at all in this branch.
                if (hcflow.sub_qty > 0)
                {
                    strSql.Append(" sub_qty=@sub_qty , ");
                    string v_sql = "select * from pos_hcflow where    sheet_no=@sheet_no and sheet_sort=@sheet_sort  and softid=@softid ";
                    SqlParameter[] v_parameters = {
                                         new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                                         new SqlParameter("@sheet_sort", SqlDbType.Int),
                                         new SqlParameter("@softid", SqlDbType.Int)};
                    v_parameters[0].Value = hcflow.sheet_no;
                    v_parameters[1].Value = hcflow.sheet_sort;
                    v_parameters[2].Value = hcflow.softid;
                    // Status starts at "0" and depends on the stored hc_qty of the first matching
                    // row. For example, with hc_qty 5 and sub_qty 3 the status is "1" and hc_qty
                    // is set to 3. With hc_qty 2 and sub_qty 3 the status is "2". With hc_qty 0,
                    // or no row, it stays "0".
                    status = "0";
                    DataTable dt = dbHelper.QueryTable(v_sql, v_parameters);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (dt.Rows[0]["hc_qty"].ToDecimal() >= hcflow.sub_qty)
                        {
                            status = "1";
                            // The decimal is written into the text via AppendFormat rather than a
                            // parameter, so its string form depends on the current culture's
                            // number format.
                            strSql.AppendFormat(" hc_qty= {0} ,", hcflow.sub_qty);
                        }
                        else if (dt.Rows[0]["hc_qty"].ToDecimal() < hcflow.sub_qty && dt.Rows[0]["hc_qty"].ToDecimal() != 0)
                        {
                            status = "2";
                        }
                    }
                    strSql.Append(" hc_status='" + status + "' ");
                    if (!string.IsNullOrEmpty(hcflow.cook_status))
                        strSql.Append(", cook_status=@cook_status ");
                }
            }
            else if (!string.IsNullOrEmpty(hcflow.cook_status))
            {
                strSql.Append(" cook_status=@cook_status ");
            }

            // A non-empty hc_no targets rows by hc_no when flow_id is -1, otherwise by flow_id
            // among rows whose po_time is not before now. Without hc_no the update targets the
            // sheet_no and sheet_sort pair.
            if (!string.IsNullOrEmpty(hcflow.hc_no))
            {
                if (hcflow.flow_id == -1)
                    strSql.Append(" where hc_no=@hc_no  and softid=@softid ");
                else
                    strSql.Append(" where po_time>=getdate() and flow_id=@flow_id  and softid=@softid ");

                // Unless ISFind_No is set, this guard leaves the row unchanged when adding bc_qty
                // would push hc_qty above sub_qty, so ExecuteSqlCount then reports zero rows.
                if (!hcflow.ISFind_No)
                    strSql.Append(" and sub_qty>= hc_qty+@bc_qty");
            }
            else
            {
                strSql.Append(" where sheet_no=@sheet_no and sheet_sort=@sheet_sort  and softid=@softid ");
            }

            // All eleven parameters are always sent, even those the chosen SET and WHERE text does
            // not reference.
            parameters = new[] {
                        new SqlParameter("@sub_qty", SqlDbType.Decimal),
                        new SqlParameter("@flow_id", SqlDbType.Int),
                        new SqlParameter("@hc_oper", SqlDbType.VarChar,4),
                        new SqlParameter("@cook_status", SqlDbType.VarChar,1),
                        new SqlParameter("@hc_no", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_sort", SqlDbType.Int),
                        new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                        new SqlParameter("@bc_qty", SqlDbType.Decimal),
                        new SqlParameter("@hc_status", SqlDbType.VarChar,1),
                        new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = hcflow.sub_qty;
            parameters[1].Value = hcflow.flow_id;
            parameters[2].Value = hcflow.hc_oper;
            parameters[3].Value = hcflow.cook_status;
            parameters[4].Value = hcflow.hc_no;
            parameters[5].Value = hcflow.sheet_no;
            parameters[6].Value = hcflow.sheet_sort;
            parameters[7].Value = hcflow.dr_no;
            parameters[8].Value = hcflow.bc_qty;
            parameters[9].Value = hcflow.hc_status;
            parameters[10].Value = hcflow.softid;

            // With Find, the row is read by hc_no or flow_id using the same flow_id == -1 rule,
            // and the update runs here. It is refused if hc_status is already "1". It is also
            // refused if cook_status is "1" and MasterManager.IspayUp_Settledate is false for the
            // sheet. Success (more than zero rows) returns null.
            if (Find)
            {
                string _strsql = string.Empty;
                if (hcflow.flow_id == -1)
                    _strsql = "select * from pos_hcflow where   hc_no=@hc_no  and softid=@softid ";
                else
                    _strsql = "select * from pos_hcflow where po_time>=getdate()  and flow_id=@flow_id  and softid=@softid ";

                SqlParameter[] v_parameters = {
                        new SqlParameter("@hc_no", SqlDbType.VarChar,20),
                        new SqlParameter("@flow_id", SqlDbType.Int),
                        new SqlParameter("@softid", SqlDbType.Int)};
                v_parameters[0].Value = hcflow.hc_no;
                v_parameters[1].Value = hcflow.flow_id;
                v_parameters[2].Value = hcflow.softid;

                DataTable dt = dbHelper.QueryTable(_strsql, v_parameters);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["hc_status"].ToStringEx() == "1")
                        return new CommandInfo() { CommandText = "当前菜品已经被划菜！" };
                    if (dt.Rows[0]["cook_status"].ToStringEx() == "1" && !MasterManager.IspayUp_Settledate(hcflow.softid, hcflow.sheet_no))
                        return new CommandInfo() { CommandText = "当前菜品是叫起状态，不能划菜！" };

                    // An update that changes no rows, for example because of the sub_qty guard,
                    // returns an empty CommandInfo instead of null.
                    return Convert.ToInt32(dbHelper.ExecuteSqlCount(strSql.ToStringEx(), parameters)) > 0
                        ? null : new CommandInfo();
                }
                else return new CommandInfo() { CommandText = "没有查询数据！" };

            }

            // Without Find, the caller receives the statement and runs it, and no status checks
            // are made.
            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// Builds, but does not run, an update that moves the rows of one sheet_no and sheet_sort
        /// to newsheet_no and newsheet_sort and sets their dr_no. A null hcflow gives null.
        /// </summary>
        public CommandInfo deskHCUpdate(pos_hcflow hcflow)
        {
            if (hcflow == null)
                return null;

            Log.WriteDebug(GetType(), "softid:" + hcflow.softid.ToString());
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append(@"update pos_hcflow set sheet_no=@newsheet_no,sheet_sort=@newsheet_sort,dr_no = @dr_no
                                    where sheet_no=@sheet_no and sheet_sort=@sheet_sort and softid=@softid");

            parameters = new SqlParameter[] {
                    new SqlParameter("@newsheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@newsheet_sort", SqlDbType.Int),
                    new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                    new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                    new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@softid", SqlDbType.Int)
            };
            parameters[0].Value = hcflow.newsheet_no;
            parameters[1].Value = hcflow.newsheet_sort;
            parameters[2].Value = hcflow.dr_no;
            parameters[3].Value = hcflow.sheet_no;
            parameters[4].Value = hcflow.sheet_sort;
            parameters[5].Value = hcflow.softid;

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        /// <summary>
        /// 检测是否存在表头
        /// </summary>
        /// <param name="sheet_sort"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool Exist(int? softid, string sheet_no, int? sheet_sort)
        {
            // softid must have a value; reading .Value on a null int? throws
            // InvalidOperationException. A null sheet_no or sheet_sort is sent as DBNull, and in
            // SQL "= NULL" matches no row, so the result is false.
            Log.WriteDebug(GetType(), "softid:" + softid.Value.ToString());
            int cmdresult;
            DbHelper dbHelper = new DbHelper(softid.Value);
            SqlParameter[] parameters = {
                        new SqlParameter("@sheet_sort", SqlDbType.Int),
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = sheet_sort.HasValue ? (object)sheet_sort.Value : DBNull.Value;
            parameters[1].Value = (object)sheet_no ?? DBNull.Value;
            parameters[2].Value = softid.Value;
            // Count(1) always yields one row, so the result is true exactly when at least one
            // matching row exists.
            cmdresult = dbHelper.GetSingle(" select Count(1) from pos_hcflow where sheet_sort=@sheet_sort and sheet_no=@sheet_no and softid=@softid", parameters).ToIntEx();
            if (cmdresult > 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 判断划菜流水号是否存在
        /// </summary>
        /// <param name="sheet_sort"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public bool ISFindHCInfo(int softid, string sheet_no, int sheet_sort = -1)
        {
            Log.WriteDebug(GetType(), "softid:" + softid.ToString());
            string _strsql = string.Empty;
            // The default sheet_sort of -1 drops the sort filter and matches any row of the sheet.
            // The @sheet_sort parameter is still added but is not referenced.
            if (sheet_sort == -1)
                _strsql = "select * from pos_hcflow where sheet_no=@sheet_no and softid=@softid";
            else
                _strsql = "select * from pos_hcflow where sheet_no=@sheet_no and sheet_sort=@sheet_sort and softid=@softid";

            SqlParameter[] parameters = {
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@sheet_sort", SqlDbType.Int),
                        new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = sheet_no;
            parameters[1].Value = sheet_sort;
            parameters[2].Value = softid;

            DbHelper dbHelper;
            DataTable dt;
            dbHelper = new DbHelper(softid);
            dt = dbHelper.QueryTable(_strsql, parameters);
            if (dt != null && dt.Rows.Count > 0)
                return true;
            else return false;
        }

        /// <summary>
        /// Loads every pos_hcflow row of one sheet for softid as models. Any exception is logged
        /// and an empty list is returned.
        /// </summary>
        public List<pos_hcflow> GetLst(int softid, string sheetNo)
        {
            List<pos_hcflow> lstHc = new List<pos_hcflow>();
            StringBuilder sql = new StringBuilder();
            try
            {
                sql.Append("select * from pos_hcflow where softid=@softid and sheet_no=@sheet_no ");
                SqlParameter[] parameters = {
                        new SqlParameter("@softid", SqlDbType.Int),
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
                parameters[0].Value = softid;
                parameters[1].Value = (object)sheetNo ?? DBNull.Value;
                lstHc = new DbHelper(softid).QueryTable(sql.ToStringEx(), parameters).DataTableChangeList<pos_hcflow>();
            }
            catch (Exception ex) { Log.WriteLog(GetType(), ex); }
            return lstHc;
        }

        public List<pos_hcflow> GetHCInfo(pos_hcflow hcflow)
        {
            // hcflow must be non-null, since softid is read before any check. The result joins
            // each row to its item and desk and, through a left join, to the order's pos_memo.
            Log.WriteDebug(GetType(), "softid:" + hcflow.softid.ToString());
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select a.*,b.item_name ,c.dr_name AS dr_Name,isnull(d.pos_memo,'') as pos_memo ");
            strSql.Append("from ");
            // newdr_no cuts dr_no at the first underscore, for example "A01_2" becomes "A01", and
            // a dr_no with no underscore is kept whole. The desk join accepts either form.
            strSql.Append("(select *, case charindex('_',dr_no) when '0' then dr_no else substring(dr_no,1,charindex('_',dr_no)-1) end as newdr_no from pos_hcflow where  hc_no = @hc_no  and softid = @softid) as a ");
            strSql.Append("inner join  bi_item as b on a.item_id=b.item_id and b.softid=a.softid ");
            strSql.Append("INNER JOIN bi_deskroom as c on (a.dr_no=c.dr_no  or a.newdr_no=c.dr_no) and c.softid=a.softid ");
            strSql.Append("left JOIN pos_master AS d ON a.sheet_no = d.sheet_no and d.softid=a.softid ");

            // Same selection rule as Update: hc_no when flow_id is -1, otherwise flow_id among
            // rows whose po_time is not before now. The inner query also always filters on hc_no.
            if (hcflow.flow_id == -1)
                strSql.Append(" where hc_no=@hc_no  and a.softid=@softid");
            else
                strSql.Append("  where a.po_time>=getdate()  and a.flow_id=@flow_id  and a.softid=@softid");
            SqlParameter[] parameters = {
                        new SqlParameter("@hc_no", SqlDbType.VarChar,20),
                        new SqlParameter("@flow_id", SqlDbType.Int),
                        new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = hcflow.hc_no;
            parameters[1].Value = hcflow.flow_id;
            parameters[2].Value = hcflow.softid;
            try
            {
                DataTable dt = new DbHelper(hcflow.softid).QueryTable(strSql.ToStringEx(), parameters);
                if (dt != null && dt.Rows != null)
                {
                    return dt.DataTableChangeList<pos_hcflow>();
                }
                return null;
            }
            catch (Exception ex)
            {
                // Logs the class, the method and the serialized hcflow before passing the
                // exception to the caller.
                Log.WriteErr(GetType().FullName, global::System.Reflection.MethodInfo.GetCurrentMethod().Name, JsonHelp.ToJson(hcflow), ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 取消划菜
        /// </summary>
        /// <param name="hcflow"></param>
        public CommandInfo CancelHCUpdate(pos_hcflow hcflow)
        {
            // Refuses when the sheet's pay_status in pos_master is "02", or when the row for hc_no
            // already has hc_status "0". Otherwise it clears hc_time and hc_oper and zeroes
            // hc_status and hc_qty, then returns null on success.
            if (hcflow == null)
                return new CommandInfo();

            Log.WriteDebug(GetType(), "softid:" + hcflow.softid.ToString());
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            DbHelper dbHelper = new DbHelper(hcflow.softid);
            //判断订单是否已经结账，已结账的订单不能取消划菜
            string v_sql = "select pay_status from pos_master where sheet_no=@sheet_no and softid=@softid";
            SqlParameter[] v_parameters = {
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@softid", SqlDbType.Int)};
            v_parameters[0].Value = (object)hcflow.sheet_no ?? DBNull.Value;
            v_parameters[1].Value = hcflow.softid;
            DataTable dt = dbHelper.QueryTable(v_sql, v_parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows[0][0].ToStringEx() == "02")
                    return new CommandInfo() { CommandText = "当前订单已经是结账状态！" };
            }
            strSql.Append("update pos_hcflow set hc_time=null,hc_oper=null,hc_status = 0,hc_qty=0 where hc_no=@hc_no  and softid=@softid ");

            parameters = new[] {
                        new SqlParameter("@hc_no", SqlDbType.VarChar,20),
                        new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = hcflow.hc_no;
            parameters[1].Value = hcflow.softid;

            v_sql = "select * from pos_hcflow where   hc_no=@hc_no and softid=@softid ";
            // The update's own parameter array is reused for this select, since both filter on
            // @hc_no and @softid.
            dt = dbHelper.QueryTable(v_sql, parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["hc_status"].ToStringEx() == "0")
                    return new CommandInfo() { CommandText = "当前菜品已经是未划菜状态！" };
            }
            else return new CommandInfo();

            return Convert.ToInt32(dbHelper.ExecuteSqlCount(strSql.ToStringEx(), parameters)) > 0
                        ? null : new CommandInfo();
        }

        /// <summary>
        /// 定期删除早于指定天数的划菜数据
        /// </summary>
        public void DeleteHCInfo(pos_hcflow condition)
        {
            // updatetime is converted to an int and used as a day count. With 30, rows whose
            // po_time falls before the date 30 days before today are deleted for softid. The
            // statement runs at once, and its row count is ignored.
            Log.WriteDebug(GetType(), "softid:" + condition.softid.ToString());
            string sql = @"delete from pos_hcflow where po_time< Convert(date,getdate()-@days,120) and softid=@softid";
            SqlParameter[] parameters = {
                        new SqlParameter("@days", SqlDbType.Int),
                        new SqlParameter("@softid", SqlDbType.Int)};
            parameters[0].Value = condition.updatetime.ToIntEx();
            parameters[1].Value = condition.softid;
            DbHelper dbHelper = new DbHelper(condition.softid);
            dbHelper.ExecuteSqlCount(sql, parameters);
        }

        /// <summary>
        /// Builds a grouped derived table and passes it as the table name to
        /// DalCommand.GetPageData. The rows are converted through ToModel. iPageSize reports the
        /// result's page size and stays -1 when the query reports failure.
        /// </summary>
        public List<DeskModel> GetPageLst(pos_hcflow condition, out int iPageSize)
        {
            iPageSize = -1;
            StringBuilder strSql = new StringBuilder();
            StringBuilder viewSql = new StringBuilder();
            PageQueryParam parm = new PageQueryParam();

            parm.iPageIndex = condition.iPageIndex;
            parm.iPageSize = condition.iPageSize;

            parm.sFiled = "*";
            string drno = string.Empty;
            // Free-text filters are joined into the SQL text, with single quotes doubled by
            // SqlEscape, because they are placed in the format string rather than in parameters.
            if (!string.IsNullOrEmpty(condition.dr_no))
            {
                drno = "and (b.dr_no like '%" + SqlEscape(condition.dr_no) + "%' or b.dr_name like '%" + SqlEscape(condition.dr_Name) + "%')";
            }
            string drtypeno = string.Empty;
            if (!string.IsNullOrEmpty(condition.drtype_no))
            {
                drtypeno = "and b.drtype_no='" + SqlEscape(condition.drtype_no) + "'";
            }
            string static1 = string.Empty;
            if (!string.IsNullOrEmpty(condition.cook_status))
            {
                static1 = "and Static='" + SqlEscape(condition.cook_status) + "'";
            }
            // For each sheet and base desk this gives the minutes since the earliest po_time, the
            // total sub_qty and hc_qty, and a Static that counts rows with hc_status 1 as 0 and
            // otherwise takes the highest cook_status.
            viewSql.Append("(SELECT * FROM (SELECT sheet_no,a.newdr_no,a.newdr_no as dr_no ,b.dr_name,datediff(n, min(po_time), getdate()) AS min,");
            viewSql.Append("sum(sub_qty) AS SumNum,sum(hc_qty) AS AlreadyNum,");
            viewSql.Append("max(CASE hc_status WHEN 1 THEN 0 ELSE cook_status END) AS Static ");
            viewSql.Append("from ( ");
            viewSql.Append("SELECT *, CASE charindex ('_', dr_no) WHEN '0' THEN dr_no ELSE substring(dr_no,1,charindex ('_', dr_no) - 1) END AS newdr_no ");
            viewSql.Append("from pos_hcflow WHERE softid='{0}' and cb_no = '{5}' ) AS a ");
            viewSql.Append("INNER JOIN bi_deskroom AS b ON (a.dr_no = b.dr_no OR a.newdr_no = b.dr_no) ");
            viewSql.Append(" where a.cb_no='{5}' and  b.softid='{0}' and b.branch_jg='{1}'  {2}  {3} ");
            viewSql.Append("GROUP BY sheet_no,a.newdr_no, b.dr_name ) AS a ");
            // Only groups whose total ordered quantity is still greater than the completed
            // quantity are kept, and the cook_status filter applies to Static here.
            viewSql.Append(" where SumNum>AlreadyNum {4}  ) as a");
            // Placeholder map: {0} softid, {1} branch_jg, {2} desk filter, {3} desk type filter,
            // {4} Static filter, {5} cb_no of the first HCList entry, which therefore must exist.
            parm.sTableName = string.Format(viewSql.ToStringEx(), condition.softid, SqlEscape(condition.branch_jg), drno, drtypeno, static1, SqlEscape(condition.HCList[0].cb_no));

            parm.sOverKey = "Static desc,Min desc";
            // strSql is never appended to, so sWhere is always an empty string and all filtering
            // lives in the derived table.
            parm.sWhere = strSql.ToStringEx();
            try
            {
                parm.softid = condition.softid;
                PageQueryResult pageRet = DalCommand.GetPageData(parm, false);
                if (pageRet.bResult)
                {
                    var sBuidlr = pageRet.dts;
                    iPageSize = pageRet.iPageSize;
                    return ToModel(sBuidlr);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; null stays
        /// null. For example, O'Hara becomes O''Hara.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Copies each column into DeskModel only when the table has it, so a missing column leaves
        /// that property at its default. A null or empty table gives an empty list.
        /// </summary>
        private List<DeskModel> ToModel(DataTable dt)
        {
            List<DeskModel> optModels = new List<DeskModel>();
            if (dt?.Rows?.Count > 0)
            {
                DeskModel optModel;
                foreach (DataRow row in dt.Rows)
                {
                    optModel = new DeskModel();
                    if (dt.Columns.Contains("sheet_no"))
                    {
                        optModel.Sheet_No = row["sheet_no"].ToStringEx();
                    }
                    if (dt.Columns.Contains("dr_no"))
                    {
                        optModel.dr_No = row["dr_no"].ToStringEx();
                    }
                    if (dt.Columns.Contains("dr_name"))
                    {
                        optModel.dr_name = row["dr_name"].ToStringEx();
                    }
                    if (dt.Columns.Contains("min"))
                    {
                        string str_min = row["min"].ToStringEx();
                        long min = 0;
                        // A value that does not parse as a long leaves Min at 0.
                        long.TryParse(str_min, out min);
                        optModel.Min = min;
                    }
                    if (dt.Columns.Contains("SumNum"))
                    {
                        optModel.SumNum = row["SumNum"].ToDecimal();
                    }
                    if (dt.Columns.Contains("AlreadyNum"))
                    {
                        optModel.AlreadyNum = row["AlreadyNum"].ToDecimal();
                    }
                    if (dt.Columns.Contains("Static"))
                    {
                        optModel.Static = row["Static"].ToStringEx();
                    }
                    optModels.Add(optModel);
                }
            }
            return optModels;
        }

        /// <summary>
        /// Loads every pos_hcflow row for softid with no other filter; the int softid is placed
        /// directly in the text. Any exception is logged and an empty list is returned.
        /// </summary>
        public List<pos_hcflow> GetRedisData(int softid)
        {
            List<pos_hcflow> lstHc = new List<pos_hcflow>();
            try
            {
                string sql = string.Format($"select * from pos_hcflow where softid={softid}");
                lstHc = new DbHelper(softid).QueryTable(sql).DataTableChangeList<pos_hcflow>();
            }
            catch (Exception ex) { Log.WriteLog(GetType(), ex); }
            return lstHc;
        }
    }
}
