/*
 * Exposes wholesale sales, order and return operations as JSON-in, JSON-out calls. Each public
 * method logs the raw request, deserializes it with JsonHelp and checks the fields it needs. It
 * then hands the typed request to the IPiFaXiaoShou business object that GetInstance resolves.
 * Every method starts from a Result whose bResult is false, so a validation failure carries only
 * errMsg, while a successful business call replaces the whole Result. Caught exceptions are turned
 * into error codes on that same Result, and the finally block serializes it into the string the
 * caller receives.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// 批发销售接口
    /// </summary>
    public class BLPiFaXiaoShou
    {
        #region 批发1 -SelectSoMasterAndDetail 批发销售

        /// <summary>
        /// 批发销售
        /// </summary>
        /// <returns>
        ///  {
        ///    "pkcompany":"批发机构号",
        ///    "updata":[
        ///  { // 批发销售数据 SELECT_SO_MASTER_AND_DETAIL_REQ
        ///      master:批发单
        ///      {
        ///        sheet_no:"单号",
        ///        sheet_no1:"单号（整单折，对应DDB中iso_c_order表的card字段）",
        ///        branch_no:"目标机构",
        ///        cust_no:"客户编号",
        ///        give_type:"'批发类型1=批发2=零售搭赠3=批销搭赠'",
        ///        amt_due:"应收金额",
        ///        discamt:"折让金额",
        ///        amt:"成交金额",
        ///        amt_incl_tax:"成交未税金额",
        ///        rec_sale:"营业员",
        ///        price_add:"加价率",
        ///        sheet_note:"备注",
        ///        branch_type:"机构类别",
        ///        oprtype:"操作类型：A：新增  M：修改  D：删除  按单据操作，单据级别区分新增/修改"
        ///      }
        ///      detail:批发单与其关联的子表list
        ///      [{
        ///        sheet_no:"单号",
        ///        branch_no:"目标机构",
        ///        sheet_item:"明细序号",
        ///        item_no:"商品编码",
        ///        bar_no:"商品条码",
        ///        qty:"数量",
        ///        prc:"单价",
        ///        prc_tax:"含税价",
        ///        tax_rate:"税率",
        ///        amt:"金额",
        ///        amt_incl_tax:"含税金额",
        ///        tax:"税额",
        ///        gift:"赠送数量",
        ///        disc_favor_type:"优惠类型",
        ///        rec_favor:"该笔优惠优惠金额",
        ///        line_disc:"让利率",
        ///        line_amt:"让利额",
        ///        price_msg:"价格说明",
        ///        give_type:"批发类型:1、批发  2、零售搭赠 3、批销搭赠 'num类型 检验是否得赠送小类'",
        ///        price_add:"加价率",
        ///        dpeach_type:"分货类型，null正常 1 分货  'varchar'",
        ///        old_order:"原单号  'varchar 使用时区分 sheet_no 退货通知单号 old_order 原订货通知单'",
        ///        fdj_qty: "分店清仓数量,只有流程改变了此值，于是做了跟上改变的处理"
        ///        }]
        ///  }]
        /// }
        /// </returns>
        public string SelectSoMasterAndDetail(string param)
        {
            // bResult starts as false so that every path that never reaches the business call
            // reports failure, including validation failures and caught exceptions; only a Result
            // returned by the business layer replaces this default.
            Result result = new Result();
            result.bResult = false;
            // ret receives the string built in finally. The early returns inside try evaluate
            // their own JsonHelp.ToString before finally runs, so the reassignment of ret in
            // finally does not change what those returns hand back.
            string ret = string.Empty;
            try
            {
                // The debug entry records the whole raw request under the BLPosOrderInfo type,
                // before any parsing, so even requests that fail to parse leave a trace.
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、批发销售查询价格 = " + param);
                // The outer envelope is parsed first, and its updata member is parsed again below
                // into the document list. If JsonHelp throws on malformed text, the exception
                // lands in the general catch and is reported as ErrorCode.ERROR.
                var data = JsonHelp.ToObject<PosUpDataParam>(param);
                // A null envelope is answered at once with bResult false and errMsg set; sErrCode
                // is not assigned on this path.
                if (data == null)
                {
                    Log.WriteDebug(typeof(BLPosOrderInfo), "pdData为空！！");
                    result.errMsg = "批发传入数据为空";
                    return JsonHelp.ToString(result);
                }                

                // The empty list is overwritten on the next line, so a null deserialization result
                // still reaches the null check below rather than being masked by this initial
                // value.
                List<soUpdata> supd = new List<soUpdata>();

                supd = JsonHelp.ToObject<List<soUpdata>>(data.updata);

                // Both a null list and an empty array are rejected, so the business layer is never
                // called with zero documents.
                if (supd == null || supd.Count <= 0)
                {
                    result.errMsg = "批发传入数据为空";
                    return JsonHelp.ToString(result);
                }
                // The whole batch is validated before anything is submitted. The first document
                // with a blank target branch or no detail rows fails the entire request, and none
                // of the documents are passed on. For example, with three documents where the
                // second has an empty detail list, the call returns the detail error and the
                // business layer sees nothing. A document whose master is null throws here and is
                // reported by the general catch.
                foreach (soUpdata su in supd)
                {
                    // IsNullOrWhiteSpace treats a branch_no made only of spaces the same as a
                    // missing one.
                    if (string.IsNullOrWhiteSpace(su.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    if (su.detail == null || su.detail.Count <= 0)
                    {
                        result.errMsg = "批发单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // All validated documents go to the business layer in a single call. Its Result
                // replaces the local one entirely, so bResult, the messages and any data come from
                // there.
                result = this.GetInstance().SelectSoMasterAndDetail(supd);
            }
            catch (SqlException edb)
            {
                // The SqlException handler must stay before the general Exception handler. C#
                // rejects a catch clause for a derived type that follows a catch for its base
                // type. The error is logged under the BLPosInfo type, while the debug entries
                // above use BLPosOrderInfo.
                MILELOR.Utility.Log.WriteLog(typeof(BLPosInfo), edb);
                // Database failures get the DB_ERROR code, errMsg gets a fixed database-failure
                // text, and the driver's own message goes to sErrCodeMsg for diagnosis.
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DB_ERROR);
                result.sErrCodeMsg = edb.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                // Any other failure maps to ErrorCode.ERROR, including a parse error or a null
                // dereference during validation. errMsg receives the enum member's name from
                // ToString, and sErrCodeMsg receives the exception message.
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // finally serializes whatever Result holds at this point, which covers the normal
                // path and both catch paths.
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }
        #endregion  --SelectSoMasterAndDetail 批发销售

        #region 批发订货接口
        /// <summary>
        /// 批发订货
        /// </summary>
        /// <returns>
        ///  {
        ///    "pkcompany":"批发机构号",
        ///    "updata":[
        ///  { // 批发订单数据 SELECT_SS_MASTER_AND_DETAIL_REQ
        ///      master:批发订货单
        ///      {
        ///        sheet_no:"单号",
        ///        branch_no:"目标机构",
        ///        create_date:"创建日期 datetime",
        ///        last_date:"最后更新日期 datetime",
        ///        salesman:"业务员",
        ///        sheet_note:"备注",
        ///        branch_type:"机构类别",
        ///        oprtype:"操作类型：A：新增  M：修改  D：删除  按单据操作，单据级别区分新增/修改"
        ///      }
        ///      detail:批发订货单与其关联的子表list
        ///      [{
        ///        sheet_no:"单号",
        ///        branch_no:"目标机构",
        ///        sheet_item:"明细序号",
        ///        item_no:"商品编码",
        ///        bar_no:"商品条码",
        ///        qty:"数量",
        ///        prc:"单价",
        ///        amt:"金额",
        ///        discqty:"退货数量",
        ///        prvd_rstr1:"规格",
        ///        prvd_rstr2:"规格2",
        ///        prvd_rstr3:"规格3",
        ///        fifoqty:"可退货数量 varchar",
        ///        od_noallo:"订货未上报数",
        ///        date_produce:"批号",
        ///        note:"备注"
        ///        }]
        ///  }]
        /// }
        /// </returns>
        public string SelectSsMasterAndDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string ret = string.Empty;
            try
            {
                // Same flow as the wholesale sale call, applied to order documents deserialized as
                // ssUpdata.
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、批发订货查询价格 = " + param);
                var data = JsonHelp.ToObject<PosUpDataParam>(param);
                if (data == null)
                {
                    Log.WriteDebug(typeof(BLPosOrderInfo), "pdData为空！！");
                    result.errMsg = "传入数据为空";
                    return JsonHelp.ToString(result);
                }

                // A second debug entry records the inner updata text on its own, which shows the
                // exact list text that is parsed on the next lines.
                Log.WriteDebug(typeof(BLPosOrderInfo), "2、批发1:" +data.updata);

                List<ssUpdata> ssd = new List<ssUpdata>();
                // The nested list is parsed separately from the envelope. A null or empty result
                // is rejected below before any per-document check runs.
                ssd = JsonHelp.ToObject<List<ssUpdata>>(data.updata);

                if (ssd == null || ssd.Count <= 0)
                {
                    result.errMsg = "批发数据传入为空";
                    return JsonHelp.ToString(result);
                }
                // Each order document needs a non-blank target branch and at least one detail row.
                // The first document that fails either check ends the call, and the rest of the
                // batch is not submitted.
                foreach (ssUpdata ss in ssd)
                {
                    if (string.IsNullOrWhiteSpace(ss.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    if (ss.detail == null || ss.detail.Count <= 0)
                    {
                        result.errMsg = "批发订货单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // The full validated order batch is passed in one call, and the returned Result
                // becomes the response.
                result = this.GetInstance().SelectSsMasterAndDetail(ssd);
            }
            catch (SqlException edb)
            {
                // DB_ERROR is reported for SqlException only, and all other exceptions fall
                // through to the ERROR handler below.
                MILELOR.Utility.Log.WriteLog(typeof(BLPosInfo), edb);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DB_ERROR);
                result.sErrCodeMsg = edb.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Serializes the final Result for the normal and exception paths; early validation
                // returns have already built their own string.
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }
        #endregion --批发订货接口

        #region 批发退货
        /// <summary>
        /// 批发退货
        /// </summary>
        /// <returns>
        ///  {
        ///     "pkcompany":"批发机构号",,
        ///     "updata":[
        ///  { // 批发退货数据 SELECT_RI_MASTER_AND_DETAIL_REQ
        ///      master:退货通知单
        ///      {
        ///       sheet_no:"单号",
        ///       branch_no:"目标机构",
        ///       cust_no:"客户编码",
        ///       cust_name:"客户名称",
        ///       give_type:"批发类型1=批发2=零售搭赠3=批销搭赠'",
        ///       amt:"成交金额",
        ///       amt_incl_tax:"成交未税金额",
        ///       sheet_note:"备注",
        ///       old_order:"原订货通知单",
        ///       ref_type:"参考类型BD=无参考出库单(地点回退) GXXS=根据购销小票 PBCKD=配货出库单 PBTZD=配货通知单 PTCKD=普通出库单 
        ///                     SSTZD=应收通知单 XSCKD=销售出库单 THTZD=厂商退货通知单",
        ///       ref_no:"参考编号",
        ///       ref_flag:"配货后处理方式  0：配货  1：自动生成退单  2：配送还原退货 3 厂商退",
        ///       salesman:"业务员",
        ///       oprtype:"操作类型：A：新增  M：修改  D：删除  按单据操作，单据级别区分新增/修改",
        ///       ris_detail:[{ // 批发退货与其关联的子表list
        ///           sheet_no:"单号",
        ///           branch_no:"目标机构",
        ///           sheet_item:"明细序号",
        ///           item_no:"商品编码",
        ///           bar_no:"商品条码",
        ///           qty:"数量",
        ///           prc:"单价",
        ///           prc_tax:"含税价",
        ///           tax_rate:"税率",
        ///           amt:"金额",
        ///           amt_incl_tax:"含税金额",
        ///           tax:"税额",
        ///           note:"备注",
        ///           discqty:"退货数量",
        ///           ref_type:"参考类型",
        ///           ref_no:"参考编号",
        ///           ref_sheetitem:"参考编号 varchar",
        ///           is_direct:"是否直送",
        ///           branch_no_send:"直送分店编号"
        ///        }]
        ///  }]
        /// }
        /// </returns>
        public string SelectRiMasterAndDetail(string param)
        {
            Result result = new Result();
            result.bResult = false; 
            string ret = string.Empty;
            try
            {
                // Same flow as the sale and order calls, applied to return documents deserialized
                // as riUpdata.
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、批发退货查询价格 = " + param);
                var data = JsonHelp.ToObject<PosUpDataParam>(param);
                if (data == null)
                {
                    Log.WriteDebug(typeof(BLPosOrderInfo), "pdData为空！！");
                    result.errMsg = "传入数据为空";
                    return JsonHelp.ToString(result);
                }

                Log.WriteDebug(typeof(BLPosOrderInfo), "2、批发退货1:" + data.updata);

                List<riUpdata> ssd = new List<riUpdata>();
                // The list variable is reused for return documents. As in the other batch calls, a
                // null or empty list stops the request before validation.
                ssd = JsonHelp.ToObject<List<riUpdata>>(data.updata);

                if (ssd == null || ssd.Count <= 0)
                {
                    result.errMsg = "批发退货传入数据为空";
                    return JsonHelp.ToString(result);
                }
                // The checks here read each document's master.branch_no and its detail member. One
                // failing document rejects the whole return batch.
                foreach (riUpdata ss in ssd)
                {
                    if (string.IsNullOrWhiteSpace(ss.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    if (ss.detail == null || ss.detail.Count <= 0)
                    {
                        result.errMsg = "批发单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // Only a batch in which every document passed both checks reaches the business
                // layer.
                result = this.GetInstance().SelectRiMasterAndDetail(ssd);
            }
            catch (SqlException edb)
            {
                // A database failure gets the DB_ERROR code, and the same logging pattern as the
                // other batch calls is used.
                MILELOR.Utility.Log.WriteLog(typeof(BLPosInfo), edb);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DB_ERROR);
                result.sErrCodeMsg = edb.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }
        #endregion --批发退货

        #region 批发订货单明细
        /// <summary>
        /// 批发订货单明细
        /// </summary>
        /// <returns>
        /// {
        ///     "SheetNo":"单号",
        ///     "master":{ //批发订货单主表 批发订货单单号 sheetNo
        ///           sheet_no:"单号",
        ///           branch_no:"目标机构",
        ///           create_date:"创建日期 datetime",
        ///           last_date:"最后更新日期 datetime",
        ///           salesman:"业务员",
        ///           sheet_note:"备注",
        ///           branch_type:"机构类别",
        ///           oprtype:"操作类型：A：新增  M：修改  D：删除  按单据操作，单据级别区分新增/修改"
        ///     },
        ///     "detail":[{//批发订货单明细 批发订货单单号 sheetNo
        ///        sheet_no:"单号",
        ///        branch_no:"目标机构",
        ///        sheet_item:"明细序号",
        ///        item_no:"商品编码",
        ///        bar_no:"商品条码",
        ///        qty:"数量",
        ///        prc:"单价",
        ///        amt:"金额",
        ///        discqty:"退货数量",
        ///        prvd_rstr1:"规格",
        ///        prvd_rstr2:"规格2",
        ///        prvd_rstr3:"规格3",
        ///        fifoqty:"可退货数量 varchar",
        ///        od_noallo:"订货未上报数",
        ///        date_produce:"批号",
        ///        note:"备注"
        ///     }]//批发订货单明细
        /// }
        /// </returns>
        public string SelectSsDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "批发订货  明细:" + param);
                // The query is parsed into PosOrderParam, and only sheetNo is checked. If
                // deserialization yields null, the sheetNo access throws and the general catch
                // reports ERROR.
                var data = JsonHelp.ToObject<PosOrderParam>(param);
                // A blank or whitespace-only sheet number is rejected, so the business layer
                // always receives a sheet number with visible characters.
                if (string.IsNullOrWhiteSpace(data.sheetNo))
                {
                    result.errMsg = "传入单号为空";
                    return JsonHelp.ToString(result);
                }
                // The business layer looks up the order by sheet number; the master and detail
                // content of the response come entirely from its Result.
                result = this.GetInstance().SelectSsDetail(data);
            }
            catch (SqlException edb)
            {
                // SqlException raised by the detail lookup is reported as DB_ERROR.
                MILELOR.Utility.Log.WriteLog(typeof(BLPosInfo), edb);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DB_ERROR);
                result.sErrCodeMsg = edb.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }
        #endregion --批发订货单明细

        #region 批发订货单主表
        /// <summary>
        /// 批发订货单主表
        /// </summary>
        /// <param name="param">
        /// {
        ///    "endDate":"单据时间1 varchar",
        ///    "beginDate":"单据时间2 varchar",
        ///    "branch_no1":"机构1 varchar",
        ///    "branch_no2":"机构2 varchar",
        ///    "sheetNo":"单号 varchar" ,
        ///   "limitrow":"每次加载行 int"
        /// }
        /// </param>
        /// <returns>
        /// {
        ///    "bResult":true,
        ///     "data":{ //批发订货单主表
        ///           sheet_no:"单号",
        ///           branch_no:"目标机构",
        ///           create_date:"创建日期 datetime",
        ///           last_date:"最后更新日期 datetime",
        ///           salesman:"业务员",
        ///           sheet_note:"备注",
        ///           branch_type:"机构类别",
        ///           oprtype:"操作类型：A：新增  M：修改  D：删除  按单据操作，单据级别区分新增/修改"
        ///     },
        /// }
        /// </returns>
        public string SelectSsMaster(string param)
        {
            // This method has no SqlException handler, so a database error during the master query
            // is reported with ErrorCode.ERROR instead of DB_ERROR.
            Result result = new Result();
            result.bResult = false;
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "批发订货  主表:" + param);
                // The filter fields other than the two dates are passed through unchanged. No
                // field is mandatory, so an empty filter object reaches the business layer as is.
                var data = JsonHelp.ToObject<PosOrderParam>(param);
                // The date range is adjusted only when beginDate is present, and an endDate sent
                // without a beginDate is passed on untouched. When both ends are present, a start
                // after the end is rejected, while equal days pass. With begin and end both set to
                // a day D, the query becomes "D 00:00:00" to "D 23:59:59" and covers that whole
                // day.
                if (!string.IsNullOrEmpty(data.beginDate))
                {
                    if (!string.IsNullOrEmpty(data.endDate))
                    {
                        // Both values are trimmed and parsed with Convert.ToDateTime only for this
                        // comparison. Text it cannot parse throws FormatException, which the catch
                        // below reports as ERROR.
                        if (Convert.ToDateTime(data.beginDate.Trim()) > Convert.ToDateTime(data.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        // The suffix is appended to the trimmed text, not to a parsed date. The
                        // business layer therefore receives the caller's date text followed by the
                        // last second of that day.
                        data.endDate = data.endDate.Trim() + " 23:59:59";
                    }
                    // The start receives the first second of its day, so together with the end
                    // suffix the range is inclusive of both days.
                    data.beginDate = data.beginDate.Trim() + " 00:00:00";
                }
                // The normalized filter is handed to the business layer, which builds the list of
                // order masters.
                result = this.GetInstance().SelectSsMaster(data);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }
        #endregion --批发订货单主表

        #region 批发销售单明细
        /// <summary>
        /// 批发销售单明细
        /// </summary>
        /// <param name="param">
        /// {
        ///     "sheetNo":"单号"
        /// }
        /// </param>
        /// <returns>
        /// {
        ///     "SheetNo":"单号",
        ///     "master":{ //批发销售单主表 批发销售单单号 sheetNo
        ///         sheet_no:"单号",
        ///         sheet_no1:"单号（整单折，对应DDB中iso_c_order表的card字段）",
        ///         branch_no:"目标机构",
        ///         cust_no:"客户编号",
        ///         give_type:"'批发类型1=批发2=零售搭赠3=批销搭赠'",
        ///         amt_due:"应收金额",
        ///         discamt:"折让金额",
        ///         amt:"成交金额",
        ///         amt_incl_tax:"成交未税金额",
        ///         rec_sale:"营业员",
        ///         price_add:"加价率",
        ///         sheet_note:"备注",
        ///         branch_type:"机构类别",
        ///         oprtype:"操作类型：A：新增  M：修改  D：删除  按单据操作，单据级别区分新增/修改"
        ///     },
        ///     "detail":[{//批发销售单明细 批发销售单单号 sheetNo
        ///         sheet_no:"单号",
        ///         branch_no:"目标机构",
        ///         sheet_item:"明细序号",
        ///         item_no:"商品编码",
        ///         bar_no:"商品条码",
        ///         qty:"数量",
        ///         prc:"单价",
        ///         prc_tax:"含税价",
        ///         tax_rate:"税率",
        ///         amt:"金额",
        ///         amt_incl_tax:"含税金额",
        ///         tax:"税额",
        ///         gift:"赠送数量",
        ///         disc_favor_type:"优惠类型",
        ///         rec_favor:"该笔优惠优惠金额",
        ///         line_disc:"让利率",
        ///         line_amt:"让利额",
        ///         price_msg:"价格说明",
        ///         give_type:"批发类型:1、批发  2、零售搭赠 3、批销搭赠 'num类型 检验是否得赠送小类'",
        ///         price_add:"加价率",
        ///         dpeach_type:"分货类型，null正常 1 分货  'varchar'",
        ///         old_order:"原单号  'varchar 使用时区分 sheet_no 退货通知单号 old_order 原订货通知单'",
        ///         fdj_qty: "分店清仓数量,只有流程改变了此值，于是做了跟上改变的处理"
        ///     }]//批发销售单明细
        /// }
        /// </returns>
        public string SelectSoDetail(string param)
        {
            // Like the order master query, this detail lookup has no SqlException handler, so
            // database errors come back as ErrorCode.ERROR.
            Result result = new Result();
            result.bResult = false;            
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), " 批发销售  明细:" + param);
                // Only sheetNo is used. A null parse result makes the next line throw, and the
                // general catch reports it.
                var data = JsonHelp.ToObject<PosOrderParam>(param);
                if (string.IsNullOrWhiteSpace(data.sheetNo))
                {
                    result.errMsg = "传入单号为空";
                    return JsonHelp.ToString(result);
                }
                // The sale sheet number is passed to the business layer, which returns the master
                // and detail rows for that sheet.
                result = this.GetInstance().SelectSoDetail(data);
            }
            catch (Exception ex)
            {
                // Every exception, database errors included, is logged and mapped to
                // ErrorCode.ERROR with the exception message in sErrCodeMsg.
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }
        #endregion --批发销售单明细

        #region 批发销售单主表
        /// <summary>
        /// 批发销售单主表
        /// </summary>
        /// <param name="param">       {
        ///    "endDate":"单据时间1 varchar",
        ///    "beginDate":"单据时间2 varchar",
        ///    "branch_no1":"机构1 varchar",
        ///    "branch_no2":"机构2 varchar",
        ///    "sheetNo":"单号 varchar" ,
        ///   "limitrow":"每次加载行 int"
        /// }
        /// </param>
        /// <returns>
        /// {
        ///    "bResult":true,
        ///     "data":{//批发销售单主表
        ///             sheet_no:"单号",
        ///             sheet_no1:"单号（整单折，对应DDB中iso_c_order表的card字段）",
        ///             branch_no:"目标机构",
        ///             cust_no:"客户编号",
        ///             give_type:"'批发类型1=批发2=零售搭赠3=批销搭赠'",
        ///             amt_due:"应收金额",
        ///             discamt:"折让金额",
        ///             amt:"成交金额",
        ///             amt_incl_tax:"成交未税金额",
        ///             rec_sale:"营业员",
        ///             price_add:"加价率",
        ///             sheet_note:"备注",
        ///             branch_type:"机构类别",
        ///             oprtype:"操作类型：A：新增  M：修改  D：删除  按单据操作，单据级别区分新增/修改"
        /// }
        /// </returns>
        public string SelectSoMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "批发销售  主表:" + param);
                // Same date handling as the order master query. The range is checked and extended
                // only when beginDate is given, and the end is extended only when both dates are
                // given.
                var data = JsonHelp.ToObject<PosOrderParam>(param);
                if (!string.IsNullOrEmpty(data.beginDate))
                {
                    if (!string.IsNullOrEmpty(data.endDate))
                    {
                        // A start day later than the end day returns the time-range error. An
                        // unparsable date throws and is reported as ERROR by the general catch.
                        if (Convert.ToDateTime(data.beginDate.Trim()) > Convert.ToDateTime(data.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        // The end day is extended to its last second so that sales made during
                        // that day fall inside the range.
                        data.endDate = data.endDate.Trim() + " 23:59:59";
                    }
                    data.beginDate = data.beginDate.Trim() + " 00:00:00";
                }
                // The normalized filter goes to the business layer for the sale master list.
                result = this.GetInstance().SelectSoMaster(data);
            }
            catch (SqlException edb)
            {
                // Unlike the order master query, this method distinguishes database errors and
                // reports them as DB_ERROR.
                MILELOR.Utility.Log.WriteLog(typeof(BLPosInfo), edb);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DB_ERROR);
                result.sErrCodeMsg = edb.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }
        #endregion --批发销售单主表

        #region 批发退货单明细
        /// <summary>
        /// 批发退货单明细
        /// </summary>
        /// <param name="param">
        /// {
        ///         sheetNo:"单号 批发退货单单号 'varchar'"
        /// }
        /// </param>
        /// <returns>
        /// {
        ///     "SheetNo":"单号",
        ///     "master":{ //批发退货单主表
        ///       sheet_no:"单号",
        ///       branch_no:"目标机构",
        ///       cust_no:"客户编码",
        ///       cust_name:"客户名称",
        ///       give_type:"批发类型1=批发2=零售搭赠3=批销搭赠'",
        ///       amt:"成交金额",
        ///       amt_incl_tax:"成交未税金额",
        ///       sheet_note:"备注",
        ///       old_order:"原订货通知单",
        ///       ref_type:"参考类型BD=无参考出库单(地点回退) GXXS=根据购销小票 PBCKD=配货出库单 PBTZD=配货通知单 PTCKD=普通出库单 
        ///                     SSTZD=应收通知单 XSCKD=销售出库单 THTZD=厂商退货通知单",
        ///       ref_no:"参考编号",
        ///       ref_flag:"配货后处理方式  0：配货  1：自动生成退单  2：配送还原退货 3 厂商退",
        ///       salesman:"业务员",
        ///       oprtype:"操作类型：A：新增  M：修改  D：删除  按单据操作，单据级别区分新增/修改",
        ///       sup_no:"供货商 varchar"
        ///     },
        ///     "detail":[{//批发退货单明细
        ///        sheet_no:"单号",
        ///        branch_no:"目标机构",
        ///         sheet_item:"明细序号",
        ///         item_no:"商品编码",
        ///         bar_no:"商品条码",
        ///         qty:"数量",
        ///         prc:"单价",
        ///         prc_tax:"含税价",
        ///         tax_rate:"税率",
        ///         amt:"金额",
        ///         amt_incl_tax:"含税金额",
        ///         tax:"税额",
        ///         note:"备注",
        ///         discqty:"退货数量",
        ///         sup_item_no:"供应商商品编码",
        ///         ref_type:"参考类型",
        ///         ref_no:"参考编号",
        ///         ref_sheetitem:"参考编号 varchar",
        ///         is_direct:"是否直送",
        ///         branch_no_send:"直送分店编号"
        ///     }]//批发退货单明细
        /// }
        /// </returns>
        public string SelectRiDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "客户退货  明细:" + param);
                // The return sheet is looked up by sheetNo alone, and the other PosOrderParam
                // fields are ignored here.
                var data = JsonHelp.ToObject<PosOrderParam>(param);
                // A blank sheet number is rejected before any lookup, with bResult left false.
                if (string.IsNullOrWhiteSpace(data.sheetNo))
                {
                    result.errMsg = "传入单号为空";
                    return JsonHelp.ToString(result);
                }
                // The business layer supplies the return master, including its supplier field, and
                // the detail rows for the sheet.
                result = this.GetInstance().SelectRiDetail(data);
            }
            catch (SqlException edb)
            {
                // Database failures in the return detail lookup are reported as DB_ERROR with the
                // driver message.
                MILELOR.Utility.Log.WriteLog(typeof(BLPosInfo), edb);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DB_ERROR);
                result.sErrCodeMsg = edb.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }
        #endregion --批发退货单明细

        #region 批发退货主表
        /// <summary>
        /// 批发退货主表
        /// </summary>
        /// <param name="param">       {
        ///    "endDate":"单据时间1 varchar",
        ///    "beginDate":"单据时间2 varchar",
        ///    "branch_no1":"机构1 varchar",
        ///    "branch_no2":"机构2 varchar",
        ///    "sheetNo":"单号 varchar" ,
        ///   "limitrow":"每次加载行 int"
        /// }
        /// </param>
        /// <returns>
        /// {
        ///    "bResult":true,
        ///     "data":{  //批发退货主表
        ///       sheet_no:"单号",
        ///       branch_no:"目标机构",
        ///       cust_no:"客户编码",
        ///       cust_name:"客户名称",
        ///       give_type:"批发类型1=批发2=零售搭赠3=批销搭赠'",
        ///       amt:"成交金额",
        ///       amt_incl_tax:"成交未税金额",
        ///       sheet_note:"备注",
        ///       old_order:"原订货通知单",
        ///       ref_type:"参考类型BD=无参考出库单(地点回退) GXXS=根据购销小票 PBCKD=配货出库单 PBTZD=配货通知单 PTCKD=普通出库单 
        ///                     SSTZD=应收通知单 XSCKD=销售出库单 THTZD=厂商退货通知单",
        ///       ref_no:"参考编号",
        ///       ref_flag:"配货后处理方式  0：配货  1：自动生成退单  2：配送还原退货 3 厂商退",
        ///       salesman:"业务员",
        ///       oprtype:"操作类型：A：新增  M：修改  D：删除  按单据操作，单据级别区分新增/修改",
        ///       sup_no:"供货商"
        /// }
        /// </returns>
        public string SelectRiMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "客户退货  主表:" + param);
                // The return master query shares the date normalization of the order and sale
                // master queries.
                var data = JsonHelp.ToObject<PosOrderParam>(param);

                if (!string.IsNullOrEmpty(data.beginDate))
                {
                    if (!string.IsNullOrEmpty(data.endDate))
                    {
                        // Equal begin and end days pass this check. Only a start strictly after
                        // the end is refused.
                        if (Convert.ToDateTime(data.beginDate.Trim()) > Convert.ToDateTime(data.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        // After this line the end holds the trimmed text plus " 23:59:59", and the
                        // start is completed on the next step.
                        data.endDate = data.endDate.Trim() + " 23:59:59";
                    }
                    data.beginDate = data.beginDate.Trim() + " 00:00:00";
                }
                // The filter, with its dates completed, is sent to the business layer for the
                // return master list.
                result = this.GetInstance().SelectRiMaster(data);
            }
            catch (SqlException edb)
            {
                // SqlException from the return master query is logged and mapped to DB_ERROR.
                MILELOR.Utility.Log.WriteLog(typeof(BLPosInfo), edb);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DB_ERROR);
                result.sErrCodeMsg = edb.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }
        #endregion --批发退货单主表

        #region 批发搭赠判断

        /// <summary>
        /// 批发搭赠判断
        /// </summary>
        /// <returns>
        /// {
        ///     branch_no:"b.*"目 机构，
        ///     give_item:[
        ///     {
        ///         item_no:"*.商品编码",
        ///         qty:"*.数量"
        ///     }]
        /// }
        /// </returns>
        public string SelectSaleGive(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "批发搭赠:" + param);
                // The request is parsed into SaleGiveParam. A null parse result makes the
                // give_item access throw, and the general catch reports ERROR.
                var data = JsonHelp.ToObject<SaleGiveParam>(param);
                // The gift check needs at least one item: a null or empty give_item list is
                // refused. branch_no is not checked here and is passed on as sent.
                if (data.give_item == null || data.give_item.Count <= 0)
                {
                    result.errMsg ="传入商品为空";
                    return JsonHelp.ToString(result);
                }
                // The item list goes to the business layer, whose Result carries the outcome of
                // the gift check.
                result = this.GetInstance().SelectSaleGive(data);
            }
            catch (SqlException edb)
            {
                // Database failures during the gift check are reported as DB_ERROR.
                MILELOR.Utility.Log.WriteLog(typeof(BLPosInfo), edb);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DB_ERROR);
                result.sErrCodeMsg = edb.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }

        #endregion --批发搭赠判断

        #region 批发-判断客户信誉金额

        /// <summary>
        /// 批发-判断客户信誉金额
        /// </summary>
        /// <returns>
        /// {
        ///     "pkcompany":' 机构号 用于切库 varchar‘,
        /// creditamt_item:
        ///  {
        ///     "sheet_no":"客户编码 批销单类型:1 批发； 2零售搭赠； 3批销搭赠； ",
        ///     "amt_due":"金额 varchar",
        ///     "give_type":"批发类型"
        ///  }
        ///}
        /// </returns>
        public string CheckCustCreditamt(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "批发-查询判断客户信誉金额:" + param);
                // The credit-check request is parsed into CheckCustCreditamtParam, which wraps the
                // sheet values in creditamt_item.
                var data = JsonHelp.ToObject<CheckCustCreditamtParam>(param);
                // A customer is required: a missing creditamt_item or a blank cust_no inside it
                // stops the call. amt_due and give_type are not checked here and reach the
                // business layer as sent.
                if (data.creditamt_item == null || string.IsNullOrWhiteSpace(data.creditamt_item.cust_no))
                {
                    result.errMsg = "传入单据客户信息为空";
                    return JsonHelp.ToString(result);
                }

                // The business layer compares the customer's credit with the submitted amount, and
                // its Result is returned unchanged.
                result = this.GetInstance().CheckCustCreditamt(data);
            }
            catch (SqlException edb)
            {
                // A database failure during the credit check is logged and reported as DB_ERROR.
                MILELOR.Utility.Log.WriteLog(typeof(BLPosInfo), edb);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DB_ERROR);
                result.sErrCodeMsg = edb.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }

        #endregion --批发-判断客户信誉金额

        #region 批发指定不给客户销售商品

        /// <summary>
        /// 批发指定不给客户销售商品
        /// </summary>
        /// <returns>
        /// pkcompany:'机构号 varchar‘,
        /// sup_no:'供应商 批发-指定不给客户销售商品 varchar',
        /// item_no:'商品编码 varchar',
        /// bar_no:'条码 varchar',
        /// num:'页码 int'
        /// </returns>
        public string SelectPfCustNotSale(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "查询批发指定不给客户销售商品:" + param);
                // The request is parsed into CustNotSaleParam. Only sup_no is required, and
                // item_no, bar_no and the page number pass through unchecked.
                var data = JsonHelp.ToObject<CustNotSaleParam>(param);
                // A blank or whitespace-only sup_no returns the error text below without querying
                // the business layer.
                if (string.IsNullOrWhiteSpace(data.sup_no))
                {
                    result.errMsg = "客户编号为空";
                    return JsonHelp.ToString(result);
                }
                // The business layer returns the list of items restricted for this sup_no value.
                result = this.GetInstance().SelectPfCustNotSale(data);
            }
            catch (SqlException edb)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosInfo), edb);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.DB_ERROR);
                result.sErrCodeMsg = edb.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.ERROR);
                result.errMsg = ErrorCode.ERROR.ToString();
                // Unlike the other handlers, sErrCodeMsg here receives ex.ToString(). That text
                // includes the exception type and stack trace, not just the message.
                result.sErrCodeMsg =ex.ToString();
            }
            finally
            {
                ret = JsonHelp.ToString(result);
            }
            return ret;
        }
        #endregion --批发指定不给客户销售商品


        #region private methond
        /// <summary>
        /// 获取接口接口实例
        /// </summary>
        private IPiFaXiaoShou GetInstance()
        {
            // The business object is resolved through BizCommand.Create by its name string each
            // time a public method reaches its business call. Because of the as cast, an object
            // that does not implement IPiFaXiaoShou becomes null. The caller's method call on it
            // then throws NullReferenceException, which the general catch reports as ERROR.
            return BizCommand.Create("BizPiFaXiaoShou") as IPiFaXiaoShou;
        }
        #endregion
    }
}
