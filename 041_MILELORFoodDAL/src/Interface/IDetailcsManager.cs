using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// 做法
    /// </summary>
    public interface IDetailcsManager
    {
        /// <summary>
        /// 点菜新增做法
        /// </summary>
        /// <param name="modelcs"></param>
        /// <param name="sheetSort"></param>
        /// <param name="DetailsSort"></param>
        /// <returns></returns>
        CommandInfo Add(pos_detailcs modelcs, int sheetSort, int DetailsSort);

        /// <summary>
        /// 新增做法
        /// </summary>
        /// <param name="modelcs"></param>
        /// <returns></returns>
        CommandInfo Add(pos_detailcs modelcs);

        /// <summary>
        /// 挂起新增做法
        /// </summary>
        /// <param name="modelcs"></param>
        /// <param name="sheetNoNew"></param>
        /// <param name="sheetSort"></param>
        /// <param name="ChildArray"></param>
        /// <param name="Child_sort"></param>
        CommandInfo Add(pos_detailcs modelcs, string sheetNoNew, int sheetSort, string[] ChildArray, string Child_sort);

        /// <summary>
        /// 点菜结账退菜后数据更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        CommandInfo Update(pos_detailcs model);

        /// <summary>
        /// 退菜(做法流水号)
        /// </summary>
        /// <param name="modelcs"></param>
        /// <returns></returns>
        CommandInfo Delete(pos_detailcs modelcs);

        /// <summary>
        /// 整单退菜
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        CommandInfo Delete(int softid, string sheetNo);

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="detailcs"></param>
        /// <param name="sheetNoRet"></param>
        CommandInfo Back(pos_detailcs detailcs, string sheetNoRet);

        /// <summary>
        /// Lists the cooking methods attached to one line, picked by order number and line number.
        /// </summary>
        List<pos_detailcs> Get(int softid, string sheetNo, int sheet_sort);

        /// <summary>
        /// 获取明细做法最大号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="sheetSort"></param>
        /// <returns></returns>
        int GetMaxChildSort(int softid, string sheetNo, int sheetSort);
    }
}
