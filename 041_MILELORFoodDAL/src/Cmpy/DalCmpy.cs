/*
 * Writes supplier records, each a master row plus numbered detail rows, as one transaction per
 * call on the DbHelper for the softid, and hands out the next supplier number. Add and Update
 * number details upward from the current maximum sort value. Update replaces all details by
 * queuing a delete before the new inserts.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.Cmpy
{
    public class DalCmpy : CmpyCommon, IDalCmpy, IDisposable
    {

        public void Add(bi_cmpy_master model, List<bi_cmpy_detail> details)
        {
            CommandInfo cmd = null;
            List<CommandInfo> cmds = new List<CommandInfo>();
            // A new supplier always starts with a debt of zero, whatever the caller set.
            model.cmpy_debt = 0;
            cmd = Manager.CmpyMasterManager.Add(model);
            cmds.Add(cmd);
            if (details?.Count > 0)
            {
                // The maximum is read once and then raised by one per detail. If it returns 5,
                // three details are passed 5, 6 and 7.
                int count = Manager.CmpyDetailManager.GetMaxSort(model.softid, model.cmpy_no);
                foreach (bi_cmpy_detail item in details)
                {
                    cmd = Manager.CmpyDetailManager.Add(model.softid, model.cmpy_no, item, count);
                    cmds.Add(cmd);
                    count++;
                }
            }
            new DbHelper(model.softid).ExecuteSqlTran(cmds);
        }

        public void Update(bi_cmpy_master model, List<bi_cmpy_detail> details)
        {
            CommandInfo cmd = null;
            List<CommandInfo> cmds = new List<CommandInfo>();
            cmd = Manager.CmpyMasterManager.Update(model);
            cmds.Add(cmd);
            // The delete is only queued here, so GetMaxSort below still sees the old detail rows
            // and the new numbers continue after them.
            cmd = Manager.CmpyDetailManager.Delete(model.softid, model.cmpy_no);
            cmds.Add(cmd);
            if (details != null && details.Count > 0)
            {
                int count = Manager.CmpyDetailManager.GetMaxSort(model.softid, model.cmpy_no);
                foreach (bi_cmpy_detail item in details)
                {
                    cmd = Manager.CmpyDetailManager.Add(model.softid, model.cmpy_no, item, count);
                    cmds.Add(cmd);
                    count++;
                }
            }
            new DbHelper(model.softid).ExecuteSqlTran(cmds);
        }

        /// <summary>
        /// 删除供应商信息
        /// </summary>
        /// <param name="softId">软件号</param>
        /// <param name="cmpyNo">供应商编码</param>
        public void Delete(int softId, string cmpyNo)
        {            
            CommandInfo cmd = null;
            List<CommandInfo> cmds = new List<CommandInfo>();
            // Master and detail rows are removed in the same transaction.
            cmd = Manager.CmpyMasterManager.Delete(softId, cmpyNo);
            cmds.Add(cmd);
            cmd = Manager.CmpyDetailManager.Delete(softId, cmpyNo);
            cmds.Add(cmd);
            new DbHelper(softId).ExecuteSqlTran(cmds);
        }

        /// <summary>
        /// 供应商自动编号
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public BizResult SelCmpyNo(int softid)
        {
            BizResult result = new BizResult();
            try
            {
                int keyId = Manager.CmpyMasterManager.GetSelCmpyNo(softid);
                // The key from GetSelCmpyNo is boxed into oResult, so callers read it back as an
                // int.
                result.oResult = keyId;
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
