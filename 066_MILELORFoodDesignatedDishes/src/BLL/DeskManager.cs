/*
 * Wraps each desk-side data operation as one request to a remote service, picking the transport on
 * every call from SysParam.IsCloudModel: AliSrvProxy when it is true, PosProxy otherwise. Each
 * method sets a BizType on a parameter object to name the operation. It then sends the object
 * under one pubQueryModel key: HCModel_pos_hcflow for the pos_hcflow records, bi_item_nothing for
 * the records used by GetList, Add, Delete and Exists, and bi_deskroom_typeParam, bi_cls and
 * bi_item for the other lookups. The class keeps no fields and reads the shared SysParam settings
 * fresh on each call. Several methods add softid and branch_jg only in cloud mode, so in local
 * mode those fields go out as the caller left them. Exceptions are logged and returned as a failed
 * result, or as false from IsPayUp, rather than rethrown.
 */
using System;
using System.ServiceModel;
using MILELOR.Food.Model;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Food.DesignatedDishes.BLL
{
    public class DeskManager
    {
        /// <summary>
        /// 获取退菜信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow> GetPageLst(MILELOR.Food.Model.HCModel.pos_hcflow param)
        {
            // The caller's own param object is sent after its bizType is overwritten with
            // WSelectORSearch, so the filter and paging fields the caller set travel unchanged,
            // and the caller's object is modified in place.
            var result = new PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow>();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            try
            {
                param.bizType = BizType.WSelectORSearch;
                // softid and branch_jg are filled in only for the cloud call; in local mode they
                // are sent exactly as the caller left them.
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<MILELOR.Food.Model.HCModel.pos_hcflow>(pubQueryModel.HCModel_pos_hcflow, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<MILELOR.Food.Model.HCModel.pos_hcflow>(pubQueryModel.HCModel_pos_hcflow, param); 
                }
                
            }
            catch (Exception exp)
            {
                // If the proxy threw, result is still the empty object built above, so the caller
                // gets no rows, only bResult false and the exception message.
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }
            return result;
        }
        /// <summary>
        /// 获取餐厅部分信息
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_deskroom_typeParam> GetPageLst()
        {
            // Builds its own query parameters, so nothing comes from the caller; both branches
            // build an identical request and differ only in which proxy sends it.
            var result = new PageQueryResult<bi_deskroom_typeParam>();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            try
            {
                if (SysParam.IsCloudModel)
                {
                    pubQueryModel lineCode = pubQueryModel.bi_deskroom_typeParam;
                    var param = new bi_deskroom_typeParam() { softid = SysParam.softId };
                    param.iPageIndex = 1;
                    // Asks for the first page with a page size of 10000, so callers get only what
                    // that single page returns.
                    param.iPageSize = 10000;
                    param.branch_jg = SysParam.BranchNo;
                    param.bizType = BizType.WSelectORSearch;

                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<bi_deskroom_typeParam>(lineCode, param);
                }
                else
                {
                    pubQueryModel lineCode = pubQueryModel.bi_deskroom_typeParam;
                    var param = new bi_deskroom_typeParam() { softid = SysParam.softId };
                    param.iPageIndex = 1;
                    param.iPageSize = 10000;
                    param.branch_jg = SysParam.BranchNo;
                    param.bizType = BizType.WSelectORSearch;
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<bi_deskroom_typeParam>(lineCode, param);
                }
            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }
            return result;
        }
        /// <summary>
        /// 获取餐厅退菜上传信息
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow> GetHCDate(int softId=0)
        {
            var result = new PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow>();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            try
            {
                // Builds a fresh parameter instead of taking one from the caller, and unlike most
                // methods here sets softid and branch_jg in both modes.
                var param = new MILELOR.Food.Model.HCModel.pos_hcflow();
                param.bizType = BizType.WSelect_RoomHCInfo;
                // A softId of 0, which is the default, means use the configured SysParam.softId;
                // any other value is sent as given, e.g. GetHCDate(7) queries softid 7 while
                // GetHCDate() queries SysParam.softId.
                param.softid = softId == 0 ? SysParam.softId : softId;
                param.branch_jg = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<MILELOR.Food.Model.HCModel.pos_hcflow>(pubQueryModel.HCModel_pos_hcflow, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<MILELOR.Food.Model.HCModel.pos_hcflow>(pubQueryModel.HCModel_pos_hcflow, param); 
                }
            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }
            return result;
        }
        /// <summary>
        /// 判断该账单是否付款成功
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public bool IsPayUp(String sheetNo)
        {
            // Starts false and changes only when the call succeeds, so a failed request, an
            // exception or a failed cast all read as not paid; when bResult is false, oResult is
            // never read.
            bool MoveDeskFlag = false;
            // Only sheet_no and bizType identify the bill here; softid and branch_jg are added
            // only in cloud mode.
            MILELOR.Food.Model.HCModel.pos_hcflow param = new MILELOR.Food.Model.HCModel.pos_hcflow();
            param.sheet_no = sheetNo; 
            param.bizType = BizType.WIsPayUp;

            try
            {
                MILELOR.Food.Model.BizResult result = null;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;

                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.HCModel_pos_hcflow, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.HCModel_pos_hcflow, param); 
                }
                if (result.bResult)
                {
                    // oResult is unboxed as bool, so a null or non-bool oResult makes the cast
                    // throw, and the catch below returns false.
                    MoveDeskFlag = (bool)result.oResult;
                }
               
                return MoveDeskFlag;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, no error message reaches the caller; only the log
                // records why the check failed.
                Log.WriteLog(this.GetType(), ex);
                return MoveDeskFlag;
            }
        }
        /// <summary>
        /// 更新主表操作
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult HC_Update(MILELOR.Food.Model.HCModel.pos_hcflow param)
        {
            // If the proxy call throws, the returned BizResult is this new instance, carrying
            // bResult false and the exception message.
            var result = new BizResult();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            try
            {
                // Mutates the caller's param: bizType becomes WUpdate, and in cloud mode softid
                // and branch_jg are overwritten from SysParam, so the caller's object keeps these
                // values after return.
                param.bizType = BizType.WUpdate;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.HCModel_pos_hcflow, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.HCModel_pos_hcflow, param); 
                }
               
            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }
            return result;
        }
        /// <summary>
        /// 撤销操作
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult CancelHC_Update(MILELOR.Food.Model.HCModel.pos_hcflow param)
        {
            var result = new BizResult();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            try
            {
                // Forces hc_status to "0" on the caller's object and then sends the same WUpdate
                // request that HC_Update sends, so this status value is the only difference from
                // HC_Update; the caller's object keeps it after return.
                param.hc_status="0";
                param.bizType = BizType.WUpdate;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.HCModel_pos_hcflow, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.HCModel_pos_hcflow, param); 
                }
                
            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }
            return result;
        }

        /// <summary>
        /// 获取点名菜信息表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow> GetHCInfoDate(MILELOR.Food.Model.HCModel.pos_hcflow param)
        {
            var result = new PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow>();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            try
            {      
                // softid is set before the branch, so both modes send SysParam.softId; the repeat
                // inside the cloud branch assigns the same value, and only branch_jg is
                // cloud-only.
                param.softid = SysParam.softId;
                param.bizType = BizType.WSelect_HCInfoDate;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<MILELOR.Food.Model.HCModel.pos_hcflow>(pubQueryModel.HCModel_pos_hcflow, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<MILELOR.Food.Model.HCModel.pos_hcflow>(pubQueryModel.HCModel_pos_hcflow, param); 
                }               

            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }
            return result;
        }
        /// <summary>
        /// 根据时间先模糊查询临时表中的数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow> Select_HCInfoDate(MILELOR.Food.Model.HCModel.pos_hcflow param)
        {
            var result = new PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow>();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            try
            { 
                // Same request shape as GetHCInfoDate, but with bizType WSelect_HCInfoDateLike,
                // and softid is filled in only in cloud mode.
                param.bizType = BizType.WSelect_HCInfoDateLike;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<MILELOR.Food.Model.HCModel.pos_hcflow>(pubQueryModel.HCModel_pos_hcflow, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<MILELOR.Food.Model.HCModel.pos_hcflow>(pubQueryModel.HCModel_pos_hcflow, param); 
                }
            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }
            return result;
        }
        /// <summary>
        /// 根据时间删除临时表信息
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public BizResult DeleteHCInfo(string time)
        {
            var result = new BizResult();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            try
            {
                // Only updatetime, bizType and, in cloud mode, softid and branch_jg are set. The
                // time string is passed through exactly as the caller formats it, with no parsing
                // or checking here.
                var param = new MILELOR.Food.Model.HCModel.pos_hcflow();
                param.updatetime = time;
                param.bizType = BizType.WDel;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo; 
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.HCModel_pos_hcflow, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.HCModel_pos_hcflow, param); 
                }
            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }
            return result;
        }

        /// <summary>
        /// Overloads object.GetType with a parameter, so the parameterless this.GetType() calls
        /// used for logging throughout this class still resolve to object.GetType.
        /// </summary>
        public PageQueryResult<bi_clsParam> GetType(bi_clsParam param)
        {
            var result = new PageQueryResult<bi_clsParam>();
            string funcName = string.Empty;
            string errInfo = string.Empty;

            try
            {
                param.bizType = BizType.WSelectORSearch;
                // branch_no is set in both modes while softid is cloud-only; this query fills
                // branch_no rather than the branch_jg field that the pos_hcflow requests use.
                param.branch_no = SysParam.BranchNo;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.bi_cls, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<bi_clsParam>(pubQueryModel.bi_cls, param); 
                }
            }
            catch (Exception exp)
            {
                result.bResult = false;
                result.errMsg = exp.Message;
                Log.WriteLog(this.GetType(), exp);

            }

            return result;
        }

        /// <summary> 查询字典
        /// 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<bi_itemParam> GetItem(bi_itemParam param)
        {
            var result = new PageQueryResult<bi_itemParam>();
            try
            {
                // Overwrites item_id with -1 whatever the caller passed, and fills softid,
                // pos_menu, branch_no and bizType in both modes, so the caller controls only the
                // fields not set here.
                param.item_id = -1;
                param.softid = SysParam.softId;
                param.pos_menu = SysParam.PosMenu;
                param.branch_no = SysParam.BranchNo;
                param.bizType = BizType.WSelectORSearch;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.bi_item, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.bi_item, param); }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取餐桌不清台菜品
        /// </summary>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public PageQueryResult<bi_itemnothingParam> GetList(int item_id=0)
        {
            PageQueryResult<bi_itemnothingParam> result = new PageQueryResult<bi_itemnothingParam>();
            string funcName = string.Empty;
            string errInfo = string.Empty;
            // The parameter is built here, and its bizType, softid, branch_jg and item_id are set
            // for both modes; item_id defaults to 0 when omitted and is sent as is.
            var param = new bi_itemnothingParam();
            try
            {
                param.bizType = BizType.WSelectORSearch;
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.item_id = item_id;
                if (SysParam.IsCloudModel)
                {
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<bi_itemnothingParam>(pubQueryModel.bi_item_nothing, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<bi_itemnothingParam>(pubQueryModel.bi_item_nothing, param); 
                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                // Logs with typeof(DeskManager) rather than this.GetType(); the two differ only
                // when the instance is a subclass.
                Log.WriteLog(typeof(DeskManager), ex);
            }

            return result;
        }
        /// <summary>
        /// 删除餐桌不清台菜品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Delete(bi_itemnothingParam param)
        {
            BizResult result = new BizResult();
            try
            {
                // The fields that identify the record to delete come from the caller, since only
                // bizType and, in cloud mode, softid and branch_jg are set here.
                param.bizType = BizType.WDel;

                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;   //取门店编码
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.bi_item_nothing, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.bi_item_nothing, param); 
                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(DeskManager), ex);
            }

            return result;
        }
        /// <summary>
        /// 添加餐桌不清台菜品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Add(bi_itemnothingParam param)
        {

            BizResult result = new BizResult();
            try
            {
                param.bizType = BizType.WAdd;      
                // Keeps only the first four characters of BranchNo, e.g. "00120015" becomes
                // "0012". A BranchNo shorter than four characters makes Substring throw
                // ArgumentOutOfRangeException, which the catch reports as a failed result. This
                // field is set in both modes, whereas Delete and Exists send the full BranchNo and
                // only in cloud mode.
                param.branch_jg = SysParam.BranchNo.Substring(0, 4);   //取门店前4位编码
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;                 
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.bi_item_nothing, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.bi_item_nothing, param); 
                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(DeskManager), ex);
            }

            return result;
        }
        /// <summary>
        /// 判断餐桌不清台菜品是否已存在，用于添加前判断
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult Exists(bi_itemnothingParam param)
        {
            BizResult result = new BizResult();
            try
            {
                // Uses the check_Itemnothing bizType on the same bi_item_nothing key and returns
                // the BizResult unread, so the caller decides how to interpret it.
                param.bizType = BizType.check_Itemnothing;
                
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo;
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.bi_item_nothing, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.bi_item_nothing, param); 
                }


            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(DeskManager), ex);
            }

            return result;
        }
        /// <summary>
        /// 取消操作后重新查（pos_hcflow）表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow> GetHCInfo(MILELOR.Food.Model.HCModel.pos_hcflow param)
        {
            PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow> result = new PageQueryResult<MILELOR.Food.Model.HCModel.pos_hcflow>();
            try
            {
                // Same routing as the other pos_hcflow queries, marked only by bizType
                // WSelectCancelHC; the caller's param is sent after these overwrites.
                param.bizType = BizType.WSelectCancelHC;

                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_jg = SysParam.BranchNo; 
                    result = MILELOR.SrvProxy.AliSrvProxy.WebRequestQuery<MILELOR.Food.Model.HCModel.pos_hcflow>(pubQueryModel.HCModel_pos_hcflow, param);
                }
                else
                {
                    result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<MILELOR.Food.Model.HCModel.pos_hcflow>(pubQueryModel.HCModel_pos_hcflow, param); 
                }

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(DeskManager), ex);
            }

            return result;
        }

        
    }
}
