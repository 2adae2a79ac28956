using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Sheet numbering in two forms: CommandInfo for batches and bool for direct writes.
    /// </summary>
    public interface ISheetNoManager
    {
        /// <summary>
        /// 检查当前绑定门店日期是否已经生成单号记录
        /// </summary>
        /// <returns></returns>
        bool Exist(int softid, string branch_jg, string jh_no, string oper_txt);

        /// <summary>
        /// 检查当前绑定门店日期是否已经生成单号记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Exists(pos_sheetnoParam model);

        /// <summary>
        /// 更新流水
        /// </summary>
        /// <returns></returns>
        CommandInfo Update(int softid, string branch_jg, string jh_no, string sheet_no, string oper_txt);

        /// <summary>
        /// This overload takes a numeric flow id instead of a full sheet number.
        /// </summary>
        CommandInfo Update(int softid, string branch_jg, string jh_no, int flowId, string oper_txt);

        /// <summary>
        /// 新增流水
        /// </summary>
        /// <returns></returns>
        CommandInfo Add(int softid, string branch_jg, string jh_no, string sheet_no, string oper_txt);

        /// <summary>
        /// This overload takes a numeric flow id instead of a full sheet number.
        /// </summary>
        CommandInfo Add(int softid, string branch_jg, string jh_no, int flowId, string oper_txt);

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Add(pos_sheetnoParam model);

        /// <summary>
        /// 获取当前单号最大流水号
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        int GetMaxSheet(pos_sheetnoParam model);

        /// <summary>
        /// 增加或更新一条记录
        /// </summary>
        /// <returns></returns>
        CommandInfo AddOrUpdate(int softid, string branch_jg, string jh_no, string sheet_no, string oper_txt);

        /// <summary>
        /// Unlike the string overload, this one runs at once and returns a bool.
        /// </summary>
        bool AddOrUpdate(int softid, string branch_jg, string jh_no, int flowId, string oper_txt);

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(pos_sheetnoParam model);


        /// <summary>
        /// oper_date is passed as a string, so its format must match what is stored.
        /// </summary>
        List<string> GetUpSheetNo(int softid,string oper_date);
    }
}
