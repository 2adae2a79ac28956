/*
 * Saves, deletes, lists and counts held POS orders through one data-access object. FetchSheet
 * serialises the order master, the detail lines and the item controls to JSON and stores them as
 * text fields of a pos_fetch record. That record is stamped with the current SysPara softid and
 * operator id, and GetFetchCount counts using the same two values. The saving and deleting methods
 * report problems in a Result whose bResult stays false and whose errMsg is set. The query and
 * count methods log exceptions and return null or 0.
 */
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.Service.FetchSheet
{
    /// <summary>
    /// 挂单
    /// </summary>
    public class FetchSheetService
    {
        /// <summary>
        /// Each service instance keeps one data-access object and reuses it for every call.
        /// </summary>
        private POS.DAL.FetchSheet.DalFetch dalFetch = new POS.DAL.FetchSheet.DalFetch();

        /// <summary>
        /// 挂单操作
        /// </summary>
        /// <param name="order"></param>
        /// <param name="orderItemControls"></param>
        /// <returns></returns>
        public Result FetchSheet(OrderInfo order, List<OrderItemControl> orderItemControls)
        {
            // Starts as a failure. Only a successful save sets bResult to true, so every early
            // return and every caught exception reports failure.
            Result result = new Result() { bResult = false };
            try
            {
                if (order == null)
                {
                    result.errMsg = $"挂单数据不正确";
                    return result;
                }
                string master = JsonHelp.ToString(order.PosMaster); //1. 订单master转成json
                string detail = JsonHelp.ToString(order.ListDetail); //2.订单明细转成json
                string item = JsonHelp.ToString(orderItemControls); //3. 控件转成json
                // When PosMaster is null, sheet_no and old_sheet_no stay null. The JSON fields
                // hold the serialised text that the restored order is later rebuilt from.
                pos_fetch model = new POS.Model.Item.pos_fetch()
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,

                    sheet_no = order?.PosMaster?.sheet_no,
                    old_sheet_no = order?.PosMaster?.org_sheet,
                    master_txt = master,
                    detail_txt = detail,
                    item_txt = item
                };
                if (dalFetch.AddFetchSheet(model))
                {
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = $"挂单操作失败";
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended to the message rather than logged, so the caller
                // decides how to show it.
                result.errMsg = $"挂单操作失败，{ex.ToStringEx()}";
            }
            return result;
        }

        /// <summary>
        /// 删除挂单
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public Result DelFetchSheet(pos_fetch model)
        {
            Result result = new Result() { bResult = false };
            try
            {
                // Deleting requires a positive softid and a non-blank sheet_no. The operator id is
                // not checked here.
                if (model == null || model.softid <= 0 || string.IsNullOrWhiteSpace(model.sheet_no))
                {
                    result.errMsg = $"删除挂单数据不正确";
                    return result;
                }
                if (dalFetch.DelPosFetch(model))
                {
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = $"删除挂单操作失败";
                }
            }
            catch (Exception ex)
            {
                result.errMsg = $"删除挂单操作失败，{ex.ToStringEx()}";
            }
            return result;
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <returns></returns>
        public List<pos_fetch> GetFetchSheet(pos_fetch pos_Fetch)
        {
            List<pos_fetch> listFetch = null;
            try
            {
                // When softid is zero or negative, no query runs and null is returned. A null
                // pos_Fetch throws here, and the catch logs it and returns null.
                if (pos_Fetch.softid > 0)
                {
                    listFetch = dalFetch.QueryListFetch(pos_Fetch);
                }
                return listFetch;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FetchSheetService), ex);
                return null;
            }
        }
        /// <summary>
        /// 获取挂单张数
        /// </summary>
        /// <returns></returns>
        public int GetFetchCount()
        {
            try
            {
                // Counts only the records for the current softid and operator, the same values
                // FetchSheet stamps on saved records.
                return dalFetch.GetFetChCount(SysPara.softid, SysPara.operId);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FetchSheetService), ex);
            }
            // Returned only after an exception, so a failed count looks the same as having no held
            // orders.
            return 0;
        }
    }
}
