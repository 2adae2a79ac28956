/*
 * Records one operation on a sale sheet as an IParam: flow id, sheet number, operator and date,
 * dr_no and newdr_no, an operation text and an item id. Each public property reads and writes its
 * own private backing field.
 */
using System;

namespace MILELOR.Food.Model
{
    public class posSaledeskflowParam : IParam
    {
        /// <summary>
        /// Both start at -1 rather than at a SysParam value, so an instance that is never filled in
        /// carries -1 in each.
        /// </summary>
        private int _softid = -1, _item_id = -1;
        /// <summary>
        /// A decimal with no initializer, so it starts at 0.
        /// </summary>
        private decimal _flow_id;
        private string _sheet_no;
        private DateTime? _oper_date;
        private string _oper_id;
        private string _dr_no, _newdr_no, _oper_txt;

        public int softid { get { return _softid; } set { _softid = value; } }
        public decimal flow_id { get { return _flow_id; } set { _flow_id = value; } }
        public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
        public DateTime? oper_date { get { return _oper_date; } set { _oper_date = value; } }
        public string oper_id { get { return _oper_id; } set { _oper_id = value; } }
        public string dr_no { get { return _dr_no; } set { _dr_no = value; } }
        public string newdr_no { get { return _newdr_no; } set { _newdr_no = value; } }
        public string oper_txt { get { return _oper_txt; } set { _oper_txt = value; } }
        public int item_id { get { return _item_id; } set { _item_id = value; } }

    }
}
