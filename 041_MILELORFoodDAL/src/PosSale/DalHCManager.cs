/*
 * Builds and runs MySQL statements against the pos_hcflow table for the kitchen-display feature.
 * Most write methods do not touch the database themselves: they return a CommandInfo holding SQL
 * text and MySqlParameters for the caller to execute later. GetHC_Number, Update with Find set,
 * CancelHCUpdate and DeleteHCInfo run SQL at once through DBHelperMySQL, and the read methods turn
 * query results into pos_hcflow or DeskModel lists. The class keeps no fields. Every call builds
 * its SQL and parameters from scratch, so calls depend on each other only through the rows they
 * read and write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model.HCModel;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data;
using MILELOR.Food.Model;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.DAL.PosSale
{
    public class DalHCManager:IDalHCManager
    {
        /// <summary>
        /// 厨显业务接口
        /// </summary>
        public Interface.IMasterManager MasterManager { get { return new MasterManager(); } }

        /// <summary>
        /// Each read of this property creates a new DalPosPayManager, so two reads never return the
        /// same object.
        /// </summary>
        protected IDalPosPayManager DalPosPayManager { get { return new DalPosPayManager(); } }

        /// <summary>
        /// 获取划菜流水号，12位 YYMMDD+6位顺序号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="MaxNum">返回当前最大流水号</param>
        /// <returns></returns>
        public virtual string GetHC_Number(int softid, ref int MaxNum)
        {
            // Makes three round trips in order: pr_get_hcmaxflow fills @max_value, the server
            // supplies today's date, and get_ean is given the joined string. If the first query
            // returns no table or no rows, the method returns an empty string and leaves MaxNum
            // unchanged.
            string hc_no = string.Empty;

            StringBuilder strSql = new StringBuilder();

            // SET, CALL and SELECT go out as one batch. The session variable that the procedure
            // fills is therefore read back on the same connection that set it.
            strSql.Append(" set @max_value=0;"
                + "                                        call pr_get_hcmaxflow('',@max_value);"
                + "                                        SELECT @max_value;");
            DataTable dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql));
            if (dt != null && dt.Rows.Count > 0)
            {
                // MaxNum receives the integer form for the caller. rownum keeps the text form so
                // that it can be zero-padded below.
                MaxNum = Utils.ToIntEx(dt.Rows[0][0]);

                string rownum = Utils.ToStringEx(dt.Rows[0][0]);
                strSql.Clear();

                // The date comes from the database server's curdate(), not the client clock. The
                // %y%m%d format gives six digits, two each for year, month and day.
                strSql.Append("select  date_format(curdate(),'%y%m%d')");

                dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql));

                // Example: a maximum of 42 is padded by Calculation to "000042". rownum becomes
                // the six date digits followed by "000042", twelve characters in all. A maximum
                // with more than six digits is kept whole, which makes the string longer than
                // twelve.
                rownum = Utils.ToStringEx(dt.Rows[0][0]) + Calculation(rownum, 6);
                strSql.Clear();
                // rownum is put into the SQL text through string.Format, not passed as a
                // parameter. get_ean receives it in @bar, and the final SELECT returns whatever
                // the procedure leaves in @bar, which becomes hc_no.
                strSql.Append(string.Format(" set @bar = '{0}'; " +
                                      "                                        call get_ean(@bar);"
                                      + "                                        SELECT @bar;", rownum));
                dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql));

                if (dt != null)
                {
                    hc_no = Utils.ToStringEx(dt.Rows[0][0]);
                }
            }

            return hc_no;
        }

        /// <summary>
        /// 转换位数
        /// </summary>
        /// <param name="rownum"></param>
        /// <param name="digit"></param>
        /// <returns></returns>
        protected string Calculation(string rownum, int digit)
        {
            // Left-pads with zeros to digit characters. A string already at or above that length
            // comes back unchanged. Example: ("7", 6) gets five zeros and becomes "000007", and an
            // empty string becomes "000000". A null rownum throws NullReferenceException at
            // Length.
            int lenth = rownum.Length;
            if (lenth >= digit)
                return rownum;

            // The loop count is fixed from the original length, because lenth is not updated as
            // rownum grows.
            for (int i = 0; i < (digit - lenth); i++)
            {
                rownum = "0" + rownum;
            }
            return rownum;
        }
        /// <summary>
        /// 删除划菜信息
        /// </summary>
        /// <param name="hcflow"></param>
        /// <returns></returns>
        public virtual CommandInfo Delete(pos_hcflow hcflow)
        {
            // Null input returns null, not a command. The statement removes every row that shares
            // the sheet_sort and sheet_no pair, and nothing runs until the caller executes the
            // returned CommandInfo.
            if (hcflow == null)
                return null;

            StringBuilder strSql = new StringBuilder();

            strSql.Append(" delete from pos_hcflow where sheet_sort=@sheet_sort and sheet_no=@sheet_no ");
            MySqlParameter[] parameters = { 
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32), 
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};
            parameters[0].Value = hcflow.sheet_sort;
            parameters[1].Value = hcflow.sheet_no;
            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }
        /// <summary>
        /// 增加一条轮询点菜信息
        /// </summary>
        /// <param name="hcflow"></param>
        /// <returns></returns>
        public CommandInfo Add(pos_hcflow hcflow, int flow_id)
        {
            // This overload reads cb_no from hcflow itself and takes flow_id from the argument.
            // The other Add overload uses HCList[0].cb_no and hcflow.flow_id instead. A null
            // hcflow throws at the first property read inside the try block, and that exception is
            // caught below.
            CommandInfo commandInfo = null;
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into pos_hcflow(");
                strSql.Append("cb_no,hc_no,po_time,jh_No,flow_id,sheet_no,sheet_sort,dr_no,item_id,sub_qty,"
                   + "                                       teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status,cook_status,man_nums,tmpitem_name,item_memo,item_size)");
                strSql.Append(" values (");
                strSql.Append("@cb_no,@hc_no,@po_time,@jh_No,@flow_id,@sheet_no,@sheet_sort,@dr_no,@item_id,"
                    + "                                       @sub_qty,@teste_txt,@hasten_time,@hasten_nums,@hc_time,"
                    + "                                       @hc_oper,@hc_status,@cook_status,@man_nums,@tmpitem_name,@item_memo,@item_size)");
                // This array's order differs from the column order in the INSERT. MySqlParameter
                // binds by name, so only the index-to-value assignments below must stay aligned
                // with the positions in this array.
                MySqlParameter[] parameters = { 
					new MySqlParameter("@hc_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@jh_No", MySqlDbType.VarChar,2),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@item_id", MySqlDbType.Int32),
					new MySqlParameter("@sub_qty", MySqlDbType.Decimal),
					new MySqlParameter("@teste_txt", MySqlDbType.VarChar,100),
					new MySqlParameter("@hasten_time", MySqlDbType.DateTime),
					new MySqlParameter("@hasten_nums", MySqlDbType.Int32),
					new MySqlParameter("@hc_time", MySqlDbType.DateTime),
					new MySqlParameter("@hc_oper", MySqlDbType.VarChar,4),
					new MySqlParameter("@hc_status", MySqlDbType.VarChar,1),
					new MySqlParameter("@cook_status", MySqlDbType.VarChar,1),

					 new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@flow_id", MySqlDbType.VarChar,6),
					new MySqlParameter("@po_time", MySqlDbType.DateTime),
                    new MySqlParameter("@sheet_sort", MySqlDbType.Int32),
                    new MySqlParameter("@man_nums", MySqlDbType.Int32),
                       new MySqlParameter("@tmpitem_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@item_memo", MySqlDbType.VarChar,100),
                       new MySqlParameter("@item_size", MySqlDbType.VarChar,30)
                    };

                // Each index refers to the position in the array above. For example, index 13 is
                // @cb_no and index 14 is @flow_id, not the column order of the INSERT.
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
                // The flow_id argument is used here in place of hcflow.flow_id.
                parameters[14].Value = flow_id;
                parameters[15].Value = hcflow.po_time;
                parameters[16].Value = hcflow.sheet_sort;
                parameters[17].Value = hcflow.man_nums;
                parameters[18].Value = hcflow.tmpitem_name;
                parameters[19].Value = hcflow.item_memo;
                parameters[20].Value = hcflow.item_size;

                return new CommandInfo(parameters, Utils.ToStringEx(strSql));

            }
            catch (Exception ex)
            {
                // Any exception raised while the command is being built is logged and swallowed,
                // and execution falls through to return the still-null commandInfo.
                Log.WriteLog(this.GetType(), ex);
            }


            return commandInfo;
        }
        /// <summary>
        /// 增加一条轮询点菜信息
        /// </summary>
        /// <param name="hcflow"></param>
        /// <returns></returns>
        public virtual CommandInfo Add(pos_hcflow hcflow)
        {
            if (hcflow == null)
                return null;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_hcflow(");
            strSql.Append("cb_no,hc_no,po_time,jh_No,flow_id,sheet_no,sheet_sort,dr_no,item_id,sub_qty,"
               + "                                       teste_txt,hasten_time,hasten_nums,hc_time,hc_oper,hc_status,cook_status,man_nums,tmpitem_name,item_memo,item_size)");
            strSql.Append(" values (");
            strSql.Append("@cb_no,@hc_no,@po_time,@jh_No,@flow_id,@sheet_no,@sheet_sort,@dr_no,@item_id,"
                + "                                       @sub_qty,@teste_txt,@hasten_time,@hasten_nums,@hc_time,"
                + "                                       @hc_oper,@hc_status,@cook_status,@man_nums,@tmpitem_name,@item_memo,@item_size)");
            MySqlParameter[] parameters = { 
					new MySqlParameter("@hc_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@jh_No", MySqlDbType.VarChar,2),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@item_id", MySqlDbType.Int32),
					new MySqlParameter("@sub_qty", MySqlDbType.Decimal),
					new MySqlParameter("@teste_txt", MySqlDbType.VarChar,100),
					new MySqlParameter("@hasten_time", MySqlDbType.DateTime),
					new MySqlParameter("@hasten_nums", MySqlDbType.Int32),
					new MySqlParameter("@hc_time", MySqlDbType.DateTime),
					new MySqlParameter("@hc_oper", MySqlDbType.VarChar,4),
					new MySqlParameter("@hc_status", MySqlDbType.VarChar,1),
					new MySqlParameter("@cook_status", MySqlDbType.VarChar,1),

					 new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@flow_id", MySqlDbType.VarChar,6),
					new MySqlParameter("@po_time", MySqlDbType.DateTime),
                    new MySqlParameter("@sheet_sort", MySqlDbType.Int32),
                     new MySqlParameter("@man_nums", MySqlDbType.Int32),
                       new MySqlParameter("@tmpitem_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@item_memo", MySqlDbType.VarChar,100),
                        new MySqlParameter("@item_size", MySqlDbType.VarChar,30)

                    };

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
            // cb_no is taken from the first element of HCList, not from hcflow.cb_no.
            parameters[13].Value = hcflow.HCList[0].cb_no;
            parameters[14].Value = hcflow.flow_id;
            parameters[15].Value = hcflow.po_time;
            parameters[16].Value = hcflow.sheet_sort;
            parameters[17].Value = hcflow.man_nums;
            parameters[18].Value = hcflow.tmpitem_name;
            parameters[19].Value = hcflow.item_memo;
            parameters[20].Value = hcflow.item_size;


            return new CommandInfo(parameters, Utils.ToStringEx(strSql));

        }
        /// <summary>
        /// 修改轮询点菜信息
        /// </summary>
        /// <param name="hcflow"></param>
        /// <param name="Find"></param>
        /// <returns></returns>
        public virtual CommandInfo Update(pos_hcflow hcflow, bool Find)
        {
            // Null input returns an empty CommandInfo, not null. The method builds one UPDATE: a
            // SET clause from the first matching case (hasten_time, then hc_time, then sub_qty,
            // then cook_status), followed by a WHERE on hc_no/flow_id or on the sheet pair. With
            // Find it checks the row and runs the statement itself; without Find it returns the
            // command unexecuted.
            if (hcflow == null)
                return new CommandInfo();

            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            string AppendSql = string.Empty;
            strSql.Append("update pos_hcflow set ");

            // One array serves every branch. All ten values are always bound, even when the chosen
            // SET and WHERE text refers to only some of them.
            parameters = new MySqlParameter[]{
                    new MySqlParameter("@sub_qty", MySqlDbType.Decimal),
                       new MySqlParameter("@flow_id", MySqlDbType.Int32),
                        new MySqlParameter("@hc_oper", MySqlDbType.VarChar,4),
                  new MySqlParameter("@cook_status", MySqlDbType.VarChar,1),
                    new MySqlParameter("@hc_no", MySqlDbType.VarChar,20),
                   new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                    new MySqlParameter("@sheet_sort", MySqlDbType.Int32),
                     new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                     new MySqlParameter("@bc_qty", MySqlDbType.Decimal),
                     new MySqlParameter("@hc_status", MySqlDbType.VarChar,1)
                };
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
            #region 设置更新条件

            // A non-null hasten_time takes priority over every other case. The incoming time value
            // is ignored: the server's now() is stored, hasten_nums goes up by one, and
            // cook_status becomes '3'.
            if (hcflow.hasten_time != null)
            {
                strSql.Append(" hasten_time=now(), ");
                strSql.Append(" hasten_nums=hasten_nums+1, ");
                strSql.Append(" cook_status='3' ");
            }
            else if (hcflow.hc_time != null)
            {
                // The stored hc_time is the server's now(), not the value passed in. Example of
                // the scanning branch: with hc_qty 1 and bc_qty 2, hc_qty becomes 3.
                strSql.Append(" hc_time=now(), ");
                strSql.Append(" hc_oper=@hc_oper, ");
                //强制划菜数量
                if (hcflow.ISFind_No)
                {
                    strSql.Append(" hc_qty=sub_qty, ");
                }
                else
                {
                    //扫描划菜数量
                    strSql.Append(" hc_qty=hc_qty+@bc_qty, ");
                }

                strSql.Append(" hc_status=@hc_status ");
            }
            else if (hcflow.sub_qty != null)
            {
                // A sub_qty of zero or less adds no SET clause here. An assignment that changes
                // nothing is added after this chain so the statement stays valid.
                if (hcflow.sub_qty > 0)
                {
                    // This branch immediately runs a separate query for the sheet pair, even when
                    // Find is false, and looks only at the first row it returns.
                    strSql.Append(" sub_qty=@sub_qty , ");
                    string sql = "select * from pos_hcflow where    sheet_no=@sheet_no and sheet_sort=@sheet_sort ";

                    MySqlParameter[] hcparameters = { 					
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32)
                };
                    hcparameters[0].Value = hcflow.sheet_no;
                    hcparameters[1].Value = hcflow.sheet_sort;
                    string status = "0";
                    DataTable dt = DBHelperMySQL.QueryTable(sql, hcparameters);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Status rule with examples: stored hc_qty 3 and new sub_qty 2 give '1'
                        // and also set hc_qty to 2. Stored hc_qty 1 and sub_qty 2 give '2'. A
                        // stored hc_qty of 0, or no matching row, leaves '0'.
                        if (Utils.ToDecimal(dt.Rows[0]["hc_qty"]) >= hcflow.sub_qty)
                        {
                            status = "1";
                            //修改厨显将修改之后的数量兼容到已划菜数量上
                            strSql.AppendFormat(" hc_qty= {0} ,", hcflow.sub_qty);
                        }
                        else if (Utils.ToDecimal(dt.Rows[0]["hc_qty"]) < hcflow.sub_qty && Utils.ToDecimal(dt.Rows[0]["hc_qty"]) != 0)
                        {
                            status = "2";
                        }
                    }
                    // status can only be "0", "1" or "2" as set above, and it is written directly
                    // into the SQL text.
                    strSql.Append(" hc_status='" + status + "' ");

                    // The leading comma is needed because this assignment follows the hc_status
                    // assignment already added.
                    if (!string.IsNullOrEmpty(hcflow.cook_status))
                    {
                        strSql.Append(", cook_status=@cook_status ");
                    }
                }
            }
            else if (!string.IsNullOrEmpty(hcflow.cook_status))
            {
                // This last case is reached only when hasten_time and hc_time are null and sub_qty
                // is null.
                strSql.Append(" cook_status=@cook_status ");
            }
            // The filler assignment also applies when hasten_time, hc_time and sub_qty are all
            // null and cook_status is empty.
            if (Utils.ToStringEx(strSql).EndsWith("set "))
            {
                strSql.Append(" sub_qty=sub_qty ");
            }

            // A non-empty hc_no selects rows by key rather than by sheet. A flow_id of -1 filters
            // by hc_no; any other flow_id filters today's rows with that flow_id.
            if (!string.IsNullOrEmpty(hcflow.hc_no))
            {
                //因码头点菜发送的划菜流水号没有和划菜库流水号匹配，所以如果是码头点菜划菜，按照已划菜数量查询
                if (hcflow.flow_id != null && hcflow.flow_id == -1)
                {
                    strSql.Append(" where hc_no=@hc_no");
                }
                else
                {
                    strSql.Append(" where po_time>=curdate() and flow_id=@flow_id ");
                }
                //强制划菜，可以划超出已划菜数量
                if (hcflow.ISFind_No == false)
                {
                    // This guard is added whenever ISFind_No is false, whichever SET case was
                    // chosen. Example: sub_qty 3, hc_qty 2 and bc_qty 2 give 3 >= 4, which is
                    // false, so no row is updated.
                    strSql.Append(" and sub_qty>= hc_qty+@bc_qty");
                }
            }
            else
            {
                // AppendSql is never assigned, so only the sheet_no and sheet_sort pair filters
                // the rows here.
                strSql.Append(" where sheet_no=@sheet_no and sheet_sort=@sheet_sort " + AppendSql);
            }
            #endregion




            #region 判断当前叫道是有改变
            // The lookup uses the same key as the WHERE for hc_no updates (hc_no when flow_id is
            // -1, otherwise today's flow_id) and checks only the first row. Return convention:
            // null means at least one row was updated, a CommandInfo with CommandText carries a
            // message, and an empty CommandInfo means zero rows were affected.
            if (Find)
            {
                string sqlwhere = string.Empty;
                if (hcflow.flow_id != null && hcflow.flow_id == -1)
                {
                    sqlwhere = "select * from pos_hcflow where   hc_no=@hc_no";
                }
                else
                {
                    sqlwhere = "select * from pos_hcflow where po_time>=curdate()  and flow_id=@flow_id ";
                }
                MySqlParameter[] wparameters = {
                new MySqlParameter("@hc_no", MySqlDbType.VarChar,20)
                , new MySqlParameter("@flow_id", MySqlDbType.Int32)
                };
                wparameters[0].Value = hcflow.hc_no;
                wparameters[1].Value = hcflow.flow_id;
                DataTable dt = DBHelperMySQL.QueryTable(sqlwhere, wparameters);


                if (dt != null && dt.Rows.Count > 0)
                {
                    // hc_status '1' stops the update with a message that the dish has already been
                    // crossed off.
                    if (Utils.ToStringEx(dt.Rows[0]["hc_status"]) == "1")
                    {
                        return new CommandInfo { CommandText = "当前菜品已经被划菜！" };
                    }
                    else if (Utils.ToStringEx(dt.Rows[0]["cook_status"]) == "1" && !MasterManager.IspayUp_Settledate(hcflow.softid, hcflow.sheet_no))
                    {
                        return new CommandInfo { CommandText = "当前菜品是叫起状态，不能划菜！" };
                    }
                    else
                    {
                        // The statement runs here with the same parameter array, and the
                        // affected-row count decides between the two return values below.
                        if (Convert.ToInt32(DBHelperMySQL.ExecuteSql(Utils.ToStringEx(strSql), parameters)) > 0)
                        {
                            return null;
                        }
                        else
                        {
                            return new CommandInfo();
                        }
                    }
                }
                else
                {
                    // When no row matches the lookup, the returned CommandText says no data was
                    // found and the UPDATE is never run.
                    return new CommandInfo { CommandText = "没有查询数据！" };
                }
            }
            else
            {
                // Without Find, none of the status checks above run, and the caller decides when
                // to execute the command.
                return new CommandInfo(parameters, Utils.ToStringEx(strSql));
            }
            #endregion


        }
        /// <summary>
        /// 修改轮询点菜信息
        /// </summary>
        /// <param name="hcflow"></param>
        /// <returns></returns>
        public virtual CommandInfo deskHCUpdate(pos_hcflow hcflow)
        {
            // Null input returns null. The command moves every row of one sheet_no and sheet_sort
            // pair to newsheet_no and newsheet_sort, and overwrites dr_no on all of them.
            if (hcflow == null)
                return null;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_hcflow set sheet_no=@newsheet_no,sheet_sort=@newsheet_sort,dr_no = @dr_no" +
                                    " where sheet_no=@sheet_no and sheet_sort=@sheet_sort");
            MySqlParameter[] parameters = { 
            					new MySqlParameter("@newsheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@newsheet_sort", MySqlDbType.Int32),
                    new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32)
            };
            parameters[0].Value = hcflow.newsheet_no;
            parameters[1].Value = hcflow.newsheet_sort;
            parameters[2].Value = hcflow.dr_no;
            parameters[3].Value = hcflow.sheet_no;
            parameters[4].Value = hcflow.sheet_sort;

            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }
        /// <summary>
        /// 是否已经存在该划菜信息
        /// </summary>
        public virtual bool Exist(int? softid, string sheet_no, int? sheet_sort)
        {
            // Counts the rows matching the sheet_sort and sheet_no pair. softid does not enter the
            // query.
            MySqlParameter[] parameters = {
                new MySqlParameter("@sheet_sort", MySqlDbType.Int32),
                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
                };
            parameters[0].Value = sheet_sort;
            parameters[1].Value = sheet_no;
            DataTable dt = DBHelperMySQL.QueryTable(" select Count(1) from pos_hcflow where sheet_sort=@sheet_sort and sheet_no=@sheet_no", parameters);
            // A null table, an empty table or a count of zero all give false.
            return dt != null && dt.Rows.Count > 0 && Utils.ToIntEx(dt.Rows[0][0]) > 0;
        }
        /// <summary>
        /// 是否已经下单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        public virtual bool ISFindHCInfo(int softid, string sheet_no, int sheet_sort = -1)
        {
            // The default sheet_sort of -1 means every row of the sheet counts. For example,
            // ISFindHCInfo(id, no) is true if any item of that sheet has a row, and @sheet_sort is
            // still bound but not referenced.
            string sqlwhere = string.Empty;
            if (sheet_sort == -1)
            {
                sqlwhere = "select * from pos_hcflow where sheet_no=@sheet_no ";
            }
            else
            {
                sqlwhere = "select * from pos_hcflow where sheet_no=@sheet_no and sheet_sort=@sheet_sort";
            }
            MySqlParameter[] wparameters = {
                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
                new MySqlParameter("@sheet_sort", MySqlDbType.Int32)
                };
            wparameters[0].Value = sheet_no;
            wparameters[1].Value = sheet_sort;
            // Whole rows are fetched only to test whether any exist. The result is true as soon as
            // one row is returned.
            DataTable dt = DBHelperMySQL.QueryTable(sqlwhere, wparameters);

            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取下单的流水列表
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<pos_hcflow> GetLst(int softid, string sheetNo)
        {
            // The list starts empty, so a query that throws still returns an empty list, not null,
            // after the exception is logged.
            List<pos_hcflow> lst = new List<pos_hcflow>();
            StringBuilder strSql = new StringBuilder();
            try
            {
                strSql.Append("select * from pos_hcflow where sheet_no=@sheet_no ");
                MySqlParameter[] parameters = {
                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
                };
                parameters[0].Value = sheetNo;
                lst = JsonHelp.DataTableChangeList<pos_hcflow>(DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters));
            }

            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return lst;
        }

        /// <summary>
        /// 获取划菜中的菜品列表
        /// </summary>
        /// <param name="hcflow"></param>
        /// <returns></returns>
        public virtual List<pos_hcflow> GetHCInfo(pos_hcflow hcflow)
        {
            // hcflow is not null-checked, so a null argument throws NullReferenceException on the
            // flow_id read.
            string sql = string.Empty;
            MySqlParameter[] hcparameters = null;
            if (hcflow.flow_id != null && hcflow.flow_id == -1)
            {
                // A dr_no matches a room either exactly or by its text before the first
                // underscore; for example, "A01_2" matches room "A01". Without an underscore,
                // instr returns 0 and the substring is empty, so only the exact match applies.
                // pos_memo falls back to pos_master_bak when pos_master gives null.
                sql = "select a.*,b.item_name ,c.dr_name AS dr_Name,ifnull(d.pos_memo,ba.pos_memo) as pos_memo"
                    + "                                from pos_hcflow  as a inner join  bi_item as b on a.item_id=b.item_id "
                    + "                                INNER JOIN bi_deskroom as c on (a.dr_no=c.dr_no  or  "
                    + " substring(a.dr_no,1,instr(a.dr_no,'_')-1)=c.dr_no)"
                    + "		                        left JOIN pos_master AS d ON a.sheet_no = d.sheet_no"
                    + "		                        left JOIN pos_master_bak AS ba ON a.sheet_no = ba.sheet_no "
                    + "                                where   hc_no=@hc_no";
            }
            else
            {
                // Same joins as the hc_no branch, but restricted to today's rows with this
                // flow_id.
                sql = "select a.*,b.item_name,c.dr_name AS dr_Name,ifnull(d.pos_memo,ba.pos_memo) as pos_memo"
                    + "                                from pos_hcflow  as a inner join  bi_item as b on a.item_id=b.item_id "
                    + "                                INNER JOIN bi_deskroom as c on (a.dr_no=c.dr_no  or  "
                    + " substring(a.dr_no,1,instr(a.dr_no,'_')-1)=c.dr_no)"
                    + "                                left JOIN pos_master AS d ON a.sheet_no = d.sheet_no"
                    + "                                left JOIN pos_master_bak AS ba ON a.sheet_no = ba.sheet_no "
                    + "                                where po_time>=curdate()  and flow_id=@flow_id ";
            }
            hcparameters = new MySqlParameter[]{
                   new MySqlParameter("@hc_no", MySqlDbType.VarChar,20),
                    new MySqlParameter("@flow_id", MySqlDbType.Int32)
                    };
            hcparameters[0].Value = hcflow.hc_no;
            hcparameters[1].Value = hcflow.flow_id;

            DataTable dt = DBHelperMySQL.QueryTable(sql, hcparameters);
            // A null table gives null. A table with no rows still goes through the list
            // conversion.
            if (dt != null && dt.Rows != null)
            {
                return JsonHelp.DataTableChangeList<pos_hcflow>(dt);
            }
            return null;
        }

        /// <summary>
        /// 取消划菜,修改条件
        /// </summary>
        /// <param name="hcflow"></param>
        /// <returns></returns>
        public virtual CommandInfo CancelHCUpdate(pos_hcflow hcflow)
        {
            // Order matters here: the payment check runs first, then the row lookup, and the reset
            // runs last. A sheet_no with no pos_master row is not blocked by the payment check.
            if (hcflow == null)
                return new CommandInfo();
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] hcparameters = {
                   new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
                    };
            hcparameters[0].Value = hcflow.sheet_no;
            // A pay_status of "02" stops the cancel with a message that the order is already
            // settled.
            DataTable dt = DBHelperMySQL.QueryTable("select pay_status from pos_master where sheet_no=@sheet_no ", hcparameters);
            //判断当前订单状态是否为已支付
            if (dt != null && dt.Rows.Count > 0 && Utils.ToStringEx(dt.Rows[0][0]) == "02")
            {
                return new CommandInfo { CommandText = "当前订单已经是结账状态！" };
            }
            // The reset clears hc_time and hc_oper, sets hc_status to 0 and hc_qty to 0 on every
            // row sharing this hc_no.
            strSql.Append("update pos_hcflow set hc_time=null,hc_oper=null,hc_status = 0,hc_qty=0 where hc_no=@hc_no ");
            // hcparameters is replaced so that the new array serves both the row lookup and the
            // UPDATE below.
            hcparameters = new MySqlParameter[]{
                   new MySqlParameter("@hc_no", MySqlDbType.VarChar,20)
                    };
            hcparameters[0].Value = hcflow.hc_no;

            dt = DBHelperMySQL.QueryTable("select * from pos_hcflow where   hc_no=@hc_no", hcparameters);

            if (dt != null && dt.Rows.Count > 0)
            {
                // hc_status "0" returns a message that the dish is already uncrossed. Any other
                // status runs the reset, returning null if rows change and an empty CommandInfo if
                // none do.
                if (Utils.ToStringEx(dt.Rows[0]["hc_status"]) == "0")
                {
                    return new CommandInfo { CommandText = "当前菜品已经是未划菜状态！" };
                }
                else
                {
                    if (Convert.ToInt32(DBHelperMySQL.ExecuteSql(Utils.ToStringEx(strSql), hcparameters)) > 0)
                    {
                        return null;
                    }
                    else
                    {
                        return new CommandInfo();
                    }
                }
            }
            else
            {
                return new CommandInfo();
            }
        }

        /// <summary>
        /// 删除厨显划菜记录
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public virtual void DeleteHCInfo(pos_hcflow condition)
        {
            //删除超出更新天数的数据
            MySqlParameter[] parameters = {
                new MySqlParameter("@updatetime", condition.updatetime)
                };
            // Runs immediately and returns nothing. Example: updatetime 7 deletes rows whose
            // po_time falls before the start of the day seven days ago. A null condition throws
            // when updatetime is read.
            DBHelperMySQL.ExecuteSql("delete from pos_hcflow where po_time<DATE_ADD(curdate(),INTERVAL -@updatetime day)", parameters);
        }

        /// <summary>
        /// 获取桌台列表
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<DeskModel> GetPageLst(pos_hcflow condition, out int iPageSize)
        {

            // -1 stays as the page count when the paged query reports failure.
            iPageSize = -1;

            PageQueryParam pageParam = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            pageParam.iPageIndex = condition.iPageIndex;
            pageParam.iPageSize = condition.iPageSize;
            pageParam.sFiled = "*";

            string drsql = string.Empty;
            // The filter is added only when dr_no is non-empty, but it also matches dr_name
            // against condition.dr_Name. Each value goes through Escape because it is spliced into
            // the SQL text.
            if (!string.IsNullOrEmpty(condition.dr_no))
            {
                drsql = "and (b.dr_no like '%" + Escape(condition.dr_no) + "%' or b.dr_name like '%" + Escape(condition.dr_Name) + "%')";
            }
            string drtypesql = string.Empty;
            if (!string.IsNullOrEmpty(condition.drtype_no))
            {
                drtypesql = "and b.drtype_no='" + Escape(condition.drtype_no) + "'";
            }
            string sql = string.Empty;
            if (!string.IsNullOrEmpty(condition.cook_status))
            {
                // cook_status is compared with the computed Static column of the grouped rows, not
                // with the raw column.
                sql = "and `Static`='" + Escape(condition.cook_status) + "'";
            }
            // Groups rows by sheet_no, dr_no and dr_name. Min is the number of minutes since the
            // earliest po_time, SumNum is the sum of sub_qty, AlreadyNum is the sum of hc_qty, and
            // Static is the largest cook_status, with rows whose hc_status is 1 counted as 0.
            // Example: sub_qty 2 and 1 with hc_qty 2 and 0 gives 3 > 2, so the table is listed. An
            // empty HCList throws.
            pageParam.sTableName = string.Format(" (select * from (select sheet_no,a.dr_no,b.dr_name,TIMESTAMPDIFF(Minute,min(po_time),now())as `Min`,sum(sub_qty) as SumNum,"
                                                                + "                                                                sum(hc_qty) as AlreadyNum"
                                                                + "                                                                , max(case hc_status when 1 then 0 else cook_status end) as `Static`"
                                                                + "                                                                from pos_hcflow as a "
                                                                + "                                                                inner join bi_deskroom as b on (a.dr_no=b.dr_no or substring(a.dr_no,1,instr(a.dr_no,'_')-1)=b.dr_no)"
                                                                + "                                                                where a.cb_no='{5}' and  b.softid='{0}' and branch_jg='{1}'"
                                                                + "                                                                {2}  {3}"
                                                                + "                                                                group by sheet_no,a.dr_no,b.dr_name)as a"
                                                                + "                                                                where SumNum>AlreadyNum "
                                                                + "                                                                {4}  ) as a ", Escape(condition.softid), Escape(condition.branch_jg), drsql, drtypesql, sql, Escape(condition.HCList[0].cb_no));

            // The table with the highest Static value comes first, and ties are broken by the
            // longest wait in minutes.
            pageParam.sOverKey = "`Static` desc,`Min` desc";
            // sbWhere is never filled, so all filtering happens inside the derived table in
            // sTableName.
            pageParam.sWhere = Utils.ToStringEx(sbWhere);

            try
            {
                // When bResult is false, the method returns null and iPageSize stays -1.
                // Exceptions from the paged query propagate to the caller.
                PageQueryResult result = DalCommand.MySqlGetPageData(pageParam, false);
                if (result.bResult)
                {
                    DataTable dt = result.dts;
                    iPageSize = result.iPageSize;
                    return ToModel(dt);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 转义拼接到SQL中的值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string Escape(object value)
        {
            // Null or empty input becomes an empty string. Any other value has quotes and
            // backslashes escaped for use inside a single-quoted SQL literal.
            string text = Utils.ToStringEx(value);
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(text);
        }
        /// <summary>
        /// DataTable 转换成实体
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<DeskModel> ToModel(DataTable dt)
        {

            // A null or empty table yields an empty list, not null. Each property is set only when
            // its column is present, so missing columns leave the DeskModel defaults in place.
            List<DeskModel> lstDM = new List<DeskModel>();
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                DeskModel DM;
                foreach (DataRow row in dt.Rows)
                {
                    DM = new DeskModel();
                    if (dt.Columns.Contains("sheet_no"))
                        DM.Sheet_No = Utils.ToStringEx(row["sheet_no"]);
                    if (dt.Columns.Contains("dr_no"))
                        DM.dr_No = Utils.ToStringEx(row["dr_no"]);
                    if (dt.Columns.Contains("dr_name"))
                        DM.dr_name = Utils.ToStringEx(row["dr_name"]);
                    // Min is parsed with long.TryParse, so non-numeric or empty text becomes 0.
                    if (dt.Columns.Contains("min"))
                    {
                        string strmin = Utils.ToStringEx(row["min"]);
                        long min = 0;
                        long.TryParse(strmin, out min);
                        DM.Min = min;
                    }
                    if (dt.Columns.Contains("SumNum"))
                        DM.SumNum = Utils.ToDecimal(row["SumNum"]);
                    if (dt.Columns.Contains("AlreadyNum"))
                        DM.AlreadyNum = Utils.ToDecimal(row["AlreadyNum"]);

                    if (dt.Columns.Contains("Static"))
                        DM.Static = Utils.ToStringEx(row["Static"]);

                    lstDM.Add(DM);
                }
            }
            return lstDM;
        }
        /// <summary>
        /// 读取厨显记录
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<pos_hcflow> GetRedisData(int softid)
        {
            // Reads every row in pos_hcflow with no filter, so softid plays no part. Exceptions
            // are logged and an empty list is returned.
            string sql = string.Format("select * from pos_hcflow");
            List<pos_hcflow> lst = new List<pos_hcflow>();
            try
            {
                lst = JsonHelp.DataTableChangeList<pos_hcflow>(DBHelperMySQL.QueryTable(sql));
            }

            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return lst;
        }
    }
}
