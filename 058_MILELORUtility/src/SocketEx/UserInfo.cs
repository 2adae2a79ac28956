using System.ComponentModel;

namespace MILELOR.Utility.SocketEx
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        public UserInfo()
        {

        }

        /// <summary>
        /// Copies only the three properties; userInfo must not be null.
        /// </summary>
        public UserInfo(UserInfo userInfo)
        {
            this.Softid = userInfo.Softid;
            this.BranchNo = userInfo.BranchNo;
            this.SourceInfo = userInfo.SourceInfo;
        }


        public string Softid { set; get; }
        public string BranchNo { set; get; }
        /// <summary>
        /// 消息来源
        /// </summary>
        public SourceInfo SourceInfo { set; get; } = SourceInfo.POS;
    }

   /// <summary>
   /// Identifies which tool a message came from; ALL means any source.
   /// </summary>
   public enum SourceInfo
    {
        /// <summary>
        /// 不限
        /// </summary>
        [Description("不限")]
        ALL,
        /// <summary>
        /// 收银点餐
        /// </summary>
        [Description("收银点餐")]
        POS,
        /// <summary>
        /// 厨打工具
        /// </summary>
        [Description("厨打工具")]
        Printer,

        /// <summary>
        /// 划菜工具
        /// </summary>
        [Description("划菜工具")]
        Designated,

        /// <summary>
        /// 排号工具
        /// </summary>
        [Description("排号工具")]
        RowNumber,

        /// <summary>
        /// 同步工具
        /// </summary>
        [Description("同步工具")]
        Trans,
    }
}
