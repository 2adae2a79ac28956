using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class SelectCuXiaoManJianParam
    {
        //softid int 款台机器ID 必选
        private Int32 _softid;
        public Int32 softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        //flow_no string 流水号 选填
        private string _flow_no;
        public string flow_no
        {
            get { return _flow_no; }
            set { _flow_no = value; }
        }
        //vip_no string 会员卡号 选填
        private string _vip_no;
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }
        //branch_no string 门店编号 必填
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        //android_log string 日志 选填
        private string _android_log;
        /// <summary>
        /// Optional here, though required in SelectCuXiaoParam. A null value is left as is.
        /// </summary>
        public string android_log
        {
            get { return _android_log; }
            set { _android_log = value; }
        }
        //sale_info array 交易明细 必填 销售商品
        private List<SelectCuXiaoManJianSale> _sale_info;
        /// <summary>
        /// Null until assigned, even though the basket lines are required. Nothing here checks it,
        /// so callers must fill it.
        /// </summary>
        public List<SelectCuXiaoManJianSale> sale_info
        {
            get { return _sale_info; }
            set { _sale_info = value; }
        }
    }
}
