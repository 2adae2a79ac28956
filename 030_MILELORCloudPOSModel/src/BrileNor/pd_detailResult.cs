/*
 * Carries one stock-count line back to a caller, together with item details and extra figures, as
 * a flat mutable object of nullable numbers and strings. It repeats the eleven fields of pd_detail
 * rather than inheriting from it, so a field added or retyped there must be mirrored here by hand.
 * No property computes anything: each getter returns what its setter last stored, and every field
 * is null until set. Unlike pd_detail, the class carries no [Serializable] attribute.
 */
using System;

namespace MILELOR.Cloud.POS.Model.BrileNor
{
    /// <summary>
    /// 查询盘点单明细返回类
    /// </summary>
    public class pd_detailResult
    {
        private System.Nullable<int> _softid;
        private string _sheet_no;
        private System.Nullable<int> _item_id;
        private string _chg_flag;
        /// <summary>
        /// The book and count figures match pd_detail field for field, with the same nullable
        /// decimal types, so values can be copied across one to one without conversion.
        /// </summary>
        private System.Nullable<decimal> _stock_qty;
        private System.Nullable<decimal> _cost_prc;
        private System.Nullable<decimal> _cost_amt;
        private System.Nullable<decimal> _real_qty;
        private System.Nullable<decimal> _real_prc;
        private System.Nullable<decimal> _real_amt;
        private System.Nullable<int> _sheet_sort;
        /// <summary>
        /// yk_qty is stored, not calculated. With stock_qty 10 and real_qty 8, the class still
        /// returns null for yk_qty until a caller sets it, so any difference must be computed
        /// before or after filling the object.
        /// </summary>
        private System.Nullable<decimal> _yk_qty;
        /// <summary>
        /// sale_amt and yk_sale_amt are likewise plain stored amounts. Nothing here multiplies a
        /// quantity by sale_prc, so they agree with sale_prc only if the filling code keeps them
        /// so.
        /// </summary>
        private System.Nullable<decimal> _sale_amt;
        private System.Nullable<decimal> _yk_sale_amt;
        /// <summary>
        /// The item descriptors are free strings with no length or format check. Null and empty are
        /// both accepted and kept distinct.
        /// </summary>
        private string _item_subno;
        private string _item_barcode;
        private string _item_name;
        private string _item_size;
        /// <summary>
        /// unit_factor is a nullable decimal, so it can hold a fractional value or stay null.
        /// unit_no beside it is a string, so the two are set and checked separately.
        /// </summary>
        private System.Nullable<decimal> _unit_factor;
        private string _unit_no;
        private System.Nullable<decimal> _sale_prc;
        /// <summary>
        /// guid is typed as a nullable int, so it holds a 32-bit whole number, not a System.Guid.
        /// Assigning a Guid value to it will not compile.
        /// </summary>
        private System.Nullable<int> _guid;
        /// <summary>
        /// isimport is an int rather than a bool, so any integer can be stored. The class gives no
        /// meaning to particular values.
        /// </summary>
        private System.Nullable<int> _isimport;
        /// <summary>
        /// index is a string, so any ordering by it is textual: "10" sorts before "9" unless
        /// callers convert it.
        /// </summary>
        private string _index;

        #region 构造函数

        /// <summary>
        /// The empty constructor sets nothing, so a fresh instance has every number and every
        /// string null rather than zero or empty.
        /// </summary>
        public pd_detailResult()
        {
        }
        #endregion

        #region 属性

        /// <summary>
        /// softid
        /// </summary>
        public System.Nullable<int> softid
        {
            get
            {
                return this._softid;
            }
            set
            {
                this._softid = value;
            }
        }

        /// <summary>
        /// 盘点单号
        /// </summary>
        public string sheet_no
        {
            get
            {
                return this._sheet_no;
            }
            set
            {
                this._sheet_no = value;
            }
        }

        /// <summary>
        /// 商品ID
        /// </summary>
        public System.Nullable<int> item_id
        {
            get
            {
                return this._item_id;
            }
            set
            {
                this._item_id = value;
            }
        }

