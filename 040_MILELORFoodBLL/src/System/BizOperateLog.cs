/*
 * Writes and reads operation-log rows of type pos_log. Each use of OperateLog builds a fresh
 * data-access object, chosen by the static ISaliSrv flag. Insert passes one entry to the data
 * layer. GetPageLst loads every log for a soft id as a DataTable and turns its rows into a pos_log
 * list through JsonHelp.DataTableChangeList. Failures come back as bResult false with the
 * exception message rather than as exceptions, while Delete, Update and Approve throw
 * NotImplementedException.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.BLL.System
{
    public class BizOperateLog : IBase<pos_log, BizResult>
    {
       

        protected IOperateLog OperateLog
        {
            get
            {
                if (MILELOR.Food.Model.Static.StaticModel.ISaliSrv) 
                {
                   return  new MILELOR.Food.DAL.ZalmeRia.DalOperateLog();
                }
                else
                {
                return  new MILELOR.Food.DAL.System.DalOperateLog();
                }
            }
            
        }
        /// <summary>
        /// 新增操作日志
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>

        public override BizResult Insert(pos_log condition)
        {
            BizResult result = new BizResult();
            // Insert catches failures but, unlike GetPageLst, does not write them to the log.
            try
            {
                OperateLog.Insert(condition);
                result.bResult = true;
            
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        public override BizResult Delete(pos_log condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Update(pos_log condition)
        {
            throw new NotImplementedException();
        }

        public override BizResult Approve(pos_log condition)
        {
            throw new NotImplementedException();
        }

        public override PageQueryResult<pos_log> GetPageLst(pos_log condition)
        {
            PageQueryResult<pos_log> result = new PageQueryResult<pos_log>();
            try
            {
                // Set before the query so the success path needs no further step. The catch turns
                // it back to false.
                result.bResult = true;

                // softid is converted to int first, and a failed conversion ends in the catch like
                // a failed query.
                DataTable data = OperateLog.GetAllLog(Convert.ToInt32(condition.softid));

                // A null or empty table leaves this empty list, so LstResult is never null on
                // success.
                List<pos_log> list = new List<pos_log>();

                if (data != null && data.Rows.Count > 0)
                {
                    list = JsonHelp.DataTableChangeList<pos_log>(data);
                }

                result.LstResult = list;
            }
            catch (Exception err)
            {
                result.bResult = false;
                result.errMsg = err.Message;
                Log.WriteLog(typeof(BizOperateLog), err);
            }
            return result;
        }

        public override object Comand(pos_log condition)
        {
            // Only the default case exists, so every bizType is handed to the base Comand.
            switch (condition.bizType)
            { 
                default : return base.Comand(condition);
            }
           
        }
    }
}
