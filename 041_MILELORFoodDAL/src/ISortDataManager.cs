using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Queue numbers issued at a branch, by date and area.
    /// </summary>
    public interface ISortDataManager
    {
        /// <summary>
        /// 时段
        /// </summary>
        IDalSectInfo DalSectInfo { get; }

        /// <summary>
        /// 排序
        /// </summary>
        ISortClsManager SortClsManager { get; }

        #region 新增 bool Add(pos_sortdata_local _sortData) ---

        /// <summary>
        /// 新增指定排号区域的数据
        /// </summary>
        /// <param name="SortInfo"></param>
        /// <returns></returns>
        bool Add(pos_sortdata_local SortInfo, string sort_date);

        /// <summary>
        /// 新增指定排号区域的数据
        /// </summary>
        /// <param name="SortInfo"></param>
        /// <returns></returns>
        bool Add(pos_sortdata_local SortInfo, ref string msg);

        /// <summary>
        /// 获取本地机器路径
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sortcls_no"></param>
        /// <param name="rownum_no"></param>
        /// <param name="sort_date"></param>
        /// <returns></returns>
        string Local(int softid, string branch_jg, string sortcls_no, string rownum_no, string sort_date);

        /// <summary>
        /// The form with no sort_date leaves the date to the implementation.
        /// </summary>
        string Local(int softid, string branch_jg, string sortcls_no, string rownum_no);

        #endregion 新增 bool Add(pos_sortdata_local _sortData) =====

        /// <summary>
        /// sort_date picks which day's row is updated.
        /// </summary>
        bool Update(pos_sortdata_local SortInfo, string sort_date);

        /// <summary>
        /// The form with no sort_date leaves the date to the implementation.
        /// </summary>
        bool Update(pos_sortdata_local SortInfo);

        /// <summary>
        /// 获取当前门店指定时间指定区域的号码信息
        /// </summary>
        /// <param name="SortInfo">pos_sortdata_local</param>
        /// <param name="sort_date">指定时间</param>
        /// <returns></returns>
        BizResult GetRownumNo(pos_sortdata_local SortInfo, out string sort_date);

        /// <summary>
        /// All queue rows of one branch for the given date.
        /// </summary>
        List<pos_sortdata_local> Get(int softid, string branch_jg, string sort_date);

        /// <summary>
        /// The form with no sort_date leaves the date to the implementation.
        /// </summary>
        List<pos_sortdata_local> Get(int softid, string branch_jg);
        /// <summary>
        /// Checks one queue number within a branch; the date is not passed.
        /// </summary>
        bool Exist(int softid, string branch_jg, string rownum_no);
    }
}
