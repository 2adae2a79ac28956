/*
 * Looks up operation records for printed items: reminder and serve flows, sales-desk flows and
 * operator details. Each lookup fills a parameter object and sends it to the cloud proxy or the
 * local POS proxy, chosen by SysParam.IsCloudModel. GetOperCon picks a query from the print type,
 * runs one of the static select methods and flattens the first row into three strings: operator
 * id, operation text and date. Errors are logged, not thrown, so the static selects and GetSaleMan
 * can return null.
 */
using System;
using System.Collections.Generic;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.Printer.BLL
{
    public class BizOperManage
    {

        /// <summary>
        /// 查询菜式出品和催菜流水
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<pos_reminder_flowParam> SelectReminderFlow(pos_reminder_flowParam param)
        {
            PageQueryResult<pos_reminder_flowParam> rslt = null;
            List<pos_reminder_flowParam> list = null;
            try
            {
                // bizType is overwritten to pubQuery whatever the caller set, so this method runs
                // the public query of model m03010102.
                param.bizType = BizType.pubQuery;
                // The cloud and local branches send the same model code and the same parameter
                // object.
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<pos_reminder_flowParam>(pubQueryModel.m03010102, param);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<pos_reminder_flowParam>(pubQueryModel.m03010102, param);
                }
                // If the proxy returns null, this dereference throws, the catch logs it, and null
                // is returned, so callers must handle null as well as an empty list.
                list = rslt.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOperManage), ex);
            }

            return list;
        }

        /// <summary>
        /// 查询销售区域流水
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static List<posSaledeskflowParam> SelectSaledeskFlow(posSaledeskflowParam param)
        {
            PageQueryResult<posSaledeskflowParam> rslt = null;
            List<posSaledeskflowParam> list = null;
            try
            {
                // Follows the same pattern as SelectReminderFlow, but queries model m02010103 for
                // sales-desk flow rows.
                param.bizType = BizType.pubQuery;
                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<posSaledeskflowParam>(pubQueryModel.m02010103, param);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<posSaledeskflowParam>(pubQueryModel.m02010103, param);
                }
                list = rslt.LstResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizOperManage), ex);
            }

            return list;
        }

        /// <summary>
        /// 获取相关操作信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sheet_no"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public List<string> GetOperCon(string type, string sheet_no, int item_id)
        {
            List<string> list = new List<string>();
            // type is a numeric string converted with ToIntEx and cast to PrintType. Enum.ToObject
            // accepts any integer, so a value with no matching case falls through the switch and
            // an empty list is returned.
            PrintType operType = (PrintType)Enum.ToObject(typeof(PrintType), type.ToIntEx());

            switch (operType)
            {
                case PrintType.催菜通知:
                    // Reminder flows are filtered by tenant, branch, sheet and item, and only the
                    // first returned row is used.
                    pos_reminder_flowParam reParam = new pos_reminder_flowParam();
                    reParam.softid = SysParam.softId;
                    reParam.branch_no = SysParam.BranchNo;
                    reParam.sheet_no = sheet_no;
                    reParam.item_id = item_id;
                    reParam.bizType = BizType.pubQuery;
                    List<pos_reminder_flowParam> reminderlst = BizOperManage.SelectReminderFlow(reParam);
                    if (reminderlst != null && reminderlst.Count > 0)
                    {
                        string sKey = reminderlst[0].oper_id;
                        // oper_type "01" maps to the reminder label, and any other code, including
                        // null, maps to the serve label.
                        string sOperType = reminderlst[0].oper_type == "01" ? "催菜" : "出品";
                        string sOperDate = reminderlst[0].oper_date.ToStringEx();
                        // Callers rely on this order: index 0 is the operator id, 1 the operation
                        // text and 2 the formatted date.
                        list.Add(sKey);
                        list.Add(sOperType);
                        list.Add(sOperDate);
                    }
                    break;
                // The three sales-desk notice types share one query. Unlike the reminder branch,
                // it sends no branch number, and the operation text is taken directly from
                // oper_txt.
                case PrintType.销售区接受通知:
                case PrintType.销售区出品通知:
                case PrintType.销售区厨打通知:
                    posSaledeskflowParam param = new posSaledeskflowParam();
                    param.softid = SysParam.softId;
                    param.sheet_no = sheet_no;
                    param.item_id = item_id;
                    param.bizType = BizType.pubQuery;
                    List<posSaledeskflowParam> paramlst = BizOperManage.SelectSaledeskFlow(param);
                    if (paramlst != null && paramlst.Count > 0)
                    {
                        string sKey = paramlst[0].oper_id;
                        string sOperType = paramlst[0].oper_txt;
                        string sOperDate = paramlst[0].oper_date.ToStringEx();
                        list.Add(sKey);
                        list.Add(sOperType);
                        list.Add(sOperDate);
                    }
                    break;
            }
            return list;
        }

        /// <summary>
        /// 获取开单人名称
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public string GetSaleManName(string saleMan)
        {
            sys_operParam operParam = GetSaleMan(saleMan);
            // A failed or missing lookup gives string.Empty rather than null, so the result can be
            // printed directly.
            if (operParam != null)
                return operParam.oper_name;
            else
                return string.Empty;
        }


        /// <summary>
        /// 获取开单人信息
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public sys_operParam GetSaleMan(string saleMan)
        {
            sys_operParam result = null;
            sys_operParam para = new sys_operParam();

            try
            {
                // Uses bizType queryOper on model m03011105 and reads one object through
                // WebRequestObj instead of a paged list.
                para.bizType = BizType.queryOper;
                para.softid = SysParam.softId;
                para.oper_id = saleMan;
                para.iPageSize = -1;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestObj<sys_operParam>(pubQueryModel.m03011105, para);
                }
                else
                {
                    result = PosProxy.WebRequestObj<sys_operParam>(pubQueryModel.m03011105, para);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and result stays null, which
                // GetSaleManName turns into an empty string.
                Log.WriteLog(typeof(BizOperManage), ex);
            }
            return result;
        }
    }
}
