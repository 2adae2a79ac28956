using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// Order number counters, per system and order type.
    /// </summary>
    public interface ISysSheetFlow
    {
        /// <summary>
        /// 更新单据流水号
        /// </summary>
        /// <returns></returns>
        bool GetSql_sys_sheet_flow_Updata(int softid, string sheet_id, string sheet_date);

        /// <summary>
        /// 查询最大单据流水号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        PageQueryResult<sys_sheet_flowParam> GetMaxSys_sheet_flowParam(sys_sheet_flowParam param);
    }
}
