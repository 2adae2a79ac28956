/*
 * Handles flow records tied to tables and sales through Manager.PosSaledeskflow. Insert and
 * GetPageLst pass the parameter object straight on, and EstimatePosSaledeskFlow is reached through
 * Comand with bizType type28. These three catch exceptions and return the message in errMsg with
 * bResult false. Delete, Update and Approve throw NotImplementedException.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// 桌况流水接口,进行增删改查
    /// </summary>
    public class BizPosSaledeskflow : MILELOR.Food.BLL.IBase<posSaledeskflowParam, BizResult>
    {
        public override BizResult Insert(posSaledeskflowParam condition)
        {
            BizResult obj = new BizResult();
            try
            {

                // The manager's return value is handed back unchanged in oResult, and errMsg is
                // filled with a success text.
                obj.oResult = Manager.PosSaledeskflow.Insert(condition);
                obj.errMsg = "点菜成功";
                obj.bResult = true;
            }
            catch (Exception ex)
            {
                obj.bResult = false;
                obj.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDeskRoomStatus), ex);
            }
            return obj;
        }

        public override BizResult Delete(posSaledeskflowParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Update(posSaledeskflowParam condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Approve(posSaledeskflowParam condition)
        {
            throw new NotImplementedException();
        }

        public override PageQueryResult<posSaledeskflowParam> GetPageLst(posSaledeskflowParam param)
        {
            PageQueryResult<posSaledeskflowParam> objResult = new PageQueryResult<posSaledeskflowParam>();
            try
            {
                int iTotalRecord = -1;
                // Unlike BizDeskRoom.GetPageLst, the manager's list is assigned without a null
                // check; iPageSize gets the total record count.
                objResult.LstResult = Manager.PosSaledeskflow.GetPageLst(param, out iTotalRecord);
                objResult.iPageSize = iTotalRecord;
            }
            catch (Exception ex)
            {
                objResult.bResult = false;
                objResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSaledeskflow), ex);
            }
            return objResult;
        }





        public BizResult EstimatePosSaledeskFlow(posSaledeskflowParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // Only softid, sheet_no, dr_no and oper_txt of the condition are used, and
                // whatever the manager returns is passed back in oResult.
                result.oResult = Manager.PosSaledeskflow.EstimatePosSaledeskFlow(condition.softid, condition.sheet_no, condition.dr_no, condition.oper_txt);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return result;
        }

        public override object Comand(posSaledeskflowParam condition)
        {
            // Only type28 is handled here; every other bizType goes to the base class's Comand.
            switch (condition.bizType)
            {
                case BizType.type28:
                    return this.EstimatePosSaledeskFlow(condition);
            }
            return base.Comand(condition);
        }

    }
}
