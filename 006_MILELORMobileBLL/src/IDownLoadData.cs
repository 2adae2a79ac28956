using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 业务类：下载数据接口
    /// </summary>
    public abstract class IDownLoadData
    {
      
        /// <summary>
        /// 下载任务实例
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result NewDownloadTxtPage(LoginUserParam userInfo, NewDownLoadDataParam param);

        /// <summary>
        /// 某个表增量下载最大版本号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result GetLastChange(MaxChangeParam param);
        /// <summary>
        /// 推送全单结束返回时间
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result GetMaxDate(MaxDateChangeParam param);
    }
}
