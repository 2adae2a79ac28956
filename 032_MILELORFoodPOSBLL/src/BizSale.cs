/*
 * Client-side sale operations for a food POS. Each method takes a parameter object, or builds one,
 * and stamps it with the current software id and often the branch number. It then sets a bizType
 * code that names the operation and sends the object through one of two proxies: AliSrvProxy when
 * SysParam.IsCloudModel is true, PosProxy otherwise. Most requests go to the Food_POS_Sale
 * endpoint; the takeaway methods use Food_POS_Delivery_Sale, and a few queries use other
 * endpoints. Exceptions are caught and turned into a failed result that carries the message, so
 * callers check bResult instead of catching. BackAccount is the one multi-step flow: it opens a
 * new desk through BizDesk before posting the reversal, and GetQuickKeyLst is purely local
 * arithmetic that suggests cash amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// The class has no fields, so instances hold no state between calls. Everything shared comes
    /// from the static SysParam values (softId, BranchNo, Jh, IsCloudModel, Trade, operId), which
    /// are read at call time, so a change to them affects the next call.
    /// </summary>
    public class BizSale
    {

        /// <summary>
        /// 更新实收价格
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdatePayAmt(PosSaleParam param)
        {
            // The result is created before the try so the catch block has an object to mark as
            // failed when the request throws.
            BizResult result = new BizResult();
            try
            {
                // DecideDesk is the code sent here. Only the top-level softid is stamped and
                // param.master is never touched, so a null master does not fail this call.
                param.bizType = BizType.DecideDesk;
                param.softid = SysParam.softId;
                //订单信息
                //更改桌态
                if (SysParam.IsCloudModel)
                {
                    // In cloud mode the request goes through AliSrvProxy; the two branches send
                    // the same endpoint and payload and differ only in the proxy used.
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    // In local mode PosProxy gets the identical request, and its BizResult
                    // replaces the preset one.
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null param, becomes bResult false with the
                // exception text in errMsg instead of propagating to the caller.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Save(PosSaleParam param)
        {
            // The stamping and dispatch steps follow the same pattern as UpdatePayAmt; only the
            // bizType code and the stamped field differ.
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                // Insert is the code that asks for the order to be saved.
                param.bizType = BizType.Insert;
                // Here softid goes onto param.master rather than param, so param.master must be
                // set. If it is null, the NullReferenceException is caught below and returned in
                // errMsg.
                param.master.softid = SysParam.softId;
                //订单信息
                //更改桌态
                if (SysParam.IsCloudModel)
                {
                    // In cloud mode the request goes to the sale endpoint through AliSrvProxy.
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // If param.master is null, the failure surfaces here as errMsg.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 反结账后并台
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult RetDeskSale(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                // RetDesk is the code sent here. DeliveryRetSale sends the same code to the
                // delivery endpoint instead.
                param.bizType = BizType.RetDesk;
                // As in Save, param.master must be non-null because softid is written onto it.
                param.master.softid = SysParam.softId;
                //订单信息
                //更改桌态
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // A thrown request becomes a failed result instead of an exception for the caller.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        //退单查询
        public PageQueryResult<pos_detailcs> GetPos_Detailcs(int softid, string sheetNo)
        {
            // Refund lines are read from the Food_POS_Detailcs endpoint and come back as
            // pos_detailcs rows in a PageQueryResult.
            PageQueryResult<pos_detailcs> result = new PageQueryResult<pos_detailcs>();
            pos_detailcs param = new pos_detailcs();
            try
            {
                // View with the sheet number in sheet_no (snake case on this model, unlike sheetNo
                // on PosSaleParam) selects the lines of one sheet; softid comes from SysParam.
                param.bizType = BizType.View;
                param.softid = SysParam.softId;
                param.sheet_no = sheetNo;
                if (SysParam.IsCloudModel)
                {
                    // WebRequestQuery returns the typed page result directly, so no unwrapping is
                    // needed on either branch.
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<pos_detailcs>(pubQueryModel.Food_POS_Detailcs, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<pos_detailcs>(pubQueryModel.Food_POS_Detailcs, param);
                }
            }
            catch (Exception ex)
            {
                // On failure the empty PageQueryResult is returned with bResult false, so callers
                // should test bResult before reading rows.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Unlike GetSale below, this method always queries through AliSrvProxy regardless of
        /// IsCloudModel, so it goes to the cloud proxy even when the terminal runs in local mode.
        /// </summary>
        public PageQueryResult<PosSaleParam> GetAliSale(int softid, string sheetNo)
        {
            PageQueryResult<PosSaleParam> result = new PageQueryResult<PosSaleParam>();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            PosSaleParam param = new PosSaleParam();
            try
            {
                // View with sheetNo asks for one order, returned as PosSaleParam rows.
                param.bizType = BizType.View;
                param.softid = SysParam.softId;
                param.sheetNo = sheetNo;
                result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.Food_POS_Sale, param);


            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Reads one order by sheet number through whichever proxy the mode selects; the order
        /// arrives inside the PageQueryResult.
        /// </summary>
        public PageQueryResult<PosSaleParam> GetSale(int softid, string sheetNo)
        {
            PageQueryResult<PosSaleParam> result = new PageQueryResult<PosSaleParam>();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            PosSaleParam param = new PosSaleParam();
            try
            {
                // View is the same code GetAliSale uses, so the two methods differ only in proxy
                // selection.
                param.bizType = BizType.View;
                param.softid = SysParam.softId;
                param.sheetNo = sheetNo;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // A query that throws returns an empty page flagged as failed, with the exception
                // text.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取快速结账的金额列表(easyChat)
        /// </summary>
        /// <param name="input">应收金额</param>
        /// <returns></returns>
        public List<decimal> GetQuickKeyLst(decimal input)
        {
            // input is the amount due. The result holds suggested tendered amounts above it, built
            // from round note values, and is computed locally with no request.
            List<decimal> result = new List<decimal>();
            decimal tmpVlaue = 0;
            // Candidate note values. The top-up step below indexes them from the end as 5 - i, so
            // it relies on this exact order and a length of six.
            List<decimal> baseNums = new List<decimal>() { 1, 5, 10, 20, 50, 100 };
            decimal x = 0;
            foreach (var item in baseNums)
            {
                // The remainder tells whether input is already a multiple of this note; when it
                // is, nothing is added, because that suggestion would just equal the amount due.
                x = input % item;
                if (x != 0)
                {
                    // Floor plus one gives the smallest multiple strictly above input. For input
                    // 68 and note 20: 68 / 20 = 3.4, floor 3, plus one is 4, and 4 times 20 is 80.
                    tmpVlaue = (Math.Floor(input / item)+1) * item;
                    // The Exists check keeps one entry per amount. For input 37, note 5 gives 40,
                    // notes 10 and 20 also give 40 and are skipped, then 50 and 100 are added,
                    // leaving 40, 50, 100. The input != test always holds here because the
                    // multiple is strictly above input.
                    if (result.Exists(s => s.Equals(tmpVlaue)) == false && input != tmpVlaue)
                    {
                        result.Add(tmpVlaue);
                    }   
                }
            }
            //除20元填充
            if ((input % 100 >= 50 || input % 100 == 0) && input > 50)
            {
                // This extra suggestion is fifty plus a run of twenties, used only when input is
                // above 50 and its last two digits are 50 or more, or exactly 00. If input - 50 is
                // already a multiple of 20, the value equals input and the check below drops it;
                // for input 90, 40 % 20 is 0, so nothing is added.
                if ((input - 50) % 20 == 0)
                {
                    tmpVlaue = input;
                }
                else
                {
                    // Rounds up to the next fifty-plus-twenties amount. For input 175, (175 - 50)
                    // / 20 = 6.25, floor 6, plus one is 7, and 7 times 20 plus 50 is 190, which
                    // joins 180 and 200 from the first loop.
                    tmpVlaue = (Math.Floor((input - 50) / 20) + 1) * 20 + 50;
                }
                if (result.Exists(s => s.Equals(tmpVlaue)) == false && input != tmpVlaue)
                {
                    result.Add(tmpVlaue);
                }
            }
            //依据个数进行补充
            result.Sort();
            // The count is taken after sorting, and any values the top-up adds are appended after
            // the sorted ones. Input 37 therefore ends as 40, 50, 100, 20, and input 175 ends as
            // 180, 190, 200, 100.
            int count = result.Count;
            if (count < 4)//少于4个
            {
                // The list is topped up to four by walking the notes from 100 downward and adding
                // those not yet present. The loop ends by its fourth step at the latest, because
                // once 100, 50, 20 and 10 have each been checked, all four are in the list. Input
                // 0 adds nothing in the earlier passes and yields 100, 50, 20, 10.
                for (var i = 0; result.Count < 4; i++)
                {
                    // With i at most 3 the index stays between 5 and 2, so it never leaves the
                    // six-element list.
                    if (result.Exists(s => s.Equals(baseNums[5 - i])) == false)
                        result.Add(baseNums[5 - i]);
                }
            }
            // There is no upper cap, so the list can hold more than four entries: input 12.5
            // yields 13, 15, 20, 50, 100.
            return result;
        }

        /// <summary>
        /// 保存实收金额信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult SavePay(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                //保存订单 
                param.bizType = BizType.SavePayAccount;
                // SavePayAccount is the code sent here. softid is stamped on both param.master and
                // param, so param.master must be set.
                param.master.softid = SysParam.softId;
                param.softid = SysParam.softId;
                //更改桌态
                if (SysParam.IsCloudModel)
                {
                    // The cloud branch sends the same stamped payload as the local one below.
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // A null master or a proxy failure ends here as a failed result.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 结账并保存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult SaveAccount(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                
                //保存订单 
                param.bizType = BizType.SaveSalePayAccount;
                // Stamping is the same as in SavePay; only the code differs, SaveSalePayAccount
                // here.
                param.master.softid = SysParam.softId;
                param.softid = SysParam.softId;
                //更改桌态
                if (SysParam.IsCloudModel)
                {
                    // The cloud branch gets the same stamped payload as the local branch.
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including one from a null param.master, are returned as errMsg.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 反结账
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult BackAccount(PosSaleParam param,ref bi_deskroom_statusParam deskInfo)
        {
            // The result is returned either from the ZiZhu short path, from OpenDesk, or from the
            // final reversal request, depending on how far the flow gets.
            BizResult result = new BizResult();
            // BizDesk supplies the section lookup and the desk opening that must succeed before
            // the reversal is posted.
            BizDesk bz = new BizDesk();
            string tmpOrderNo = string.Empty, tmpOutOrderNo = string.Empty;
            try
            {

                // Self-service trade (PosTrade.ZiZhu) takes a short path: no desk is opened and
                // deskInfo is left as the caller passed it. The reversal is sent at once with
                // IsSnack set and the branch number attached.
                if (SysParam.Trade == PosTrade.ZiZhu)
                {
                    param.IsSnack = true;
                    param.bizType = BizType.SaveBackAccount;
                    param.master.softid = SysParam.softId;
                    param.softid = SysParam.softId;
                    param.BranchNo = SysParam.BranchNo;
                    //更改桌态
                    if (SysParam.IsCloudModel)
                    {
                        result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                    }
                    else
                    {
                        result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                    }
                    // The early return means the desk-opening steps below run only for other
                    // trades.
                    return result;
                }
                // Only the part of the current desk number before the first underscore is kept:
                // "A08_2" gives "A08", and a number without an underscore is kept whole.
                // param.master must be set here, or the exception goes to the catch.
                string bottomDriNo = param.master.dr_no.Split('_')[0];
                // The reversed order gets its own desk number by adding the suffix _A, so "A08"
                // becomes "A08_A".
                string drNo = bottomDriNo + "_A";//重新生成单号
                // A fresh sheet number is required. If it is null, the flow stops with the error
                // below and no desk is opened.
                var sheetNoMod = BizCommon.GetSheetNo(); //生成单号
                if (sheetNoMod != null)
                {
                    // deskInfo is replaced through the ref parameter before OpenDesk runs, so the
                    // caller sees the new desk record even when opening it or posting the reversal
                    // fails. Head counts and the main-desk flag come from param.saleDesk, which
                    // must be set. The main desk number is the saleDesk number before its first
                    // underscore, and the memo is the desk name from param.master followed by a
                    // reversal marker.
                    deskInfo = new bi_deskroom_statusParam()
                    {
                        softid = SysParam.softId,
                        man_nums = param.saleDesk.man_nums,
                        bizType = BizType.Insert,
                        woman_nums = 0,
                        child_nums = 0,
                        desk_date = DateTime.Now,
                        main_flag = param.saleDesk.main_flag,
                        maindr_no = param.saleDesk.dr_no.Split('_')[0],
                        dr_no = drNo,
                        dr_memo = param.master.dr_name + "[反结账]",
                        desk_status = "BC",
                        people_nums = param.saleDesk.man_nums,
                        dr_lock = "1",
                        branch_jg = SysParam.BranchNo,
                        jh_no = SysParam.Jh,
                        oper_txt = DateTimeEx.GetNowDate,
                        sheet_no = sheetNoMod.sheetNo,
                    };
                    // Section number and name are copied from BizDesk.GetSectModel when it returns
                    // a model; otherwise they keep the values a new bi_deskroom_statusParam starts
                    // with.
                    var sectModel = bz.GetSectModel();
                    if (sectModel != null)
                    {
                        // Utils.ToStringEx converts the section fields to strings for the desk
                        // record.
                        deskInfo.sect_no = Utils.ToStringEx(sectModel.sect_no);
                        deskInfo.sect_name = Utils.ToStringEx(sectModel.sect_name);
                    }
                    // The operator id is set after the initializer, from SysParam.operId.
                    deskInfo.oper_id = SysParam.operId;
                    // The new desk is opened first. A failed open stops the flow before any
                    // reversal is sent, and the OpenDesk result, whether failed or null, is what
                    // the method returns.
                    result = bz.OpenDesk(deskInfo);
                    // The reversal is posted only when OpenDesk returned a non-null, successful
                    // result.
                    if (result != null && result.bResult)
                    {
                        // The reversal is pointed at the new desk and sheet, replacing the desk
                        // and sheet numbers the caller supplied in param.
                        param.deskNo = drNo;
                        param.sheetNo = sheetNoMod.sheetNo;
                        // The code and stamping are the same as on the ZiZhu path, except that
                        // IsSnack is not set here.
                        param.bizType = BizType.SaveBackAccount;
                        param.master.softid = SysParam.softId;
                        param.softid = SysParam.softId;
                        param.BranchNo = SysParam.BranchNo;
                        //更改桌态
                        if (SysParam.IsCloudModel)
                        {
                            // The result of this request replaces the OpenDesk result, so success
                            // now means the reversal itself succeeded.
                            result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                        }
                        else
                        {
                            result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                        }
                    }
                }
                else
                {
                    // This branch is reached only when GetSheetNo returns null; deskInfo is left
                    // unchanged.
                    result.bResult = false;
                    result.errMsg = "重新生成单号失败";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any step, including OpenDesk, end here; deskInfo may already
                // hold the new desk record at that point.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// 反结查询应收账列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<pos_master> GetMasterLst(PosSaleParam param)
        {
            PageQueryResult<pos_master> result = new PageQueryResult<pos_master>();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                // DesKList with the branch number asks for pos_master rows. Any filter fields the
                // caller set on param are sent along unchanged.
                param.bizType = BizType.DesKList;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    // The result is typed as pos_master rows even though the request payload is a
                    // PosSaleParam.
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<pos_master>(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<pos_master>(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // On failure the page is empty and flagged, so the caller's list stays empty.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取适用范围
        /// </summary>
        /// <param name="drtype_no">餐桌编码</param>
        /// <returns></returns>
        public PageQueryResult<bi_deskroom_typeParam> GetDeskRoomType(string drtype_no)
        {
            PageQueryResult<bi_deskroom_typeParam> result = new PageQueryResult<bi_deskroom_typeParam>();
            bi_deskroom_typeParam param = new bi_deskroom_typeParam();
            try
            {
                // SelectOne on the desk-room-type endpoint, keyed by drtype_no and the branch,
                // returns the matching bi_deskroom_typeParam rows.
                param.bizType = BizType.SelectOne;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.drtype_no = drtype_no;
                if (SysParam.IsCloudModel)
                {
                    // In cloud mode the query goes to Food_POS_Deskroom's type endpoint through
                    // AliSrvProxy; the local branch uses the same endpoint.
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<bi_deskroom_typeParam>(pubQueryModel.Food_BI_DeskroomType, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_deskroom_typeParam>(pubQueryModel.Food_BI_DeskroomType, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                // Unlike most methods here, this one also writes the exception to the log under
                // the BizSale type.
                Log.WriteLog(typeof(BizSale), ex);
            }
            return result;
        }

        /// <summary>
        /// 修改点菜信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Update(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                // Update sends the edited order. Only the top-level softid is stamped, so
                // param.master is not required.
                param.bizType = BizType.Update;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // Failures come back as a flagged result with the exception text.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 快速挂帐
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult QuickPay(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                // PosQuickPay on the sale endpoint; DeliveryOrder sends the same code to the
                // delivery endpoint.
                param.bizType = BizType.PosQuickPay;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // A thrown request becomes bResult false plus the message.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }



        /// <summary>
        /// 删除草单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public bool DelFetch(string sheetNo)
        {
            BizResult result = new BizResult();
            PosSaleParam param = new PosSaleParam();
            try
            {
                result.bResult = true;
                // Delete with only the sheet number and softid identifies the draft sheet to
                // remove.
                param.bizType = BizType.Delete;
                param.softid = SysParam.softId;
                param.sheetNo = sheetNo;
                if (SysParam.IsCloudModel)
                {
                    // The proxy's BizResult replaces the preset result once the call returns.
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            // Only the flag is returned and errMsg is dropped, so a failed request and a server
            // refusal both read as false.
            return result.bResult;
        }

        #region mark线下外卖

        #region  外卖下单
        /// <summary>
        /// Takeaway orders go to Food_POS_Delivery_Sale with the PosQuickPay code, the same code
        /// QuickPay sends to the sale endpoint; only the top-level softid is stamped.
        /// </summary>
        public BizResult DeliveryOrder(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                param.bizType = BizType.PosQuickPay;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Delivery_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Delivery_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are folded into the returned result, as in the dine-in methods.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        #endregion

        #region  外卖反结账
        /// <summary>
        /// Takeaway counterpart of RetDeskSale: it uses the same RetDesk code on the delivery
        /// endpoint and does not stamp param.master, so master may be null here.
        /// </summary>
        public BizResult DeliveryRetSale(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                param.bizType = BizType.RetDesk;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Delivery_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Delivery_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // A thrown request becomes a failed result with the exception message.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        #endregion

        #region  外卖保存结账
        /// <summary>
        /// 保存实收金额信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult DeliverySavaPay(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                //保存订单 
                param.bizType = BizType.SavePayAccount;
                // SavePayAccount on the delivery endpoint. Unlike SavePay, this method does not
                // touch param.master, so master may be null.
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Delivery_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Delivery_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through bResult and errMsg instead of an exception.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        #endregion

        #endregion

        /// <summary>
        /// 判断单号是否存在
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public bool Exists(string sheetNo)
        {
            BizResult result = new BizResult();
            PosSaleParam param = new PosSaleParam();
            try
            {
                result.bResult = true;
                // Exists with the sheet number asks whether that sheet is already present; the
                // answer is the proxy result's bResult.
                param.bizType = BizType.Exists;
                param.softid = SysParam.softId;
                param.sheetNo = sheetNo;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            // An exception yields false, the same as a reply of false, so callers cannot tell a
            // missing sheet from a failed request by this value alone.
            return result.bResult;
        }

        #region mark会餐结账
        /// <summary>
        /// 判断会餐是否已完成,shop_sheetno为会餐号，传会餐父表pos_hcflow
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool IsHc_Status(Model.HCModel.pos_hcflow param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                // HuiChanDone is sent to its own endpoint, Food_POS_HuiChanDone. The pos_hcflow
                // object is stamped with softid and otherwise sent as the caller built it.
                param.bizType = BizType.HuiChanDone;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_HuiChanDone, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_HuiChanDone, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                // Failures are logged with this instance's type, and the method returns false.
                Log.WriteLog(GetType(), ex);
            }
            return result.bResult;
        }
        #endregion mark会餐结账

        #region  mark签单
        /// <summary>
        /// 签单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult QJ(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                // QJ_PAY is sent with the branch number attached; param.master is left as given.
                param.bizType = BizType.QJ_PAY;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;
                //更改桌态
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // The exception message travels back in errMsg.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        #endregion

        #region  mark 临时消费

        /// <summary>
        /// TmpSave stamps softid and branch on the top-level param only. GetSale_Tmp queries the
        /// same endpoint with QueryTmp for a sheet number.
        /// </summary>
        public BizResult Tmp_Save(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                param.bizType = BizType.TmpSave;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;
                //更改桌态
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // Failures are returned rather than thrown.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// This works like GetSale but sends QueryTmp together with the branch number; it still
        /// returns PosSaleParam rows.
        /// </summary>
        public PageQueryResult<PosSaleParam> GetSale_Tmp(int softid, string sheetNo)
        {
            PageQueryResult<PosSaleParam> result = new PageQueryResult<PosSaleParam>();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            PosSaleParam param = new PosSaleParam();
            try
            {
                param.bizType = BizType.QueryTmp;
                param.softid = SysParam.softId;
                param.sheetNo = sheetNo;
                param.BranchNo = SysParam.BranchNo;

                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<PosSaleParam>(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // An empty page flagged as failed is returned on exceptions.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }


        /// <summary>
        /// 保存主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult InsertMaster(PosSaleParam param)
        {
            BizResult result = new BizResult();
            try
            {
                // Tmp_Insert stamps softid and branch on both param.master and param, so
                // param.master must be set.
                param.bizType = BizType.Tmp_Insert;
                param.master.softid = SysParam.softId;
                param.master.branch_jg = SysParam.BranchNo;
                param.BranchNo = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // A null master or a request failure shows up here as errMsg.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 保存主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdateMaster(PosSaleParam param)
        {
            BizResult result = new BizResult();
            try
            {
                // Tmp_Update is stamped exactly as InsertMaster, on both param.master and param.
                param.bizType = BizType.Tmp_Update;
                param.master.softid = SysParam.softId;
                param.master.branch_jg = SysParam.BranchNo;
                param.BranchNo =  SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // Failures are returned in the result.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 定时删除
        /// </summary>
        /// <returns></returns>
        public BizResult TimingDelete()
        {
            BizResult result = new BizResult();
            try
            {
                // The method builds its own request carrying only branch, softid and the
                // TimingDelete code; no sheet number or date is sent.
                var tmpParam = new MILELOR.Food.Model.PosSaleParam();
                tmpParam.BranchNo = MILELOR.Food.Model.SysParam.BranchNo;
                tmpParam.softid = MILELOR.Food.Model.SysParam.softId;
                tmpParam.bizType = BizType.TimingDelete;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, tmpParam);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, tmpParam);
                }   
            }
            catch (Exception ex)
            {
                // On failure the result carries the exception text, and no retry is made here.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 阿里云同步每日前1月的营业流水。已结账的bak,还没结账的backpay,撤单的delbak。
        /// </summary>
        /// <param name="date">date:营业date的第一天,如:1号,就传1号</param>
        /// <returns></returns>
        public PageQueryResult<PosSaleAll> GetAliSale(DateTime date)
        {
            PageQueryResult<PosSaleAll> result = new PageQueryResult<PosSaleAll>();
            try
            {
                // A new pos_master carries the date and branch; the other master fields keep the
                // values a new pos_master starts with.
                PosSaleParam param = new PosSaleParam();
                param.bizType = BizType.GetHistoryData;
                param.softid = SysParam.softId;
                param.master = new pos_master();
                // The date goes into settle_date, so it selects orders by settlement date.
                param.master.settle_date = date;
                param.master.branch_jg = SysParam.BranchNo;
                param.BranchNo = SysParam.BranchNo;
                // This always uses the cloud proxy, whatever IsCloudModel says. GetSale(DateTime)
                // below builds the same request but picks the proxy by mode.
                result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<PosSaleAll>(pubQueryModel.Food_POS_Sale, param);
                
            }
            catch (Exception ex)
            {
                // An empty page flagged as failed is returned when the request throws.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        #region 查询历史订单

        /// <summary>
        /// 查询历史订单（作用：同步数据给云端（跨月同步））
        /// </summary>
        /// <param name="date">日期：订单营业日期所属月份的第一天</param>
        /// <returns></returns>
        public PageQueryResult<PosSaleAll> GetSale(DateTime date)
        {
            PageQueryResult<PosSaleAll> result = new PageQueryResult<PosSaleAll>();
            try
            {
                // The request is the same as GetAliSale(DateTime): GetHistoryData with the date in
                // master.settle_date.
                PosSaleParam param = new PosSaleParam();
                param.bizType = BizType.GetHistoryData;
                param.softid = SysParam.softId;
                param.master = new pos_master();
                param.master.settle_date = date;
                param.master.branch_jg = SysParam.BranchNo;
                param.BranchNo = SysParam.BranchNo;
                // The proxy is chosen by mode here, which is the only difference from
                // GetAliSale(DateTime).
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<PosSaleAll>(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<PosSaleAll>(pubQueryModel.Food_POS_Sale, param);
                }

            }
            catch (Exception ex)
            {
                // Failures come back as a flagged empty page.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        #endregion

        #region 查询没有结账和没有挂帐的历史订单

        /// <summary>
        /// 查询历史订单
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public PageQueryResult<PosSaleAll> GetDataFromOpenDesk(DateTime date)
        {
            PageQueryResult<PosSaleAll> result = new PageQueryResult<PosSaleAll>();
            try
            {
                PosSaleParam param = new PosSaleParam();
                // GetHistoryDataUnSettle puts the date in master.oper_date rather than
                // settle_date, so this query is keyed on the operating date.
                param.bizType = BizType.GetHistoryDataUnSettle;
                param.softid = SysParam.softId;
                param.master = new pos_master();
                param.master.oper_date = date;
                param.master.branch_jg = SysParam.BranchNo;
                param.BranchNo = SysParam.BranchNo;
                // Proxy selection follows the same cloud-or-local rule as the other queries.
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<PosSaleAll>(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<PosSaleAll>(pubQueryModel.Food_POS_Sale, param);
                }

            }
            catch (Exception ex)
            {
                // A query that throws returns an empty page with the exception text.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 查询明细信息(mark image二进制对象,client端据此解析并显示在图盐界面)
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public BizResult GetDetail(string sheet_no)
        {
            BizResult result = new BizResult();
            try
            {
                PosSaleParam param = new PosSaleParam();
                // ViewWithImage is sent with the sheet number and branch.
                param.bizType = BizType.ViewWithImage;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;
                param.sheetNo = sheet_no;
                if (SysParam.IsCloudModel)
                {
                    // The reply is requested as a BizResult object through the generic
                    // WebRequestObj instead of WebRequest, so any extra payload arrives inside
                    // that object.
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestObj<BizResult>(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequestObj<BizResult>(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // On failure a fresh BizResult is returned, flagged and carrying the message.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        /// <returns></returns>
        public string GetDate()
        {
            string tmpResult = string.Empty;
            try
            {
                if (SysParam.IsCloudModel)
                {
                    // The cloud proxy's value is converted with ToString, so its text follows that
                    // type's default formatting; the local proxy already returns a string.
                    tmpResult = AliSrvProxy.GetDate().ToString();
                }
                else
                {
                    tmpResult = PosProxy.GetDate();
                }
            }
            catch (Exception ex)
            {
                // On failure the exception message is returned in place of the date, so callers
                // need to check the text before parsing it as a date.
                tmpResult = ex.Message;
                Log.WriteLog(typeof(BizSale), ex);
            }
            return tmpResult;
        }

        /// <summary>
        /// 订单锁定
        /// </summary>
        /// <returns></returns>
        public BizResult OrderLock(string sheet_no, bool ismanual = false)
        {
            BizResult result = new BizResult();
            try
            {
                PosSaleParam param = new PosSaleParam();
                // OrderLock is sent with the terminal number Jh, so the lock request names the
                // terminal asking for it.
                param.bizType = BizType.OrderLock;
                param.Jh = SysParam.Jh;
                param.sheetNo = sheet_no;
                // ismanual is set to 1 only when requested; otherwise it keeps the value a new
                // PosSaleParam starts with.
                if (ismanual) param.ismanual = 1;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }

            }
            catch (Exception ex)
            {
                // A failed lock request is reported through bResult and errMsg.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 订单解锁
        /// </summary>
        /// <returns></returns>
        public BizResult OrderLock_Del(string sheet_no, bool ismanual = false)
        {
            BizResult result = new BizResult();
            try
            {
                PosSaleParam param = new PosSaleParam();
                param.bizType = BizType.OrderLockDel;
                param.sheetNo = sheet_no;
                // Unlock writes ismanual both ways, as 1 or 0. Jh is not sent on unlock, unlike
                // OrderLock.
                param.ismanual = ismanual ? 1 : 0;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else 
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }

            }
            catch (Exception ex)
            {
                // Exceptions become a failed result.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 判断订单是否存在
        /// </summary>
        /// <returns></returns>
        public BizResult IsOrderLock(string sheet_no)
        {
            BizResult result = new BizResult();
            try
            {
                PosSaleParam param = new PosSaleParam();
                // CheckOrderState is sent with the sheet, branch, softid and terminal number; the
                // answer is carried in the returned BizResult.
                param.bizType = BizType.CheckOrderState;
                param.sheetNo = sheet_no;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;
                param.Jh = SysParam.Jh;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }

            }
            catch (Exception ex)
            {
                // A failed check is reported as bResult false with the message.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        #region mark儿童折扣

        /// <summary>
        /// 挂帐
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult BarPay(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                // HosPitalBarPay stamps softid and branch on both param.master and param, so
                // param.master must be set.
                param.bizType = BizType.HosPitalBarPay;
                param.master.softid = SysParam.softId;
                param.master.branch_jg = SysParam.BranchNo;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;

                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // A null master or a request failure ends up in errMsg.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 挂账并保存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult BarSavePay(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {
                //保存订单 
                param.bizType = BizType.HosPitalSaveBarPay;
                // Stamping is the same as in BarPay; the code sent is HosPitalSaveBarPay.
                param.master.softid = SysParam.softId;
                param.master.branch_jg = SysParam.BranchNo;
                param.BranchNo = SysParam.BranchNo;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // Failures are returned in the result.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        #endregion

        #region  获取小单信息
        /// <summary>
        /// Sends GetO2O_Cook with the sheet number and branch; the reply is a plain BizResult from
        /// WebRequest.
        /// </summary>
        public BizResult O2O_Cook(int softid, string sheetNo)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            PosSaleParam param = new PosSaleParam();
            try
            {
                param.bizType = BizType.GetO2O_Cook;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;
                param.sheetNo = sheetNo;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // A thrown request returns a flagged result with the exception text.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        #endregion

        #region  添加新的支付
        /// <summary>
        /// 保存实收金额信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdateSalePay(PosSaleParam param)
        {
            BizResult result = new BizResult();
            string tmpOrderNo = string.Empty;
            string tmpOutOrderNo = string.Empty;
            try
            {

                //保存订单 
                param.bizType = BizType.AddPayAccount;
                // AddPayAccount stamps softid and branch on both param.master and param and adds
                // the terminal number Jh, so param.master must be set.
                param.master.softid = SysParam.softId;
                param.master.branch_jg = SysParam.BranchNo;
                param.softid = SysParam.softId;
                param.BranchNo = SysParam.BranchNo;
                param.Jh = SysParam.Jh;
                //更改桌态
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.Food_POS_Sale, param);
                }
            }
            catch (Exception ex)
            {
                // A null master or a proxy exception is returned as bResult false with the
                // message.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        #endregion
    }
}
