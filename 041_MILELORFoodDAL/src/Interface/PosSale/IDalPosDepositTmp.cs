using MILELOR.Food.Model;
using System.Collections.Generic;
using DbUtility = MILELOR.DBUtility;

namespace MILELOR.Food.DAL.Interface.PosSale
{
    /// <summary>
    /// 押金操作
    /// </summary>
    public interface IDalPosDepositTmp
    {
        /// <summary>
        /// 查询押金
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        PageQueryResult<pos_deposit> GetListPos_Deposit(pos_deposit param);
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Insert(pos_deposit model);

        /// <summary>
        /// Builds the insert without running it, so the caller can batch it with other commands in
        /// one transaction.
        /// </summary>
        DbUtility.CommandInfo InsertCommand(pos_deposit model);

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Updata(pos_deposit model);

        /// <summary>
        /// Same role as InsertCommand, for the update.
        /// </summary>
        DbUtility.CommandInfo UpdateCommand(pos_deposit model);
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Delete(pos_deposit model);

        /// <summary>
        /// Same role as InsertCommand, for the delete.
        /// </summary>
        DbUtility.CommandInfo DeleteCommand(pos_deposit model);

        /// <summary>
        /// Updates the deposit when it already exists and inserts it when it does not.
        /// </summary>
        bool InsertOrUpdate(pos_deposit model);

        /// <summary>
        /// 生成实际单据 按明细生成
        /// pos_deposit 对于的预定模型
        /// </summary>
        /// <returns></returns>
        List<DbUtility.CommandInfo> ToDeposit(pos_deposit param);
        /// <summary>
        /// 押金数量
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="softid"></param>
        /// <returns></returns>
        int GetCount(int softid, string sheet_no);
    }
}
