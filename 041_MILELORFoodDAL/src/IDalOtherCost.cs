/*
 * Declares sundry charges on a sheet. Insert returns a CommandInfo for one amount, and GetMoney
 * returns one decimal for the sheet; pos_type defaults to "TI" in both.
 */
using MILELOR.Food.Model;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL
{
    public interface IDalOtherCost
    {

        /// <summary>
        /// 插入杂项费
        /// </summary>
        CommandInfo Insert(int softid, string sheetNo, decimal amt, string pos_type = "TI");

        /// <summary>
        /// 查询某单据多个杂项费金额
        /// </summary>
        decimal GetMoney(int softid, string sheetNo, string pos_type = "TI");

    }
}
