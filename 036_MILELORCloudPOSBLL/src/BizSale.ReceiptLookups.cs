/*
 * Supplies the receipt-side lookups and text helpers for a sale. The payment helpers take one
 * value from the first payment of a given pay_way, and the data wrappers pass SysPara.softid to
 * DalSale. Query results are mapped row by row from DataTable columns into model lists. Taste and
 * footer text is wrapped to the page width, either by character count through GetStrLine or by
 * measured font width through PrinterHelper.SplitRow. Invoice QR text becomes an image through
 * QRCoder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using QRCoder;

namespace MILELOR.Cloud.POS.BLL
{
    public partial class BizSale
    {
        /// <summary>
        /// Measuring surface for the print layout, as in BizDeal.
        /// </summary>
        private Bitmap bmp = new Bitmap(500, 10000);

        /// <summary>
        /// Takes trade_no from the first payment whose pay_way is "300" and masks it. For example,
        /// "1234567890123" becomes "12********0123". Values of six characters or fewer, and an
        /// empty result when no such payment exists, come back unmasked.
        /// </summary>
        private string GetBankCard(List<pos_pay> pays)
        {
            string payinfo = string.Empty;
            foreach (pos_pay item in pays)
            {
                if (item.pay_way != "300")
                {
                    continue;
                }
                payinfo = item.trade_no;
                break;
            }
            if (!string.IsNullOrWhiteSpace(payinfo) && payinfo.Length > 6)
            {
                payinfo = payinfo.Substring(0, 2) + "********" + payinfo.Substring(payinfo.Length - 4, 4);
            }
            return payinfo;
        }

        /// <summary>
        /// Returns pay_memo of the first payment with pay_way "502", or an empty string when there
        /// is none. Later matches are ignored.
        /// </summary>
        private string GetVPayOrderNo(List<pos_pay> pays)
        {
            string payinfo = string.Empty;
            foreach (pos_pay item in pays)
            {
                if (item.pay_way != "502")
                {
                    continue;
                }
                payinfo = item.pay_memo;
                break;
            }
            return payinfo;
        }

        /// <summary>
        /// Taste text of one sale line (item id and sheet_sort), split to the page width, one
        /// line per row.
        /// </summary>
        private string GetTastePrintText(List<pos_detailtaste> detailTastes, int item_id, int sheetSort)
        {
            var printTexts = new StringBuilder();
            // Sums add_range over the matching tastes for the "加价" figure. A null add_range makes
            // .Value throw, and the catch below then logs the error and returns the text built so
            // far, unsplit.
            decimal addRance = 0;
            try
            {
                if (detailTastes != null)
                {
                    // Tastes belong to a line only when both item_id and sheet_sort match, so the
                    // same item on two sale lines keeps separate tastes.
                    var currentTastes = detailTastes.Where(p => p.item_id == item_id && p.sheet_sort == sheetSort);
                    if (currentTastes != null && currentTastes.Count() > 0)
                    {
                        printTexts.Append("口味做法:");
                        foreach (var taste in currentTastes)
                        {
                            printTexts.AppendFormat(" {0},", taste.taste_name);
                            addRance += taste.add_range.Value;
                        }

                        // For two tastes priced 1.5 and 2, the text ends " 甲, 乙,加价:3.50". The
                        // trailing comma of the last taste is kept.
                        printTexts.AppendFormat("加价:{0}", addRance.ToString("0.00"));
                    }

                    //调用均分处理
                    var textArray = GetStrLine(Utils.ToStringEx(printTexts));
                    // The builder is replaced so that the result holds only the split rows, each
                    // ending in "\n".
                    printTexts = new StringBuilder();
                    foreach (var str in textArray)
                    {
                        printTexts.Append(str + "\n");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSale), ex);
            }
            var result = Utils.ToStringEx(printTexts);
            return result;
        }

        /// <summary>
        /// 是否存在该单号
        /// </summary>
        public bool Exists(string sheetNo)
        {
            // The check is scoped to this terminal's softid, so the same sheet number under
            // another softid does not count.
            return new DalSale().Exists(SysPara.softid, sheetNo);
        }

        /// <summary>
        /// 删除销售备份数据
        /// </summary>
        public void DelSaleBak()
        {
            new DalSale().DelSaleBak(SysPara.softid);
        }

        /// <summary>
        /// 口味做法: the tastes of one line (sheet_no, sheet_sort, item_id) of this terminal.
        /// </summary>
        public List<pos_detailtaste> DetailTasteQuery(pos_detailtasteParam param)
        {
            List<pos_detailtaste> lst = new List<pos_detailtaste>();
            // This overwrites softid on the caller's param object, so whatever softid the caller
            // set is replaced by this terminal's.
            param.softid = SysPara.softid;
            DataTable dt = new DalSale().Select(param);
            foreach (DataRow row in dt.Rows)
            {
                pos_detailtaste taste = new pos_detailtaste();
                taste.softid = Utils.ToIntEx(row["softid"]);
                taste.item_id = Utils.ToIntEx(row["item_id"]);
                taste.taste_no = Utils.ToStringEx(row["taste_no"], false);
                taste.taste_name = Utils.ToStringEx(row["taste_name"], false);
                taste.taste_type = Utils.ToStringEx(row["taste_type"], false);
                // sheet_no is not copied back from the row; the taste records carry softid,
                // item_id and sheet_sort for matching.
                taste.add_range = Utils.ToDecimal(row["add_range"]);
                taste.sheet_sort = Utils.ToIntEx(row["sheet_sort"]);
                lst.Add(taste);
            }
            return lst;
        }

        /// <summary>
        /// 获取商品称重信息
        /// </summary>
        public List<pos_spec_detail> GetSpecPagDetail(string sheetNo, int sheet_sort, int packNo)
        {
            return new DalSale().GetSpecPagDetail(SysPara.softid, sheetNo, sheet_sort, packNo);
        }

        /// <summary>
        /// 获取单据类型
        /// </summary>
        public DataTable GetSheetType(string sheet_no)
        {
            return new DalSale().GetSheetType(SysPara.softid, sheet_no);
        }

        /// <summary>
        /// 保存随机立减金额支付信息
        /// </summary>
        public Result AddVPayInfo(pos_t_vpay_sheet vpay)
        {
            Result ret = new Result();
            try
            {
                // Any exception from the DAL becomes bResult false with the exception message in
                // errMsg, so callers check the Result rather than catch.
                new DalSale().AddVPayInfo(vpay);
                ret.bResult = true;
            }
            catch (Exception ext)
            {
                ret.bResult = false;
                ret.errMsg = ext.Message;
                Log.WriteLog(typeof(BizSale), ext);
            }
            return ret;
        }

        /// <summary>
        /// 删除威支付付款信息 (055 FrmPay: a cancelled coupon of a failed pay)
        /// </summary>
        public bool DeleteVPay(int softid, string sheetNo, string orderNo)
        {
            // The DAL result is returned directly, and no exception is caught here, unlike
            // AddVPayInfo.
            return new DalSale().DeleteVPayInfo(softid, sheetNo, orderNo);
        }

        /// <summary>
        /// 查询威支付付款信息
        /// </summary>
        public List<pos_t_vpay_sheet> GetVPayInfo(int softid, string sheetNo, string status_flag)
        {
            List<pos_t_vpay_sheet> lst = new List<pos_t_vpay_sheet>();
            try
            {
                // If reading or mapping fails, the error is logged and the rows mapped so far,
                // possibly none, are returned.
                DataTable dt = new DalSale().GetVPayInfo(softid, sheetNo, status_flag);
                foreach (DataRow row in dt.Rows)
                {
                    pos_t_vpay_sheet vpay = new pos_t_vpay_sheet();
                    vpay.softid = Utils.ToIntEx(row["softid"]);
                    vpay.flow_no = Utils.ToStringEx(row["flow_no"], false);
                    vpay.order_no = Utils.ToStringEx(row["order_no"], false);
                    vpay.platorderno = Utils.ToStringEx(row["platorderno"], false);
                    vpay.other1 = Utils.ToStringEx(row["other1"], false);
                    vpay.status_flag = Utils.ToStringEx(row["status_flag"], false);
                    vpay.pay_amt = Utils.ToDecimal(row["pay_amt"]);
                    vpay.oper_date = Utils.ToStringEx(row["oper_date"], false);
                    vpay.pay_way = Utils.ToStringEx(row["pay_way"], false);
                    // tpc_no is filled from the pay_type column, not from a column of the same
                    // name.
                    vpay.tpc_no = Utils.ToStringEx(row["pay_type"], false);
                    vpay.transaction_id = Utils.ToStringEx(row["transaction_id"], false);
                    lst.Add(vpay);
                }
            }
            catch (Exception ext)
            {
                Log.WriteLog(typeof(BizSale), ext);
            }
            return lst;
        }

        /// <summary>
        /// 查询折扣码
        /// </summary>
        public List<pos_zkbarcode> GetZkbarcodes(int softid, string sheet_no)
        {
            List<pos_zkbarcode> lst = new List<pos_zkbarcode>();
            try
            {
                // As in GetVPayInfo, a failure is logged and the list is returned with whatever
                // was mapped before it.
                DataTable dt = new DalSale().GetZkbarcodes(softid, sheet_no);
                foreach (DataRow row in dt.Rows)
                {
                    lst.Add(new pos_zkbarcode
                    {
                        softid = Utils.ToIntEx(row["softid"]),
                        sheet_no = Utils.ToStringEx(row["sheet_no"], false),
                        sheet_sort = Utils.ToIntEx(row["sheet_sort"]),
                        zk_barcode = Utils.ToStringEx(row["zk_barcode"], false)
                    });
                }
            }
            catch (Exception ext)
            {
                Log.WriteLog(typeof(BizSale), ext);
            }
            return lst;
        }

        /// <summary>
        /// 电子发票二维码图片; no QR text gives no image.
        /// </summary>
        private Image GetInvoiceQrCodeImage(string invoinceQrCode)
        {
            // A null, empty or whitespace-only text returns null, so callers must handle a missing
            // image.
            if (string.IsNullOrWhiteSpace(invoinceQrCode))
            {
                return null;
            }
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(invoinceQrCode, QRCodeGenerator.ECCLevel.M))
            using (QRCode code = new QRCode(data))
            {
                // GetGraphic(6) draws each QR module as 6×6 pixels at error-correction level M.
                // The returned image is a new bitmap owned by the caller; only the generator, data
                // and QRCode wrapper are disposed by the using blocks.
                return code.GetGraphic(6);
            }
        }

        /// <summary>
        /// One footer text split to the page width, a line per row; blank text prints nothing.
        /// </summary>
        private string GetFootStr(string footStr)
        {
            StringBuilder result = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(footStr))
            {
                // GetStrLine splits by the character-width units of Print.GetSubString, unlike
                // GetDefFootStr, which measures rendered width.
                foreach (var str in GetStrLine(footStr))
                {
                    result.AppendFormat("{0}\n", str);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// One footer text split by its measured width in the given font (189, the width the
        /// receipt uses for payment numbers), a line per row; blank text prints nothing.
        /// </summary>
        private string GetDefFootStr(Graphics g, string footStr, Font font)
        {
            StringBuilder result = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(footStr))
            {
                // The width is measured with the caller's Graphics and font, so the same text can
                // wrap differently under another font.
                foreach (var str in PrinterHelper.SplitRow(g, font, footStr, 189f, 189f))
                {
                    result.AppendFormat("{0}\n", str);
                }
            }
            return result.ToString();
        }

        private string[] GetStrLine(string sPrintText)
        {
            List<string> lstPrintText = new List<string>();
            // Six spaces are appended before measuring, so the padding counts toward the length
            // and can push a text onto one more row.
            sPrintText = sPrintText + "      ";
            int indexLine = 1;
            int subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;

            // Padded text that fits within PageWidth is returned as a single row, padding
            // included.
            if (Print.GetSubString(sPrintText) > SysPara.Instance.setupPrintPageSet.PageWidth)
            {
                if (Print.GetSubString(sPrintText) % SysPara.Instance.setupPrintPageSet.PageWidth == 0)
                {
                    indexLine = Print.GetSubString(sPrintText) / SysPara.Instance.setupPrintPageSet.PageWidth;
                }
                else
                {
                    // The row count is a ceiling division. With a measured length of 70 and
                    // PageWidth 32, 70 / 32 = 2 remainder 6, giving 3 rows.
                    indexLine = (Print.GetSubString(sPrintText) / SysPara.Instance.setupPrintPageSet.PageWidth) + 1;
                }
                for (int i = 0; i < indexLine; i++)
                {
                    // subStringDetail stays at PageWidth until the last row. In the example, row 3
                    // has 32 × 3 = 96 > 70, so its length becomes 70 − 32 × 2 = 6, giving pieces
                    // at offsets 0, 32 and 64 of lengths 32, 32 and 6.
                    if (subStringDetail * (1 + i) > Print.GetSubString(sPrintText))
                    {
                        subStringDetail = Print.GetSubString(sPrintText) - (subStringDetail * i);
                    }
                    else
                    {
                        subStringDetail = SysPara.Instance.setupPrintPageSet.PageWidth;
                    }
                    lstPrintText.Add(string.Format("{0}", Print.GetSubString(sPrintText, i * SysPara.Instance.setupPrintPageSet.PageWidth, subStringDetail)));
                }

            }
            else
            {
                lstPrintText.Add(string.Format("{0}", sPrintText));
            }

            return lstPrintText.ToArray();
        }
    }
}
