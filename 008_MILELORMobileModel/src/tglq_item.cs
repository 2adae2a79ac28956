/*
 * Describes one gift entry keyed by lqat_no and sort, with a name, a quantity and an amount, all
 * stored through pass-through properties.
 */
namespace MILELOR.Mobile.Model
{
    //兑换礼品表
    public class tglq_item
    {
        /// <summary>
        /// 礼券编号
        /// </summary>
        private string _lqat_no;
        public string lqat_no { get { return this._lqat_no; } set { this._lqat_no = value; } }
        /// <summary>
        /// 序号
        /// </summary>
        private decimal _sort;
        /// <summary>
        /// sort is a decimal rather than an int, and like the other numeric fields it starts at 0
        /// rather than null, so an unset value cannot be told from a real zero.
        /// </summary>
        public decimal sort { get { return this._sort; } set { this._sort = value; } }
        /// <summary>
        /// 兑换礼品名称
        /// </summary>
        private string _tgsp_name;
        public string tgsp_name { get { return this._tgsp_name; } set { this._tgsp_name = value; } }
        /// <summary>
        /// 数量
        /// </summary>
        private decimal _tgsp_qty;
        public decimal tgsp_qty { get { return this._tgsp_qty; } set { this._tgsp_qty = value; } }
        /// <summary>
        /// 礼品金额
        /// </summary>
        private decimal _tgsp_price;
        /// <summary>
        /// Quantity and amount are stored separately; nothing here multiplies them into a total.
        /// </summary>
        public decimal tgsp_price { get { return this._tgsp_price; } set { this._tgsp_price = value; } }
    }
}
