/*
 * Contract for an order's temporary sale tables. InsertTmpOrderInfo writes a whole PosSaleParam
 * and returns bool, while the per-row insert methods and Delete_Tmp return CommandInfo objects
 * instead. The read methods return the sale, or its taste data as a list or as a DataTable.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    public interface IDalPosSaleTmpManager
    {
        /// <summary>
        /// 向tmp插入数据
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        bool InsertTmpOrderInfo(PosSaleParam posSaleParam);

        CommandInfo Insert_Pos_detail_Tmp(pos_detail model, int sheetSort);

        /// <summary>
        /// Insert_Pos_detailcs_Tmp takes DetailsSort as well as sheetSort, Insert_Pos_detail_Tmp
        /// takes only sheetSort, and Insert_Pos_DetailTaste_Tmp takes neither.
        /// </summary>
        CommandInfo Insert_Pos_detailcs_Tmp(pos_detailcs modelcs, int sheetSort, int DetailsSort);

        CommandInfo Insert_Pos_DetailTaste_Tmp(pos_detailtaste modelTaste);

        //通过单号得到销售数据,用于界面显示数据;订单销售转大额转入界面上
        PosSaleParam GetSale_Tmp(int softid, string sheetNo);

        //通过单号获取当前单号口味信息
        List<pos_detailtaste> GetOrderTastes(int softid, string sheetNo);

        /// <summary>
        /// 获取口味DT
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        DataTable GetTastesTable(int softid, string sheetNo);

        /// <summary>
        /// Delete_Tmp takes sheet_no before softid, the reverse of the other methods here, and
        /// returns a list of CommandInfo rather than a single one.
        /// </summary>
        List<CommandInfo> Delete_Tmp(string sheet_no, int softid);
    }
}
