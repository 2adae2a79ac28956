using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Row-level sheet numbering for each branch and date.
    /// </summary>
    public interface ISheetNo
    {
        /// <summary>
        /// 检查当前绑定门店日期是否已经生成单号记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Exists(pos_sheetnoParam model);

        /// <summary>
        /// 获取当前单号最大流水号
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int GetMaxSheet(pos_sheetnoParam model);

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Add(pos_sheetnoParam model);

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(pos_sheetnoParam model);


        /// <summary>
        /// 检查sheet_no是否在pos_t_sheetno中存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        bool ExistsSheet_No(int softid, string sheet_no);
    }
}
