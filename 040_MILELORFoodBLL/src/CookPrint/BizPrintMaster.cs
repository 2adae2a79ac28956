/*
 * Serves print-master records. Updates go to Manager.PrintMaster and then notify the Printer app
 * for the record's branch with "sheet_no:" followed by the sheet number. Lists come in three forms
 * (paged, current and history), each wrapping the manager's list in a PageQueryResult. Comand
 * routes the two list bizTypes to their methods and add to Update. Errors are caught, logged and
 * returned as bResult false with the message, except in GetSectName, which falls back to an empty
 * string.
 */
using System;
using System.Collections.Generic;

using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.BLL.CookPrint
{
    public class BizPrintMaster : IBase<pos_printmasterParam, BizResult>
    {

        public override BizResult Update(pos_printmasterParam condition)
        {

            BizResult result = new BizResult();

            try
            {
                result.bResult = Manager.PrintMaster.Update(condition);
                // The message is addressed by softid and branch_jg and is sent whatever Update
                // returned; only an exception skips it.
                SendSocketMessage1("sheet_no:" + condition.sheet_no, condition.softid.ToStringEx(), condition.branch_jg, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrintDetail), ex);
            }

            return result;
        }

        public override PageQueryResult<pos_printmasterParam> GetPageLst(pos_printmasterParam condition)
        {
            PageQueryResult<pos_printmasterParam> res = new PageQueryResult<pos_printmasterParam>();
            try
            {

                PageQueryResult pageResult = null;
                List<pos_printmasterParam> listResult = Manager.PrintMaster.GetPageLst(condition, out pageResult);
                res.LstResult = listResult;
                // Only the page size is taken from the paging info; a null value leaves the
                // defaults while bResult is still true.
                if (pageResult != null)
                {
                    res.iPageSize = pageResult.iPageSize;
                }
                res.bResult = true;

            }
            catch (Exception e)
            {

                res.bResult = false;
                res.errMsg = e.Message;
                MILELOR.Utility.Log.WriteLog(this.GetType(), e);
            }

            return res;
        }

        /// <summary>
        /// Looks up a section name through Manager.SectInfo. On any exception it logs and returns
        /// "", so a caller can't tell a failure from an empty name.
        /// </summary>
        public string GetSectName(int softId, string sect_no)
        {
            String Name = "";
            try
            {
                Name = Manager.SectInfo.GetSectName(softId, sect_no);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPrintMaster), ex);
            }

            return Name;
        }

        public PageQueryResult<pos_printmasterParam> GetPrintLst(pos_printmasterParam condition)
        {
            PageQueryResult<pos_printmasterParam> res = new PageQueryResult<pos_printmasterParam>();
            try
            {
                // Set before the query so a completed call reports success; the catch overwrites
                // it with false if the manager throws. No paging fields are filled here.
                res.bResult = true;
                res.LstResult = Manager.PrintMaster.GetPrintMasterLst(condition);
            }
            catch (Exception ex)
            {
                res.bResult = false;
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrintMaster), ex);
            }

            return res;
        }


        public PageQueryResult<pos_printmasterParam> GetHistoryPrintLst(pos_printmasterParam condition)
        {
            PageQueryResult<pos_printmasterParam> res = new PageQueryResult<pos_printmasterParam>();
            try
            {
                res.bResult = true;
                // Same pattern as GetPrintLst, but the list comes from the manager's history
                // query.
                res.LstResult = Manager.PrintMaster.GetHistoryPrintMasterLst(condition);
            }
            catch (Exception ex)
            {
                res.bResult = false;
                res.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrintMaster), ex);
            }

            return res;
        }

        public override object Comand(pos_printmasterParam condition)
        {

            switch (condition.bizType)
            {
                case BizType.GetPrintMasterLst:
                    return GetPrintLst(condition);
                case BizType.GetHistoryPrintMasterLst:
                    return GetHistoryPrintLst(condition);
                // add requests reuse Update, so they also send the Printer notification for the
                // sheet.
                case BizType.add:
                    return Update(condition);
                default:
                    return base.Comand(condition);
            }
            
        }
    }
}
