/*
 * Holds one branch's stock figure for an item. Three private fields are each exposed through a
 * get/set property that stores and returns them unchanged.
 */
namespace MILELOR.Cloud.POS.Model.Item
{
    /// <summary>
    /// 商品库存(总部库存，门店库存)
    /// </summary>
    public class item_branchstock
    {
     
        private string _branch_no;
        private string _branch_name;
        /// <summary>
        /// Stock is a whole-number int that defaults to 0, so a record whose stock was never set
        /// cannot be told apart from a real zero.
        /// </summary>
        private int _stock_qty;


        /// <summary>
        /// 门店代码
        /// </summary>
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string Branch_name
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }
        /// <summary>
        /// 门店库存
        /// </summary>
        public int Stock_qty
        {
            get { return _stock_qty; }
            set { _stock_qty = value; }
        }
        #region Model

        #endregion Model
    }
}
