/*
 * Builds the next sale sheet number under a lock that every instance shares. The stored flow id
 * for softid, branch, terminal and today is read through DalSheetNo and incremented, and the new
 * id is passed back by ref for the caller to record.
 */
using System;
using MILELOR.Import.Model;
using MILELOR.Utility;
using MILELOR.Import.DAL;
using System.Threading;

namespace MILELOR.Import.BLL
{
    public class BizSheetNo
    {
        DalSale sale = new DalSale();
        DalSheetNo sheet = new DalSheetNo();

        public string GetSaleSheetNo(out string sLongSheetNo, ref int flowId)
        {
            string sSheet_no = string.Empty;
            try
            {
                Monitor.Enter(getSheetNo);
                flowId = sheet.GetFlowId(SysPara.softid, SysPara.BranchNo, SysPara.Jh, DateTimeEx.GetNowDate).TryInt(0);
                flowId = flowId + 1;
                sSheet_no = flowId.ToStringEx().PadLeft(5, '0');
                // With branch 001, terminal 02 and new flow id 42, the long form is
                // 00102-yyMMdd-00042, and the returned number is the same text without hyphens.
                sLongSheetNo = string.Format("{0}{1}-{2}-{3}", SysPara.BranchNo, SysPara.Jh, System.DateTime.Now.ToString("yyMMdd"), sSheet_no);
                sSheet_no = sLongSheetNo.Replace("-", string.Empty);
            }
            catch (Exception ex)
            {
                sSheet_no = string.Empty;
                Log.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex);
                throw new Exception("单号生成失败,请重试!", ex);
            }
            finally
            {
                Monitor.Exit(getSheetNo);
            }
            return sSheet_no;
        }

        static object getSheetNo=new object ();
    }
}
