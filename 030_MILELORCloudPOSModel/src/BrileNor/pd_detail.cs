/*
 * Represents one line of a stock-count sheet as a serializable data object: each field is a
 * nullable value or string behind a pass-through property, and all are null after construction.
 * Nothing in the class ties the book figures to the counted figures, so any totals or differences
 * must be supplied by whoever fills it.
 */
using System;

namespace MILELOR.Cloud.POS.Model.BrileNor
{
    /// <summary>
    /// 盘点单-明细
    /// </summary>
    [Serializable]
    public class pd_detail
    {
        /// <summary>
        /// Because the class is marked [Serializable], runtime serialization writes these private
        /// fields by name. Renaming or retyping one changes the serialized form that existing data
        /// was written with.
        /// </summary>
        private System.Nullable<int> _softid;
        private string _sheet_no;
        private System.Nullable<int> _item_id;
        /// <summary>
        /// chg_flag is a free string, not a bool. The class accepts any text, including null or
        /// empty, so the allowed values are set by the code that writes and reads it.
        /// </summary>
        private string _chg_flag;
        private System.Nullable<decimal> _stock_qty;
        private System.Nullable<decimal> _cost_prc;
        /// <summary>
        /// cost_amt is stored independently of cost_prc and stock_qty. Setting cost_prc to 2.50 and
        /// stock_qty to 4 leaves cost_amt null, not 10.00, until a caller assigns it.
        /// </summary>
        private System.Nullable<decimal> _cost_amt;
        private System.Nullable<decimal> _real_qty;
        private System.Nullable<decimal> _real_prc;
        /// <summary>
        /// real_amt likewise is not derived from real_qty and real_prc, so the three can disagree
        /// if only some of them are updated.
        /// </summary>
        private System.Nullable<decimal> _real_amt;
        private System.Nullable<int> _sheet_sort;
        #region 构造函数
        /// <summary>
        /// The empty constructor leaves every field null. No constructor fills values, so callers
        /// set properties one by one.
        /// </summary>
        public pd_detail()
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
        #endregion
    }
}
