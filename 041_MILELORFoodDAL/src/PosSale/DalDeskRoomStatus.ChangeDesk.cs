/*
 * Moves an open bill from a source table (model.maindr_no) to a target table (model.dr_no) by
 * collecting CommandInfo statements in one list and handing them all to
 * DBHelperMySQL.NewExecuteSqlTran, whose result is returned. It first creates or overwrites the
 * target's bi_deskroom_status row. It then re-points the bill's deposit, master, detail, WeChat
 * order and hcflow rows from the source number to the target, logs the move in pos_saledeskflow,
 * queues the source row's delete from DeskRoomStatusManager.Delete and appends print commands. The
 * lookups that decide which statements are included run against the database right away while the
 * list is built; only the collected writes are passed to the transactional call.
 */
using System;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data.Common;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问类:DeskRoomStatus
    /// </summary>
    public partial class DalDeskRoomStatus : DeskRoomStatusCommon, IDalDeskRoomStatus
    {
        /// <summary>
        /// Expects model.maindr_no to hold the source table and model.dr_no the target; these, with
        /// softid and sheet_no, drive the WHERE clauses below. No write is issued before the final
        /// NewExecuteSqlTran call, and model.dr_no is briefly overwritten near the end and then
        /// restored.
        /// </summary>
        public bool ChangeDesk(bi_deskroom_statusParam model)
        {
            DalKitchenPrint Instance = new DalKitchenPrint();
            #region basic
            // strSql and parameters are reassigned for each statement, while ls only grows, so the
            // order of the Add calls is the order the statements are handed to the executor.
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> ls = new List<CommandInfo>();
            MySqlParameter[] parameters = null;
            #endregion
            // Exists is keyed on softid, branch_jg, sect_no and the target dr_no, but the update
            // branch below matches the row by softid, branch_jg and dr_no only.
            if (!Exists(model.softid, model.branch_jg, model.sect_no, model.dr_no))
            {
                #region 如果指定桌台不存在，就新增一个桌台
                strSql = new StringBuilder();
                strSql.Append("insert into bi_deskroom_status(");
                strSql.Append("softid,desk_date,branch_jg,sect_no,dr_no,desk_status,woman_nums,\r\n" +
                                            "                                            child_nums,man_nums,order_amt,oper_id,people_nums,open_time,\r\n" +
                                            "                                            come_time,dr_memo,sheet_no,maindr_no,dr_lock,sign_time,earnest_amt,unionsheetno,uniondeskdeskdrno,uniondeskdeskdrname)");
                strSql.Append(" values (");
                strSql.Append("@softid,@desk_date,@branch_jg,@sect_no,@dr_no,@desk_status,@woman_nums,\r\n" +
                                            "                                            @child_nums,@man_nums,@order_amt,@oper_id,@people_nums,@open_time,\r\n" +
                                            "                                            @come_time,@dr_memo,@sheet_no,@maindr_no,@dr_lock,@sign_time,@earnest_amt,@unionsheetno,@uniondeskdeskdrno,@uniondeskdeskdrname)");
                parameters = new MySqlParameter[] {
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                            new MySqlParameter("@desk_date", MySqlDbType.DateTime),
                            new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
                            new MySqlParameter("@sect_no", MySqlDbType.VarChar,2),
					        new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@desk_status", MySqlDbType.VarChar,2),
					        new MySqlParameter("@woman_nums", MySqlDbType.Int32,4),
					        new MySqlParameter("@child_nums", MySqlDbType.Int32,4),
					        new MySqlParameter("@man_nums", MySqlDbType.Int32,4),
					        new MySqlParameter("@order_amt", MySqlDbType.Decimal,13),
					        new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					        new MySqlParameter("@people_nums", MySqlDbType.Int32,4),
					        new MySqlParameter("@open_time", MySqlDbType.DateTime),
					        new MySqlParameter("@come_time", MySqlDbType.DateTime),
					        new MySqlParameter("@dr_memo", MySqlDbType.VarChar,100),
					        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					        new MySqlParameter("@maindr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@dr_lock", MySqlDbType.VarChar,1),
                            new MySqlParameter("@sign_time", MySqlDbType.VarChar,13),
                            new MySqlParameter("@earnest_amt", MySqlDbType.Decimal,13),
                            new MySqlParameter("@unionsheetno", MySqlDbType.VarChar,20) ,
                            new MySqlParameter("@uniondeskdeskdrno", MySqlDbType.VarChar,10) ,
                            new MySqlParameter("@uniondeskdeskdrname", MySqlDbType.VarChar,100) };
                parameters[0].Value = model.softid;
                parameters[1].Value = model.desk_date;
                parameters[2].Value = model.branch_jg;
                parameters[3].Value = model.sect_no;
                parameters[4].Value = model.dr_no;
                parameters[5].Value = model.desk_status;
                parameters[6].Value = model.woman_nums;
                parameters[7].Value = model.child_nums;
                parameters[8].Value = model.man_nums;
                parameters[9].Value = model.order_amt;
                parameters[10].Value = model.oper_id;
                parameters[11].Value = model.people_nums;
                parameters[12].Value = model.open_time;
                parameters[13].Value = model.come_time;
                parameters[14].Value = model.dr_memo;
                parameters[15].Value = model.sheet_no;
                // The new target row's maindr_no is stored empty rather than taken from the model,
                // so it does not carry the source table number.
                parameters[16].Value = string.Empty;
                parameters[17].Value = model.dr_lock;
                // sign_time is a fresh string from JsonHelp.GetTimeStamp, not a value from the
                // model; the parameter is declared as a 13-character VarChar.
                parameters[18].Value = JsonHelp.GetTimeStamp();
                parameters[19].Value = model.earnest_amt;
                // The union sheet number comes from model.UniondeskSheetNo, while the union desk
                // number and name come from the lower-case fields.
                parameters[20].Value = model.UniondeskSheetNo;
                parameters[21].Value = model.uniondeskdeskdrno;
                parameters[22].Value = model.uniondeskdeskdrname;
                ls.Add(new CommandInfo(parameters, strSql.ToString()));
                // This count runs immediately, not as part of the queued list, with the sheet
                // number escaped and a null sheet_no treated as empty; the deposit update is
                // queued only when at least one pos_deposit row has this sheet.
                if (DBHelperMySQL.GetSingle(string.Format("select Count(1) from pos_deposit where softid={0} and sheet_no='{1}'", model.softid, MySqlHelper.EscapeString(model.sheet_no ?? string.Empty))).ToIntEx() > 0)
                {
                    strSql = new StringBuilder();
                    strSql.Append("update pos_deposit set ");
                    strSql.Append(" dr_no=@new_dr_no ");
                    // Deposit rows are matched by softid and sheet only, so every deposit of the
                    // bill is set to the target table whatever dr_no it held before.
                    strSql.Append(" where softid=@softid  and sheet_no=@sheet_no ");
                    parameters = new MySqlParameter[]{
					    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					    new MySqlParameter("@new_dr_no", MySqlDbType.VarChar,10),
                        new MySqlParameter("@old_dr_no", MySqlDbType.VarChar,10)};
                    parameters[0].Value = model.softid;
                    parameters[1].Value = model.sheet_no;
                    parameters[2].Value = model.dr_no;
                    parameters[3].Value = model.maindr_no;
                    ls.Add(new CommandInfo(parameters, strSql.ToString().ToStringEx()));

                }
                #endregion
            }
            else
            {
                #region  如果目标桌台存在，移动到指定的桌台上
                // The target exists, so its party counts, amounts, times, sheet, lock and union
                // fields are overwritten with the model's values, replacing whatever the target
                // row held.
                strSql = new StringBuilder();
                strSql.Append("update bi_deskroom_status set ");
                strSql.Append("desk_status=@desk_status,");
                strSql.Append("woman_nums=@woman_nums,");
                strSql.Append("child_nums=@child_nums,");
                strSql.Append("man_nums=@man_nums,");
                strSql.Append("order_amt=@order_amt,");
                strSql.Append("oper_id=@oper_id,");
                strSql.Append("people_nums=@people_nums,");
                strSql.Append("open_time=@open_time,");
                strSql.Append("come_time=@come_time,");
                strSql.Append("dr_memo=@dr_memo,");
                strSql.Append("sheet_no=@sheet_no,");
                strSql.Append("dr_lock=@dr_lock,");
                strSql.Append("desk_date=@desk_date,");
                strSql.Append("sect_no=@sect_no,");
                strSql.Append("sign_time=@sign_time,");
                strSql.Append("earnest_amt=@earnest_amt,");
                strSql.Append("unionsheetno=@unionsheetno,");
                strSql.Append("uniondeskdeskdrno=@uniondeskdeskdrno,");
                strSql.Append("uniondeskdeskdrname=@uniondeskdeskdrname");
                // sect_no is written but not used to find the row; maindr_no is not in the SET
                // list and keeps its stored value.
                strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
                parameters = new MySqlParameter[] {
                        new MySqlParameter("@desk_status", MySqlDbType.VarChar,2),
					    new MySqlParameter("@woman_nums", MySqlDbType.Int32,4),
					    new MySqlParameter("@child_nums", MySqlDbType.Int32,4),
					    new MySqlParameter("@man_nums", MySqlDbType.Int32,4),
					    new MySqlParameter("@order_amt", MySqlDbType.Decimal,13),
					    new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					    new MySqlParameter("@people_nums", MySqlDbType.Int32,4),
					    new MySqlParameter("@open_time", MySqlDbType.DateTime),
					    new MySqlParameter("@come_time", MySqlDbType.DateTime),
					    new MySqlParameter("@dr_memo", MySqlDbType.VarChar,100),
					    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					    new MySqlParameter("@dr_lock", MySqlDbType.VarChar,1),
					    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					    new MySqlParameter("@desk_date", MySqlDbType.DateTime),
					    new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
					    new MySqlParameter("@sect_no", MySqlDbType.VarChar,2),
					    new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                        new MySqlParameter("@sign_time", MySqlDbType.VarChar,13),
                        new MySqlParameter("@earnest_amt", MySqlDbType.Decimal,13),
                        new MySqlParameter("@unionsheetno", MySqlDbType.VarChar,20) ,
                        new MySqlParameter("@uniondeskdeskdrno", MySqlDbType.VarChar,10),
                        new MySqlParameter("@uniondeskdeskdrname", MySqlDbType.VarChar,100) 
                    };
                // Values are assigned by array position, so these indexes must follow the order of
                // the parameter array above, which differs from the order of the SET clause.
                parameters[0].Value = model.desk_status;
                parameters[1].Value = model.woman_nums;
                parameters[2].Value = model.child_nums;
                parameters[3].Value = model.man_nums;
                parameters[4].Value = model.order_amt;
                parameters[5].Value = model.oper_id;
                parameters[6].Value = model.people_nums;
                parameters[7].Value = model.open_time;
                parameters[8].Value = model.come_time;
                parameters[9].Value = model.dr_memo;
                parameters[10].Value = model.sheet_no;
                parameters[11].Value = model.dr_lock;
                parameters[12].Value = model.softid;
                parameters[13].Value = model.desk_date;
                parameters[14].Value = model.branch_jg;
                parameters[15].Value = model.sect_no;
                parameters[16].Value = model.dr_no;
                parameters[17].Value = JsonHelp.GetTimeStamp();
                parameters[18].Value = model.earnest_amt;
                parameters[19].Value = model.UniondeskSheetNo;
                parameters[20].Value = model.uniondeskdeskdrno;
                parameters[21].Value = model.uniondeskdeskdrname;
                ls.Add(new CommandInfo(parameters, strSql.ToString().ToStringEx()));
                // Same deposit check and move as in the insert branch, queued after the target
                // update.
                if (DBHelperMySQL.GetSingle(string.Format("select Count(1) from pos_deposit where softid={0} and sheet_no='{1}'", model.softid, MySqlHelper.EscapeString(model.sheet_no ?? string.Empty))).ToIntEx() > 0)
                {
                    strSql = new StringBuilder();
                    strSql.Append("update pos_deposit set ");
                    strSql.Append(" dr_no=@new_dr_no ");
                    strSql.Append(" where softid=@softid  and sheet_no=@sheet_no ");
                    parameters = new MySqlParameter[]{
					    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					    new MySqlParameter("@new_dr_no", MySqlDbType.VarChar,10),
                        new MySqlParameter("@old_dr_no", MySqlDbType.VarChar,10)};
                    parameters[0].Value = model.softid;
                    parameters[1].Value = model.sheet_no;
                    parameters[2].Value = model.dr_no;
                    parameters[3].Value = model.maindr_no;
                    ls.Add(new CommandInfo(parameters, strSql.ToString().ToStringEx()));

                }
                #endregion
            }
            #region  更换pos_m、 pos_d,微信信息里的 对应桌台号
            // The master lookup also runs at build time; the master and detail moves are queued
            // only when pos_master already holds this sheet.
            if (DBHelperMySQL.GetSingle(string.Format("select Count(1) from pos_master where softid={0} and sheet_no='{1}'", model.softid, MySqlHelper.EscapeString(model.sheet_no ?? string.Empty))).ToIntEx() > 0)
            {
                // The stored master row is read only to carry its order_amt onto the moved master.
                pos_master posmaster = Manager.MasterManager.Get(model.softid, model.sheet_no);
                #region 指定桌台有已经开台，它的桌号将变为指定桌台号
                strSql = new StringBuilder();
                strSql.Append("update pos_master set dr_no=@new_dr_no,sign_time=@Newsign_time, order_amt = @order_amt  ");  //开台时间不用改 @指定桌台的开台时间
                // The master row is matched by the source dr_no and model.Mastermainsign_time
                // rather than by sheet_no and is given a new sign_time; if the stored sign_time
                // differs from the model's, this statement changes no row.
                strSql.Append(" where softid=@softid  and dr_no=@old_dr_no and sign_time=@sign_time ");
                parameters = new MySqlParameter[]{
					        new MySqlParameter("@new_dr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@old_dr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@Newsign_time", MySqlDbType.VarChar,13),
                            new MySqlParameter("@sign_time", MySqlDbType.VarChar,13),
                            new MySqlParameter("@order_amt",MySqlDbType.Decimal,13)};
                parameters[0].Value = model.dr_no;
                parameters[1].Value = model.softid;
                parameters[2].Value = model.maindr_no;
                parameters[3].Value = JsonHelp.GetTimeStamp();
                parameters[4].Value = model.Mastermainsign_time;
                // When Get returns null, the model's earnest_amt is written as order_amt instead
                // of the stored amount.
                if(posmaster!=null)
                parameters[5].Value = posmaster.order_amt;
                else
                    parameters[5].Value = model.earnest_amt;
                ls.Add(new CommandInfo(parameters, strSql.ToString()));

                strSql = new StringBuilder();
                strSql.Append("update pos_detail set dr_no=@new_dr_no");
                // Detail lines are matched by softid, the source table and this sheet, so only
                // this bill's detail rows move to the target.
                strSql.Append(" where softid=@softid  and dr_no=@old_dr_no and sheet_no=@sheet_no ");
                parameters = new MySqlParameter[]{
					        new MySqlParameter("@new_dr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@old_dr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};
                parameters[0].Value = model.dr_no;
                parameters[1].Value = model.softid;
                parameters[2].Value = model.maindr_no;
                parameters[3].Value = model.sheet_no;
                ls.Add(new CommandInfo(parameters, strSql.ToString()));
                #endregion
            }
            #region 处理微厅下单信息里的信息，如果微厅下单信息存在并且这个也有开台信息，需要把已经下单的信息也更换道指定的桌台上
            // GetWeCharOrder yields an order number for this sheet and softid; a null or empty
            // result skips the wshop_t_order update.
            string strWeCharOrderNo = GetWeCharOrder(model.sheet_no, model.softid);
            if (!string.IsNullOrEmpty(strWeCharOrderNo))
            {
                strSql = new StringBuilder();
                strSql.Append("update wshop_t_order set desk_no=@new_dr_no");
                // Only the order whose desk_no still equals the source table is moved; an order
                // already on another desk is left unchanged.
                strSql.Append(" where order_no=@order_no  and desk_no=@old_dr_no ");
                parameters = new MySqlParameter[]{
					        new MySqlParameter("@new_dr_no", MySqlDbType.VarChar,10),					        
					        new MySqlParameter("@old_dr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@order_no", MySqlDbType.VarChar,20)};
                parameters[0].Value = model.dr_no;
                parameters[1].Value = model.maindr_no;
                parameters[2].Value = strWeCharOrderNo;
                ls.Add(new CommandInfo(parameters, strSql.ToString()));
            }
            #endregion
            // ISFindHCInfo, called with -1, decides whether the hcflow update is queued; that
            // update matches sheet and source table but not softid.
            if (Manager.HCManager.ISFindHCInfo(model.softid, model.sheet_no, -1))
            {
                #region 寄存明细里的桌号信息也切换掉
                strSql = new StringBuilder();
                strSql.Append("update pos_hcflow set dr_no=@new_dr_no");
                strSql.Append(" where sheet_no=@sheet_no  and dr_no=@old_dr_no ");
                parameters = new MySqlParameter[]{
					        new MySqlParameter("@new_dr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					        new MySqlParameter("@old_dr_no", MySqlDbType.VarChar,10)};
                parameters[0].Value = model.dr_no;
                parameters[1].Value = model.sheet_no;
                parameters[2].Value = model.maindr_no;
                ls.Add(new CommandInfo(parameters, strSql.ToString()));
                #endregion
            }
            #endregion
            #region 添加桌台换台流水
            // The next flow_id is one more than the highest for this softid, or 1 when there is
            // none because ifnull turns the missing max into 0. For example, a stored max of 41
            // gives 42. The value is read now, before the queued statements run.
            int maxid = DBHelperMySQL.GetSingle("select ifnull(max(flow_id),0)+1 from pos_saledeskflow where softid=" + model.softid).ToIntEx();
            strSql = new StringBuilder();
            strSql.Append("insert into pos_saledeskflow(");
            strSql.Append("softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_id,@sheet_no,@oper_date,@oper_id,@dr_no,@newdr_no,@oper_txt)");
            // The appended select returns the inserted identity to whatever runs the command;
            // ChangeDesk does not use that result.
            strSql.Append(";select @@IDENTITY");
            parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@flow_id", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@newdr_no", MySqlDbType.VarChar,10),
                    new MySqlParameter("@oper_txt", MySqlDbType.VarChar,200)};
            parameters[0].Value = model.softid;
            parameters[1].Value = maxid;
            parameters[2].Value = model.sheet_no;
            parameters[3].Value = DateTimeEx.GetNowLongDate;
            parameters[4].Value = model.oper_id;
            // The log row stores the source table as dr_no and the target as newdr_no, with
            // model.change_memo as its text.
            parameters[5].Value = model.maindr_no;
            parameters[6].Value = model.dr_no;
            parameters[7].Value = model.change_memo;
            ls.Add(new CommandInfo(parameters, strSql.ToString()));
            #endregion
            // Delete is then handed the source table, so dr_no is overwritten here and set back
            // to the target once Delete has built its command.
            string strTargetDrNo = model.dr_no;
            model.dr_no = model.maindr_no;
            // Delete receives strSql and parameters by ref, and whatever it leaves in them is what
            // gets queued; that is why the model must hold the source table at this point.
            Manager.DeskRoomStatusManager.Delete(model, ref strSql, ref parameters);
            // The delete command is queued only when parameters is non-null after Delete returns.
            if (parameters != null)
            {
                ls.Add(new CommandInfo(parameters, strSql.ToString().ToStringEx()));
            }
            // Restoring the target number here matters because GetPrint below reads the same
            // model.
            model.dr_no = strTargetDrNo;
            //打印
            List<CommandInfo> listPrint = GetPrint(model, 17.ToStringEx());
            if (listPrint != null && listPrint.Count > 0)
            {
                ls.AddRange(listPrint);
            }

            // Everything queued goes to the executor in this order: target row, deposit, master
            // and detail, WeChat order, hcflow, flow log, source delete, then prints. The bool it
            // returns is the method's result.
            return DBHelperMySQL.NewExecuteSqlTran(ls);
        }
    }
}
