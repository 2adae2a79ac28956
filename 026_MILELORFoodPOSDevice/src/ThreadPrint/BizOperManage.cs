/*
 * Fetches the operation record for a printed item and turns it into text for print output.
 * GetOperCon maps a numeric type string to PrintType. By that type it queries either reminder flow
 * records (e_eqm002) or sale desk flow records (c_pos011) by sheet number and item id. It then
 * returns the first record's operator id, operation text and date. Both query helpers choose
 * AliSrvProxy or PosProxy from SysParam.IsCloudModel and return null on failure, which GetOperCon
 * treats as no data.
 */
using System;
using System.Collections.Generic;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device.ThreadPrint
{
    public class BizOperManage
    {

        //查询催菜出品信息
        public static List<pos_reminder_flowParam> SelectReminderFlow(pos_reminder_flowParam param)
        {
            PageQueryResult<pos_reminder_flowParam> queryResult = null;
            List<pos_reminder_flowParam> lstResult = null;
            try
            {
                param.bizType = BizType.printdetail;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    param.branch_no = SysParam.BranchNo;
                    queryResult = SrvProxy.AliSrvProxy.WebRequestQuery<pos_reminder_flowParam>(pubQueryModel.e_eqm002, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<pos_reminder_flowParam>(pubQueryModel.e_eqm002, param);
                }
                lstResult = queryResult.LstResult;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizOperManage), ex);
            }
            return lstResult;
        }

        /// <summary>
        /// Same as SelectReminderFlow but against c_pos011, and only softid is stamped in cloud
        /// mode; no branch value is added.
        /// </summary>
        public static List<posSaledeskflowParam> SelectSaledeskFlow(posSaledeskflowParam param)
        {
            PageQueryResult<posSaledeskflowParam> queryResult = null;
            List<posSaledeskflowParam> lstResult = null;
            try
            {
                param.bizType = BizType.printdetail;
                if (SysParam.IsCloudModel)
                {
                    param.softid = SysParam.softId;
                    queryResult = SrvProxy.AliSrvProxy.WebRequestQuery<posSaledeskflowParam>(pubQueryModel.c_pos011, param);
                }
                else
                {
                    queryResult = PosProxy.WebRequestQuery<posSaledeskflowParam>(pubQueryModel.c_pos011, param);
                }
                lstResult = queryResult.LstResult;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizOperManage), ex);
            }
            return lstResult;
        }

        /// <summary>
        /// 各种打印和单的时候 处理一个特殊加的Method  获取对应的文字信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sheet_no"></param>
        /// <param name="item_id"></param>
        /// <returns></returns>
        public List<string> GetOperCon(string type, string sheet_no, int item_id)
        {
            List<string> list = new List<string>();
            // Utils.ToIntEx converts the text code and Enum.ToObject accepts any integer, so a
            // value with no matching case below falls through the switch and an empty list is
            // returned.
            PrintType itemType = (PrintType)Enum.ToObject(typeof(PrintType), Utils.ToIntEx(type));
           
         
            switch (itemType)
            {
                case PrintType.粉单:
                    pos_reminder_flowParam sf = new pos_reminder_flowParam();
                    sf.softid = SysParam.softId;
                    sf.branch_no = SysParam.BranchNo;
                    sf.sheet_no = sheet_no;
                    sf.item_id = item_id;
                    sf.bizType = BizType.printdetail;
                    List<pos_reminder_flowParam> detaillist = SelectReminderFlow(sf);
                    // Only the first record is used. The list then holds three strings in this
                    // order: operator id, then 催菜 when oper_type is "01" and 出品 for any other
                    // value, then the date as text.
                    if (detaillist != null && detaillist.Count > 0)
                    {
                        string oper_id = detaillist[0].oper_id;
                        string oper_con = detaillist[0].oper_type == "01" ? "催菜" : "出品";
                        string oper_date = Utils.ToStringEx(detaillist[0].oper_date);
                        list.Add(oper_id); list.Add(oper_con); list.Add(oper_date);
                    }
                    break;
                // These three print types share the sale desk flow lookup, where the operation
                // text comes straight from oper_txt instead of being derived from a type code. The
                // output has the same three-item shape as the 粉单 branch.
                case PrintType.送厨:
                case PrintType.收银联:
                case PrintType.备注单:
                    posSaledeskflowParam sf2 = new posSaledeskflowParam();
                    sf2.softid = SysParam.softId;
                    sf2.sheet_no = sheet_no;
                    sf2.item_id = item_id;
                    sf2.bizType = BizType.printdetail;
                    List<posSaledeskflowParam> detaillist2 = SelectSaledeskFlow(sf2);
                    if (detaillist2 != null && detaillist2.Count > 0)
                    {
                        string oper_id = detaillist2[0].oper_id;
                        string oper_con = detaillist2[0].oper_txt;
                        string oper_date = Utils.ToStringEx(detaillist2[0].oper_date);
                        list.Add(oper_id); list.Add(oper_con); list.Add(oper_date);
                    }
                    break;

            }

            return list;
        }

    }
}
