using MILELOR.Food.Model;
using MILELOR.Food.Model.Upgrade;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL.Interface.System
{
    /// <summary>
    /// System settings, held both for headquarters per branch and locally on the terminal.
    /// </summary>
    public interface IDalSystem
    {

        #region 总部环境参数
        /// <summary>
        /// 获取机构环境参数
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        List<sys_system_branchParam> GetModels(int? softid, string branchNo);

        /// <summary>
        /// 获取所有机构环境参数（除启齐）
        /// </summary>
        /// <returns></returns>
        List<sys_systemParam> GetModel(int? softid, string branchNo);

        /// <summary>
        /// 获取环境变量
        /// </summary>
        /// <returns></returns>
        object GetModel(int softid, string branchNo, string sysId);

        /// <summary>
        /// 修改环境参数
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        bool Update(List<sys_system_branchParam> models);

        /// <summary>
        /// Takes only the system id, so it acts on every branch of that system.
        /// </summary>
        bool UpdateCmtrans(int softid);
        /// <summary>
        /// 添加机构环境参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        bool Add(sys_systemParam param);
        /// <summary>
        /// Adds settings at terminal level rather than branch level.
        /// </summary>
        bool AddJh(sys_systemParam param);

        #endregion

        #region 本地环境参数
        /// <summary>
        /// 获取环境变量
        /// </summary>
        /// <returns></returns>
        object LocalGetModel(int? softid, string branch_no, string sysId);
        /// <summary>
        /// 修改环境参数
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        bool LocalUpdate(List<sys_localsystemParam> models);

        /// <summary>
        /// Local settings as a DataTable; a null softid takes the nullable path used by
        /// LocalGetModel.
        /// </summary>
        DataTable LocalGetModels(int? softid, string branch_no);

        /// <summary>
        /// Reads one setting value by system id and setting id, with no branch.
        /// </summary>
        string GetValue(int softid, string systemid);

        /// <summary>
        /// Returns false when no upgrade applies; the list is filled through the out parameter.
        /// </summary>
        bool GetUpgrade(int softid, string sys_id, out List<UpgradeParam> upgrades);
        /// <summary>
        /// Records the version now installed for this setting id.
        /// </summary>
        bool Update(int softid, string sys_id, string item_ver);
        /// <summary>
        /// Updates an existing setting and inserts it when it is missing.
        /// </summary>
        bool AddOrUpdate(sys_systemParam param);
        #endregion
    }
}
