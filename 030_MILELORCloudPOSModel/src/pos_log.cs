/*
 * Log record for one POS event, derived from updata and marked Serializable. It holds power_id,
 * oper_type, sheet_no, item_id, the event text oper_txt, jh_no, oper_id, oper_date, other_flag,
 * softid and flow_id, all stored as given.
 */
using MILELOR.Utility.database;
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// pos_log单体
    /// </summary>
    [Serializable]
    public class pos_log : updata
    {
        //softidpower_id模块数字型pos_power模块IDoper_type类型如单据ORIOT单据类SKSheetsortitem_idoper_txt事件文本jh_no机号oper_id操作员oper_date发生日期other_flagflow_id流程号

        private string _power_id;

        public string power_id
        {
            get { return _power_id; }
            set { _power_id = value; }
        }

        private string _oper_type;

        public string oper_type
        {
            get { return _oper_type; }
            set { _oper_type = value; }
        }

        private string _sheet_no;

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }


        /// <summary>
        /// item_id, oper_date and softid are nullable. A log entry not tied to an item or date
        /// therefore keeps null, not 0 or DateTime.MinValue.
        /// </summary>
        private int? _item_id;

        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private string _oper_txt;

        public string oper_txt
        {
            get { return _oper_txt; }
            set { _oper_txt = value; }
        }

        /// <summary>
        /// These auto-properties have no checks, and every value is taken as assigned.
        /// </summary>
        public string jh_no { get; set; }

        public string oper_id { get; set; }

        public string other_flag { get; set; }

        public DateTime? oper_date { get; set; }

        public int? softid { get; set; }

        public string flow_id { get; set; }
    }
}
