/*
 * Dispatches cashier requests made after login. It validates the json, md5 and key fields with
 * BLUitils.ChkRequestData, then routes the checked payload by lower-cased, trimmed action to the
 * business objects built at the top or, for a few actions, to ones created inline. Sale and
 * stock-count actions first deserialize the payload into model objects or lists with JsonHelp; the
 * remaining branches pass the payload string, and some also pass the raw key. The reply is the
 * method's string, the checker's Result on validation failure, or the failure Result rt.
 */
using System;
using System.Web;
using MILELOR.Mobile.Model;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Utility;
using MILELOR.Mobile.BLL;

namespace MILELOR.Mobile.Srv
{
    /// <summary>
    /// CashierService 的摘要说明
    /// </summary>
    public class CashierService : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string action = context.Request["action"];
            string json = context.Request["json"];
            string md5 = context.Request["md5"];
            string key = context.Request["key"];
            string rs = string.Empty;
            Log.WriteDebug("安卓等前端统一登录之后 action:" + action);
            Log.WriteDebug("安卓等前端统一登录之后 json:" + json);
            Log.WriteDebug("安卓等前端统一登录之后 md5:" + md5);
            Log.WriteDebug("安卓等前端统一登录之后 key:" + key);
            MILELOR.Mobile.Model.RequestParam rqp = new MILELOR.Mobile.Model.RequestParam();
            rqp.Json = json;
            rqp.Md5 = md5;
            rqp.key = key;
            MILELOR.Mobile.Model.ErrorCode d;
            // Every business object is constructed for each request, whichever action is called.
            // The construction runs before the try block, so the catch below does not cover it.
            BLAndroidShouYing s = new BLAndroidShouYing();
            BLUpAndroidShouYing u = new BLUpAndroidShouYing();
            BLQianTaiDingHuo q = new BLQianTaiDingHuo();
            BLStock bs = new BLStock();
            MILELOR.Mobile.BLL.Command.BLVipInfo BLVipInfo = new MILELOR.Mobile.BLL.Command.BLVipInfo();
            BLQianTaiGift BLQianTaiGift = new BLQianTaiGift();
            BLAndroidCuXiao zBLQianTaiCXTJ = new MILELOR.Mobile.BLL.Command.BLAndroidCuXiao();

