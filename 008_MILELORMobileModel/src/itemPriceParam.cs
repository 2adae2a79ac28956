/*
 * Identifies one item by item_no plus a softid, reusing the updata base. softid is a plain int, so
 * an unset value reads as 0, while item_no stays null.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 查询商品零售价格，废单终止属性，是否需要刷股东卡等数据同步。
    /// </summary>
    public class itemPriceParam : updata
    {
        private int _softid;  // 软件编码（必填）
        /// <summary>
        /// 百货机号
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 商品编码
        /// </summary>
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }


    }
}
