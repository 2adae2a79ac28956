/*
 * Static helpers that pass pos_log records to a DalLog instance and build one pos_log from a
 * DataTable. GetModel fills the record from the table's first row and normalises its operation
 * time, falling back to the current time when the value is empty or cannot be parsed.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Data;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 日志记录
    /// </summary>
    public class BizLog
    {
        /// <summary>
        /// pos_log.oper_type codes as 019 FrmMainFood names them here (a sale that failed to save,
        /// the cash box opened); like PosOperType, each takes the LogType number of the operation.
        /// </summary>
        public enum OperType
        {
            POSSaleSave = LogType.SaveError,
            CashBoxOpen = LogType.OpenCashbox
        }

        /// <summary>
        /// 添加日志记录
        /// </summary>
        /// <param name="model"></param>
        public static void AddLog(pos_log model)
        {
            // A new DalLog is created on every call; nothing is kept between calls.
            DalLog dalLog = new DalLog();
            dalLog.AddLog(model);
        }

        /// <summary>
        /// 添加日志记录列表
        /// </summary>
        /// <param name="pos_Logs"></param>
        public static void AddLogs(System.Collections.Generic.List<pos_log> pos_Logs)
        {
            DalLog dalLog = new DalLog();
            dalLog.AddLogs(pos_Logs);
        }

        /// <summary>
        /// 获取model
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public static pos_log GetModel(DataTable dts)
        {
            // With no rows the loop does not run, and the fields keep their defaults.
            pos_log model = new pos_log();
            foreach (DataRow dr in dts.Rows)
            {
                model.item_id = Utils.ToIntEx(dr["item_id"]);
                model.oper_txt = Utils.ToStringEx(dr["oper_txt"]);
                model.oper_type = Utils.ToStringEx(dr["oper_type"]);
                model.power_id = Utils.ToStringEx(dr["power_id"]);
                model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                model.jh_no = Utils.ToStringEx(dr["jh_no"]);
                //oper_date转换异常
                if (dr["oper_date"] != null && Utils.ToStringEx(dr["oper_date"]) != "")
                {
                    string sTime = string.Empty;
                    try
                    {
                        // The value is rendered to milliseconds; if it does not convert, the
                        // current time is used instead of failing.
                        sTime = Convert.ToDateTime(dr["oper_date"]).ToString("yyyy-MM-dd HH:mm:ss.fff");
                    }
                    catch
                    {
                        sTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    }
                    string[] stime = sTime.Split(' ');
                    // When splitting on spaces gives three parts, the middle part is dropped and
                    // the first and last are joined before parsing again.
                    if (stime.Length == 3)
                    {
                        sTime = stime[0] + " " + stime[2];
                    }
                    model.oper_date = Convert.ToDateTime(sTime);
                }
                else
                {
                    // An empty oper_date is stamped with the current time, formatted to
                    // milliseconds.
                    model.oper_date = UtilityHandler.ToDateTime(
                                                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                                                    DateTime.Now);
                }
                model.oper_id = Utils.ToStringEx(dr["oper_id"]);
                model.other_flag = Utils.ToStringEx(dr["other_flag"]);
                model.softid = Utils.ToIntEx(dr["softid"]);
                // Only the first row is read; any further rows are ignored.
                break;
            }
            return model;
        }
    }
}
