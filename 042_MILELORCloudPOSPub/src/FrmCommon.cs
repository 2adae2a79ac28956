using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.TxPay;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 界面公用方法：库存检查、扫码支付参数（各收银程序的FrmCommon继承它）
    /// </summary>
    public class FrmCommon
    {
        public FrmCommon()
        {
        }

        /// <summary>
        /// 检查库存：库存检查设置为"1"时库存不足不能销售，为"2"时提示是否继续。
        /// 只检查联网时管库存(stock_flag "1")的销售/预定商品，cs_flag "05"不检查。
        /// </summary>
        /// <returns>true可以销售</returns>
        public static bool CheckItemQty(Form frm, bi_item item, decimal qty, SellWay sellWay)
        {
            try
            {
                string IsCheckStock = BizSystem.GetValue(SysIds.IsCheckStock);
                if (!SysPara.Net || (IsCheckStock != "1" && IsCheckStock != "2") || item.cs_flag == "05")
                    return true;
                if (item.stock_flag != "1" || (sellWay != SellWay.Sale && sellWay != SellWay.SaleOrder))
                    return true;

                Result rs = new BizStock().GetSerStockNum(Utils.ToStringEx(item.item_id));
                if (!rs.bResult)
                {
                    MessageBoxEx.Show(frm, "获取库存失败", "", false);
                    return false;
                }
                decimal stockQty = Utils.ToDecimal(rs.oResult);
                if (stockQty < qty)
                {
                    if (IsCheckStock == "1")
                    {
                        MessageBoxEx.Show(frm, item.item_name + "商品库存不足", "", false);
                        return false;
                    }
                    return MessageBoxEx.Show(frm, item.item_name + "商品库存不足，是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommon), ex);
                return false;
            }
        }

        /// <summary>
        /// 检查库存 of a line with its batch number (055's sale screens pass the item's pcNo): the
        /// stock service answers by item, so the check is CheckItemQty's.
        /// </summary>
        public static bool CheckItemQty(Form frm, bi_item item, decimal qty, SellWay sellWay, string pcNo)
        {
            return CheckItemQty(frm, item, qty, sellWay);
        }

        /// <summary>
        /// 检查库存（按颜色尺码）：同CheckItemQty，库存取商品颜色尺码的服务器库存(BizStock.GetSerStockNumFZ)。
        /// </summary>
        /// <returns>true可以销售</returns>
        public static bool CheckItemQtyFZ(Form frm, bi_item item, decimal qty, SellWay sellWay)
        {
            try
            {
                string IsCheckStock = BizSystem.GetValue(SysIds.IsCheckStock);
                if (!SysPara.Net || (IsCheckStock != "1" && IsCheckStock != "2") || item.cs_flag == "05")
                    return true;
                if (item.stock_flag != "1" || (sellWay != SellWay.Sale && sellWay != SellWay.SaleOrder))
                    return true;

                Result rs = new BizStock().GetSerStockNumFZ(item.item_id, item.color_id, item.cm_id);
                if (!rs.bResult)
                {
                    MessageBoxEx.Show(frm, rs.errMsg, "", false);
                    return false;
                }
                decimal stockQty = Utils.ToDecimal(rs.oResult);
                if (stockQty < qty)
                {
                    if (IsCheckStock == "1")
                    {
                        MessageBoxEx.Show(frm, item.item_name + "商品库存不足", "", false);
                        return false;
                    }
                    return MessageBoxEx.Show(frm, item.item_name + "商品库存不足，是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommon), ex);
                return false;
            }
        }

        /// <summary>
        /// 商品库存减去购物车中已有数量后的剩余库存（取不到库存时为0）
        /// </summary>
        public static decimal GetStockQty(bi_item item, decimal existQty)
        {
            try
            {
                Result rs = new BizStock().GetSerStockNum(Utils.ToStringEx(item.item_id));
                if (rs.bResult)
                {
                    return Utils.ToDecimal(rs.oResult) - existQty;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommon), ex);
            }
            return 0;
        }

        /// <summary>
        /// 支付宝条码支付参数（金额单位元，两位小数）
        /// </summary>
        public static PayParam GetAliPayParam(string tradeNo, string barcode, decimal payAmt, List<pos_detail> saleDetail = null)
        {
            PayParam pp = new PayParam();
            pp.out_trade_no = tradeNo;
            pp.auth_code = barcode;
            pp.total_amount = payAmt.ToString("F2");
            pp.subject = "云POS收银";
            pp.body = "云POS收银-支付宝支付";
            pp.operator_id = SysPara.operId;
            pp.store_id = SysPara.BranchNo;
            pp.terminal_id = SysPara.Jh;
            pp.time_expire = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss");
            return pp;
        }

        /// <summary>
        /// 微信条码支付参数（金额单位分）
        /// </summary>
        public static PayParam GetWxPayParam(string tradeNo, string barcode, decimal payAmt)
        {
            PayParam pp = new PayParam();
            pp.out_trade_no = tradeNo;
            pp.auth_code = barcode;
            pp.total_amount = Utils.ToStringEx(Utils.ToIntEx(payAmt * 100));
            pp.subject = "云POS收银";
            pp.body = "云POS收银-微信支付";
            pp.store_id = SysPara.BranchNo;
            return pp;
        }

        /// <summary>
        /// 腾讯云支付参数（金额、单价单位分）
        /// </summary>
        public static CloudPayParam GetCloudPayParam(string orderNo, string author_code, decimal payAmt, List<pos_detail> saleDetail = null)
        {
            CloudPayParam cloudPayParam = new CloudPayParam();
            try
            {
                SetupPayInfo payInfo = BizPay.GetPayInfo();
                cloudPayParam.orderNo = orderNo;
                cloudPayParam.author_code = author_code;
                List<goods_details> details = new List<goods_details>();
                if (saleDetail != null)
                {
                    foreach (var item in saleDetail)
                    {
                        goods_details detail = new goods_details();
                        detail.goods_id = item.input_bar;
                        detail.goods_name = item.item_name;
                        detail.price = Utils.ToIntEx(Utils.ToDecimal(item.real_prc) * 100);
                        decimal subQty = Utils.ToDecimal(item.sub_qty);
                        detail.quantity = subQty == Math.Truncate(subQty) ? Math.Truncate(subQty) : Math.Round(subQty, 2);
                        details.Add(detail);
                    }
                }
                if (details.Count > 0)
                    cloudPayParam.detail = details;
                cloudPayParam.staff_id = SysPara.operId;
                cloudPayParam.staff_name = BizSysOper.GetSaleManName(SysPara.operId);
                cloudPayParam.shop_id = SysPara.BranchNo;
                cloudPayParam.shop_name = BizBranchInfo.GetBranchName(SysPara.BranchNo);
                cloudPayParam.device_id = SysPara.Jh;
                cloudPayParam.out_mch_id = payInfo.out_mch_id;
                cloudPayParam.out_trad_no_key = payInfo.out_trad_no_key;
                cloudPayParam.out_sub_mch_id = payInfo.out_sub_mch_id;
                cloudPayParam.authen_key = payInfo.authen_key;
                cloudPayParam.private_key = payInfo.private_key;
                cloudPayParam.amount = Utils.ToIntEx(payAmt * 100);
                cloudPayParam.out_shop_id = payInfo.out_shop_id;
                using (var randNum = new RNGCryptoServiceProvider())
                {
                    byte[] randBytes = new byte[4];
                    randNum.GetBytes(randBytes);
                    cloudPayParam.randNum = (int)(BitConverter.ToUInt32(randBytes, 0) % 99);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommon), ex);
            }
            return cloudPayParam;
        }
    }
}
