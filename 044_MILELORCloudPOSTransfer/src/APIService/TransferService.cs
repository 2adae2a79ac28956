/*
 * Synchronizes a POS terminal's local database with a cloud service: pending sales orders,
 * operation logs and shift handovers are uploaded first, then changed tables are downloaded page
 * by page and written locally as generated SQL. TransferService drives the whole run from
 * StartTransferData, relays UpService's messages through its own SendMsg event and reports
 * progress through ARefreshProgressBar. A download is requested only for tables whose local
 * down_flag is below the cloud's max_flow. Each page becomes key-based deletes followed by a
 * multi-row insert, in batches of 500 rows, while tables whose names contain _bak become key-based
 * deletes on the base table. The local down_flag moves to max_flow only after the last page is
 * applied, so a table whose download stops early is requested again on the next run.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Transfer.BLL;
using MILELOR.Cloud.Repository;
using MILELOR.Cloud.Repository.Transfer;
using MILELOR.Cloud.ServiceHttpPOS.ReceptionPosService.System;
using MILELOR.Cloud.ServiceHttpPOS.TransferPosService.Transfer;
using MILELOR.Cloud.ServiceModel.BaseClass;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System;
using MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.DTO_Transfer;
using MILELOR.DBUtility;
using MILELOR.POS.Model.Business.ReceptionPosService.Deal.Entity;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Cloud.POS.Transfer.APIService
{
    /// <summary>
    /// Holds the cloud clients and local repository used for one transfer session. The two events
    /// are its only way of reporting back to the caller, and both may be left unsubscribed because
    /// the wrappers check for null before raising them.
    /// </summary>
    public class TransferService
    {
        /// <summary>
        /// Cloud client used for the per-table archive flags, the paged table downloads and the
        /// bi_item refresh that follows bi_distprc_bak.
        /// </summary>
        TransferPos transferPos = new TransferPos();
        SystemPos systemPos = new SystemPos();
        /// <summary>
        /// Local database access: it reads cm_trans rows and column metadata, executes the
        /// generated SQL lists and stores down_flag.
        /// </summary>
        TransferRepository transferRepository = new TransferRepository();
        /// <summary>
        /// Upload worker. Its messages reach this class's subscribers through DoSendMsg once
        /// StartUpData has attached the handler.
        /// </summary>
        UpService upService = new UpService();
        /// <summary>
        /// Raised with the message text and a flag that is true for errors.
        /// </summary>
        public event Action<string, bool> SendMsg;
        /// <summary>
        /// Raised with the number passed to RefreshProgressBar: 10 after each upload step, 1 for
        /// each of the first 65 downloaded tables, and 100 at the end of StartTransferData.
        /// </summary>
        public event Action<int> ARefreshProgressBar;

        /// <summary>
        /// 刷新进度条
        /// </summary>
        /// <param name="Length"></param>
        private void RefreshProgressBar(int Length)
        {
            if (ARefreshProgressBar != null)
            {
                ARefreshProgressBar(Length);
            }
        }

        /// <summary>
        /// SendMsg事件包装
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="IsError"></param>
        private void DoSendMsg(string msg, bool IsError = false)
        {
            if (SendMsg != null)
            {
                SendMsg(msg, IsError);
            }
        }

        /// <summary>
        /// Cleared after the first StartUpData call so that DoSendMsg is attached to upService only
        /// once. Without it, every later call would add another handler and each upload message
        /// would be raised once more per call.
        /// </summary>
        bool IsAction = true;
        /// <summary>
        /// 获取传输档案标识
        /// </summary>
        /// <returns></returns>
        public List<sys_lastchgRep> GetSysLastchgs()
        {
            // The cloud answers with max_flow per table_id for this softid. A null response yields
            // null, which StartDownData treats as a failure to get the flags.
            BaseRequestSoftid requestDto = new BaseRequestSoftid();
            requestDto.softid = SysPara.softid;
            var x = transferPos.GetSysLastchgs(requestDto);
            return (x == null) ? null : x.Data;
        }

        /// <summary>
        /// 开业清库检查
        /// </summary>
        /// <param name="system1004"></param>
        /// <returns></returns>
        public bool ClearDBCheck(int system1004)
        {
            try
            {
                var DTO = new SystemValueDto();
                DTO.softid = SysPara.softid;
                // Reads system value 1007 from the server and compares it with the caller's local
                // value. For example, a local 3 against a server 4 returns true, while equal
                // values return false, as does a failed or unsuccessful response.
                DTO.sys_id = "1007";
                var response = this.systemPos.GetSystemValue(DTO);
                if (response != null && response.IsSuccess && system1004 < Utils.ToIntEx(response.Data))
                {
                    //服务器开业标识大于本地的开业标识
                    return true;
                }

                return false;
            }
            catch (System.Exception ex)
            {
                // Any exception is logged and the check reports false.
                Log.WriteLog(this.GetType(), "开业清库检查失败：" + Utils.ToStringEx(ex, false));
                return false;
            }
        }
        /// <summary>
        /// 开始传输数据
        /// </summary>
        public void StartTransferData()
        {
            // Upload always runs before download. An exception escaping either step skips
            // everything after it, including the final progress update, and is reported as an
            // error message.
            try
            {
                DoSendMsg("开始上传数据......");
                StartUpData();

                DoSendMsg("开始下载数据......");
                StartDownData();

                RefreshProgressBar(100);

                DoSendMsg("传输流程结束......");

                System.Threading.Thread.Sleep(500);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), "传输数据出错：" + ex.Message);
                DoSendMsg("传输数据出错：" + ex.Message, true);
            }
        }

        /// <summary>
        /// 开始上传数据
        /// </summary>
        public void StartUpData()
        {
            // Attaches the message relay on the first call only; see IsAction.
            if (IsAction)
            {
                upService.SendMsg += DoSendMsg;
                IsAction = false;
            }
            //上传订单数据
            DoSendMsg("开始上传销售订单数据数据......");
            // The three uploads run one after another. Each catches its own exceptions, so a
            // failure in orders does not stop logs or handovers.
            upService.StartUpOrderInfo();
            RefreshProgressBar(10);

            //上传日志数据
            upService.StartUpLogInfo();
            RefreshProgressBar(10);

            //上传交班数据
            upService.StartUpDealInfo();
            RefreshProgressBar(10);
        }

        /// <summary>
        /// 开始下载数据
        /// </summary>
        public void StartDownData()
        {
            //先获取本地需要下载的表
            DoSendMsg("获取本地库需要下载的档案数据......");
            // cm_trans rows hold the local down_flag for each table this softid receives.
            var cm_transs = transferRepository.GetCmTranss(SysPara.softid);

            DoSendMsg("获取云库库需要下载的档案标识......");
            var SysLastchgList = this.GetSysLastchgs();

            //判断是否获取到需要接收的表
            if (SysLastchgList == null || SysLastchgList.Count == 0 || cm_transs == null || cm_transs.Count <= 0)
            {
                // A missing or empty list on either side aborts the whole download, and no table
                // is touched.
                DoSendMsg("获取云库库需要下载的档案标识失败，无法下载数据......", true);
                return;
            }

            int downNum = 0;
            foreach (var item in cm_transs)
            {
                // Skips tables that have no cloud entry or whose down_flag already reaches
                // max_flow. For example, a down_flag of 120 against a max_flow of 150 is
                // downloaded, while 150 against 150 is skipped.
                var lastchg = SysLastchgList.Find(x => x.table_id == item.table_id);
                if (lastchg == null || item.down_flag >= lastchg.max_flow)
                {
                    continue;
                }
                //开始下载数据
                DoSendMsg("正在下载表" + item.table_id + "数据......");
                downNum++;
                // Only the first 65 downloaded tables advance the progress bar. Later tables still
                // download but add nothing to it.
                if (downNum <= 65)
                {
                    RefreshProgressBar(1);
                }
                //开始更新数据
                DownSingleTable(item.table_id, item.softid, Utils.ToIntEx(item.down_flag), lastchg.max_flow);
            }
        }

        /// <summary>
        /// 根据表名下载数据
        /// </summary>
        /// <param name="TableName"></param>
        private void DownSingleTable(string TableName, int softid, int LocalMaxFlow, int max_flow)
        {
            // Paging starts at page 1 with 5000 rows per page. LocalMaxFlow and MaxFlow pass the
            // local flag and the target flag of this table to the cloud.
            SingleTableDto singleTableDto = new SingleTableDto()
            {
                branch_no = SysPara.BranchNo,
                softid = softid,
                PageIndex = 1,
                PageSize = 5000,//5000
                MaxFlow = max_flow,
                LocalMaxFlow = LocalMaxFlow,
                TableName = TableName
            };
            // A fresh reply has IsDownOK false, so the loop always sends at least one request.
            SingleTableRep singleTableRep = new SingleTableRep();
            // Counts caught exceptions. The check at the top of the loop returns once the count
            // exceeds 3, that is after the fourth failure, and down_flag is left unchanged.
            int ErrorNum = 0;
            // The local column list is read once per table, so UpdateTableData can drop fields
            // that the local schema lacks.
            string newcol_list = transferRepository.GetTableColumns(TableName);
            singleTableDto.SelectFieldNmae = "*";//防止哪天新增字段，但是本地没有，这里减少处理方式，可以添加的时候再替换
            while (!singleTableRep.IsDownOK)
            {
                if (ErrorNum > 3)
                {
                    return;
                }
                try
                {
                    singleTableRep = transferPos.DownSingleTable(singleTableDto);
                    // The cloud may answer with a different page than the one asked for. Paging
                    // continues from the returned index, so some rows can arrive twice, and the
                    // delete-then-insert SQL replaces them rather than adding copies.
                    if (singleTableRep.PageIndex != singleTableDto.PageIndex)
                    {
                        DoSendMsg("表" + TableName + "，再更新数据途中，档案再次发生变化，导致部分数据重复下载，请不要担心，数据将会继续下载......", true);
                    }
                    //特殊处理数据库脚本升级
                    if (TableName.Equals("sys_updata"))
                    {
                        DoSendMsg("正在执行数据库脚本升级......");
                        // sys_updata rows are executed as upgrade scripts and are then also stored
                        // through UpdateTableData like any other table.
                        SqliteScriptSql(singleTableRep.TableData);
                    }
                    // A false result from either handler ends this table immediately, without a
                    // retry and without moving down_flag.
                    if (TableName.Contains("_bak"))
                    {//如果是删除表就调用删除方法
                        if (!BakDelete(singleTableRep.TableData, TableName, singleTableRep.PageIndex))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!UpdateTableData(singleTableRep.TableData, TableName, newcol_list, singleTableRep.PageIndex))
                        {
                            return;
                        }
                    }
                    // The paging state and key names from the reply are sent back with the next
                    // request, which asks for the returned page plus one.
                    singleTableDto.dataPagings = singleTableRep.dataPagings;
                    singleTableDto.PrimaryKeyNames = singleTableRep.PrimaryKeyNames;
                    singleTableDto.PageIndex = singleTableRep.PageIndex + 1;
                    if (singleTableRep.IsDownOK)
                    {
                        // After the last bi_distprc_bak page, the related bi_item rows for the
                        // same flow range are fetched and applied again.
                        if (TableName == "bi_distprc_bak")
                        {
                            if (!RefreshDistprcItemIfno(singleTableDto))
                            {
                                return;
                            }
                        }
                        // Reached only after every page has been applied. A failed flag update is
                        // reported, but the loop still ends because IsDownOK is already true, so
                        // the table will be requested again on the next run.
                        if (!transferRepository.Updatedown_flag(max_flow, softid, TableName))
                        {
                            DoSendMsg("表" + TableName + "据更新本地库下载标识失败......", true);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Resetting the reply clears IsDownOK so the loop sends another request with
                    // whatever paging state singleTableDto holds at this point.
                    ErrorNum++;
                    singleTableRep = new SingleTableRep();
                    DoSendMsg(TableName + "表数据同步第" + ErrorNum.ToString() + "次失败：" + ex.Message, true);
                    Log.WriteLog(this.GetType(), TableName + "表数据同步第" + ErrorNum.ToString() + "次失败：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 根据下载的数据及表名更新数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="TableName"></param>
        /// <param name="col_list">字段名称，逗号隔开，供插入数据时组织 insert into table (字段，字段..）数据时使用</param>
        /// <returns></returns>
        private bool UpdateTableData(object data, string TableName, string col_list, int PageIndex)
        {
            try
            {
                // An empty page arrives either as null or as the literal string [], and both count
                // as success.
                if (data == null || data.Equals("[]"))
                {
                    return true;
                }
                //数据不为空的情况下开始更新
                var dataList = JsonHelp.ToObject<List<Dictionary<string, string>>>(Utils.ToStringEx(data, false));
                DoSendMsg("表" + TableName + "，第" + PageIndex.ToString() + "页数据下载成功，本次下载" + dataList.Count.ToString() + "条数据,马上更新本地库数据......");
                List<string> sqlList = new List<string>();
                // Rows are split into batches of 500. For example, 1200 rows give ceil(2.4) = 3
                // batches of 500, 500 and 200. Each batch appends its delete statements and then
                // one multi-row insert to sqlList.
                int num = Utils.ToIntEx(Math.Ceiling(Utils.ToDecimal(dataList.Count) / 500));
                for (int i = 0; i < num; i++)
                {
                    GetUpmoneySql(dataList.Skip(i * 500).Take(500).ToList(), TableName, col_list, true, ref sqlList);//每次500条
                }
                if (sqlList.Count > 0)
                {//商品表，标签表，价格表，要更新预置价格字段
                    // For bi_item and bi_distprc, the statements from UpdateItemPriceSQL are added
                    // after the batches, so they run after the new rows are written.
                    if (TableName == "bi_item" || TableName == "bi_distprc")
                    {
                        sqlList.AddRange(SpecialDownService.UpdateItemPriceSQL(0, ""));
                    }
                    // The deletes, inserts and any price statements all go to TransExecute in a
                    // single call.
                    transferRepository.TransExecute(sqlList, DbOperate.Update, 5);
                }
                DoSendMsg("表" + TableName + "，第" + PageIndex.ToString() + "页数据更新本地库数据成功......");
                return true;
            }
            catch (System.Exception ex)
            {
                // Any failure is reported and returns false, which makes DownSingleTable stop this
                // table without retrying it.
                DoSendMsg("表" + TableName + "，第" + PageIndex.ToString() + "页数据更新本地库数据失败，跳过本次表数据下载......错误：" + ex.Message, true);
                Log.WriteLog(this.GetType(), TableName + "表更新本地库数据失败：" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 生成插入和更新语
        /// </summary>
        /// <param name="arrayList"></param>
        /// <param name="TableName"></param>
        /// <param name="col_list">字段名称，逗号隔开，供插入数据时组织 insert into table (字段，字段..）数据时使用</param>
        /// <param name="IsDelete">是否更新时删除</param>
        public void GetUpmoneySql(List<Dictionary<string, string>> arrayList, string TableName, string col_list, bool IsDelete, ref List<string> ListSql)
        {
            // Builds one INSERT for the whole batch. A placeholder stands where the column list
            // goes, because that list is known only after every row has been scanned.
            System.Text.StringBuilder cmdtext = new System.Text.StringBuilder();
            System.Text.StringBuilder whereStr;
            List<string> keyList = new List<string>();
            // Maps column names to type codes and fills keyList with the table's key columns; the
            // keys are used to build each row's delete.
            Dictionary<string, int> colums = transferRepository.TableColumsType(TableName, ref keyList);
            cmdtext.Clear();
            cmdtext.Append("  INSERT INTO " + TableName.Trim() + "(");
            cmdtext.Append(" @@@@NewCol_list@@@@ ");
            cmdtext.Append(" )Values( ");
            // i counts the values already written in the current row and decides whether a comma
            // comes first. It is reset after each row.
            int i = 0;
            List<string> insertCol = new List<string>();
            foreach (var dr in arrayList)
            {
                whereStr = new System.Text.StringBuilder();
                int j = 0;
                foreach (var datakey in dr.Keys)
                {
                    var dr_value = dr[datakey];

                    // Fields missing from the local column list are left out of both the insert
                    // and the delete.
                    if (!col_list.Split(',').Select(c => c.Trim()).Contains(datakey))//云库最新字段防止本地数据库版本太低引起错误
                    {
                        continue;
                    }
                    // The column order follows first appearance. Every row must give its included
                    // fields in that same order, because values are appended by position.
                    if (!insertCol.Contains(datakey))
                    {
                        insertCol.Add(datakey);
                    }
                    if (string.IsNullOrEmpty(dr_value))//空字符串、空特殊处理，方便增长局部修改字段接口
                    {
                        // An empty or null value becomes the unquoted literal null.
                        dr_value = "null";
                    }
                    else if (colums.ContainsKey(datakey) && colums[datakey] == 13)
                    {
                        // Values of type code 13 are wrapped in quotes below, so any single quotes
                        // are doubled here first. For example, O'K becomes 'O''K'.
                        dr_value = dr_value.Replace("'", "''");
                    }
                    // Key columns build the WHERE clause of a delete that removes the existing
                    // local row before the insert adds it again.
                    if (IsDelete && keyList.Contains(datakey))
                    {
                        if (j > 0)
                            whereStr.Append(" and " + datakey);
                        else
                            whereStr.Append(datakey);
                        if (colums.ContainsKey(datakey))
                        {
                            if (colums[datakey] == 13)
                            {
                                if (dr_value == "null")
                                {
                                    whereStr.Append("=" + dr_value);
                                }
                                else
                                {
                                    whereStr.Append("='" + dr_value + "'");
                                }

                            }
                            else
                            {
                                // Values with other type codes are written unquoted, for example
                                // 12.5.
                                whereStr.Append("=" + dr_value);

                            }
                        }
                        else
                        {//可能是新增列
                            // A column without type metadata is always quoted, with any single
                            // quotes doubled.
                            if (Utils.ToStringEx(dr[datakey], false).Contains("'"))
                                whereStr.Append("='" + dr[datakey].Replace("'", "''") + "'");
                            else if (dr[datakey] == null)
                                whereStr.Append("=null");
                            else
                                whereStr.Append("='" + dr[datakey] + "'");
                        }
                        j++;
                    }
                    // A value that is not the first in its row is preceded by a comma.
                    if (i > 0)
                    {
                        if (colums.ContainsKey(datakey))
                        {
                            if (colums[datakey] == 13)
                            {
                                if (dr_value == "null")
                                {
                                    cmdtext.Append("," + dr_value);
                                }
                                else
                                {
                                    cmdtext.Append(",'" + dr_value + "'");
                                }

                            }
                            else
                            {
                                cmdtext.Append("," + dr_value);

                            }
                        }
                        else
                        {//可能是新增列
                            if (Utils.ToStringEx(dr[datakey], false).Contains("'"))
                                cmdtext.Append(",'" + dr[datakey].Replace("'", "''") + "'");
                            else if (dr[datakey] == null)
                                cmdtext.Append(",null");
                            else
                                cmdtext.Append(",'" + dr[datakey] + "'");
                        }
                    }
                    else
                    {
                        if (colums.ContainsKey(datakey))
                        {
                            if (colums[datakey] == 13)
                            {
                                if (dr_value == "null")
                                {
                                    cmdtext.Append(dr_value);
                                }
                                else
                                {
                                    cmdtext.Append("'" + dr_value + "'");
                                }

                            }
                            else
                            {
                                cmdtext.Append(dr_value);

                            }
                        }
                        else
                        {//可能是新增列
                            if (Utils.ToStringEx(dr[datakey], false).Contains("'"))
                                cmdtext.Append("'" + dr[datakey].Replace("'", "''") + "'");
                            else if (dr[datakey] == null)
                                cmdtext.Append("null");
                            else
                                cmdtext.Append("'" + dr[datakey] + "'");
                        }
                    }
                    i++;
                }
                // Each row adds its delete to ListSql, and the batch insert is added only after
                // the loop, so within a batch every delete runs before the insert.
                if (IsDelete)
                {
                    ListSql.Add(string.Format("delete from {0} where {1} ", TableName, whereStr.ToString()));
                }
                //写到这，一条数据处理完成，进入下一条数据
                i = 0;
                // Closes this row and opens the next one. The trailing ,( left after the last row
                // is trimmed once the loop ends.
                cmdtext.Append("),(");
            }
            // For example, ...('A1','x'),( becomes ...('A1','x').
            cmdtext.Remove(cmdtext.Length - 2, 2);
            // A typical result is INSERT INTO bi_item( item_no,item_name )Values(
            // 'A1','x'),('A2',null).
            cmdtext.Replace("@@@@NewCol_list@@@@", string.Join(",", insertCol));
            ListSql.Add(Utils.ToStringEx(cmdtext, false));
        }

        /// <summary>
        /// 执行数据升级脚本，执行失败不回滚，有日志，但是过程要提示
        /// </summary>
        /// <param name="data"></param>
        private void SqliteScriptSql(object data)
        {
            if (data == null)
            {
                return;
            }
            // Each row must carry an up_db and an up_sql entry.
            var ListSql = JsonHelp.ToObject<List<Dictionary<string, string>>>(Utils.ToStringEx(data, false));
            foreach (var x in ListSql)
            {
                // A failed script is reported, and the following scripts still run.
                if (!TransCommon.UpdateDB(x["up_db"], x["up_sql"]))
                {
                    DoSendMsg("执行数据库脚本升级失败，详细错误请查看本地日志......");
                }
            }
        }
        /// <summary>
        /// 根据下载的数据及表名删除数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        private bool BakDelete(object data, string TableName, int PageIndex)
        {
            // The same null or [] rule as in UpdateTableData counts an empty page as success.
            if (data == null || data.Equals("[]"))
            {
                return true;
            }
            //数据不为空的情况下开始更新
            var dataList = JsonHelp.ToObject<List<Dictionary<string, string>>>(Utils.ToStringEx(data, false));
            DoSendMsg("表" + TableName + "，第" + PageIndex.ToString() + "页删除数据下载成功，本次下载" + dataList.Count.ToString() + "条数据,马上更新本地库数据......");
            List<string> sqlList = new List<string>();
            int num = Utils.ToIntEx(Math.Ceiling(Utils.ToDecimal(dataList.Count) / 500));
            for (int i = 0; i < num; i++)
            {
                // The deletes target the base table; for example, bi_item_bak rows delete from
                // bi_item. Rows are batched by 500, as in UpdateTableData.
                GetDeleteUpmoneySql(dataList.Skip(i * 500).Take(500).ToList(), TableName.Replace("_bak", ""), ref sqlList);//每次500条
            }
            if (sqlList.Count > 0)
            {
                transferRepository.TransExecute(sqlList, DbOperate.Update, 5);
            }
            DoSendMsg("表" + TableName + "，第" + PageIndex.ToString() + "页删除数据更新本地库数据成功......");
            return true;
        }
        /// <summary>
        /// 生成需要删除数据的where语
        /// </summary>
        /// <param name="arrayList"></param>
        /// <param name="TableName"></param>
        public void GetDeleteUpmoneySql(List<Dictionary<string, string>> arrayList, string TableName, ref List<string> ListSql)
        {
            // Produces one delete per row, matched only on the key columns that TableColumsType
            // reports; fields that are not keys are ignored.
            System.Text.StringBuilder whereStr;
            List<string> keyList = new List<string>();//主键,联合主键或者单个主键
            Dictionary<string, int> colums = transferRepository.TableColumsType(TableName, ref keyList);
            foreach (var dr in arrayList)
            {
                whereStr = new System.Text.StringBuilder();//必须重新生成，否则会累计
                int j = 0;
                foreach (var datakey in dr.Keys)
                {
                    var dr_value = dr[datakey];
                    if (string.IsNullOrEmpty(dr_value))//空字符串、空特殊处理，方便增长局部修改字段接口
                    {
                        dr_value = "null";
                    }
                    else if (colums.ContainsKey(datakey) && colums[datakey] == 13)
                    {
                        dr_value = dr_value.Replace("'", "''");
                    }
                    if (keyList.Contains(datakey))
                    {
                        if (j > 0)
                            whereStr.Append(" and " + datakey);
                        else
                            whereStr.Append(datakey);
                        if (colums.ContainsKey(datakey))
                        {
                            if (colums[datakey] == 13)
                            {
                                if (dr_value == "null")
                                {
                                    whereStr.Append("=" + dr_value);
                                }
                                else
                                {
                                    whereStr.Append("='" + dr_value + "'");
                                }

                            }
                            else
                            {
                                whereStr.Append("=" + dr_value);

                            }
                        }
                        else
                        {//可能是新增列
                            // A key without type metadata is always quoted. Unlike GetUpmoneySql,
                            // this method has no separate null case.
                            if (Utils.ToStringEx(dr[datakey], false).Contains("'"))
                                whereStr.Append("='" + dr[datakey].Replace("'", "''") + "'");
                            else
                                whereStr.Append("='" + dr[datakey] + "'");
                        }
                        j++;
                    }
                }
                // For example, a key item_no of type code 13 with the value A1 gives delete from
                // bi_item where item_no='A1'.
                ListSql.Add(string.Format("delete from {0} where {1} ", TableName, whereStr.ToString()));
            }
        }

        /// <summary>
        /// 再次获取商品信息表
        /// </summary>
        /// <param name="singleTableDto"></param>
        /// <returns></returns>
        private bool RefreshDistprcItemIfno(SingleTableDto singleTableDto)
        {
            // Uses the same softid, branch and flow range as the bi_distprc_bak download that has
            // just finished.
            DistprcItemIfnoDto DTO = new DistprcItemIfnoDto();
            DTO.softid = singleTableDto.softid;
            DTO.branch_no = singleTableDto.branch_no;
            DTO.LocalMaxFlow = singleTableDto.LocalMaxFlow;
            DTO.MaxFlow = singleTableDto.MaxFlow;
            SingleTableRep x = transferPos.GetDistprcItemIfno(DTO);
            // An empty answer counts as success, and nothing is written.
            if (x.TableData == null || x.TableData.Equals("[]"))
            {
                return true;
            }
            var dataList = JsonHelp.ToObject<List<Dictionary<string, string>>>(Utils.ToStringEx(x.TableData, false));
            DoSendMsg("表bi_item，数据下载成功，本次下载" + dataList.Count.ToString() + "条数据,马上更新本地库数据......");
            List<string> sqlList = new List<string>();
            int num = Utils.ToIntEx(Math.Ceiling(Utils.ToDecimal(dataList.Count) / 500));
            string col_list = transferRepository.GetTableColumns("bi_item");
            for (int j = 0; j < num; j++)
            {
                // The bi_item rows are applied like a normal page: a delete by key and then an
                // insert, in batches of 500.
                GetUpmoneySql(dataList.Skip(j * 500).Take(500).ToList(), "bi_item", col_list, true, ref sqlList);//每次500条
            }
            if (sqlList.Count > 0)
            {
                // The price statements are added after the bi_item rows, as in UpdateTableData.
                sqlList.AddRange(SpecialDownService.UpdateItemPriceSQL(0, ""));

                transferRepository.TransExecute(sqlList, DbOperate.Update, 5);
            }
            DoSendMsg("表bi_item数据更新本地库数据成功......");
            return true;
        }
    }

    /// <summary>
    /// 上传数据服务
    /// </summary>
    public class UpService
    {
        /// <summary>
        /// This class has its own repository and client instances, separate from the ones in
        /// TransferService.
        /// </summary>
        TransferRepository transferRepository = new TransferRepository();
        TransferPos transferPos = new TransferPos();
        public event Action<string, bool> SendMsg;
        /// <summary>
        /// SendMsg事件包装
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="IsError"></param>
        private void DoSendMsg(string msg, bool IsError = false)
        {
            if (SendMsg != null)
            {
                SendMsg(msg, IsError);
            }
        }
        #region 订单数据上传
        /// <summary>
        /// 开始上传订单数据
        /// </summary>
        public void StartUpOrderInfo()
        {
            try
            {
                // Uploads one batch per pass until no pending masters remain or staging fails.
                // Exceptions end the loop and are reported as messages rather than rethrown.
                bool flag = true;
                while (flag)
                {
                    System.Threading.Thread.Sleep(50);
                    //首先做上传临时表织入操作
                    if (!transferRepository.AddUpSheetNo())
                    {
                        DoSendMsg("插入上传临时存储单号表失败，无法上传数据！", true);
                        return;
                    }
                    // The masters and all their detail lists are read only after the sheet numbers
                    // are staged. An empty master list ends the upload.
                    OrderInfosDto orderInfosDto = new OrderInfosDto();
                    //获取相关数据
                    orderInfosDto.masters = transferRepository.GetPosMasters();
                    if (orderInfosDto.masters == null || orderInfosDto.masters.Count <= 0)
                    {
                        DoSendMsg("订单数据全部已上传!");
                        return;
                    }
                    orderInfosDto.details = transferRepository.GetPosDetails();
                    orderInfosDto.detailcs = transferRepository.GetPosDetailcss();
                    orderInfosDto.detailtastes = transferRepository.GetPosDetailTastes();
                    orderInfosDto.pays = transferRepository.GetPosPays();
                    orderInfosDto.poisons = transferRepository.GetPosPoisons();
                    // oper_date is the largest oper_txt in the batch.
                    orderInfosDto.oper_date = orderInfosDto.masters.Max(x => x.oper_txt);
                    // Takes the largest five-character suffix after removing R; for example,
                    // R12300045 gives 00045, which is read as 45. The suffixes are compared as
                    // strings, which matches numeric order only because each has exactly five
                    // characters. A sheet number shorter than five characters throws, and the
                    // catch below ends the upload.
                    orderInfosDto.max_flow = Utils.ToIntEx(orderInfosDto.masters.Select(x => x.sheet_no.Replace("R", "").Substring(x.sheet_no.Replace("R", "").Length - 5, 5)).ToList().Max(x => x));
                    orderInfosDto.softid = SysPara.softid;
                    orderInfosDto.branch_no = SysPara.BranchNo;
                    orderInfosDto.jh_no = SysPara.Jh;
                    transferPos.UpOrderInfos(orderInfosDto);//上传原始数据
                    DoSendMsg("上传订单信息成功" + orderInfosDto.masters.Count + "条数据!");
                    //上传完成后做存在操作
                    if (orderInfosDto.masters.Count > 0)
                    {
                        // Runs only when UpOrderInfos has returned without throwing.
                        transferRepository.OrderTurnBak();
                        DoSendMsg("订单信息转BAK表成功" + orderInfosDto.masters.Count + "条数据!");
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), "上传订单信息失败：" + ex.Message);
                DoSendMsg("上传订单信息失败：" + ex.Message, true);
            }

        }
        #endregion

        #region 日志数据上传
        /// <summary>
        /// 开始上传日志数据
        /// </summary>
        public void StartUpLogInfo()
        {
            try
            {
                bool flag = true;
                while (flag)
                {
                    System.Threading.Thread.Sleep(50);
                    //首先做上传临时表织入操作
                    if (!transferRepository.AddUpLog())
                    {
                        DoSendMsg("插入上传临时存储日志流水表失败，无法上传数据！", true);
                        return;
                    }
                    LogInfosDto logInfosDto = new LogInfosDto();
                    //获取相关数据
                    logInfosDto.logs = transferRepository.GetPosLog();
                    if (logInfosDto.logs == null || logInfosDto.logs.Count <= 0)
                    {
                        DoSendMsg("本地日志数据全部已上传!");
                        return;
                    }
                    transferPos.UpLogInfos(logInfosDto);//上传原始数据
                    DoSendMsg("上传日志信息成功" + logInfosDto.logs.Count + "条数据!");
                    //上传完成后做存在操作
                    if (logInfosDto.logs.Count > 0)
                    {
                        // DeleteLog takes no argument, unlike DeleteDeal, which receives the
                        // uploaded deal numbers.
                        transferRepository.DeleteLog();
                        DoSendMsg("清除本地日志信息成功" + logInfosDto.logs.Count + "条数据!");
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), "上传日志信息失败：" + ex.Message);
                DoSendMsg("上传日志信息失败：" + ex.Message, true);
            }
        }
        #endregion

        #region 交班数据上传
        /// <summary>
        /// 开始上传交班数据
        /// </summary>
        public void StartUpDealInfo()
        {
            try
            {
                bool flag = true;
                while (flag)
                {
                    System.Threading.Thread.Sleep(50);
                    // Handovers have no staging step. Each pass reads the deals and then their
                    // flows by deal number.
                    DealInfosDto dealInfosDto = new DealInfosDto();
                    //获取相关数据
                    dealInfosDto.deals = transferRepository.GetPosDeals();
                    if (dealInfosDto.deals == null || dealInfosDto.deals.Count <= 0)
                    {
                        DoSendMsg("本地交班数据全部已上传!");
                        return;
                    }
                    //交班监控记录新函数
                    List<string> deal_list = dealInfosDto.deals.Select(x => x.deal_no).ToList();
                    dealInfosDto.dealflows = transferRepository.GetPosDealFlows(deal_list);
                    transferPos.UpDealInfos(dealInfosDto);//上传原始数据
                    DoSendMsg("上传交班信息成功" + dealInfosDto.deals.Count + "条数据!");
                    //上传完成后做存在操作
                    if (dealInfosDto.deals.Count > 0)
                    {
                        transferRepository.DeleteDeal(deal_list);
                        DoSendMsg("清除本地交班信息成功" + dealInfosDto.deals.Count + "条数据!");
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(this.GetType(), "上传交班信息失败：" + ex.Message);
                DoSendMsg("上传交班信息失败：" + ex.Message, true);
            }
        }
        #endregion
    }
}
