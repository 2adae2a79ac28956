using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Queue categories; it also exposes the table-status store.
    /// </summary>
    public interface ISortClsManager
    {
        /// <summary>
        /// 桌台状态
        /// </summary>
        IDeskRoomStatusManager DeskRoomStatusManager { get; }

        /// <summary>
        /// 根据更新时间，获取指定范围的数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        List<pos_sortcls> Get(int softid, int num);

        /// <summary>
        /// Every queue category of the tenant.
        /// </summary>
        List<pos_sortcls> Get(int softid);

        /// <summary>
        /// Filters by the filled fields of condition.
        /// </summary>
        List<pos_sortcls> Get(pos_sortcls condition);

        /// <summary>
        /// 获取指定排号区域的下次号码
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="num">桌台所在区域</param>
        /// <returns></returns>
        BizResult GetRownumNo(int softid, int num);

        #region 更新 bool Sortcls_Update(pos_sortcls SortInfo) ---

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="SortInfo">实体</param>
        /// <returns></returns>
        bool Sortcls_Update(pos_sortcls SortInfo);

        #endregion 更新 bool Sortcls_Update(pos_sortcls SortInfo) =====
    }
}
