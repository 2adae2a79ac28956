
namespace MILELOR.Food.Model
{
    public class CompanyInfo
    {
        #region ++++ 结构体 ++++
        /// <summary>
        /// These defaults are returned until a setter replaces them, and no setter validates or
        /// trims its input.
        /// </summary>
        private string proName = "星辰餐饮系统";
        private string address = "地址：示例市示例区示例路1号示例大厦";
        private string web = "www.xingchen.example";
        private string tel = "400-000-0000";
        private string inc = "版权所有(C) 1998-2016星辰科技有限公司";
        #endregion ---- 结构体 ----
        #region ++++属性++++ 
        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProName
        {
            get { return proName; }
            set { proName = value; }
        }
        /// <summary>
        /// 联系地址
        /// </summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        /// <summary>
        /// 官方网址
        /// </summary>
        public string Web
        {
            get { return web; }
            set { web = value; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel
        {
            get { return tel; }
            set { tel = value; }
        }
        /// <summary>
        /// 版权所有
        /// </summary>
        public string Inc
        {
            get { return inc; }
            set { inc = value; }
        }

        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
        #endregion
    }
}
