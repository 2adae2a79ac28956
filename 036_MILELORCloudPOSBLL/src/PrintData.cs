/*
 * Carries the data a receipt print needs as one object. BasePrintDataParam takes the sale master,
 * detail lists, payments, member info and changed lines through its constructor. StdPrintDataParam
 * adds tastes, other members' points payments, a pending-order flag, the invoice QR text and
 * image, the print type and several amounts. Its constructor only forwards to the base, so those
 * extras are set afterwards through properties and otherwise keep their defaults.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MILELOR.Cloud.POS.BLL
{
    public class BasePrintDataParam
    {
        #region SomeBaseData

        public pos_master Master { set; get; }
        public List<pos_detail> ListDetail { set; get; }
        public List<pos_detail> PosDeailDest { set; get; }
        public List<pos_pay> ListPay { set; get; }
        public vip_infoResult VipInfo { set; get; }
        public List<pos_detail> ListChangeDetail { get; set; }
        #endregion

        /// <summary>
        /// 构造方法
        /// </summary>
        public BasePrintDataParam(pos_master master, List<pos_detail> listDetail, List<pos_detail> posDeailDest, List<pos_pay> listPay, vip_infoResult vipInfo, List<pos_detail> listChangeDetail)
        {
            // The lists are stored as given, not copied, so later changes by the caller show up in
            // the print data.
            this.Master = master;
            this.ListDetail = listDetail;
            this.PosDeailDest = posDeailDest;
            this.ListPay = listPay;
            this.VipInfo = vipInfo;
            this.ListChangeDetail = listChangeDetail;
        }
    }


    public class StdPrintDataParam : BasePrintDataParam
    {

        /// <summary>
        /// Holds taste rows of the shape GetTastePrintText filters by item_id and sheet_sort.
        /// </summary>
        public List<pos_detailtaste> ListDetailTaste { set; get; }

        /// <summary>
        /// 其他会员 用于支付消费 积分折换金额
        /// </summary>
        public List<vip_infoResult> ListPayVipInfo { set; get; }

        public bool IsPendingOrder { set; get; } = false;

        /// <summary>
        /// 预结单 小票需要打印的二维码链接
        /// </summary>
        public string InvoiceQrCode { set; get; } = string.Empty;

        /// <summary>
        /// Stays null until set; GetInvoiceQrCodeImage also yields null for blank text, so printing
        /// must allow a missing image.
        /// </summary>
        public Image QrCodeImg { set; get; } = null;

        public PrintType Print_Type { set; get; }

        /// <summary>
        /// 换菜,整单退前的异价信息
        /// </summary>
        public decimal ChangeTotalAmt { get; set; } = 0;

        /// <summary>
        /// 超斗抵现所需要的积分
        /// </summary>
        public decimal ChaoDouIntegral { get;set; }=0;
        public app_vipaddr VipAddr { get; set; }
        /// <summary>
        /// Adds nothing beyond the base constructor; every StdPrintDataParam-only property starts
        /// at its initializer value or its type default.
        /// </summary>
        public StdPrintDataParam(pos_master master, List<pos_detail> listDetail, List<pos_detail> posDeailDest, List<pos_pay> listPay, vip_infoResult vipInfo, List<pos_detail> listChangeDetail) : 
            base(master, listDetail, posDeailDest, listPay, vipInfo, listChangeDetail)
        {

        }
    }
}
