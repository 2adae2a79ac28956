/*
 * Serves table data to mobile POS devices one page at a time, keyed by row version numbers, and
 * supplies the version and date markers a device uses to plan its next download.
 * NewDownloadTxtPage finds the requested table tag in the server download config and picks a page
 * size. It then reads the table's current top version from view_table_version and calls
 * GetTabCountNew, which runs pr_version_get_updatedata and returns one page of rows with its row
 * count and the version reached. GetLastChange and GetMaxDate first confirm through sysobjects
 * that the procedure and view exist, then read per-table versions or the newest local_date from
 * the view. A full download sets ydkd_pos='1' in t_table_version, and GetMaxDate only looks at
 * view rows where ydkd_pos='1'.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.ServiceProcess;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.Web;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 自营最新下载数据
    /// </summary>
    public class BizDownLoadData : IDownLoadData
    {
        /// <summary>
        /// 新的下载基础数据
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override Result NewDownloadTxtPage(LoginUserParam userInfo,NewDownLoadDataParam obj)
        {
            // Starts as success, but both download paths replace ret with the out Result of
            // GetTabCountNew, so the final lines set success again.
            Result ret = new Result();  
            ret.errMsg = "成功";
            ret.bResult = true;     
            //每次下载最大记录数
            int pageDataCnt = 5000;
            string errMsg = string.Empty;  //返回的报错信息
            // Each path adds at most one entry. Every early exit serializes this list, so the
            // device gets an empty JSON array rather than a null payload.
            List<NewDownLoadDataResult> models = new List<NewDownLoadDataResult>();  //返回下载数据数组
            //获取要下载的所有数据
            Server serverBll = BLUitils.GetServerDownCfg();            
            //获取单个数据
            TableDesc obj2 = serverBll.tableDescs.Where(p => p.sTableTag == obj.sTablename).FirstOrDefault();
            // The request's sTablename is matched against sTableTag, while all database work uses
            // the config's sTableName. An unknown tag, or an entry without a table name, ends as
            // success with an empty list, not as an error.
            if (obj2 == null || obj2.sTableName == null)
            {   //没有该名字，退出
                ret.oResult = MILELOR.Utility.JsonHelp.ToString<List<NewDownLoadDataResult>>(models);
                return ret;
            }
            //获取的总单名与描述文档里的名字不符
            if (obj.sTablename == "sys_role" || obj.sTablename == "sys_oper")
            {
                // These two tags return an empty list even when they are present in the config.
                ret.oResult = MILELOR.Utility.JsonHelp.ToString<List<NewDownLoadDataResult>>(models);
                return ret;
            }
            //过滤表名后缀是_bak的表
            bool namegood4 = obj.sTablename.Substring(obj.sTablename.Length - 4, 4).ToLower().Equals("_bak");
            // The suffix test uses the requested tag, not the configured table name. For example,
            // "goods_bak" gives "_bak" and is skipped with an empty success.
            if (namegood4)
            {
                ret.oResult = MILELOR.Utility.JsonHelp.ToString<List<NewDownLoadDataResult>>(models);
                return ret;
            }
            // Image rows come in pages of 10. Other tables use 5000, lowered to
            // BizGoods.getSqlCount when that is smaller; for example, a getSqlCount of 2000 gives
            // pages of 2000.
            if (obj2.sTableName == "sys_t_image")
            {   //分批下载图片
                pageDataCnt = 10;
            }
            else
            {   //分批次下载其他的表
                pageDataCnt = 5000;

                if (pageDataCnt > BizGoods.getSqlCount)
                {
                    pageDataCnt = BizGoods.getSqlCount;
                }
            }
            //获得本地表的数据版本号
            //老表取得也是通过视图实现的
            string sqlstr2 = "Select max_version_int from view_table_version where table_name='" + obj2.sTableName + "'";

            // This value is the upper bound passed as @curr_version, and it is also reported to
            // the device as iMaxChange.
            long maxChange = UtilityHandler.ToInt64Ex(DbHelperSQL.GetSingle(sqlstr2));   //获取这个表的最大版本号

            int datacnt = 0;
            // Filled from the procedure's @update_version output: the version reached by the
            // returned page.
            long updatever = 0;  //数据版本号
            //全部下载，包括表结构
            if (obj.iLocalChange <= 0)
            {
                // A full download (iLocalChange <= 0) marks the table with ydkd_pos='1' before
                // querying, so the flag stays set even if the query then fails.
                string updateTabName = "update t_table_version set ydkd_pos='1' where table_name='" + obj2.sTableName + "' ";
                Log.WriteDebug(typeof(BizDownLoadData), "下载修改：" + updateTabName);
                DbHelperSQL.ExecuteSql(updateTabName);

                var tabData = new NewDownLoadDataResult();
                // For a full download the device's zero or negative iLocalChange goes straight
                // through as @last_version.
                DataTable tab_1 = GetTabCountNew(obj2.sTableName, userInfo.sBranch_no, obj2.sFileds, pageDataCnt, maxChange, obj.iLocalChange, out datacnt, out updatever,out ret);
                // The out Result replaces ret; a failure is logged and returned as a failure with an
                // empty list, so the device does not take it as no rows.
                if (!ret.bResult)
                {
                    ret.bResult = false;
                    ret.oResult = MILELOR.Utility.JsonHelp.ToString<List<NewDownLoadDataResult>>(models);
                    return ret;
                }
                // A page with no rows adds nothing, so an up-to-date table reads as success with
                // an empty list.
                if (tab_1 != null && tab_1.Rows != null && tab_1.Rows.Count > 0)
                {
                    tabData.softid = userInfo.iSoftid.Value;
                    tabData.sTablename = obj.sTablename;   //表名
                    // Passing this value back as iLocalChange on the next call makes @last_version
                    // resume from where this page stopped.
                    tabData.iLocalChange = updatever;   //数据记录版本号
                    tabData.iRecordCount = datacnt;    //记录数
                    tabData.iMaxChange = maxChange;  //数据库中的(设置到t_table_version表中的)最大数据版本
                    // This second assignment is the one the device receives: softid ends as -7,
                    // the same value GetTabCountNew writes into each row's softid column.
                    tabData.softid = -7 ;//软件公司编号（企业Id）
                    string strData = MILELOR.Utility.JsonHelp.ToJson(tab_1); //将数据表转换为json
                    tabData.sDataTable = strData;
                    Log.WriteDebug(typeof(BizDownLoadData), "tabData.softid:" + tabData.softid + ",tabData.sTablename:" + tabData.sTablename);
                    models.Add(tabData);  //下载数据存放
                }

            }
            else
            {   //局部下载,从某个版本开始下载
                // An incremental download runs only while the table's top version is at least the
                // device's version. For example, a device at 1200 and a table max of 1500 gets a
                // page; a max of 1100 gets an empty success. Equal values still query.
                if (maxChange >= obj.iLocalChange)
                {
                    var tabData = new NewDownLoadDataResult();
                    DataTable tab_1 = GetTabCountNew(obj2.sTableName, userInfo.sBranch_no, obj2.sFileds, pageDataCnt, maxChange, obj.iLocalChange, out datacnt, out updatever, out ret);
                    if (!ret.bResult)
                    {
                        ret.bResult = false;
                        ret.oResult = MILELOR.Utility.JsonHelp.ToString<List<NewDownLoadDataResult>>(models);
                        return ret;
                    }
                    if (tab_1 != null && tab_1.Rows != null && tab_1.Rows.Count > 0)
                    {
                        tabData.softid = userInfo.iSoftid.Value;
                        tabData.sTablename = obj.sTablename;   //表名
                        tabData.iLocalChange = updatever;   //数据记录版本号
                        tabData.iRecordCount = datacnt;    //记录数
                        tabData.iMaxChange = maxChange;  //数据库中的(设置到t_table_version表中的)最大数据版本

                        tabData.softid = -7;//软件公司编号（企业Id）
                        string strData = MILELOR.Utility.JsonHelp.ToJson(tab_1); //将数据表转换为json
                        tabData.sDataTable = strData;
                        Log.WriteDebug(typeof(BizDownLoadData), "tabData.softid:" + tabData.softid + ",tabData.sTablename:" + tabData.sTablename);
                        models.Add(tabData);  //下载数据存放
                    }
                }

            }
            // Overwrites the errMsg left by the out Result from GetTabCountNew.
            ret.bResult = true;
            ret.errMsg = "成功";
            ret.oResult =MILELOR.Utility.JsonHelp.ToString<List<NewDownLoadDataResult>>(models);
            return ret;
        }


        /// <summary>
        /// 根据类型分页获取最大版本
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetLastChange(MaxChangeParam param)
        {
            Result ret = new Result();
            List<NewDownLoadDataResult> models = new List<NewDownLoadDataResult>();
            // Missing procedure and missing view share error code 1020. The procedure is checked
            // here even though this method only queries the view.
            var tabCount = DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_get_updatedata'");
            if (tabCount <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx(1020);
                return ret;
            }
            var viewCount = DbHelperSQL.GetCount("sysobjects", " name = 'view_table_version'");
            if (viewCount <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关视图，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx(1020);
                return ret;
            }
            // The local_date column decides both the column set and whether the localDate filter
            // can apply; without it, param.localDate is ignored.
            var viewColCount = DbHelperSQL.GetCount("syscolumns", " id=object_id('view_table_version')and name='local_date' ");
            StringBuilder sb = new StringBuilder();
            if(viewColCount <= 0)
            {
                // downType "1" returns both version and delete SQL, "2" the version only, "3" the
                // delete SQL only, and any other value all view columns.
                if (param.downType == "2")
                {
                    sb.Append("Select -7 as softid,table_name,max_version_int from view_table_version  where 1=1");
                }
                else if (param.downType == "3")
                {
                    sb.Append("Select -7 as softid,table_name,del_sql_sqlite from view_table_version  where 1=1");
                }
                else if (param.downType == "1")
                {
                    sb.Append("Select -7 as softid,table_name,max_version_int,del_sql_sqlite from view_table_version  where 1=1");
                }
                else
                {
                    sb.Append("Select -7 as softid,* from view_table_version  where 1=1");
                }
            }
            else
            {
                if (param.downType == "2")    
                {
                    sb.Append("Select -7 as softid,table_name,max_version_int,local_date from view_table_version  where 1=1");
                }
                else if (param.downType == "3")
                {
                    sb.Append("Select -7 as softid,table_name,del_sql_sqlite,local_date from view_table_version  where 1=1");
                }
                else if (param.downType == "1")
                {
                    sb.Append("Select -7 as softid,table_name,max_version_int,del_sql_sqlite,local_date from view_table_version  where 1=1");
                }
                else
                {
                    sb.Append("Select -7 as softid,* from view_table_version  where 1=1");
                }
                if (!string.IsNullOrWhiteSpace(param.localDate))
                {
                    // Single quotes are doubled so the supplied date stays inside one SQL literal.
                    sb.AppendFormat(" and local_date>'{0}'", param.localDate.Replace("'", "''"));
                }
            }
            MILELOR.Utility.Log.WriteDebug(typeof(BizDownLoadData), "获取下载变量值:" + sb.ToString());
            DataTable curData = DbHelperSQL.QueryTable(sb.ToString());
            // Unlike NewDownloadTxtPage, an empty result here is a failure, with code 1013.
            if (curData == null || curData.Rows == null || curData.Rows.Count <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "视图未获取到任何数据!";
                ret.sErrCode = UtilityHandler.ToStringEx(1013);
                return ret;
            }
            // last_version copies max_version_int for every row; downType "3" selects no
            // max_version_int, so last_version is left empty for that type.
            curData.Columns.Add("last_version", typeof(long));
            // For the default branch, which selects *, max_version_int is present only if the view
            // has it; otherwise last_version stays DBNull.
            foreach (DataRow tabRow in curData.Rows)
            {
                if (curData.Columns.Contains("max_version_int"))
                    tabRow["last_version"] = tabRow["max_version_int"];
            }
            // The whole table is serialized, including the constant softid column added by the
            // select.
            ret.oResult = MILELOR.Utility.JsonHelp.ToJson(curData) ;
            ret.bResult = true;
            ret.errMsg = "成功";
            return ret;
        }
        /// <summary>
        /// 推送END，界面判断是否需要下次下载任务
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetMaxDate(MaxDateChangeParam param)
        {
            Result ret = new Result();
            var viewTabCount = DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_get_updatedata'");
            if (viewTabCount <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx(1020);
                return ret;
            }
            var viewCount = DbHelperSQL.GetCount("sysobjects", " name = 'view_table_version'");
            if (viewCount <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关视图，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx(1020);
                return ret;
            }
            // Here the local_date column is required, whereas GetLastChange only treats it as
            // optional.
            var viewColCount = DbHelperSQL.GetCount("syscolumns", " id=object_id('view_table_version')and name='local_date' ");
            if (viewColCount <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关视图字段，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx(1020);
                return ret;
            }
            StringBuilder sb = new StringBuilder();            
            // Picks the most recent local_date among tables whose ydkd_pos flag is '1'.
            sb.Append("Select top 1 local_date from view_table_version ");
            sb.Append(" where ydkd_pos='1' ");
            sb.Append(" order by local_date desc");
            DataTable curData = DbHelperSQL.QueryTable(sb.ToString());
            if (curData == null || curData.Rows == null || curData.Rows.Count <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "视图未获取到任何数据!";
                ret.sErrCode = UtilityHandler.ToStringEx(1013);
                return ret;
            }
            Log.WriteDebug(GetType(), "strSql时间:" + sb);
            // Because of top 1 the loop assigns once. The date is formatted to millisecond
            // precision as yyyy-MM-dd HH:mm:ss.fff.
            if (curData != null && curData.Rows.Count > 0)
            {
                foreach (DataRow curRow in curData.Rows)
                {
                    ret.oResult = Convert.ToDateTime(curRow["local_date"]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                }
            }
            ret.bResult = true;
            ret.errMsg = "成功";
            return ret;
        }

        /// <summary>
        /// 获取当前服务器最后一次变化
        /// </summary>
        /// <returns></returns>
        public long GetMaxChange()
        {
            // @@DBTS is SQL Server's last-used rowversion value for the current database,
            // converted to bigint here. On any exception the method logs it and returns 0.
            long rt = 0;
            try
            {
                string sqlstr = string.Format("Select  Convert(BigInt ,@@Dbts ) ");
                Log.WriteDebug(typeof(BizDownLoadData), sqlstr);
                rt = UtilityHandler.ToInt64Ex( DbHelperSQL.GetSingle(sqlstr));
            }
            catch (Exception ef)
            {
                Log.WriteLog(typeof(BizDownLoadData), ef);
                Log.WriteDebug(typeof(BizDownLoadData));
            }
            return rt;
        }


        /// <summary>
        /// 获取数据表大小    多一个返回参数4个
        /// </summary>
        /// <param name="sTableName">表名</param>
        /// <param name="dataCnt">返回的数量</param>
        /// <param name="maxVersion">返回的最大版本号</param>
        /// <returns></returns>
        public Result GetTabCount(string sTableName, string sWhere2, string branchNo, long iMaxChange, out int dataCnt, out long maxVersion, int pageDataCnt = 5000, long iLastChange = 0)
        {
            // Runs pr_version_get_maxversion and returns the row count and top version through out
            // parameters. bResult becomes true only if no error message or exception occurs; on
            // failure both outs stay 0.
            Result ret = new Result();
            ret.bResult = false;
            dataCnt = 0;          //数据库中改表数据条数
            maxVersion = 0;     //数据改表数据最大记录版本

            try
            {
                SqlParameter[] parameters = {               
					new SqlParameter("@table_name", SqlDbType.VarChar,100),                   
                    new SqlParameter("@curr_version", SqlDbType.BigInt),                  
                    new SqlParameter("@last_version", SqlDbType.BigInt),                   
                    new SqlParameter("@add_where", SqlDbType.VarChar,200),
                    new SqlParameter("@data_cnt", SqlDbType.Int),             
                    new SqlParameter("@max_version", SqlDbType.BigInt),  
                    new SqlParameter("@page_data_cnt", SqlDbType.Int)  
                    };
                parameters[0].Value = sTableName;
                parameters[1].Value = iMaxChange;
                parameters[2].Value = iLastChange;
                parameters[3].Value = sWhere2;
                // @data_cnt and @max_version are read back after the call, so they must be Output.
                parameters[4].Direction = ParameterDirection.Output;
                parameters[5].Direction = ParameterDirection.Output;
                parameters[6].Value = pageDataCnt;

                string errMsg = string.Empty;
                Log.WriteDebug(typeof(BizDownLoadData), "PB新下载：Declare @curr_version BigInt,\r\n\t\t            @data_cnt Int,\r\n\t\t            @max_version BigInt\t\t\r\n                    Exec pr_version_get_maxversion ','" + sTableName + "'," + iMaxChange + "," + iLastChange + ",'" + sWhere2 + "','ydkd_pos',@data_cnt Output, @max_version Output,2\r\n                    Select @data_cnt ,@max_version ");
                DataSet ds = DbHelperSQL.RunProcedure("pr_version_get_maxversion", parameters, sTableName, ref errMsg);
                // A non-empty errMsg from RunProcedure is the failure signal. It is copied into
                // the Result and the out values stay 0.
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    Log.WriteDebug(typeof(BizDownLoadData), "PB新下载提示：" + errMsg);
                    ret.errMsg = errMsg;
                    return ret;
                }
                dataCnt = UtilityHandler.ToIntEx(parameters[4].Value);
                maxVersion = UtilityHandler.ToInt64Ex(parameters[5].Value);

                ret.bResult = true;
            }
            catch (Exception ef)
            {
                Log.WriteLog(typeof(BizDownLoadData), ef);
            }
            return ret;
        }

        /// <summary>
        /// Runs pr_version_get_updatedata for one page and returns the procedure's first result
        /// table. Row count and reached version come back through the outs, and ret.bResult is true
        /// only after the call succeeds. When the procedure reports an error or throws before a
        /// table is taken, the method returns null with bResult false, so callers must check ret
        /// before using the table.
        /// </summary>
        public DataTable GetTabCountNew(string sTableName, string branchNo, string colList, int pageDataCnt, long maxChange, long iLastChange, out int data_cnt,out long update_version, out Result ret)
        {
            ret = new Result();
            ret.bResult = false;
            DataTable tabData = null;
            data_cnt = 0;          
            update_version = 0;

            try
            {
                SqlParameter[] parameters = {  
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@table_name", SqlDbType.VarChar,50),
                    new SqlParameter("@curr_version", SqlDbType.Decimal,20),
                    new SqlParameter("@last_version", SqlDbType.Decimal,20),
                    new SqlParameter("@col_list", SqlDbType.VarChar,3000),
                    new SqlParameter("@down_flag", SqlDbType.VarChar,10),  //必传： ydkd_pos表示验收，ydkd_push表示推送   <- view_table_version表中的字段
                    new SqlParameter("@data_cnt", SqlDbType.Int),             
                    new SqlParameter("@update_version", SqlDbType.Decimal,20),  
                    new SqlParameter("@page_data_cnt", SqlDbType.Int)     
                    };
                parameters[0].Value = branchNo;
                parameters[1].Value = sTableName;
                parameters[2].Value = maxChange;
                parameters[3].Value = iLastChange;
                parameters[4].Value = colList;
                // The down flag is always ydkd_pos, the same column NewDownloadTxtPage sets and
                // GetMaxDate filters on.
                parameters[5].Value = "ydkd_pos";
                parameters[6].Direction = ParameterDirection.Output;
                parameters[7].Direction = ParameterDirection.Output;
                parameters[8].Value = pageDataCnt;

                string errMsg = string.Empty;
                //maxChange表示数据库中的最大数据记录版本
                //iLastChange表示从那个版本走上次下载，所以用他来限制提取数据
                //@col_list表示对应视图的字段
                //@down_flag填写ydkd_pos,表示pos机下载
                Log.WriteDebug(typeof(BizDownLoadData), "PB新下载：Declare @curr_version BigInt,\r\n\t\t            @data_cnt Int,\r\n\t\t            @max_version BigInt\t\t\r\n                    Exec pr_version_get_updatedata '" + branchNo + "','" + sTableName + "'," + maxChange + "," + iLastChange + ",'*','ydkd_pos',@data_cnt Output, @max_version Output,2\r\n                    Select @data_cnt ,@max_version ");
                DataSet ds = DbHelperSQL.RunProcedure("pr_version_get_updatedata", parameters, sTableName, ref errMsg);
                if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    Log.WriteDebug(typeof(BizDownLoadData), "PB新下载提示：" + errMsg);
                    ret.errMsg = errMsg;
                    return null;
                }
                // Output values are only readable once RunProcedure has returned.
                data_cnt = UtilityHandler.ToIntEx(parameters[6].Value);
                update_version = UtilityHandler.ToInt64Ex(parameters[7].Value);
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    tabData = ds.Tables[0];
                    // Every returned row gets a softid column set to -7. When the procedure
                    // returns no table, tabData stays null even though bResult becomes true.
                    tabData.Columns.Add("softid", typeof(int));
                    foreach (DataRow tabRow in tabData.Rows)
                    {
                        tabRow["softid"] = -7;
                    }
                }
                ret.bResult = true;
            }
            catch (Exception ef)
            {
                Log.WriteLog(typeof(BizDownLoadData), ef);
            }
            return tabData;
        }
    }
}
