/*
 * Passes full-log work to DalFullLog. AddDBLog, UpdataGrade and DelLog each start a background
 * task and return at once, while AddLog runs synchronously on the caller's thread. Save takes the
 * entries buffered in businessLogData.Data, copies them into businessLog objects, empties the
 * buffer, and then writes the copy on a background task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 全量日志
    /// </summary>
     public static class BizFullLog
    {
         //生成db日志
         public static void AddDBLog()
         {
             Task.Factory.StartNew(() => DalFullLog.AddDBLog());
         }

         public static void UpdataGrade()
         {
             Task.Factory.StartNew(() => DalFullLog.UpdataGrade());
         }
        //删除已经处理的数据
         public static void DelLog()
         {
             // SysPara.softid is read when the task runs, not when DelLog is called.
             Task.Factory.StartNew(() => DalFullLog.DelLog(SysPara.softid));
         }

         public static void AddLog(string sheetNo, bi_item item, string unitType, string _vip_type, string _spec_type
             , string _spec_sheet, string _is_integral, decimal? _vip_integral
        ,  decimal? _preprc, decimal? _currprc, string description, SalePriceRet PreSaleret, SalePriceRet Saleret)
         {
             DalFullLog.AddLog(sheetNo, item, unitType, _vip_type, _spec_type, _spec_sheet, _is_integral, _vip_integral, _preprc, _currprc
                 , description, PreSaleret, Saleret);
         }

         public static void Save()
         {
             // A null or empty buffer returns before any list or task is created.
             if (businessLogData.Data == null || businessLogData.Data.Count <= 0) return;

             try
             {
                 var logs = new List<businessLog>();
                 businessLogData.Data.ForEach(p => logs.Add(new businessLog(p.softid,p.branch_no,p.sheet_no,p.item_id,
                     p.unit_type,p.vip_type,p.spec_type,p.spec_sheet,p.is_integral,p.vip_integral,p.preprc,p.currprc,p.description,
                     p.oper_date,p.preResultjson, p.resultjson)));

                 // The buffer is cleared only after the copy is built, so the background save uses
                 // its own list while new entries collect.
                 businessLogData.Data.Clear();

                 Task.Factory.StartNew(() =>
                 {
                     DalFullLog.Save(logs);
                 });
             }
             catch (Exception e)
             {
                 // This catches only failures in copying and clearing; an exception inside the
                 // unawaited DalFullLog.Save task does not reach here.
                 Log.WriteLog(typeof(BizFullLog), e);
             }
         }

    }
}
