/*
 * Declares builders of kitchen print commands. Each member returns one or more CommandInfo objects
 * rather than a result flag. Inputs are either a whole PosSaleParam with a PrintType, or a printer
 * id with a list of pos_detail rows and a print type string. isKCMode is optional and false by
 * default. GetMaster yields the command for one print sheet master record.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    public interface IDalKitchenPrint
    {
        /// <summary>
        /// 获取菜品在厨房打印机中打印的命令
        /// </summary>
        List<CommandInfo> GetPrintLst(PosSaleParam posSaleParam, PrintType printType);

        /// <summary>
        /// 获取菜品汇总厨房打印命令
        /// </summary>
        List<CommandInfo> GetPrintTotalCook(PosSaleParam posSaleParam, PrintType printType);

        /// <summary>
        /// 获取菜品清单打印
        /// </summary>
        List<CommandInfo> GetPrintTotalList(string printId, List<pos_detail> details, string printType);

        /// <summary>
        /// 获取备餐单打印
        /// </summary>
        List<CommandInfo> GetPrintPrepareMeal(PosSaleParam posSaleParam, bool isKCMode = false);

        /// <summary>
        /// 获取菜品厨房打印命令
        /// </summary>
        List<CommandInfo> GetPrintCook(PosSaleParam posSaleParam, PrintType printType, bool isKCMode = false);

        /// <summary>
        /// 获取菜品厨房打印命令-即起
        /// </summary>
        List<CommandInfo> GetPrintDetailList(string printId, List<pos_detail> details, string printType, PosSaleParam posSaleParam = null, bool isKCMode = false);

        /// <summary>
        /// 插入打印单主记录
        /// </summary>
        CommandInfo GetMaster(int softid, string sheetNo, string drNo, string sectNo, string serviceMan, string branchJg, string printType, string printId);

        /// <summary>
        /// 获取通知厨房的菜品打印命令
        /// </summary>
        List<CommandInfo> GetNotifyPrintLst(string printId, List<pos_detail> details, string printType, string oper_id);
    }
}
