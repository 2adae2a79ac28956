/*
 * Exposes the settlement-stage operations (member lookup, discounts, whole-bill waivers, table
 * costs, checkout, member deduction, gift vouchers, payment methods, system settings, fast-food
 * checkout and pricing, payment records) as string-in, string-out entry points. Nearly every
 * method follows the same path: deserialize the JSON request into a parameter model, set iPageSize
 * to -1 and stamp a bizType, hand the model to a business object created for that call, and
 * serialize the returned result back to JSON. Nothing is shared between calls, and no call order
 * is enforced. Exceptions raised inside each try block are logged and become an error code on a
 * result whose bResult stays false. Several endpoints differ only in the bizType they set, which
 * steers a shared Comand, Update or Delete entry point.
 */
using System;
using System.Web;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Calculation;
using MILELOR.Food.BLL.ItemInfo;
using System.Data.SqlClient;
using MILELOR.Food.BLL.Calculation;
using MILELOR.Food.BLL.System;
using MILELOR.Food.Model.PromotionModuleModel;
using MILELOR.Food.BLL.PromotionModule;
using MILELOR.Food.BLL.PosSale;
using MILELOR.Food.BLL.SrvBLL;
using MILELOR.Food.Model.GiftVoucher;
using MILELOR.Food.Model.Vpay;
using MILELOR.Food.BLL.Vpay;


namespace MILELOR.Food.Srv.SrvBLL
{
    /// <summary>
    /// Declares no fields, so each method depends only on its JSON argument and on the business
    /// objects it creates.
    /// </summary>
    public class BLSettleAccounts
    {
       

