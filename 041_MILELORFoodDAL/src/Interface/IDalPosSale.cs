/*
 * Declares the sale-sheet data layer: writing sales and payments, settling and reversing bills,
 * returns, deletion, and reads of sale masters and details by sheet number or date. Most calls
 * take one PosSaleParam that carries the sale, and delivery, bar pay, O2O cook printing and weight
 * updates have their own methods. DeleteSheetNo, WeCharInsert and Sheet_NoHC return CommandInfo
 * objects instead of result flags. BackAccount, RetSale, DeliveryRetSale and several later calls
 * report through a BizResult.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPosSale
    {
        bool Insert(PosSaleParam posSaleParam);

        int GetSheetFlow(int softid, string branchNo, string sheetNo);

        /// <summary>
        /// The date arrives as a string rather than a DateTime.
        /// </summary>
        List<string> GetPassTimeSheetNo(int softid, string date);

        void SavaPay(PosSaleParam posSaleParam);

        void FootTheBill(PosSaleParam posSaleParam);

        bool SaveAccount(PosSaleParam posSaleParam);

        BizResult BackAccount(PosSaleParam posSaleParam);

        PosSaleParam GetSale(int softid, string sheetNo);

        /// <summary>
        /// 删除超过十天的销售主单
        /// </summary>
        void DeleteSaleBak(int softid);

        /// <summary>
        /// This overload takes a DateTime and returns a PosSaleAll, unlike the sheet-number
        /// overload, which returns one PosSaleParam.
        /// </summary>
        PosSaleAll GetSale(int softid, DateTime date);

        PosSaleAll GetSaleFromOpenDate(int softid, DateTime date);

        /// <summary>
        /// Both detail reads take several sheet numbers packed into a single string.
        /// </summary>
        List<pos_detail> GetSaleDetailList(int softid, string sheet_nos);

        List<pos_detail> GetSaleDetail(int softid, string sheet_nos);

        /// <summary>
        /// The page size comes back through the out parameter beside the returned master list.
        /// </summary>
        List<pos_master> GetMasterLst(PosSaleParam condition, out int iPageSize);

        void SaleStateEdit(List<pos_detail> details);

        bool UpdateDisPrc(PosSaleParam posSaleParam);

        bool UpdateBanqueDisPrc(PosSaleParam posSaleParam);

        /// <summary>
        /// RetSale takes only the pos_master, not a full PosSaleParam.
        /// </summary>
        BizResult RetSale(pos_master master);

        void UpdateSale(PosSaleParam posSaleParam);

        bool QuickPay(PosSaleParam posSaleParam);

        void Delete(PosSaleParam posSaleParam);

        List<CommandInfo> DeleteSheetNo(PosSaleParam posSaleParam);

        void DeliveryQuickPay(PosSaleParam posSaleParam);

        BizResult DeliveryRetSale(pos_master master);

        void DeliverySavaPay(PosSaleParam posSaleParam);

        DataTable GetHCDate(pos_hcflow condition);

        PageQueryResult GetHCInfoDate(pos_hcflow condition);

        PageQueryResult Select_HCInfoDate(pos_hcflow condition);

        void DeleteHCInfo(pos_hcflow condition);

        CommandInfo Sheet_NoHC(int softid, string sheet_no, string oper_id);

        bool QJ(PosSaleParam posSaleParam);

        /// <summary>
        /// 口碑、微信、宅配扣库存商品数量，返回信息都为咨询、帮助
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <param name="sErrCode">0000:成功，其它都为失败,</param>
        /// <returns></returns>
        List<bi_itemnothingParam> IOSAndroidInsert(PosSaleParam posSaleParam, out string sErrCode, bool Find = true);

        BizResult O2O_CookPrint(PosSaleParam posSaleParam);

        /// <summary>
        /// 修改口碑重量值
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        BizResult RetireItem(PosSaleParam posSaleParam);

        /// <summary>
        /// msg is an out string set alongside the returned command list, and isKC is a
        /// caller-chosen flag.
        /// </summary>
        List<CommandInfo> WeCharInsert(PosSaleParam posSaleParam, bool isKC,out string msg);

        void UpdateWeight(PosSaleParam posSaleParam);

        /// <summary>
        /// 微信买单
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        BizResult BarPay(PosSaleParam posSaleParam);

        bool BarSavePay(PosSaleParam posSaleParam);

        /// <summary>
        /// 微信食品公司，更新单据
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        BizResult UpdateSalePay(PosSaleParam posSaleParam);
    }
}
