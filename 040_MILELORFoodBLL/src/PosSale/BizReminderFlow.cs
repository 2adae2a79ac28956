/*
 * Stores reminder flow rows through Manager.ReminderFlow. Insert saves one row and then sends a
 * socket message naming its sheet number under the printer app key, for the row's soft ID and
 * branch. GetPageLst pages the rows, Delete, Update and Approve throw NotImplementedException, and
 * Comand handles no bizType itself.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 增删改插入催厨流水to数据库上
    /// </summary>
    public class BizReminderFlow : IBase<pos_reminder_flowParam, BizResult>
    {
        public override BizResult Insert(pos_reminder_flowParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                Manager.ReminderFlow.Add(condition);
                result.bResult = true;
                // The text is "sheet_no:" followed by the sheet number, so sheet ABC123 gives
                // "sheet_no:ABC123"; it is sent only after Add returned without throwing.
                SendSocketMessage1(string.Format("sheet_no:{0}", condition.sheet_no), Utils.ToStringEx(condition.softid), condition.branch_no, SocketAppKey.Printer);

            }
            catch (Exception ex)
            {
                // The failure is returned in errMsg but, unlike in GetPageLst, it is not logged.
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override BizResult Delete(pos_reminder_flowParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Update(pos_reminder_flowParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Approve(pos_reminder_flowParam condition)
        {
            throw new NotImplementedException();
        }

        public override PageQueryResult<pos_reminder_flowParam> GetPageLst(pos_reminder_flowParam param)
        {
            PageQueryResult<pos_reminder_flowParam> objResult = new PageQueryResult<pos_reminder_flowParam>();
            try
            {
                int iTotalRecord = -1;
                objResult.LstResult = Manager.ReminderFlow.GetPageLst(param, out iTotalRecord);
                objResult.iPageSize = iTotalRecord;
            }
            catch (Exception ex)
            {
                objResult.bResult = false;
                objResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizReminderFlow), ex);
            }
            return objResult;
        }

        public override object Comand(pos_reminder_flowParam condition)
        {
            // The switch has no cases, so every request is passed to the base class's Comand.
            switch (condition.bizType)
            {

            }

            return base.Comand(condition);
        }

    }
}
