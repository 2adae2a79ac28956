using System;
using System.Text;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizSale
    {
        /// <summary>
        /// 打印会员次卡/套卡小票 (042 FrmCKRefund, FrmTKAdd): the member's number and name, the
        /// lines the caller built, then operator, time and the blank feed lines, as the member
        /// recharge receipt prints them.
        /// </summary>
        public bool PrintVipData(string title, string vipNo, string vipName, StringBuilder sPrint)
        {
            bool result = false;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("会员编号:{0} \n", vipNo);
                sb.AppendFormat("会员名称:{0} \n", vipName);
                sb.Append(sPrint.ToStringEx());
                sb.AppendFormat("操作员:{0} \n", SysPara.operId);
                sb.AppendFormat("时间:{0} \n", DateTimeEx.GetNowLongDate);
                for (int i = 0; i < SysPara.Instance.setupPrintSet.PrintLine; i++)
                {
                    sb.Append(".\n");
                }
                string errMsg = string.Empty;
                result = Printer.Print(title, sb.ToString(), null, ref errMsg);
                if (!result && !string.IsNullOrWhiteSpace(errMsg))
                    Log.Error(title + "打印失败：" + errMsg);
            }
            catch (Exception ex)
            {
                Log.Error(title + "打印异常：", ex);
            }
            return result;
        }
    }
}
