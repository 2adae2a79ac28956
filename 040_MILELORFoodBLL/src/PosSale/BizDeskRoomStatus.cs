/*
 * Business layer for desk and room status in point-of-sale sales: most public methods wrap a call
 * on Manager.DeskRoomStatus, Manager.DeskRoomStatusManager, Manager.MasterManager or
 * Manager.SectInfo. Most of them catch exceptions and report the outcome through bResult and
 * errMsg on a BizResult or PageQueryResult. Comand is the dispatch point: it picks a method from
 * condition.bizType and hands every other type to the base class. Several desk operations first
 * swap a marker value in sign_time for the stored timestamp of the sheet, then call the manager,
 * then pass a "sheet_no:" text to SendSocketMessage1 with SocketAppKey.Printer. The class declares
 * no fields, so each call works only from its condition object.
 */
using MILELOR.Food.BLL.System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// Each operation takes a bi_deskroom_statusParam as its only input and sends nothing back
    /// through it except where noted, so callers read results from the returned object.
    /// </summary>
    public class BizDeskRoomStatus : IBase<bi_deskroom_statusParam, BizResult>
    {
        /// <summary>
        /// Adds a desk status row and then notifies with SocketAppKey.Printer.
        /// </summary>
        public override BizResult Insert(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                // Add returns a plain bool, so a false result reaches the caller with an empty
                // errMsg.
                resultModel.bResult = Manager.DeskRoomStatus.Add(condition);
                // The message is built from dr_no, not sheet_no, and is sent whether Add returned
                // true or false; only an exception from Add skips it.
                SendSocketMessage1("sheet_no:" + condition.dr_no, Utils.ToStringEx(condition.softid), condition.branch_jg,
                   SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return resultModel;
        }

        /// <summary>
        /// Delete has no notification step.
        /// </summary>
        public override BizResult Delete(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                // The manager builds the whole BizResult, so its errMsg and oResult pass through
                // unchanged and the object created above is discarded.
                resultModel = Manager.DeskRoomStatus.Delete(condition);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return resultModel;
        }

        /// <summary>
        /// Writes through Manager.DeskRoomStatus.Update; unlike several other writes here, nothing
        /// is sent through SendSocketMessage1 afterwards.
        /// </summary>
        public override BizResult Update(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                resultModel.bResult = Manager.DeskRoomStatus.Update(condition);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return resultModel;
        }

        /// <summary>
        /// Opens a desk, records an operation log entry and then notifies with SocketAppKey.POS
        /// rather than Printer.
        /// </summary>
        private BizResult OpenDesk(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {

                resultModel.bResult = Manager.DeskRoomStatus.OpenDesk(condition);
                // The log write has its own empty catch, so a logging failure never turns a
                // successful open into a failure and never stops the socket message below.
                try
                {
                    // The log entry gets oper_type from BizType.POSAPP_OPENDESK and text that
                    // embeds dr_no.
                    new BizOperateLog().Insert(new pos_log { softid = condition.softid,
                        oper_type = Utils.ToStringEx(BizType.POSAPP_OPENDESK), oper_txt = "桌台：" + condition.dr_no + "开台" });
                }
                catch { }
                SendSocketMessage1("BizDeskRoomStatus|OpenDesk", Utils.ToStringEx(condition.softid), condition.branch_jg,
                   SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return resultModel;
        }

        /// <summary>
        /// Lock changes are returned as a bare bool with no notification; a false result carries no
        /// errMsg.
        /// </summary>
        public BizResult UpdateDeskLock(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
               resultModel.bResult= Manager.DeskRoomStatus.UpdateDeskLock(condition);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return resultModel;
        }

        /// <summary>
        /// Changes the head count of a sheet after validating it, and refreshes sign_time first
        /// when the request comes from the handheld ordering client.
        /// </summary>
        public BizResult UpdatePeopleNum(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                // dr_memo acts as a request-source marker here. Only an exact match of this fixed
                // text triggers the refresh, so any other memo keeps the caller's sign_time.
                if (condition.dr_memo == "移动点菜宝修改人数")
                {
                    // The stored sign_time for sheet_no and softid replaces the caller's value, so
                    // the manager compares against the current timestamp instead of one the client
                    // may not have.
                    condition.sign_time = Manager.DeskRoomStatusManager.Getsign_time(condition.sheet_no, condition.softid);
                }
                

                // The check runs before any write, so a count of 0 or below returns false with the
                // message below and touches no data. A value that cannot be converted throws and
                // is reported through the catch.
                if (Convert.ToInt32(condition.people_nums) <= 0)
                {
                    resultModel.bResult = false;
                    resultModel.errMsg = "人数不能小于或等于0！";
                } 
                else 
                {
                    resultModel.bResult = Manager.DeskRoomStatus.UpdatePeopleNum(condition);
                    // A false result from the manager is read as a concurrent change to the desk
                    // row. The fixed message is returned and the condition is logged as JSON for
                    // diagnosis.
                    if (!resultModel.bResult)
                    {
                        resultModel.errMsg = "桌台数据已经发生变化，请重新操作！";
                        Log.WriteLog(typeof(BizDeskRoomStatus), "UpdatePeopleNum:桌台数据已经发生变化，请重新操作！参数：" + MILELOR.Utility.JsonHelp.ToString(condition));
                    }
                    // The Printer message is sent on both success and a false result, but not
                    // after a rejected count or an exception.
                    SendSocketMessage1("sheet_no:" + condition.sheet_no, Utils.ToStringEx(condition.softid), condition.branch_jg,
                      SocketAppKey.Printer);
                }
               
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return resultModel;
        }

        /// <summary>
        /// Approval has no meaning for desk status, so calling it always throws instead of
        /// returning a BizResult.
        /// </summary>
        public override BizResult Approve(bi_deskroom_statusParam condition)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Merges desks into one sheet. The manager's out message is returned in errMsg even when
        /// the merge succeeds.
        /// </summary>
        public BizResult UnionDesk(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                // When sign_time holds this fixed marker, it is replaced with the stored desk
                // status timestamp. A fresh pos_master is also attached carrying the master's
                // stored timestamp, so both rows are checked against current values.
                if (condition.sign_time == "点菜宝")
                {
                    condition.sign_time = Manager.DeskRoomStatusManager.Getsign_time(condition.sheet_no, condition.softid);
                    // A new pos_master is created here, so any master object the caller sent is
                    // dropped on this path.
                    condition.master = new pos_master();
                    condition.master.sign_time= Manager.MasterManager.Getsign_time(condition.sheet_no, condition.softid);
                }
             
                string erMsg = string.Empty;
                resultModel.bResult = Manager.DeskRoomStatus.UnionDesk(condition, out erMsg);
                resultModel.errMsg = erMsg;
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
            }

            return resultModel;
        }

        /// <summary>
        /// Returns the union sheet list in LstResult. bResult is true whenever the manager call
        /// does not throw, even if the list is empty.
        /// </summary>
        public PageQueryResult<bi_deskroom_statusParam> GetUnionSheetNo(bi_deskroom_statusParam condition)
        {
            PageQueryResult<bi_deskroom_statusParam> resultModel = new PageQueryResult<bi_deskroom_statusParam>();
            try
            {
                resultModel.LstResult = Manager.DeskRoomStatus.GetUnionSheetNo(condition);
                resultModel.bResult = true;
                // Runs only after the list was fetched, so a failed lookup sends nothing.
                SendSocketMessage1("sheet_no:" + condition.sheet_no, Utils.ToStringEx(condition.softid), condition.branch_jg,
                     SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
            }

            return resultModel;
        }

        /// <summary>
        /// Splits a merged desk; errMsg carries the manager's out text on success and on failure.
        /// </summary>
        public BizResult SplitDesk(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                string erMsg = string.Empty;
                resultModel.bResult = Manager.DeskRoomStatus.SplitDesk(condition, out erMsg);
                resultModel.errMsg = erMsg;

                // As in Insert, the message uses dr_no with the "sheet_no:" prefix, and it is sent
                // whatever SplitDesk returned.
                SendSocketMessage1("sheet_no:" + condition.dr_no, Utils.ToStringEx(condition.softid), condition.branch_jg,
                        SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
            }
            return resultModel;
        }

        /// <summary>
        /// Moves a sheet to another desk. With the marker in sign_time, only Mastermainsign_time is
        /// refreshed, and sign_time itself still holds the marker when the manager is called.
        /// </summary>
        public BizResult ChangeDesk(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                if (condition.sign_time == "点菜宝")
                {
                    condition.Mastermainsign_time = Manager.MasterManager.Getsign_time(condition.sheet_no, condition.softid);
                }
                resultModel.bResult = Manager.DeskRoomStatus.ChangeDesk(condition);
                // The manager returns only a bool, so a false result gets a fixed message pointing
                // the operator to the service log.
                if (!resultModel.bResult)
                {
                    resultModel.errMsg = "语句未执行成功，可能是时间戳错误。详情请参考服务LOG日志！";
                }
                SendSocketMessage1("sheet_no:" + condition.sheet_no, Utils.ToStringEx(condition.softid), condition.branch_jg,
                        SocketAppKey.Printer);
                
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
            }

            return resultModel;
        }

        /// <summary>
        /// Turns a desk. A false result is treated as the desk row having changed since it was
        /// loaded, so the condition is logged as JSON for diagnosis.
        /// </summary>
        public BizResult TurnDesk(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                resultModel.bResult = Manager.DeskRoomStatus.TurnDesk(condition);
                if (!resultModel.bResult)
                {
                    resultModel.errMsg = "桌台数据已经发生变化，请关闭窗口重新操作!";
                    Log.WriteLog(typeof(BizDeskRoomStatus), "TurnDesk:桌台数据已经发生变化，请关闭窗口重新操作!参数：" + MILELOR.Utility.JsonHelp.ToString(condition));
                }

                // Sent after both a true and a false result; only an exception skips it.
                SendSocketMessage1("sheet_no:"+condition.sheet_no, Utils.ToStringEx(condition.softid), condition.branch_jg,
                       SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
            }

            return resultModel;
        }


        /// <summary>
        /// Fetches one page of desk status rows and copies the manager's out page size into
        /// iPageSize.
        /// </summary>
        public override PageQueryResult<bi_deskroom_statusParam> GetPageLst(bi_deskroom_statusParam condition)
        {
             PageQueryResult<bi_deskroom_statusParam>  resultList = new PageQueryResult<bi_deskroom_statusParam>();
            // -1 is the starting value of the out variable. When the manager throws, iPageSize on
            // the result is never assigned from it.
            int iPageSize = -1;
            try
            {
                resultList.LstResult= Manager.DeskRoomStatus.GetPageLst(condition, out iPageSize);
                resultList.iPageSize = iPageSize;
                resultList.bResult = true;
            }
            catch(Exception ex) 
            {
                resultList.bResult = false;
                resultList.errMsg = ex.Message;
                // Only the message text is logged here, so the stack trace is lost for this
                // method.
                Log.WriteLog(typeof(BizDeskRoomStatus), ex.Message);
            }
            return resultList;

        }
        /// <summary>
        /// Maps a DataTable to models. Each column is copied only when the table has it, so narrow
        /// result sets work and absent columns keep the model's defaults.
        /// </summary>
        private List<bi_deskroom_statusParam> DataRowToModel(DataTable dataTable)
        {
            bi_deskroom_statusParam model = new bi_deskroom_statusParam();
            List<bi_deskroom_statusParam> models = new List<bi_deskroom_statusParam>();
            // A null table yields an empty list rather than null.
            if (dataTable != null)
            {
                foreach (DataRow dr in dataTable.Rows)
                {
                    // A new instance per row keeps list entries from sharing one object; the
                    // instance made before the loop is only a placeholder.
                    model = new bi_deskroom_statusParam();
                    if (dr.Table.Columns.Contains("softid"))
                    {
                        model.softid = dr["softid"].ToIntEx();
                    }
                    if (dr.Table.Columns.Contains("desk_date"))
                    {
                        model.desk_date = dr["desk_date"].ToDateTime();
                    }
                    if (dr.Table.Columns.Contains("branch_jg"))
                    {
                        model.branch_jg = dr["branch_jg"].ToStringEx();
                    }
                    if (dr.Table.Columns.Contains("sect_no"))
                    {
                        model.sect_no = dr["sect_no"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("sect_name"))
                    {
                        model.sect_name = dr["sect_name"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("dr_no"))
                    {
                        model.dr_no = dr["dr_no"].ToStringEx();
                    }
                    if (dr.Table.Columns.Contains("drtype_no"))
                    {
                        model.drtype_no = dr["drtype_no"].ToStringEx();
                    }
                    if (dr.Table.Columns.Contains("dr_name"))
                    {
                        model.dr_name = dr["dr_name"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("desk_status"))
                    {
                        model.desk_status = dr["desk_status"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("woman_nums"))
                    {
                        model.woman_nums = dr["woman_nums"].ToIntEx();
                    }

                    if (dr.Table.Columns.Contains("child_nums"))
                    {
                        model.child_nums = dr["child_nums"].ToIntEx();
                    }

                    if (dr.Table.Columns.Contains("man_nums"))
                    {
                        model.man_nums = dr["man_nums"].ToIntEx();
                    }

                    if (dr.Table.Columns.Contains("order_amt"))
                    {
                        model.order_amt = dr["order_amt"].ToDecimal();
                    }

                    if (dr.Table.Columns.Contains("oper_id"))
                    {
                        model.oper_id = dr["oper_id"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("people_nums"))
                    {
                        model.people_nums = dr["people_nums"].ToIntEx();
                    }
                    
                    if (dr.Table.Columns.Contains("open_time"))
                    {
                        model.open_time = dr["open_time"].ToDateTime();
                    }
                    if (dr.Table.Columns.Contains("come_time"))
                    {
                        model.come_time = dr["come_time"].ToDateTime();
                    }

                    if (dr.Table.Columns.Contains("dr_memo"))
                    {
                        model.dr_memo = dr["dr_memo"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("sheet_no"))
                    {
                        model.sheet_no = dr["sheet_no"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("dr_lock"))
                    {
                        model.dr_lock = dr["dr_lock"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("maindr_no"))
                    {
                        model.maindr_no = dr["maindr_no"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("main_flag"))
                    {
                        model.main_flag = dr["main_flag"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("sign_time"))
                    {
                        model.sign_time = dr["sign_time"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("tf_no"))
                    {
                        model.tf_no = dr["tf_no"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("earnest_amt"))
                    {
                        model.earnest_amt = dr["earnest_amt"].ToDecimal();
                    }

                    if(dr.Table.Columns.Contains("salearea_no"))
                    {
                        model.salearea_no = dr["salearea_no"].ToStringEx();
                    }

                    // The column name unionsheetno maps to the differently cased property
                    // UniondeskSheetNo.
                    if (dr.Table.Columns.Contains("unionsheetno"))
                    {
                        model.UniondeskSheetNo = dr["unionsheetno"].ToStringEx();
                    }

                   
                    if (dr.Table.Columns.Contains("uniondeskdeskdrno"))
                    {
                        model.uniondeskdeskdrno= dr["uniondeskdeskdrno"].ToStringEx();
                    }

                    if (dr.Table.Columns.Contains("uniondeskdeskdrname"))
                    {
                        model.uniondeskdeskdrname = dr["uniondeskdeskdrname"].ToStringEx();
                    }
                  
                    models.Add(model);
                }
            }
            return models;
        }

        /// <summary>
        /// Reuses GetPageLst with the same condition and keeps only the first row. A failed query
        /// and an empty page both return null, so error text is not passed on.
        /// </summary>
        public bi_deskroom_statusParam GetItemModel(bi_deskroom_statusParam condition)
        {
            PageQueryResult<bi_deskroom_statusParam> result = GetPageLst(condition);
            if (result.LstResult != null)
            {
                return result.LstResult.FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Joins a desk to a sheet and returns the sheet number through errMsg rather than oResult.
        /// </summary>
        public BizResult JoinDesk(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                resultModel.bResult = Manager.DeskRoomStatus.JoinDesk(condition);
                // condition.sheet_no is read after the manager call, so the caller receives its
                // value at that point; on a false result it is overwritten with the reload message
                // below.
                resultModel.errMsg = condition.sheet_no;
                if (!resultModel.bResult)
                {
                    resultModel.errMsg = "桌台数据已被更改，请重新加载桌台";
                }
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return resultModel;
        }

        /// <summary>
        /// Returns section data in oResult; bResult is set first and reset to false only if the
        /// manager throws.
        /// </summary>
        private BizResult GetSect(int softid)
        {
            BizResult resultModel = new BizResult();
            try
            {
                resultModel.bResult = true;
                resultModel.oResult = Manager.SectInfo.GetSect(softid);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
            }
            return resultModel;
        }

        /// <summary>
        /// There is no try block, so an exception from GetSectModel reaches the caller instead of
        /// being reported in bResult.
        /// </summary>
        public PageQueryResult<bi_sectinfoParam> GetSectModel(int softid)
        {
            PageQueryResult<bi_sectinfoParam> resultModel = new PageQueryResult<bi_sectinfoParam>();
            resultModel.Result = Manager.SectInfo.GetSectModel(softid);
            resultModel.bResult = true;

            return resultModel;
        }

        /// <summary>
        /// Lock state comes back in oResult; bResult is true whenever the manager call does not
        /// throw.
        /// </summary>
        private BizResult GetDeskLock(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                resultModel.bResult = true;
                resultModel.oResult =Manager.DeskRoomStatus.GetDeskLock(condition);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
            }
            return resultModel;
        }

        /// <summary>
        /// Unlike Update, this goes through Manager.DeskRoomStatusManager rather than
        /// Manager.DeskRoomStatus.
        /// </summary>
        public BizResult UpdateDesk(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                resultModel.bResult = Manager.DeskRoomStatusManager.Update(condition);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return resultModel;
        }

        public BizResult GetDeskQty(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                // The manager supplies the whole BizResult, including any quantities and messages
                // it sets.
                resultModel = Manager.DeskRoomStatus.GetDeskQty(condition);
               
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return resultModel;
        }

        /// <summary>
        /// Looks up a desk number from tf_no within softid.
        /// </summary>
        public BizResult Get_dr_no(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                string dr_no = Manager.DeskRoomStatus.Get_dr_no(condition.tf_no, condition.softid);
                // A null or empty desk number returns false with no errMsg, which a caller cannot
                // tell apart from other false results except by the empty message.
                if (string.IsNullOrEmpty(dr_no))
                {
                    resultModel.bResult = false;
                }
                else
                {
                    resultModel.bResult = true;
                    resultModel.oResult = dr_no;
                }
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;

            }

            return resultModel;
        }

        /// <summary>
        /// Status writes return a bare bool and send no notification.
        /// </summary>
        public BizResult UpdateDesk_Status(bi_deskroom_statusParam condition)
        {
            BizResult resultModel = new BizResult();
            try
            {
                resultModel.bResult = Manager.DeskRoomStatus.UpdateDesk_Status(condition);
            }
            catch (Exception ex)
            {
                resultModel.bResult = false;
                resultModel.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return resultModel;
        }


        /// <summary>
        /// Returns the manager's result as is when it has a list, and null otherwise, so callers
        /// must check for null rather than bResult.
        /// </summary>
        public PageQueryResult<bi_deskroom_statusParam> GetSlaveDeskRoom_StatusList(bi_deskroom_statusParam condition)
        {
            try
            {
                PageQueryResult<bi_deskroom_statusParam> model = Manager.DeskRoomStatus.GetSlaveDeskRoom_Status(condition);
                if (model.LstResult != null)
                {
                    return model;
                }
                return null;

            }
            catch (Exception ex)
            {
                // Exceptions are logged under the runtime type and turned into null, the same
                // value as an empty lookup.
                Log.WriteLog(GetType(), ex);
                return null;
            }
        }


        /// <summary>
        /// Same pattern as GetSlaveDeskRoom_StatusList: a null list or any exception gives null.
        /// </summary>
        public PageQueryResult<bi_deskroom_statusParam> GetDeskRoom_StatusList(bi_deskroom_statusParam condition)
        {
            try
            {
                PageQueryResult<bi_deskroom_statusParam> model = Manager.DeskRoomStatus.GetListDeskRoom_Status(condition);
                if (model.LstResult != null)
                {
                    return model;
                }
                return null;

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                return null;
            }
        }
        /// <summary>
        /// Dispatches by condition.bizType; types not listed fall to the base class.
        /// </summary>
        public override object Comand(bi_deskroom_statusParam condition)
        {
            // Return types differ by case (BizResult, PageQueryResult or a single model), so a
            // caller must know which to cast to from the bizType it sent. Order_GetEk maps to
            // Insert, and the two section cases pass only softid.
            switch (condition.bizType)
            {
                case BizType.COMMON_UpdateDeskLock:
                    return  UpdateDeskLock(condition);
                case BizType.POS_UnionDeskNew:
                    return UnionDesk(condition);
                case BizType.POS_UpdateUnionDeskNo:
                    return GetUnionSheetNo(condition);
                case BizType.POS_SplitDesk:
                    return SplitDesk(condition);
                case BizType.COMMON_ChangeDesk:
                    return ChangeDesk(condition);
                case BizType.COMMON_TurnDesk:
                    return TurnDesk(condition);
                case BizType.POS_APP_JoinDesk:
                    return JoinDesk(condition);
                case BizType.POS_GetItemModel:
                    return GetItemModel(condition);
                case BizType.COMMON_GetSectModel:
                    return GetSectModel(condition.softid);
                case BizType.COMMON_GetSect:
                    return GetSect(condition.softid);
                case BizType.COMMON_UpdateDeskPNumber:
                    return UpdatePeopleNum(condition);
                case BizType.POS_GetDeskLock:
                    return GetDeskLock(condition);
                case BizType.POS_UpdateDesk:
                    return UpdateDesk(condition);
                case BizType.Master_GetSaleQTy:
                    return GetDeskQty(condition);
                case BizType.POS_GetdrlNOBytf_no:
                    return Get_dr_no(condition);
                case BizType.POS_UpdateDesk_Status:
                    return UpdateDesk_Status(condition);
                case BizType.POS_deskroom_statusList:
                    return GetDeskRoom_StatusList(condition);
                case BizType.POS_GetSlaveDeskRoom_StatusList:
                    return GetSlaveDeskRoom_StatusList(condition);
                case BizType.Order_GetEk:
                    return Insert(condition);

                default:
                    return base.Comand(condition);
            }
        }
    }
}
