/*
 * Serves table data and version markers to mobile devices for incremental download.
 * NewDownloadTxtPage finds the requested table in the server download configuration, reads the
 * table's current maximum version from view_table_version, and pages changed rows through
 * GetTabCountNew, which calls the pr_version_get_updatedata procedure. GetLastChange and
 * GetMaxDate report per-table versions and the latest local_date, so a device can decide what to
 * request. Every public result carries a success flag, a message and, for data calls, a JSON
 * payload. An error reported by a procedure comes back as a failed Result rather than as an empty
 * success.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Mobile.BLL.ZD
{
    public class BizDownLoadData : IDownLoadData
    {
        /// <summary>
        /// Returns a JSON list with at most one NewDownLoadDataResult, or an empty list. An empty
        /// list is returned as success in four cases: the tag is not configured, the table is
        /// sys_role or sys_oper, the name ends in "_bak", or there is nothing newer to send. A
        /// procedure error is the only case that returns failure.
        /// </summary>
        public override Result NewDownloadTxtPage(LoginUserParam userInfo, NewDownLoadDataParam obj)
        {
            Result ret = new Result();
            ret.errMsg = "成功";
            ret.bResult = true;

            // Default page size. It is recomputed below for every table that reaches the procedure
            // call.
            int pageDataCnt = 5000;

            string sWhere = "";
            List<NewDownLoadDataResult> list = new List<NewDownLoadDataResult>();
            Model.Server server = BLUitils.GetServerDownCfg();
            // The client sends a tag (sTableTag). The configuration maps it to the real table name
            // and column list that are used in every query below.
            TableDesc tableDesc = server.tableDescs.Where(p =>p.sTableTag == obj.sTablename).FirstOrDefault();
            if (tableDesc == null || tableDesc.sTableName == null) 
            {
                ret.oResult = JsonHelp.ToString(list);
                return ret;
            }

            //角色表、操作员表时，自动返回空Json串
            if (obj.sTablename == "sys_role"
              || obj.sTablename == "sys_oper")
            {
                ret.oResult = JsonHelp.ToString(list);
                return ret;
            }

            //备份表，不下载
            bool IsBak = obj.sTablename.Substring(obj.sTablename.Length - 4, 4).ToLower().Equals("_bak");
            if (IsBak)
            {
                ret.oResult = JsonHelp.ToString(list);
                return ret;
            }
            if (tableDesc.sTableName == "sys_t_image")
            {
                pageDataCnt = 10;//2012-03-21 调成小页下载。
            }
            else
            {
                pageDataCnt = 5000;
                // Caps the page at BizGoods.getSqlCount. For example, a limit of 2000 gives pages
                // of 2000 rows instead of 5000.
                if (pageDataCnt > BizGoods.getSqlCount) { pageDataCnt = BizGoods.getSqlCount; }
            }
            
            string verSql = "Select max_version_int from view_table_version where table_name='" + tableDesc.sTableName + "'";
            // This is the current high-water version for the table. It is passed to the procedure
            // as @curr_version and echoed back to the device as iMaxChange.
            var maxChange = UtilityHandler.ToInt64Ex(DbHelperSQL.GetSingle(verSql));
            int data_cnt = 0;
            long update_version = 0;
            // A local change of zero or less means the device has no prior data for this table, so
            // a full download starts.
            if (obj.iLocalChange <=0 )
            {
                // Sets the ydkd_pos flag on this table's version row before the data query.
                // GetMaxDate only considers rows whose ydkd_pos is '1'.
                string updateLocalChange = "update t_table_version set ydkd_pos='1' where table_name='" + tableDesc.sTableName + "' ";
                Log.WriteDebug(typeof(BizDownLoadData), "下载修改：" + updateLocalChange);
                DbHelperSQL.ExecuteSql(updateLocalChange);
                NewDownLoadDataResult tabData = new NewDownLoadDataResult();
                // The out parameter replaces ret with a new Result. The success values are
                // restored at the end of this method.
                var tab = GetTabCountNew(tableDesc.sTableName, userInfo.sBranch_no, tableDesc.sFileds, pageDataCnt, maxChange, obj.iLocalChange, out data_cnt, out update_version, out ret);
                // A procedure error is passed on as a failure with an empty list, so the device
                // does not take it as "nothing to download".
                if (ret.bResult == false)
                {
                    ret.bResult = false;
                    ret.oResult = JsonHelp.ToString(list);
                    return ret;
                }
                if (tab != null && tab.Rows != null && tab.Rows.Count > 0)
                {
                    tabData.softid = userInfo.iSoftid.Value;
                    tabData.sTablename = obj.sTablename;
                    // update_version comes from the procedure's output parameter. It is returned
                    // as the device's new local change, so the next page request starts from
                    // there.
                    tabData.iLocalChange = update_version;
                    // data_cnt is the count reported by the procedure. It can differ from
                    // tab.Rows.Count when the data is paged.
                    tabData.iRecordCount = data_cnt;
                    tabData.iMaxChange = maxChange;
                    // This overwrites the softid assigned a few lines above, so the value sent is
                    // always -8.
                    tabData.softid = -8;//2012-05-03工艺单等为-8不能为0
                    string str = JsonHelp.ToJson(tab);
                    tabData.sDataTable = str;
                    Log.WriteDebug(typeof(BizDownLoadData), "tabData.softid:" + tabData.softid + ",tabData.sTablename:" + tabData.sTablename);
                    list.Add(tabData);
                }
            }
            else
            {
                // Fetches only when the server's version is at least the device's. For example, a
                // device at 900 with maxChange 1200 gets data, while a device at 1300 gets an
                // empty list.
                if (maxChange >= obj.iLocalChange)
                {
                    NewDownLoadDataResult tabData = new NewDownLoadDataResult(); 
                    var tab = GetTabCountNew(tableDesc.sTableName, userInfo.sBranch_no, tableDesc.sFileds, pageDataCnt, maxChange, obj.iLocalChange, out data_cnt, out update_version, out ret);
                    if (ret.bResult == false)
                    {
                        ret.bResult = false;
                        ret.oResult = JsonHelp.ToString(list);
                        return ret;
                    }
                    if (tab != null && tab.Rows != null && tab.Rows.Count > 0)
                    {
                        tabData.softid = userInfo.iSoftid.Value;
                        tabData.sTablename = obj.sTablename;
                        tabData.iLocalChange = update_version;
                        tabData.iRecordCount = data_cnt;
                        tabData.iMaxChange = maxChange;
                        tabData.softid = -8;//2012-05-03工艺单等为-8不能为0
                        string str = JsonHelp.ToJson(tab);
                        tabData.sDataTable = str;
                        Log.WriteDebug(typeof(BizDownLoadData), "tabData.softid:" + tabData.softid + ",tabData.sTablename:" + tabData.sTablename);
                        list.Add(tabData);
                    }
                }
            }
            ret.bResult = true;
            ret.errMsg = "成功";
            ret.oResult = JsonHelp.ToString(list);
            return ret;
        }

        /// <summary>
        /// Returns one JSON row per table from view_table_version, tagged with softid -8. Before
        /// querying, it checks that the update procedure and the view exist, and returns error code
        /// 1020 if either is missing.
        /// </summary>
        public override Result GetLastChange(MaxChangeParam param)
        {
            Result ret = new Result();
            List<NewDownLoadDataResult> list = new List<NewDownLoadDataResult>();
            #region 兼容性(检查视图是否存在)
            int count1 = DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_get_updatedata'");
            if (count1 <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx(1020);
                return ret;
            }
            int count = DbHelperSQL.GetCount("sysobjects", " name = 'view_table_version'");
            if (count <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关视图，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx(1020);
                return ret;
            }
            #endregion
            #region PB：判断是否拆分下载
            StringBuilder strSql = new StringBuilder();

            //检查视图字段是否存在
            int count2 = DbHelperSQL.GetCount("syscolumns", " id=object_id('view_table_version')and name='local_date' ");
            if (count2 <= 0)
            {
                // downType "2" selects versions only, "3" selects the SQLite delete statements
                // only, and "1" selects both. Any other value, including null, selects every view
                // column.
                if (param.downType == "2")
                {
                    strSql.Append("Select -8 as softid,table_name,max_version_int from view_table_version  where 1=1");
                }
                else if (param.downType == "3")
                {
                    strSql.Append("Select -8 as softid,table_name,del_sql_sqlite from view_table_version  where 1=1");
                }
                else if (param.downType == "1")
                {
                    strSql.Append("Select -8 as softid,table_name,max_version_int,del_sql_sqlite from view_table_version  where 1=1");
                }
                else
                {
                    strSql.Append("Select -8 as softid,* from view_table_version  where 1=1");
                }
            }
            else
            {
                if (param.downType == "2")
                {
                    strSql.Append("Select -8 as softid,table_name,max_version_int,local_date from view_table_version  where 1=1");
                }
                else if (param.downType == "3")
                {
                    strSql.Append("Select -8 as softid,table_name,del_sql_sqlite,local_date from view_table_version  where 1=1");
                }
                else if (param.downType == "1")
                {
                    strSql.Append("Select -8 as softid,table_name,max_version_int,del_sql_sqlite,local_date from view_table_version  where 1=1");
                }
                else
                {
                    strSql.Append("Select -8 as softid,* from view_table_version  where 1=1");
                }
                // Only rows changed after the device's last local_date are returned. Single quotes
                // are doubled so the value stays inside the SQL string literal.
                if (!string.IsNullOrWhiteSpace(param.localDate))
                {
                    strSql.AppendFormat(" and local_date>'{0}'", param.localDate.Replace("'", "''"));
                }
            }
            Log.WriteDebug(typeof(BizDownLoadData), "获取下载变量值:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // An empty result is reported as failure with code 1013, so a filter that matches
            // nothing also counts as an error.
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "视图未获取到任何数据!";
                ret.sErrCode = UtilityHandler.ToStringEx(1013);
                return ret;
            }
            // last_version copies max_version_int so the device receives the same value under both
            // names. When downType is "3" the select has no max_version_int column, so last_version
            // is left empty.
            dt.Columns.Add("last_version", typeof(Int64));
            foreach (DataRow r in dt.Rows)
            {
                if (dt.Columns.Contains("max_version_int"))
                    r["last_version"] = r["max_version_int"];
            }
            ret.oResult = JsonHelp.ToJson(dt);
            #endregion
            ret.bResult = true;
            ret.errMsg = "成功";
            return ret;
        }

        /// <summary>
        /// Returns the most recent local_date among tables flagged with ydkd_pos='1', formatted
        /// with milliseconds as text in oResult. Unlike GetLastChange, a missing local_date column
        /// is an error (code 1020) here, not a fallback.
        /// </summary>
        public override Result GetMaxDate(MaxDateChangeParam param)
        {
            Result ret = new Result();
            #region 兼容性(检查存储过程是否存在)
            int hasProc = DbHelperSQL.GetCount("sysobjects", " name = 'pr_version_get_updatedata'");
            if (hasProc <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关存储过程，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx(1020);
                return ret;
            }
            #endregion
            int hasView = DbHelperSQL.GetCount("sysobjects", " name = 'view_table_version'");
            if (hasView <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关视图，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx(1020);
                return ret;
            }
            #region PB：判断是否有需要下载的变量值
            int hasColumn = DbHelperSQL.GetCount("syscolumns", " id=object_id('view_table_version')and name='local_date' ");
            if (hasColumn <= 0) 
            {
                ret.bResult = false;
                ret.errMsg = "数据库缺失相关视图字段，需要升级软件！";
                ret.sErrCode = UtilityHandler.ToStringEx(1020);
                return ret;
            }
            StringBuilder strSql = new StringBuilder();
            // "top 1" with descending order keeps only the newest date. The loop below therefore
            // assigns oResult from a single row.
            strSql.Append("Select top 1 local_date from view_table_version ");
            strSql.Append(" where ydkd_pos='1' ");
            strSql.Append(" order by local_date desc");
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                ret.bResult = false;
                ret.errMsg = "视图未获取到任何数据!";
                ret.sErrCode = UtilityHandler.ToStringEx(1013);
                return ret;
            }
            Log.WriteDebug(this.GetType(), "strSql时间:" + strSql);
            if (dt != null && dt.Rows.Count>0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Milliseconds are kept in the text, so a device that sends this value back as
                    // localDate to GetLastChange still matches local_date values within the same
                    // second.
                    ret.oResult = Convert.ToDateTime(dr["local_date"]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                }
            }
            #endregion
            ret.bResult = true;
            ret.errMsg = "成功";
            return ret;
        }

        public long GetMaxChange()
        {
            long retLog = 0;
            try
            {
                string strSql = string.Format(@"Select  Convert(BigInt ,@@Dbts ) ");
                Log.WriteDebug(typeof(BizDownLoadData), strSql.ToString());
                retLog = UtilityHandler.ToInt64Ex(DbHelperSQL.GetSingle(strSql));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownLoadData), ex);
                Log.WriteDebug(typeof(BizDownLoadData));
            }
            return retLog;
        }
        
        /// <summary>
        /// Calls pr_version_get_maxversion to get the row count and maximum version for a table
        /// between iLastChange and iMaxChange, with an extra where clause. The out values stay 0
        /// unless the call succeeds. bResult is true only when no server error and no exception
        /// occur.
        /// </summary>
        public Result GetTabCount(string sTableName, string sWhere2, string branchNo, long iMaxChange, out int dataCnt, out long maxVersion, int pageDataCnt = 5000, long iLastChange = 0)
        {
            Result ret = new Result();
            ret.bResult = false;
            dataCnt = 0;
            maxVersion = 0;

            try
            {
                // The parameter order must match the index-based assignments below. Indexes 4 and
                // 5 are output parameters and are read back after the call.
                SqlParameter[] parameters = {
					        new SqlParameter("@table_name",SqlDbType.VarChar,100),
					        new SqlParameter("@curr_version",SqlDbType.BigInt),
					        new SqlParameter("@last_version",SqlDbType.BigInt),
					        new SqlParameter("@add_where",SqlDbType.VarChar,200),
                            new SqlParameter("@data_cnt",SqlDbType.Int),
							new SqlParameter("@max_version",SqlDbType.BigInt),
                            new SqlParameter("@page_data_cnt",SqlDbType.Int)
                                            };

                parameters[0].Value = sTableName;
                parameters[1].Value = iMaxChange;
                parameters[2].Value = iLastChange;
                parameters[3].Value = sWhere2;
                parameters[4].Direction = ParameterDirection.Output;//SqlDbType.Int,			
                parameters[5].Direction = ParameterDirection.Output;//SqlDbType.BigInt,
                parameters[6].Value = pageDataCnt;
                
                string server_error = string.Empty;

                // The logged Exec text is assembled separately for the debug log. The procedure
                // call itself uses the parameter array.
                Log.WriteDebug(typeof(BizDownLoadData), "PB新下载：" +
                @"Declare @curr_version BigInt,
		            @data_cnt Int,
		            @max_version BigInt		
                    " + "Exec pr_version_get_maxversion " + "','" + sTableName + "'," + iMaxChange + "," + iLastChange + ",'" + sWhere2 + @"','ydkd_pos',@data_cnt Output, @max_version Output,2
                    Select @data_cnt ,@max_version ");
                DataSet a1 = DbHelperSQL.RunProcedure("pr_version_get_maxversion", parameters, sTableName, ref server_error);
                // A message reported by the procedure leaves bResult false, carries the message in
                // errMsg and leaves the outputs at 0.
                if (!string.IsNullOrWhiteSpace(server_error))
                {
                    Log.WriteDebug(typeof(BizDownLoadData), "PB新下载提示：" + server_error);
                    ret.errMsg = server_error;
                    return ret;
                }
                dataCnt = UtilityHandler.ToIntEx(parameters[4].Value);
                maxVersion = UtilityHandler.ToInt64Ex(parameters[5].Value);
                ret.bResult = true;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownLoadData), ex);
            }
            return ret;
        }

        /// <summary>
        /// Runs pr_version_get_updatedata for one page of changed rows between iLastChange and
        /// maxChange, using the configured column list. It returns the first result table with an
        /// added softid column. On a procedure message or exception it returns null with
        /// ret.bResult false. Only a procedure message fills errMsg.
        /// </summary>
        public DataTable GetTabCountNew(string sTableName, string branchNo, string colList, int pageDataCnt, long maxChange, long iLastChange, out int data_cnt,out long update_version, out Result ret)
        {
            ret = new Result();
            ret.bResult = false;
            DataTable datatable = null;
            data_cnt = 0;
            update_version = 0;
            try
            {
                // The version parameters are Decimal(20), not BigInt. Their output values are
                // converted to long through ToInt64Ex below.
                SqlParameter[] parameters = {
					        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					        new SqlParameter("@table_name",SqlDbType.VarChar,50),
					        new SqlParameter("@curr_version",SqlDbType.Decimal,20),
					        new SqlParameter("@last_version",SqlDbType.Decimal,20),
					        new SqlParameter("@col_list",SqlDbType.VarChar,3000),
                            new SqlParameter("@down_flag",SqlDbType.VarChar,10),
                            new SqlParameter("@data_cnt",SqlDbType.Int),
							new SqlParameter("@update_version",SqlDbType.Decimal,20),
                            new SqlParameter("@page_data_cnt",SqlDbType.Int)
                                            };

                parameters[0].Value = branchNo;
                parameters[1].Value = sTableName;
                parameters[2].Value = maxChange;
                parameters[3].Value = iLastChange;
                parameters[4].Value = colList;
                // The down flag names the same ydkd_pos column that NewDownloadTxtPage sets before
                // a full download.
                parameters[5].Value = "ydkd_pos";
                parameters[6].Direction = ParameterDirection.Output;
                parameters[7].Direction = ParameterDirection.Output;
                parameters[8].Value = pageDataCnt;

                string server_error = string.Empty;
                Log.WriteDebug(typeof(BizDownLoadData), "PB新下载：" +
                @"Declare @curr_version BigInt,
		            @data_cnt Int,
		            @max_version BigInt		
                    " + "Exec pr_version_get_updatedata " + "'" + branchNo + "','" + sTableName + "'," + maxChange + "," + iLastChange + @",'*','ydkd_pos',@data_cnt Output, @max_version Output,2
                    Select @data_cnt ,@max_version ");
                DataSet a1 = DbHelperSQL.RunProcedure("pr_version_get_updatedata", parameters, sTableName, ref server_error);
                if (!string.IsNullOrWhiteSpace(server_error)) {
                    Log.WriteDebug(typeof(BizDownLoadData), "PB新下载提示：" + server_error);
                    ret.errMsg = server_error;
                    return null;
                }
                // Outputs are read only after the call, once server_error is known to be empty.
                data_cnt = UtilityHandler.ToIntEx(parameters[6].Value);
                update_version = UtilityHandler.ToInt64Ex(parameters[7].Value);

                // With no result set, null is still returned, but with bResult true. Callers treat
                // that as no data rather than as an error.
                if (a1 != null && a1.Tables != null && a1.Tables.Count > 0)
                {
                    datatable = a1.Tables[0];
                    // Every row gets softid -8, matching the softid on the NewDownLoadDataResult
                    // wrapper and in GetLastChange's rows.
                    datatable.Columns.Add("softid", typeof(Int32));
                    foreach (DataRow r in datatable.Rows)
                    {
                        r["softid"] = -8;
                    }
                }
                ret.bResult = true;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDownLoadData), ex);
            }
            return datatable;
        }
    }
}
