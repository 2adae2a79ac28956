/*
 * Records dish-hurry requests for an order sheet in pos_reminder_flow and reads them back. The
 * list-taking Add asks GetMaxFlow for the next flow id, which comes from the highest stored id.
 * For each item it then queues an update of that dish's hasten time through Manager.HCManager and
 * an insert with consecutive flow ids. It appends the kitchen-print commands that GetPrint builds,
 * and hands the whole list to one ExecuteSqlTran call. The other Add only builds a single insert
 * command for a caller to run. GetPageLst and GetLst read rows for one softid, branch and sheet
 * and map them with the base class's DataRowToModel.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.DAL;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class DalReminderFlow : ReminderFlowCommon, IDalReminderFlow
    {
        /// <summary>
        /// 获取最大催菜单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <returns></returns>
        public int GetMaxFlow(int softid, string branch_no)
        {
            // The next id is one past the current maximum for this softid and branch; with no rows
            // isnull gives 0 so the result is 1, and with a stored maximum of 7 it returns 8.
            string strSql = @"select isnull(max(flow_id),0)+1 from pos_reminder_flow where softid=@softid and branch_no=@branch_no";
            SqlParameter[] parameters = {
                            new SqlParameter("@softid", SqlDbType.Int),
                            new SqlParameter("@branch_no", SqlDbType.VarChar,6)
                        };
            parameters[0].Value = softid;
            // A null branch number is sent as an empty string, so it matches rows whose branch_no
            // is empty.
            parameters[1].Value = (object)branch_no ?? string.Empty;
            return Utils.ToIntEx(new DbHelper(softid).GetSingle(strSql, parameters));
        }
        /// <summary>
        /// 生成一条催单表数据
        /// </summary>
        /// <returns></returns>
        public CommandInfo Add(pos_reminder_flowParam model, int flow)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_reminder_flow(");
            strSql.Append("softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_id,@sheet_no,@item_id,@dr_no,@branch_no,@oper_type,@oper_id,@oper_date,@sheet_sort)");
            SqlParameter[] parameters = 
						{
                            new SqlParameter("@softid", SqlDbType.Int),
                            new SqlParameter("@flow_id", SqlDbType.Int,4),
                            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                            new SqlParameter("@item_id", SqlDbType.Int,4),
				            new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                            new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                            new SqlParameter("@oper_type", SqlDbType.VarChar,2),
                            new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                            new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@sheet_sort", SqlDbType.Int,4)
                        };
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
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 生成多条催单表数据
        /// </summary>
        /// <returns></returns>
        public bool Add(pos_reminder_flowParam model)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();

            // The id is fetched once, before the loop, and bumped per item, so three items with a
            // starting value of 5 are stored with flow ids 5, 6 and 7. model.itemIds must not be
            // null, since foreach over null throws.
            int flow = GetMaxFlow(model.softid, model.branch_no);
            foreach (Model.ItemInfo info in model.itemIds)
            {
                //记录菜品的催菜时间
                pos_hcflow master = new pos_hcflow();
                master.sheet_sort = info.sheetSort;
                master.sheet_no = model.sheet_no;
                // The hasten time uses the current clock, while the reminder row below stores
                // model.oper_date, so the two times can differ.
                master.hasten_time = DateTime.Now;
                // Update returns a command that is queued here rather than run, so the hasten-time
                // change is in the same list as the inserts below.
                cmdList.Add(Manager.HCManager.Update(master,false));

                strSql = new StringBuilder();
                strSql.Append("insert into pos_reminder_flow(");
                strSql.Append("softid,flow_id,sheet_no,item_id,dr_no,branch_no,oper_type,oper_id,oper_date,sheet_sort)");
                strSql.Append(" values (");
                strSql.Append("@softid,@flow_id,@sheet_no,@item_id,@dr_no,@branch_no,@oper_type,@oper_id,@oper_date,@sheet_sort)");
                // A fresh parameter array is built per item, so each queued command gets its own
                // parameter objects.
                parameters = new SqlParameter[]{new SqlParameter("@softid", SqlDbType.Int),
                        new SqlParameter("@flow_id", SqlDbType.Int,4),
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                        new SqlParameter("@item_id", SqlDbType.Int,4),
			            new SqlParameter("@dr_no", SqlDbType.VarChar,10),
                        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
                        new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                        new SqlParameter("@oper_date", SqlDbType.DateTime),
                        new SqlParameter("@sheet_sort", SqlDbType.Int,4)};
                parameters[0].Value = model.softid;
                parameters[1].Value = flow;
                parameters[2].Value = model.sheet_no;
                parameters[3].Value = info.itemId;
                parameters[4].Value = model.dr_no;
                parameters[5].Value = model.branch_no;
                parameters[6].Value = model.oper_type;
                parameters[7].Value = model.oper_id;
                parameters[8].Value = model.oper_date;
                parameters[9].Value = info.sheetSort;
                // The id is increased after it has been assigned, so each item gets a distinct
                // value within this call.
                flow++;
                cmdList.Add(new CommandInfo(strSql.ToString(), parameters));

            }

            // Print commands go after every flow command in the same list, so they are run by the
            // same ExecuteSqlTran call.
            List<CommandInfo> cmdListPrint = GetPrint(model, Utils.ToStringEx((int)PrintType.DetailPrint));
            if (cmdListPrint != null && cmdListPrint.Count > 0)
            {
                cmdList.AddRange(cmdListPrint);
            }

            // Success is a positive result from ExecuteSqlTran; anything else, including zero,
            // returns false.
            return (new DbHelper(model.softid).ExecuteSqlTran(cmdList) > 0);
        }



        /// <summary>
        /// 催菜时的打印
        /// </summary>
        /// <param name="model"></param>
        /// <param name="printType"></param>
        /// <returns></returns>
        private List<CommandInfo> GetPrint(pos_reminder_flowParam model, string printType)
        {
            string clientId = string.Empty;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            List<pos_detail> lstDetail = new List<pos_detail>();

            // A random client id is taken from the absolute hash of a new GUID. It ties the print
            // master row to its detail rows.
            clientId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));

            //写入主表
            CommandInfo cmd = Manager.KitchenPrint.GetMaster(model.softid, model.sheet_no, model.dr_no, model.sect_no, model.oper_id, model.branch_no,printType, clientId);
            // GetMaster may give null, in which case only the detail commands are returned.
            if (cmd != null)
            {
                cmdList.Add(cmd);
            }

            //写入明细表
            foreach (Model.ItemInfo info in model.itemIds)
            {
                // Each hurried item becomes one new detail marked for printing, with is_print "1",
                // is_itemcs "0" and isNew true. Quantity, name and size come from the item, and
                // the rest comes from the model.
                lstDetail.Add(new pos_detail
                {
                    softid = model.softid,
                    branch_no = model.branch_no,
                    item_id = info.itemId,
                    sheet_sort = info.sheetSort,
                    sub_qty = info.sub_qty,
                    is_itemcs = "0",
                    is_print = "1",
                    isNew = true,
                    oper_date = model.oper_date,
                    sheet_no = model.sheet_no,                    
                    item_name = info.itemName,
                    item_size = info.itemSize
                });
            }


            // The same client id and print type are passed as for the master, so the details line
            // up with it.
            List<CommandInfo> cmdListDetail = Manager.KitchenPrint.GetNotifyPrintLst(clientId, lstDetail, printType,model.oper_id);
            if (cmdListDetail != null && cmdListDetail.Count > 0)
            {
                cmdList.AddRange(cmdListDetail);
            }
            return cmdList;
        }

        /// <summary>
        /// 分页数据列表
        /// </summary>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        public List<pos_reminder_flowParam> GetPageLst(pos_reminder_flowParam param, out int iPageSize)
        {
            // -1 is the value until a page result arrives; it is then replaced by the iPageSize
            // that the result reports.
            iPageSize = -1;
            try
            {
                PageQueryParam queryParam = new PageQueryParam();
                StringBuilder conStr = new StringBuilder();
                PageQueryResult pResult;
                queryParam.iPageIndex = param.iPageIndex;
                queryParam.iPageSize = param.iPageSize;
                queryParam.sFiled = "a.softid, a.flow_id, sheet_no, a.item_id, dr_no, branch_no, oper_type, oper_id, oper_date,b.item_name,b.item_subno ";
                // The inner join with bi_item supplies item_name and item_subno and drops flow
                // rows with no matching item.
                queryParam.sTableName = " pos_reminder_flow a join bi_item b on  a.softid=b.softid and a.item_id=b.item_id ";
                // Each condition starts with " and ", so the fragments can be appended in any
                // order. softid is an int and is written in directly.
                conStr.AppendFormat(" and a.softid={0}", param.softid);
                // Single quotes are doubled so the value stays inside the SQL literal; O'K becomes
                // O''K, and null becomes an empty string.
                conStr.AppendFormat(" and a.branch_no='{0}'", (param.branch_no ?? string.Empty).Replace("'", "''"));
                conStr.AppendFormat(" and a.sheet_no='{0}' ", (param.sheet_no ?? string.Empty).Replace("'", "''"));
               
                // A non-negative item_id limits the page to one dish; a negative value lists every
                // hurried dish on the sheet.
                if (param.item_id >= 0)//某个菜编号查询
                {
                    conStr.AppendFormat(" and a.item_id={0} ", param.item_id);
                }
                queryParam.sOverKey = "a.softid,a.flow_id,a.sheet_no";
                // Rows sort by softid, flow id and sheet ascending, and by operation time
                // descending within those.
                queryParam.sOrderBy = "softid,flow_id,sheet_no,oper_date desc";
                queryParam.ToChinNameLst = new List<pubQueryModel>() { pubQueryModel.Pos_reminder_flow_List };
                queryParam.sWhere = Utils.ToStringEx(conStr);
                queryParam.softid = param.softid;
                pResult = DalCommand.GetPageData(queryParam, false);
                if (queryParam != null)
                {
                    iPageSize = pResult.iPageSize;
                    return DataRowToModel(pResult.dts);
                }
                return new List<pos_reminder_flowParam>();
            }

            catch (global::System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据单号，获取这个单号已经催菜品
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<pos_reminder_flowParam> GetLst(int softid, string branch_jg, string sheetNo)
        {
            List<pos_reminder_flowParam> lstParam = new List<pos_reminder_flowParam>();

            try
            {
                StringBuilder strSql = new StringBuilder();
                // The @branch_jg parameter is bound to the branch_no column; all three filters
                // must match exactly.
                strSql.Append("select * from  pos_reminder_flow where softid=@softid and branch_no=@branch_jg and sheet_no=@sheet_no ");
                SqlParameter[] parameters = {
					    new SqlParameter("@softid", SqlDbType.Int),
                        new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
                        new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
                        };
                parameters[0].Value = softid;
                parameters[1].Value = branch_jg;
                parameters[2].Value = sheetNo;
                DbHelper dbhelper = new DbHelper(softid);

                DataTable dt = dbhelper.QueryTable(strSql.ToString(), parameters);
                // Rows are mapped by the base class's DataRowToModel, so column names must fit
                // what it reads.
                return DataRowToModel(dt);
            }
            catch (Exception ex)
            {

                // The error is logged and then rethrown with a bare throw, which keeps the
                // original stack trace.
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            return lstParam;
           
        }
    }
}
