/*
 * Moves ordered dishes from one table's sale sheet to another's by building a list of SQL commands
 * and running them together in one transaction at the end. TurnDesk reads the current maximum sort
 * and flow numbers and calls MoveVegetables for each dish. It then queues a table-change log row
 * per dish and updates the master and desk-status records of both sheets. MoveVegetables checks
 * the dish's source row and queues copy-then-delete commands for the row, its practices
 * (pos_detailcs) and taste notes. It also queues commands that repoint kitchen reminder flows and
 * sold-out (HC) records to the target sheet. The row readers DetailToModel, DetailcsToModel and
 * DetailTasteToModel turn query results into models for these copies.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.PosSale
{
    public partial class DalDeskRoomStatus : DeskRoomStatusCommon, IDalDeskRoomStatus
    {
        #region 转台
        /// <summary>
        /// Reads run at once against the database, but every write is only queued in cmdList, so an
        /// early return false leaves the database untouched. The source sheet is model.mainsheet_no
        /// on table model.maindr_no, and the target is model.sheet_no on table model.dr_no. With an
        /// empty detailList no command is queued and the empty list still goes to
        /// NewExecuteSqlTran.
        /// </summary>
        public bool TurnDesk(bi_deskroom_statusParam model)
        {
            StringBuilder strSql = new StringBuilder();
            List<CommandInfo> cmdList = new List<CommandInfo>();
            MySqlParameter[] parameters = null;
            DalKitchenPrint kitchen = new DalKitchenPrint();
            CommandInfo cmd = null;

            #region 菜品操作
            // All work, including the master and desk-status updates, happens only when at least
            // one dish is being moved.
            if (model.detailList.Count > 0)
            {
                #region 获取最大档口分单号
                // Values are escaped with SqlText and placed inside single quotes; softid is an
                // integer and is placed unquoted.
                string strSqlSS = string.Format(@"select max(sheet_sort) from pos_detail where sheet_no='{0}'and softid={1}",
                                                SqlText(model.sheet_no), model.softid);
                int sheet_sortS = Utils.ToIntEx(DBHelperMySQL.GetSingle(strSqlSS));
                #endregion

                #region 创建档口提醒变化记录
                // This maximum reminder-flow id of the target sheet is read once and passed
                // unchanged to every MoveVegetables call in the loop below.
                strSqlSS = string.Format(@"select max(flow_id) from pos_reminder_flow where sheet_no='{0}'and softid={1}",
                                                SqlText(model.sheet_no), model.softid);
                int flow_idRen = Utils.ToIntEx(DBHelperMySQL.GetSingle(strSqlSS));
                #endregion

                #region 获取最大转台变化流水号
                // Starting number for the pos_saledeskflow rows of the target sheet; the loop adds
                // one per dish before each insert.
                int flow_id2 = Utils.ToIntEx(DBHelperMySQL.GetSingle(
                            string.Format(@"select max(flow_id) from pos_saledeskflow where sheet_no='{0}'and softid={1} ",
                                          SqlText(model.sheet_no), model.softid)));
                #endregion

                #region 修改转入台号的菜品数据
                pos_saledesk poss = null;
                foreach (pos_detail detail in model.detailList)
                {
                    string ErrMsg = string.Empty;


                    // Each dish is checked against its current source row and turned into its own
                    // list of commands; they join cmdList only if no error message came back.
                    List<CommandInfo> cmds = MoveVegetables(detail, flow_idRen, model.softid, model.sheet_no, model.dr_no,
                                         model.mainsheet_no, out ErrMsg);
                    if (string.IsNullOrEmpty(ErrMsg))
                    {
                        cmdList.AddRange(cmds);
                    }
                    else
                    {
                        // A missing or changed source row aborts the whole move. Commands already
                        // gathered for earlier dishes are dropped, because nothing has been
                        // executed yet.
                        return false;
                    }

                    // Example: if the target sheet's largest flow_id is 7, moving three dishes
                    // inserts log rows numbered 8, 9 and 10.
                    flow_id2 = flow_id2 + 1;
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_saledeskflow(");
                    strSql.Append("softid,flow_id,sheet_no,oper_date,oper_id,dr_no,newdr_no,oper_txt,item_id)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@flow_id,@sheet_no,@oper_date,@oper_id,@dr_no,@newdr_no,@oper_txt,@item_id)");
                    parameters = new MySqlParameter[]{
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@flow_id", MySqlDbType.Int32,4),
					        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					        new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					        new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					        new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@newdr_no", MySqlDbType.VarChar,10),
					        new MySqlParameter("@oper_txt", MySqlDbType.VarChar,200),
					        new MySqlParameter("@item_id", MySqlDbType.Int32)};
                    parameters[0].Value = model.softid;
                    parameters[1].Value = flow_id2;
                    parameters[2].Value = model.sheet_no;
                    parameters[3].Value = DateTimeEx.GetNowLongDate;
                    parameters[4].Value = model.oper_id;
                    // The log row records the move from the source table (dr_no = maindr_no) to
                    // the target table (newdr_no = dr_no), per dish via item_id, with the current
                    // time and operator.
                    parameters[5].Value = model.maindr_no;
                    parameters[6].Value = model.dr_no;
                    parameters[7].Value = string.Format("转菜，{0}桌台转菜到{1}桌台", model.maindr_no, model.dr_no);
                    parameters[8].Value = detail.item_id;
                    cmdList.Add(new CommandInfo(parameters, strSql.ToString()));
                }
                #endregion


                #region 修改转入台号数据
                // The target sheet may not have a master row yet. If none exists, one is added
                // from model.master with the target softid, sheet and table. Otherwise the
                // existing row is updated.
                if (Utils.ToIntEx(DBHelperMySQL.GetSingle(
                     string.Format("select Count(1) from pos_master where softid={0} and sheet_no='{1}'", model.softid,
                                   SqlText(model.sheet_no)))) == 0)
                {
                    model.master.softid = model.softid;
                    model.master.sheet_no = model.sheet_no;
                    model.master.dr_no = model.dr_no;
                    cmd = Manager.MasterManager.Add(model.master, DateTime.Now);
                    if (cmd != null) cmdList.Add(cmd);
                }
                else
                {
                    model.master.softid = model.softid;
                    model.master.sheet_no = model.sheet_no;
                    // On update, the discount is re-read from the stored target sheet, and vip_no
                    // and pos_memo are both set to "-1" before the update command is built.
                    model.master.discount = Manager.MasterManager.GetDiscount(model.sheet_no, model.softid);
                    model.master.vip_no = "-1";
                    model.master.pos_memo = "-1";
                    cmd = Manager.MasterManager.Update(model.master, false, false);
                    if (cmd != null) cmdList.Add(cmd);
                }

                // The target desk-status row is updated with the caller's sign_time for the target
                // sheet.
                poss = new pos_saledesk()
                {
                    sheet_no = model.sheet_no,
                    softid = model.softid,
                    dr_no = model.dr_no,
                    sign_time = model.sign_time
                };

                cmd = Manager.DeskRoomStatusManager.Update(poss, false);
                if (cmd != null) cmdList.Add(cmd);

                #endregion

                #region 修改转出台号数据
                // The same model.master object is reused for the source sheet. Its sheet_no,
                // sign_time and discount are overwritten here, after the target-sheet command was
                // built from it.
                model.master.softid = model.softid;
                model.master.sheet_no = model.mainsheet_no;
                model.master.vip_no = "-1";
                model.master.pos_memo = "-1";
                model.master.sign_time = model.Mastermainsign_time;
                model.master.discount = Manager.MasterManager.GetDiscount(model.mainsheet_no, model.softid);
                cmd = Manager.MasterManager.Update(model.master, false, false);
                if (cmd != null) cmdList.Add(cmd);

                // The source desk-status row is updated with mainsign_time, a separate value from
                // the Mastermainsign_time used for the master row above.
                poss = new pos_saledesk()
                {
                    sheet_no = model.mainsheet_no,
                    softid = model.softid,
                    dr_no = model.maindr_no,
                    sign_time = model.mainsign_time
                };

                cmd = Manager.DeskRoomStatusManager.Update(poss, false);
                if (cmd != null) cmdList.Add(cmd);
                #endregion



            }
            #endregion

            // All queued inserts, updates and deletes for every dish and both sheets are submitted
            // together as one transaction.
            return DBHelperMySQL.NewExecuteSqlTran(cmdList);
        }

        /// <summary>
        /// Model转台菜品操作
        /// </summary>
        /// <param name="detail">实体</param>
        /// <param name="flow_id">档口提醒变化流水号</param>
        /// <param name="softid">机器号</param>
        /// <param name="sheet_no">转入单号</param>
        /// <param name="dr_no">转入台号</param>
        /// <param name="mainsheet_no">转出单号</param>
        /// <param name="ErrMsg">输出的错误信息</param>
        /// <returns></returns>
        public List<CommandInfo> MoveVegetables(pos_detail detail, int flow_id, int softid, string sheet_no, string dr_no,string mainsheet_no, out string ErrMsg)
        {
            // Nothing is executed here; the returned list is only queued for the caller's
            // transaction. On a failed check the list is empty and ErrMsg is set, and the caller
            // must test ErrMsg rather than the list.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            StringBuilder strSql1 = new StringBuilder();
            DalKitchenPrint kitchen = new DalKitchenPrint();
            CommandInfo cmd = null;
            ErrMsg = string.Empty;

            #region 查询原sheet_sort行信息
            // The source row is found by source sheet, item id, sort position and softid. If no
            // row matches, an error is reported instead of moving anything.
            DataTable dt = DBHelperMySQL.QueryTable(string.Format("select * from pos_detail where sheet_no='{0}'and item_id={1} and sheet_sort={2} and softid={3}",SqlText(mainsheet_no), detail.item_id, detail.sheet_sort, softid));
            if (dt == null || dt.Rows.Count <= 0)
            {
                ErrMsg = string.Format("原桌台菜品：\n ID：{0}商品名：{1}查询为空，停止操作！", detail.item_id, detail.item_name);
                return cmdList;
            }
            pos_detail model = DetailToModel(dt.Rows[0]);
            // sign_time acts as a change marker. If the stored row's value differs from the one
            // the caller sent, the dish was changed after the caller loaded it. The move stops and
            // the parameters are logged.
            if (model.sign_time != detail.sign_time)
            {
                ErrMsg = string.Format("菜品发生变化，停止操作！");
                Log.WriteLog(this.GetType(), "MoveVegetables:菜品发生变化，停止操作！!参数：detail" + JsonHelp.ToString(detail) + ";flow_id:" + flow_id + ";softid:" + softid
                    + ";sheet_no:" + sheet_no + ";dr_no:" + dr_no + ";mainsheet_no" + mainsheet_no);
                return cmdList;
            }
            #endregion

            #region 档口提醒变化flow_id
            // The reminder flows are read by the sheet_no stored on the source row, so they belong
            // to the source sheet.
            DataTable dtReminderFlow = DBHelperMySQL.QueryTable(
                string.Format(
                    "select flow_id,sheet_sort from pos_reminder_flow where sheet_no='{0}'and softid={1}",
                    SqlText(model.sheet_no), model.softid));

            // Maps each reminder flow_id to the sheet_sort it refers to. Dictionary.Add throws if
            // the query returns the same flow_id twice.
            Dictionary<int, int> RFlow = new Dictionary<int, int>();
            if (dtReminderFlow != null && dtReminderFlow.Rows.Count > 0)
            {
                for (int i = 0; i < dtReminderFlow.Rows.Count; i++)
                {
                    RFlow.Add(Utils.ToIntEx(dtReminderFlow.Rows[i][0]), Utils.ToIntEx(dtReminderFlow.Rows[i][1]));
                }
            }
            #endregion
            #region 不是纯商品操作
            // When sell_way is "B" the dish row itself is neither copied nor deleted. Its reminder
            // flows, sold-out records, practices and taste notes are still processed below.
            if (model.sell_way != "B")
            {


                // A copy of the stored row, not the caller's detail, is retargeted to the new
                // softid, sheet and table and stamped with the current time. The stored prices and
                // quantities move unchanged.
                pos_detail tmpModel = Utils.CopyValue<pos_detail, pos_detail>(model);
                tmpModel.softid = softid;
                tmpModel.sheet_no = sheet_no;
                tmpModel.dr_no = dr_no;
                tmpModel.oper_date = DateTime.Now;
                // The copy keeps the same sheet_sort on the target sheet, so the later lookups
                // that use model.sheet_sort and child_sort still match.
                cmd = Manager.DetailManager.Add(tmpModel, model.sheet_sort);//添加菜品数据
                if (cmd != null) cmdList.Add(cmd);

                #region 删除老数据
                // The delete uses the untouched source model, so it removes the original row on
                // the source sheet.
                cmd = Manager.DetailManager.Delete(model);
                if (cmd != null) cmdList.Add(cmd);
                #endregion
            }
            #endregion

            #region 修改档口提醒变化记录
            // Only reminder flows whose sheet_sort equals this dish's position are repointed. Each
            // matching flow gets one update to the target sheet and table, keyed by its own
            // flow_id and the dish's item_id.
            if (RFlow.Values.Contains(model.sheet_sort))
            {
                var flowList = RFlow.Where(i => i.Value == model.sheet_sort).Select(i => i.Key).ToList();
                foreach (var valFlow in flowList)
                {
                    flow_id = flow_id + 1;
                    strSql1 = new StringBuilder();
                    strSql1.Append(@"update  pos_reminder_flow set sheet_no=@sheet_no,dr_no=@dr_no
                                                   where sheet_no=@old_sheet_no and softid=@softid and item_id=@item_id and flow_id=@flow_id");
                    MySqlParameter[] flowParameters = new MySqlParameter[]{
                            new MySqlParameter("@sheet_no", sheet_no),
                            new MySqlParameter("@dr_no", dr_no),
                            new MySqlParameter("@old_sheet_no", model.sheet_no),
                            new MySqlParameter("@softid", model.softid),
                            new MySqlParameter("@item_id", model.item_id),
                            new MySqlParameter("@flow_id", valFlow)};
                    cmdList.Add(new CommandInfo(flowParameters, strSql1.ToString()));
                }
            }
            #endregion


            #region 沽清
            // The sold-out record of the dish itself is repointed when is_itemcs is "0" or "1".
            // The practice loop below handles "2" or "1", so "1" covers both levels.
            if (model.is_itemcs == "0" || model.is_itemcs == "1")
            {
                // An update is queued only when a sold-out record exists for the source sheet and
                // sort. It keeps the same sort number on the new sheet.
                if (Manager.HCManager.ISFindHCInfo(softid, model.sheet_no, model.sheet_sort))
                {
                    var hcflow = new pos_hcflow()
                    {
                        newsheet_no = sheet_no,
                        newsheet_sort = model.sheet_sort,
                        sheet_no = model.sheet_no,
                        sheet_sort = model.sheet_sort,
                        dr_no = dr_no
                    };
                    cmd = Manager.HCManager.deskHCUpdate(hcflow);
                    if (cmd != null) cmdList.Add(cmd);
                }
            }

            #endregion

            #region 做法操作
            #region 修改做法信息
            // The practice rows attached to the dish are read from the source sheet at the dish's
            // sort position.
            dt = DBHelperMySQL.QueryTable(
                string.Format(
                    "select * from pos_detailcs where sheet_no='{0}' and sheet_sort={1} and softid={2}",
                    SqlText(mainsheet_no), detail.sheet_sort, softid));

            model.posDetails = DetailcsToModel(dt);
            // Taste notes at the dish's own sort position are read now and moved after the
            // practice loop.
            dt = DBHelperMySQL.QueryTable(
                string.Format(
                    "select * from pos_detailtaste where softid={0} and sheet_no='{1}' and sheet_sort={2}",
                    softid, SqlText(mainsheet_no), detail.sheet_sort));
            var mastTast = DetailTasteToModel(dt);
            // Each practice row is moved by copy-then-delete, with the same object mutated between
            // the two commands: first to the target sheet for Add, then back to the source sheet
            // for Delete. The Add keeps the dish's sheet_sort and the practice's child_sort.
            foreach (pos_detailcs modelcs in model.posDetails)
            {
                modelcs.softid = softid;
                modelcs.sheet_no = sheet_no;
                cmd = DetailcsManager.Add(modelcs, model.sheet_sort, modelcs.child_sort);
                if (cmd != null) cmdList.Add(cmd);

                #region 删除旧数据
                // Resetting sheet_no to the source sheet is needed so that Delete targets the
                // original practice row and not the copy just queued.
                modelcs.sheet_no = mainsheet_no;
                cmd = DetailcsManager.Delete(modelcs);
                if (cmd != null) cmdList.Add(cmd);
                #endregion
                #region 修改档口提醒变化记录
                // Practice rows have their own reminder flows, matched by child_sort against the
                // same sheet_sort values. In their updates the practice's child_id stands in for
                // the item id.
                if (RFlow.Values.Contains(modelcs.child_sort))
                {
                    var flowListcs = RFlow.Where(i => i.Value == modelcs.child_sort).Select(i => i.Key).ToList();
                    foreach (var valFlowcs in flowListcs)
                    {
                        flow_id = flow_id + 1;
                        strSql1 = new StringBuilder();
                        strSql1.Append(@"update  pos_reminder_flow set sheet_no=@sheet_no,dr_no=@dr_no
                                                   where sheet_no=@old_sheet_no and softid=@softid and item_id=@item_id and flow_id=@flow_id");
                        MySqlParameter[] flowParameterscs = new MySqlParameter[]{
                                new MySqlParameter("@sheet_no", sheet_no),
                                new MySqlParameter("@dr_no", dr_no),
                                new MySqlParameter("@old_sheet_no", model.sheet_no),
                                new MySqlParameter("@softid", softid),
                                new MySqlParameter("@item_id", modelcs.child_id),
                                new MySqlParameter("@flow_id", valFlowcs)};
                        cmdList.Add(new CommandInfo(flowParameterscs, strSql1.ToString()));

                    }
                }
                #endregion

                #region 沽清
                // Each practice's sold-out record is looked up by its child_sort on the source
                // sheet and kept at that sort on the target sheet.
                if (model.is_itemcs == "2" || model.is_itemcs == "1")
                {
                    if (Manager.HCManager.ISFindHCInfo(softid, model.sheet_no, modelcs.child_sort))
                    {
                        var hcflow = new pos_hcflow()
                        {
                            newsheet_no = sheet_no,
                            newsheet_sort = modelcs.child_sort,
                            sheet_no = model.sheet_no,
                            sheet_sort = modelcs.child_sort,
                            dr_no = dr_no
                        };
                        cmd = Manager.HCManager.deskHCUpdate(hcflow);
                        if (cmd != null) cmdList.Add(cmd);
                    }
                }
                #endregion

                #region 做法备注操作
                // Taste notes stored under the practice's child_sort are moved the same way: added
                // on the target sheet, then deleted from the source sheet.
                dt = DBHelperMySQL.QueryTable(
                    string.Format(
                        "select * from pos_detailtaste where softid={0} and sheet_no='{1}' and sheet_sort={2}", softid,
                        SqlText(mainsheet_no), modelcs.child_sort));
                var tastecs = DetailTasteToModel(dt);
                foreach (pos_detailtaste posdettaste in tastecs)
                {
                    posdettaste.softid = softid;
                    posdettaste.sheet_no = sheet_no;

                    cmd = DetailtasteManager.Add(posdettaste);
                    if (cmd != null) cmdList.Add(cmd);
                    #region 删除做法备注操作
                    // sheet_no must return to the source sheet before Delete, for the same reason
                    // as with practice rows.
                    posdettaste.sheet_no = mainsheet_no;
                    cmd = DetailtasteManager.Delete(posdettaste);
                    if (cmd != null) cmdList.Add(cmd);
                    #endregion
                }
                #endregion
            }
            #endregion

            #region 整单备注信息


            #region 做法备注操作
            // The dish-level taste notes read before the practice loop are moved last, with the
            // same add-then-delete order and sheet_no reset.
            foreach (pos_detailtaste posdettaste in mastTast)
            {
                posdettaste.softid = softid;
                posdettaste.sheet_no = sheet_no;

                cmd = DetailtasteManager.Add(posdettaste);
                if (cmd != null) cmdList.Add(cmd);
                #region 删除做法备注操作
                posdettaste.sheet_no = mainsheet_no;
                cmd = DetailtasteManager.Delete(posdettaste);
                if (cmd != null) cmdList.Add(cmd);
                #endregion
            }
            #endregion

            #endregion

            #endregion

            // On success ErrMsg stays empty and the list holds every command for this one dish.
            return cmdList;
        }

        /// <summary>
        /// Escapes text for use inside single-quoted literals in the formatted SQL above. A null
        /// stays null, and string.Format then inserts it as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            // MySqlHelper.EscapeString escapes quote and backslash characters but adds no
            // surrounding quotes, so the callers supply them.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
        #region  Model
        /// <summary>
        /// Fills a pos_detail from one pos_detail row. A null row gives a model with default
        /// values, and any column name missing from the row makes the DataRow indexer throw.
        /// </summary>
        public pos_detail DetailToModel(DataRow row)
        {
            pos_detail model = new pos_detail();
            if (row != null)
            {
                // The DataRow indexer returns DBNull.Value rather than null for database NULL, and
                // DBNull's text is empty. So it is the empty-text test that skips NULL numbers and
                // dates.
                if (row["softid"] != null && row["softid"].ToString() != "")
                {
                    model.softid = int.Parse(row["softid"].ToString());
                }
                // String columns without the empty-text test take an empty string when the
                // database value is NULL.
                if (row["sheet_no"] != null)
                {
                    model.sheet_no = row["sheet_no"].ToString();
                }
                if (row["sheet_sort"] != null && row["sheet_sort"].ToString() != "")
                {
                    model.sheet_sort = int.Parse(row["sheet_sort"].ToString());
                }
                // Numbers and dates are parsed back from their own ToString text with the current
                // culture, so both steps use the same format.
                if (row["oper_date"] != null && row["oper_date"].ToString() != "")
                {
                    model.oper_date = DateTime.Parse(row["oper_date"].ToString());
                }
                if (row["item_id"] != null && row["item_id"].ToString() != "")
                {
                    model.item_id = int.Parse(row["item_id"].ToString());
                }
                if (row["input_bar"] != null)
                {
                    model.input_bar = row["input_bar"].ToString();
                }
                if (row["sell_way"] != null)
                {
                    model.sell_way = row["sell_way"].ToString();
                }
                if (row["unit_type"] != null)
                {
                    model.unit_type = row["unit_type"].ToString();
                }
                if (row["unit_no"] != null)
                {
                    model.unit_no = row["unit_no"].ToString();
                }
                if (row["unit_pack"] != null && row["unit_pack"].ToString() != "")
                {
                    model.unit_pack = decimal.Parse(row["unit_pack"].ToString());
                }
                if (row["sub_qty"] != null && row["sub_qty"].ToString() != "")
                {
                    model.sub_qty = decimal.Parse(row["sub_qty"].ToString());
                }
                if (row["org_prc"] != null && row["org_prc"].ToString() != "")
                {
                    model.org_prc = decimal.Parse(row["org_prc"].ToString());
                }
                if (row["real_prc"] != null && row["real_prc"].ToString() != "")
                {
                    model.real_prc = decimal.Parse(row["real_prc"].ToString());
                }
                if (row["org_amt"] != null && row["org_amt"].ToString() != "")
                {
                    model.org_amt = decimal.Parse(row["org_amt"].ToString());
                }
                if (row["real_amt"] != null && row["real_amt"].ToString() != "")
                {
                    model.real_amt = decimal.Parse(row["real_amt"].ToString());
                }
                if (row["spec_type"] != null)
                {
                    model.spec_type = row["spec_type"].ToString();
                }
                if (row["spec_sheet"] != null)
                {
                    model.spec_sheet = row["spec_sheet"].ToString();
                }
                if (row["vip_integral"] != null && row["vip_integral"].ToString() != "")
                {
                    model.vip_integral = decimal.Parse(row["vip_integral"].ToString());
                }
                if (row["sale_man"] != null)
                {
                    model.sale_man = row["sale_man"].ToString();
                }
                if (row["ml_amt"] != null && row["ml_amt"].ToString() != "")
                {
                    model.ml_amt = decimal.Parse(row["ml_amt"].ToString());
                }
                if (row["power_id"] != null)
                {
                    model.power_id = row["power_id"].ToString();
                }
                if (row["cost_prc"] != null && row["cost_prc"].ToString() != "")
                {
                    model.cost_prc = decimal.Parse(row["cost_prc"].ToString());
                }
                if (row["cost_amt"] != null && row["cost_amt"].ToString() != "")
                {
                    model.cost_amt = decimal.Parse(row["cost_amt"].ToString());
                }
                if (row["sale_memo"] != null)
                {
                    model.sale_memo = row["sale_memo"].ToString();
                }
                if (row["is_itemcs"] != null)
                {
                    model.is_itemcs = row["is_itemcs"].ToString();
                }
                if (row["add_amt"] != null && row["add_amt"].ToString() != "")
                {
                    model.add_amt = decimal.Parse(row["add_amt"].ToString());
                }
                if (row["dr_no"] != null)
                {
                    model.dr_no = row["dr_no"].ToString();
                }
                if (row["send_flag"] != null)
                {
                    model.send_flag = row["send_flag"].ToString();
                }
                if (row["send_time"] != null && row["send_time"].ToString() != "")
                {
                    model.send_time = DateTime.Parse(row["send_time"].ToString());
                }
                if (row["send_man"] != null)
                {
                    model.send_man = row["send_man"].ToString();
                }
                if (row["cook_man"] != null)
                {
                    model.cook_man = row["cook_man"].ToString();
                }
                if (row["cookprn_flag"] != null)
                {
                    model.cookprn_flag = row["cookprn_flag"].ToString();
                }
                if (row["hasten_nums"] != null && row["hasten_nums"].ToString() != "")
                {
                    model.hasten_nums = int.Parse(row["hasten_nums"].ToString());
                }
                if (row["hasten_time"] != null && row["hasten_time"].ToString() != "")
                {
                    model.hasten_time = DateTime.Parse(row["hasten_time"].ToString());
                }
                if (row["post_flag"] != null)
                {
                    model.post_flag = row["post_flag"].ToString();
                }
                if (row["post_time"] != null && row["post_time"].ToString() != "")
                {
                    model.post_time = DateTime.Parse(row["post_time"].ToString());
                }
                if (row["tmpitem_flag"] != null)
                {
                    model.tmpitem_flag = row["tmpitem_flag"].ToString();
                }
                if (row["tmpitem_name"] != null)
                {
                    model.tmpitem_name = row["tmpitem_name"].ToString();
                }
                if (row["give_qty"] != null && row["give_qty"].ToString() != "")
                {
                    model.give_qty = decimal.Parse(row["give_qty"].ToString());
                }
                if (row["orgsale_qty"] != null && row["orgsale_qty"].ToString() != "")
                {
                    model.orgsale_qty = decimal.Parse(row["orgsale_qty"].ToString());
                }
                if (row["ret_qty"] != null && row["ret_qty"].ToString() != "")
                {
                    model.ret_qty = decimal.Parse(row["ret_qty"].ToString());
                }
                if (row["org_sort"] != null && row["org_sort"].ToString() != "")
                {
                    model.org_sort = decimal.Parse(row["org_sort"].ToString());
                }
                // From here on several columns are read through Utils.ToStringEx, Utils.ToIntEx
                // and Utils.ToDecimal instead of ToString and Parse.
                if (row["branch_no"] != null && row["branch_no"].ToString() != "")
                {
                    model.branch_no = Utils.ToStringEx(row["branch_no"]);
                }
                if (row["item_size"] != null && Utils.ToStringEx(row["item_size"]) != "")
                {
                    model.item_size = Utils.ToStringEx(row["item_size"]);
                }
                // give_flag has no empty-text test, so a NULL value goes straight to
                // Utils.ToIntEx.
                if (row["give_flag"] != null)
                {
                    model.give_flag = Utils.ToIntEx(row["give_flag"]);
                }
                // sign_time is kept as text. MoveVegetables compares this text directly with the
                // caller's value to detect a changed dish.
                if (row["sign_time"] != null && Utils.ToStringEx(row["sign_time"]) != "")
                {
                    model.sign_time = Utils.ToStringEx(row["sign_time"]);
                }
                if (row["order_man"] != null && Utils.ToStringEx(row["order_man"]) != "")
                {
                    model.order_man = Utils.ToStringEx(row["order_man"]);
                }
                if (row["selforder_flag"] != null)
                {
                    model.selforder_flag = Utils.ToIntEx(row["selforder_flag"]);
                }
                // Like the other conversions, this runs only when the text is not empty, so a
                // DBNull value leaves the model default in place.
                if (row["order_time"] != null && row["order_time"].ToString() != "")
                {
                    model.order_time = Convert.ToDateTime(row["order_time"]);
                }
                if (row["order_jh"] != null && Utils.ToStringEx(row["order_jh"]) != "")
                {
                    model.order_jh = Utils.ToStringEx(row["order_jh"]);
                }
                if (row["give_memo"] != null && Utils.ToStringEx(row["give_memo"]) != "")
                {
                    model.give_memo = Utils.ToStringEx(row["give_memo"]);
                }
                if (row["dis_memo"] != null && Utils.ToStringEx(row["dis_memo"]) != "")
                {
                    model.dis_memo = Utils.ToStringEx(row["dis_memo"]);
                }
                if (row["ret_memo"] != null && Utils.ToStringEx(row["ret_memo"]) != "")
                {
                    model.ret_memo = Utils.ToStringEx(row["ret_memo"]);
                }
                if (row["xl_flag"] != null && Utils.ToStringEx(row["xl_flag"]) != "")
                {
                    model.xl_flag = Utils.ToStringEx(row["xl_flag"]);
                }
                if (row["discount"] != null && Utils.ToStringEx(row["discount"]) != "")
                {
                    model.discount = Utils.ToDecimal(row["discount"]);
                }
            }
            return model;
        }
        /// <summary>
        /// Turns each row of a pos_detailcs query into a model. A null or empty table gives an
        /// empty list, and models are added only inside the non-null row test.
        /// </summary>
        public List<pos_detailcs> DetailcsToModel(DataTable dt)
        {
            List<pos_detailcs> lstModel = new List<pos_detailcs>();
            if (dt != null && dt.Rows.Count > 0)
            {

                foreach (DataRow row in dt.Rows)
                {
                    var model = new pos_detailcs();
                    if (row != null)
                    {
                        if (row["softid"] != null && row["softid"].ToString() != "")
                        {
                            model.softid = int.Parse(row["softid"].ToString());
                        }
                        if (row["sheet_no"] != null)
                        {
                            model.sheet_no = row["sheet_no"].ToString();
                        }
                        if (row["sheet_sort"] != null && row["sheet_sort"].ToString() != "")
                        {
                            model.sheet_sort = int.Parse(row["sheet_sort"].ToString());
                        }
                        if (row["child_id"] != null && row["child_id"].ToString() != "")
                        {
                            model.child_id = int.Parse(row["child_id"].ToString());
                        }
                        if (row["cs_qty"] != null && row["cs_qty"].ToString() != "")
                        {
                            model.cs_qty = decimal.Parse(row["cs_qty"].ToString());
                        }
                        if (row["cost_prc"] != null && row["cost_prc"].ToString() != "")
                        {
                            model.cost_prc = decimal.Parse(row["cost_prc"].ToString());
                        }
                        if (row["add_range"] != null && row["add_range"].ToString() != "")
                        {
                            model.add_range = decimal.Parse(row["add_range"].ToString());
                        }
                        if (row["child_sort"] != null && row["child_sort"].ToString() != "")
                        {
                            model.child_sort = int.Parse(row["child_sort"].ToString());
                        }
                        if (row["org_range"] != null && row["org_range"].ToString() != "")
                        {
                            model.org_range = decimal.Parse(row["org_range"].ToString());
                        }
                        // Unlike the string columns of DetailToModel, post_flag is skipped when
                        // empty, so it keeps the model default instead of becoming an empty
                        // string.
                        if (row["post_flag"] != null && row["post_flag"].ToString() != "")
                        {
                            model.post_flag = row["post_flag"].ToString();
                        }
                        if (row["post_time"] != null && row["post_time"].ToString() != "")
                        {
                            // post_time is converted with Utils.ToDateTimeEx rather than
                            // DateTime.Parse.
                            model.post_time = Utils.ToDateTimeEx(row["post_time"]);
                        }
                        lstModel.Add(model);
                    }
                }
            }
            return lstModel;
        }
        /// <summary>
        /// Turns each row of a pos_detailtaste query into a model. A null or empty table gives an
        /// empty list.
        /// </summary>
        public List<pos_detailtaste> DetailTasteToModel(DataTable dt)
        {
            List<pos_detailtaste> lstModel = new List<pos_detailtaste>();
            if (dt != null && dt.Rows.Count > 0)
            {

                foreach (DataRow row in dt.Rows)
                {
                    pos_detailtaste model = new pos_detailtaste();
                    if (row != null)
                    {
                        if (row["softid"] != null && row["softid"].ToString() != "")
                        {
                            model.softid = int.Parse(row["softid"].ToString());
                        }
                        if (row["sheet_no"] != null)
                        {
                            model.sheet_no = row["sheet_no"].ToString();
                        }
                        if (row["sheet_sort"] != null && row["sheet_sort"].ToString() != "")
                        {
                            model.sheet_sort = int.Parse(row["sheet_sort"].ToString());
                        }
                        if (row["taste_no"] != null)
                        {
                            model.taste_no = row["taste_no"].ToString();
                        }
                        // The column is read as teste_txt, matching the model property of the same
                        // name.
                        if (row["teste_txt"] != null)
                        {
                            model.teste_txt = row["teste_txt"].ToString();
                        }
                        if (row["add_range"] != null && row["add_range"].ToString() != "")
                        {
                            model.add_range = decimal.Parse(row["add_range"].ToString());
                        }
                        if (row["org_range"] != null && row["org_range"].ToString() != "")
                        {
                            model.org_range = decimal.Parse(row["org_range"].ToString());
                        }
                        if (row["item_id"] != null && row["item_id"].ToString() != "")
                        {
                            model.item_id = Utils.ToIntEx(row["item_id"]);
                        }

                    }
                    // The model is added outside the non-null row test, so each row yields one
                    // entry; DataTable rows themselves are never null.
                    lstModel.Add(model);
                }
            }
            return lstModel;
        }
        #endregion
        #endregion
    }
}
