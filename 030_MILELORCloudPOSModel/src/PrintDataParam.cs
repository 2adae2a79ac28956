/*
 * Collects one receipt's data into a single object: the master record, the detail, pay and taste
 * lists, member details, address, a QR image, the print type and two amount totals. The long
 * constructor assigns each argument to its matching property. The parameterless one leaves the
 * reference members null, except InvoiceQrCode.
 */
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using System.Drawing;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 小票数据
    /// </summary>
    public class PrintDataParam
    {
        /// <summary>
        /// The initializer gives false, and the full constructor overwrites it with isPendingOrder.
        /// </summary>
        public bool IsPendingOrder { get; set; } = false;

        /// <summary>
        /// Starts as an empty string, but the full constructor assigns invoiceQrCode as passed, so
        /// it can still end up null.
        /// </summary>
        public string InvoiceQrCode { get; set; } = string.Empty;

        /// <summary>
        /// Leaves Master, the lists, VipInfo, QrCodeImg and VipAddr null and the decimals at 0, so
        /// callers must set whatever they later read.
        /// </summary>
        public PrintDataParam() { }

        /// <summary>
        /// Argument order matters: listDetail and listChangeDetail are both List&lt;pos_detail&gt;,
        /// so swapping them compiles without error.
        /// </summary>
        public PrintDataParam(pos_master master, List<pos_detail> listDetail, List<pos_pay> listPay, vip_infoResult vipInfo, List<pos_detail> listChangeDetail, List<pos_detailtaste> listDetailTaste, List<vip_infoResult> listPayVipInfo, Image qrCodeImg, PrintType print_Type, app_vipaddr vipAddr,decimal changeTotalAmt,decimal chaoDouIntegral , bool isPendingOrder,string invoiceQrCode)
        {
            this.Master = master;
            this.ListDetail = listDetail;
            this.ListPay = listPay;
            this.VipInfo = vipInfo;
            this.ListChangeDetail = listChangeDetail;
            this.ListDetailTaste = listDetailTaste;
            this.ListPayVipInfo = listPayVipInfo;
            // The Image is stored by reference, so disposing it elsewhere also affects this
            // object.
            this.QrCodeImg = qrCodeImg;
            this.Print_Type = print_Type;
            this.VipAddr = vipAddr;
            this.ChangeTotalAmt = changeTotalAmt;
            this.ChaoDouIntegral = chaoDouIntegral;
            this.IsPendingOrder = isPendingOrder;
            this.InvoiceQrCode = invoiceQrCode;
        }

        public pos_master Master { get; set; }
        public List<pos_detail> ListDetail { get; set; }
        public List<pos_pay> ListPay { get; set; }
        public vip_infoResult VipInfo { get; set; }
        public List<pos_detail> ListChangeDetail { get; set; }
        public List<pos_detailtaste> ListDetailTaste { get; set; }
        public List<vip_infoResult> ListPayVipInfo { get; set; }
        /// <summary>
        /// 图片信息
        /// </summary>
        public Image QrCodeImg { get; set; }

        /// <summary>
        /// Print_Type is a value type and is 0 after the parameterless constructor until assigned.
        /// </summary>
        public PrintType Print_Type { get; set; }

        public app_vipaddr VipAddr { get; set; }
        /// <summary>
        /// 套餐付款总金额
        /// </summary>
        public decimal ChangeTotalAmt { get; set; } = 0;
        /// <summary>
        /// 超兜套餐积分
        /// </summary>
        public decimal ChaoDouIntegral { get; set; } = 0;

    }
}
