/*
 * Records reminders for items on a POS sheet in pos_reminder_flow and reads them back. The batch
 * Add takes a starting flow_id from GetMaxFlow. For each item it queues an update of hasten_time
 * on the sale line and an insert of a reminder row with its own flow_id. It then appends the
 * kitchen print commands from GetPrint and passes the whole list to DBHelperMySQL.ExecuteSqlTran
 * in one call. The single-row Add only builds a CommandInfo for a caller's own command list, while
 * GetPageLst and GetLst query the table and map rows with DataRowToModel.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL.PosSale
{
    public class DalReminderFlow : ReminderFlowCommon, IDalReminderFlow
    {
        /// <summary>
        /// Returns one more than the highest flow_id for this softid and branch_no, for example 8
        /// when the highest is 7. When no rows exist, ifnull turns the empty max into 0 and the
        /// result is 1. branch_no is escaped, and a null branch is matched as an empty string.
        /// </summary>
        public int GetMaxFlow(int softid, string branch_no)
        {
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(string.Format("select ifnull(max(flow_id),0)+1 from pos_reminder_flow where softid={0} and branch_no='{1}'", softid, MySql.Data.MySqlClient.MySqlHelper.EscapeString(branch_no ?? string.Empty))));
        }

        /// <summary>
        /// Builds one insert into pos_reminder_flow but does not execute it, so the caller can run
        /// it together with other commands. The flow id comes from the caller, and item_id and
        /// sheet_sort come from the model itself rather than from itemIds.
        /// </summary>
        public CommandInfo Add(pos_reminder_flowParam model, int flow)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_reminder_flow(");
            strSql.Append("softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_id,@sheet_no,@item_id,@dr_no,@branch_no,@oper_type,@oper_id,@oper_date,@sheet_sort)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@flow_id", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					new MySqlParameter("@dr_no",  MySqlDbType.VarChar,10),
					new MySqlParameter("@branch_no",  MySqlDbType.VarChar,6),
					new MySqlParameter("@oper_type",  MySqlDbType.VarChar,2),
					new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
                    new MySqlParameter("@sheet_sort",MySqlDbType.Int32)};
            parameters[0].Value = model.softid;
            parameters[1].Value = flow;
            parameters[2].Value = model.sheet_no;
            parameters[3].Value = model.item_id;
            parameters[4].Value = model.dr_no;
            parameters[5].Value = model.branch_no;
            parameters[6].Value = model.oper_type;
            parameters[7].Value = model.oper_id;
            parameters[8].Value = model.oper_date;
            parameters[9].Value = model.sheet_sort;

            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }

        /// <summary>
        /// Records a reminder for every entry in model.itemIds and queues the matching kitchen
        /// print. Returns true when ExecuteSqlTran reports a result greater than zero.
        /// </summary>
        public bool Add(pos_reminder_flowParam model)
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            List<CommandInfo> lstTran = new List<CommandInfo>();
            // Read once before the loop, then each item takes the next consecutive id. For
            // example, a start of 8 with three items gives flow_ids 8, 9 and 10.
            int flow = GetMaxFlow(model.softid, model.branch_no);
            foreach (Model.ItemInfo item in model.itemIds)
            {
                /* 更新催菜次数*/
                pos_hcflow saleModel = new pos_hcflow();
                // The sale line is picked by sheet_no and sheet_sort, and only hasten_time is set
                // to the current time. The update is queued as a CommandInfo rather than run here,
                // so it goes out in the same ExecuteSqlTran call as the inserts.
                saleModel.sheet_sort = item.sheetSort;
                saleModel.sheet_no = model.sheet_no;
                saleModel.hasten_time = DateTime.Now;
                lstTran.Add(Manager.HCManager.Update(saleModel, false));

                // A new builder and parameter array are created for each item, so each queued
                // CommandInfo holds its own values.
                strSql = new StringBuilder();
                strSql.Append("insert into pos_reminder_flow(");
                strSql.Append("softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
                strSql.Append(" values (");
                strSql.Append("@softid,@flow_id,@sheet_no,@item_id,@dr_no,@branch_no,@oper_type,@oper_id,@oper_date,@sheet_sort)");
                parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@flow_id", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					new MySqlParameter("@dr_no",  MySqlDbType.VarChar,10),
					new MySqlParameter("@branch_no",  MySqlDbType.VarChar,6),
					new MySqlParameter("@oper_type",  MySqlDbType.VarChar,2),
					new MySqlParameter("@oper_id",MySqlDbType.VarChar,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
                    new MySqlParameter("@sheet_sort",MySqlDbType.Int32)};
                parameters[0].Value = model.softid;
                parameters[1].Value = flow;
                parameters[2].Value = model.sheet_no;
                // Here item_id and sheet_sort come from the current item, unlike the single-row
                // Add; every other column is shared by the whole batch.
                parameters[3].Value = item.itemId;
                parameters[4].Value = model.dr_no;
                parameters[5].Value = model.branch_no;
                parameters[6].Value = model.oper_type;
                parameters[7].Value = model.oper_id;
                parameters[8].Value = model.oper_date;
                parameters[9].Value = item.sheetSort;
                flow++;

                lstTran.Add(new CommandInfo(parameters, strSql.ToString()));
            }

            // The print commands are placed after all update and insert commands, and the print
            // type is passed as the string "23".
            List<CommandInfo> lstUp = GetPrint(model, Utils.ToStringEx(23));
            if (lstUp != null && lstUp.Count > 0)
            {
                lstTran.AddRange(lstUp);
            }

            return DBHelperMySQL.ExecuteSqlTran(lstTran) > 0;
        }

        /// <summary>
        /// Builds the kitchen print commands for the reminded items. A master command comes first,
        /// when KitchenPrint.GetMaster returns one, followed by any notify commands from
        /// GetNotifyPrintLst. Both calls receive the same notifyid, and the list can come back
        /// empty.
        /// </summary>
        private List<CommandInfo> GetPrint(pos_reminder_flowParam model, string printType)
        {
            string notifyid = string.Empty;
            List<CommandInfo> lstTran = new List<CommandInfo>();
            List<pos_detail> lstDetail = new List<pos_detail>();
            // The notify id is the absolute value of a new Guid's hash code as a decimal string.
            // It is created once so the master and the notify commands share it.
            notifyid = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
            CommandInfo masterInfo = Manager.KitchenPrint.GetMaster(model.softid, model.sheet_no, model.dr_no, model.sect_no, model.oper_id, model.branch_no, printType, notifyid);
            if (masterInfo != null)
            {
                lstTran.Add(masterInfo);
            }
            foreach (var item in model.itemIds)
            {
                // Each pos_detail is built in memory only as input to GetNotifyPrintLst. It
                // carries the item's quantity, name and size, with is_itemcs "0", is_print "1" and
                // isNew true on every line.
                lstDetail.Add(new pos_detail()
                {
                    softid = model.softid
                    ,
                    branch_no = model.branch_no
                    ,
                    item_id = item.itemId
                    ,
                    sheet_sort = item.sheetSort
                    ,
                    sub_qty = item.sub_qty
                    ,
                    is_itemcs = "0"
                    ,
                    is_print = "1"
                    ,
                    isNew = true
                    ,
                    oper_date = model.oper_date
                    ,
                    sheet_no = model.sheet_no
                    ,
                    item_name = item.itemName
                    ,
                    item_size = item.itemSize
                });
            }
            List<CommandInfo> lstNotify = Manager.KitchenPrint.GetNotifyPrintLst(notifyid, lstDetail, printType, model.oper_id);
            if (lstNotify != null && lstNotify.Count > 0)
            {
                lstTran.AddRange(lstNotify);
            }

            return lstTran;
        }

        /// <summary>
        /// 分页获取催菜流水表
        /// </summary>
        /// <param name="param">查询条件参数</param>
        /// <param name="iPageSize">总记录数</param>
        /// <returns></returns>
        public List<pos_reminder_flowParam> GetPageLst(pos_reminder_flowParam param, out int iPageSize)
        {
            // Stays -1 unless the page query returns a result.
            iPageSize = -1;
            try
            {
                PageQueryParam Param = new PageQueryParam();
                StringBuilder sbSql = new StringBuilder();
                Param.iPageIndex = param.iPageIndex;
                Param.iPageSize = param.iPageSize;
                // Rows are inner-joined to bi_item on softid and item_id to add item_name and
                // item_subno, so a reminder whose item has no bi_item row is left out.
                Param.sFiled = @"a.softid, a.flow_id, sheet_no, a.item_id, dr_no, branch_no, oper_type, oper_id, oper_date,b.item_name,b.item_subno ";
                Param.sTableName = @" pos_reminder_flow a join bi_item b on  a.softid=b.softid and a.item_id=b.item_id ";
                // Each condition begins with " and", and softid, branch_no and sheet_no are always
                // applied. The strings are escaped, and a null string is matched as empty.
                sbSql.AppendFormat(" and a.softid={0}", param.softid);
                sbSql.AppendFormat(" and a.branch_no='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(param.branch_no ?? string.Empty));
                sbSql.AppendFormat(" and a.sheet_no='{0}' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(param.sheet_no ?? string.Empty));
                // A negative item_id drops the item filter, so every item on the sheet is listed.
                if (param.item_id >= 0)
                {
                    sbSql.AppendFormat(" and a.item_id={0} ", param.item_id);
                }
                Param.sOverKey = "a.softid,a.flow_id,a.sheet_no";
                Param.sOrderBy = "softid,flow_id,sheet_no,oper_date desc";
                Param.ToChinNameLst = new List<pubQueryModel> { pubQueryModel.pos_reminder_flow };
                Param.sWhere = sbSql.ToString();
                Param.softid = param.softid;
                PageQueryResult qResult = DalCommand.MySqlGetPageData(Param, false);
                // A null result returns an empty list.
                if (qResult != null)
                {
                    iPageSize = qResult.iPageSize;
                    return DataRowToModel(qResult.dts);
                }
                else
                {
                    return new List<pos_reminder_flowParam>();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Lists all reminders for one order in a branch. An error is logged and rethrown.
        /// </summary>
        public List<pos_reminder_flowParam> GetLst(int softid, string branch_jg, string sheetNo)
        {
            List<pos_reminder_flowParam> lstHasten = new List<pos_reminder_flowParam>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                // Parameterized query that returns every column for rows matching softid,
                // branch_no and sheet_no, with no paging or ordering. The branch_jg argument is
                // bound to the branch_no column.
                strSql.Append("select * from  pos_reminder_flow where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                MySqlParameter[] parameters = {
					    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					    new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6),
					    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
                };
                parameters[0].Value = softid;
                parameters[1].Value = branch_jg;
                parameters[2].Value = sheetNo;

                DataTable dt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
                return DataRowToModel(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return lstHasten;
        }
    }
}
