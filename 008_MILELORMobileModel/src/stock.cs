/*
 * stockResult pairs a software number and store code with a list of per-item entries. itemStock is
 * a separate shape for one item's book and counted quantities with colour, size and batch keys.
 * Both are plain get/set properties over private fields, and stockResult also derives from
 * PagingEntity.
 */
using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    ///warehouse_pos  
    /// </summary>
    public class stockResult:PagingEntity
    {

        private int? _softid;
        /// <summary>
        /// 软件编号
        /// </summary>
        public int? softid { get { return _softid; } set { _softid = value; } }

        private string _branch_no;
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get { return this._branch_no; } set { this._branch_no = value; } }


        /// <summary>
        /// The list stays null until assigned, so callers must check before iterating. The getter
        /// returns the stored List itself, so adding to it changes this object's contents.
        /// </summary>
        private List<itemNumStock> _list;
        /// <summary>
        /// 库存列表
        /// </summary>
        public List<itemNumStock> itemNumList { get { return this._list; } set { this._list = value; } }



    }

    public class itemStock
    {
        private string _item_no;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_no { get { return this._item_no; } set { this._item_no = value; } }

        private string _item_pk_no;
        /// <summary>
        /// 商品货号
        /// </summary>
        public string item_pk_no { get { return this._item_pk_no; } set { this._item_pk_no = value; } }

        private string _item_name;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get { return this._item_name; } set { this._item_name = value; } }

        /// <summary>
        /// stock_qty and pos_stock_qty are stored separately, so any gain or loss (e.g. 5 − 7 = −2)
        /// is worked out by the caller.
        /// </summary>
        private decimal _stock_qty;
        /// <summary>
        /// 账面数量
        /// </summary>
        public decimal stock_qty { get { return this._stock_qty; } set { this._stock_qty = value; } }

        private decimal _pos_stock_qty;
        /// <summary>
        /// 实盘数量
        /// </summary>
        public decimal pos_stock_qty { get { return this._pos_stock_qty; } set { this._pos_stock_qty = value; } }


        private string _color_no;
        /// <summary>
        /// 颜色编号
        /// </summary>
        public string color_no { get { return this._color_no; } set { this._color_no = value; } }


        private string _cm_no;
        /// <summary>
        /// 尺码编号
        /// </summary>
        public string cm_no { get { return this._cm_no; } set { this._cm_no = value; } }


        private string _batch_no;
        /// <summary>
        /// 批次号
        /// </summary>
        public string batch_no { get { return this._batch_no; } set { this._batch_no = value; } }

    }
}
