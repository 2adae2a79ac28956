using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 前台的销售、退销业务处理类 V4.0结构版
    /// </summary>
    public abstract class IUpAndroidShouYing
    {
        #region 前台销售统一代码

        /// <summary>
        /// 前端销售统一代码
        /// </summary>
        /// <returns></returns>
        public abstract Result QTOffSaleAddByTY(QianTaiSaleUpParam models);
        
        #endregion
    }
}