            // rt is serialized only when rs is still blank at the end: after an unknown action, an
            // exception, or a business method returning blank text.
            Result rt = new Result();
            rt.bResult = false;
            try
            {
                //数据检验
                var result = BLUitils.ChkRequestData(rqp.Json, rqp.Md5, rqp.key);
                if (result.bResult)
                {
                    string javOBJ = result.oResult.ToString();
                    Log.WriteDebug(typeof(CashierService), "CashierService:" + javOBJ);
                    // Lower-casing and trimming make 'Sale' and ' sale ' reach the same branch. A
                    // null action throws NullReferenceException here, which the catch reports as
                    // UnExpected.
                    switch (action.ToLower().Trim())
                    {
                        // The payload must be a JSON array of QianTaiSaleParam rows; SaleAdd also
                        // receives the raw key field.
                        case "sale"://前台原来的逻辑，保存在内存表中
                            List<MILELOR.Mobile.Model.QianTaiSaleParam> qtSale = JsonHelp.ToObject<List<MILELOR.Mobile.Model.QianTaiSaleParam>>(javOBJ);
                            rs = s.SaleAdd(qtSale, key);
                            break;
                        case "salety"://直接保存
                            List<MILELOR.Mobile.Model.QianTaiSaleParam> qtSaleTY = JsonHelp.ToObject<List<MILELOR.Mobile.Model.QianTaiSaleParam>>(javOBJ);
                            rs = s.SaleAddByTY(qtSaleTY, key);
                            break;
                        case "offsalety"://退货时候调用
                            List<MILELOR.Mobile.Model.QianTaiSaleParam> qtOffSaleTY = JsonHelp.ToObject<List<MILELOR.Mobile.Model.QianTaiSaleParam>>(javOBJ);
                            rs = s.OffSaleAddTY(qtOffSaleTY, key);
                            break;
                        case "offsaleup"://退货时候调用
                            // Unlike the list-based return branches, this one expects a single
                            // QianTaiSaleUpParam object and goes to the BLUpAndroidShouYing
                            // instance.
                            QianTaiSaleUpParam qtOffSaleUpTY = JsonHelp.ToObject<MILELOR.Mobile.Model.QianTaiSaleUpParam>(javOBJ);
                            rs = u.QTOffSaleAddByTY(qtOffSaleUpTY);
                            break;
                        case "offsale"://原来退货
                            List<MILELOR.Mobile.Model.QianTaiSaleParam> qtOffSale = JsonHelp.ToObject<List<MILELOR.Mobile.Model.QianTaiSaleParam>>(javOBJ);
                            rs = s.OffSaleAdd(qtOffSale, key);
                            break;
                        // vipsale passes only the deserialized rows and no key, unlike sale,
                        // salety and offsale.
                        case "vipsale":
                            List<MILELOR.Mobile.Model.QianTaiSaleParam> qtVipSale = JsonHelp.ToObject<List<MILELOR.Mobile.Model.QianTaiSaleParam>>(javOBJ);
                            rs = s.QianTaiVipSaleAdd(qtVipSale);
                            break;
                        case "gdsale"://挂单
                            // Held orders arrive as a single QianTaiGuaDanSaleParam object, both
                            // when added here and when updated below.
                            QianTaiGuaDanSaleParam gd = JsonHelp.ToObject<MILELOR.Mobile.Model.QianTaiGuaDanSaleParam>(javOBJ);
                            rs = s.QianTaiGuaDanSaleAdd(gd);
                            break;
                        case "upgdsale"://修改挂单
                            QianTaiGuaDanSaleParam ugd = JsonHelp.ToObject<MILELOR.Mobile.Model.QianTaiGuaDanSaleParam>(javOBJ);
                            rs = s.QianTaiGuaDanSaleUpdate(ugd);
                            break;
                        case "selposmaxflow":
                            // These three branches pass the checked payload text straight to the
                            // sale object without deserializing it.
                            rs = s.SelectPosMaxFlow(javOBJ);
                            break;
                        case "addoperlog":
                            rs = s.AddOperatorLog(javOBJ);
                            break;
                        case "addsysoperlog":
                            rs = s.AddSysOperatorLog(javOBJ);
                            break;
                        //促销活动相关方法：
                        case "selcxtj":
                            // Each promotion branch hands the payload text unchanged to the
                            // BLAndroidCuXiao instance and returns its string.
                            rs = zBLQianTaiCXTJ.SelectCuXiaoTJ(javOBJ);
                            break;
                        case "selcxinfo":
                            rs = zBLQianTaiCXTJ.SelectCuXiaoInfo(javOBJ);
                            break;
                        case "chacxinfo":
                            rs = zBLQianTaiCXTJ.ChangeCuXiaoInfo(javOBJ);
                            break;
                        case "seltj":
                            rs = zBLQianTaiCXTJ.SelectTeJia(javOBJ);
                            break;
                        case "selmjcxinfo":
                            rs = zBLQianTaiCXTJ.SelectManJianCuXiao(javOBJ);
                            break;
                        case "selsjcxinfo":
                            rs = zBLQianTaiCXTJ.SelectSuiJiCuXiao(javOBJ);
                            break;
                        case "hxsjcxinfo":
                            rs = zBLQianTaiCXTJ.SaleSuiJiCuXiao(javOBJ);
                            break;
                        case "cansjcxinfo":
                            rs = zBLQianTaiCXTJ.CancelSuiJiCuXiao(javOBJ);
                            break;
                        case "selitemzk":
                            rs = zBLQianTaiCXTJ.SelItemZKPrintList(javOBJ);
                            break;
                        case "upitemzk":
                            rs = zBLQianTaiCXTJ.UpItemZKPrintList(javOBJ);
                            break;

                        case "deal":
                            Log.WriteDebug(typeof(CashierService), "前台当班1:" + javOBJ);
                            // DealAdd takes a list, so the single deal object sent by the client
                            // is wrapped as a one-element list.
                            MILELOR.Mobile.Model.pos_t_deal_nowParam CVip = JsonHelp.ToObject<MILELOR.Mobile.Model.pos_t_deal_nowParam>(javOBJ);
                            List<MILELOR.Mobile.Model.pos_t_deal_nowParam> kVip = new List<MILELOR.Mobile.Model.pos_t_deal_nowParam>();
                            kVip.Add(CVip);
                            rs = s.DealAdd(kVip);
                            break;
                        case "pd":
                            Log.WriteDebug(typeof(CashierService), "前台盘点1:" + javOBJ);
                            // Stock-count rows are deserialized as a list of pdUpdata before PdAdd
                            // sees them.
                            List<MILELOR.Mobile.Model.pdUpdata> pd = JsonHelp.ToObject<List<MILELOR.Mobile.Model.pdUpdata>>(javOBJ);
                            Log.WriteDebug(typeof(BLPosInfo), "前台盘点2:" + pd.ToString());
                            rs = s.PdAdd(pd);
                            break;

                        case "pda":
                            Log.WriteDebug(typeof(CashierService), "前台盘点移动数据采集1:" + javOBJ);
                            List<MILELOR.Mobile.Model.pdaUpdata> pda = JsonHelp.ToObject<List<MILELOR.Mobile.Model.pdaUpdata>>(javOBJ);
                            Log.WriteDebug(typeof(BLPosInfo), "前台盘点移动数据采集2:" + pda.ToString());
                            // Mobile-collected counts use a BLAndroidKuCunUpload created inline
                            // rather than the sale object.
                            rs = new MILELOR.Mobile.BLL.Command.BLAndroidKuCunUpload().NewPdAdd(pda);

                            break;
                        case "pos":
                            Log.WriteDebug(typeof(CashierService), "前台订货1:" + javOBJ);
                            // Order rows are deserialized as a list of posUpdata and logged with
                            // ToStringEx before PosAdd.
                            List<MILELOR.Mobile.Model.posUpdata> pos = JsonHelp.ToObject<List<MILELOR.Mobile.Model.posUpdata>>(javOBJ);
                            Log.WriteDebug(typeof(CashierService), "前台订货2:" + pos.ToStringEx());
                            rs = s.PosAdd(pos);
                            break;
                        case "selposmst":
                            // The order-master and sale-flow lookups go to the BLQianTaiDingHuo
                            // instance with the raw payload text.
                            rs = q.SelectPosMaster(javOBJ);
                            break;
                        case "selsale":
                            rs = s.SelectSale(javOBJ);
                            break;
                        case "selpossale":
                            rs = q.SelectPosSaleFlow(javOBJ);
                            break;
                        case "selretsale":
                            rs = q.SelectRetPosSaleFlow(javOBJ);
                            break;
                        case "selgdsale":
                            // Both held-order lookups use a new BLAndroidShouYingSel for each
                            // call.
                            rs = new BLAndroidShouYingSel().QianTaiGuaDanSaleUpdate(javOBJ);
                            break;
                        case "delgdsale":
                            rs = new BLAndroidShouYingSel().DeleteQianTaiGuaDan(javOBJ);
                            break;
                        case "newvip":
                            // Member branches from here mostly use BLVipInfo; some also pass the
                            // raw key.
                            rs = BLVipInfo.New(javOBJ);
                            break;
                        case "updatevip":
                            rs = BLVipInfo.Update(javOBJ);
                            break;

                        case "selvip":
                            // selvip and selvipall make the same call with the same arguments, so
                            // they return the same result for the same payload.
                            rs = BLVipInfo.SelectVipInfo(javOBJ, key);
                            break;
                        case "selvipall":
                            rs = BLVipInfo.SelectVipInfo(javOBJ, key);
                            break;
                        case "exactselvip":
                            rs = BLVipInfo.ExactQueryVipInfo(javOBJ);
                            break;
                        case "viprecharge":
                            // Recharge and recharge-gift lookups go to the promotion object rather
                            // than BLVipInfo; selgift also passes the key.
                            rs = zBLQianTaiCXTJ.Viprecharge(javOBJ);
                            break;
                        case "selgift":
                            rs = zBLQianTaiCXTJ.VipRechargeGift(javOBJ, key);
                            break;
                        case "getvipsheet":
                            rs = BLVipInfo.VipSaleSheet(javOBJ, key);
                            break;
                        case "getvippwd":
                            rs = BLVipInfo.VipPwdYZ(javOBJ, key);
                            break;
                        case "getgiftlst":
                            // Gift-exchange and points branches use the BLQianTaiGift instance;
                            // only scoreexchange also receives the key.
                            rs = BLQianTaiGift.GetExchangeLst(javOBJ);
                            break;
                        case "scoreexchange":
                            rs = BLQianTaiGift.SaveScoreExchange(javOBJ, key);
                            break;
                        case "getvipsaleflow":
                            rs = BLQianTaiGift.SelectVipSaleFlow(javOBJ);
                            break;
                        case "getvipinteuse":
                            rs = BLQianTaiGift.VipIntegralUse(javOBJ);
                            break;
                        case "selopenid":
                            rs = BLVipInfo.SelectOpenId(javOBJ);
                            break;
                        case "selzcamt":
                            rs = BLVipInfo.SelectZCAmt(javOBJ);
                            break;
                        case "vipchangamt":
                            rs = BLVipInfo.VipChangeAmt(javOBJ);
                            break;
                        case "vipbirthflag":
                            rs = BLVipInfo.VipBirthFlag(javOBJ);
                            break;
                        case "selstock":
                            // Stock lookup passes the payload text to the BLStock instance.
                            rs = bs.Select(javOBJ);
                            break;

                        default:
                            // An unrecognized action sets InvalidCommand2 with a fixed message; rs
                            // stays empty, so finally serializes rt.
                            d = ErrorCode.InvalidCommand2;
                            //返回
                            rt.sErrCode = UtilityHandler.ToStringEx((int)d);
                            rt.errMsg = "统一收银-单据接口提醒接口命令错误2";
                            break;
                    }
                }
                else
                {
                    // On a failed check the checker's Result is serialized directly, so its code
                    // and message reach the client unchanged and rt is not used.
                    rs = JsonHelp.ToString(result);
                }

            }
            catch (Exception ex)
            {
                // Every exception ends here, including JSON deserialization errors in the sale
                // branches and failures inside business methods. The raw json is logged as well,
                // and the reply carries UnExpected with a fixed message.
                Log.WriteLog(typeof(CashierService), ex);
                d = ErrorCode.UnExpected;
                Log.WriteLog(typeof(CashierService), rqp.Json);
                //返回
                rt.sErrCode = UtilityHandler.ToStringEx((int)d);
                rt.errMsg = "统一收银-单据接口异常";

            }
            finally
            {
                // A blank rs, whether from a business method or from an error path, is replaced by
                // serialized rt.
                if (string.IsNullOrWhiteSpace(rs))
                    rs = JsonHelp.ToString(rt);
            }
            // Every reply is logged at info level before it is written, including failure JSON.
            Log.WriteInfo(typeof(CashierService), "安卓统一返回：" + rs);
            context.Response.Write(rs);
        }
        /// <summary>
        /// False keeps ASP.NET from reusing this handler instance between requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
