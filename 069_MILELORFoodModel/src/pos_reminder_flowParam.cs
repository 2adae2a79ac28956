/*
 * Holds reminder requests for dishes as IParam data. pos_reminder_flowParam describes one reminder
 * for a sheet: its item fields (id, name, subno, size, sort), dr_no, branch, operation type,
 * operator, date and sect_no. It also holds an itemIds list of ItemInfo rows, each naming an item
 * with its sheet sort, size, reminder quantity and return quantity. softid is copied from SysParam
 * at construction; the other fields and the list stay at their defaults until set.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    public class pos_reminder_flowParam : IParam
    {
        /// <summary>
        /// Copied from SysParam once, when the instance is built.
        /// </summary>
        private int _softid = SysParam.softId;

        /// <summary>
        /// 索引
        /// </summary>
        private int _flow_id;

        /// <summary>
        /// 单号
        /// </summary>
        private string _sheet_no;

        /// <summary>
        /// 品项索引
        /// </summary>
        private int? _item_id;
        /// <summary>
        /// Null until assigned, and kept apart from the single item_id, item_name and sheet_sort
        /// fields of the same class.
        /// </summary>
        public List<ItemInfo> itemIds { get; set; }
        /// <summary>
        /// 品项名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 品项编码
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 推菜顺序
        /// </summary>
        public int sheet_sort { get; set; }

        /// <summary>
        /// 服务员
        /// </summary>
        private string _dr_no;

        /// <summary>
        /// 操作店
        /// </summary>
        private string _branch_no;

        /// <summary>
        /// 操作类型
        /// </summary>
        private string _oper_type;

        /// <summary>
        /// 操作员
        /// </summary>
        private string _oper_id;

        /// <summary>
        /// 操作时间
        /// </summary>
        private DateTime? _oper_date;

        /// <summary>
        /// 规格
        /// </summary>
        private string _item_size;

        public int softid { get { return _softid; } set { _softid = value; } }
        public int flow_id { get { return _flow_id; } set { _flow_id = value; } }
        public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
        /// <summary>
        /// Nullable, so a reminder with no single item reads null.
        /// </summary>
        public int? item_id { get { return _item_id; } set { _item_id = value; } }
        public string dr_no { get { return _dr_no; } set { _dr_no = value; } }
        public string branch_no { get { return _branch_no; } set { _branch_no = value; } }
        public string oper_type { get { return _oper_type; } set { _oper_type = value; } }
        public string oper_id { get { return _oper_id; } set { _oper_id = value; } }
        /// <summary>
        /// Nullable, so an unset operation time reads null.
        /// </summary>
        public DateTime? oper_date { get { return _oper_date; } set { _oper_date = value; } }

        private string _sect_no;
        /// <summary>
        /// Declared after the other properties but used like them: a private field behind a public
        /// property.
        /// </summary>
        public string sect_no { get { return _sect_no; } set { _sect_no = value; } }
    }

    /// <summary>
    /// One item inside a reminder. It has no softid of its own, and all of its properties are
    /// public.
    /// </summary>
    public class ItemInfo
    {
        /// <summary>
        /// 品项索引
        /// </summary>
        public int itemId { get; set; }

        /// <summary>
        /// 推菜顺序
        /// </summary>
        public int sheetSort { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public string itemSize { get; set; }

        public string itemName { get; set; }

        /// <summary>
        /// Starts at 1, so a new ItemInfo counts one unit unless the caller sets another quantity.
        /// </summary>
        private decimal _sub_qty=1;
        /// <summary>
        /// 催菜数量
        /// </summary>
        public decimal sub_qty { get { return _sub_qty; } set { _sub_qty = value; } }

        /// <summary>
        /// Starts at 0, so nothing is counted as returned unless set.
        /// </summary>
        private decimal _ret_qty = 0;
        /// <summary>
        /// 退菜数量
        /// </summary>
        public decimal ret_qty { get { return _ret_qty; } set { _ret_qty = value; } }
    }
}
