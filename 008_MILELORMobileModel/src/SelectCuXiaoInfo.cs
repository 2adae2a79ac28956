/*
 * Carries one line's values as sixteen independent fields: identifying strings, quantity and price
 * decimals, and string codes for flags and limits. Each property only reads or writes its own
 * field. Nothing compares sale_price with source_price or spec_price, and nothing applies
 * limit_qty or alllimit_qty to sale_qnty; such checks are left to the caller.
 */
namespace MILELOR.Mobile.Model
{
    public class SelectCuXiaoInfo
    {
        private string _flow_id;
        private string _flow_no;
        private string _item_no;
        /// <summary>
        /// sale_qnty accepts any decimal, including fractions, zero and negatives, with no sign
        /// check. No line total is stored, so a caller computes one itself; for example 2.5m *
        /// 4.00m gives 10.000m, because decimal multiplication adds the scales of the operands.
        /// </summary>
        private decimal _sale_qnty;
        private decimal _source_price;
        private decimal _sale_price;
        private string _spec_type;
        /// <summary>
        /// The 0 and 1 values are not enforced, since the setter takes any string. Null, an empty
        /// string or "1 " with a trailing space all fail an ordinal == "1" test.
        /// </summary>
        private string _spec_flag;
        private decimal _spec_price;
        private string _spec_sheet;
        private string _spec_sort;
        /// <summary>
        /// Under the rule in its comment, any text other than "1", including null, counts as not
        /// limited. Nothing here checks that limit_qty is set when limit_type marks a limit.
        /// </summary>
        private string _limit_type;
        private decimal _limit_qty;
        /// <summary>
        /// alllimit_type and alllimit_qty are independent of limit_type and limit_qty. Setting one
        /// pair leaves the other unchanged, and nothing here reconciles the two.
        /// </summary>
        private string _alllimit_type;
        private decimal _alllimit_qty;
        /// <summary>
        /// Only a string key is held here, with no reference to another SelectCuXiaoInfo, so the
        /// related line must be found by matching values.
        /// </summary>
        private string _old_flowid;
        /// <summary>
        /// 流水单号
        /// </summary>
        public string flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        /// <summary>
        /// 流水号
        /// </summary>
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qnty
        {
            get { return _sale_qnty; }
            set { _sale_qnty = value; }
        }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }
        /// <summary>
        /// 销售价-现价
        /// </summary>
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }
        public string spec_type
        {
            get { return _spec_type; }
            set { _spec_type = value; }
        }
        /// <summary>
        /// 标识（为0时为不参与促销，为1时参与促销）
        /// </summary>
        public string spec_flag
        {
            get { return _spec_flag; }
            set { _spec_flag = value; }
        }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal spec_price
        {
            get { return _spec_price; }
            set { _spec_price = value; }
        }
        /// <summary>
        /// 促销单号
        /// </summary>
        public string spec_sheet
        {
            get { return _spec_sheet; }
            set { _spec_sheet = value; }
        }
        /// <summary>
        /// 促销单行号
        /// </summary>
        public string spec_sort
        {
            get { return _spec_sort; }
            set { _spec_sort = value; }
        }
        /// <summary>
        /// 限购类型(为1为限购，其余为不限购)
        /// </summary>
        public string limit_type
        {
            get { return _limit_type; }
            set { _limit_type = value; }
        }
        /// <summary>
        /// 限购数量
        /// </summary>
        public decimal limit_qty
        {
            get { return _limit_qty; }
            set { _limit_qty = value; }
        }
        /// <summary>
        /// 累计限购类型(0为每笔促销,1为累计限购)
        /// </summary>
        public string alllimit_type
        {
            get { return _alllimit_type; }
            set { _alllimit_type = value; }
        }
        /// <summary>
        /// 累计限购数量
        /// </summary>
        public decimal alllimit_qty
        {
            get { return _alllimit_qty; }
            set { _alllimit_qty = value; }
        }
        /// <summary>
        /// 相关联的商品流水号
        /// </summary>
        public string old_flowid
        {
            get { return _old_flowid; }
            set { _old_flowid = value; }
        }

    }
}
