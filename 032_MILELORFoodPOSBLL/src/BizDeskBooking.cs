/*
 * Client-side operations on restaurant table bookings: create, update, delete, confirm, and
 * several lookups of booking sheets and of the tables tied to them. Every method sends to the same
 * pubQueryModel.us_bookingdesk_master endpoint, and what tells the requests apart is the BizType
 * each one stamps and the fields it fills. Each call goes through AliSrvProxy when
 * SysParam.IsCloudModel is true, otherwise through PosProxy. An exception raised inside a method's
 * try block becomes a result with bResult false and errMsg set, and is written to both Log and
 * BizLog.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 餐厅预订单
    /// </summary>
    public class BizDeskBooking
    {
        #region 插入
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Insert(bi_bookingdesk_masterParam param)
        {
            // This initial result is returned only when the proxy call throws; on a normal return
            // the proxy's result replaces it.
            BizResult result = new BizResult();
            try
            {
                // Stamps the operation and software id onto the caller's object, so param is
                // changed in place and keeps these values after the call. Unlike update, delete
                // and approve, Insert leaves branch_jg as the caller set it.
                param.bizType = BizType.Insert;
                param.softid = SysParam.softId;
                // IsCloudModel only picks the transport; both branches send the same endpoint and
                // param, so any new field must be set before this test to reach either path.
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.us_bookingdesk_master, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.us_bookingdesk_master, param);
                }
            }
            catch (Exception ex)
            {
                // A null param throws on the first assignment above and ends up here, so the
                // caller gets a failed result with the exception message instead of an exception.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskBooking), ex);
                BizLog.WriteLog(typeof(BizDeskBooking), ex);
            }
            return result;
        }
        #endregion
        #region 修改预订单
        /// <summary>
        /// 修改预订单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdateBookingDesk(bi_bookingdesk_masterParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.Update;
                param.softid = SysParam.softId;
                // Update, delete and approve overwrite branch_jg with SysParam.BranchNo, so any
                // branch the caller put in param is replaced before sending.
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.us_bookingdesk_master, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.us_bookingdesk_master, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskBooking), ex);
                // Unlike Insert, the booking's sheet_no is passed to BizLog alongside the
                // exception.
                BizLog.WriteLog(typeof(BizDeskBooking), ex, param.sheet_no);
            }
            return result;
        }
        #endregion
        #region 删除预订单
        /// <summary>
        /// 删除预订单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult DelDesk(bi_bookingdesk_masterParam param)
        {
            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.Delete;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.us_bookingdesk_master, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.us_bookingdesk_master, param);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizDeskBooking), ex);
                result.bResult = false;
                result.errMsg = ex.Message;
                BizLog.WriteLog(typeof(BizDeskBooking), ex, param.sheet_no);
            }
            return result;
        }
        #endregion
        #region 预订确认
        /// <summary>
        /// 预订确认
        /// </summary>
        /// <param name="param">订单号,指定台位号id_desk_former,操作员</param>
        /// <returns></returns>
        public BizResult ApproveMaster(bi_bookingdesk_masterParam param)
        {
            BizResult result = new BizResult();
            try
            {
                // Confirming sends the same request shape as update; only BizType.Approve differs,
                // with branch and software id overwritten the same way.
                param.bizType = BizType.Approve;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.us_bookingdesk_master, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.us_bookingdesk_master, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskBooking), ex);
                BizLog.WriteLog(typeof(BizDeskBooking), ex);
            }
            return result;
        }
        #endregion
        #region 预订单-查询
        /// <summary>
        /// Searches booking sheets by date range, sheet number, status, booker name and mobile. A
        /// fresh param is built and only these filters are copied from QueryParam, so any other
        /// field the caller set, including a page size, is ignored, and QueryParam itself is not
        /// modified.
        /// </summary>
        public PageQueryResult<bi_bookingdesk_masterParam> GetListBookingDesk_master(bi_bookingdesk_masterParam QueryParam)
        {
            PageQueryResult<bi_bookingdesk_masterParam> result = new PageQueryResult<bi_bookingdesk_masterParam>();
            string userid = string.Empty;
            string username = string.Empty;
            bi_bookingdesk_masterParam param = new bi_bookingdesk_masterParam();
            try
            {
                param.bizType = BizType.PageQuery;
                param.softid = SysParam.softId;
                // Page size is always sent as -1, whatever the caller asked for.
                param.iPageSize = -1;
                param.Query_dateStart = QueryParam.Query_dateStart;
                param.Query_dateEnd = QueryParam.Query_dateEnd;
                param.sheet_no = QueryParam.sheet_no;
                param.book_status = QueryParam.book_status;
                param.book_name = QueryParam.book_name;
                param.book_mobile = QueryParam.book_mobile;
                // Branch comes from SysParam, not from QueryParam.
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    // The reply is read as a page of bi_bookingdesk_masterParam booking sheets.
                    result = AliSrvProxy.WebRequestQuery<bi_bookingdesk_masterParam>(pubQueryModel.us_bookingdesk_master, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_bookingdesk_masterParam>(pubQueryModel.us_bookingdesk_master, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskBooking), ex);
                BizLog.WriteLog(typeof(BizDeskBooking), ex);
            }

            return result;
        }
        #endregion
        #region 桌台预订-查询
        /// <summary>
        /// 桌台预订-查询
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<bi_cmpy_masterParam> GetListBookingDesk_detail(bi_bookingdesk_masterParam QueryParam)
        {
            PageQueryResult<bi_cmpy_masterParam> result = new PageQueryResult<bi_cmpy_masterParam>();
            try
            {
                QueryParam.softid = SysParam.softId;
                // BizType.Select on the booking endpoint, but the reply is read as
                // bi_cmpy_masterParam table rows. QueryParam is sent whole and modified in place,
                // so every filter the caller set goes out with it.
                QueryParam.bizType = BizType.Select;
                QueryParam.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_cmpy_masterParam>(pubQueryModel.us_bookingdesk_master, QueryParam);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_cmpy_masterParam>(pubQueryModel.us_bookingdesk_master, QueryParam);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskBooking), ex);
                BizLog.WriteLog(typeof(BizDeskBooking), ex);
            }

            return result;
        }
        /// <summary>
        /// 预订下单桌台查询
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<bi_cmpy_masterParam> GetListAllDeskdetail(bi_bookingdesk_masterParam QueryParam)
        {
            PageQueryResult<bi_cmpy_masterParam> result = new PageQueryResult<bi_cmpy_masterParam>();
            try
            {
                QueryParam.softid = SysParam.softId;
                // Sends BizType.UserLogin, the same type GetBookMasterLst uses, and does not set
                // branch_jg, so the caller's branch value goes out unchanged; the two calls differ
                // in which fields are filled and in this one reading the reply as table rows.
                QueryParam.bizType = BizType.UserLogin;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_cmpy_masterParam>(pubQueryModel.us_bookingdesk_master, QueryParam);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_cmpy_masterParam>(pubQueryModel.us_bookingdesk_master, QueryParam);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskBooking), ex);
                BizLog.WriteLog(typeof(BizDeskBooking), ex);
            }
            return result;
        }
        #endregion

        #region 查询预订信息
        /// <summary>
        /// Lists booking sheets by status alone: a fresh param carries only book_status plus the
        /// branch and software id, so every other field in QueryParam is dropped.
        /// </summary>
        public PageQueryResult<bi_bookingdesk_masterParam> GetBookMasterLst(bi_bookingdesk_masterParam QueryParam)
        {
            PageQueryResult<bi_bookingdesk_masterParam> result = new PageQueryResult<bi_bookingdesk_masterParam>();
            string userid = string.Empty;
            string username = string.Empty;
            bi_bookingdesk_masterParam param = new bi_bookingdesk_masterParam();
            try
            {
                param.bizType = BizType.UserLogin;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.book_status= QueryParam.book_status;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_bookingdesk_masterParam>(pubQueryModel.us_bookingdesk_master, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_bookingdesk_masterParam>(pubQueryModel.us_bookingdesk_master, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskBooking), ex);
                BizLog.WriteLog(typeof(BizDeskBooking), ex);

            }
            return result;


        }
        #endregion

        #region 销售单预订台位信息查询
        /// <summary>
        /// 销售单预订台位信息查询
        /// </summary>
        /// <param name="QueryParam"></param>
        /// <returns></returns>
        public PageQueryResult<bi_bookingdesk_masterParam> GetDesk_MasterBySaleSheeNo(bi_bookingdesk_masterParam QueryParam)
        {
            PageQueryResult<bi_bookingdesk_masterParam> result = new PageQueryResult<bi_bookingdesk_masterParam>();
            bi_bookingdesk_masterParam param = new bi_bookingdesk_masterParam();
            try
            {
                // Looks up booking data by sales sheet number using BizType.Sum; sale_sheet_no is
                // the only value copied from QueryParam.
                param.bizType = BizType.Sum;
                param.softid = SysParam.softId;
                param.sale_sheet_no = QueryParam.sale_sheet_no;
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_bookingdesk_masterParam>(pubQueryModel.us_bookingdesk_master, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_bookingdesk_masterParam>(pubQueryModel.us_bookingdesk_master, param);
                }
            }
            catch (Exception ex)
            {
                // The empty result created above is returned with bResult false, so callers should
                // check bResult before using its list.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskBooking), ex);
                BizLog.WriteLog(typeof(BizDeskBooking), ex);

            }
            return result;
        }
        #endregion
    }
}
