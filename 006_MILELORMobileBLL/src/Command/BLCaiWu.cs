/*
 * Serves finance queries for payment slips and for cash income, expense and bank transfer records,
 * taking a JSON string in and returning a serialized Result. Each request is logged at debug level
 * and parsed into PosOrderParam. It is then checked before an ICaiWu, obtained from BizCommand
 * under the name BizCaiWu, runs the query. Detail methods require a sheet number, while master
 * methods validate an optional date range and widen it to whole days. SQL failures become code
 * 2001, and other exceptions become 4004 with the fixed text 未知的异常错误 in errMsg.
 */
using System;
using MILELOR.Utility;
using System.IO;
using System.Security.Cryptography;
using MILELOR.Mobile.Model;
using System.Web.Hosting;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// 财务接口实现类
    /// </summary>
    public class BLCaiWu
    {


        /// <summary>
        /// 付款单  明细
        /// </summary>
        /// <param name="param">参数：LoginName 操作工  ，BillNo 单号</param>
        /// <returns>返回JSON：ICaiWu </returns>
        public string SelectFKDetail(string param)
        {
            Result Model = new Result();
            Model.bResult = false;
            string strResult = string.Empty;
            try
            {
                // The raw request is logged before parsing, so malformed input still leaves a
                // trace. Log entries here are filed under the BLPosOrderInfo type, not BLCaiWu.
                Log.WriteDebug(typeof(BLPosOrderInfo), "付款单  明细:" + param);
                PosOrderParam order = JsonHelp.ToObject<PosOrderParam>(param);
                // IsNullOrWhiteSpace rejects a sheet number made only of spaces as well as a
                // missing one. Either way the caller gets a failed Result with no error code.
                if (string.IsNullOrWhiteSpace(order.sheetNo))
                {
                    Model.errMsg = "付款单单号为空";
                    return JsonHelp.ToString(Model);
                }

                Model = GetInstance().SelectFKDetail(order);

            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.errMsg = "数据库链接操作异常";
                Model.sErrCodeMsg = sqlEx.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = "未知的异常错误";
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }

        /// <summary>
        ///付款单  主表
        /// </summary>
        /// <param name="param">参数BillStartDate 开始日期 ，BillEndDate 结束时间 ，BillNo 单号   ps：BillType 单据类型*KU_45：A020  当当前单据不为空时，检查当  前单据是否为采购入库/盘点单：如果不是则提示</param>
        /// <returns>返回JSON</returns> 
        public string SelectFKMaster(string param)
        {
            Result Model = new Result();
            Model.bResult = false;
            string strResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "付款单  主表:" + param);
                PosOrderParam order = JsonHelp.ToObject<PosOrderParam>(param);

                // The range is only touched when beginDate is present. A request with only endDate
                // passes it on unchanged, without the 23:59:59 suffix.
                if (!string.IsNullOrEmpty(order.beginDate))
                {

                    if (!string.IsNullOrEmpty(order.endDate))
                    {
                        // Both ends are parsed with Convert.ToDateTime in the current culture. An
                        // unparsable value, including one made only of spaces, throws
                        // FormatException and comes back as code 4004. Equal dates pass, since
                        // only a strictly later start is rejected.
                        if (Convert.ToDateTime(order.beginDate.Trim()) > Convert.ToDateTime(order.endDate.Trim()))
                        {
                            Model.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            strResult = JsonHelp.ToString(Model);
                            return strResult;
                        }
                        // Appending times turns the range into whole days. Begin B and end E
                        // become "B 00:00:00" and "E 23:59:59", so a query with B equal to E
                        // covers that single day.
                        order.endDate = order.endDate.Trim() + " 23:59:59";
                    }
                    // The begin value is extended whenever it is present, with or without an end.
                    // The suffix is added to the trimmed text, not to a reformatted date, so the
                    // business layer receives the caller's own date format.
                    order.beginDate = order.beginDate.Trim() + " 00:00:00";

                }


                Model = GetInstance().SelectFKMaster(order);

            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.errMsg = "数据库链接操作异常";
                Model.sErrCodeMsg = sqlEx.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = "未知的异常错误";
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }
        /// <summary>
        /// 现金收入、支出、银行转帐查询明细
        /// </summary>
        /// <param name="param">参数：LoginName 操作工  ，BillNo 单号</param>
        /// <returns>返回JSON：ICaiWu </returns>
        public string SelectCashDetail(string param)
        {
            Result Model = new Result();
            Model.bResult = false;
            string strResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "现金收入、支出、银行转帐查询明细  明细:" + param);
                PosOrderParam order = JsonHelp.ToObject<PosOrderParam>(param);
                // Same check as SelectFKDetail, with the shorter message 单号为空.
                if (string.IsNullOrWhiteSpace(order.sheetNo))
                {
                    Model.errMsg = "单号为空";
                    return JsonHelp.ToString(Model);
                }

                Model = GetInstance().SelectCashDetail(order);

            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.errMsg = "数据库链接操作异常";
                Model.sErrCodeMsg = sqlEx.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = "未知的异常错误";
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }

        /// <summary>
        ///现金收入、支出、银行转帐查询 主表
        /// </summary>
        /// <param name="param">参数BillStartDate 开始日期 ，BillEndDate 结束时间 ，BillNo 单号   ps：BillType 单据类型*KU_45：A020  当当前单据不为空时，检查当  前单据是否为采购入库/盘点单：如果不是则提示</param>
        /// <returns>返回JSON</returns> 
        public string SelectCashMaster(string param)
        {
            Result Model = new Result();
            Model.bResult = false;
            string strResult = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "现金收入、支出、银行转帐查询明细  主表:" + param);
                PosOrderParam order = JsonHelp.ToObject<PosOrderParam>(param);

                if (!string.IsNullOrEmpty(order.beginDate))
                {

                    if (!string.IsNullOrEmpty(order.endDate))
                    {
                        // Same validation and whole-day widening as SelectFKMaster, applied to the
                        // cash query.
                        if (Convert.ToDateTime(order.beginDate.Trim()) > Convert.ToDateTime(order.endDate.Trim()))
                        {
                            Model.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            strResult = JsonHelp.ToString(Model);
                            return strResult;
                        }
                        order.endDate = order.endDate.Trim() + " 23:59:59";
                    }
                    order.beginDate = order.beginDate.Trim() + " 00:00:00";

                }


                Model = GetInstance().SelectCashMaster(order);

            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                Model.sErrCode = 2001.ToStringEx();
                Model.errMsg = "数据库链接操作异常";
                Model.sErrCodeMsg = sqlEx.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                Model.sErrCode = 4004.ToStringEx();
                Model.errMsg = "未知的异常错误";
                Model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strResult = JsonHelp.ToString(Model);
            }
            return strResult;
        }

        /// <summary>
        /// A new ICaiWu is requested on each call. Creation or cast failures come back as 4004
        /// results because every caller invokes this inside its try block.
        /// </summary>
        private ICaiWu GetInstance()
        {
            return (ICaiWu)BizCommand.Create("BizCaiWu");
        }
    }
}
