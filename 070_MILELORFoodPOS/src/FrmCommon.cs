/*
 * Static helpers shared by the POS forms: stock checks run before an item is added to the sale
 * grid or its quantity is changed, and payment request objects are built for the payment modules.
 * The stock methods work only when SysParam.Net is on and the "IsCheckStock" setting is "1". They
 * turn grid rows into base-unit quantities through the GetItemQty overloads and compare those with
 * the server stock from BizStock.GetSerStockNum. Each check shows its own message box and returns
 * false to block the action. The remaining methods map scale labels to EbType, start external
 * programs and fill PayParam or CloudPayParam from SysParam and the payment settings.
 */
using MILELOR.Food.Model;
using System;
using System.IO;
using System.Windows.Forms;
using MILELOR.Utility;
using System.Diagnostics;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay;
using System.Collections.Generic;
using System.Security.Cryptography;
using MILELOR.Food.Model.TXYPay;
namespace MILELOR.Food.POS
{
    public abstract class FrmCommon : MILELOR.Food.POS.Base.FrmCommon
    {
        /// <summary>
        /// 检查商品库存
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <param name="itemQty"></param>
        /// <returns></returns>
        public static bool CheckItemQty(bi_itemParam itemInfo, decimal itemQty, SellWay sellWay)
        {
            // Starts as true, so any path that skips the checks allows the sale. An exception is
            // logged in the catch and also leaves the result true.
            bool isCheck = true;
            try
            {
                // Rows sold with SellWay.disCount are never stock-checked.
                if (sellWay == MILELOR.Food.Model.SellWay.disCount)
                {
                    return isCheck;
                }
                if (itemInfo.item_id == 0)
                {
                    return isCheck;
                }
                string isCheckStock = BizSystem.GetValue("IsCheckStock", false);
                BizItemDetail biz = new BizItemDetail();
                if (isCheckStock == "1" && SysParam.Net)
                {
                    // A primary item flagged as a combination is checked itself when it tracks
                    // stock, then each component from GetcsModels is checked. Each component is
                    // checked against the same itemQty, so selling 2 of a combination needs 2 of
                    // every stock-tracked component.
                    if (itemInfo.isPrimary
                        && itemInfo.itemcs_flag == "1")
                    {
                        if (itemInfo.stock_flag == "1")
                        {

                            if (!CheckStockQty(itemInfo, itemQty))
                                return isCheck = false;
                        }
                        //列出组合商品明细
                        List<bi_itemParam> models =
                            biz.GetcsModels(new bi_itemcsParam()
                                {
                                    item_id = itemInfo.item_id,
                                    softid = MILELOR.Food.Model.SysParam.softId
                                });
                        foreach (bi_itemParam model in models)
                        {
                            if (model.stock_flag == "1")
                            {

                                if (!CheckStockQty(model, itemQty))
                                    return isCheck = false;
                            }
                        }
                    }
                    else if (itemInfo.itemcs_flag == "0")
                    {
                        if (itemInfo.stock_flag == "1")
                        {
                            if (!CheckStockQty(itemInfo, itemQty))
                                return isCheck = false;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommon), ex);
            }
            return isCheck;
        }
        /// <summary>
        ///  检查商品库存
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <param name="itemQty"></param>
        /// <returns></returns>
        public static bool CheckStockQty(bi_itemParam itemInfo, decimal itemQty)
        {
            // Asks the server for the stock of itemInfo.item_id and compares it with itemQty. For
            // example, stock 3 and itemQty 5 show the shortage message and return false. A failed
            // server call also returns false, with its own message, so a shortage and an
            // unreachable server both block the caller.
            decimal stockQty = 0;
            BizStock biz = new BizStock();
            BizResult result = biz.GetSerStockNum(itemInfo.item_id);
            bool isCheckStock = false;
            if (result.bResult)
            {
                stockQty = Utils.ToDecimal(result.oResult);

                // Requesting exactly the remaining stock passes, because only a strictly larger
                // quantity fails.
                if (itemQty > stockQty)
                {
                    MessageBoxEx.Show("[" + itemInfo.item_name + "]" + "菜品库存不足");
                    isCheckStock = false;
                }
                else
                {
                    isCheckStock = true;
                }
            }
            else
            {
                MessageBoxEx.Show("库存无法获取，可能访问服务器错误");
                isCheckStock = false;
            }
            return isCheckStock;
        }
        /// <summary>
        /// 修改数量
        /// </summary>
        /// <param name="dgvRowd"></param>
        /// <param name="qty"></param>
        public static bool ChangQty(DataGridViewRow dgvRowd, decimal qty, SellWay sellWay)
        {
            bool result = false;
            try
            {
                decimal saleamt;
                decimal stockQty = 0;
                string methodValue = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string isCheckStock = BizSystem.GetValue("IsCheckStock", false);

                // Lowering the quantity below the current colQty value needs operator
                // authorization under AuthKeyName.SubQty. Raising the quantity or keeping it the
                // same needs none.
                if (qty < Utils.ToDecimal(dgvRowd.Cells["colQty"].Value))
                {
                    string strAuthOperId = string.Empty;
                    bool auth =
                        AuthOper.Authorized(MILELOR.Food.Model.AuthKeyName.SubQty,
                           ref strAuthOperId);
                    if (!auth)
                    {
                        return result;
                    }
                }
                if (SysParam.Net && isCheckStock == "1")
                {
                    // Only stock-tracked rows sold with SellWay.backWay are checked against the
                    // server.
                    if (((bi_itemParam)dgvRowd.Tag).stock_flag == "1" &&
                           sellWay == SellWay.backWay)
                    {
                        BizStock biz = new BizStock();
                        BizResult re = biz.GetSerStockNum(((bi_itemParam)dgvRowd.Tag).item_id);
                        if (re.bResult)
                        {
                            decimal mstQty = 0;
                            stockQty = Utils.ToDecimal(re.oResult);
                            // The projected total is the row's current base-unit quantity plus the
                            // change. For unit type "B" the change is multiplied by unit_factor.
                            // For example, factor 12, colQty 2 and new qty 3 give 24 + 12 = 36,
                            // which stock 30 rejects. A unit type other than "A" or "B" leaves
                            // mstQty at 0.
                            if (Utils.ToStringEx(dgvRowd.Cells["colUnitType"].Value) == "A")
                            {
                                mstQty = GetItemQty(dgvRowd) +
                                    (qty - Utils.ToDecimal(dgvRowd.Cells["colQty"].Value));
                            }
                            else if (Utils.ToStringEx(dgvRowd.Cells["colUnitType"].Value) == "B")
                            {
                                mstQty = GetItemQty(dgvRowd) +
                                    (((bi_itemParam)dgvRowd.Tag).unit_factor.Value *
                                    (qty - Utils.ToDecimal(dgvRowd.Cells["colQty"].Value)));

                            }
                            if (BizSystem.GetValue("IsCheckStock", false) == "1")
                            {

                                if (stockQty < mstQty)
                                {
                                    MessageBoxEx.Show("库存不足");
                                    result = false;
                                    return result;

                                }
                            }
                            else
                            {
                                result = true;
                                return result;
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("获取库存失败");
                            return result;
                        }
                    }
                }

                // The cell is written before the amount is computed, because the next line reads
                // the quantity back from colQty.
                dgvRowd.Cells["colQty"].Value = qty;
                saleamt = Utils.ToDecimal(dgvRowd.Cells["colSalePrice"].Value) * Utils.ToDecimal(dgvRowd.Cells["colQty"].Value);
                // When "IsMoneyRudPriceAmt" is "2", the line amount is passed through
                // BizPrice.GetPosdecimal. Any other value keeps the plain price × quantity.
                if (methodValue == "2")
                    saleamt = BizPrice.GetPosdecimal(saleamt);
                dgvRowd.Cells["colSaleAmt"].Value = saleamt;
                result = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommon), ex);
            }
            return result;
        }
        /// <summary>
        /// Validates a quantity change for a grid row without modifying the row. It takes the old
        /// quantity and unit type from the bi_itemParam in the row's Tag, while GetItemQty reads
        /// the row cells. Lowering the quantity needs authorization under AuthKeyName.A0 rather
        /// than SubQty.
        /// </summary>
        public static bool CheckQty(DataGridViewRow uItem, decimal qty, SellWay sellWay)
        {
            bool result = false;
            try
            {
                decimal stockQty = 0;
                string methodValue = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string isCheckStock = BizSystem.GetValue("IsCheckStock", false);

                if (qty < ((bi_itemParam)uItem.Tag).item_qty)
                {
                    string strAuthOperId = string.Empty;
                    bool auth = AuthOper.Authorized(MILELOR.Food.Model.AuthKeyName.A0,
                           ref strAuthOperId);
                    if (!auth)
                    {
                        return result;
                    }
                }
                if (SysParam.Net && isCheckStock == "1")
                {
                    if (((bi_itemParam)uItem.Tag).stock_flag == "1" &&
                           sellWay == SellWay.backWay)
                    {
                        BizStock biz = new BizStock();
                        BizResult re = biz.GetSerStockNum(((bi_itemParam)uItem.Tag).item_id);
                        if (re.bResult)
                        {
                            decimal mstQty = 0;
                            stockQty = Utils.ToDecimal(re.oResult);
                            // The projection is the same as in ChangQty: current base units plus
                            // the change in quantity, scaled by unit_factor for unit type "B".
                            if (((bi_itemParam)uItem.Tag).unit_type == "A")
                            {
                                mstQty = GetItemQty(uItem) +
                                    (qty - ((bi_itemParam)uItem.Tag).item_qty);
                            }
                            else if (((bi_itemParam)uItem.Tag).unit_type == "B")
                            {
                                mstQty = GetItemQty(uItem) +
                                    (((bi_itemParam)uItem.Tag).unit_factor.Value
                                    * (qty - ((bi_itemParam)uItem.Tag).item_qty));

                            }

                            if (stockQty < mstQty)
                            {
                                MessageBoxEx.Show("商品[" + ((bi_itemParam)uItem.Tag).item_name + "]库存不足");
                                result = false;
                                return result;

                            }


                        }
                        else
                        {
                            MessageBoxEx.Show("获取库存失败");
                            return result;
                        }
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommon), ex);
            }
            return result;
        }

