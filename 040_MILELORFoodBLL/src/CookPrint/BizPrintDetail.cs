/*
 * Reads and updates print-detail lines for kitchen printing. It marks a sheet as printed, pages
 * through details and the print queue, lists a sheet's lines with counter names attached, and
 * returns a full order detail as JSON. Comand picks the method from condition.bizType. The list
 * methods call GetCbName once per row, so each row costs one extra lookup, and a failed lookup
 * leaves an empty name instead of failing the list. After an update, a socket message naming the
 * sheet is pushed to printer clients of the given branch.
 */
using System;
using MILELOR.Food.DAL;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.BLL.CookPrint
{
    public class BizPrintDetail : IBase<pos_printdetailParam, BizResult>
    {
        #region 实现基础接口，新增，修改，删除，审核等
        /// <summary>
        /// 修改，标识为已出单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Update(pos_printdetailParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                // The push below runs after this call whatever its boolean result; only an
                // exception here stops it. It carries branch_jg, goes to the Printer key, and its
                // text is the literal prefix sheet_no: followed by the sheet number, e.g.
                // sheet_no:A001.
                biz.bResult = Manager.PrintDetail.Update(condition);
                //推送到客户下单机
                SendSocketMessage1("sheet_no:" + condition.sheet_no, condition.softid.ToStringEx(), condition.branch_jg, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrintDetail), ex);
            }
            return biz;
        }

        /// <summary>
        /// 获取分页
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<pos_printdetailParam> GetPageLst(pos_printdetailParam condition)
        {
            PageQueryResult<pos_printdetailParam> biz = new PageQueryResult<pos_printdetailParam>();
            try
            {
                PageQueryResult list;
                // The page size is copied only when the manager returned paging data through the
                // out parameter; otherwise it keeps its initial value.
                biz.LstResult = Manager.PrintDetail.GetPageLst(condition, out list);
                if (list != null)
                {
                    biz.iPageSize = list.iPageSize;
                }
                biz.bResult = true;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return biz;
        }

        /// <summary>
        /// 打印队列，分页查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_printdetailParam> GetPrinterPageLst(pos_printdetailParam condition)
        {
            PageQueryResult<pos_printdetailParam> biz = new PageQueryResult<pos_printdetailParam>();
            try
            {
                PageQueryResult list;
                // Same shape as GetPageLst, but this reads the manager's print-queue query.
                biz.LstResult = Manager.PrintDetail.GetPrinterPageLst(condition, out list);
                if (list != null)
                {
                    biz.iPageSize = list.iPageSize;
                }
                biz.bResult = true;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return biz;
        }

        /// <summary>
        /// 获取菜肴名称
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="item_id"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        public string GetItemName(int softid, int item_id, string sheet_no, int sheet_sort)
        {
            // Falls back to an empty string when the lookup throws; the exception is logged and
            // not rethrown.
            string msg = "";
            try
            {
                msg = Manager.ItemInfo.GetItemName(softid, item_id, sheet_no, sheet_sort);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPrintDetail), ex);
            }
            return msg;
        }
        /// <summary>
        /// 获取餐位名称
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="cb_no"></param>
        /// <returns></returns>
        public string GetCbName(int softid, string branch_jg, string cb_no)
        {
            // Same fallback as GetItemName: an empty string and a log entry when the counter-info
            // lookup throws. The list methods below use this for every row.
            string msg = "";
            try
            {
                msg = Manager.CbInfoManager.GetName(softid, branch_jg, cb_no);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPrintDetail), ex);
            }
            return msg;
        }

        /// <summary>
        /// 查询打印明细并补充餐位名称
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_printdetailParam> GetPrintLst(pos_printdetailParam condition)
        {
            PageQueryResult<pos_printdetailParam> biz = new PageQueryResult<pos_printdetailParam>();
            try
            {
                biz.bResult = true;
                // The whole condition goes to the manager. Only branch_jg from it is reused below,
                // while softid and cb_no come from each row.
                var lst = Manager.PrintDetail.GetPrintDetailLst(condition);
                if (lst != null && lst.Count > 0)
                {
                    foreach (var m in lst)
                    {
                        m.cb_name = GetCbName(m.softid, condition.branch_jg, m.cb_no);
                    }
                }
                biz.LstResult = lst;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrintMaster), ex);
            }
            return biz;
        }
        /// <summary>
        /// 查询菜肴
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_printdetailParam> GetPrintcsLst(pos_printdetailParam condition)
        {
            PageQueryResult<pos_printdetailParam> biz = new PageQueryResult<pos_printdetailParam>();
            try
            {
                biz.bResult = true;
                // Lines are selected by tenant, sheet number, printer id and sheet position. Each
                // line then gets its counter name the same way as in GetPrintLst.
                var lst = Manager.PrintDetail.GetPrintDetailcsLst(condition.softid, condition.sheet_no, condition.print_id, condition.sheet_sort);
                if (lst != null && lst.Count > 0)
                {
                    foreach (var m in lst)
                    {
                        m.cb_name = GetCbName(m.softid, condition.branch_jg, m.cb_no);
                    }
                }
                biz.LstResult = lst;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrintMaster), ex);
            }
            return biz;
        }

        /// <summary>
        /// 查询订单详细情况
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult GetDetail(pos_printdetailParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // The order detail is fetched by tenant and sheet number only; no other field of
                // the condition is used.
                var list = Manager.DetailManager.GetDetail(condition.softid, condition.sheet_no);
                // A null list returns early with a fixed error message and without setting
                // bResult, so the flag keeps the value it was constructed with.
                if (list == null)
                {
                    result.errMsg = "发生未知错误";
                    return result;
                }
                result.bResult = true;
                // The list is serialized to a JSON string, so oResult holds text, not the list
                // object.
                result.oResult = JsonHelp.ToString(list);
            }
            catch (Exception e)
            {
                result.bResult = false;
                result.errMsg = e.Message;
                Log.WriteLog(GetType(), e);
            }
            return result;
        }

        /// <summary>
        /// 统一调用方法
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override object Comand(pos_printdetailParam condition)
        {
            // Each case returns a different result type: GetDetail and add yield a BizResult, and
            // the rest yield PageQueryResult lists.
            switch (condition.bizType)
            {
                case BizType.GetPrintMasterPrint: return GetPrintLst(condition);
                case BizType.GetPrintMasterPrintCs: return GetPrintcsLst(condition);
                case BizType.GetPrintQueueByPage: return GetPrinterPageLst(condition);
                case BizType.GetOrderDetail: return GetDetail(condition);
                // add marks the sheet as printed through Update, and any bizType not listed falls
                // through to the base class.
                case BizType.add: return Update(condition);
                default:
                    return base.Comand(condition);
            }
        }

        #endregion
    }
}
