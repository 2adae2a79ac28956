/*
 * Holds static sales helpers for the POS forms: quantity checks and updates for an ordered dish,
 * bar-code scale type mapping, launching external programs and building payment request
 * parameters. ChangQty and CheckQty share one stock test. It runs only when the terminal is
 * networked and the IsCheckStock setting is "1", and only for items with item_flag "00" and
 * stock_flag "1" sold as SellWay.MK. It compares server stock with the quantity the change would
 * need. CheckQty only validates, while ChangQty also rewrites the item's amounts and quantity.
 * Settings are read through BizSystem.GetValue as strings and compared with literal codes.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base.Properties;
using System.IO.Ports;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Pay;
using System.IO;
using MILELOR.Utility;


namespace MILELOR.Food.POS.Base
{
    /// <summary>
    ///FrmCommon 的摘要说明
    /// </summary>
    public abstract class FrmCommon
    {
        #region 检验定量菜小于定量份数
        public static bool CheckItemQty(bi_itemParam itemInfo, decimal itemQty, SellWay sellWay)
        {
            return true;
        }
        #endregion
        #region 检验定量菜小于库存份数
        public static bool CheckStockQty(bi_itemParam itemInfo, decimal itemQty)
        {
            return true;
        }
        #endregion

        #region 数量变更
        /// <summary>
        /// Returns true only when the new quantity was applied. A stock shortfall, a failed stock
        /// lookup or any exception leaves the item unchanged and returns false. A stock failure
        /// shows a message, while an exception is only logged.
        /// </summary>
        public static bool ChangQty(UserItemFood uItem, decimal qty, SellWay sellWay)
        {
            bool bResult = false;
            try
            {
                decimal dItemAmt;
                decimal dStockQty;
                dStockQty = 0;
                //计算菜品总额
                string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);

                // The stock test runs only on a networked terminal with this setting equal to "1";
                // any other value skips it.
                string IsCheckStock = BizSystem.GetValue("IsCheckStock", false);
                if (SysParam.Net && IsCheckStock == "1")//是否校验库存(联网点有效库存2.4版本有效)
                {
                    if (uItem.itemInfo.item_flag == "00" && uItem.itemInfo.stock_flag == "1" && sellWay == SellWay.MK)
                    {
                        BizStock bizStock = new BizStock();
                        BizResult bizres = bizStock.GetSerStockNum(uItem.itemInfo.item_id);
                        if (bizres.bResult)
                        {
                            decimal itemQty = 0;
                            // Example for unit type "A": with item_qty 2 and a new qty of 5, the
                            // change adds 3 to GetItemQty's figure. The sale is refused when
                            // server stock is below that total. A decrease gives a negative change
                            // and so lowers the amount needed.
                            dStockQty = Utils.ToDecimal(bizres.oResult);
                            if (uItem.unit_type == "A")
                            {
                                itemQty = GetItemQty(uItem) + (qty - uItem.item_qty);
                            }
                            else if (uItem.unit_type == "B")
                            {
                                // Unit type "B" counts in larger units, so the change is
                                // multiplied by unit_factor. For example, a factor of 6 and a
                                // change from 2 to 5 needs 18 more in base units. Any other unit
                                // type leaves itemQty at 0, so the check passes whenever stock is
                                // not negative.
                                itemQty = GetItemQty(uItem) + (Utils.ToDecimal(uItem.itemInfo.unit_factor) * (qty - uItem.item_qty));
                            }
                            //控制售完
                            if (dStockQty < itemQty)
                            {
                                MessageBoxEx.Show("库存不足");
                                bResult = false;
                                return bResult;
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("获取库存失败");
                            return bResult;
                        }
                    }
                }
                //标准菜
                dItemAmt = uItem.sale_prc * qty;
                // The amount is rebuilt from the unit price each time, so earlier rounding is not
                // carried over except through ml_amt in mode "1".
                uItem.sale_amt = dItemAmt;
                // Items with SpecType "10" keep the plain price times quantity with no ml_amt
                // adjustment.
                if (uItem.SpecType != "10")
                {
                    if (IsMoneyRudPriceAmt == "1")//计算金额
                    {
                        // Mode "1" scales the stored adjustment to the new quantity. For example,
                        // an ml_amt of 0.6 for 3 items at price 12 becomes 1.0 for 5 items, and
                        // the sale amount is 60 − 1.0 = 59.
                        uItem.ml_amt = uItem.ml_amt / uItem.item_qty * qty;
                        uItem.sale_amt = uItem.sale_amt - uItem.ml_amt;
                    }
                    else if (IsMoneyRudPriceAmt == "2")
                    {
                        // Mode "2" replaces the amount with what BizPrice.GetPosdecimal returns
                        // and records the difference in ml_amt. The raw amount equals the new
                        // amount plus ml_amt.
                        decimal ddsaleamt = BizPrice.GetPosdecimal(uItem.sale_amt);
                        uItem.ml_amt = uItem.sale_amt - ddsaleamt;
                        uItem.sale_amt = ddsaleamt;
                    }
                }
                // item_qty is updated last because the stock change and the mode "1" scaling above
                // both need the old quantity.
                uItem.item_qty = qty;
                bResult = true;
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(FrmCommon), exp);
            }
            return bResult;
        }


        /// <summary>
        /// Looks up the item's sold-out records by item_id only, and item_name is not used. odd_qty
        /// gets the first record's value, or 100000000 when the list is null or empty.
        /// </summary>
        public static void CheckItemNothing(string item_name, int item_id, ref decimal odd_qty)
        {
            BizItemNothing bi = new BizItemNothing();
            List<bi_itemnothingParam> itemnothinglist = bi.GetList(item_id).LstResult;
            if (itemnothinglist != null && itemnothinglist.Count > 0)
            {
                odd_qty = Utils.ToDecimal(itemnothinglist[0].odd_qty);
            }
            else
            {
                odd_qty = 100000000;
            }
        }

        #endregion
        #region 数量变更
        /// <summary>
        /// Runs the same stock test as ChangQty but never changes the item. Lowering the quantity
        /// first requires the "SubQty" authorization; a refusal returns false without a message
        /// from this method, and the returned flag string is ignored. The stock shortage message
        /// includes the item's name.
        /// </summary>
        public static bool CheckQty(UserItemFood uItem, decimal qty, SellWay sellWay)
        {
            bool bResult = false;
            try
            {
                decimal dStockQty;
                dStockQty = 0;
                string IsCheckStock = BizSystem.GetValue("IsCheckStock", false);
                if (qty < uItem.item_qty)
                {
                    string strFlag = string.Empty;
                    bool isAuth = AuthOper.Authorized("SubQty", ref strFlag);
                    if (isAuth == false)
                    {
                        return bResult;
                    }
                }
                if (SysParam.Net && IsCheckStock == "1")//是否校验库存
                {
                    if (uItem.itemInfo.item_flag == "00" && uItem.itemInfo.stock_flag == "1" && sellWay == SellWay.MK)
                    {
                        BizStock bizStock = new BizStock();
                        BizResult bizres = bizStock.GetSerStockNum(uItem.itemInfo.item_id);
                        if (bizres.bResult)
                        {
                            decimal itemQty = 0;
                            dStockQty = Utils.ToDecimal(bizres.oResult);
                            if (uItem.unit_type == "A")
                            {
                                itemQty = GetItemQty(uItem) + (qty - uItem.item_qty);
                            }
                            else if (uItem.unit_type == "B")
                            {
                                itemQty = GetItemQty(uItem) + (Utils.ToDecimal(uItem.itemInfo.unit_factor) * (qty - uItem.item_qty));
                            }
                            //控制售完
                            if (dStockQty < itemQty)
                            {
                                MessageBoxEx.Show("商品[" + uItem.itemInfo.item_name + "]库存不足");
                                bResult = false;
                                return bResult;
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("获取库存失败");
                            return bResult;
                        }
                    }
                }
                bResult = true;
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(FrmCommon), exp);
            }
            return bResult;
        }
        /// <summary>
        /// This overload does no checking and always returns true.
        /// </summary>
        public static bool CheckQty(bi_itemParam uItem, decimal qty, SellWay sellWay)
        {
            bool bResult = true;
            return bResult;
        }
        #endregion
        public static decimal GetItemQty(UserItemFood uItem)
        {
            decimal itemQty = 0;

            return itemQty;
        }
        public static decimal GetItemQty(bi_itemParam uItem)
        {
            decimal itemQty = 0;
            return itemQty;
        }

        public static decimal GetItemQty(UserItem uItem)
        {
            decimal itemQty = 0;

            return itemQty;
        }

        /// <summary>
        /// Maps the LessStockOut setting to whether a sale may continue. "1" allows it silently,
        /// "2" asks the user and allows it only on Yes, and "0" or any other value shows a stock
        /// shortage message and refuses.
        /// </summary>
        private static bool LessStockOut()
        {
            bool flag = false;
            string temp = BizSystem.GetValue("LessStockOut", false);
            if (temp == "0")
            {
                MessageBoxEx.Show("库存不足");
                flag = false;
            }
            else if (temp == "1")
            {
                flag = true;
            }
            else if (temp == "2")
            {
                System.Windows.Forms.DialogResult dg = MessageBoxEx.ShowQuestion("库存不足，是否继续?");
                if (dg == System.Windows.Forms.DialogResult.Yes)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                MessageBoxEx.Show("库存不足");
                flag = false;
            }
            return flag;
        }


        #region 是否启动
        /// <summary>
        /// 获取条码类型
        /// </summary>
        /// <param name="strtype"></param>
        /// <returns></returns>
        public static EbType GetBarCodeType(string strtype)
        {
            // Any scale name not listed below, including null, falls back to ACS.
            EbType eb = EbType.ACS;
            switch (strtype)
            {
                case "顶尖ACLAS":
                    eb = EbType.ACS;
                    break;
                case "大华_TMA07":
                    eb = EbType.DHA;
                    break;
                case "托利多":
                    eb = EbType.TLD;
                    break;
                case "友声":
                    eb = EbType.YS;
                    break;
                case "寺岗Top2000":
                    eb = EbType.SGTOP;
                    break;
                case "寺岗Happy2000":
                    eb = EbType.SGHA;
                    break;
            }
            return eb;
        }
        /// <summary>
        /// Returns false only for the SGTOP and SGHA types and true for every other type.
        /// </summary>
        public static bool IsEBDown(EbType ebtype)
        {
            bool isstart = true;
            List<EbType> lstEb = new List<EbType>();
            lstEb.Add(EbType.SGTOP);
            lstEb.Add(EbType.SGHA);
            foreach (EbType type in lstEb)
            {
                if (type == ebtype)
                {
                    isstart = false;
                    break;
                }
            }
            return isstart;
        }
        #endregion

        #region 启动应用程序
        /// <summary>
        /// 启动应用程序
        /// </summary>
        /// <param name="appPath">程序路径</param>
        /// <param name="fileName">exe名称</param>
        public static void StartProcess(string appPath, string fileName, string param)
        {
            // Does nothing when the file is not found under appPath. Otherwise the process starts
            // with appPath as its working directory and param as its whole argument string.
            if (File.Exists(Path.Combine(appPath, fileName)))
            {
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                //指定路径  
                psi.WorkingDirectory = appPath;
                string svrPath = SysParam.svrAddr;
                psi.Arguments = param;
                //设置要启动的文件名  
                psi.FileName = fileName;
                System.Diagnostics.Process.Start(psi);
            }

        }
        #endregion

        #region 获取配置文件路径
        public static string GetAppPath()
        {
            return System.Windows.Forms.Application.StartupPath;
        }
        #endregion

        #region Pay
        /// <summary>
        /// Builds the Alipay barcode request. The amount is written with two decimals (12.5 becomes
        /// "12.50"), and the order expires one hour after the local clock time, formatted to the
        /// second. The terminal, branch and operator come from SysParam, so those must be set
        /// before this is called.
        /// </summary>
        public static PayParam GetAliPayParam(string tradeNo, string barcode, decimal payAmt)
        {
            PayParam pp = new PayParam();
            pp.out_trade_no = tradeNo;
            pp.auth_code = barcode;
            pp.total_amount = payAmt.ToString("F2");
            pp.subject = "云POS收银";
            pp.body = "云POS收银-支付宝支付";
            pp.operator_id = SysParam.operId;
            pp.store_id = SysParam.BranchNo;
            pp.terminal_id = SysParam.Jh;
            pp.time_expire = DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss");
            // extend_params is an anonymous object, so its property names are the field names the
            // payment layer will see.
            pp.extend_params = new
            {
                sys_service_provider_id = "YOUR_SYS_SERVICE_PROVIDER_ID",
                company_id = "YOUR_COMPANY_ID",
                pay_no = SysParam.Jh,
                operate_id = SysParam.BranchNo,
                ummerchant_self_no = SysParam.Jh,
                commercial_tenants_id = "1"
            };
            return pp;
        }

        /// <summary>
        /// WeChat Pay takes the amount in whole minor units: 12.50 is multiplied by 100 and passed
        /// through Utils.ToIntEx to give "1250". Unlike the Alipay request, this one sets no
        /// operator, terminal, expiry or extend_params.
        /// </summary>
        public static PayParam GetWxPayParam(string tradeNo, string barcode, decimal payAmt)
        {
            PayParam pp = new PayParam();
            pp.out_trade_no = tradeNo;
            pp.auth_code = barcode;
            pp.total_amount = Utils.ToStringEx(Utils.ToIntEx(payAmt * 100));
            pp.subject = "云POS收银";
            pp.body = "云POS收银-微信支付";
            pp.store_id = SysParam.BranchNo;
            return pp;
        }
        #endregion


    }
}
