using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 寄售上传数据业务接口
    /// </summary>
    public abstract class ILianSuoUpload
    {
        #region 寄售BN上传
        /// <summary>
        /// 寄售BN上传
        /// </summary>
        /// <param name="models">寄售BN数据</param>
        /// <returns>入库结果</returns>
        public abstract Result BnAdd(List<bnUpdata> models);
        #endregion

        #region 寄售FH上传
        /// <summary>
        /// 寄售FH上传
        /// </summary>
        /// <param name="models">寄售FH数据</param>
        /// <returns>入库结果</returns>
        public abstract Result FHAdd(List<fhUpdata> models);
        #endregion

        #region 寄售IC入库上传
        /// <summary>
        /// 寄售IC入库上传
        /// </summary>
        /// <param name="models">寄售IC数据</param>
        /// <returns>入库结果</returns>
        public abstract Result IcAdd(List<icUpdata> models);
        #endregion

        #region 寄售MI上传
        /// <summary>
        /// 寄售MI上传
        /// </summary>
        /// <param name="models">寄售MI数据</param>
        /// <returns>入库结果</returns>
        public abstract Result MiAdd(List<miUpdata> models);
        #endregion

        #region 寄售MO上传
        /// <summary>
        /// 寄售MO上传
        /// </summary>
        /// <param name="models">寄售MO数据</param>
        /// <returns>入库结果</returns>
        public abstract Result MoAdd(List<moUpdata> models);
        #endregion

        #region 寄售TM销售上传
        /// <summary>
        /// 寄售TM销售上传
        /// </summary>
        /// <param name="models">寄售TM数据</param>
        /// <returns>入库结果</returns>
        public abstract Result TmAdd(List<tmHXUpdata> models);
        #endregion

        #region 寄售向徐州上传/向平度上传
        /// <summary>
        /// 寄售向徐州上传/向平度上传
        /// </summary>
        /// <param name="models">寄售向徐州数据</param>
        /// <returns>入库结果</returns>
        public abstract Result LsAdd(List<lsUpdata> models);
        #endregion

        #region 寄售TQ退场上传
        /// <summary>
        /// 寄售TQ退场上传
        /// </summary>
        /// <param name="models">寄售TQ数据</param>
        /// <returns>入库结果</returns>
        public abstract Result TQAdd(List<icUpdata> models);
        #endregion

        #region 寄售BT上传
        /// <summary>
        /// 寄售BT上传
        /// </summary>
        /// <param name="models">寄售BT数据</param>
        /// <returns>入库结果</returns>
        public abstract Result BTAdd(List<btUpdata> models);
        #endregion
    }
}
