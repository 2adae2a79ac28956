/*
 * Records supplier account flows and reverses them. Each method pairs a balance update on the
 * supplier master with a write to pos_cmpy_flow, runs both in one transaction, and returns true
 * when rows were affected.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MILELOR.Food.DAL.Cmpy
{
    public class DalCmpyFlow : CmpyFlowCommon, IDalCmpyFlow, IDisposable
    {
        public bool Add(pos_cmpy_flowParam model)
        {
            List<CommandInfo> cmds = new List<CommandInfo>();
            cmds.Add(Manager.CmpyMasterManager.Update(model));
            // The key is taken before the insert is built, and the UpdateFlowId command is queued
            // last, inside the same transaction.
            model.flow_id = SrvCommand.GetAutoKey(model.softid, "pos_cmpy_flow").ToString();
            model.oper_date = DateTimeEx.GetNowLongDate;
            model.pay_amt = 0;
            model.pay_flag = "0";
            cmds.Add(Manager.CmpyFlowManager.Add(model));
            cmds.Add(SrvCommand.UpdateFlowId(model.softid, "pos_cmpy_flow"));
            return new DbHelper(model.softid).ExecuteSqlTran(cmds) > 0;
        }

        /// <summary>
        /// 红冲
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateReverFlow(pos_cmpy_flowParam model)
        {
            //更新供应商余额
            List<CommandInfo> cmds = new List<CommandInfo>();
            // The reversal marks the flow with flag "1" and the current time, queued after the
            // balance command, and both are committed together.
            cmds.Add(Manager.CmpyMasterManager.UpdateReverFlow(model));
            //冲正应收单
            cmds.Add(Manager.CmpyFlowManager.UpdateReverFlag(model, "1", DateTimeEx.GetNowLongDate));
            return new DbHelper(model.softid).ExecuteSqlTran(cmds) > 0;
        }
    }
}