        /// <summary>
        /// Validates adding qty of an item to the grid. Unlike the row overload, qty is treated as
        /// a new amount rather than a change. It is added to the base-unit total of every grid row
        /// with the same item_id.
        /// </summary>
        public static bool CheckQty(bi_itemParam uItem, decimal qty,
            DataGridView dgv, SellWay sellWay)
        {
            bool result = false;
            try
            {
                decimal stockQty = 0;
                string methodValue = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                string isCheckStock = BizSystem.GetValue("IsCheckStock", false);

                if (qty < uItem.item_qty)
                {
                    string strAuthOperId = string.Empty;
                    bool auth =
                        AuthOper.Authorized(MILELOR.Food.Model.AuthKeyName.A0,
                           ref strAuthOperId);
                    if (!auth)
                    {
                        return result;
                    }
                }
                if (SysParam.Net && isCheckStock == "1")
                {
                    if (uItem.stock_flag == "1" &&
                           sellWay == SellWay.backWay)
                    {
                        BizStock biz = new BizStock();
                        BizResult re = biz.GetSerStockNum(uItem.item_id);
                        if (re.bResult)
                        {
                            decimal mstQty = 0;
                            stockQty = Utils.ToDecimal(re.oResult);
                            // For example, two existing rows of the item totalling 5 base units
                            // plus a new qty of 2 in unit "B" with factor 6 give 5 + 12 = 17 to
                            // compare with the server stock.
                            if (uItem.unit_type == "A")
                            {
                                mstQty = GetItemQty(uItem, dgv) +
                                    qty;
                            }
                            else if (uItem.unit_type == "B")
                            {
                                mstQty = GetItemQty(uItem, dgv) +
                                    (uItem.unit_factor.Value
                                    * qty);

                            }

                            if (stockQty < mstQty)
                            {
                                MessageBoxEx.Show("商品[" + uItem.item_name + "]库存不足");
                                result = false;
                                return result;

                            }


                        }
                        else
                        {
                            MessageBoxEx.Show("获取库存失败");
                            return result;
                        }
                    }
                }
                result = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCommon), ex);
            }
            return result;
        }
        /// <summary>
        /// 获取单件数量
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public static decimal GetItemQty(DataGridViewRow uItem)
        {
            decimal qty = 0;
            if (Utils.ToStringEx(uItem.Cells["colUnitType"].Value) == "A")
            {
                qty += Utils.ToDecimal(uItem.Cells["colQty"].Value);
            }

            if (Utils.ToStringEx(uItem.Cells["colUnitType"].Value) == "B")
            {
                qty += Utils.ToDecimal(uItem.Cells["colQty"].Value) * ((bi_itemParam)uItem.Tag).unit_factor.Value;
            }
            return qty;
        }
        /// <summary>
        /// 获取单件数量
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        public static decimal GetItemQty(bi_itemParam uItem, DataGridView dgv)
        {
            decimal qty = 0;
            foreach (DataGridViewRow item in dgv.Rows)
            {
                if (Utils.ToStringEx(item.Cells["colUnitType"].Value) == "A"
                    && ((bi_itemParam)item.Tag).item_id == uItem.item_id)

                    qty += Utils.ToDecimal(item.Cells["colQty"].Value);

                if (Utils.ToStringEx(item.Cells["colUnitType"].Value) == "B"
                    && ((bi_itemParam)item.Tag).item_id == uItem.item_id)
                    qty += Utils.ToDecimal(item.Cells["colQty"].Value) * ((bi_itemParam)item.Tag).unit_factor.Value;
            }
            return qty;
        }
        /// <summary>
        /// Chooses what to do on a stock shortage from the "LessStockOut" setting. "0" blocks with
        /// a message, "1" allows silently and "2" asks the operator and allows only on Yes. Any
        /// other value, including a missing one, blocks like "0".
        /// </summary>
        private static bool LessStockOut()
        {
            bool result = false;
            string strVal = BizSystem.GetValue("LessStockOut", false);

            if (strVal == "0")
            {
                MessageBoxEx.Show("库存不足");
                result = false;
            }
            else if (strVal == "1")
            {
                result = true;

            }
            else if (strVal == "2")
            {
                System.Windows.Forms.DialogResult dr =
                    MessageBoxEx.ShowQuestion("库存不足，是否继续?");
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                MessageBoxEx.Show("库存不足");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Maps a scale label to EbType. Any label not listed in the switch, including null, falls
        /// back to EbType.dingjian.
        /// </summary>
        public static EbType GetBarCodeType(string strtype)
        {
            EbType type = EbType.dingjian;
            switch (strtype)
            {
                case "顶尖ACLAS":
                    type = EbType.dingjian;
                    break;
                case "大华_TMA07":
                    type = EbType.dhTMA07;
                    break;
                case "托利多":
                    type = EbType.tld;
                    break;
                case "友声":
                    type = EbType.yousheng;
                    break;
                case "寺岗Top2000":
                    type = EbType.sgDisTop2000;
                    break;
                case "寺岗Happy2000":
                    type = EbType.sgDisHapp2000;
                    break;
            }
            return type;
        }
        /// <summary>
        /// Returns false only for sgDisTop2000 and sgDisHapp2000, and true for every other EbType.
        /// </summary>
        public static bool IsEBDown(EbType ebtype)
        {
            bool result = true;
            List<EbType> lstys = new List<EbType>();
            lstys.Add(EbType.sgDisTop2000);
            lstys.Add(EbType.sgDisHapp2000);
            foreach (EbType ty in lstys)
            {
                if (ty == ebtype)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 打开进程文件
        /// </summary>
        /// <param name="fileName"></param>
        public static void StartProcess(string appPath, string fileName,
            string param)
        {
            if (File.Exists(Path.Combine(appPath, fileName)))
            {
                var psi = new ProcessStartInfo();
                psi.WorkingDirectory = appPath;
                string xml = SysParam.svrAddr;
                psi.Arguments = param;
                psi.FileName = fileName;
                Process.Start(psi);
            }
        }
        /// <summary>
        /// 获取exe
        /// </summary>
        /// <returns></returns>
        public static string GetAppPath()
        {
            return System.Windows.Forms.Application.StartupPath;
        }


        /// <summary>
        /// Builds the barcode payment request. The amount is sent as a string with two decimal
        /// places, so 12.5 becomes "12.50". The expiry is one hour after local time, in "yyyy-MM-dd
        /// HH:mm:ss" format. extend_params is an anonymous object, so its property names are the
        /// field names the request carries.
        /// </summary>
        public static PayParam GetAliPayParam(string tradeNo, string barcode, decimal
             payAmt)
        {
            PayParam AliPayParam = new PayParam
            {
                out_trade_no = tradeNo,//商户订单号
                auth_code = barcode,//支付宝支付条码
                total_amount = payAmt.ToString("F2"),//订单金额
                subject = "星云POS",//订单标题
                body = "星云POS-支付宝支付",//订单描述
                operator_id = SysParam.operId,//操作员
                store_id = SysParam.BranchNo,//门店编号
                terminal_id = SysParam.Jh,//终端号
                time_expire = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss")
                ,//支付宝支付超时时间
                extend_params = new
                {
                    sys_service_provider_id = "YOUR_SYS_SERVICE_PROVIDER_ID"
                                                            //系统商编号
                    ,
                    parent_candidate_pid = "YOUR_PARENT_PID"//间联pid
                    ,
                    specify_buyer_id = SysParam.Jh,//指定操作员
                    business_store_id = SysParam.BranchNo,//线下门店ID
                    business_terminal_id = SysParam.Jh,//线下终端号
                    sys_combine_flag = "1",//支持只有支付宝支付的卡券
                }
            };
            return AliPayParam;
        }

        /// <summary>
        /// Unlike GetAliPayParam, the amount here is an integer count of cents in string form, so
        /// 12.50 becomes "1250". No operator, terminal or expiry fields are set.
        /// </summary>
        public static PayParam GetWxPayParam(string tradeNo, string barcode, decimal payAmt)
        {
            PayParam WxPayParam = new PayParam
            {
                out_trade_no = tradeNo,//商户订单号
                auth_code = barcode,
                total_amount = Utils.ToStringEx(Utils.ToIntEx(payAmt * 100)),
                //订单金额单位为分
                subject = "星云POS",//订单标题
                body = "星云POS-微信支付",//订单描述
                store_id = SysParam.BranchNo,//门店编号
            };
            return WxPayParam;
        }

        /// <summary>
        /// Builds the cloud payment request from the merchant settings in BizPay.GetPayInfo, the
        /// current operator, branch and terminal, and optional sale lines. If an exception is
        /// thrown, it is logged and the partly filled object is still returned.
        /// </summary>
        public static CloudPayParam GetCloudPayParam(string orderNo, 
            string author_code, decimal payAmt,
            List<pos_detail> saleDetail = null
            )
        {
            CloudPayParam cloudPayParam = new CloudPayParam();
            try
            {
                SetupPayInfo payInfo = BizPay.GetPayInfo();

                cloudPayParam.orderNo = orderNo;
                cloudPayParam.author_code = author_code;
                List<goods_details> details = new List<goods_details>();
                goods_details detail = null;
                if (saleDetail != null && saleDetail.Count > 0)
                {
                    foreach (var item in saleDetail)
                    {
                        detail = new goods_details();

                        detail.goods_id = item.input_bar;
                        detail.goods_name = item.item_name;

                        // Each line price is sent in cents, so a real_prc of 3.5 becomes 350.
                        detail.price = Utils.ToIntEx(Utils.ToDecimal(item.real_prc
                            ) * 100);//单位分
                        Int32 qty = Utils.ToIntEx(item.sub_qty);
                        decimal detaQty = 1;
                        // Whole quantities are sent without decimals. Fractional ones are kept to
                        // two places, so a sub_qty of 2 is sent as 2 and 1.5 as 1.50, because
                        // ToIntEx(1.5) cannot equal 1.5.
                        if (qty == Utils.ToDecimal(item.sub_qty))
                        {
                            detaQty = Utils.ToDecimal(qty.ToString("F0"));
                        }
                        else
                            detaQty = Utils.ToDecimal(Utils.ToDecimal(item.sub_qty)
                                .ToString("F2"));

                        detail.quantity = detaQty;

                        details.Add(detail);
                    }
                }
                // The detail list is assigned only when there is at least one line. With no sale
                // lines, detail keeps whatever default CloudPayParam gives it.
                if (details != null && details.Count > 0)
                    cloudPayParam.detail = details;


                cloudPayParam.staff_id = SysParam.operId;//营业员编号
                // Staff and shop names are looked up through BizSysOper and BizBranch on each
                // call, while the IDs come straight from SysParam.
                cloudPayParam.staff_name = new BizSysOper().GetSaleManName(SysParam.operId);//营业员姓名
                cloudPayParam.shop_id = SysParam.BranchNo;//门店编号
                cloudPayParam.shop_name = new BizBranch().GetBranch_name(SysParam.BranchNo);//门店名称
                cloudPayParam.device_id = SysParam.Jh;//终端机号
                cloudPayParam.out_mch_id = payInfo.out_mch_id;//威富通商户号
                cloudPayParam.out_trad_no_key = payInfo.out_trad_no_key;//token
                cloudPayParam.out_sub_mch_id = payInfo.out_sub_mch_id;      //威富通子商户号
                cloudPayParam.authen_key = payInfo.authen_key;//签名key
                cloudPayParam.private_key = payInfo.private_key;//私钥
                // As with the line prices, the total is converted to cents, so 25.8 becomes 2580.
                cloudPayParam.amount = Utils.ToIntEx(payAmt*100);//支付金额（单位分）
                cloudPayParam.out_shop_id = payInfo.out_shop_id;//威富通门店编号
                cloudPayParam.shop_itemname = payInfo.shop_itemname;//门店项目名称

                // A cryptographic generator supplies four random bytes, read as an unsigned
                // integer. Taking it modulo 99 limits randNum to the range 0 to 98.
                using (var randNum = new RNGCryptoServiceProvider())
                {
                    byte[] randBytes = new byte[4];
                    randNum.GetBytes(randBytes);
                    cloudPayParam.randNum = (int)(BitConverter.ToUInt32(randBytes, 0) % 99);//随机数参数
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
