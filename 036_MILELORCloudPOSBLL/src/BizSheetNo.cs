using System;
using System.Threading;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 小票单号
    /// </summary>
    public class BizSheetNo
    {
        DalSheetNo sheet = new DalSheetNo();

        /// <summary>
        /// Next receipt number: branch, till, yyMMdd and today's stored flow id plus one padded to
        /// five digits (long form with dashes in sLongSheetNo, without them as the return value).
        /// The new flow id is passed back through flowId.
        /// </summary>
        public string GetSaleSheetNo(out string sLongSheetNo, ref int flowId)
        {
            string sSheet_no = string.Empty;
            try
            {
                Monitor.Enter(getSheetNo);
                flowId = Utils.ToIntEx(sheet.GetFlowId(SysPara.softid, SysPara.BranchNo, SysPara.Jh, DateTimeEx.GetNowDate));
                flowId = flowId + 1;
                sSheet_no = Utils.ToStringEx(flowId).PadLeft(5, '0');
                sLongSheetNo = string.Format("{0}{1}-{2}-{3}", SysPara.BranchNo, SysPara.Jh, DateTime.Now.ToString("yyMMdd"), sSheet_no);
                sSheet_no = sLongSheetNo.Replace("-", string.Empty);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSheetNo), ex);
                throw new Exception("单号生成失败,请重试!", ex);
            }
            finally
            {
                Monitor.Exit(getSheetNo);
            }
            return sSheet_no;
        }

        /// <summary>
        /// Next held-order (挂单) number: yyyyMMdd, till, then branch and a five-digit flow, e.g.
        /// 20180315-75-002200023 (returned with dashes; filler_in has them removed). The flow
        /// follows today's last held-order number that the server holds for this branch; without
        /// one it starts at 1. The new flow id is passed back through flowId.
        /// </summary>
        public string GetSaleSheetNoGD(out string filler_in, ref int flowId)
        {
            string sSheet_no = string.Empty;
            try
            {
                Monitor.Enter(getSheetNo);
                string lastSheet = BizCommon.GetRemoteMaxGDOrg_sheet();
                flowId = 0;
                if (lastSheet.Length >= 5)
                {
                    flowId = Utils.ToIntEx(lastSheet.Substring(lastSheet.Length - 5));
                }
                flowId = flowId + 1;
                sSheet_no = string.Format("{0}-{1}-{2}{3}", DateTime.Now.ToString("yyyyMMdd"), SysPara.Jh, SysPara.BranchNo, Utils.ToStringEx(flowId).PadLeft(5, '0'));
                filler_in = sSheet_no.Replace("-", string.Empty);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSheetNo), ex);
                throw new Exception("单号生成失败,请重试!", ex);
            }
            finally
            {
                Monitor.Exit(getSheetNo);
            }
            return sSheet_no;
        }

        /// <summary>
        /// 当天流水号加一 (019's food sale screens, when a held sale keeps the receipt number it was
        /// given): today's counter is stored one past its present value.
        /// </summary>
        public bool AddDateSheetNo()
        {
            int flowId = Utils.ToIntEx(sheet.GetFlowId(SysPara.softid, SysPara.BranchNo, SysPara.Jh, DateTimeEx.GetNowDate)) + 1;
            return sheet.Add(new pos_t_sheetno() { softid = SysPara.softid, branch_no = SysPara.BranchNo, jh_no = SysPara.Jh, oper_date = DateTimeEx.GetNowDate, flow_id = flowId });
        }

        static object getSheetNo = new object();
    }
}
