using System;

namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 返回对象
    /// </summary>
    public class BaseResult
    {
        ///<summary>  
        ///返回数据 
        ///</summary> 
        public string data { get; set; }

        /// <summary>
        /// Defaults to false, so a reply with this field missing reads as failure.
        /// </summary>
        public bool bResult { get; set; }

        public string ErrMsg { get; set; }

        /// <summary>
        /// Defaults to 0 when the reply does not set it.
        /// </summary>
        public Int32 ErrID { get; set; }
    }
}
