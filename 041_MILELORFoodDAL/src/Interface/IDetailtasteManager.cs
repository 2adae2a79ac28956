using MILELOR.Food.Model;
using MILELOR.DBUtility;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// 菜品口味
    /// </summary>
    public interface IDetailtasteManager
    {
        #region 菜口味
        /// <summary>
        /// 根据单号获取菜口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        List<pos_detailtaste> GetOrderTastes(int softid, string sheetNo);

        /// <summary>
        /// 根具体明细流水获取口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        List<pos_detailtaste> GetOrderTastes(int softid, string sheet_no, int sheet_sort);
        /// <summary>
        /// 点菜结账退菜后数据更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        CommandInfo Update(pos_detailtaste model);
        /// <summary>
        /// 修改金额
        /// </summary>
        /// <param name="itemTaste"></param>
        /// <returns></returns>
        CommandInfo UpdateAmt(pos_detailtaste itemTaste);

        /// <summary>
        /// Builds the insert command; it runs only when the caller executes it, usually in a batch.
        /// </summary>
        CommandInfo Add(pos_detailtaste modelTaste);

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="taste"></param>
        CommandInfo Delete(pos_detailtaste taste);

        /// <summary>
        /// 整单退菜
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        CommandInfo Delete(int softid, string sheetNo);


        /// <summary>
        /// Copies the taste onto the return order sheetNoRet.
        /// </summary>
        CommandInfo Back(pos_detailtaste model, int softid, string sheetNoRet);
        #endregion
    }
}
