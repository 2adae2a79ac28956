/*
 * Writes a batch of operation-log entries into pos_log in one ExecuteSqlTran call. Each method
 * fetches one header id (up_id) for the whole batch, then builds one parameterised insert per
 * entry, with flow_id counting up from 1, and adjusts the operation type, item id and text along
 * the way. Add gets the header id from SrvCommand.GetAutoKey and also queues
 * SrvCommand.UpdateFlowId after the inserts. Add1 takes its id from
 * DBCommonBLL.GetSysLastchgNextMaxFlow. Both read the first entry's softid for that lookup, so the
 * list must hold at least one entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.BLL.Command;
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.QianTai
{
    public class CaoZuoRiZhi
    {
        /// <summary>
        /// Returns true only when ToIntEx of the transaction result is above zero. Any exception is
        /// logged and turned into false, including the one models[0] raises on an empty list. The
        /// database comes from the last entry's softid, which softid holds after the loop, while
        /// the key lookup and the flow-id update use the first entry's softid.
        /// </summary>
        public bool Add(List<pos_log> models)
        {
            bool result = false;
            int? softid = -1;
            int? oper_item_id = -1;
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            List<CommandInfo> listCommand = new List<CommandInfo>();
            int up_id = 0;

            // flow_id numbers the rows under one up_id in list order: three entries under up_id 50
            // become rows (50,1), (50,2) and (50,3).
            int log_flow_id = 1;
            try
            {
                // Fetched once before the loop, so every row in the batch shares the same header
                // id.
                up_id = SrvCommand.GetAutoKey(models[0].softid.ToIntEx(), "pos_log");

                foreach (pos_log model in models)
                {
                    // A new builder and parameter array are made for each entry because each
                    // CommandInfo keeps its own references until the transaction runs. With one
                    // shared array, every queued command would carry the last entry's values.
                    strSql = new StringBuilder();
                    softid = model.softid;
                    strSql.Append("insert into pos_log(");
                    strSql.Append("softid,up_id,flow_id,oper_date,jh_no,other_flag,oper_id,power_id,oper_type,sheet_no,item_id,oper_txt)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@up_id,@flow_id,@oper_date,@jh_no,@other_flag,@oper_id,@power_id,@oper_type,@sheet_no,@item_id,@oper_txt)");
                    parameters = new[] {
					        new SqlParameter("@softid", SqlDbType.Int,11),
                            new SqlParameter("@up_id", SqlDbType.Int,11),
                            new SqlParameter("@flow_id", SqlDbType.Int,11),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                            new SqlParameter("@other_flag", SqlDbType.VarChar,1),
                            new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                            new SqlParameter("@power_id", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
                            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                            new SqlParameter("@item_id", SqlDbType.Int,11),
                            new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
                    // A null item_id is stored as -1, and oper_type "56" forces -1 whatever
                    // item_id holds.
                    oper_item_id = model.item_id == null ? -1 : model.item_id;
                    if (model.oper_type == "56")
                    {
                        oper_item_id = -1;
                    }
                    parameters[0].Value = model.softid;
                    parameters[1].Value = up_id;//主表id
                    parameters[2].Value = log_flow_id;//从表flow
                    parameters[3].Value = model.oper_date;
                    parameters[4].Value = model.jh_no;// 流水号；
                    // other_flag is always "1" for these rows, whatever the model holds.
                    parameters[5].Value = "1";
                    parameters[6].Value = model.oper_id;
                    parameters[7].Value = model.power_id;
                    // "Del" is rewritten to "06" on the model object itself, so the caller's entry
                    // also carries "06" afterwards.
                    if (model.oper_type == "Del")
                    {
                        model.oper_type = "06";
                    }
                    parameters[8].Value = model.oper_type;
                    parameters[9].Value = model.sheet_no;
                    parameters[10].Value = oper_item_id;
                    // Text of 140 characters or more is cut to its first 140 characters, again on
                    // the model object; null or blank text passes through unchanged.
                    if (!string.IsNullOrWhiteSpace(model.oper_txt) && model.oper_txt.Length >= 140)
                    {
                        model.oper_txt = model.oper_txt.Substring(0, 140);
                    }
                    parameters[11].Value = model.oper_txt;
                    listCommand.Add(new CommandInfo { CommandText = strSql.ToString(), Parameters = parameters });
                    log_flow_id++;
                }
                // Queued after all the inserts, so it runs in the same ExecuteSqlTran batch as
                // they do.
                listCommand.Add(SrvCommand.UpdateFlowId(models[0].softid.ToIntEx(), "pos_log"));
                result = new DbHelper(softid.ToIntEx()).ExecuteSqlTran(listCommand).ToIntEx() > 0;
            }
            catch (Exception e)
            {
                MILELOR.Utility.Log.WriteLog(typeof(CaoZuoRiZhi), e.ToString() + "       " + e.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same insert as Add, but the softid argument picks the database, and up_id comes from
        /// GetSysLastchgNextMaxFlow using the first entry's softid. No flow-id update is queued here. Errors
        /// come back in errmessage instead of only a false.
        /// </summary>
        public SaveReturnResult Add1(int softid, List<pos_log> listlog)
        {
            // errmessage is filled only in the catch, with the exception's message.
            SaveReturnResult returnResult = new SaveReturnResult();
            int? oper_item_id = -1;
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            List<CommandInfo> listCommand = new List<CommandInfo>();
            int up_id = 0;
            int log_flow_id = 1;
            try
            {
                // The key lookup uses the first entry's softid, while the transaction runs on the
                // database named by the softid argument. An empty listlog throws here and comes
                // back with boolReturn false and the error message.
                up_id = DBCommonBLL.GetSysLastchgNextMaxFlow(listlog[0].softid.ToIntEx(), "pos_log").ToIntEx();
                foreach (pos_log entity in listlog)
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into pos_log(");
                    strSql.Append("softid,up_id,flow_id,oper_date,jh_no,other_flag,oper_id,power_id,oper_type,sheet_no,item_id,oper_txt)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@up_id,@flow_id,@oper_date,@jh_no,@other_flag,@oper_id,@power_id,@oper_type,@sheet_no,@item_id,@oper_txt)");
                    parameters = new[] {
					        new SqlParameter("@softid", SqlDbType.Int,11),
                            new SqlParameter("@up_id", SqlDbType.Int,11),
                            new SqlParameter("@flow_id", SqlDbType.Int,11),
					        new SqlParameter("@oper_date", SqlDbType.DateTime),
                            new SqlParameter("@jh_no", SqlDbType.VarChar,2),
                            new SqlParameter("@other_flag", SqlDbType.VarChar,1),
                            new SqlParameter("@oper_id", SqlDbType.VarChar,4),
                            new SqlParameter("@power_id", SqlDbType.VarChar,4),
					        new SqlParameter("@oper_type", SqlDbType.VarChar,2),
                            new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
                            new SqlParameter("@item_id", SqlDbType.Int,11),
                            new SqlParameter("@oper_txt", SqlDbType.VarChar,200)};
                    // Unlike Add, the item id falls back to -1 when sheet_no is null or blank, not
                    // when item_id is null. A null item_id with a non-blank sheet_no is passed
                    // through as null.
                    oper_item_id = (string.IsNullOrWhiteSpace(entity.sheet_no) ? -1 : entity.item_id);
                    if (entity.oper_type == "56")
                    {
                        oper_item_id = -1;
                    }
                    parameters[0].Value = entity.softid;
                    parameters[1].Value = up_id;//主表id
                    parameters[2].Value = log_flow_id;//从表flow
                    parameters[3].Value = entity.oper_date;
                    parameters[4].Value = entity.jh_no;// 流水号；
                    parameters[5].Value = "1";
                    parameters[6].Value = entity.oper_id;
                    parameters[7].Value = entity.power_id;
                    // Same "Del" to "06" rewrite as in Add, applied to the caller's entity
                    // objects; the 140-character cut below works the same way.
                    if (entity.oper_type == "Del")
                    {
                        entity.oper_type = "06";
                    }
                    parameters[8].Value = entity.oper_type;
                    parameters[9].Value = entity.sheet_no;
                    parameters[10].Value = oper_item_id;
                    if (!string.IsNullOrWhiteSpace(entity.oper_txt) && entity.oper_txt.Length >= 140)
                    {
                        entity.oper_txt = entity.oper_txt.Substring(0, 140);
                    }
                    parameters[11].Value = entity.oper_txt;
                    listCommand.Add(new CommandInfo { CommandText = strSql.ToString(), Parameters = parameters });
                    log_flow_id++;
                }
                // Success means ToIntEx of the transaction result is above zero.
                returnResult.boolReturn = new DbHelper(softid).ExecuteSqlTran(listCommand).ToIntEx() > 0;
            }
            catch (Exception e)
            {
                // Logs the exception object itself rather than a joined string, and also hands its
                // message back to the caller.
                Log.WriteLog(typeof(CaoZuoRiZhi), e);
                returnResult.boolReturn = false;
                returnResult.errmessage = e.Message;
            }
            return returnResult;
        }
    }
}