        /// <summary>
        /// Looks up members through BizSettleAccounts.QueryVipInfo and returns that call's
        /// BizResult unchanged as JSON. The log text says a fuzzy match can return several member
        /// records.
        /// </summary>
        public string QueryVipInfo(string dejson)
        {
            // The preset failure result is what gets returned if the business call throws, because
            // bizResult is only replaced once that call returns.
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "会员查询失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "1.会员查询接口（模糊查询可能有多条会员记录） 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<vip_infoParam>(dejson);
                // A page size of -1 turns paging off, so every matching member comes back in one
                // response rather than a single page.
                param.iPageSize = -1;
                // jh_no is forced to "01", overwriting whatever the client sent in the JSON.
                param.jh_no = "01";
                param.bizType = BizType.MemberCard;

                bizResult = new BizSettleAccounts().QueryVipInfo(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            // Serialization sits outside the try, so it runs on success and after either catch.
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Recalculates dish prices for the chosen member through BizDiscount.Vip_Operation, with
        /// bizType MemberOperation.
        /// </summary>
        public string QueryVipDiscount(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "会员获取菜品价格失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "2.选取会员重新计算菜品价格接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<DiscountParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.MemberOperation;
                bizResult = new BizDiscount().Vip_Operation(param);
                // This is the only endpoint here that also logs the serialized result it is about
                // to return, which helps when tracing price recalculation.
                Log.WriteDebug(typeof(BLDesk), "返回：" + JsonHelp.ToString(bizResult));
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }



        /// <summary>
        /// Reverses member pricing through BizDiscount.Vip_Cancel, with bizType VipDiscountSetBack.
        /// It takes the same DiscountParam shape as QueryVipDiscount.
        /// </summary>
        public string CancelVipDiscount(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "取消会员获取菜品失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "3.取消会员重新计算菜品价格接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<DiscountParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.VipDiscountSetBack;
                bizResult = new BizDiscount().Vip_Cancel(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Applies a free-of-charge (waived bill) operation through BizDiscount.FreeAmt, with
        /// bizType FreeAmt.
        /// </summary>
        public string Free(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "免单失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "4.免单接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<DiscountParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.FreeAmt;
                bizResult = new BizDiscount().FreeAmt(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }



        /// <summary>
        /// Sends bizType Add to BizDiscount.Update, exactly as OrderDiscount does. Because the two
        /// code paths are identical, whatever separates a single-item discount from a whole-order
        /// discount has to come from the JSON payload.
        /// </summary>
        public string SingleProductDiscount(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "单品折扣失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "5.1．单品折扣接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<DiscountParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.Add;
                bizResult = new BizDiscount().Update(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Removes a single-item discount through BizDiscount.Delete with bizType Delete. This is
        /// the same call CancelOrderDiscount makes, so the payload decides what gets removed.
        /// </summary>
        public string CancelDiscount(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "单品折扣取消失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), " 5.单品折扣取消接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<DiscountParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.Delete;
                bizResult = new BizDiscount().Delete(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }



        /// <summary>
        /// Applies a whole-order discount. It has the same path as SingleProductDiscount (bizType
        /// Add through BizDiscount.Update).
        /// </summary>
        public string OrderDiscount(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "整单折扣失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "6.整单折扣接口第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<DiscountParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.Add;
                bizResult = new BizDiscount().Update(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }



        /// <summary>
        /// Cancels a whole-order discount through the same Delete path that CancelDiscount uses.
        /// </summary>
        public string CancelOrderDiscount(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "整单折扣取消失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "7.整单折扣取消接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<DiscountParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.Delete;
                bizResult = new BizDiscount().Delete(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Fetches the table or room charges through BizDiscount.DeskCost. The bizType stamped here
        /// is Print, not a discount type.
        /// </summary>
        public string GetHouseCost(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "获取台房各种费用失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "8.获取台房各种费用接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<DiscountParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.Print;
                bizResult = new BizDiscount().DeskCost(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }



        /// <summary>
        /// Checks out a bill by sending bizType PosSale to BizPosSale.Comand, the same dispatcher
        /// that ChoiceMember and KuaiCanSettleAccounts use with other bizType values.
        /// </summary>
        public string SettleAccounts(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "结账失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "8.结账接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<PosSaleParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.PosSale;//结账单 结账
                // Comand's result is cast to BizResult. If it ever returns another type, the cast
                // throws InvalidCastException, the general catch handles it, and the client sees
                // BlException.
                bizResult = (BizResult)new BizPosSale().Comand(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Deducts a payment from a member account through BizSettleAccounts.MemberDeduction. It
        /// stamps bizType PosSale, as checkout does, but does not go through BizPosSale.Comand.
        /// </summary>
        public string MemberDeduction(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "会员扣款失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "10.	会员扣款接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<PosSaleParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.PosSale;//结账单 结账
                bizResult = new BizSettleAccounts().MemberDeduction(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Attaches a member to the bill by sending bizType ChoiceMember through BizPosSale.Comand,
        /// the same dispatcher that checkout uses.
        /// </summary>
        public string ChoiceMember(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "选择会员失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "11.选择会员 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<PosSaleParam>(dejson);
                param.iPageSize = -1;//无须分页                
                param.bizType = BizType.ChoiceMember;//选择会员
                bizResult = (BizResult)new BizPosSale().Comand(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Lists the configured custom payment methods through BizPayInfo.GetPageLst and wraps the
        /// list in a BizResult itself, instead of passing a business result through.
        /// </summary>
        public string CustomPayment(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "自定义付款失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "12.获取自定义付款方式接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<bi_payinfoParam>(dejson);                
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.MemberCard;


                var result = new BizPayInfo().GetPageLst(param);
                // A missing result or a missing list is reported as success with no oResult, so
                // callers must treat an absent oResult as an empty list rather than as an error.
                if (result == null || result.LstResult == null)
                {
                    bizResult.bResult = true;
                    bizResult.errMsg = "获取自定义付款成功,暂无数据";
                    // This early return is still inside the try, and it skips the serialization at
                    // the end of the method.
                    return JsonHelp.ToString(bizResult);
                }

                // oResult holds the list already serialized to a JSON string. The final ToString
                // then encodes it again, so clients have to parse oResult a second time.
                bizResult.oResult = JsonHelp.ToString(result.LstResult);
                bizResult.bResult = true;
                bizResult.errMsg = "获取自定义付款成功";
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }

        /// <summary>
        /// Reads one front-end system setting through the static BizSystem.GetSysValue, keyed by
        /// softid, branchNo and sys_id. Only those three fields of the request are passed on.
        /// </summary>
        public string GetSysValue(string dejson)
        {
            var bizResult = new BizResult();
            // There is no preset errMsg here, so a failure response carries only bResult false
            // and, after an exception, an error code.
            bizResult.bResult = false;
            try
            {
                Log.WriteDebug(typeof(BLDesk), "13.获取单个系统前台参数配置 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<sys_systemParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.MemberCard;

                bizResult = BizSystem.GetSysValue(param.softid, param.branchNo, param.sys_id, true);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }

        /// <summary>
        /// Lists all front-end system settings through BizSystem.GetPageLst. Empty and present
        /// lists are handled the same way as in CustomPayment: success with no data, or a
        /// JSON-string oResult.
        /// </summary>
        public string GetSysValueAll(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            try
            {
                Log.WriteDebug(typeof(BLDesk), "16.获取所有系统前台参数配置 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<sys_systemParam>(dejson);                
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.MemberCard;
                var result = new BizSystem().GetPageLst(param);
                if (result == null || result.LstResult == null)
                {
                    bizResult.bResult = true;
                    bizResult.errMsg = "获取成功,暂无数据";
                    return JsonHelp.ToString(bizResult);
                }

                bizResult.oResult = JsonHelp.ToString(result.LstResult);
                bizResult.bResult = true;
                bizResult.errMsg = "获取成功";
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }



        /// <summary>
        /// Applies the whole-bill rounding (odd-amount removal) named in the log text. It passes
        /// dVal, softid and branchNo to BizPosSale.GetPosdecimal, and the rule applied is decided
        /// there.
        /// </summary>
        public string GetPosDecimal(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            try
            {
                Log.WriteDebug(typeof(BLDesk), "14.整单抹零接口 第1步：jhparam = " + dejson);

                // Unlike the other endpoints, it sets neither page size nor bizType, because only
                // three plain values of the model are used.
                var param = JsonHelp.ToObject<GetPosDecimalParam>(dejson);
                decimal dRealSum = new BizPosSale().GetPosdecimal(param.dVal, param.softid, param.branchNo);
                bizResult.bResult = true;
                // oResult carries the decimal itself, not a JSON string, so after serialization
                // the amount appears as a JSON number.
                bizResult.oResult = dRealSum;
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }

        /// <summary>
        /// Checks a member's card number and password through BizSettleAccounts.MemberDeductionVer.
        /// The log text describes this as the check made before a member deduction, but
        /// MemberDeduction does not call it or require it.
        /// </summary>
        public string MemberDeductionVer(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            try
            {
                Log.WriteDebug(typeof(BLDesk), "15.会员扣款时先验证密码，会员号是否正确验证接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<vip_infoParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.MemberCard;

                bizResult = new BizSettleAccounts().MemberDeductionVer(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }



        /// <summary>
        /// Collects every promotion the request qualifies for through
        /// BizPromotionCalculation.GetPageLst. This result exposes its data as Result, not
        /// LstResult.
        /// </summary>
        public string GetPromotionInfo(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "获取所有满足的促销信息失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "获取所有满足的促销信息 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<PromotionModel>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.MemberCard;

                var result = new BizPromotionCalculation().GetPageLst(param);
                // When the calculation succeeds, a null Result means success with no data;
                // otherwise the data is serialized into oResult as a JSON string.
                if (result.bResult)
                {
                    if (result == null || result.Result == null)
                    {
                        bizResult.bResult = true;
                        bizResult.errMsg = "获取所有满足的促销信息成功,暂无数据";
                    }
                    else
                    {
                        bizResult.oResult = JsonHelp.ToString(result.Result);
                        bizResult.bResult = true;
                        bizResult.errMsg = "获取所有满足的促销信息成功";
                    }
                }
                else
                {
                    // When the calculation fails, its own errMsg replaces the preset message, so
                    // the client sees the specific reason.
                    bizResult.bResult = false;
                    bizResult.errMsg = result.errMsg;
                }
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Looks up gift vouchers through BizSettleAccounts.GiftVoucherQuery. It follows the same
        /// success, no-data and failure branching as GetPromotionInfo, but reads LstResult.
        /// </summary>
        public string GiftVoucherQuery(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            try
            {
                Log.WriteDebug(typeof(BLDesk), "礼券查询接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<vip_trading_stampParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.MemberCard;
                var result = new BizSettleAccounts().GiftVoucherQuery(param);
                if (result != null  && result.bResult)
                {
                    if (result == null || result.LstResult == null)
                    {
                        bizResult.bResult = true;
                        bizResult.errMsg = "获取礼券成功,暂无数据";
                    }
                    else
                    {
                        // The voucher list is nested as a JSON string inside oResult, as in
                        // CustomPayment.
                        bizResult.oResult = JsonHelp.ToString(result.LstResult);
                        bizResult.bResult = true;
                        bizResult.errMsg = "获取礼券成功";
                    }
                }
                else
                {
                    bizResult.bResult = false;
                    bizResult.errMsg = result.errMsg;
                }
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Settles a payment with gift vouchers through BizSettleAccounts.TradingPay, using bizType
        /// PosSale as checkout does.
        /// </summary>
        public string TradingPay(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "礼券结算失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "礼券结算 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<vip_trading_stampParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.PosSale;//结账单 结账
                bizResult = new BizSettleAccounts().TradingPay(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Checks out a fast-food order through BizPosSale.Comand with bizType
        /// KuaiCanSettleAccounts. Only the bizType separates it from the table-service checkout in
        /// SettleAccounts.
        /// </summary>
        public string KuaiCanSettleAccounts(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "结账失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "快餐结算接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<PosSaleParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.KuaiCanSettleAccounts;//快餐结算账单
                bizResult = (BizResult)new BizPosSale().Comand(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


        /// <summary>
        /// Gets promotional dish prices for fast-food orders through BizPosPrice.Comand with
        /// bizType UpdateBillHead. It returns a SalePriceRet rather than a BizResult.
        /// </summary>
        public string KuaiCanGetSalePrice(string dejson)
        {
            var bizResult = new SalePriceRet();
            bizResult.bResult = false;
            bizResult.errMsg = "获取菜品促销价格失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "快餐获取菜品促销价格接口 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<SalePriceParam>(dejson);
                param.iPageSize = -1;
                param.bizType = BizType.UpdateBillHead;
                // The cast to SalePriceRet throws if Comand returns another type, and that
                // exception falls to the general catch.
                bizResult = (SalePriceRet)new BizPosPrice().Comand(param);
                // Returning inside the try means the final return is reached only after an
                // exception.
                return JsonHelp.ToString(bizResult);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                // Here the numeric error code, as text, replaces errMsg itself, so clients read
                // DbException or BlException from errMsg instead of from sErrCode.
                bizResult.errMsg = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.errMsg = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);

        }



        /// <summary>
        /// Records the payment-sheet details that the Android client sends once its payment has
        /// gone through, using BizVpay.Comand with bizType PayByVpay.
        /// </summary>
        public string InsWzfPay(string dejson)
        {
            var bizResult = new BizResult();
            bizResult.bResult = false;
            bizResult.errMsg = "写入失败";
            try
            {
                Log.WriteDebug(typeof(BLDesk), "写入威支付付款信息表（安卓调用威支付成功后） 第1步：jhparam = " + dejson);

                var param = JsonHelp.ToObject<pos_t_vpay_sheetParam>(dejson);
                param.iPageSize = -1;//无须分页
                param.bizType = BizType.PayByVpay;//安卓写入方法
                // The cast to BizResult follows the same rule as the other Comand calls: a
                // different return type becomes a BlException response.
                bizResult = (BizResult)new BizVpay().Comand(param);
            }
            catch (SqlException se1)
            {
                Log.WriteLog(typeof(BLDesk), se1);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.DbException);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLDesk), ex);
                bizResult.sErrCode = Utils.ToStringEx((int)ErrorCode.BlException);

            }
            return JsonHelp.ToString(bizResult);
        }


       

    }
}
