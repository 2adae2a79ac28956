/*
 * Maintains printer records. Update, Exists, GetMaxNo and GetPageLst pass through to
 * Manager.PrintInfoManager. DelDate combines a delete with a write to the backup record and runs
 * both SQL strings in one transaction.
 */
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.CookPrint
{
    public class DalPrintInfo : PrintInfoCommon, IDalPrintInfo
    {
        public bool Update(bi_printinfoParam model)
        {
            return Manager.PrintInfoManager.Update(model);
        }

        /// <summary>
        /// Deletes the printer and records it in the backup, adding a backup row when none exists
        /// or updating the existing one. Returns false on failure.
        /// </summary>
        public bool DelDate(bi_printinfoParam model)
        {
            StringBuilder sb = new StringBuilder();
            List<String> Sqllist = new List<String>();
            string sql = string.Empty;
            try
            {
                sql = Manager.PrintInfoManager.Delete(model.softid, model.print_no);
                Sqllist.Add(sql);
                // ExistsBak runs at once as its own query, before and outside the transaction that
                // follows.
                if (!Manager.PrintInfoManager.ExistsBak(model.softid, model.print_no))
                {
                    sql = Manager.PrintInfoManager.AddBak(model.softid, model.print_no);
                }
                else
                {
                    sql = Manager.PrintInfoManager.UpdateBak(model.softid, model.print_no);
                }

                Sqllist.Add(sql);
                // Both statements succeed or fail together, so the printer is never deleted
                // without its backup write.
                return DBHelperMySQL.ExecuteSqlTran(Sqllist) > 0;
            }
            catch (Exception ex)
            {
                // Only the message is logged, at debug level, and false is returned, the same
                // result as a transaction that reports zero.
                Log.WriteDebug(typeof(DalPrintInfo), ex.Message);
                return false;
            }
        }

        public bool Exists(bi_printinfoParam condition)
        {

            return Manager.PrintInfoManager.Exists(condition.softid, condition.print_no);
        }

        public int GetMaxNo(bi_printinfoParam model)
        {
           return Manager.PrintInfoManager.GetMaxNo(model.softid, model.branch_jg);
        }

        public List<bi_printinfoParam> GetPageLst(bi_printinfoParam condition, out PageQueryResult queryResult)
        {
            try
            {
                return Manager.PrintInfoManager.GetPageLst(condition, out queryResult);
            }
            catch (Exception ex)
            {
                // Rethrows with no logging, so errors reach the caller unchanged apart from the
                // stack trace.
                throw ex;
            }
        }
    }
}
