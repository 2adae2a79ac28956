using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 连锁单据审核 of this edition: the approvals that BizAndroidLianSuoUpload runs after an upload marked
    /// is_approve. Written from that caller and the same approvals of the 服装云升级版 (SOLNERIA), which
    /// work on the same tables; the approval is written to sys_t_operator_log by BizQianTaiShangChuan.
    /// </summary>
    public class BizLianSuoUpload
    {
        /// <summary>
        /// 审核要货申请单
        /// </summary>
        public SaveReturnResult ApproveBn(string branchNo, string sheetNo, string operId)
        {
            Log.WriteDebug(string.Format("审核要货申请单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            return Approve(sheetNo, operId, "要货申请单", "co_t_order_main", "co_t_order_child", "IsNull(order_qnty,0) > 0",
                "update co_t_order_main set approve_flag= '1',approve_date=getdate(),oper_date=getdate(),cm_branch=@cm_branch where sheet_no=@sheet_no and IsNull(approve_flag,'')!= '1'",
                branchNo);
        }

        /// <summary>
        /// 审核发货通知单
        /// </summary>
        public SaveReturnResult ApproveFH(string branchNo, string sheetNo, string operId)
        {
            Log.WriteDebug(string.Format("审核发货通知 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            return Approve(sheetNo, operId, "发货通知单", "tz_t_master", "tz_t_detail", "isNull(real_qty,0) > 0",
                "update tz_t_master set approve_flag= '1',oper_date =convert(datetime, convert(varchar,oper_date, 102) + ' ' + convert(varchar, getdate(),114)),cm_branch=@cm_branch, approve_man = '1001' where sheet_no=@sheet_no and IsNull(approve_flag,'')<> '1'",
                branchNo);
        }

        /// <summary>
        /// 审核直配单
        /// </summary>
        public SaveReturnResult ApproveIc(string branchNo, string sheetNo, string operId)
        {
            Log.WriteDebug(string.Format("审核直配单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            branchNo = branchNo.Length > 2 ? branchNo.Substring(0, branchNo.Length - 2) : branchNo;
            return ApproveDist(branchNo, sheetNo, operId, "直配单");
        }

        /// <summary>
        /// 审核配送出库单
        /// </summary>
        public SaveReturnResult ApproveMo(string branchNo, string sheetNo, string operId)
        {
            Log.WriteDebug(string.Format("审核配送出库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            return ApproveDist(branchNo, sheetNo, operId, "配送出库单");
        }

        /// <summary>
        /// 审核配送入库单
        /// </summary>
        public SaveReturnResult ApproveMi(string branchNo, string sheetNo, string operId)
        {
            Log.WriteDebug(string.Format("审核配送入库单 branchNo：{0}，sheetNo{1}", branchNo, sheetNo));
            return ApproveDist(branchNo, sheetNo, operId, "配送入库单");
        }

        /// <summary>
        /// 配送单据: the master total is summed from the rounded detail amounts before the sheet is approved.
        /// </summary>
        private SaveReturnResult ApproveDist(string branchNo, string sheetNo, string operId, string typeName)
        {
            return Approve(sheetNo, operId, typeName, "ic_t_dist_inout_master", "ic_t_dist_inout_detail", null,
                "update ic_t_dist_inout_master set approve_flag = '1',approve_date=getdate(),oper_date=getdate(),cm_branch=@cm_branch where sheet_no=@sheet_no and IsNull(approve_flag,'') != '1'",
                branchNo,
                "update a SET a.total_amount =(SELECT sum(round(b.sub_amount,2)) FROM ic_t_dist_inout_detail b WHERE b.sheet_no =a.sheet_no) FROM ic_t_dist_inout_master a WHERE isnull(a.approve_flag,'') <> '1' AND a.sheet_no =@sheet_no");
        }

        /// <summary>
        /// Checks that the sheet exists, is not approved yet and (where detailWhere is given) has detail
        /// rows, then runs the updates in one transaction and logs the approval.
        /// </summary>
        private SaveReturnResult Approve(string sheetNo, string operId, string typeName, string masterTable, string detailTable,
            string detailWhere, string approveSql, string branchNo, string totalSql = null)
        {
            SaveReturnResult saveResult = new SaveReturnResult();
            saveResult.boolReturn = false;
            saveResult.errmessage = "单据审核失败！";
            try
            {
                SqlParameter sheet = new SqlParameter("@sheet_no", sheetNo ?? string.Empty);
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(1) from " + masterTable + " where sheet_no=@sheet_no", sheet)) <= 0)
                {
                    saveResult.errmessage = "要审核的单据[" + sheetNo + "]不存在!";
                    return saveResult;
                }
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(1) from " + masterTable + " where sheet_no=@sheet_no and IsNull(approve_flag,'') != '1'",
                    new SqlParameter("@sheet_no", sheetNo ?? string.Empty))) <= 0)
                {
                    saveResult.errmessage = "单据[" + sheetNo + "]已审核过!";
                    return saveResult;
                }
                if (detailWhere != null && UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(1) from " + detailTable + " where sheet_no=@sheet_no And " + detailWhere,
                    new SqlParameter("@sheet_no", sheetNo ?? string.Empty))) <= 0)
                {
                    saveResult.errmessage = "单据[" + sheetNo + "]明细不存在!";
                    return saveResult;
                }

                List<CommandInfo> cmds = new List<CommandInfo>();
                if (totalSql != null)
                    cmds.Add(new CommandInfo(totalSql, new SqlParameter[] { new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }));
                cmds.Add(new CommandInfo(approveSql, new SqlParameter[] { new SqlParameter("@cm_branch", branchNo ?? string.Empty), new SqlParameter("@sheet_no", sheetNo ?? string.Empty) }));
                if (DbHelperSQL.ExecuteSqlTran(cmds) > 0)
                {
                    new BizQianTaiShangChuan().CheckAllOrder(sheetNo, operId, typeName);
                    saveResult.boolReturn = true;
                    saveResult.errmessage = "审核成功!";
                }
                else
                {
                    saveResult.errmessage = "审核失败!";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizLianSuoUpload), e);
                saveResult.errmessage = e.Message;
            }
            return saveResult;
        }
    }
}
