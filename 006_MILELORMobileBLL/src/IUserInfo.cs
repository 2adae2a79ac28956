using System.Data.SqlClient;

using System.ServiceModel;

using System.Net.NetworkInformation;



using MILELOR.Mobile.Model;



namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public abstract class IUserInfo
    {
        #region 用户自动登录
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract LoginUserResult SerHostLogin(LoginUserParam param);

        /// <summary>
        /// 根据IMEI鉴权权限
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract ExeResult AuthorizationCheck(AuthorizationCheckParam param);
        /// <summary>
        /// Takes the same AuthorizationCheckParam and returns the same ExeResult as
        /// AuthorizationCheck, so the signature does not tell the two checks apart. Callers must
        /// choose between them by name. Both are abstract, so every concrete subclass has to
        /// implement both, even if one just forwards to the other. Renaming or removing either one
        /// breaks every subclass and every caller that binds to that name.
        /// </summary>
        public abstract ExeResult AuthorizationCheck2(AuthorizationCheckParam param);
        /// <summary>
        /// 获取登录人数
        /// </summary>
        /// <returns></returns>
        public abstract int GetOperCount();
        #endregion

        #region 用户管理

        /// <summary>
        /// 获取客户端登陆用户信息
        /// </summary>
        /// <param name="param">入参</param>
        /// <returns></returns>
        public abstract Result GetOperInfoList(GetOperInfoParam param);



        /// <summary>
        /// 增加客户端用户
        /// </summary>
        /// <param name="param">入参</param>
        /// <returns></returns>
        public abstract Result InsertOperator(YdOperatorParam param);

        /// <summary>
        /// 删除客户端用户
        /// </summary>
        /// <param name="param">入参</param>
        /// <returns></returns>
        public abstract Result DeleteOper(GetOperInfoParam param);
        #endregion

        #region Dropdown管理方法

        /// <summary>
        /// 查询机构列表
        /// </summary>
        /// <param name="param">入参</param>
        /// <returns></returns>
        public abstract Result SelectBranchList(RParam param);
        #endregion

        #region 加密狗代理

        /// <summary>
        /// 获取加密狗信息
        /// </summary>
        /// <returns>序列号</returns>
        public abstract Result GetDongle();

        #endregion

        #region 安装软狗/激活卡/

        /// <summary>
        /// 安装客储系统软狗
        /// </summary>
        /// <param name="id">卡id</param>
        /// <param name="type">1：客户端  2：后台</param>
        public abstract Result CardAddlenReal(string id, string type);
        /// <summary>
        /// 查询授权
        /// </summary>
        /// <param name="param">入参</param>
        /// <returns>客户机信息</returns>
        public abstract Result QueryAuthorization(QueryAuthorizationParam param);
        /// <summary>
        /// 执行授权
        /// </summary>
        /// <param name="param">入参</param>
        /// <returns>Result</returns>
        public abstract Result ExecAuthorization(QueryAuthorizationParam param);
        /// <summary>
        /// 删除授权
        /// </summary>
        /// <param name="param">入参</param>
        /// <returns>Result</returns>
        public abstract Result DelAuthorization(DelAuthorizationParam param);
        /// <summary>
        /// 获取License信息
        /// </summary>
        /// <param name="param">入参</param>
        /// <returns>Result</returns>
        public abstract Result ExecLicenseInfo(ExecLicenseParam param);

        #endregion

        /// <summary>
        /// 记录签退Log
        /// </summary>
        /// <param name="param">入参</param>
        /// <returns></returns>
        public abstract Result ExecOperatorLog(QianTaiLoginParam param);
    }
}
