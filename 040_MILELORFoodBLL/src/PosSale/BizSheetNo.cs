/*
 * Generates sale sheet numbers from a counter that Manager.SheetNoManager keeps for each key.
 * GetSaleSheetNo and GetSaleMaxNo hold the shared static getSheetNo lock while they read or create
 * the counter row, so calls from different threads of the process do not overlap. GetSaleSheetNo
 * then builds the number, checks it against existing sheets through Manager.MasterManager, and
 * calls itself again when the number is taken. GetUpSheetNo returns sheet numbers for a soft ID
 * and date as JSON, and Comand routes type7, type8 and type133 to these three methods.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 生成单号接口
    /// </summary>
    public class BizSheetNo : IBase<pos_sheetnoParam, BizResult>
    {
        public override BizResult Insert(pos_sheetnoParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Delete(pos_sheetnoParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Update(pos_sheetnoParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Approve(pos_sheetnoParam condition)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 获取单号列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult GetUpSheetNo(pos_sheetnoParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // Only softid and oper_date are used; a null list is replaced by an empty one, so
                // an empty list is serialized instead of null.
                List<string> lstdata = Manager.SheetNoManager.GetUpSheetNo(condition.softid, condition.oper_date);
                if (lstdata == null)
                    lstdata = new List<string>();
                result.oResult = Utility.JsonHelp.ToString<List<string>>(lstdata);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                // On failure bResult is not set to true and errMsg carries the message; nothing is
                // thrown.
                Log.WriteLog(GetType(), ex);
                result.errMsg = ex.Message;
            }
            return result;
        }
        public override PageQueryResult<pos_sheetnoParam> GetPageLst(pos_sheetnoParam condition)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 正式:生成单号
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public pos_sheetnoResult GetSaleSheetNo(pos_sheetnoParam condition)
        {
            // Starts at 1, the flow used when the counter row does not exist yet.
            int iMaxNo = 1;
            pos_sheetnoResult objResult = new pos_sheetnoResult();
            string sheetNo = string.Empty;
            try
            {
                // The recursive call below re-enters this lock on the same thread, which Monitor
                // allows, and the finally of each level releases its own entry.
                Monitor.Enter(getSheetNo);
                if (!Manager.SheetNoManager.Exists(condition))
                {
                    // The first call for a key adds a counter row and uses 1 as max_flow.
                    Manager.SheetNoManager.Add(condition);
                    condition.max_flow = iMaxNo;
                }
                else
                {
                    // Otherwise the next flow is one more than the stored maximum, so a stored 41
                    // gives 42.
                    iMaxNo = Manager.SheetNoManager.GetMaxSheet(condition);
                    iMaxNo = iMaxNo + 1;
                    condition.max_flow = iMaxNo;
                }
                // Zero-pads to five digits, so 42 becomes "00042"; a value above 99999 keeps all
                // its digits because PadLeft never truncates.
                string tmp = Utils.ToStringEx(iMaxNo).PadLeft(5, '0');
                string tt = Utils.ToStringEx(iMaxNo).PadLeft(5, '0');
                var date = DateTime.Now;
                // The layout is branch_no, then jh_no, then the current date as yyMMdd, then the
                // padded flow, so the last five characters are the flow while it stays below
                // 100000.
                objResult.sheetNo = sheetNo = string.Format("{0}{1}{2}{3}", condition.branch_no, condition.jh_no, date.ToString("yyMMdd"), tmp);
                // If the number is already used, the counter is moved forward, then the method
                // calls itself again.
                if (Manager.MasterManager.Exist(condition.softid, sheetNo))//验证单号是否存在,存在再重新生成
                {
                    string MaxSheetnO = string.Empty;
                    if (Manager.MasterManager.GetMaxSheetNo(condition.softid, condition.branch_no, out MaxSheetnO))
                    {
                        if (!string.IsNullOrEmpty(MaxSheetnO) && MaxSheetnO.Length > 5)
                        {
                            // The last five characters of the highest existing sheet number are
                            // read as its flow; a non-numeric tail makes Convert.ToInt32 throw,
                            // which ends in the wrapped exception below.
                            int preValue = Convert.ToInt32(MaxSheetnO.Substring(MaxSheetnO.Length - 5, 5));
                            int currValue = Convert.ToInt32(tt);
                            // When that existing flow is at or above the one just tried, for
                            // example 57 against 42, Update is called with condition, whose
                            // max_flow still holds the tried value.
                            if ((preValue - currValue) >= 0)
                                Manager.SheetNoManager.Update(condition);
                        }
                    }
                    Manager.SheetNoManager.Update(condition);
                    // The retry reads the counter again, and its result replaces objResult.
                    objResult = GetSaleSheetNo(condition);
                }
                else
                {
                    // Only for POS trades is the used flow also written through UpdateSheet_no,
                    // keyed by the same date as yyyyMMdd.
                    if (condition.ISPosTrade)
                        UpdateSheet_no(condition, Utils.ToIntEx(condition.max_flow), date);
                }
            }
            catch (Exception ex)
            {
                sheetNo = string.Empty;
                Log.WriteLog(global::System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex);
                // The error is logged and rethrown wrapped with a retry message, so callers get an
                // exception rather than an empty result.
                throw new Exception("单号生成失败,请重试!", ex);
            }
            finally
            {
                Monitor.Exit(getSheetNo);
            }
            return objResult;
        }

        /// <summary>
        /// Returns the stored maximum flow without adding one, or 1 right after creating the
        /// counter row, and leaves condition.max_flow untouched. On failure it fills the result and
        /// then throws anyway, so that result is not returned.
        /// </summary>
        public BizResult GetSaleMaxNo(pos_sheetnoParam condition)
        {
            int iMaxNo = 1;
            BizResult objResult = new BizResult();
            objResult.bResult = false;
            try
            {
                Monitor.Enter(getSheetNo);
                if (!Manager.SheetNoManager.Exists(condition))
                {
                    Manager.SheetNoManager.Add(condition);
                }
                else
                {
                    iMaxNo = Manager.SheetNoManager.GetMaxSheet(condition);
                }
                objResult.oResult = iMaxNo;
                objResult.errMsg = "最大值生成成功!";
                objResult.bResult = true;
            }
            catch (Exception ex)
            {
                objResult.oResult = string.Empty;
                objResult.errMsg = "最大值生成失败,请重试!";
                objResult.bResult = false;
                Log.WriteLog(global::System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex);
                throw new Exception("最大值生成失败,请重试!", ex);
            }
            finally
            {
                Monitor.Exit(getSheetNo);
            }
            return objResult;
        }

        /// <summary>
        /// Static, so a single lock is shared by every BizSheetNo instance in the process.
        /// </summary>
        public static Object getSheetNo = new Object();

        private void UpdateSheet_no(pos_sheetnoParam condition, int flowId, DateTime date)
        {
            // Only the first four characters of branch_no are used, so a branch_no shorter than
            // four characters makes Substring throw.
            Manager.SheetNoManager.AddOrUpdate(condition.softid, condition.branch_no.Substring(0, 4), condition.jh_no, flowId, date.ToString("yyyyMMdd"));
        }
        public override object Comand(pos_sheetnoParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.type7:
                    return GetSaleSheetNo(condition);
                case BizType.type8:
                    return GetSaleMaxNo(condition);
                case BizType.type133:
                    return GetUpSheetNo(condition);
            }
            return base.Comand(condition);
        }
    }
}
