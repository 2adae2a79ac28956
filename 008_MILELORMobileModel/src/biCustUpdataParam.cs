using System.Collections.Generic;
using MILELOR.DMSFrame.Entity;

/*
—File:         　　　　biCustUpdata.cs
—Create　Date：   　2019/7/24
—Description:      百货公司限制上传实体
*/


namespace MILELOR.Mobile.Model
{
    public class biCustUpdataParam : updata
    {
        /// <summary>
        /// An int, so a missing value becomes 0 and cannot be told apart from an explicit 0.
        /// </summary>
        private int _softid;  // 软件编码（必填）

        /// <summary>
        /// Held as a string. Only "1" and "2" are documented, and nothing here rejects other
        /// values.
        /// </summary>
        private string _query_type; // 查询类型（必填 1 查询百货公司限购 2 查询百货公司限售）
        private string _cust_no; // 百货公司编码（必填）
        /// <summary>
        /// Only meaningful when query_type is "2". It is null unless set and is not checked for
        /// either query type.
        /// </summary>
        private List<string> _itemList;// 商品编码（必填，仅当查询类型为2时使用）

        /// <summary>
        /// 百货机号
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// 查询类型（必填 1 查询百货公司限购 2 查询百货公司限售）
        /// </summary>
        public string query_type
        {
            get { return _query_type; }
            set { _query_type = value; }
        }
        /// <summary>
        /// 百货公司编码（必填
        /// </summary>
        public string cust_no
        {
            get { return _cust_no; }
            set { _cust_no = value; }
        }
        /// <summary>
        /// 商品编码（必填，仅当查询类型为2时使用
        /// </summary>
        public List<string> itemList
        {
            get { return _itemList; }
            set { _itemList = value; }
        }

    }
}
