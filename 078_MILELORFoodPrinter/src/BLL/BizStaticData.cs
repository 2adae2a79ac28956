using System.Collections.Generic;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.Printer.BLL
{
    /// <summary>
    /// 静态数据
    /// </summary>
    public static class BizStaticData
    {
        /// <summary>
        /// 打印类型 多个类型已；号隔开
        /// eg;01;02实体打印和预览打印
        /// </summary>
        public static Dictionary<string, bi_printinfoParam> PrintStyle = new Dictionary<string, bi_printinfoParam>();
    }
}