        /// <summary>
        /// 序号
        /// </summary>
        public System.Nullable<int> sheet_sort
        {
            // sheet_sort is a nullable int, so a line can exist without a position. Callers that
            // order lines by it must place null values explicitly.
            get
            {
                return this._sheet_sort;
            }
            set
            {
                this._sheet_sort = value;
            }
        }

        /// <summary>
        /// 是否调价
        /// </summary>
        public string chg_flag
        {
            get
            {
                return this._chg_flag;
            }
            set
            {
                this._chg_flag = value;
            }
        }

        /// <summary>
        /// 账面库存
        /// </summary>
        public System.Nullable<decimal> stock_qty
        {
            get
            {
                return this._stock_qty;
            }
            set
            {
                this._stock_qty = value;
            }
        }

        /// <summary>
        /// 成本价
        /// </summary>
        public System.Nullable<decimal> cost_prc
        {
            get
            {
                return this._cost_prc;
            }
            set
            {
                this._cost_prc = value;
            }
        }

        /// <summary>
        /// 账面金额
        /// </summary>
        public System.Nullable<decimal> cost_amt
        {
            get
            {
                return this._cost_amt;
            }
            set
            {
                this._cost_amt = value;
            }
        }

        /// <summary>
        /// 实际盘点数
        /// </summary>
        public System.Nullable<decimal> real_qty
        {
            get
            {
                return this._real_qty;
            }
            set
            {
                this._real_qty = value;
            }
        }

        /// <summary>
        /// 盘点进价
        /// </summary>
        public System.Nullable<decimal> real_prc
        {
            get
            {
                return this._real_prc;
            }
            set
            {
                this._real_prc = value;
            }
        }

        /// <summary>
        /// 盘点金额
        /// </summary>
        public System.Nullable<decimal> real_amt
        {
            get
            {
                return this._real_amt;
            }
            set
            {
                this._real_amt = value;
            }
        }

        /// <summary>
        /// 盘盈亏数
        /// </summary>
        public System.Nullable<decimal> yk_qty
        {
            get
            {
                return this._yk_qty;
            }
            set
            {
                this._yk_qty = value;
            }
        }

        /// <summary>
        /// 盘点零售金额
        /// </summary>
        public System.Nullable<decimal> sale_amt
        {
            get
            {
                return this._sale_amt;
            }
            set
            {
                this._sale_amt = value;
            }
        }

        /// <summary>
        /// 盘盈亏零售金额
        /// </summary>
        public System.Nullable<decimal> yk_sale_amt
        {
            get
            {
                return this._yk_sale_amt;
            }
            set
            {
                this._yk_sale_amt = value;
            }
        }

        /// <summary>
        /// 商品货号
        /// </summary>
        public string item_subno
        {
            get
            {
                return this._item_subno;
            }
            set
            {
                this._item_subno = value;
            }
        }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string item_barcode
        {
            get
            {
                return this._item_barcode;
            }
            set
            {
                this._item_barcode = value;
            }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name
        {
            get
            {
                return this._item_name;
            }
            set
            {
                this._item_name = value;
            }
        }

        /// <summary>
        /// 商品规格
        /// </summary>
        public string item_size
        {
            get
            {
                return this._item_size;
            }
            set
            {
                this._item_size = value;
            }
        }

        /// <summary>
        /// 主单位系数
        /// </summary>
        public System.Nullable<decimal> unit_factor
        {
            get
            {
                return this._unit_factor;
            }
            set
            {
                this._unit_factor = value;
            }
        }

        /// <summary>
        /// 主单位ID
        /// </summary>
        public string unit_no
        {
            get
            {
                return this._unit_no;
            }
            set
            {
                this._unit_no = value;
            }
        }

        /// <summary>
        /// 零售价
        /// </summary>
        public System.Nullable<decimal> sale_prc
        {
            // sale_prc is returned as stored. A null here propagates through any lifted decimal
            // arithmetic a caller does: null * 3 gives null, not 0.
            get
            {
                return this._sale_prc;
            }
            set
            {
                this._sale_prc = value;
            }
        }

        public System.Nullable<int> guid
        {
            get
            {
                return this._guid;
            }
            set
            {
                this._guid = value;
            }
        }

        public System.Nullable<int> isimport
        {
            get
            {
                return this._isimport;
            }
            set
            {
                this._isimport = value;
            }
        }

        public string index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        #endregion
    }
}
