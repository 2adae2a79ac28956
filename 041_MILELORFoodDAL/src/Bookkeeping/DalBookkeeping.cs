/*
 * Saves, edits, approves, reads and deletes bookkeeping sheets, each made of one master row and
 * its detail rows. Each write gathers commands from CmpytotMasterManager and CmpytotDetailManager
 * and runs them as one transaction on the DbHelper for the sheet's softid. It throws when the
 * helper reports no success. Reads fetch the master first and fetch details only when a master
 * exists.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model.Bookkeeping;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.Bookkeeping
{
    public class DalBookkeeping : BaseCommon, IDalBookkeeping
    {
        public void Insert(BookkeepingParam condition)
        {
            // NotApprove runs on the master before any command is built, outside the transaction
            // below.
            Manager.CmpytotMasterManager.NotApprove(condition.master);
            List<CommandInfo> cmds = new List<CommandInfo>();
            cmds.Add(Manager.CmpytotMasterManager.Add(condition.master));
            foreach (var item in condition.details)
            {
                // Every detail is tied to the master's sheet_no rather than to a number of its
                // own.
                cmds.Add(Manager.CmpytotDetailManager.Add(condition.master.sheet_no, item));
            }
            if (new DbHelper(condition.master.softid).ExecuteSqlTran(cmds) <= 0)
            {
                throw new Exception("保存失败！");
            }
        }

        public void Update(BookkeepingParam condition)
        {
            List<string> cmds = new List<string>();
            cmds.Add(Manager.CmpytotMasterManager.Update(condition.master));
            foreach (var item in condition.details)
            {
                // Each detail adds the whole list that Update returns, so more than one statement
                // per item is queued.
                cmds.AddRange(Manager.CmpytotDetailManager.Update(item));
            }
            if (new DbHelper(condition.master.softid).ExecuteSqlTran(cmds) <= 0)
            {
                throw new Exception("保存失败！");
            }
        }

        public void Approve(BookkeepingParam condition)
        {
            List<CommandInfo> cmds = new List<CommandInfo>();
            cmds.Add(Manager.CmpytotMasterManager.ApproveMaster(condition.softid,condition.sheet_no));
            cmds.Add(Manager.CmpytotMasterManager.SetApproveDate(condition.softid, condition.sheet_no));
            if (!new DbHelper(condition.softid).NewExecuteSqlTran(cmds))
            {
                throw new Exception("审核失败！");
            }
        }

        public CmpyaccOrder GetCmpyaccOrder(BookkeepingParam condition)
        {
            CmpyaccOrder entity = new CmpyaccOrder();
            var result = Manager.CmpytotMasterManager.Get(condition);
            // With no master the caller gets an empty CmpyaccOrder rather than null, and details
            // are not queried.
            if (result == null)
                return entity;

            entity.masters = result;

            var lst = Manager.CmpytotDetailManager.Get(condition);
            if (lst == null)
                return entity;

            entity.details = lst;

            return entity;
        }

        public void Delete(BookkeepingParam condition)
        {
            List<string> cmds = new List<string>();
            // Details go first because their delete finds its rows through a subquery on the
            // master, which would match nothing once the master row was gone.
            cmds.Add(Manager.CmpytotDetailManager.Delete(condition.softid, condition.sheet_no));
            cmds.Add(Manager.CmpytotMasterManager.Delete(condition.softid, condition.sheet_no));
            if (new DbHelper(condition.softid).ExecuteSqlTran(cmds) <= 0)
            {
                throw new Exception("删除失败！");
            }
        }
    }
}
