/*
 * Receipt printing entry point that unpacks a StdPrintDataParam into the positional arguments of
 * the longer PrintDataBak overload and returns that overload's result.
 */
using System.Collections.Generic;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizSale 
    {
        /// <summary>
        /// 小票打印
        /// </summary>
        public bool PrintDataBak(StdPrintDataParam param, ref string errMsg)
        {
            // The cast gives the null argument a definite type for overload resolution, and errMsg
            // is passed by ref so the inner overload's error text reaches the caller.
            return this.PrintDataBak(param.Master, param.ListDetail, param.ListPay, param.VipInfo, param.QrCodeImg, param.ListDetailTaste, ref errMsg, param.Print_Type, (List<pos_detail>)null, param.VipAddr, param.ListChangeDetail,param.ChangeTotalAmt, param.IsPendingOrder,param.InvoiceQrCode,param.ChaoDouIntegral,param.ListPayVipInfo);
        }

    }
}
