using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 查询品类特价
    /// </summary>
    public class SelectTeJiaParam
    {
        //softid int 款台机器ID 必填
        private Int32 _softid;
        public Int32 softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        //branch_no string 门店编号 必填
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        //item_no string 商品编码 必填 
        private string _item_no;
        /// <summary>
        /// This is a single item code, unlike the item_no list in SelectCuXiaoTJParam. All three
        /// fields are required, yet none is checked.
        /// </summary>
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

    }
}
