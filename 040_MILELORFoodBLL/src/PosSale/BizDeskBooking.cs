/*
 * Business layer for table bookings, till checks, deposits and sale desks. Each class forwards its
 * IBase operations to a data-layer manager and turns any exception into a result with bResult
 * false, the message in errMsg and a log entry. Booking writes also notify the POS over a socket
 * message, and after a successful insert or update they try to send a text message through the
 * remote service. Comand on each class picks a method from the parameter's bizType and hands any
 * other type to the base class. Deposit and booking inserts number new records from the data
 * layer's current maximum plus one.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Utility;


namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 订餐业务类
    /// </summary>
    public class BizDeskBooking : IBase<bi_bookingdesk_masterParam, BizResult>
    {
        /// <summary>
        /// Returns the data layer's page as it is; when an exception is thrown, the returned object
        /// is the empty one created first, marked failed.
        /// </summary>
        public override PageQueryResult<bi_bookingdesk_masterParam> GetPageLst(bi_bookingdesk_masterParam param)
        {
            var result = new PageQueryResult<bi_bookingdesk_masterParam>();
            try
            {
                result = Manager.DeskBooking.GetListBookingDesk_master(param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Shared by every BizDeskBooking instance in the process and held while the maximum flow
        /// is read and the new master is saved.
        /// </summary>
        private static readonly object flowLock = new object();

        /// <summary>
        /// Numbers the booking from the data layer's current maximum flow plus one; inserts in
        /// this process read the maximum and save one at a time.
        /// </summary>
        public override BizResult Insert(bi_bookingdesk_masterParam criteria)
        {
            var result = new BizResult();
            try
            {
                string sheetno;
                lock (flowLock)
                {
                int max_flow = 1;
                max_flow = Manager.DeskBooking.GetMaxFlow(criteria);
                max_flow++;
                // Stored on criteria so the data layer can save the flow together with the sheet
                // number.
                criteria.max_flow = max_flow;
                // PadLeft never truncates, so a flow above 99999 makes the sheet number longer
                // than usual.
                string maxno = max_flow.ToStringEx().PadLeft(5, '0');
                // The sheet number is "YD", then the branch code, then the current day as yyMMdd,
                // then the padded flow; e.g. branch "01" with a stored maximum of 41 gives flow 42
                // and a number "YD01", the date digits, then "00042".
                sheetno = string.Format("YD{0}{1}{2}", criteria.branch_jg, DateTime.Now.ToString("yyMMdd"), maxno);
                criteria.sheet_no = sheetno;
                // The text message and till notice below run only when the insert reports true.
                result.bResult = Manager.DeskBooking.InsertMaster(criteria);
                }

                // The generated sheet number is returned even when InsertMaster reports false.
                result.oResult = sheetno;
                if (result.bResult)
                {
                // Runs after the lock is released; an exception from the message or the socket
                // call is caught below, and the result then reports false even though InsertMaster
                // has already returned.
                this.SendMessage(criteria);
                this.SendSocketMessage1("BizDeskBooking|Insert", criteria.softid.ToStringEx(),SocketAppKey.POS);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="criteria"></param>
        private void SendMessage(bi_bookingdesk_masterParam criteria)
        {
            // Sends only when the service probe returns exactly "OK"; otherwise it logs the
            // connection failure and returns without sending.
            if (MILELOR.SrvProxy.AliSrvProxy.Test() == "OK")
            {
                // Sets bizType on the caller's own criteria object, so after this call
                // criteria.bizType is SendMessage.
                criteria.bizType = BizType.SendMessage;
                var x1 = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.SendMessage, criteria);   //发送订餐完成短信
                // Each outcome is only written to the debug log and nothing is returned, so
                // callers cannot tell whether the message went out; success and failure both log
                // sErrMsg.
                if (x1 != null && x1.bResult)
                {
                    Utility.Log.WriteDebug(GetType(), x1.sErrMsg);
                }
                else if (x1 != null)
                {
                    Utility.Log.WriteDebug(GetType(), x1.sErrMsg);
                }
                else
                {
                    Utility.Log.WriteDebug(GetType(), "发送订餐短信失败！阿里服务发送短信出错");
                }
            }
            else
            {
                Utility.Log.WriteDebug(GetType(), "发送订餐短信失败！无法连接阿里服务");
            }
        }


        public override BizResult Delete(bi_bookingdesk_masterParam criteria)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.DeskBooking.DeleteMaster(criteria);
                // The socket notice follows DeleteMaster whatever it returned, while Insert and
                // Update notify only on success.
                this.SendSocketMessage1("BizDeskBooking|Delete", criteria.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Update(bi_bookingdesk_masterParam criteria)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.DeskBooking.UpdateMaster(criteria);
                // Returns the caller's sheet number instead of generating one; on success it sends
                // the text message and the POS notice as Insert does.
                result.oResult = criteria.sheet_no;
                if (result.bResult)
                {
                this.SendMessage(criteria);
                this.SendSocketMessage1("BizDeskBooking|Update", criteria.softid.ToStringEx(), SocketAppKey.POS);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Approve(bi_bookingdesk_masterParam criteria)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.DeskBooking.ApproveMaster(criteria);
                // As in Delete, the notice is sent whether or not ApproveMaster reported success.
                this.SendSocketMessage1("BizDeskBooking|Approve", criteria.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Has no try/catch, so a data-layer exception propagates to the caller.
        /// </summary>
        public bool Exists(bi_bookingdesk_masterParam criteria)
        {
            return Manager.DeskBooking.Exists(criteria);
        }

        public PageQueryResult<bi_cmpy_masterParam> GetListBookingDesk_Detail(bi_bookingdesk_masterParam param)
        {
            var result = new PageQueryResult<bi_cmpy_masterParam>();
            try
            {
                result = Manager.DeskBooking.GetListBookingDesk_Detail(param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public PageQueryResult<bi_bookingdesk_masterParam> GetBookMasterLst(bi_bookingdesk_masterParam param)
        {
            var result = new PageQueryResult<bi_bookingdesk_masterParam>();
            try
            {
                result = Manager.DeskBooking.GetListBookingDesk_master(param);
                if (result.bResult && result.LstResult != null && result.LstResult.Count > 0)
                {
                    for (int i = 0; i < result.LstResult.Count; i++)
                    {
                        // arrive_date goes through Convert.ToDateTime; a value that cannot be
                        // parsed throws, and the catch below then marks the whole list failed.
                        TimeSpan span = Convert.ToDateTime(result.LstResult[i].arrive_date) - DateTime.Now;
                        // Details are loaded only for bookings that arrive within the next 80
                        // minutes and whose arrival plus reserve_min minutes has not yet passed;
                        // e.g. an arrival 90 minutes ahead is skipped, one 30 minutes ahead is
                        // loaded, and one 20 minutes ago with reserve_min 15 gives -20 + 15 = -5
                        // and is skipped.
                        if (span.TotalMinutes > 80 || span.TotalMinutes + result.LstResult[i].reserve_min < 0)
                        {
                            result.LstResult[i].Lstbookdetail = null;
                        }
                        else
                        {
                            // Calls this class's own wrapper, so a failed detail query comes back
                            // as bResult false rather than as an exception.
                            PageQueryResult<bi_cmpy_masterParam> detail = GetListBookingDesk_Detail(result.LstResult[i]);
                            // An empty but non-null detail list still counts as loaded, because
                            // the filter below checks only for null.
                            if (detail.bResult && detail.LstResult != null)
                            {
                                result.LstResult[i].Lstbookdetail = detail.LstResult;
                            }
                            else
                            {
                                result.LstResult[i].Lstbookdetail = null;
                            }
                        }
                    }

                    //移除没有明细的订台
                    List<bi_bookingdesk_masterParam> lstnew = new List<bi_bookingdesk_masterParam>();
                    // Bookings outside the time window or with a failed detail query have null
                    // details and are dropped here, so only bookings near their arrival time are
                    // returned.
                    lstnew = result.LstResult.FindAll(x => x.Lstbookdetail != null);
                    result.LstResult = lstnew;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 根据销售单号取订餐详情
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_bookingdesk_masterParam> GetDesk_MasterBySaleSheeNo(bi_bookingdesk_masterParam condition)
        {
            var result = new PageQueryResult<bi_bookingdesk_masterParam>();
            try
            {
                result = Manager.DeskBooking.GetDesk_MasterBySaleSheeNo(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override object Comand(bi_bookingdesk_masterParam condition)
        {
            // ReadOne reads a booking by sale sheet number, GetBookDeskDetail returns its detail
            // rows, and GetBookMasterLst returns the time-filtered master list.
            switch (condition.bizType)
            {
                case BizType.ReadOne:
                    return GetDesk_MasterBySaleSheeNo(condition);
                case BizType.GetBookDeskDetail:
                    return GetListBookingDesk_Detail(condition);
                case BizType.GetBookMasterLst:
                    return GetBookMasterLst(condition);
                default:
                    return base.Comand(condition);
            }

        }
    }

    /// <summary>
    /// Wraps the till-check data manager with the same catch, mark-failed and log pattern; Approve
    /// does no work.
    /// </summary>
    public class BizPosCheck : IBase<pos_checkParam, BizResult>
    {
        public override PageQueryResult<pos_checkParam> GetPageLst(pos_checkParam param)
        {
            var result = new PageQueryResult<pos_checkParam>();
            try
            {
                result = Manager.PosCheck.GetListPosCheck(param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Insert(pos_checkParam criteria)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.PosCheck.Insert(criteria);
                // Insert returns the caller's checkcode, while Update returns sheet_no.
                result.oResult = criteria.checkcode;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Delete(pos_checkParam criteria)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.PosCheck.Delete(criteria);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Update(pos_checkParam criteria)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.PosCheck.Update(criteria);
                result.oResult = criteria.sheet_no;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Approve(pos_checkParam criteria)
        {
            // Returns a default BizResult without calling the data layer.
            return new BizResult();
        }

        public bool Exists(pos_checkParam criteria)
        {
            return Manager.PosCheck.Exists(criteria);
        }

        /// <summary>
        /// Reads till checks through GetPosCheckBySheeNo; Comand routes ReadOne here.
        /// </summary>
        public PageQueryResult<pos_checkParam> GetDesk_MasterBySaleSheeNo(pos_checkParam condition)
        {
            var result = new PageQueryResult<pos_checkParam>();
            try
            {
                result = Manager.PosCheck.GetPosCheckBySheeNo(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override object Comand(pos_checkParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.ReadOne:
                    return GetDesk_MasterBySaleSheeNo(condition);
                default:
                    return base.Comand(condition);
            }

        }
    }

    public class BizPosDeposit : IBase<pos_deposit, BizResult>
    {

        /// <summary>
        /// Returns the unpaged list from GetList and is reached through ReadLst in Comand, while
        /// GetPageLst uses GetListPos_Deposit.
        /// </summary>
        public PageQueryResult<pos_deposit> GetLst(pos_deposit param)
        {
            var result = new PageQueryResult<pos_deposit>();
            try
            {
                result = Manager.PosDeposit.GetList(param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override PageQueryResult<pos_deposit> GetPageLst(pos_deposit param)
        {
            var result = new PageQueryResult<pos_deposit>();
            try
            {
                result = Manager.PosDeposit.GetListPos_Deposit(param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Insert(pos_deposit criteria)
        {
            var result = new BizResult();
            try
            {
                // sheet_sort is 1 when no matching deposit exists, otherwise the stored maximum
                // plus one; e.g. a maximum of 3 gives 4.
                int sheetsort = 1;
                if (Manager.PosDeposit.Exists(criteria))
                {
                    sheetsort = Manager.PosDeposit.GetMaxSheet_Sort(criteria);
                    sheetsort++;
                }
                criteria.sheet_sort = sheetsort;
                result.bResult = Manager.PosDeposit.Insert(criteria);
                // The assigned sort number is returned whether or not the insert succeeded.
                result.oResult = sheetsort;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Delete(pos_deposit criteria)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.PosDeposit.Delete(criteria);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Update(pos_deposit criteria)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.PosDeposit.Update(criteria);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override BizResult Approve(pos_deposit criteria)
        {
            var result = new BizResult();
            try
            {
                result.bResult = Manager.PosDeposit.Approve(criteria);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public bool Exists(pos_deposit criteria)
        {
            return Manager.PosDeposit.Exists(criteria);
        }

        public PageQueryResult<pos_deposit> GetPos_DepositBySheeNo(pos_deposit condition)
        {
            var result = new PageQueryResult<pos_deposit>();
            try
            {
                result = Manager.PosDeposit.GetPos_DepositBySheeNo(condition);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Returns the current maximum sheet_sort without adding one, so it is one less than the
        /// value Insert would assign next.
        /// </summary>
        public BizResult GetSort(pos_deposit condition)
        {
            var result = new BizResult();
            try
            {
                result.oResult = Manager.PosDeposit.GetMaxSheet_Sort(condition);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// GetDespoitSort returns the current maximum sort, ReadLst the unpaged list, and
        /// SQL_SELECT_COUNT the lookup by sheet number.
        /// </summary>
        public override object Comand(pos_deposit condition)
        {
            switch (condition.bizType)
            {
                case BizType.GetDespoitSort:
                    return GetSort(condition);
                case BizType.ReadLst:
                    return GetLst(condition);
                case BizType.SQL_SELECT_COUNT:
                    return GetPos_DepositBySheeNo(condition);
                default:
                    return base.Comand(condition);
            }

        }
    }

    /// <summary>
    /// Only the read through Comand does any work: each write override returns a default result
    /// without touching data, and Exists always returns true.
    /// </summary>
    public class BizPosSaleDesk : IBase<pos_saledesk, BizResult>
    {
        public override PageQueryResult<pos_saledesk> GetPageLst(pos_saledesk param)
        {
            return new PageQueryResult<pos_saledesk>();
        }

        public override BizResult Insert(pos_saledesk criteria)
        {
            return new BizResult();
        }

        public override BizResult Delete(pos_saledesk criteria)
        {
            return new BizResult();
        }

        public override BizResult Update(pos_saledesk criteria)
        {
            return new BizResult();
        }

        public override BizResult Approve(pos_saledesk criteria)
        {
            return new BizResult();
        }

        public bool Exists(pos_saledesk criteria)
        {
            return true;
        }

        public PageQueryResult<pos_saledesk> GetSaledesk(pos_saledesk condition)
        {
            var result = new PageQueryResult<pos_saledesk>();
            try
            {
                // Puts the single record in Result rather than LstResult, and sets bResult to true
                // only after the call returns.
                result.Result = Manager.SaleDeskManager.Get(condition.softid, condition.sheet_no);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }
        public override object Comand(pos_saledesk condition)
        {
            switch (condition.bizType)
            {
                // ReadOne and queryOrder both lead to the same lookup by softid and sheet_no.
                case  BizType.ReadOne:
                case BizType.queryOrder:
                    return GetSaledesk(condition);
                default:
                    return base.Comand(condition);
            }

        }
    }
}
