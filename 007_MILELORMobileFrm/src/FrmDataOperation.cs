/*
 * Exports configured SQL database tables to CSV files, zips each table's CSV and posts the zip as
 * Base64 to an upload service, either once on demand or every day at a configured time.
 * ShouDongUpFile and QiDongZiDongShangChuan read ConfigEx.xml through BLUitils, turn its JSON
 * database and table lists into ConfigSendMsg entries on FrmMain.configSendMsg, and start a worker
 * thread running SendPostUp or LDSendMsgRun. The workers walk every database and every listed
 * table, and call UploadInfoByType or UploadInfoByTypeTable, which write the CSV and then call
 * SaveZip and UploadDataFile. Workers and the stop routines ExistSendSDUp and ExistSendZDUp share
 * state only through static FrmMain fields: a run flag, a "0"/"1" marker set around every pause,
 * and a sleep multiplier, with a separate "_sd" set for the manual worker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.Hosting;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// The worker thread reads configTableList from the instance that started it, so a later start
    /// on the same instance replaces the table list before the new worker begins.
    /// </summary>
    public class FrmDataOperation
    {
        /// <summary>
        /// Base address for every upload; each start copies it into
        /// FrmMain.configSendMsg.sendMsgURL, and UploadDataFile appends "/Upload/UploadDataFile" or
        /// "/Upload/UploadDataFiles" to that copy.
        /// </summary>
        private string txtPostUrl = "http://upload.example:8688";

        /// <summary>
        /// Table names parsed from the tableName JSON array in the configuration; both workers walk
        /// this one list for each database, so a table is exported from every database in which the
        /// lookup finds it.
        /// </summary>
        public List<string> configTableList = new List<string>();

        /// <summary>
        /// Database names parsed from DBList; each non-blank name becomes one connection string and
        /// at most one ConfigSendMsg entry.
        /// </summary>
        private List<string> ShuJuKuList = new List<string>();

        /// <summary>
        /// Static, so the lock in UploadInfoByType is shared by all instances and by both the
        /// manual and the automatic worker, and only one table export at a time can hold it.
        /// </summary>
        public static readonly object lockobj1 = new object();
        /// <summary>
        /// Static lock held by UploadDataFile, so at most one upload request is in flight across
        /// all instances and both workers.
        /// </summary>
        public static readonly object lockobj = new object();
        /// <summary>
        /// Wraps SendPostUp so the manual thread's lambda can invoke it inside its own try/catch.
        /// </summary>
        private delegate void SendPostUpDel();


        /// <summary>
        /// 手动上传文件
        /// </summary>
        public void ShouDongUpFile(ref string isSaveInfo)
        {
            // Builds the manual job and starts it: stop any manual worker still running, load
            // ConfigEx.xml, validate the database and table lists, build one ConfigSendMsg per
            // database that yields a key, publish them on FrmMain.configSendMsg and start
            // SendPostUp on a background thread. isSaveInfo is set to "1" only after the thread
            // has started; every early return for missing configuration leaves the caller's value
            // as it was.
            try
            {
                //判断线程还是否在
                this.ExistSendSDUp();
                // Calls in this file pass true to SendMsg with progress text and false with
                // prompts and errors meant for the user.
                UtilityMessage.SendMsg(true, "开始获取数据库表信息...");
                PosWebApiSrvConfig frmServerCfg = new PosWebApiSrvConfig();
                // Without ConfigEx.xml there is nothing to read, so the user is sent back to the
                // backup upload screen and no thread is started.
                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))
                {
                    //存在【ConfigEx.xml】文件
                    BLUitils.GetFrmServerCfgEx("1");
                    frmServerCfg = BLUitils.GetFrmServerCfgEx("1");
                }
                else
                {
                    UtilityMessage.SendMsg(false, "提示：请在数据备份上传 界面 按要求进行 相关参数配置，比如：数据库、表的选择等");
                    return;
                }

                // DBList and tableName hold JSON arrays of names; blank text means nothing was
                // selected, and each check stops before any database is contacted.
                if (string.IsNullOrWhiteSpace(frmServerCfg.DBList)) {
                    UtilityMessage.SendMsg(false, "提示：请在数据备份上传 界面 按要求进行 相关参数配置，比如：数据库、表的选择等");
                    return;
                }
                if (string.IsNullOrWhiteSpace(frmServerCfg.tableName)) {
                    UtilityMessage.SendMsg(false, "提示：请在数据备份上传 界面 按要求进行 相关参数配置，比如：数据库、表的选择等");
                    return;
                }

                //获取所有表
                configTableList = JsonHelp.ToObject<List<string>>(frmServerCfg.tableName);

                // A JSON array that parses to null or to no entries counts the same as a blank
                // setting; for example "[]" gives an empty list and ends the start here.
                if (configTableList == null || configTableList.Count <= 0)
                {
                    UtilityMessage.SendMsg(false, "提示：请在数据备份上传 界面 按要求进行 相关参数配置，比如：数据库、表的选择等 ");
                    return;
                }

                //获取数据库IP
                string serIP = frmServerCfg.DBIP;

                //获取数据库连接账号
                string serUser = string.Empty;//如果没有初始化数据，就可以删除掉
                // User and password fall back to empty strings when blank, so the connection
                // string still carries uid= and pwd= keys with empty values.
                if (!string.IsNullOrWhiteSpace(frmServerCfg.DBUser))
                {
                    serUser = frmServerCfg.DBUser;
                }

                //获取数据库连接密码
                string serPwd = string.Empty;//如果没有初始化数据，就可以删除掉
                if (!string.IsNullOrWhiteSpace(frmServerCfg.DBPwd))
                {
                    serPwd = frmServerCfg.DBPwd;
                }

                // ShuJuKuList is overwritten on each start and is read only by the loop below, not
                // by the worker.
                ShuJuKuList = JsonHelp.ToObject<List<string>>(frmServerCfg.DBList);

                if (ShuJuKuList == null || ShuJuKuList.Count <= 0)
                {
                    UtilityMessage.SendMsg(false, "提示：未获取到数据库名称，请在数据备份上传 界面 按要求进行 相关参数配置，比如：数据库、表的选择等 ");
                    return;
                }

                List<ConfigSendMsg> configSendMsgList = new List<ConfigSendMsg>();
                UtilityMessage.SendMsg(true, "获取数据库表信息...");
                // Blank names are skipped, and names whose key lookup fails are reported and left
                // out, so the list can end up empty; the worker then starts but has no database to
                // process.
                foreach (string sQLBHData in ShuJuKuList)
                {
                    if (string.IsNullOrWhiteSpace(sQLBHData))
                    {
                        continue;
                    }
                    // Connect Timeout is in seconds: 20 here, 180 for the automatic start. With
                    // DBIP "srv", database "db1", user "u" and password "p" this gives
                    // "server=srv;database=db1;uid=u;pwd=p;Connect Timeout=20".
                    string dBAdrr = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=20", serIP, sQLBHData, serUser, serPwd);

                    string error = string.Empty;
                    // Only the out string from GetCustomer is carried forward: it becomes CustName
                    // and is sent as cust_name with every upload, replaced by "无" when it comes
                    // back blank.
                    Result ress = new DBCommonBLL().GetCustomer(dBAdrr, out error);
                    if (string.IsNullOrWhiteSpace(error))
                    {
                        error = "无";
                    }

                    // The key is taken only when bResult is true; it becomes ompanyId, is sent as
                    // soft_id, and a database without one never reaches the worker.
                    Result result = new DBCommonBLL().CheckServiceSiteReturn(dBAdrr);
                    string key = string.Empty;
                    if (result.bResult)
                    {
                        key = result.key;
                    }
                    if (string.IsNullOrWhiteSpace(key))
                    {
                        UtilityMessage.SendMsg(true, "数据库[" + sQLBHData + "]没有对应的狗号...");
                        continue;
                    }

                    ConfigSendMsg configSendMsg = new ConfigSendMsg();
                    configSendMsg.ompanyId = key;
                    configSendMsg.BdAddr = dBAdrr;
                    configSendMsg.BdName = sQLBHData;
                    configSendMsg.CustName = error;
                    configSendMsgList.Add(configSendMsg);
                }
                // The shared job object is replaced as a whole, so the automatic worker, which
                // also reads FrmMain.configSendMsg, sees this list and URL from now on.
                FrmMain.configSendMsg = new ConfigSendMsgSer();
                FrmMain.configSendMsg.sendMsgList = configSendMsgList;
                FrmMain.configSendMsg.sendMsg = "1";
                FrmMain.configSendMsg.sendMsgTime = frmServerCfg.bakTime;
                FrmMain.configSendMsg.sendMsgURL = txtPostUrl;
				// The markers are reset before Start so the new worker never reads values left by
				// the stopped one: "0" marks it as stoppable, multiplier 1 makes each checkpoint
				// pause 500 ms, and the run flag true lets it proceed.
				FrmMain.GetSendMsdThred_sd = "0";
				FrmMain.GetSendMsgThredSleepTine_sd = 1;
				SendPostUpDel ah =new  SendPostUpDel(SendPostUp);
				FrmMain.SendMsgThredLX_sd = true;
				FrmMain.thSendMsg_sd = new System.Threading.Thread(() =>
				{
					try
					{
						// Exceptions escaping SendPostUp are logged here, and the thread then ends
						// with the FrmMain markers left as they were at the moment of the failure.
						ah.Invoke();
					}
					catch (Exception ex)
					{
						Log.WriteLog(typeof(FrmMain), ex);
					}
				});
				// A background thread does not keep the process alive, so closing the program ends
				// a manual upload in progress; the automatic thread is not marked this way.
				FrmMain.thSendMsg_sd.IsBackground =true;
				FrmMain.thSendMsg_sd.Start();
				isSaveInfo = "1";
            }
            catch (Exception ex)
            {
                // Covers failures while preparing the job, such as malformed JSON in the
                // configuration or a failing database lookup; failures inside the worker are
                // caught by the thread lambda instead.
                Log.WriteLog(typeof(FrmMain), ex);
                UtilityMessage.SendMsg(false, "上传文件异常： " + ex.Message);
            }
            finally
            {
            }
        }

        //启动手动上传
        private void SendPostUp()
        {
            //获取配置文件信息
            PosWebApiSrvConfig frmServerCfg = new PosWebApiSrvConfig();
            // The configuration is read again because this runs later on its own thread; if
            // ConfigEx.xml has gone, the default PosWebApiSrvConfig is used and bakDate is blank.
            if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))
            {
                //存在【ConfigEx.xml】文件
                frmServerCfg = BLUitils.GetFrmServerCfgEx("1");
            }

            // isbakDate is passed as existDay to the export methods, and "1" makes UploadDataFile
            // post to UploadDataFiles instead of UploadDataFile. Each finished database saves the
            // date seven days back as bakDate, so a run one day later finds a gap of 1 day, which
            // is not above 1, and sends "0"; a run three days later finds 3 and sends "1".
            string isbakDate = string.Empty;
            DateTime dtsd = System.DateTime.Now;
            DateTime weekDate = dtsd.AddDays(-7);
            string weekDateTime = string.Empty;
            if (!string.IsNullOrWhiteSpace(frmServerCfg.bakDate))
            {
                try
                {
                    weekDateTime = weekDate.ToString("yyyy-MM-dd");

                    DateTime nowDate = DateTime.Now.Date;
                    nowDate = System.Convert.ToDateTime(frmServerCfg.bakDate);
                    // Days is the whole-day gap from the stored bakDate to the date a week ago; a
                    // bakDate later than that date gives zero or a negative gap and so "0".
                    if ((weekDate.Date - nowDate.Date).Days > 1)
                    {
                        isbakDate = "1";
                    }
                    else
                    {
                        isbakDate = "0";
                    }
                }
                catch (Exception ex)
                {
                    // A bakDate that Convert.ToDateTime cannot parse is treated like a missing one
                    // and gives "1".
                    isbakDate = "1";
                    Log.WriteLog(typeof(FrmMain), "获取时间:" + ex.Message);
                }
            }
            else
            {
                // With no bakDate on record the flag is "1", the same result as the unparsable
                // case above.
                try
                {
                    isbakDate = "1";
                    weekDateTime = weekDate.ToString("yyyy-MM-dd");
                }
                catch (Exception ex)
                {
                    isbakDate = "1";
                    Log.WriteLog(typeof(FrmMain), "获取时间:" + ex.Message);
                }
            }
            // foreach holds the list that FrmMain.configSendMsg referenced when the loop began; a
            // later start that replaces configSendMsg does not change the databases this run
            // walks.
            foreach (ConfigSendMsg msg in FrmMain.configSendMsg.sendMsgList)
            {
                FrmMain.GetSendMsdThred_sd = "0";

                Log.WriteLog(typeof(FrmMain), "上传文件推送地址1:" + JsonHelp.ToString(msg));

                //狗号为空
                if (string.IsNullOrWhiteSpace(msg.ompanyId))
                {
                    UtilityMessage.SendMsg(false, "提示：请点击按钮[测试数据库链接] 获取 企业账号/狗号。 ");
                    return;
                }

                UtilityMessage.SendMsg(true, "开始获取数据库[" + msg.BdName + "] 表数据");


                #region 遍历数据库，获取对应的表，创建对应的文件夹

                string typeName;

                // The database name, not a table name, decides the type; an empty result means no
                // known prefix matched, and the whole run stops.
                string Type = TableNameByType(msg.BdName, out typeName);

                if (string.IsNullOrWhiteSpace(Type))
                {
                    UtilityMessage.SendMsg(false, "提示：当前选定的数据库[" + msg.BdName + "] 获取 类型失败");
                    return;
                }

                // dtn (now) and weekDateTimeZip (now minus seven days) are sent as begin_time and
                // end_time of every upload from this database, formatted yyyy-MM-ddHHmmss with
                // nothing between date and time.
                string dtn = System.DateTime.Now.ToString("yyyy-MM-ddHHmmss");

                DateTime weekDateTimetwo = System.DateTime.Now;
                weekDateTimetwo = weekDateTimetwo.AddDays(-7);

                string weekDateTimeZip = weekDateTimetwo.ToString("yyyy-MM-ddHHmmss");
                // Local layout: up\<database>\<yyyy-MM-dd>\<table>\<table>1\ holds the CSV, and
                // the zip <table>_1.zip is written into the <table> folder.
                string bdFilePath1 = AppDomain.CurrentDomain.BaseDirectory + "up\\" + msg.BdName;

                //删除过期文件
                try
                {
                    // Day folders whose names parse as dates five or more days old are deleted; a
                    // folder name that does not parse throws, and the single catch then skips the
                    // rest of the cleanup for this database without stopping the upload.
                    List<FileItem> itemList = new FrmConfig().GetDirectoryItems(bdFilePath1);
                    if (itemList != null && itemList.Count > 0)
                    {
                        foreach (FileItem item in itemList)
                        {
                            string pathFile = item.FullName;
                            if (item.Name != null)
                            {
                                DateTime dtItem = System.Convert.ToDateTime(item.Name);
                                if (dtItem <= System.DateTime.Now.AddDays(-5))
                                {
                                    FrmConfig.DeleteFolder(item.FullName);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }

                // A second run on the same day reuses this folder; the CSV is written with
                // overwrite and SaveZip deletes an old zip of the same name first.
                string bdFilePath2 = bdFilePath1 + @"\" + DateTime.Now.ToString("yyyy-MM-dd");


                UtilityMessage.SendMsg(true, "本地压缩文件地址：" + bdFilePath2);
                if (!Directory.Exists(bdFilePath2))
                {
                    Directory.CreateDirectory(bdFilePath2);
                }

                string itemName = string.Empty;
                //按表名创建文件夹
                foreach (string item in configTableList)
                {
                    // The marker is "1" while the lookup runs, so a stop request waits for it to
                    // finish; a cleared run flag seen right after it ends the thread.
                    FrmMain.GetSendMsdThred_sd = "1";
                    Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, item);
                    FrmMain.GetSendMsdThred_sd = "0";
                    if (!FrmMain.SendMsgThredLX_sd)
                    {
                        return;
                    }
                    // A failed lookup skips the table. SupAllCash is the exception: its name is
                    // kept in itemName and exported after this loop from a work table filled by a
                    // stored procedure.
                    if (!result.bResult)
                    {
                        if (item != "SupAllCash")
                        {
                            UtilityMessage.SendMsg(true, "表[" + item + "]获取完成 ");
                        }
                        else
                        {
                            itemName = item;
                        }
                        continue;
                    }

                    UtilityMessage.SendMsg(true, "开始获取表[" + item + "]数据 ");

                    string bdFilePath3 = bdFilePath2 + "\\" + item;
                    if (!Directory.Exists(bdFilePath3))
                    {
                        Directory.CreateDirectory(bdFilePath3);
                    }

                    //初始化下标
                    int index = 1;
                    // Neither export method reassigns these ref values, so each table yields one
                    // file, <table>_1_1.csv, and one zip, <table>_1.zip; for table "t_item" that
                    // is t_item1\t_item_1_1.csv and t_item_1.zip.
                    int fileIndex = 1;

                    //生成压缩文件名称
                    string bdFilePathName = item + "_" + fileIndex + ".zip";
                    UtilityMessage.SendMsg(true, "上传压缩文件名称：" + bdFilePathName);


                    //子文件夹
                    string bdFilePath4 = bdFilePath3 + "\\" + item + fileIndex;
                    if (!Directory.Exists(bdFilePath4))
                    {
                        Directory.CreateDirectory(bdFilePath4);
                    }

                    FrmMain.GetSendMsdThred_sd = "0";
                    // Checkpoint: "0" before the pause lets ExistSendSDUp find the worker
                    // stoppable, and a cleared run flag after it ends the thread. With multiplier
                    // 1 the pause is 500 ms; once ExistSendSDUp sets 20 it is 10 s.
                    Thread.Sleep(FrmMain.GetSendMsgThredSleepTine_sd * 500);
                    if (!FrmMain.SendMsgThredLX_sd)
                    {
                        return;
                    }
                    FrmMain.GetSendMsdThred_sd = "1";

                    //处理数据
                    // 1.basedata 基础资料参数库  v10.sqlBak
                    if (Type == "-2")
                    {
                        // "0" as sdOrZd makes the method use the manual markers, and the empty
                        // field list is passed as is. oResult "1" means the table had no rows and
                        // the closing checkpoint is skipped; bResult false means a stop was seen,
                        // and the whole run ends.
                        var result1 = UploadInfoByType(msg, item, bdFilePath3, dtn, weekDateTimeZip, Type, typeName, "", "0", isbakDate, ref fileIndex, ref index, ref bdFilePathName, ref bdFilePath4);
                        if (result1.bResult)
                        {
                            if (UtilityHandler.ToStringEx(result1.oResult) == "1")
                            {
                                FrmMain.GetSendMsdThred_sd = "0";
                                continue;
                            }

                        }
                        else
                        {
                            FrmMain.GetSendMsdThred_sd = "0";
                            return;
                        }
                    }
                    //2.ZM 专卖数据库  shop.sqlbak
                    else if (Type == "-4" || Type == "-5" || Type == "-7")
                    {
                        // These three types need the stored procedure pr_GetTable_Cols1 before a
                        // column list can be read; when it is missing the manual run ends for all
                        // remaining databases without any message.
                        var result5 = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_GetTable_Cols1");
                        if (!result5.bResult)
                        {
                            FrmMain.GetSendMsdThred_sd = "0";
                            return;
                        }

                        // The column list from GetDataField is passed as field, so these types are
                        // the ones that export an explicit column selection rather than an empty
                        // one.
                        string coloumArr = new DBCommonBLL().GetDataField(msg.BdAddr, item);
                        var result6 = UploadInfoByType(msg, item, bdFilePath3, dtn, weekDateTimeZip, Type, typeName, coloumArr, "0", isbakDate, ref fileIndex, ref index, ref bdFilePathName, ref bdFilePath4);
                        if (result6.bResult)
                        {
                            if (UtilityHandler.ToStringEx(result6.oResult) == "1")
                            {
                                FrmMain.GetSendMsdThred_sd = "0";
                                continue;
                            }

                        }
                        else
                        {
                            FrmMain.GetSendMsdThred_sd = "0";
                            return;
                        }
                    }
                    //3.erp  专卖数据库bwerp.sqlbak
                    else if (Type == "-6")
                    {
                        // Same call and result handling as the "-2" branch; only the type code and
                        // type name sent with the upload differ.
                        var result5 = UploadInfoByType(msg, item, bdFilePath3, dtn, weekDateTimeZip, Type, typeName, "", "0", isbakDate, ref fileIndex, ref index, ref bdFilePathName, ref bdFilePath4);
                        if (result5.bResult)
                        {
                            if (UtilityHandler.ToStringEx(result5.oResult) == "1")
                            {
                                FrmMain.GetSendMsdThred_sd = "0";
                                continue;
                            }

                        }
                        else
                        {
                            FrmMain.GetSendMsdThred_sd = "0";
                            return;
                        }
                    }
                    //4.assis 协同数据库 SYv9.sqlbak   AssistData.v6
                    else if (Type == "-3" || Type == "-31")
                    {
                        // "-3" and "-31" share this branch and differ only in the type code sent
                        // with each upload.
                        var result1 = UploadInfoByType(msg, item, bdFilePath3, dtn, weekDateTimeZip, Type, typeName, "", "0", isbakDate, ref fileIndex, ref index, ref bdFilePathName, ref bdFilePath4);
                        if (result1.bResult)
                        {
                            if (UtilityHandler.ToStringEx(result1.oResult) == "1")
                            {
                                FrmMain.GetSendMsdThred_sd = "0";
                                continue;
                            }

                        }
                        else
                        {
                            FrmMain.GetSendMsdThred_sd = "0";
                            return;
                        }
                    }
                    // A type value that matches no branch above reaches this checkpoint without
                    // exporting, leaving empty folders for the table.
                    FrmMain.GetSendMsdThred_sd = "0";
                    Thread.Sleep(FrmMain.GetSendMsgThredSleepTine_sd * 500);
                    if (!FrmMain.SendMsgThredLX_sd)
                    {
                        return;
                    }
                    FrmMain.GetSendMsdThred_sd = "1";
                }

                // Runs only when SupAllCash was listed and its lookup failed in the loop; the
                // matching procedure first fills a work table, which is then exported under the
                // name SupAllCash.
                if (!string.IsNullOrWhiteSpace(itemName))
                {
                    //处理SupAllCash的数据

                    string dtField = string.Empty;
                    string dtTable = string.Empty;
                    // Each type names the procedure whose existence is checked, the call that
                    // fills the work table, and the field list and table read afterwards.
                    if (Type == "-4")
                    {
                        Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_sup_allcash");
                        if (!result.bResult)
                        {
                            UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                            FrmMain.GetSendMsdThred_sd = "0";
                            // This continue belongs to the database loop, so it moves to the next
                            // database and also skips the bakDate save at the end of this
                            // iteration.
                            continue;
                        }

                        // The procedure's date arguments are fixed literals, not the run's dates;
                        // its result is read afterwards from the named work table, not from this
                        // call.
                        new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_sup_allcash '*','%','1900-01-01','2099-12-31 23:59:59.990','2' ");
                        dtField = "sup_no ,new_amt,*";
                        dtTable = "rp_t_supcust_cash_flow_tmp";
                    }

                    //2.zm
                    else if (Type == "-5")
                    {
                        Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_sup_allcash");
                        if (!result.bResult)
                        {
                            UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                            FrmMain.GetSendMsdThred_sd = "0";
                            continue;
                        }

                        // Same procedure, arguments and work table as "-4".
                        new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_sup_allcash '*','%','1900-01-01','2099-12-31 23:59:59.990','2' ");
                        dtField = "sup_no ,new_amt,*";
                        dtTable = "rp_t_supcust_cash_flow_tmp";
                    }

                    else if (Type == "-7")
                    {
                        Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_rpt_suprp_total");
                        if (!result.bResult)
                        {
                            UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                            FrmMain.GetSendMsdThred_sd = "0";
                            continue;

                        }

                        // "-7" uses a different procedure and reads sup_no and pre_pay+settle_amt
                        // as c_pay from tmp_rpt_settletot.
                        new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_rpt_suprp_total'1900-01-01','2099-12-31 23:59:59.990','00','1','*','','%','%' ");
                        dtField = "sup_no,pre_pay+settle_amt as c_pay,*";
                        dtTable = "tmp_rpt_settletot ";
                    }

                    // 1.basedata 基础资料参数库  v10.sqlBak
                    else if (Type == "-2")
                    {
                        Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_sup_allcash");
                        if (!result.bResult)
                        {
                            UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                            FrmMain.GetSendMsdThred_sd = "0";
                            continue;

                        }
                        // Unlike "-4" and "-5" this call passes four arguments, without the
                        // trailing '2'.
                        new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_sup_allcash '*','%','1900-01-01','2099-12-31 23:59:59.990' ");
                        dtField = "sup_no ,new_amt,*";
                        dtTable = "rp_t_supcust_cash_flow_tmp ";

                    }
                    //4.assis 协同数据库 SYv9.sqlbak   AssistData.v6
                    else if (Type == "-3")
                    {
                        Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_sup_allcash");
                        if (!result.bResult)
                        {
                            UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                            FrmMain.GetSendMsdThred_sd = "0";
                            continue;

                        }
                        // "-3" and "-31" pass start and end literals of their own instead of the
                        // range used by the other types.
                        new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_sup_allcash '*','%','2021-01-01','2099-09-29 23:59:59' ");
                        dtField = "sup_no ,new_amt,*";
                        dtTable = "rp_t_supcust_cash_flow_tmp ";

                    }
                    else if (Type == "-31")
                    {
                        Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_sup_allcash");
                        if (!result.bResult)
                        {
                            UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                            FrmMain.GetSendMsdThred_sd = "0";
                            continue;

                        }
                        new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_sup_allcash '*','%','2021-01-01','2099-09-29 23:59:59' ");
                        dtField = "sup_no ,new_amt,*";
                        dtTable = "rp_t_supcust_cash_flow_tmp ";

                    }
                    else
                    {
                        // A type with no SupAllCash rule skips the export and goes to the next
                        // database, again without the bakDate save.
                        FrmMain.GetSendMsdThred_sd = "0";
                        continue;
                    }
                    UtilityMessage.SendMsg(true, "开始获取[" + itemName + "]数据 ");

                    // Same folder and file naming as the table loop, with SupAllCash as the table
                    // name.
                    string bdFilePath3 = bdFilePath2 + "\\" + itemName;
                    if (!Directory.Exists(bdFilePath3))
                    {
                        Directory.CreateDirectory(bdFilePath3);
                    }

                    //初始化下标
                    int index = 1;
                    int fileIndex = 1;

                    //生成压缩文件名称
                    string bdFilePathName = itemName + "_" + fileIndex + ".zip";
                    UtilityMessage.SendMsg(true, "上传压缩文件名称：" + bdFilePathName);


                    //子文件夹
                    string bdFilePath4 = bdFilePath3 + "\\" + itemName + fileIndex;
                    if (!Directory.Exists(bdFilePath4))
                    {
                        Directory.CreateDirectory(bdFilePath4);
                    }

                    // The table variant takes the work-table name and its field list separately,
                    // and its parameter order is existDay then sdOrZd, the reverse of
                    // UploadInfoByType.
                    var result2 = UploadInfoByTypeTable(msg, itemName, bdFilePath3, dtn, weekDateTimeZip, Type, typeName, dtField, dtTable, isbakDate, "0", ref fileIndex, ref index, ref bdFilePathName, ref bdFilePath4);
                    if (result2.bResult)
                    {
                        if (UtilityHandler.ToStringEx(result2.oResult) == "1")
                        {
                            FrmMain.GetSendMsdThred_sd = "0";
                            continue;
                        }
                    }
                    else
                    {
                        FrmMain.GetSendMsdThred_sd = "0";
                        return;
                    }

                    FrmMain.GetSendMsdThred_sd = "0";
                    if (!FrmMain.SendMsgThredLX_sd)
                    {
                        return;
                    }

                }

                #endregion

                // The date seven days back is saved as bakDate after each database through
                // FrmConfig.GetFrmConfigEx, so the next run's isbakDate is measured from it.
                if (!string.IsNullOrWhiteSpace(weekDateTime))
                {
                    frmServerCfg.bakDate = weekDateTime;
                    FrmConfig.GetFrmConfigEx(frmServerCfg);
                }
                FrmMain.GetSendMsdThred_sd = "0";
                if (!FrmMain.SendMsgThredLX_sd)
                {
                    return;
                }
            }
        }


        //获取类型打补丁脚本
        public string TableNameByType(string tableName, out string typeName)
        {
            // Maps a database name to a type code and a type name by substring tests in a fixed
            // order, returning at the first match; the tests are case-sensitive. The code is the
            // integer value of a BwType member as text, which callers compare with strings such as
            // "-2" and "-31". For example "bwsyv9_main" fails the first four groups and matches
            // the fifth, giving BwType.xTSy and "bratera".
            string Type = string.Empty;

            typeName = string.Empty;

            if (tableName.IndexOf("bw9ksyv10_") > -1)
            {
                Type = ((int)BwType.ySy).ToString();
                typeName = "v10";
                return Type;
            }
            // "bwshopfz_01" does not match here, because "bwshop_" needs the underscore right
            // after "bwshop"; it falls to the zmFz group below.
            if (tableName.IndexOf("bwshop_") > -1 || tableName.IndexOf("bwshopsy_") > -1 || tableName.IndexOf("bwyunsy_") > -1 ||
                tableName.IndexOf("bwshopzy_") > -1 || tableName.IndexOf("bwshopgs_") > -1 || tableName.IndexOf("bwyungs_") > -1)
            {
                Type = ((int)BwType.zmSy).ToString();
                typeName = "zm";
                return Type;
            }
            if (tableName.IndexOf("bwposwit_") > -1 || tableName.IndexOf("bwyunposwit_") > -1)
            {
                Type = ((int)BwType.yOnline).ToString();
                typeName = "zy";
                return Type;
            }
            if (tableName.IndexOf("bwshopfz_") > -1 || tableName.IndexOf("bwshopmy_") > -1 || tableName.IndexOf("bwyunfz_") > -1 || tableName.IndexOf("bwyunmy_") > -1)
            {
                Type = ((int)BwType.zmFz).ToString();
                typeName = "zmfz";
                return Type;
            }
            // Eight different prefixes share one type code and type name.
            if (tableName.IndexOf("bw9kbzpro_") > -1 || tableName.IndexOf("bwsyv7_") > -1 || tableName.IndexOf("bwsyv9_") > -1 || tableName.IndexOf("bwhbz7_") > -1 ||
                tableName.IndexOf("bwhzpz7_") > -1 || tableName.IndexOf("bwlyz7_") > -1 || tableName.IndexOf("bwmyz7_") > -1 || tableName.IndexOf("bwnzz7_") > -1)
            {
                Type = ((int)BwType.xTSy).ToString();
                typeName = "bratera";
                return Type;
            }

            if (tableName.IndexOf("bw9kfzpro_") > -1)
            {
                Type = ((int)BwType.xTFz).ToString();
                typeName = "solneria";

                return Type;
            }

            if (tableName.IndexOf("bw9kyypro_") > -1)
            {
                Type = ((int)BwType.xTYy).ToString();
                typeName = "v6yy";
                return Type;
            }

            if (tableName.IndexOf("bwshopmall_") > -1)
            {
                Type = ((int)BwType.zdZx).ToString();
                typeName = "zd";
                return Type;
            }

            if (tableName.IndexOf("bwerp_") > -1)
            {
                Type = ((int)BwType.erp).ToString();
                typeName = "erp";
                return Type;
            }
            // No prefix matched: the user is told, and the empty type returned makes each caller
            // stop its run.
            UtilityMessage.SendMsg(false, "未找到能匹配的数据库(V6/专卖/智云)");
            return Type;
        }

        //根据类型分类获取不同数据--上传表数据
        public Result UploadInfoByTypeTable(ConfigSendMsg msg, string item, string bdFilePath1, string beginTime, string endTime,
                                                         string type, string typeName, string field,string tableName, string existDay, string sdOrZd, ref int fileIndex, ref int index,
                                                         ref string bdFilePathName, ref string bdFilePath2)
        {
            // Exports one work table to CSV, zips the folder holding the CSV and uploads the zip.
            // The result is bResult true with oResult "1" when the table has no rows, bResult
            // false as soon as a checkpoint finds the run flag cleared, and bResult true
            // otherwise, even when zipping yields nothing. sdOrZd "1" selects the automatic
            // thread's markers and any other value the manual ones; unlike UploadInfoByType no
            // lock is taken.
            Result result = new Result();
            //获取数据库-某个表数据
            string ColumnsName = "";
            // Reads field from tableName, such as "sup_no ,new_amt,*" from
            // rp_t_supcust_cash_flow_tmp; item serves only for messages and the file name.
            DataTable dtinfo = new DBCommonBLL().GetDataTable(tableName, msg.BdAddr, field);
            if (dtinfo == null || dtinfo.Rows == null || dtinfo.Rows.Count <= 0)
            {
                UtilityMessage.SendMsg(true, "表[" + item + "]没有数据 ");
                result.bResult = true;
                result.oResult = "1";
                return result;
            }
            // The header line is the column names joined with commas, written without quoting or
            // escaping.
            ColumnsName = GetColumnsByDataTable(dtinfo);
            // For item "SupAllCash", fileIndex 1 and index 1 the name is SupAllCash_1_1.csv,
            // placed in bdFilePath2.
            string filename = item + "_" + fileIndex + "_" + index + ".csv";

            #region 文件创建布局

            // Encoding.UTF8 writes a byte-order mark first, and false overwrites a CSV left by an
            // earlier run on the same day.
            StreamWriter writer = new StreamWriter(Path.Combine(bdFilePath2, filename), false, Encoding.UTF8);

            #endregion

            try
            {
            //列
            writer.WriteLine(ColumnsName);
            //行
            //遍历结果集里的每一行
            int kk = 0;
            UtilityMessage.SendMsg(true, "正在处理表[" + item + "]数据.... ");
            // kk counts rows since the last checkpoint, so the first pause comes just before row
            // 50,001 is written and then every 50,000 rows.
            foreach (DataRow row in dtinfo.Rows)
            {
                // Every 50,000 rows the writer pauses at a stop checkpoint. Returning here closes
                // the StreamWriter and leaves the CSV half written.
                if (kk == 50000)
                {
                    kk = 0;
                    UtilityMessage.SendMsg(true, "正在处理数据.... ");
                    // The automatic thread pauses for GetSendMsgThredSleepTine × 500 ms, the
                    // manual one for GetSendMsgThredSleepTine_sd × 500 ms.
                    if (sdOrZd == "1")
                    {
                        FrmMain.GetSendMsdThred = "0";
                        Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                        if (!FrmMain.SendMsgThredLX)
                        {
                            result.bResult = false;
                            return result;
                        }
                        FrmMain.GetSendMsdThred = "1";
                    }
                    else
                    {
                        FrmMain.GetSendMsdThred_sd = "0";
                        Thread.Sleep(FrmMain.GetSendMsgThredSleepTine_sd * 500);
                        if (!FrmMain.SendMsgThredLX_sd)
                        {
                            result.bResult = false;
                            return result;
                        }
                        FrmMain.GetSendMsdThred_sd = "1";
                    }
                }

                string rowValue = "";
                //遍历数据的列
                for (int j = 0; j < dtinfo.Columns.Count; j++)
                {
                    //判断是否有逗号之类的特殊字符，如果有则用双引号包含.双引号内的逗号特殊字符忽略
                    if (j > 0) rowValue += ",";
                    // DBNull values become empty text. Quotes are doubled and the field is wrapped
                    // in quotes when it holds a comma, quote, CR or LF: He said "hi", ok becomes
                    // "He said ""hi"", ok", while abc stays abc.
                    String rowj = row[j].ToString();
                    rowj = rowj.Replace("\"", "\"\"");
                    if (rowj.Contains(',') || rowj.Contains('\"') || rowj.Contains('\r') || rowj.Contains('\n'))
                        rowj = string.Format("\"{0}\"", rowj);
                    //加上数据
                    rowValue += rowj;
                }

                //把一行数据写入文件
                writer.WriteLine(rowValue);
                kk++;
            }
            // Dispose in finally also releases the file when a checkpoint returns from inside the
            // loop.
            writer.Close();
            }
            finally
            {
                writer.Dispose();
            }

            // Three checkpoints follow, after writing, after zipping and after uploading; each
            // marks "0", pauses, returns false on a cleared flag and marks "1" again.
            if (sdOrZd == "1")
            {
                FrmMain.GetSendMsdThred = "0";
                Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                if (!FrmMain.SendMsgThredLX)
                {
                    result.bResult = false;
                    return result;
                }
                FrmMain.GetSendMsdThred = "1";
            }
            else
            {
                FrmMain.GetSendMsdThred_sd = "0";
                Thread.Sleep(FrmMain.GetSendMsgThredSleepTine_sd * 500);
                if (!FrmMain.SendMsgThredLX_sd)
                {
                    result.bResult = false;
                    return result;
                }
                FrmMain.GetSendMsdThred_sd = "1";
            }
            UtilityMessage.SendMsg(true, "新增压缩文件[" + bdFilePathName + "] ");
           
            // bdFilePath1 is the folder that receives the zip and bdFilePath2 the subfolder whose
            // files are zipped; a null result, from a missing folder or a zip failure, returns
            // true without oResult, so the caller treats the table as done.
            byte[] myFileData = SaveZip(bdFilePath1, bdFilePath2, bdFilePathName);
            if (null == myFileData)
            {
                result.bResult = true;
                return result;
            }
            if (sdOrZd == "1")
            {
                FrmMain.GetSendMsdThred = "0";
                Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                if (!FrmMain.SendMsgThredLX)
                {
                    result.bResult = false;
                    return result;
                }
                FrmMain.GetSendMsdThred = "1";
            }
            else
            {
                FrmMain.GetSendMsdThred_sd = "0";
                Thread.Sleep(FrmMain.GetSendMsgThredSleepTine_sd * 500);
                if (!FrmMain.SendMsgThredLX_sd)
                {
                    result.bResult = false;
                    return result;
                }
                FrmMain.GetSendMsdThred_sd = "1";
            }
            // The whole zip is sent as Base64 text inside JSON, about four thirds of the zip's
            // size.
            string Json = Convert.ToBase64String(myFileData);

            // The CSV path is passed so UploadDataFile can delete it after a successful reply; the
            // zip stays on disk, and the upload's outcome does not change this method's result.
            UploadDataFile(Json, bdFilePath1, bdFilePathName, beginTime, endTime, type, typeName, msg, item, Path.Combine(bdFilePath2, filename), existDay);
            
            UtilityMessage.SendMsg(true, "--------------------");
            if (sdOrZd == "1")
            {
                FrmMain.GetSendMsdThred = "0";
                Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                if (!FrmMain.SendMsgThredLX)
                {
                    result.bResult = false;
                    return result;
                }
                FrmMain.GetSendMsdThred = "1";
            }
            else
            {
                FrmMain.GetSendMsdThred_sd = "0";
                Thread.Sleep(FrmMain.GetSendMsgThredSleepTine_sd * 500);
                if (!FrmMain.SendMsgThredLX_sd)
                {
                    result.bResult = false;
                    return result;
                }
                FrmMain.GetSendMsdThred_sd = "1";
            }
            result.bResult = true;
            return result;
        }

        //从DataTable获取列名
        public static string GetColumnsByDataTable(DataTable dt)
        {
            // Joins the column names in column order with commas: columns a, b, c give "a,b,c". A
            // table with no columns returns null, not an empty string.
            string Columns = null;
            if (dt.Columns.Count > 0)
            {
                int columncount = 0;
                columncount = dt.Columns.Count;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (i == 0)
                    {
                        Columns = dt.Columns[i].ColumnName;
                    }
                    else
                    {
                        Columns = Columns + ',' + dt.Columns[i].ColumnName;
                    }
                }
            }
            return Columns;
        }

        //根据类型分类获取不同数据
        public Result UploadInfoByType(ConfigSendMsg msg, string item, string bdFilePath1, string beginTime, string endTime,
                                                         string type, string typeName, string field, string sdOrZd, string existDay, ref int fileIndex, ref int index,
                                                         ref string bdFilePathName, ref string bdFilePath2)
        {
            
            // Exports one database table to CSV, zips it and uploads it, returning the same
            // results as UploadInfoByTypeTable. lockobj1 is held through the export, the zip, the
            // upload and every checkpoint pause, so a second worker that reaches this method waits
            // here for the whole time.
            lock (lockobj1)
            {
                Result result = new Result();
                //获取数据库-某个表数据
                string ColumnsName = "";
                // field is empty except for types "-4", "-5" and "-7", which pass the column list
                // from GetDataField.
                DataTable dtinfo = new DBCommonBLL().GetDataTable(item, msg.BdAddr, field);

                // The marker goes to "0" after the query and returns to "1" only at the flag check
                // that follows the header.
                if (sdOrZd == "1")
                {
                    FrmMain.GetSendMsdThred = "0";
                }
                else
                    FrmMain.GetSendMsdThred_sd = "0";

                // An empty table is reported as a prompt (false) and returns oResult "1", which
                // makes the caller skip its closing checkpoint.
                if (dtinfo == null || dtinfo.Rows == null || dtinfo.Rows.Count <= 0)
                {
                    UtilityMessage.SendMsg(false, "提示：未获取到表[" + item + "]数据 ");
                    result.bResult = true;
                    result.oResult = "1";
                    return result;
                }
                // The header here comes from DBCommonBLL's column join, not from the static method
                // in this class.
                ColumnsName = new DBCommonBLL().GetColumnsByDataTable(dtinfo);

                // For pos_t_vip_info the table is read again with vip_sfz selected as
                // vip_sfz+'\t', so each value in the CSV ends in a tab character while the header
                // keeps the plain names; Replace changes every occurrence of the text vip_sfz in
                // the column list.
                if (item == "pos_t_vip_info")
                {
                    dtinfo = new DBCommonBLL().GetDataTableAll(item, msg.BdAddr, ColumnsName.Replace("vip_sfz", "vip_sfz+'\t' as vip_sfz"));
                }

                // With the ref values left at 1 the name is always <table>_1_1.csv.
                string filename = item + "_" + fileIndex + "_" + index + ".csv";

                #region 文件创建布局

                // Overwrites any CSV of the same name, written as UTF-8 with a byte-order mark.
                StreamWriter writer = new StreamWriter(Path.Combine(bdFilePath2, filename), false, Encoding.UTF8);

                #endregion

                try
                {

                //列
                writer.WriteLine(ColumnsName);
                //行
                //遍历结果集里的每一行
                int kk = 0;
                UtilityMessage.SendMsg(true, "正在处理表[" + item + "]数据.... ");

                // One flag check after the header: a cleared flag returns false and leaves a CSV
                // that holds only the header line.
                if (sdOrZd == "1")
                {
                    if (!FrmMain.SendMsgThredLX)
                    {
                        result.bResult = false;
                        return result;
                    }
                    FrmMain.GetSendMsdThred = "1";
                }
                else
                {
                    if (!FrmMain.SendMsgThredLX_sd)
                    {
                        result.bResult = false;
                        return result;
                    }
                    FrmMain.GetSendMsdThred_sd = "1";
                }

                foreach (DataRow row in dtinfo.Rows)
                {
                    // Every 50,000 rows the worker pauses at a checkpoint; a cleared flag returns
                    // false with the CSV written only up to this row.
                    if (kk == 50000)
                    {
                        kk = 0;
                        UtilityMessage.SendMsg(true, "正在处理数据.... ");
                        if (sdOrZd == "1")
                        {
                            FrmMain.GetSendMsdThred = "0";
                            Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                            if (!FrmMain.SendMsgThredLX)
                            {
                                result.bResult = false;
                                return result;
                            }
                            FrmMain.GetSendMsdThred = "1";
                        }
                        else
                        {
                            FrmMain.GetSendMsdThred_sd = "0";
                            Thread.Sleep(FrmMain.GetSendMsgThredSleepTine_sd * 500);
                            if (!FrmMain.SendMsgThredLX_sd)
                            {
                                result.bResult = false;
                                return result;
                            }
                            FrmMain.GetSendMsdThred_sd = "1";
                        }
                    }

                    string rowValue = "";
                    //遍历数据的列
                    for (int j = 0; j < dtinfo.Columns.Count; j++)
                    {
                        //判断是否有逗号之类的特殊字符，如果有则用双引号包含.双引号内的逗号特殊字符忽略
                        if (j > 0) rowValue += ",";
                        // Same quoting as the table variant: quotes doubled, and the field wrapped
                        // in quotes when it holds a comma, quote, CR or LF.
                        String rowj = row[j].ToString();
                        rowj = rowj.Replace("\"", "\"\"");
                        if (rowj.Contains(',') || rowj.Contains('\"') || rowj.Contains('\r') || rowj.Contains('\n'))
                            rowj = string.Format("\"{0}\"", rowj);
                        //加上数据
                        rowValue += rowj;
                    }

                    //把一行数据写入文件
                    writer.WriteLine(rowValue);
                    kk++;
                }
                writer.Close();
                }
                finally
                {
                    writer.Dispose();
                }

                // Checkpoint after the CSV is complete and before zipping.
                if (sdOrZd == "1")
                {
                    FrmMain.GetSendMsdThred = "0";
                    Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                    if (!FrmMain.SendMsgThredLX)
                    {
                        result.bResult = false;
                        return result;
                    }
                    FrmMain.GetSendMsdThred = "1";
                }
                else
                {
                    FrmMain.GetSendMsdThred_sd = "0";
                    Thread.Sleep(FrmMain.GetSendMsgThredSleepTine_sd * 500);
                    if (!FrmMain.SendMsgThredLX_sd)
                    {
                        result.bResult = false;
                        return result;
                    }
                    FrmMain.GetSendMsdThred_sd = "1";
                }
                UtilityMessage.SendMsg(true, "新增压缩文件[" + bdFilePathName + "] ");

                //压缩文件
                byte[] myFileData = SaveZip(bdFilePath1, bdFilePath2, bdFilePathName);
                // A null zip returns true without oResult, so the caller goes on to its own
                // checkpoint and the next table.
                if (null == myFileData)
                {
                    result.bResult = true;
                    return result;
                }

                // Checkpoint between zipping and uploading.
                if (sdOrZd == "1")
                {
                    FrmMain.GetSendMsdThred = "0";
                    Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                    if (!FrmMain.SendMsgThredLX)
                    {
                        result.bResult = false;
                        return result;
                    }
                    FrmMain.GetSendMsdThred = "1";
                }
                else
                {
                    FrmMain.GetSendMsdThred_sd = "0";
                    Thread.Sleep(FrmMain.GetSendMsgThredSleepTine_sd * 500);
                    if (!FrmMain.SendMsgThredLX_sd)
                    {
                        result.bResult = false;
                        return result;
                    }
                    FrmMain.GetSendMsdThred_sd = "1";
                }
                string Json = Convert.ToBase64String(myFileData);

                // existDay selects the upload endpoint inside UploadDataFile, and the CSV path
                // lets it delete the file after success.
                UploadDataFile(Json, bdFilePath1, bdFilePathName, beginTime, endTime, type, typeName, msg, item, Path.Combine(bdFilePath2, filename), existDay);
                UtilityMessage.SendMsg(true, "--------------------");
                // Last checkpoint; reaching the end returns true whether or not the upload itself
                // succeeded.
                if (sdOrZd == "1")
                {
                    FrmMain.GetSendMsdThred = "0";
                    Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                    if (!FrmMain.SendMsgThredLX)
                    {
                        result.bResult = false;
                        return result;
                    }
                    FrmMain.GetSendMsdThred = "1";
                }
                else
                {
                    FrmMain.GetSendMsdThred_sd = "0";
                    Thread.Sleep(FrmMain.GetSendMsgThredSleepTine_sd * 500);
                    if (!FrmMain.SendMsgThredLX_sd)
                    {
                        result.bResult = false;
                        return result;
                    }
                    FrmMain.GetSendMsdThred_sd = "1";
                }
                result.bResult = true;
                return result;
            }
     
        }

        /// <summary>
        /// 上传压缩包到云端
        /// </summary>
        public void UploadDataFile(string MyData, string filename, string bdFilePathName, string beginTime, string endTime,
                                    string type, string typeName, ConfigSendMsg msg, string table, string bdFilePath,string existDay)
        {

            // Posts one zip and, when the reply reports success, deletes the local CSV named in
            // bdFilePath. The filename parameter receives the table folder and appears only in
            // error messages. Nothing is returned; an empty reply or one that fails to parse
            // produces at most a message.
            lock (lockobj)
            {
                UtilityMessage.SendMsg(true, "开始上传压缩文件[" + bdFilePathName + "] ");

                // json_data carries the Base64 zip, object_id the type name, soft_id the
                // database's key, data_table the table name, object_name the zip name, VerType the
                // type code and DB the database name.
                UploadFileParam uploadParam = new UploadFileParam();
                //文件base64字符串
                uploadParam.json_data = MyData;
                //数据库类型
                uploadParam.object_id = typeName;

                uploadParam.soft_id = msg.ompanyId;
                //需要建立的表名
                uploadParam.data_table =table;
                uploadParam.cust_name = msg.CustName;
                uploadParam.begin_time = beginTime;
                uploadParam.end_time = endTime;
                //文件名称
                uploadParam.object_name = bdFilePathName;
                uploadParam.VerType = type;
                //AA-数据库名称
                uploadParam.DB = msg.BdName;
                // UpCheckParam derives eih from the serialized parameters, and eih is sent with
                // the request alongside the same parameters.
                string val = string.Empty;
                //获取参数
                var eih = new HashEncode().UpCheckParam(JsonHelp.ToString(uploadParam), out val);
                Log.WriteDebug(typeof(FrmMain), "上传文件json：" + JsonHelp.ToString(uploadParam));

                string resultJson = string.Empty;
                // existDay "1" selects UploadDataFiles and any other value UploadDataFile; the
                // base address comes from FrmMain.configSendMsg, so it is whatever the most recent
                // start published.
                if (existDay != "1")
                    resultJson = Post.PostSendByHeard(FrmMain.configSendMsg.sendMsgURL + "/Upload/UploadDataFile", JsonHelp.ToString(uploadParam), eih, "POST", "sg");
                else
                    resultJson = Post.PostSendByHeard(FrmMain.configSendMsg.sendMsgURL + "/Upload/UploadDataFiles", JsonHelp.ToString(uploadParam), eih, "POST", "sg");

                try
                {
                    // An empty reply skips the parsing and the deletion, and no message is shown.
                    if (!string.IsNullOrWhiteSpace(resultJson))
                    {
                        // Only b_result true deletes the CSV; a reply that cannot be parsed as
                        // ResultByT<object> ends up in the catch, where the raw reply is logged
                        // and shown.
                        var re = JsonHelp.ToObject<ResultByT<object>>(resultJson);
                        UtilityMessage.SendMsg(true, "上传文件返回[" + re.b_result + "] [" + re.err_code + "]" + re.err_mag);
                        if (re.b_result)
                        {
                            if (File.Exists(bdFilePath))
                                File.Delete(bdFilePath);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), "上传文件异常：本地文件地址:" + filename + "，压缩文件：" + bdFilePathName);
                    Log.WriteLog(typeof(FrmMain), "上传文件异常：" + resultJson);
                    Log.WriteLog(typeof(FrmMain), ex);
                    UtilityMessage.SendMsg(false, "上传文件异常：本地文件地址:" + filename + "，压缩文件：" + bdFilePathName + " , 远程返回：" + resultJson + " ; " + ex.Message);
                }
            }
        }

        //保存文件到本地
        public void SaveFile(string dtJson, string filename, string bdFilePath2)
        {
            #region 文件创建布局

            // Writes dtJson as text to bdFilePath2\filename, deleting an existing file of that
            // name first.
            filename = Path.Combine(bdFilePath2, filename);
            if (System.IO.File.Exists(filename))
                System.IO.File.Delete(filename);
            System.IO.File.WriteAllText(filename, dtJson);

            #endregion

        }

        //压缩成单个文件
        public byte[] SaveZip(string bdFilePath1, string bdFilePath2, string bdFilePathName)
        {
            //带目录的压缩包路径
            string bdFilePath = Path.Combine(bdFilePath1, bdFilePathName);
            // Removes an earlier zip of the same name, then zips every file in bdFilePath2 into
            // bdFilePath1\bdFilePathName and returns its bytes, or null when the folder is missing
            // or zipping fails.
            if (System.IO.File.Exists(bdFilePath))
                System.IO.File.Delete(bdFilePath);

            //压缩
            byte[] myFileData = CreateZipFileAll(bdFilePath2, bdFilePath);

            return myFileData;
        }

        /// <summary>
        /// 下载指定的文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static byte[] DownloadFile(string filePath, string outFile)
        {
            // Compresses filePath into outFile with Zip.CompressDirectory, passing the bin folder
            // under the path HostingEnvironment.MapPath("~") returns and a fixed password string,
            // then returns the file's bytes; the result is null when outFile was not created, and
            // exceptions are logged and rethrown.
            byte[] dataByte = null;
            try
            {
                string file = HostingEnvironment.MapPath("~");
                Zip.CompressDirectory(filePath, outFile, Path.Combine(file, "bin"), "ZIP_PASSWORD_PLACEHOLDER");

                if (File.Exists(outFile))
                {
                    dataByte = FileToByte(outFile);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                throw ex;
            }
            return dataByte;
        }
        /// <summary>
        /// 单个文件压缩
        /// </summary>
        private byte[] CreateZipFile(string filesPath, string zipFilePath)
        {
            // Zips one file into zipFilePath as a single entry named by the file name alone and
            // returns the zip's bytes; any exception is reported, logged and turned into null.
            byte[] dataByte = null;
            try
            {
                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipoutputstream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zipFilePath)))
                {
                    // SharpZipLib accepts levels 0 to 9, and 9 asks for the strongest compression.
                    zipoutputstream.SetLevel(9); //压缩质量和压缩速度的平衡点

                    byte[] buffer = new byte[4096];
                    ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Path.GetFileName(filesPath));

                    entry.DateTime = DateTime.Now;
                    zipoutputstream.PutNextEntry(entry);

                    using (FileStream fs = File.OpenRead(filesPath))
                    {
                        int sourceBytes;
                        // The loop stops when Read returns 0; that last zero-length Write adds
                        // nothing to the entry.
                        do
                        {
                            sourceBytes = fs.Read(buffer, 0, buffer.Length);
                            zipoutputstream.Write(buffer, 0, sourceBytes);
                        } while (sourceBytes > 0);
                    }
                    // The archive must be finished and closed before FileToByte reads it back
                    // below.
                    zipoutputstream.Finish();
                    zipoutputstream.Close();
                }

                if (File.Exists(zipFilePath))
                {
                    dataByte = FileToByte(zipFilePath);
                }
            }
            catch (Exception ex)
            {
                UtilityMessage.SendMsg(false, "处理过程中出现异常 :" + ex.Message);
                Log.WriteLog(typeof(FrmMain), ex);
            }
            return dataByte;
        }

        /// <summary>
        /// 指定的文件（夹）压缩
        /// </summary>
        private byte[] CreateZipFileAll(string filesPath, string zipFilePath)
        {
            // Zips only the top-level files of filesPath into zipFilePath, with each entry named
            // by the file name alone, so the archive is flat; an empty folder gives an archive
            // with no entries. Returns the zip's bytes, or null when the folder is missing or an
            // exception occurs.
            byte[] dataByte = null;
            if (!Directory.Exists(filesPath))
            {
                UtilityMessage.SendMsg(false, "找不到目录:" + filesPath);
                return null;
            }
            try
            {
                // The file list is taken once, before the zip is created, so the zip being written
                // is never part of it as long as it lies outside filesPath.
                string[] filenames = Directory.GetFiles(filesPath);
                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipoutputstream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zipFilePath)))
                {
                    zipoutputstream.SetLevel(9); //压缩质量和压缩速度的平衡点

                    byte[] buffer = new byte[4096];
                    foreach (string file in filenames)
                    {
                        UtilityMessage.SendMsg(true, "压缩文件:" + file);
                        ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Path.GetFileName(file));

                        // Each entry is stamped with the time of zipping, not the file's own time.
                        entry.DateTime = DateTime.Now;
                        zipoutputstream.PutNextEntry(entry);

                        using (FileStream fs = File.OpenRead(file))
                        {
                            int sourceBytes;
                            do
                            {
                                sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                zipoutputstream.Write(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                        }
                    }
                    zipoutputstream.Finish();
                    zipoutputstream.Close();
                }
                // The bytes are read back from disk after the stream has been closed.
                if (File.Exists(zipFilePath))
                {
                    dataByte = FileToByte(zipFilePath);
                }
            }
            catch (Exception ex)
            {
                UtilityMessage.SendMsg(false, "处理过程中出现异常 :" + ex.Message);
                Log.WriteLog(typeof(FrmMain), ex);
            }
            return dataByte;
        }

        /// <summary>
        /// 解压缩zip文件到当前文件夹
        /// </summary>
        /// <param name="zipFilePath"></param>
        public void UnZipFile(string zipFilePath)
        {
            // Extracts every entry under the process's working directory, not beside the zip; a
            // missing zip only produces a message.
            if (!File.Exists(zipFilePath))
            {
                UtilityMessage.SendMsg(false, "找不到目录:" + zipFilePath);
                return;
            }
            string baseDir = Path.GetFullPath(Directory.GetCurrentDirectory());
            // The prefix ends in a separator so that a folder sharing the start of the name, such
            // as work2 next to a base named work, fails the StartsWith test.
            string basePrefix = baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseDir : baseDir + Path.DirectorySeparatorChar;
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipiinputstream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath)))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
                while ((entry = zipiinputstream.GetNextEntry()) != null)
                {
                    Console.WriteLine(entry.Name);

                    // An entry such as "..\x.txt" resolves outside the base and is skipped; the
                    // comparison ignores case.
                    string targetPath = Path.GetFullPath(Path.Combine(baseDir, entry.Name));
                    if (!targetPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    string directorName = Path.GetDirectoryName(entry.Name);
                    string fileName = Path.GetFileName(entry.Name);
                    // The parent folder is created for nested entries; for "a.txt" the directory
                    // part is empty and nothing is created.
                    if (directorName.Length > 0)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                    }
                    // Directory entries have an empty file name and produce only folders; files
                    // are copied in 2 KB blocks until Read returns 0, and File.Create overwrites
                    // an existing file.
                    if (fileName != String.Empty)
                    {
                        using (FileStream streamWriter = File.Create(targetPath))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = zipiinputstream.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 文件流转byte
        /// </summary>
        /// <param name="filePath">文件路径</param>
        public static byte[] FileToByte(string filePath)
        {
            byte[] buffer = null;
            try
            {
                // FileShare.Read lets other readers keep the file open; on any failure the
                // exception is logged and null is returned, so every caller must allow for null.
                using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BinaryReader binaryReader = new BinaryReader(fileStream);
                    // The length is cast to int, so this reads files of up to int.MaxValue bytes
                    // in a single call.
                    byte[] data = binaryReader.ReadBytes((int)(fileStream.Length));
                    binaryReader.Close();
                    fileStream.Close();
                    buffer = data;
                    return buffer;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
            return buffer;
        }
        /// <summary>
        /// 判断手动上传是否运行，运行：先结束，再重置线程，不运行：什么都不处理
        /// </summary>
        public void ExistSendSDUp()
        {
            // Stops a running manual worker; it acts only when FrmMain.configSendMsg exists,
            // sendMsg is "1" and the list is not empty, and returns at once otherwise. It polls
            // every 100 ms until GetSendMsdThred_sd reads "0", clears SendMsgThredLX_sd, raises
            // the multiplier to 20 so checkpoints pause 10 s, checks "0" again after one second,
            // then aborts the old thread. An automatic start also sets sendMsg to "1", so that
            // alone is enough to enter the wait.
            try
            {
                if (FrmMain.configSendMsg != null)
                {
                    if (FrmMain.configSendMsg.sendMsg == "1")
                    {
                        if (FrmMain.configSendMsg.sendMsgList != null && FrmMain.configSendMsg.sendMsgList.Count > 0)
                        {
                            bool zxs = true;
                            int x = 0;
                            UtilityMessage.SendMsg(true, "正在重启上传，请稍等......");
                            // The wait has no time limit; it lasts as long as the worker stays at
                            // "1", for example through a long query.
                            while (zxs)
                            {
                                //根据该控制标志判断线程是否已经停止1，停止，0未停止
                                if (FrmMain.GetSendMsdThred_sd == "0")
                                {
                                    //通知线程停止
                                    FrmMain.SendMsgThredLX_sd = false;
                                    //修改沉睡时间,已修改沉睡时间，可尽快结束上传进程
                                    FrmMain.GetSendMsgThredSleepTine_sd = 20;
                                    Thread.Sleep(1000);
                                    // If the worker has gone back to "1" within that second,
                                    // polling goes on with the flags still cleared.
                                    if (FrmMain.GetSendMsdThred_sd == "0")
                                    {
                                        //通知线程停止
                                        FrmMain.SendMsgThredLX_sd = false;
                                        FrmMain.GetSendMsgThredSleepTine_sd = 20;
                                        zxs = false;
                                        break;
                                    }
                                }

                                // With 100 ms between passes, the waiting message repeats about
                                // every five seconds, once per 50 passes.
                                if (x % 50 == 0 || x == 0)
                                {
                                    UtilityMessage.SendMsg(true, "因为上传已更新，正在重启上传，请稍等......");
                                }
                                x++;
                                Thread.Sleep(100);
                            }
                            // Abort is called whenever the field holds a thread, even one that has
                            // already returned; an exception from it is logged and the stop still
                            // counts as done.
                            try
                            {
                                //关闭原来的线程
                                if (FrmMain.thSendMsg_sd != null)
                                    FrmMain.thSendMsg_sd.Abort();
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(typeof(FrmMain), ex);
                            }
                            finally
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// 判断自动上传是否运行，运行：先结束，再重置线程，不运行：什么都不处理
        /// </summary>
        public void ExistSendZDUp()
        {
            // Same stop routine for the automatic worker, using the fields without the "_sd"
            // suffix; it shows no message on entry, only the repeated waiting text and a closing
            // message once the worker is found stoppable twice.
            try
            {
                if (FrmMain.configSendMsg != null)
                {
                    if (FrmMain.configSendMsg.sendMsg == "1")
                    {
                        if (FrmMain.configSendMsg.sendMsgList != null && FrmMain.configSendMsg.sendMsgList.Count > 0)
                        {
                            bool zxs = true;
                            int x = 0;
                            while (zxs)
                            {
                                //根据该控制标志判断线程是否已经停止1，停止，0未停止
                                if (FrmMain.GetSendMsdThred == "0")
                                {
                                    //通知线程停止
                                    FrmMain.SendMsgThredLX = false;
                                    //修改沉睡时间,已修改沉睡时间，可尽快结束上传进程
                                    FrmMain.GetSendMsgThredSleepTine = 20;
                                    // LDSendMsgRun sets "0" before its waits for the scheduled
                                    // time, so a stop issued between daily runs finds the marker
                                    // there.
                                    Thread.Sleep(1000);
                                    if (FrmMain.GetSendMsdThred == "0")
                                    {
                                        //通知线程停止
                                        FrmMain.SendMsgThredLX = false;
                                        FrmMain.GetSendMsgThredSleepTine = 20;
                                        zxs = false;
                                        UtilityMessage.SendMsg(true, "上传文件已关闭");
                                        break;
                                    }
                                }

                                if (x % 50 == 0 || x == 0)
                                {
                                    UtilityMessage.SendMsg(true, "因为自动上传时间已更新，正在重启自动上传，请稍等......");
                                }
                                x++;
                                Thread.Sleep(100);
                            }
                            try
                            {
                                //关闭原来的线程
                                if (FrmMain.thSendMsg != null)
                                    FrmMain.thSendMsg.Abort();
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(typeof(FrmMain), ex);
                            }
                            finally
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
            finally
            {
            }
        }

        //启动自动上传
        public void QiDongZiDongShangChuan(ref string isSaveInfo)
        {
            // Same preparation as the manual start, with these differences: saveInfo must be "1",
            // DBUser is used as given, the connect timeout is 180 seconds, and LDSendMsgRun runs
            // on a foreground thread. GetSendMsdThred is not reset before Start.
            try
            {
                //判断线程是否运行
                this.ExistSendZDUp();

                UtilityMessage.SendMsg(true, "开始获取数据库表信息...");
                PosWebApiSrvConfig frmServerCfg = new PosWebApiSrvConfig();

                if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))
                {
                    //存在【ConfigEx.xml】文件
                    BLUitils.GetFrmServerCfgEx("1");
                    frmServerCfg = BLUitils.GetFrmServerCfgEx("1");
                    // saveInfo other than "1", blank included, means automatic upload is switched
                    // off, and the start ends with a prompt.
                    if (frmServerCfg.saveInfo != "1")
                    {
                        UtilityMessage.SendMsg(false, "提示：自动数据备份上传 已关闭，如需再次使用，请在数据备份上传 界面开启");
                        return;
                    }
                }
                else
                {
                    UtilityMessage.SendMsg(false, "提示：请在数据备份上传 界面 按要求进行 相关参数配置，比如：数据库、表的选择等");
                    return;
                }

                if (string.IsNullOrWhiteSpace(frmServerCfg.DBList))
                {
                    UtilityMessage.SendMsg(false, "提示：请在数据备份上传 界面 按要求进行 相关参数配置，比如：数据库、表的选择等");
                    return;
                }

                if (string.IsNullOrWhiteSpace(frmServerCfg.tableName))
                {
                    UtilityMessage.SendMsg(false, "提示：请在数据备份上传 界面 按要求进行 相关参数配置，比如：数据库、表的选择等");
                    return;
                }

                //获取所有表
                configTableList = JsonHelp.ToObject<List<string>>(frmServerCfg.tableName);

                if (configTableList == null || configTableList.Count <= 0)
                {
                    UtilityMessage.SendMsg(false, "提示：请在数据备份上传 界面 按要求进行 相关参数配置，比如：数据库、表的选择等 ");
                    return;
                }

                //获取数据库IP
                string serIP = frmServerCfg.DBIP;

                //获取数据库连接账号
                string serUser = frmServerCfg.DBUser;

                //获取数据库连接密码
                string serPwd = string.Empty;//如果没有初始化数据，就可以删除掉
                if (!string.IsNullOrWhiteSpace(frmServerCfg.DBPwd))
                {
                    serPwd = frmServerCfg.DBPwd;
                }

                ShuJuKuList = JsonHelp.ToObject<List<string>>(frmServerCfg.DBList);

                if (ShuJuKuList == null || ShuJuKuList.Count <= 0)
                {
                    UtilityMessage.SendMsg(false, "提示：未获取到数据库名称，请在数据备份上传 界面 按要求进行 相关参数配置，比如：数据库、表的选择等 ");
                    return;
                }
                List<ConfigSendMsg> configSendMsgList = new List<ConfigSendMsg>();
                UtilityMessage.SendMsg(true, "获取数据库表信息...");
                foreach (string sQLBHData in ShuJuKuList)
                {
                    if (string.IsNullOrWhiteSpace(sQLBHData))
                    {
                        continue;
                    }
                    // Connect Timeout of 180 seconds, against 20 for the manual start.
                    string dBAdrr = string.Format("server={0};database={1};uid={2};pwd={3};Connect Timeout=180", serIP, sQLBHData, serUser, serPwd);

                    string error = string.Empty;
                    Result ress = new DBCommonBLL().GetCustomer(dBAdrr, out error);
                    if (string.IsNullOrWhiteSpace(error))
                    {
                        error = "无";
                    }

                    Result result = new DBCommonBLL().CheckServiceSiteReturn(dBAdrr);
                    string key = string.Empty;
                    if (result.bResult)
                    {
                        // The key passes through ToStringEx here; the manual path assigns
                        // result.key directly.
                        key = UtilityHandler.ToStringEx(result.key);
                    }
                    if (string.IsNullOrWhiteSpace(key))
                    {
                        UtilityMessage.SendMsg(true, "数据库[" + sQLBHData + "]没有对应的狗号...");
                        continue;
                    }

                    ConfigSendMsg configSendMsg = new ConfigSendMsg();
                    configSendMsg.ompanyId = key;
                    configSendMsg.BdAddr = dBAdrr;
                    configSendMsg.BdName = sQLBHData;
                    configSendMsg.CustName = error;
                    configSendMsgList.Add(configSendMsg);
                }
                // Replaces the shared job object, so the manual worker's later reads of
                // FrmMain.configSendMsg also see this list and URL.
                FrmMain.configSendMsg = new ConfigSendMsgSer();
                FrmMain.configSendMsg.sendMsgList = configSendMsgList;
                FrmMain.configSendMsg.sendMsg = "1";
                FrmMain.configSendMsg.sendMsgTime = frmServerCfg.bakTime;
                FrmMain.configSendMsg.sendMsgURL = txtPostUrl;

                //定时任务,异步
                FrmMain.GetSendMsgThredSleepTine = 1;
                // The run flag is set before Start so the worker's first check passes, and
                // multiplier 1 gives 500 ms checkpoints.
                FrmMain.SendMsgThredLX = true;
                FrmMain.thSendMsg = new Thread(() =>
                {
                    try
                    {
                        LDSendMsgRun();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(FrmMain), ex);
                    }
                });
                // Not a background thread, so it keeps the process alive while it sleeps until the
                // scheduled time.
                FrmMain.thSendMsg.Start();
                isSaveInfo = "1";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
                UtilityMessage.SendMsg(false, "上传文件异常： " + ex.Message);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Daily scheduler for the automatic worker: it first waits for the next occurrence of
        /// sendMsgTime, then repeats a cycle of exporting every database, saving bakDate and
        /// sleeping until the same time on the next day. When the run flag is cleared it leaves the
        /// cycle and checks once an hour whether the flag has been set again; if so it starts a new
        /// cycle at once, without the initial wait. Each return ends the thread for good.
        /// </summary>
        public void LDSendMsgRun()
        {
            DateTime dt = System.DateTime.Now; //当前时间;
            // sendMsgTime is appended to today's date and parsed, so it must be text that
            // Convert.ToDateTime reads as a time of day.
            DateTime upTime = System.Convert.ToDateTime(dt.ToString("yyyy-MM-dd") + " " + FrmMain.configSendMsg.sendMsgTime);

            //计算距离上传时间的毫秒数
            TimeSpan tSpan = upTime - dt;
            int upMill = UtilityHandler.ToIntEx(tSpan.TotalMilliseconds);
            // With sendMsgTime "02:00": at 01:30 the gap is 1,800,000 ms, a 30-minute wait; at
            // 03:00 it is negative, so the else branch waits for 02:00 the next day, 82,800,000
            // ms.
            if (upMill > 0)           //未到发送消息时间
            {
                UtilityMessage.SendMsg(true, "自动上传时间：" + FrmMain.configSendMsg.sendMsgTime);
                FrmMain.GetSendMsdThred = "0";
                Thread.Sleep(upMill);
                // A stop requested during the wait ends the thread before any upload.
                if (!FrmMain.SendMsgThredLX)
                {
                    return;
                }
                FrmMain.GetSendMsdThred = "1";
            }
            else                    //到发送消息时间
            {
                DateTime upTimeTwo = dt.AddDays(1);
                DateTime upTimezhen = System.Convert.ToDateTime(upTimeTwo.ToString("yyyy-MM-dd") + " " + FrmMain.configSendMsg.sendMsgTime);
                TimeSpan tSpanzhen = upTimezhen - dt;
                int upMillzhen = UtilityHandler.ToIntEx(tSpanzhen.TotalMilliseconds);
                if (upMillzhen > 0)
                {
                    UtilityMessage.SendMsg(true, "自动上传时间：" + FrmMain.configSendMsg.sendMsgTime);
                    FrmMain.GetSendMsdThred = "0";
                    Thread.Sleep(upMillzhen);
                    if (!FrmMain.SendMsgThredLX)
                    {
                        return;
                    }
                    FrmMain.GetSendMsdThred = "1";
                }

            }
            while (true)
            {
                Log.WriteLog(typeof(FrmMain), "上传文件线程轮询");
                // One pass of this loop is one daily cycle; leaving it needs a cleared run flag.
                while (FrmMain.SendMsgThredLX)
                {
                    //赋值状态||开始上传
                    FrmMain.GetSendMsdThred = "1";
                    Log.WriteLog(typeof(FrmMain), "定时上传文件开始SendMsgThredLX：" + FrmMain.SendMsgThredLX);

                    // The configuration is read again each cycle, so the bakDate saved by the
                    // previous cycle feeds this cycle's isbakDate.
                    PosWebApiSrvConfig frmServerCfg = new PosWebApiSrvConfig();

                    if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))
                    {
                        //存在【ConfigEx.xml】文件
                        frmServerCfg = BLUitils.GetFrmServerCfgEx("1");
                    }


                    string isbakDate = string.Empty;
                    DateTime dtsd = System.DateTime.Now;
                    DateTime weekDate = dtsd.AddDays(-7);
                    string weekDateTime = string.Empty;
                    // Same isbakDate rule as the manual worker: a gap of more than one day between
                    // the date a week ago and bakDate, a missing bakDate or an unparsable one all
                    // give "1".
                    if (!string.IsNullOrWhiteSpace(frmServerCfg.bakDate))
                    {
                        try
                        {
                            weekDateTime = weekDate.ToString("yyyy-MM-dd");

                            DateTime nowDate = DateTime.Now.Date;
                            nowDate = System.Convert.ToDateTime(frmServerCfg.bakDate);
                            if ((weekDate.Date - nowDate.Date).Days > 1)
                            {
                                isbakDate = "1";
                            }
                            else
                            {
                                isbakDate = "0";
                            }
                        }
                        catch (Exception ex)
                        {
                            isbakDate = "1";
                            Log.WriteLog(typeof(FrmMain), "获取时间:" + ex.Message);
                        }
                    }
                    else
                    {
                        try
                        {
                            isbakDate = "1";
                            weekDateTime = weekDate.ToString("yyyy-MM-dd");
                        }
                        catch (Exception ex)
                        {
                            isbakDate = "1";
                            Log.WriteLog(typeof(FrmMain), "获取时间:" + ex.Message);
                        }
                    }

                    // The database list is whatever FrmMain.configSendMsg held when this cycle
                    // began, including a list published by a later manual start.
                    foreach (ConfigSendMsg msg in FrmMain.configSendMsg.sendMsgList)
                    {
                        Log.WriteDebug(typeof(FrmMain), "上传文件推送地址1:" + JsonHelp.ToString(msg));

                        //狗号为空
                        if (string.IsNullOrWhiteSpace(msg.ompanyId))
                        {
                            // Unlike the manual worker, the marker and run flag are cleared before
                            // returning, so ExistSendZDUp later finds the thread stoppable.
                            UtilityMessage.SendMsg(false, "提示：请点击按钮[测试数据库链接] 获取 企业账号/狗号。 ");
                            FrmMain.GetSendMsdThred = "0";
                            FrmMain.SendMsgThredLX = false;
                            return;
                        }

                        UtilityMessage.SendMsg(true, "开始获取数据库[" + msg.BdName + "] 表数据");

                        #region 遍历数据库，获取对应的表，创建对应的文件夹

                        string typeName;

                        // An unknown database prefix also clears both flags and ends the automatic
                        // thread.
                        string Type = TableNameByType(msg.BdName, out typeName);

                        if (string.IsNullOrWhiteSpace(Type))
                        {
                            UtilityMessage.SendMsg(false, "提示：当前选定的数据库[" + msg.BdName + "] 获取 类型失败");
                            FrmMain.GetSendMsdThred = "0";
                            FrmMain.SendMsgThredLX = false;
                            return;
                        }

                        string dtn = System.DateTime.Now.ToString("yyyy-MM-ddHHmmss");

                        DateTime weekDateTimetwo = System.DateTime.Now;
                        weekDateTimetwo = weekDateTimetwo.AddDays(-7);

                        string weekDateTimeZip = weekDateTimetwo.ToString("yyyy-MM-ddHHmmss");
                        // Same local layout and five-day cleanup as the manual worker.
                        string bdFilePath1 = AppDomain.CurrentDomain.BaseDirectory + "up\\" + msg.BdName;

                        //删除过期文件
                        try
                        {
                            List<FileItem> itemList = new FrmConfig().GetDirectoryItems(bdFilePath1);
                            if (itemList != null && itemList.Count > 0)
                            {
                                foreach (FileItem item in itemList)
                                {
                                    string pathFile = item.FullName;
                                    if (item.Name != null)
                                    {
                                        DateTime dtItem = System.Convert.ToDateTime(item.Name);
                                        if (dtItem <= System.DateTime.Now.AddDays(-5))
                                        {
                                            FrmConfig.DeleteFolder(item.FullName);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(FrmMain), ex);
                        }

                        string bdFilePath2 = bdFilePath1 + @"\" + DateTime.Now.ToString("yyyy-MM-dd");


                        UtilityMessage.SendMsg(true, "本地压缩文件地址：" + bdFilePath2);
                        if (!Directory.Exists(bdFilePath2))
                        {
                            Directory.CreateDirectory(bdFilePath2);
                        }

                        string itemName = string.Empty;
                        //按表名创建文件夹
                        foreach (string item in configTableList)
                        {
                            // Unlike the manual worker, the marker stays as it is during this
                            // lookup, with no flag check around it.
                            Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, item);
                            if (!result.bResult)
                            {
                                if (item != "SupAllCash")
                                {
                                    UtilityMessage.SendMsg(true, "表[" + item + "]获取完成 ");
                                }
                                else
                                {
                                    itemName = item;
                                }
                                continue;
                            }

                            UtilityMessage.SendMsg(true, "开始获取表[" + item + "]数据 ");

                            string bdFilePath3 = bdFilePath2 + "\\" + item;
                            if (!Directory.Exists(bdFilePath3))
                            {
                                Directory.CreateDirectory(bdFilePath3);
                            }

                            //初始化下标
                            int index = 1;
                            int fileIndex = 1;

                            //生成压缩文件名称
                            string bdFilePathName = item + "_" + fileIndex + ".zip";
                            UtilityMessage.SendMsg(true, "上传压缩文件名称：" + bdFilePathName);


                            //子文件夹
                            string bdFilePath4 = bdFilePath3 + "\\" + item + fileIndex;
                            if (!Directory.Exists(bdFilePath4))
                            {
                                Directory.CreateDirectory(bdFilePath4);
                            }


                            //处理数据
                            // 1.basedata 基础资料参数库  v10.sqlBak
                            if (Type == "-2")
                            {
                                // "1" as sdOrZd makes the export use the automatic markers; false
                                // results end the thread after marking it stoppable.
                                var result1 = UploadInfoByType(msg, item, bdFilePath3, dtn, weekDateTimeZip, Type, typeName, "", "1", isbakDate, ref fileIndex, ref index, ref bdFilePathName, ref bdFilePath4);
                                if (result1.bResult)
                                {
                                    if (UtilityHandler.ToStringEx(result1.oResult) == "1")
                                    {
                                        continue;
                                    }

                                }
                                else
                                {
                                    FrmMain.GetSendMsdThred = "0";
                                    return;
                                }
                            }
                            //2.ZM 专卖数据库  shop.sqlbak
                            else if (Type == "-4" || Type == "-5" || Type == "-7")
                            {
                                // A missing pr_GetTable_Cols1 ends the automatic thread with a
                                // prompt to run the SQL upgrade from the main screen.
                                var result5 = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_GetTable_Cols1");
                                if (!result5.bResult)
                                {
                                    FrmMain.GetSendMsdThred = "0";
                                    UtilityMessage.SendMsg(false, "不存在存储过程[pr_GetTable_Cols1]，请在主界面点击【SQL写入】-【升级最新SQL语句】");
                                    return;
                                }

                                string coloumArr = new DBCommonBLL().GetDataField(msg.BdAddr, item);
                                var result6 = UploadInfoByType(msg, item, bdFilePath3, dtn, weekDateTimeZip, Type, typeName, coloumArr, "1", isbakDate, ref fileIndex, ref index, ref bdFilePathName, ref bdFilePath4);
                                if (result6.bResult)
                                {
                                    if (UtilityHandler.ToStringEx(result6.oResult) == "1")
                                    {
                                        continue;
                                    }

                                }
                                else
                                {
                                    FrmMain.GetSendMsdThred = "0";
                                    return;
                                }
                            }
                            //3.erp  专卖数据库bwerp.sqlbak
                            else if (Type == "-6")
                            {
                                var result5 = UploadInfoByType(msg, item, bdFilePath3, dtn, weekDateTimeZip, Type, typeName, "", "1", isbakDate, ref fileIndex, ref index, ref bdFilePathName, ref bdFilePath4);
                                if (result5.bResult)
                                {
                                    if (UtilityHandler.ToStringEx(result5.oResult) == "1")
                                    {
                                        continue;
                                    }

                                }
                                else
                                {
                                    FrmMain.GetSendMsdThred = "0";
                                    return;
                                }
                            }
                            //4.assis 协同数据库 SYv9.sqlbak   AssistData.v6
                            else if (Type == "-3" || Type == "-31")
                            {
                                var result1 = UploadInfoByType(msg, item, bdFilePath3, dtn, weekDateTimeZip, Type, typeName, "", "1", isbakDate, ref fileIndex, ref index, ref bdFilePathName, ref bdFilePath4);
                                if (result1.bResult)
                                {
                                    if (UtilityHandler.ToStringEx(result1.oResult) == "1")
                                    {
                                        continue;
                                    }

                                }
                                else
                                {
                                    FrmMain.GetSendMsdThred = "0";
                                    return;
                                }
                            }
                            // Checkpoint after each table, using the automatic multiplier.
                            FrmMain.GetSendMsdThred = "0";
                            Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                            if (!FrmMain.SendMsgThredLX)
                            {
                                return;
                            }
                            FrmMain.GetSendMsdThred = "1";
                        }

                        // Same SupAllCash pass as the manual worker; here each continue moves to
                        // the next database, and the bakDate save after the database loop still
                        // runs.
                        if (!string.IsNullOrWhiteSpace(itemName))
                        {
                            //处理SupAllCash的数据

                            string dtField = string.Empty;
                            string dtTable = string.Empty;
                            if (Type == "-4")
                            {
                                Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_sup_allcash");
                                if (!result.bResult)
                                {
                                    UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                                    continue;
                                }

                                new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_sup_allcash '*','%','1900-01-01','2099-12-31 23:59:59.990','2' ");
                                dtField = "sup_no ,new_amt,*";
                                dtTable = "rp_t_supcust_cash_flow_tmp";
                            }

                            //2.zm
                            else if (Type == "-5")
                            {
                                Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_sup_allcash");
                                if (!result.bResult)
                                {
                                    UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                                    continue;
                                }

                                new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_sup_allcash '*','%','1900-01-01','2099-12-31 23:59:59.990','2' ");
                                dtField = "sup_no ,new_amt,*";
                                dtTable = "rp_t_supcust_cash_flow_tmp";
                            }

                            else if (Type == "-7")
                            {
                                Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_rpt_suprp_total");
                                if (!result.bResult)
                                {
                                    UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                                    continue;

                                }

                                new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_rpt_suprp_total'1900-01-01','2099-12-31 23:59:59.990','00','1','*','','%','%' ");
                                dtField = "sup_no,pre_pay+settle_amt as c_pay,*";
                                dtTable = "tmp_rpt_settletot ";
                            }

                            // 1.basedata 基础资料参数库  v10.sqlBak
                            else if (Type == "-2")
                            {
                                Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_sup_allcash");
                                if (!result.bResult)
                                {
                                    UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                                    continue;

                                }
                                new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_sup_allcash '*','%','1900-01-01','2099-12-31 23:59:59.990' ");
                                dtField = "sup_no ,new_amt,*";
                                dtTable = "rp_t_supcust_cash_flow_tmp ";

                            }
                            //4.assis 协同数据库 SYv9.sqlbak   AssistData.v6
                            else if (Type == "-3")
                            {
                                Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_sup_allcash");
                                if (!result.bResult)
                                {
                                    UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                                    continue;

                                }
                                new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_sup_allcash '*','%','2021-01-01','2099-09-29 23:59:59' ");
                                dtField = "sup_no ,new_amt,*";
                                dtTable = "rp_t_supcust_cash_flow_tmp ";

                            }
                            else if (Type == "-31")
                            {
                                Result result = new DBCommonBLL().GetSysObjectCount(msg.BdAddr, "pr_sup_allcash");
                                if (!result.bResult)
                                {
                                    UtilityMessage.SendMsg(true, "[" + itemName + "]没有数据 ");
                                    continue;

                                }
                                new DBCommonBLL().GetSupData(msg.BdAddr, "Exec pr_sup_allcash '*','%','2021-01-01','2099-09-29 23:59:59' ");
                                dtField = "sup_no ,new_amt,*";
                                dtTable = "rp_t_supcust_cash_flow_tmp ";

                            }
                            else
                            {
                                continue;
                            }
                            UtilityMessage.SendMsg(true, "开始获取[" + itemName + "]数据 ");
                            string bdFilePath3 = bdFilePath2 + "\\" + itemName;
                            if (!Directory.Exists(bdFilePath3))
                            {
                                Directory.CreateDirectory(bdFilePath3);
                            }

                            //初始化下标
                            int index = 1;
                            int fileIndex = 1;

                            //生成压缩文件名称
                            string bdFilePathName = itemName + "_" + fileIndex + ".zip";
                            UtilityMessage.SendMsg(true, "上传压缩文件名称：" + bdFilePathName);


                            //子文件夹
                            string bdFilePath4 = bdFilePath3 + "\\" + itemName + fileIndex;
                            if (!Directory.Exists(bdFilePath4))
                            {
                                Directory.CreateDirectory(bdFilePath4);
                            }

                            // existDay comes before sdOrZd in this call, and "1" selects the
                            // automatic markers.
                            var result2 = UploadInfoByTypeTable(msg, itemName, bdFilePath3, dtn, weekDateTimeZip, Type, typeName, dtField, dtTable, isbakDate, "1", ref fileIndex, ref index, ref bdFilePathName, ref bdFilePath4);
                            if (result2.bResult)
                            {
                                if (UtilityHandler.ToStringEx(result2.oResult) == "1")
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                FrmMain.GetSendMsdThred = "0";
                                return;
                            }

                            FrmMain.GetSendMsdThred = "0";
                            Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                            if (!FrmMain.SendMsgThredLX)
                            {
                                return;
                            }
                            FrmMain.GetSendMsdThred = "1";

                        }
                        #endregion

                        // After each database a cleared flag leaves the database loop, but the
                        // bakDate save and the sleep until the next day still follow before the
                        // cycle loop checks the flag.
                        FrmMain.GetSendMsdThred = "0";
                        Thread.Sleep(FrmMain.GetSendMsgThredSleepTine * 500);
                        if (!FrmMain.SendMsgThredLX)
                        {
                            break;
                        }
                        FrmMain.GetSendMsdThred = "1";
                    }

                    // bakDate is saved once per cycle, after all databases, as the date seven days
                    // back.
                    if (!string.IsNullOrWhiteSpace(weekDateTime))
                    {
                        frmServerCfg.bakDate = weekDateTime;
                        FrmConfig.GetFrmConfigEx(frmServerCfg);
                    }
                    FrmMain.GetSendMsdThred = "0";
                    #region 睡眠处理
                    DateTime nextTimeSat = System.DateTime.Now; //当前时间;
                    // Next run: tomorrow's date plus sendMsgTime; with "02:00" and a cycle ending
                    // at 02:40 the sleep is 23 h 20 min.
                    DateTime nextTiemSat = System.Convert.ToDateTime(nextTimeSat.AddDays(1).ToString("yyyy-MM-dd") + " " + FrmMain.configSendMsg.sendMsgTime);
                    TimeSpan satSpan = nextTiemSat - nextTimeSat;
                    int satMill = UtilityHandler.ToIntEx(satSpan.TotalMilliseconds);
                    #endregion

                    UtilityMessage.SendMsg(true, "处理完毕");
                    UtilityMessage.SendMsg(true, "--------------------");
                    FrmMain.GetSendMsdThred = "0";
                    Thread.Sleep(satMill);
                    // A flag cleared during the long sleep ends the cycle loop after it.
                    if (!FrmMain.SendMsgThredLX)
                    {
                        break;
                    }
                    FrmMain.GetSendMsdThred = "1";
                }
                UtilityMessage.SendMsg(true, "自动上传已取消");

                //防止出现不判断的情况
                bool restart = false;
                // After cancellation the thread stays alive and, while the marker is "0", sleeps
                // an hour at a time, then restarts the cycle if the run flag has been set true
                // again.
                while (!FrmMain.SendMsgThredLX)
                {
                    if (FrmMain.GetSendMsdThred == "0")
                    {
                        Thread.Sleep(3600000);
                        if (FrmMain.SendMsgThredLX)
                        {
                            restart = true;
                            break;
                        }
                    }
                }
                // When the flag turns true without being seen after an hour's sleep, restart stays
                // false and the outer loop, and with it the thread, ends.
                if (!restart)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// 判断是否存在自动上传
        /// </summary>
        public void ExistAutoUp()
        {
            //存在【ConfigEx.xml】文件
            PosWebApiSrvConfig frmServerCfg = new PosWebApiSrvConfig();
            // Starts automatic upload only when ConfigEx.xml enables it and lists both tables and
            // databases; when ConfigEx.xml is missing these checks are skipped and
            // QiDongZiDongShangChuan reports the missing file itself.
            if (File.Exists(Path.Combine(Tl.GetBaseDirectory, "ConfigEx.xml")))
            {
                frmServerCfg = BLUitils.GetFrmServerCfgEx("1");
                if (frmServerCfg.saveInfo != "1")
                {
                    //不存在【SaveInfo】表示自动上传没开启
                    UtilityMessage.SendMsg(true, "自动上传已取消");
                    return;
                }
                if (!string.IsNullOrWhiteSpace(frmServerCfg.tableName))
                {
                    //获取所有表
                    List<string> sltable = JsonHelp.ToObject<List<string>>(frmServerCfg.tableName);
                    // configTableList is reset to an empty list here; QiDongZiDongShangChuan fills
                    // it again from the same setting.
                    configTableList = new List<string>();

                    if (sltable == null || sltable.Count <= 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }

                if (!string.IsNullOrWhiteSpace(frmServerCfg.DBList))
                {
                    List<string> sqlDB = JsonHelp.ToObject<List<string>>(frmServerCfg.DBList);
                    if (sqlDB == null || sqlDB.Count <= 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            // The isSaveInfo set by the start is not passed back to any caller.
            string isSaveInfo = string.Empty;
            //启动定时上传
            QiDongZiDongShangChuan(ref isSaveInfo);
        }

        /// <summary>
        /// Lets the user pick one xml file and moves it into the grant folder as
        /// &lt;softid&gt;_Grant.xml, so softid "A1" gives A1_Grant.xml. Returns true only when the
        /// move succeeds; cancelling the dialog returns false without a message. The dialog must be
        /// shown from an STA thread.
        /// </summary>
        public bool ImportFile(string softid)
        {

            bool bReault = false;
            string str = string.Empty;
            using (System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog())
            {
                string fileName = softid + "_Grant.xml";
                openFileDialog.Filter = "授权文件|*.xml";
                openFileDialog.Multiselect = false;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (openFileDialog.CheckPathExists)
                    {
                        if (ImportFile(openFileDialog.FileName, fileName))
                        {
                            bReault = true;
                            UtilityMessage.SendMsg(true, "导入成功！");
                        }
                        else
                        {
                            bReault = false;
                            UtilityMessage.SendMsg(true, "导入失败，请检查文件是否正常！");
                        }
                    }
                }
                else
                    bReault = false;
            }
            return bReault;
        }

        /// <summary>
        /// Moves soureFile to grant\fileName under the path from Tl.GetBaseDirectory; the result is
        /// what FileHandler.MoveFile returns, and an exception is logged and gives false.
        /// </summary>
        public bool ImportFile(string soureFile, string fileName)
        {
            bool bReault = false;
            string destFile = Path.Combine(Tl.GetBaseDirectory, "grant", fileName);
            try
            {
                bReault = FileHandler.MoveFile(soureFile, destFile);
            }
            catch (Exception ex)
            {
                bReault = false;
                Log.WriteLog(GetType(), ex);
            }
            return bReault;
        }
    }
}
