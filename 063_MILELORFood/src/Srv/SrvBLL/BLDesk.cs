/*
 * Exposes the desk (table) operations of the service layer as methods that each take a JSON string
 * and return a JSON string. All the string methods except SelTaste start with a BizResult set to
 * failure with a default message, log the raw input and deserialize it into a parameter model.
 * They then adjust a few fields and hand the model to business objects such as BizDeskRoomStatus,
 * BizDeskBooking, BizPosSale, BizReminderFlow, BizMenuType or BizTaste. The outcome is copied into
 * the BizResult, usually preferring the callee's error message over the default when it is not
 * blank, and the result is serialized back. A SqlException sets sErrCode to 2001 and any other
 * exception sets it to 4004. No state is kept between calls, so the methods can be called in any
 * order.
 */
using System;
using System.Data.SqlClient;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.BLL;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Food.BLL.PosSale;
using MILELOR.Food.BLL.ItemInfo;
using MILELOR.Utility;

namespace MILELOR.Food.Srv.SrvBLL
{
    /// <summary>
    /// BLDesk declares no fields, and each method constructs its own business objects for the
    /// duration of the call.
    /// </summary>
    public class BLDesk
    {
        /// <summary>
        /// A new MasterManager is constructed on each read of this property; only ChangeDesk reads
        /// it, to look up a sign time for a sale sheet.
        /// </summary>
        public IMasterManager MasterManager { get { return new MILELOR.Food.DAL.PosSale.MasterManager(); } }
         /// <summary>
        /// 获取桌台类型
        /// 寻呼查询
        /// </summary>
        public string DeskRoomType(string dejson)
        {
            // Failure is the starting state. If parsing or the query throws, the caller receives
            // bResult false with this message plus the error code set in the catch blocks below.
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "获取桌台类型失败";
            try
            {
                // The raw request JSON is written to the debug log before parsing, so it is
                // recorded even when deserialization throws.
                Log.WriteDebug(typeof(BLDesk), "获取桌台类型 第1步：jhparam = " + dejson);

                bi_deskroom_typeParam beParam = JsonHelp.ToObject<bi_deskroom_typeParam>(dejson);
                // iPageSize is forced to -1 and bizType to QryLst whatever the caller sent, so the
                // client cannot choose either field.
                beParam.iPageSize = -1;
                beParam.bizType = BizType.QryLst;
                PageQueryResult<bi_deskroom_typeParam> deskTypeResult = new BizDeskRoomType().GetPageLst(beParam);
                Log.WriteDebug(typeof(BLDesk), "第3步：GetPageLst 返回 sRet");
                // A null result or a null list is reported as success with a "no data" message and
                // no oResult, so clients must treat a missing oResult as an empty list rather than
                // as an error.
                if (deskTypeResult == null || deskTypeResult.LstResult == null)
                {
                    bResult.bResult = true;
                    bResult.errMsg = "获取桌台类型成功,暂无数据";
                }
                else
                {
                    // The list is serialized into a string inside oResult, and the whole BizResult
                    // is serialized again on return, so the client receives the list as an escaped
                    // string field that needs a second parse.
                    bResult.oResult = JsonHelp.ToString(deskTypeResult.LstResult);
                    bResult.bResult = true;
                    bResult.errMsg = "获取桌台类型成功";
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                // After logging, database failures are tagged 2001 and all other exceptions 4004,
                // while bResult and errMsg keep the failure values set at the start; the same
                // mapping is repeated in each method below.
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            // The whole BizResult, including any oResult, is serialized here as the method's only
            // return.
            return JsonHelp.ToString(bResult);
        }

       /// <summary>
        /// 绑定 桌台信息
        ///  寻呼查询
        /// </summary>
        public string BindDeskRoom(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "获取桌台信息失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "获取桌台信息 第1步：jhparam = " + dejson);

                bi_deskroom_statusParam beParam = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);
                beParam.iPageSize = -1;
                beParam.bizType = BizType.QryLst;
                // Same flow as DeskRoomType, but desk status rows are read through
                // BizDeskRoomStatus using a bi_deskroom_statusParam built from the request.
                PageQueryResult<bi_deskroom_statusParam> deskTypeResult = new BizDeskRoomStatus().GetPageLst(beParam);
                Log.WriteDebug(typeof(BLDesk), "第3步：GetPageLst 返回 deskTypeResult");
                if (deskTypeResult == null || deskTypeResult.LstResult == null)
                {
                    bResult.bResult = true;
                    bResult.errMsg = "获取桌台信息成功,暂无数据";
                }
                else
                {
                    bResult.oResult = JsonHelp.ToString(deskTypeResult.LstResult);
                    bResult.bResult = true;
                    bResult.errMsg = "获取桌台信息成功";
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

        /// <summary>
        /// 获取单个桌台信息
        ///  单体查询
        /// </summary>
        public string GetDeskRomm(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "获取桌台信息失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "获取单个桌台信息 第1步：jhparam = " + dejson);

                bi_deskroom_statusParam beParam = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);
                beParam.iPageSize = -1;
                // GetItemModel returns a single status row. A null row is not treated as an error:
                // the method still reports success, with a null oResult.
                bi_deskroom_statusParam deskInfo = new BizDeskRoomStatus().GetItemModel(beParam);
                if (deskInfo != null)
                {
                    // For a row whose main_flag is "2" or "3", desk_qty is recomputed as the count
                    // GetDeskQty returns plus one. For example, a reported count of 2 gives
                    // desk_qty 3.
                    if (deskInfo.main_flag == "3" || deskInfo.main_flag == "2")
                    {
                        // A fresh parameter is built instead of reusing beParam, so only softid,
                        // branch_jg and maindr_no (taken from the request's dr_no) go into the
                        // count query.
                        bi_deskroom_statusParam param = new bi_deskroom_statusParam();
                        param.softid = beParam.softid;
                        param.branch_jg = beParam.branch_jg;
                        param.maindr_no = beParam.dr_no;
                        param.bizType = BizType.DeskQty;
                        BizResult deskQty = new BizDeskRoomStatus().GetDeskQty(param);
                        deskInfo.desk_qty = Utils.ToIntEx(deskQty.oResult) + 1;
                    }
                }
                bResult.bResult = true;
                // Unlike the list methods, the model object itself is placed in oResult, so it is
                // serialized as a nested JSON object rather than as a string.
                bResult.oResult = deskInfo;
                bResult.errMsg = "获取桌台信息成功！";
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

        /// <summary>
        /// 转台
        /// </summary>
        public string TurnDesk(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "转台失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "转台 第1步：jhparam = " + dejson);

                bi_deskroom_statusParam beParam = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);
                beParam.iPageSize = -1;
                // BizDeskRoomStatus.TurnDesk performs the transfer; this method only maps its
                // bResult and errMsg.
                BizResult deskInfo = new BizDeskRoomStatus().TurnDesk(beParam);
                if (deskInfo.bResult)
                {
                    bResult.bResult = true;
                    bResult.errMsg = "转台成功！";
                }
                else
                {
                    // The callee's message is used unless it is null, empty or whitespace, in
                    // which case the default failure text is kept; sErrCode stays unset on this
                    // path.
                    bResult.errMsg = string.IsNullOrWhiteSpace(deskInfo.errMsg) ? bResult.errMsg : deskInfo.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

        /// <summary>
        /// 并桌
        /// </summary>
        public string UnionDesk(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "并桌失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "并桌 第1步：jhparam = " + dejson);

                bi_deskroom_statusParam beParam = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);
                beParam.iPageSize = -1;
                // Same shape as TurnDesk, delegating the operation to BizDeskRoomStatus.UnionDesk.
                BizResult deskInfo = new BizDeskRoomStatus().UnionDesk(beParam);
                if (deskInfo.bResult)
                {
                    bResult.bResult = true;
                    bResult.errMsg = "并桌成功！";
                }
                else
                {
                    bResult.errMsg = string.IsNullOrWhiteSpace(deskInfo.errMsg) ? bResult.errMsg : deskInfo.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

        /// <summary>
        /// 换台
        /// </summary>
        public string ChangeDesk(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "换台失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "换台 第1步：jhparam = " + dejson);

                bi_deskroom_statusParam beParam = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);
                // When the client sends a Mastermainsign_time of "-1", it is replaced with the
                // value MasterManager.Getsign_time returns for the request's sheet_no and softid.
                // Any other value, including an empty one, is passed on unchanged.
                if (beParam.Mastermainsign_time == "-1")
                {
                    beParam.Mastermainsign_time = MasterManager.Getsign_time(beParam.sheet_no,beParam.softid);
                }
                beParam.iPageSize = -1;
                // The lookup above has to run before this call, because ChangeDesk receives the
                // same beParam object.
                BizResult deskInfo = new BizDeskRoomStatus().ChangeDesk(beParam);
                if (deskInfo.bResult)
                {
                    bResult.bResult = true;
                    bResult.errMsg = "换台成功！";
                }
                else
                {
                    bResult.errMsg = string.IsNullOrWhiteSpace(deskInfo.errMsg) ? bResult.errMsg : deskInfo.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

       /// <summary>
        /// 搭台
        /// </summary>
        public string JoinDesk(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "搭台失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "搭台 第1步：jhparam = " + dejson);

                bi_deskroom_statusParam beParam = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);
                beParam.iPageSize = -1;
                BizResult deskInfo = new BizDeskRoomStatus().JoinDesk(beParam);
                if (deskInfo.bResult)
                {
                    bResult.bResult = true;
                    // On success the callee's errMsg text is returned to the client in oResult,
                    // while errMsg itself is replaced by a fixed success message.
                    bResult.oResult = deskInfo.errMsg;
                    bResult.errMsg = "搭台成功！";
                }
                else
                {
                    bResult.errMsg = string.IsNullOrWhiteSpace(deskInfo.errMsg) ? bResult.errMsg : deskInfo.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

        /// <summary>
        /// 退台更新主表标志
        /// </summary>
        public string UpdateMasterRet(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "退台失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "退台更新主表 第1步：jhparam = " + dejson);

                // Uses the sale model PosSaleParam rather than a desk status model, and calls
                // BizPosSale.RetSale directly without setting bizType or iPageSize.
                PosSaleParam beParam = JsonHelp.ToObject<PosSaleParam>(dejson);
                BizResult deskInfo = new BizPosSale().RetSale(beParam);
                if (deskInfo.bResult)
                {
                    bResult.bResult = true;
                    bResult.errMsg = "退台成功！";
                }
                else
                {
                    bResult.errMsg = string.IsNullOrWhiteSpace(deskInfo.errMsg) ? bResult.errMsg : deskInfo.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

        /// <summary>
        /// 退菜 添加一条退菜消费明细信息
        /// </summary>
        public string RetreatFood(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "退菜失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "退菜 第1步：jhparam = " + dejson);

                PosSaleParam beParam = JsonHelp.ToObject<PosSaleParam>(dejson);
                // bizType RetSale selects the operation inside BizPosSale.Comand. Its return value
                // is cast to BizResult and replaces the local result entirely, so its flags and
                // messages reach the client as they are. If the cast fails, the
                // InvalidCastException ends in the general catch with code 4004.
                beParam.bizType = BizType.RetSale;
                bResult = (BizResult)new BizPosSale().Comand(beParam);
              
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

        
        /// <summary>
        /// 开台
        /// </summary>
        public string OpenDesk(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "开台失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "开台 第1步：jhparam = " + dejson);
               
                bi_deskroom_statusParam beParam = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);
                beParam.iPageSize = -1;
                // The current status row is read first so that the two guards below can reject the
                // request before anything is inserted.
                bi_deskroom_statusParam result = new BizDeskRoomStatus().GetItemModel(beParam);
                // The lock check runs first, so a desk with dr_lock "1" reports 餐台已被占用 even when
                // its status would also block it.
                if (result != null && result.dr_lock == "1")
                {
                    bResult.errMsg = "餐台已被占用";
                    return JsonHelp.ToString(bResult);
                }

                // Opening goes ahead only when there is no status row, the status is null or
                // empty, or it equals "JC"; any other status returns early with 餐台已被使用.
                if (result != null && !string.IsNullOrEmpty(result.desk_status) && result.desk_status != "JC")
                {
                    bResult.errMsg = "餐台已被使用";
                    return JsonHelp.ToString(bResult);
                }

                // The status handed to the insert is set to "BC", overriding whatever the client
                // sent.
                beParam.desk_status = "BC";

                //开台
                BizResult openDeskResult = OpenDesks(beParam);
                // OpenDesks catches its own exceptions, so a failing insert arrives here as
                // bResult false with the exception message in errMsg. It does not pass through the
                // catch blocks below, so sErrCode stays unset.
                if (openDeskResult.bResult)
                {
                    bResult.bResult = true;
                    // As in JoinDesk, the callee's errMsg is passed to the client in oResult on
                    // success.
                    bResult.oResult = openDeskResult.errMsg;
                    bResult.errMsg = "开台成功！";
                }
                else
                {
                    bResult.errMsg = string.IsNullOrWhiteSpace(openDeskResult.errMsg) ? bResult.errMsg : openDeskResult.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }


        /// <summary>
        /// Inserts a desk status row through BizDeskRoomStatus.Insert and turns any exception into
        /// a BizResult with bResult false and the exception message as errMsg, after logging it. It
        /// is public and does not perform the lock and status checks that OpenDesk makes before
        /// calling it.
        /// </summary>
        public BizResult OpenDesks(bi_deskroom_statusParam deskInfo)
        {
            BizResult brResult = new BizResult();
            try
            {                
                brResult = new BizDeskRoomStatus().Insert(deskInfo);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                brResult.bResult = false;
                brResult.errMsg = exc.Message;
            }
            return brResult;
        }

        /// <summary>
        /// 锁桌台
        /// </summary>
        public string DeskLock(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "锁桌台失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "锁桌台 第1步：jhparam = " + dejson);

                bi_deskroom_statusParam beParam = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);
                beParam.iPageSize = -1;
                // UpdateDeskLock receives the request as parsed; this method changes nothing but
                // iPageSize before the call.
                BizResult deskInfo = new BizDeskRoomStatus().UpdateDeskLock(beParam);
                if (deskInfo.bResult)
                {
                    bResult.bResult = true;
                    bResult.errMsg = "锁桌台成功！";
                }
                else
                {
                    bResult.errMsg = string.IsNullOrWhiteSpace(deskInfo.errMsg) ? bResult.errMsg : deskInfo.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }


        /// <summary>
        /// 更新台位 的状态、台信息
        /// </summary>
        public string UpdateDesk(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "开台失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "开台 第1步：jhparam = " + dejson);

                bi_deskroom_statusParam beParam = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);
                beParam.iPageSize = -1;
                // bizType is set to DeskRoomOpen before UpdateDesk. The callee's BizResult then
                // replaces the local one, so its flags and message reach the client unchanged.
                beParam.bizType = BizType.DeskRoomOpen;
                bResult = new BizDeskRoomStatus().UpdateDesk(beParam);
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

         /// <summary>
        /// 查询前台已经预定的台房
        /// </summary>
        public string SelDeskReservation(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "查询失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "查询前台已经预定的台房 第1步：jhparam = " + dejson);

                bi_bookingdesk_masterParam param = JsonHelp.ToObject<bi_bookingdesk_masterParam>(dejson);
                param.iPageSize = -1;
                // bizType BookMasterLst and iPageSize -1 are forced on the booking query whatever
                // the request contains.
                param.bizType = BizType.BookMasterLst;
                PageQueryResult<bi_bookingdesk_masterParam> deskTypeResult = new BizDeskBooking().GetBookMasterLst(param);
                if (deskTypeResult.bResult)
                {
                    if (deskTypeResult == null || deskTypeResult.LstResult == null)
                    {
                        bResult.bResult = true;
                        bResult.errMsg = "查询成功,暂无数据";
                    }
                    else
                    {
                        bResult.oResult = JsonHelp.ToString(deskTypeResult.LstResult);
                        bResult.bResult = true;
                        bResult.errMsg = "查询成功";
                    }
                }
                else
                {
                    // When the booking query reports failure, its errMsg is copied as is, even if
                    // blank. Most other methods here fall back to the default message in that
                    // case.
                    bResult.bResult = false;
                    bResult.errMsg = deskTypeResult.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

        /// <summary>
        /// 催菜
        /// </summary>
        public string ReminderFood(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "催菜失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "催菜 第1步：jhparam = " + dejson);

                pos_reminder_flowParam param = JsonHelp.ToObject<pos_reminder_flowParam>(dejson);
                // The reminder row is inserted exactly as parsed; no field is adjusted before
                // BizReminderFlow.Insert.
                BizResult bizResult = new BizReminderFlow().Insert(param);
                if (bizResult.bResult)
                {
                    bResult.bResult = true;
                    bResult.errMsg = "催菜成功！";
                }
                else
                {
                    bResult.errMsg = string.IsNullOrWhiteSpace(bizResult.errMsg) ? bResult.errMsg : bizResult.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }
       
        /// <summary>
        /// 新菜谱 只查询数据
        /// </summary>
        public string NewCaiPu(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "新式菜谱 第1步：jhparam = " + dejson);
                // The request JSON is only logged. A newly constructed pos_menu_type is passed to
                // the query whatever the request contains.
                pos_menu_type param = new pos_menu_type();
                PageQueryResult<pos_menu_type> result = new BizMenuType().GetPageLst(param);
                // Same result mapping as the list methods, except that a failure from BizMenuType
                // falls back to the default message when its errMsg is blank.
                if (result.bResult)
                {
                    if (result == null || result.LstResult == null)
                    {
                        bResult.bResult = true;
                        bResult.errMsg = "成功,暂无数据";
                    }
                    else
                    {
                        bResult.oResult = JsonHelp.ToString(result.LstResult);
                        bResult.bResult = true;
                        bResult.errMsg = "成功";
                    }
                }
                else
                {
                    bResult.errMsg = string.IsNullOrWhiteSpace(result.errMsg) ? bResult.errMsg : result.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

        /// <summary>
        /// 查询市别
        /// </summary>
        public string SelSect(string dejson)
        {
            BizResult bResult = new BizResult();
            bResult.bResult = false;
            bResult.errMsg = "获取市别失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "获取市别 第1步：jhparam = " + dejson);

                bi_deskroom_statusParam beParam = JsonHelp.ToObject<bi_deskroom_statusParam>(dejson);
                beParam.bizType = BizType.SelSect;
                // The Comand return for SelSect is cast to PageQueryResult of bi_sectinfoParam; a
                // different runtime type would throw InvalidCastException and end in the 4004
                // branch.
                PageQueryResult<bi_sectinfoParam> deskTypeResult = (PageQueryResult<bi_sectinfoParam>)new BizDeskRoomStatus().Comand(beParam);
                if (deskTypeResult.bResult )
                {
                    // This method reads Result rather than LstResult, and serializes it into
                    // oResult as a string.
                    if (deskTypeResult == null || deskTypeResult.Result == null)
                    {
                        bResult.bResult = true;
                        bResult.errMsg = "成功,暂无数据";
                    }
                    else
                    {
                        bResult.oResult = JsonHelp.ToString(deskTypeResult.Result);
                        bResult.bResult = true;
                        bResult.errMsg = "成功";
                    }
                }
                else
                {
                    bResult.errMsg = string.IsNullOrWhiteSpace(deskTypeResult.errMsg) ? bResult.errMsg : deskTypeResult.errMsg;
                }
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                bResult.sErrCode = Utils.ToStringEx(4004);
            }
            return JsonHelp.ToString(bResult);
        }

        /// <summary>
        /// 获取口味做法
        /// </summary>
        public string SelTaste(string dejson)
        {
            // Unlike the other methods, this one returns the PageQueryResult itself instead of
            // wrapping it in a BizResult, so clients read the page result's own fields.
            PageQueryResult<bi_tasteParam> result = new PageQueryResult<bi_tasteParam>();
            result.bResult = false;
            result.errMsg = "获取口味做法";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "获取口味做法 第1步：jhparam = " + dejson);

                bi_tasteParam param = JsonHelp.ToObject<bi_tasteParam>(dejson);
                //加载口味
                param.bizType = BizType.QryLst;
                // The Comand result replaces the initial object entirely, so the default bResult
                // and errMsg survive only if Comand or the cast throws.
                result = (PageQueryResult<bi_tasteParam>)new BizTaste().Comand(param);
            }
            catch (SqlException exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                result.sErrCode = Utils.ToStringEx(2001);
            }
            catch (Exception exc)
            {
                Log.WriteLog(typeof(BLDesk), exc);
                result.sErrCode = Utils.ToStringEx(4004);
            }
            // Any sErrCode set in the catch blocks is carried on the PageQueryResult that is
            // serialized here.
            return JsonHelp.ToString(result);
        }
    }
}
