/*
 * Defines the data for a give request and its result. SaleGiveParam holds softid, cust_no,
 * branch_no and a list of SaleGiveItem entries. SaleGiveItemResult pairs an item number and name
 * with a list of GiveItemInfo. All three classes are plain get/set wrappers with no checks or
 * defaults, so both lists stay null until a caller assigns them.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class SaleGiveParam
    {
        private int? _softid;

        /// <summary>
        /// 授权ID
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 赠送商品列表
        /// </summary>
        private List<SaleGiveItem> _give_item;

        /// <summary>
        /// Null until assigned, so callers must create the list before adding entries. An empty
        /// list is stored as given.
        /// </summary>
        public List<SaleGiveItem> give_item
        {
            get { return _give_item; }
            set { _give_item = value; }
        }

        /// <summary>
        /// 会员
        /// </summary>
        private string _cust_no;

        public string cust_no
        {
            get { return _cust_no; }
            set { _cust_no = value; }
        }

        /// <summary>
        /// 机构
        /// </summary>
        private string _branch_no;

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
    }

    public class SaleGiveItem
    {
        /// <summary>
        /// 商品条码
        /// </summary>
        private string _item_no;

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        private string _item_name;

        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        /// <summary>
        /// 赠送数量
        /// </summary>
        private string _qty;

        public string qty
        {
            get { return _qty; }
            set { _qty = value; }
        }
    }

    public class SaleGiveItemResult
    {
        /// <summary>
        /// 商品条码
        /// </summary>
        private string _item_no;

        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        private string _item_name;

        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }


        /// <summary>
        /// 赠送商品列表
        /// </summary>
        private List<GiveItemInfo> _give_item_list;

        /// <summary>
        /// Null until assigned, so readers must check it before iterating.
        /// </summary>
        public List<GiveItemInfo> give_item_list
        {
            get { return _give_item_list; }
            set { _give_item_list = value; }
        }
    }
}
