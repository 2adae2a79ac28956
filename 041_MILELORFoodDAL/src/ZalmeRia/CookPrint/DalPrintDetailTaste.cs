using System.Collections.Generic;
using MILELOR.Food.DAL.Interface;
namespace MILELOR.Food.DAL.ZalmeRia.CookPrint
{
    /// <summary>
    /// 打印口味连接类
    /// </summary>
    public class DalPrintDetailTaste : PrintDetailTasteCommon, IDalPrintDetailTaste
    {
        /// <summary>
        /// 获取打印口味信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetno"></param>
        /// <param name="sheetsort"></param>
        /// <returns></returns>
        public List<Model.pos_detailtaste> GetPrintDetailTaste(int softid, string sheetno, int sheetsort)
        {
            return Manager.PrintDetailTasteManager.GetPrintDetailTaste(softid, sheetno, sheetsort);
        }

        /// <summary>
        /// 口味数量
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetQtyDou(Model.pos_detailtaste model)
        {
            return Manager.PrintDetailTasteManager.GetQtyDou(model);
        }
    }
}
