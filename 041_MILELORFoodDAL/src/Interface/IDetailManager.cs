using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using System;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// 盒明细接口
    /// </summary>   	
    public interface IDetailManager
    {
        /// <summary>
        /// 口味
        /// </summary>
        IDetailtasteManager DetailtasteManager { get; }

        /// <summary>
        /// 做法
        /// </summary>
        IDetailcsManager DetailcsManager { get; }

        /// <summary>
        /// 退菜 退菜原菜 退菜做法
        /// </summary>
        /// <param name="detail"></param>
        CommandInfo Retire(pos_detail detail);

        /// <summary>
        /// 赠送删除菜 赠送做法
        /// </summary>
        /// <param name="detail"></param>
        List<CommandInfo> GiveList(pos_detail detail);

        /// <summary>
        /// 更新 整单折扣
        /// </summary>
        /// <param name="model"></param>
        /// <param name="Find"></param>
        /// <returns></returns>
        CommandInfo Update(pos_detail model, bool Find = false);

        /// <summary>
        /// Writes the returned and given-away quantities of one line in a single command.
        /// </summary>
        CommandInfo UpdateBackAndGive(pos_detail detail);
        /// <summary>
        /// 更新价格
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        CommandInfo EditItemPrice(pos_detail detail);

        /// <summary>
        /// 更新 整单折扣
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        CommandInfo UpdateDisPrc(pos_detail model);

        /// <summary>
        /// 加菜
        /// </summary>
        /// <param name="model"></param>
        /// <param name="sheetSort"></param>
        /// <returns></returns>
        CommandInfo Add(pos_detail model, int sheetSort);

        /// <summary>
        /// 加菜+做法
        /// </summary>
        /// <param name="model"></param>
        /// <param name="sheetNoNew"></param>
        /// <param name="sheetSort"></param>
        /// <param name="operDate"></param>
        /// <param name="deskNoNew"></param>
        /// <returns></returns>
        CommandInfo Add(pos_detail model, string sheetNoNew, int sheetSort, DateTime operDate, string deskNoNew);

        /// <summary>
        /// Removes a single line; the overload taking an order number removes the whole order.
        /// </summary>
        CommandInfo Delete(pos_detail detail);

        /// <summary>
        /// 获取明细现在序号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="BranchNo"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        int GetsheetSort(int? softid, string BranchNo, string time);

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="model"></param>
        /// <param name="sheetNoRet"></param>
        /// <param name="operDate"></param>
        CommandInfo Back(pos_detail model, string sheetNoRet, DateTime operDate);
        /// <summary>
        /// Returns a line picked by order number and line number, recording the time and reason.
        /// </summary>
        CommandInfo Back(int softid, string sheet_no, int sheet_sort, DateTime operDate, string retMemo);

        /// <summary>
        /// Returns part of a line: sub_qty is the quantity taken back from the line numbered
        /// org_sort.
        /// </summary>
        CommandInfo Back(int softid, string sheet_no, decimal sub_qty, decimal org_sort);
        /// <summary>
        /// 根据单号查询
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        List<pos_detail> Get(int softid, string sheetNo);

        /// <summary>
        /// 根据单号获取List
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        List<pos_detail> GetList(int softid, string sheetNo);

        /// <summary>
        /// 根据单号查询
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        List<pos_detail> Get(int softid, List<string> sheetNo);

        /// <summary>
        /// 获取最大菜品流水号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        int GetMaxSheetSort(int softid, string sheetNo);


        /// <summary>
        /// 点菜时修改服务员
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        CommandInfo UpdateSaleMan(pos_detail details);


        #region 撤单

        /// <summary>
        /// 整单删除（ 撤单）
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        CommandInfo Delete(int softid, string sheetNo);

        #endregion

        /// <summary>
        /// 设置口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <param name="pos_memo"></param>
        /// <returns></returns>
        CommandInfo SetMemo(int softid, string sheet_no, int sheet_sort, string pos_memo);


        /// <summary>
        /// Gives away give_qty of the line numbered org_sort, following the partial Back overload.
        /// </summary>
        CommandInfo Give(int softid, string sheet_no, decimal give_qty, decimal org_sort);


        /// <summary>
        /// Returns every line of one order, the same result type as Get and GetList.
        /// </summary>
        List<pos_detail> GetDetail(int softid, string sheetNo);


        #region Redis 操作
        /// <summary>
        /// 从redis获取数据
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        List<pos_detail> GetRedisData(int softid);
        #endregion
    }
}
