/*
 * Declares pos_deposit access: insert, update, approve and delete, GetMaxSheet_Sort for per-sheet
 * sort numbers, BaseAmt lists, and paged reads. Insert and approval each exist twice: as bool
 * methods, and as InsertCommand and GetApprovecmd, which return CommandInfo objects.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPosDeposit
    {
        /// <summary>
        /// Both amount reads take several sheet numbers packed into one string rather than a
        /// collection.
        /// </summary>
        List<BaseAmt> GetOldDepositAmt(int softid, string sheetnos);

        List<BaseAmt> GetDepositAmt(int softid, string sheetnos);
        bool Exists(pos_deposit model);
        /// <summary>
        /// 备用金的事物方法
        /// </summary>
        CommandInfo InsertCommand(pos_deposit model);

        bool Insert(pos_deposit model);

        int GetMaxSheet_Sort(pos_deposit model);

        bool Approve(pos_deposit model);

        bool Update(pos_deposit model);

        CommandInfo GetApprovecmd(pos_deposit model);

        PageQueryResult<pos_deposit> GetListPos_Deposit(pos_deposit param);

        bool Delete(pos_deposit model);

        PageQueryResult<pos_deposit> GetPos_DepositBySheeNo(pos_deposit param);

        PageQueryResult<pos_deposit> GetList(pos_deposit param);
    }
}
