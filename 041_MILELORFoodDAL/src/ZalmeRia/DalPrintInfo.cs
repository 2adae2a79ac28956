/*
 * Keeps print records through Manager.PrintInfoManager, which answers the existence,
 * maximum-number, update and paging calls directly. DelDate is the one method that runs SQL here.
 * It gets a delete statement and a backup statement from the manager and executes both in one
 * transaction on a DbHelper for the record's softid.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class DalPrintInfo : PrintInfoCommon, IDalPrintInfo, IDisposable
    {
        public bool DelDate(bi_printinfoParam model)
        {
            List<string> lstSql = new List<string>();

            string sql = String.Empty;
            try
            {
                #region 准备sql

                // The delete statement is queued first, then the backup statement.
                sql = Manager.PrintInfoManager.Delete(model.softid, model.print_no);
                lstSql.Add(sql);

                // The backup statement comes from AddBak when ExistsBak finds no backup for this
                // print_no, and from UpdateBak otherwise. This check runs before the transaction,
                // outside it.
                if (!Manager.PrintInfoManager.ExistsBak(model.softid, model.print_no))
                {
                    sql = Manager.PrintInfoManager.AddBak(model.softid, model.print_no);
                }
                else
                {
                    sql = Manager.PrintInfoManager.UpdateBak(model.softid, model.print_no);
                }
                lstSql.Add(sql);
                #endregion

                // Both statements run in one transaction, and a count above zero is reported as
                // success.
                return new DbHelper((int)model.softid).ExecuteSqlTran(lstSql) > 0;
            }
            catch (Exception e)
            {
                // Any failure, while building or while executing the statements, is logged at
                // debug level and returned as false instead of being thrown.
                Log.WriteDebug(typeof(DalPrintInfo), e.Message);
                return false;
            }
        }

        /// <summary>
        /// 检查单据号是否存在
        /// </summary>
        public bool Exists(bi_printinfoParam condition)
        {
            return Manager.PrintInfoManager.Exists(condition.softid, condition.print_no);
        }

        public int GetMaxNo(bi_printinfoParam model)
        {
            return Manager.PrintInfoManager.GetMaxNo(model.softid, model.branch_jg);
        }

        public bool Update(bi_printinfoParam model)
        {
            return Manager.PrintInfoManager.Update(model);
        }

        public List<bi_printinfoParam> GetPageLst(bi_printinfoParam condition, out PageQueryResult queryResult)
        {
            try
            {
                // queryResult is filled by the manager, and any exception it raises reaches the
                // caller.
                return Manager.PrintInfoManager.GetPageLst(condition, out queryResult);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
