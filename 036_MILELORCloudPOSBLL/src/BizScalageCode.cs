/*
 * Recognises 13-digit and 18-digit scale and count barcodes for the three PosTrade values listed,
 * and pulls out the item code plus the amount or quantity they carry. A code must start with
 * BizLocalSystem.ScalageStart or NumStart. Each length is then checked for its check digit when
 * IsBarcodeCheckout is on, and for the item through BizItemInfo. Its value fields are read
 * according to ElebarCodeType, and the outcome is packed into a ScalageJFModel. Failures set
 * scanSource to 1, except a missing item, which sets 0. A code matching neither shape comes back
 * with bResult false and no message.
 */
using System;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizScalageCode
    {
        public BizScalageCode()
        {
        }

        /// <summary>
        /// 检测计价条码
        /// </summary>
        /// <param name="bi_Itemparam"></param> 
        public BizResultPlus<ScalageJFModel> ScaleJF(bi_itemparam bi_Itemparam)
        {
            // Starts as a failure with an empty barCodeType, so an early return or a code of
            // neither shape reports bResult false.
            BizResultPlus<ScalageJFModel> result = new BizResultPlus<ScalageJFModel>();
            result.bResult = false;
            result.Single = new ScalageJFModel();
            result.Single.barCodeType = "";

            try
            {
                Boolean isScalage = false;
                QueryType realType = QueryType.SaleCode;
                Boolean isScanAmt = false;
                decimal? saleQty = 0M;
                string qty = string.Empty;//量
                string amt = string.Empty;
                // codeType tells the caller whether saleAmtQty holds an amount ("amt") or a
                // quantity ("qty"); only ElebarCodeType 07 sets "qty".
                string codeType = "amt";//验证类型 amt 金额 qty 重量
                int scanSource = 0;
                decimal? saleAmtQty = 0;
                // The 13-digit branch needs one of the three trades, exactly 13 characters, and a
                // scale or count prefix. A null sechkey throws here and lands in the catch.
                if ((SysPara.Trade == PosTrade.百货 || SysPara.Trade == PosTrade.连锁超市 || SysPara.Trade == PosTrade.标准版超市)
                && bi_Itemparam.sechkey.Length == 13 && (bi_Itemparam.sechkey.StartsWith(BizLocalSystem.ScalageStart) || bi_Itemparam.sechkey.StartsWith(BizLocalSystem.NumStart)))//计重商品
                {

                    // With IsBarcodeCheckout on, a bad check digit rejects the code before any
                    // item lookup.
                    if (SysPara.Instance.setupOpSet.IsBarcodeCheckout)
                    {
                        //验证校验和
                        if (SysPara.Instance.setupOpSet.IsBarcodeCheckout && !bi_Itemparam.sechkey.BarcodeCheckout())
                        {
                            result.errMsg = "验证校验位失败，称重计份条码有误！";
                            result.bResult = false;
                            result.Single.scanSource = 1;
                            return result;
                        }
                    }

                    isScalage = true;
                    realType = QueryType.SaleTypeCode;

                    // In the 13-digit layout, indices 2 to 6 are the item code and indices 7 to 11
                    // the value field. Length - 6 starts five places before the end, so the final
                    // character is left out of the value.
                    string _sechkey = bi_Itemparam.sechkey.Substring(2, 5);
                    qty = bi_Itemparam.sechkey.Substring(bi_Itemparam.sechkey.Length - 6, 5); //重量：bi_Itemparam.sechkey.Length - 6
                    // ElebarCodeType 07 reads the value as a quantity using ElescalageQty; any
                    // other type reads it as an amount using ElescalageAmt.
                    if (BizLocalSystem.ElebarCodeType == "07")
                    {
                        saleAmtQty = UtilityHandler.ToDecimalOfStr(qty, BizLocalSystem.ElescalageQty);
                        codeType = "qty"; //量
                        //如果是称重条码,且商品属性是赠券,计重商品为后台有建档
                        //进来之前只能是赠券和计重
                        var _rt = new BizItemInfo().GetItemInfoList(new bi_itemparam { softid = SysPara.softid, pageIndex = 1, pageSize = 1, sechkey = _sechkey, queryType = realType }, false, false, false, false);
                        // In format 07 a missing item is not an error; the lookup only decides
                        // whether the quantity is made whole.
                        if (_rt?.Count == 1)
                        {
                            // For an item with item_flag 02, the quantity is converted to an
                            // integer through Utils.ToIntEx; other flags keep the decimal value.
                            if (_rt[0].item_flag == "02")
                            {
                                saleAmtQty = Utils.ToIntEx(UtilityHandler.ToDecimalOfStr(qty, BizLocalSystem.ElescalageQty));
                            }
                        }
                        //计份
                        if (bi_Itemparam.sechkey.StartsWith(BizLocalSystem.NumStart))
                        {
                            result.Single.barCodeType = "计份码(数量13位)";
                        }
                        else
                        {
                            result.Single.barCodeType = "秤重码(数量13位)";
                        }
                    }
                    else
                    {
                        // Outside format 07 the item must exist; a missing code returns scanSource
                        // 0 with the code in the message.
                        var _rt = new BizItemInfo().GetItemInfoList(new bi_itemparam { softid = SysPara.softid, pageIndex = 1, pageSize = 1, sechkey = _sechkey, queryType = realType }, false, false, false, false);
                        if (_rt == null || _rt.Count == 0)
                        {
                            result.errMsg = "商品货号：" + _sechkey + "不存在，请确认是否输入有误！";
                            result.bResult = false;
                            result.Single.scanSource = 0;
                            return result;
                        }
                        saleAmtQty = UtilityHandler.ToDecimalOfStr(qty, BizLocalSystem.ElescalageAmt);
                        codeType = "amt"; //金额

                        //根据不同业务的传过来的规则0：满足精度，1：满足精度且保留小数位与金额的小数位相同，2：四舍五入 
                        if (BizLocalSystem.CZBarAmtRule == "1")//满足精度且保留小数位与金额的小数位相同
                        {
                            saleAmtQty = Utils.ToDecimalCut(saleAmtQty, 2);
                        }
                        else
                        {
                            saleAmtQty = Utils.ToDecimal(Utils.ToStringNumEx(saleAmtQty, 2));
                        }
                        //计份
                        if (bi_Itemparam.sechkey.StartsWith(BizLocalSystem.NumStart))
                        {
                            result.Single.barCodeType = "计份码(金额13位)";
                            // For a count code, IsJF copies the IsJFNumFixOne setting; scale codes
                            // leave IsJF as the model initialised it.
                            result.Single.IsJF = SysPara.Instance.setupOpSet.IsJFNumFixOne;
                        }
                        else
                        {
                            result.Single.barCodeType = "秤重码(金额13位)";
                        }
                        // IsScanAmt is set only in this branch, marking saleAmtQty as an amount.
                        result.Single.IsScanAmt = true;
                    }
                    // A zero value field rejects the code with the zero-quantity message, even
                    // when the value was read as an amount.
                    if (saleAmtQty == 0)
                    {
                        result.errMsg = "商品数量为0，请确认是否输入有误！";
                        result.bResult = false;
                        result.Single.scanSource = 1;
                        return result;
                    }
                    // saleQty stays 0 on the 13-digit path; only saleAmtQty carries the value, and
                    // isEighteen false tells the caller which layout was read.
                    result.bResult = true;
                    scanSource = 1;
                    result.Single.tempsechkey = _sechkey;
                    result.Single.isEighteen = false;
                    result.Single.isScalage = isScalage;
                    result.Single.realType = realType;
                    result.Single.saleAmtQty = saleAmtQty;
                    result.Single.codeType = codeType;
                    result.Single.scanSource = scanSource;
                    result.Single.saleQty = saleQty;
                    return result;
                }
                else if ((SysPara.Trade == PosTrade.百货 || SysPara.Trade == PosTrade.连锁超市 || SysPara.Trade == PosTrade.标准版超市) && bi_Itemparam.sechkey.Length == 18 && (bi_Itemparam.sechkey.StartsWith(BizLocalSystem.ScalageStart) || bi_Itemparam.sechkey.StartsWith(BizLocalSystem.NumStart)))
                {
                    // Unlike the 13-digit path, the check-digit test sits directly under the
                    // branch, still gated only by IsBarcodeCheckout.
                    if ((SysPara.Instance.setupOpSet.IsBarcodeCheckout && !bi_Itemparam.sechkey.BarcodeCheckout()))
                    {
                        result.errMsg = "验证校验位失败，称重计份条码有误！";
                        result.bResult = false;
                        result.Single.scanSource = 1;
                        return result;
                    }


                    isScanAmt = true;
                    isScalage = true;
                    realType = QueryType.SaleTypeCode;

                    // In the 18-digit layout, indices 2 to 6 are the item code, 7 to 11 the amount
                    // field and 12 to 16 the quantity field; the last character is outside both
                    // fields.
                    string _sechkey = bi_Itemparam.sechkey.Substring(2, 5);
                    qty = bi_Itemparam.sechkey.Substring(bi_Itemparam.sechkey.Length - 6, 5);
                    amt = bi_Itemparam.sechkey.Substring(bi_Itemparam.sechkey.Length - 11, 5);

                    var _rt = new BizItemInfo().GetItemInfoList(new bi_itemparam { softid = SysPara.softid, pageIndex = 1, pageSize = 1, sechkey = _sechkey, queryType = realType }, false, false, false, false);
                    if (_rt == null || _rt.Count == 0)
                    {
                        result.errMsg = "商品货号：" + _sechkey + "不存在，请确认是否输入有误！";
                        result.bResult = false;
                        result.Single.scanSource = 0;
                        return result;
                    }
                    // Format 94 carries a total amount and a quantity, and the unit value is
                    // derived by division. Count codes read the quantity with 0 as the scale
                    // argument; scale codes use ElescalageQty.
                    if (BizLocalSystem.ElebarCodeType == "94")
                    {
                        if (bi_Itemparam.sechkey.StartsWith(BizLocalSystem.NumStart))
                        {
                            saleQty = UtilityHandler.ToDecimalOfStr(qty, 0);
                        }
                        else
                        {
                            saleQty = UtilityHandler.ToDecimalOfStr(qty, BizLocalSystem.ElescalageQty);
                        }

                        decimal? totalAmt = UtilityHandler.ToDecimalOfStr(amt, BizLocalSystem.ElescalageAmt);
                        //根据不同业务的传过来的规则0：满足精度，1：满足精度且保留小数位与金额的小数位相同，2：四舍五入 
                        if (BizLocalSystem.CZBarAmtRule == "1")//满足精度且保留小数位与金额的小数位相同
                        {
                            totalAmt = Utils.ToDecimalCut(totalAmt, 2);
                        }
                        else
                        {
                            totalAmt = Utils.ToDecimal(Utils.ToStringNumEx(totalAmt, 2));
                        }
                        // The division runs only for a non-zero quantity; otherwise saleAmtQty
                        // stays 0 and the check below rejects the code. Example: a total of 12.60
                        // over a quantity of 1.5 gives 8.4, formatted to ElescalageAmt places.
                        if (saleQty != 0)
                        {
                            saleAmtQty = Utils.ToDecimal(Utils.ToStringNumEx(totalAmt / saleQty, BizLocalSystem.ElescalageAmt));
                        }
                        codeType = "amt"; //金额
                        if (bi_Itemparam.sechkey.StartsWith(BizLocalSystem.NumStart))
                        {
                            result.Single.barCodeType = "计份码(金额数量18位)";
                        }
                        else
                        {
                            result.Single.barCodeType = "秤重码(金额数量18位)";
                        }
                    }
                    else if (BizLocalSystem.ElebarCodeType == "98")
                    {
                        // Format 98 takes the amount field as saleAmtQty directly, with no
                        // CZBarAmtRule rounding, and reads the quantity the same way as format 94.
                        saleAmtQty = UtilityHandler.ToDecimalOfStr(amt, BizLocalSystem.ElescalageAmt);
                        if (bi_Itemparam.sechkey.StartsWith(BizLocalSystem.NumStart))
                        {
                            saleQty = UtilityHandler.ToDecimalOfStr(qty, 0);
                        }
                        else
                        {
                            saleQty = UtilityHandler.ToDecimalOfStr(qty, BizLocalSystem.ElescalageQty);
                        }
                        codeType = "amt"; //金额
                        if (bi_Itemparam.sechkey.StartsWith(BizLocalSystem.NumStart))
                        {
                            result.Single.barCodeType = "计份码(单价数量18位)";
                        }
                        else
                        {
                            result.Single.barCodeType = "秤重码(单价数量18位)";
                        }
                    }
                    // Any ElebarCodeType other than 94 or 98 sets no quantity, so saleQty stays 0
                    // and the code is rejected here.
                    if (saleQty == 0)
                    {
                        result.errMsg = "商品数量为0，请确认是否输入有误！";
                        result.bResult = false;
                        result.Single.scanSource = 1;
                        return result;
                    }

                    // This changes the caller's parameter object: its sechkey becomes the
                    // five-digit item code. The 13-digit path leaves it alone.
                    bi_Itemparam.sechkey = _sechkey;
                    scanSource = 1;
                    result.Single.tempsechkey = _sechkey;
                    result.Single.isEighteen = true;
                    result.Single.isScalage = isScalage;
                    result.Single.realType = realType;
                    result.Single.saleAmtQty = saleAmtQty;
                    result.Single.codeType = codeType;
                    result.Single.scanSource = scanSource;
                    result.Single.saleQty = saleQty;


                    result.bResult = true;
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here, including a null sechkey or a failure in the item
                // lookup, with its message carried in errMsg.
                Log.WriteLog(this.GetType(), ex);
                result.bResult = false;
                result.errMsg = "检测计价条码失败：" + ex.Message;
                // Claimed as a scale label (scanSource 1), so the callers show why and stop.
                result.Single.scanSource = 1;
            }
            return result;
        }
    }
}
