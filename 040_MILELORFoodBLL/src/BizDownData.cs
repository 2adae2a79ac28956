/*
 * Serves download-sync requests. Comand sends both Download_QZB types to Download and sends
 * IsDownload to IsDownload; all other types go to the base class. Each entry point validates the
 * request through BLUitil.ChkRequestData, looks up the login by key, and deserializes the
 * validated payload into DownTabParam entries that list the tables and the client's change
 * numbers. IsDownload first checks a clear flag in sys_system, then compares each table's
 * sys_lastchg max_flow with the client's number. Download and LocalDownload pass the list to
 * BLFile and return the zip bytes, their MD5 and the file key as a serialized DownDataReult in
 * BizResult.oResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.Model;
using MILELOR.Food.BLL.Service;
using MILELOR.Utility;
using System.Web;
using MILELOR.DBUtility;
using System.Data;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System.Windows.Forms;
using MILELOR.SrvProxy;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// Insert, Delete, Update, Approve and GetPageLst all throw NotSupportedException; only the
    /// download members do work.
    /// </summary>
    public class BizDownData : IBase<RequestParam, BizResult>
    {
        /// <summary>
        /// 检测是否需要下载
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult IsDownload(RequestParam param)
        {
            // Starts as false and stays false when validation fails, an exception occurs, or no
            // table has a newer change number.
            BizResult b_ret = new BizResult();
            b_ret.bResult = false;

            try
            {
                // On success, oResult holds the validated payload, which is read as JSON text
                // below; on failure, this BizResult is returned unchanged.
                BizResult b_Request = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (b_Request.bResult)
                {
                    Log.WriteDebug(typeof(BizDownData), "1 请求Key" + param.key);
                    //登录参数 URSWASFBranchWapLog logininfo
                    LoginUserParam userInfo = BLUitil.GetLoginInfo(param.key);
                    //获取服务器需要查询表最新编号集合参数 obj   var obj = json.datamsg 如：登录没有具体值
                    string strbResult = b_Request.oResult.ToString();
                    Log.WriteDebug(typeof(BizDownData), "2 检测请求数据是否正确，返回值json化：" + strbResult);
                    //要下载的表集【检查返回集合和要下载的表的集合是否一致】
                    List<DownTabParam> param_key = JsonHelp.ToObject<List<DownTabParam>>(strbResult);
                    //1.检测是否有需要清库标志
                    BizResult b_clear_DB = ChkClearDB(param_key, userInfo);
                    // The clear flag takes precedence. The result is true with 2005 in both
                    // oResult and sErrCode, errMsg carries last_date, and the per-table comparison
                    // is skipped.
                    if (b_clear_DB.bResult)
                    {
                        b_ret.bResult = true;
                        b_ret.errMsg = b_clear_DB.errMsg;
                        b_ret.oResult = "2005";
                        b_ret.sErrCode = "2005";
                    }
                    else
                    {
                        //遍历要下载的表参数
                        foreach (var obj in param_key)
                        {
                            // CountTab returns -1 for a table with no sys_lastchg row, so such a
                            // table signals a download only when the client's number is below -1.
                            // The first table whose max_flow is above iLocalChange sets true and
                            // ends the loop.
                            if (CountTab(userInfo, obj).Value > obj.iLocalChange)
                            {
                                b_ret.bResult = true;
                                b_ret.errMsg = "成功";
                                break;
                            }
                        }
                    }
                }
                else
                {
                    b_ret = b_Request;
                }

            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizDownData), err);
                // After an exception, bResult stays false and sErrCode is set to 1013.
                b_ret.errMsg = "判断是否需要下载异常";
                b_ret.sErrCode = 1013.ToStringEx();
            }
            return b_ret;
        }

        /// <summary>
        /// 下载数据文件
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Download(RequestParam param, bool isPage = false, bool isDownImage = true)
        {
            // DownDataReult is the payload serialized into oResult, and b_ret is the envelope
            // returned to the caller. Both start as failed and are switched to success only after
            // BLFile returns.
            DownDataReult result = new DownDataReult();
            result.boolReturn = false;
            result.errMsg = "下载失败";
            BizResult b_ret = new BizResult();
            b_ret.bResult = false;
            b_ret.errMsg = "下载失败";
            string outkey = string.Empty;
            string filepath = string.Empty;
            try
            {
                BizResult b_Request = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (b_Request.bResult)
                {
                    Log.WriteDebug(typeof(BizDownData), "1 请求Key" + param.key);
                    //登录参数 URSWASFBranchWapLog logininfo
                    LoginUserParam userInfo = BLUitil.GetLoginInfo(param.key);

                    //获取服务器需要查询表最新编号集合参数 obj   var obJson = json.datamsg 如：登录没有具体值
                    string strbResult = b_Request.oResult.ToString();

                    Log.WriteDebug(typeof(BizDownData), "2 检测请求数据是否正确，返回值json化：" + strbResult);
                    //要下载的表集【检查返回集合和要下载的表的集合是否一致】
                    List<DownTabParam> param_key = JsonHelp.ToObject<List<DownTabParam>>(strbResult);
                    Log.WriteDebug(typeof(BizDownData), "3 获取表数据 DownTabParam");

                    BLFile blfile = new BLFile();
                    // outkey is filled through ref with the file key before any data is read, even
                    // when bdata ends up null.
                    byte[] bdata = blfile.DownloadTxtPage(userInfo, param_key, ref outkey, isDownImage);

                    result.errMsg = outkey;
                    result.boolReturn = true;
                    result.bData = bdata;
                    // On success, both errMsg fields carry the file key rather than a message.
                    b_ret.errMsg = outkey;
                    b_ret.bResult = true;
                    // A null bdata means no table had newer rows. The call still counts as a
                    // success, but no MD5 is set.
                    if(bdata !=null)
                    {
                        result.sMd5 = HashEncode.GetMD5(bdata);
                    }
                }
                else
                {
                    result.errMsg = b_Request.errMsg;
                    b_ret.errMsg = b_Request.errMsg;
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizDownData), err);
                b_ret.errMsg = "下载数据异常";
                b_ret.sErrCode = 1013.ToStringEx();
            }
            // Serialization runs on every path, so oResult always holds DownDataReult JSON. After
            // a validation failure or an exception, boolReturn stays false.
            string resultStr = JsonHelp.ToString(result);
            Log.WriteDebug(typeof(BizDownData), "4 返回strret = " + resultStr);
            b_ret.oResult = resultStr;
            return b_ret;
        }

        /// <summary>
        /// 检查清库标识
        /// </summary>
        /// <param name="listParam"></param>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public BizResult ChkClearDB(List<DownTabParam> listParam, LoginUserParam userInfo)
        {
            // Reads sys_value and last_date from the sys_id '1007' row for the user's softid. It
            // reports a clear when sys_value is positive and a request entry named system1004 has
            // a nonzero iLocalChange below sys_value. For example, sys_value 5 with iLocalChange 3
            // sets the flag, while iLocalChange 0 or 5 does not.
            BizResult b_ret = new BizResult();
            try
            {
                StringBuilder sql = new StringBuilder();
                //清库
                sql.AppendFormat("select sys_value,last_date from sys_system where softid={0} and sys_id='1007'", userInfo.iSoftid.Value);
                DbHelper dbhelper = new DbHelper((int)userInfo.iSoftid);
                DataTable dt = dbhelper.QueryTable(sql.ToStringEx());
                if(dt !=null)
                {
                    if (dt.Rows?.Count > 0)
                    {
                        int sys_value = dt.Rows[0]["sys_value"].ToIntEx();
                        string last_date = dt.Rows[0]["last_date"].ToStringEx();
                        if (sys_value > 0)
                        {
                            foreach (var obj in listParam)
                            {
                                if (obj.sTablename == "system1004" && sys_value > obj.iLocalChange&& obj.iLocalChange!=0)
                                {
                                    b_ret.bResult = true;
                                    // oResult carries the server's sys_value and errMsg carries
                                    // last_date; IsDownload passes only errMsg on.
                                    b_ret.oResult = sys_value;
                                    b_ret.errMsg = last_date;
                                    break;
                                }
                            }
                        }
                    }
                }
               
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizDownData), err);
                // The exception path sets only errMsg, so IsDownload then goes on to the per-table
                // comparison.
                b_ret.errMsg = "检查是否需要开业清库异常";
            }

            return b_ret;
        }

        /// <summary>
        /// 获取表的最大变更编号
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="dwtab"></param>
        /// <returns></returns>
        public static int? CountTab(LoginUserParam userInfo, DownTabParam dwtab)
        {
            // Returns -1 when the query yields no table or no rows; otherwise it returns the first
            // row's max_flow.
            int? maxFlow = -1;
            int? softid = userInfo.iSoftid;
            StringBuilder sql = new StringBuilder();
            sql.Append("select max_flow from sys_lastchg");
            sql.Append(" where softid=@softid and table_id=@table_id");
            // Table name and softid are passed as MySqlParameters, and the connection is chosen by
            // softid.
            DbHelper dbhelper = new DbHelper(userInfo.iSoftid.Value);
            DataTable dt = dbhelper.QueryTable(sql.ToStringEx(),
                new MySqlParameter("@softid", softid),
                new MySqlParameter("@table_id", dwtab.sTablename));
            if (dt != null)
            {
                if (dt.Rows?.Count > 0)
                {
                    maxFlow = UtilityHandler.ToInt(dt.Rows[0]["max_flow"], 0);
                }
            }
            return maxFlow;
        }

        public override BizResult Insert(RequestParam condition)
        {
            throw new NotSupportedException();
        }

        public override BizResult Delete(RequestParam condition)
        {
            throw new NotSupportedException();
        }

        public override BizResult Update(RequestParam condition)
        {
            throw new NotSupportedException();
        }

        public override BizResult Approve(RequestParam condition)
        {
            throw new NotSupportedException();
        }

        public override PageQueryResult<RequestParam> GetPageLst(RequestParam condition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same as Download, but it calls LocalDownloadTxtPage, so files are built under the
        /// AppDomain base directory. Comand does not route any bizType here.
        /// </summary>
        public BizResult LocalDownload(RequestParam param, bool isPage = false, bool isDownImage = true)
        {
            DownDataReult result = new DownDataReult();
            result.boolReturn = false;
            result.errMsg = "下载失败";
            BizResult b_ret = new BizResult();
            b_ret.bResult = false;
            b_ret.errMsg = "下载失败";
            string outkey = string.Empty;
            string filepath = string.Empty;
            try
            {
                BizResult b_Request = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (b_Request.bResult)
                {
                    Log.WriteDebug(typeof(BizDownData), "1 请求Key" + param.key);
                    //登录参数 URSWASFBranchWapLog logininfo
                    LoginUserParam userInfo = BLUitil.GetLoginInfo(param.key);

                    //获取服务器需要查询表最新编号集合参数 obj   var obJson = json.datamsg 如：登录没有具体值
                    string strbResult = b_Request.oResult.ToString();

                    Log.WriteDebug(typeof(BizDownData), "2 检测请求数据是否正确，返回值json化：" + strbResult);
                    //要下载的表集【检查返回集合和要下载的表的集合是否一致】
                    List<DownTabParam> param_key = JsonHelp.ToObject<List<DownTabParam>>(strbResult);
                    Log.WriteDebug(typeof(BizDownData), "3 获取表数据 DownTabParam");

                    BLFile blfile = new BLFile();
                    byte[] bdata = blfile.LocalDownloadTxtPage(userInfo, param_key, ref outkey, isDownImage);

                    result.errMsg = outkey;
                    result.boolReturn = true;
                    result.bData = bdata;
                    b_ret.errMsg = outkey;
                    b_ret.bResult = true;
                    if (bdata != null)
                    {
                        result.sMd5 = HashEncode.GetMD5(bdata);
                    }
                }
                else
                {
                    result.errMsg = b_Request.errMsg;
                    b_ret.errMsg = b_Request.errMsg;
                }
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(BizDownData), err);
                b_ret.errMsg = "下载数据异常";
                b_ret.sErrCode = 1013.ToStringEx();
            }
            string resultStr = JsonHelp.ToString(result);
            Log.WriteDebug(typeof(BizDownData), "4 返回strret = " + resultStr);
            b_ret.oResult = resultStr;
            return b_ret;
        }

        /// <summary>
        /// 根据自己的业务增加自己的功能
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override object Comand(RequestParam condition)
        {
            // Both Download_QZB types pass isPage true and differ only in the isDownImage
            // argument. Unmatched types fall through to the base implementation.
            switch (condition.bizType)
            {
                case BizType.Download_QZB:
                    return Download(condition, true, false);
                case BizType.Download_QZB_Image:
                    return Download(condition, true, true);
                case BizType.IsDownload: //检测是否需要下载数据文件
                    return IsDownload(condition);
                default:
                    return base.Comand(condition);
            }
        }
    }
}
