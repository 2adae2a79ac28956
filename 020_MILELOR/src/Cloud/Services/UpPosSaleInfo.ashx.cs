/*
 * Handles an HTTP upload of business documents and answers with a JSON text body. The request's
 * json, md5 and key values go first to BLUitils.ChkRequestData. When that check passes, its result
 * is parsed as a PosUpDataParam envelope. The envelope's upInfo string picks one branch of a
 * switch, and that branch parses the inner updata JSON into a typed list or object and hands it to
 * one business-layer method. Whatever string that method returns is written back as the response.
 * The Result object is serialized and sent instead when no branch produced text: on a failed
 * check, an empty envelope, an unknown command, an exception, or a method that returned blank
 * text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.Services
{
    /// <summary>
    /// Plain IHttpHandler with no fields, so each request's state lives only in locals of
    /// ProcessRequest.
    /// </summary>
    public class UpPosSaleInfo : IHttpHandler
    {

        /// <summary>
        /// Uses a single Result object and a single mStrResultJson string as the two possible
        /// replies; the outer finally picks between them, so every exit path, the early return
        /// included, writes exactly one response body.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            // The reply is JSON text but is sent as text/plain, so clients must parse the body
            // themselves and must not rely on the content type.
            context.Response.ContentType = "text/plain";
            // The HttpRequest indexer searches the query string, form fields, cookies and server
            // variables, so these three values can arrive by GET or by POST; a missing one comes
            // back as null.
            var json = context.Request["json"];
            var md5 = context.Request["md5"];
            var key = context.Request["key"];
            // RequestParam only bundles the three raw inputs; nothing here validates them before
            // the check on the json, md5 and key values below.
            RequestParam rp = new RequestParam();
            rp.Json = json;
            rp.Md5 = md5;
            rp.key = key;
            Result result = new Result();
            // The raw inputs are logged before any check, so rejected and malformed requests still
            // leave a trace under the BLPosInfo logger that every branch in this handler uses.
            Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), rp.Json);
            Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), rp.Md5);
            Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), rp.key);
            // Stays empty unless a business method returns text; the finally block treats empty or
            // whitespace as the signal to serialize result instead.
            var mStrResultJson = string.Empty;
            // The outer try exists only for its finally, which writes the response; the inner try
            // below turns any exception into an error Result.
            try
            {
                try
                {
                    // The returned object carries a bResult flag and an oResult payload; only when
                    // the flag is true is oResult used, and its ToString output is treated as the
                    // envelope JSON.
                    var resultPassData = BLUitils.ChkRequestData(rp.Json, rp.Md5, rp.key);
                    if (resultPassData.bResult)
                    {
                        Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "PosUpDataParam:" + resultPassData.oResult.ToString());
                        // The envelope holds upInfo, the command name, and updata, a second JSON
                        // string that each branch parses separately into its own model type.
                        var pdData = JsonHelp.ToObject<PosUpDataParam>(resultPassData.oResult.ToString());
                        // A null envelope ends the request early; the return still runs the
                        // finally block, which writes result with bResult false and the empty-data
                        // message.
                        if (pdData == null)
                        {
                            Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "pdData为空！！");
                            result.bResult = false;
                            result.errMsg = "传入数据为空";
                            return;
                        }
                        // All six business objects are built before the switch on every request,
                        // whichever branch is taken; branches that use other classes create those
                        // inline.
                        MILELOR.Mobile.BLL.Command.BLPosInfo blPosInfo = new MILELOR.Mobile.BLL.Command.BLPosInfo();
                        MILELOR.Mobile.BLL.Command.BLQianTaiDingHuo blQTDingHuo = new MILELOR.Mobile.BLL.Command.BLQianTaiDingHuo();
                        MILELOR.Mobile.BLL.Command.BLLianSuoUpload blLianSuoUpload = new BLLianSuoUpload();
                        MILELOR.Mobile.BLL.Command.BLCaiGouUpload blCaiGouUpload = new BLCaiGouUpload();
                        MILELOR.Mobile.BLL.Command.BLPiFaXiaoShouUpload blPiFaXiaoShouUpload = new BLPiFaXiaoShouUpload();
                        MILELOR.Mobile.BLL.Command.BLStockUpload blStockUpload = new BLStockUpload();
                        // The command is lowercased and then trimmed, so an upInfo of " SALE "
                        // reaches the sale case; a null upInfo throws NullReferenceException here,
                        // which the inner catch turns into a FAIL result.
                        switch (pdData.upInfo.ToLower().Trim())
                        {
                            // Sales upload: each branch follows the same pattern of log raw text,
                            // parse, log, call one Add method and keep its returned string.
                            case "sale":
                                // The new list is replaced at once by the parse result, so it only
                                // matters if ToObject returns a non-null value; in every branch
                                // the parsed value, null included, is what gets passed on.
                                List<saleUpdata> strSaleData = new List<saleUpdata>();
                                strSaleData = JsonHelp.ToObject<List<saleUpdata>>(pdData.updata);
                                // A null parse here is only logged; control continues and
                                // strSaleData is still handed to SaleAdd.
                                if (strSaleData == null)
                                {
                                    Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "saleUpdata为空！！");
                                }
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台销售:" + pdData.updata);
                                mStrResultJson = blPosInfo.SaleAdd(strSaleData);
                                break;
                            // Shift handover data is the one upload parsed as a single dealUpdata
                            // object rather than a list.
                            case "deal":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "当班:" + pdData.updata);
                                dealUpdata dealData = new dealUpdata();
                                dealData = JsonHelp.ToObject<dealUpdata>(pdData.updata);
                                mStrResultJson = blPosInfo.DealAdd(dealData);
                                break;
                            // This and the next four commands go to BLLianSuoUpload; the second
                            // log line re-serializes the parsed list, which lets the log show what
                            // fields survived the parse.
                            case "bn":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "要货申请1:" + pdData.updata);
                                List<bnUpdata> bnData = new List<bnUpdata>();
                                bnData = JsonHelp.ToObject<List<bnUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "要货申请2:" + JsonHelp.ToString(bnData));
                                mStrResultJson = blLianSuoUpload.BnAdd(bnData);
                                break;
                            case "mi":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "配送入库1:" + pdData.updata);
                                List<miUpdata> miData = new List<miUpdata>();
                                miData = JsonHelp.ToObject<List<miUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "配送入库2:" + JsonHelp.ToString(miData));
                                mStrResultJson = blLianSuoUpload.MiAdd(miData);
                                break;
                            case "mo":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "配送出库1:" + pdData.updata);
                                List<moUpdata> moData = new List<moUpdata>();
                                moData = JsonHelp.ToObject<List<moUpdata>>(pdData.updata);

                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "配送出库2:" + JsonHelp.ToString(moData));
                                mStrResultJson = blLianSuoUpload.MoAdd(moData);
                                break;
                            // Parsed as List<icUpdata>; the tq case below reuses the same model
                            // but calls TQAdd.
                            case "ic":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "直配单1:" + pdData.updata);
                                List<icUpdata> icData = new List<icUpdata>();
                                icData = JsonHelp.ToObject<List<icUpdata>>(pdData.updata);

                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "直配单2:" + JsonHelp.ToString(icData));
                                mStrResultJson = blLianSuoUpload.IcAdd(icData);
                                break;
                            case "ls":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "配送拣货单1:" + pdData.updata);
                                List<lsUpdata> lsData = new List<lsUpdata>();
                                lsData = JsonHelp.ToObject<List<lsUpdata>>(pdData.updata);

                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "配送拣货单2:" + JsonHelp.ToString(lsData));
                                mStrResultJson = blLianSuoUpload.LsAdd(lsData);
                                break;
                            // Shares the icUpdata model with the ic command, so the two payload
                            // shapes must stay compatible with that one class.
                            case "tq":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "退仓单1:" + pdData.updata); 
                                List<icUpdata> tqData = new List<icUpdata>();
                                tqData = JsonHelp.ToObject<List<icUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "退仓单2:" + JsonHelp.ToString(tqData));
                                mStrResultJson = blLianSuoUpload.TQAdd(tqData);
                                break;
                            case "bt":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "退仓申请单1:" + pdData.updata);
                                List<btUpdata> btData = new List<btUpdata>();
                                btData = JsonHelp.ToObject<List<btUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "退仓申请单2:" + JsonHelp.ToString(btData));
                                mStrResultJson = blLianSuoUpload.BTAdd(btData);
                                break;
                            // Parsed with pmUpdata, the same model the pm price-adjustment case
                            // uses, and sent to a BLGoodsOthers instance created just for this
                            // call.
                            case "ti":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "上传商品品态调整单1:" + pdData.updata);
                                List<pmUpdata> tiData = new List<pmUpdata>();
                                tiData = JsonHelp.ToObject<List<pmUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "上传商品品态调整单2:" + JsonHelp.ToString(tiData));
                                mStrResultJson = new BLGoodsOthers().TiAdd(tiData);
                                break;
                            // pd and qtpd both parse List<pdUpdata>; they differ only in calling
                            // PdAdd or NewPdAdd on the same BLPosInfo instance.
                            case "pd":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台盘点1:" + pdData.updata);
                                List<pdUpdata> pdPdData = new List<pdUpdata>();
                                pdPdData = JsonHelp.ToObject<List<pdUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台盘点2:" + JsonHelp.ToString(pdPdData));
                                mStrResultJson = blPosInfo.PdAdd(pdPdData);
                                break;
                            case "qtpd":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台盘点1.1:" + pdData.updata);
                                List<pdUpdata> pdPdData1 = new List<pdUpdata>();
                                pdPdData1 = JsonHelp.ToObject<List<pdUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台盘点2.1:" + JsonHelp.ToString(pdPdData1));
                                mStrResultJson = blPosInfo.NewPdAdd(pdPdData1);
                                break;
                            // The only branch that uses the BLQianTaiDingHuo instance.
                            case "pos":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台订货1:" + pdData.updata);
                                List<posUpdata> posData = new List<posUpdata>();
                                posData = JsonHelp.ToObject<List<posUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台订货2:" + JsonHelp.ToString(posData));
                                mStrResultJson = blQTDingHuo.PosAdd(posData);
                                break;
                            // The so, ss, ri, custnot and pf commands all go to the same
                            // BLPiFaXiaoShouUpload instance, each with its own model type.
                            case "so":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "批发销售1:" + pdData.updata);
                                List<soUpdata> soData = new List<soUpdata>();
                                soData = JsonHelp.ToObject<List<soUpdata>>(pdData.updata);

                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "批发销售2:" + JsonHelp.ToString(soData));
                                mStrResultJson = blPiFaXiaoShouUpload.SoAdd(soData);
                                break;
                            case "ss": 
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "批发订货1:" + pdData.updata);
                                List<ssUpdata> ssData = new List<ssUpdata>();
                                ssData = JsonHelp.ToObject<List<ssUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "批发订货2:" + JsonHelp.ToString(ssData));
                                mStrResultJson = blPiFaXiaoShouUpload.SsAdd(ssData);
                                break;
                            case "ri":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "客户退货1:" + pdData.updata);
                                List<riUpdata> riData = new List<riUpdata>();
                                riData = JsonHelp.ToObject<List<riUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "客户退货2:" + JsonHelp.ToString(riData));
                                mStrResultJson = blPiFaXiaoShouUpload.RiAdd(riData);
                                break;
                            // Note the command is matched in lowercase as custnot, while the model
                            // class is named custNotSaleUpdata.
                            case "custnot":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "批发指定不给客户销售商品1:" + pdData.updata);
                                List<custNotSaleUpdata> custNotSaleData = new List<custNotSaleUpdata>();
                                custNotSaleData = JsonHelp.ToObject<List<custNotSaleUpdata>>(pdData.updata);

                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "批发指定不给客户销售商品2:" + JsonHelp.ToString(custNotSaleData));
                                mStrResultJson = blPiFaXiaoShouUpload.PfCustNotSaleAdd(custNotSaleData);
                                break;
                            case "pf":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "批发拣货单1:" + pdData.updata);
                                List<pfUpdata> pfData = new List<pfUpdata>();
                                pfData = JsonHelp.ToObject<List<pfUpdata>>(pdData.updata);

                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "批发拣货单2:" + JsonHelp.ToString(pfData));
                                mStrResultJson = blPiFaXiaoShouUpload.PfAdd(pfData);
                                break;
                            // From jh through lytjbc, every command except pe calls the shared
                            // BLCaiGouUpload instance.
                            case "jh":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "采购计划单1:" + pdData.updata);
                                List<jhHXUpdata> jhData = new List<jhHXUpdata>();
                                jhData = JsonHelp.ToObject<List<jhHXUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "采购计划单2:" + JsonHelp.ToString(jhData));
                                mStrResultJson= blCaiGouUpload.JhAdd(jhData);
                                break;
                            case "po":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "采购订货1:" + pdData.updata);
                                List<poUpdata> poData = new List<poUpdata>();
                                poData = JsonHelp.ToObject<List<poUpdata>>(pdData.updata);

                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "采购订货2:" + JsonHelp.ToString(poData));
                                mStrResultJson = blCaiGouUpload.PoAdd(poData);
                                break;
                            // pe is handled by a BLGYLCaiGouGuanLi created inline, not by the
                            // purchase upload object used by the neighbouring cases.
                            case "pe":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "供应链采购订货1:" + pdData.updata);
                                List<peUpdata> peData = new List<peUpdata>();
                                peData = JsonHelp.ToObject<List<peUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "供应链采购订货2:" + JsonHelp.ToString(peData));
                                mStrResultJson = new BLGYLCaiGouGuanLi().PeAdd(peData);
                                break;
                            case "pi":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "采购入库验收1:" + pdData.updata);
                                List<piUpdata> piData = new List<piUpdata>();
                                piData = JsonHelp.ToObject<List<piUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "采购入库验收2:" + JsonHelp.ToString(piData));
                                mStrResultJson = blCaiGouUpload.PiAdd(piData);
                                break;
                            case "ro":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "采购退货1:" + pdData.updata);
                                List<roUpdata> roData = new List<roUpdata>();
                                roData = JsonHelp.ToObject<List<roUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "采购退货2:" + JsonHelp.ToString(roData));
                                mStrResultJson = blCaiGouUpload.RoAdd(roData);
                                break;
                            case "ja":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "采购退货计划单1:" + pdData.updata);
                                List<JaUpdata> jaData = new List<JaUpdata>();
                                jaData = JsonHelp.ToObject<List<JaUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "采购退货计划单2:" + JsonHelp.ToString(jaData));
                                mStrResultJson = blCaiGouUpload.JaAdd(jaData);
                                break;
                            case "dmqzz":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "DM期制作单1:" + pdData.updata);
                                List<DMQZZUpdata> dmqzzData = new List<DMQZZUpdata>();
                                dmqzzData = JsonHelp.ToObject<List<DMQZZUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "DM期制作单2:" + JsonHelp.ToString(dmqzzData));
                                mStrResultJson = blCaiGouUpload.DMQZZAdd(dmqzzData);
                                break;
                            // gxtjbc and lytjbc both parse List<TJBCUpdata> and differ only in
                            // calling TJBCAdd or LYBCAdd.
                            case "gxtjbc":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "购销特价补差单1:" + pdData.updata);
                                List<TJBCUpdata> tjbcData = new List<TJBCUpdata>();
                                tjbcData = JsonHelp.ToObject<List<TJBCUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "购销特价补差单2:" + JsonHelp.ToString(tjbcData));
                                mStrResultJson = blCaiGouUpload.TJBCAdd(tjbcData);
                                break;
                            case "lytjbc":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "联营特价补差单1:" + pdData.updata);
                                List<TJBCUpdata> tjbcData1 = new List<TJBCUpdata>();
                                tjbcData1 = JsonHelp.ToObject<List<TJBCUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "联营特价补差单2:" + JsonHelp.ToString(tjbcData1));
                                mStrResultJson = blCaiGouUpload.LYBCAdd(tjbcData1);
                                break;
                            // From pm through qt_kspd, the stock commands other than the two print
                            // commands use the shared BLStockUpload instance.
                            case "pm":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "综合调价单1:" + pdData.updata);
                                List<pmUpdata> pmData = new List<pmUpdata>();
                                pmData = JsonHelp.ToObject<List<pmUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "综合调价单2:" + JsonHelp.ToString(pmData));
                                mStrResultJson = blStockUpload.PmAdd(pmData);
                                break;
                            // kcdb, pjdb and qtcrk all parse List<kcUpdata>, so that one model
                            // class carries three upload kinds, sent to KcdbAdd, PjdbAdd and
                            // QtcrkAdd.
                            case "kcdb":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "库存调拨单1:" + pdData.updata);
                                List<kcUpdata> kcdbData = new List<kcUpdata>();
                                kcdbData = JsonHelp.ToObject<List<kcUpdata>>(pdData.updata);

                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "库存调拨单2:" + JsonHelp.ToString(kcdbData));
                                mStrResultJson = blStockUpload.KcdbAdd(kcdbData);
                                break;
                            case "pjdb":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "平价调拨单(专卖版本才有)1:" + pdData.updata);
                                List<kcUpdata> pjdbData = new List<kcUpdata>();
                                pjdbData = JsonHelp.ToObject<List<kcUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "平价调拨单(专卖版本才有)2:" + JsonHelp.ToString(pjdbData));
                                mStrResultJson = blStockUpload.PjdbAdd(pjdbData);
                                break;
                            case "cbbg":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "成本变更单1:" + pdData.updata);
                                List<tcUpdata> cbbgData = new List<tcUpdata>();
                                cbbgData = JsonHelp.ToObject<List<tcUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "成本变更单2:" + JsonHelp.ToString(cbbgData));
                                mStrResultJson = blStockUpload.CostChangesAdd(cbbgData);
                                break;
                            case "qtcrk":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "其他出入库单1:" + pdData.updata);
                                List<kcUpdata> qtcrk = new List<kcUpdata>();
                                qtcrk = JsonHelp.ToObject<List<kcUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "其他出入库单2:" + JsonHelp.ToString(qtcrk));
                                mStrResultJson = blStockUpload.QtcrkAdd(qtcrk);
                                break;
                            // Handled by a BLQianTaiPrint created inline; the following qt_tmprint
                            // command instead goes to the BLLianSuoUpload instance's TmAdd.
                            case "qt_ydprint":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台移动条码标签打印1:" + pdData.updata);
                                List<ydkdPrintUpdata> ydPrintData = new List<ydkdPrintUpdata>();
                                ydPrintData = JsonHelp.ToObject<List<ydkdPrintUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台移动条码标签打印2:" + JsonHelp.ToString(ydPrintData));
                                mStrResultJson = new BLQianTaiPrint().YdkdPrintAdd(ydPrintData);
                                break;
                            case "qt_tmprint":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台条码标签申请1:" + pdData.updata);
                                List<tmHXUpdata> tPrintData = new List<tmHXUpdata>();
                                tPrintData = JsonHelp.ToObject<List<tmHXUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台条码标签申请2:" + JsonHelp.ToString(tPrintData));
                                mStrResultJson = blLianSuoUpload.TmAdd(tPrintData);
                                break;
                            // The parsed QuickInventoryUpdata list goes to QuickInventoryAdd on
                            // the stock upload object, separate from the pd and qtpd paths.
                            case "qt_kspd":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台快速盘点1.1:" + pdData.updata);
                                List<QuickInventoryUpdata> pdKsPdData1 = new List<QuickInventoryUpdata>();
                                pdKsPdData1 = JsonHelp.ToObject<List<QuickInventoryUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "前台快速盘点2.1:" + JsonHelp.ToString(pdKsPdData1));
                                mStrResultJson = blStockUpload.QuickInventoryAdd(pdKsPdData1);
                                break; 
                            // Handled by a BLAndroidCuXiao created inline.
                            case "zk":
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "商品折扣码1:" + pdData.updata);
                                List<zkUpdata> Cxddata = new List<zkUpdata>();
                                Cxddata = JsonHelp.ToObject<List<zkUpdata>>(pdData.updata);
                                Log.WriteDebug(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), "商品折扣码2:" + JsonHelp.ToString(Cxddata));
                                mStrResultJson = new BLAndroidCuXiao().ZkAdd(Cxddata);
                                break; 

                            // An unknown command sets an error code and message but leaves
                            // mStrResultJson empty, so the finally block answers with the
                            // serialized result.
                            default:
                                // ToStringEx comes from the project's utility namespace; here it
                                // turns the numeric enum value into the text stored in sErrCode.
                                result.sErrCode = ((int)ErrorCode.UPLOAD_NO_COMMAND_ID).ToStringEx();
                                result.errMsg = "上传单据接口提醒接口命令错误1";
                                break;
                        }
                    }
                    else
                    {
                        // A failed request check puts the INVALID_REQUEST number into errMsg, not
                        // into sErrCode, so clients look in a different field than for the
                        // unknown-command and exception cases.
                        result.errMsg = ((int)ErrorCode.INVALID_REQUEST).ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Logs both the exception and the raw json input, so a parse or business
                    // failure can be matched to the exact payload that caused it.
                    Log.WriteLog(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), ex);
                    Log.WriteLog(typeof(MILELOR.Mobile.BLL.Command.BLPosInfo), rp.Json);
                    // On any exception both errMsg and sErrCode carry the FAIL number, and
                    // sErrCodeMsg carries the exception text; mStrResultJson keeps whatever value
                    // it had before the throw.
                    result.errMsg = ((int)ErrorCode.FAIL).ToString();//解析失败
                    result.sErrCode = ((int)ErrorCode.FAIL).ToStringEx();//解析失败
                    result.sErrCodeMsg = ex.Message;
                }
            }
            finally
            {
                // Runs after success, the early return, the default branch and the catch. For
                // example, if a business method returns null or spaces, the reply becomes the
                // serialized result instead of an empty body.
                if (String.IsNullOrWhiteSpace(mStrResultJson))
                    mStrResultJson = JsonHelp.ToString(result);
                // Written exactly once per request; an exception thrown inside the catch block
                // itself would still reach this line before leaving the handler.
                context.Response.Write(mStrResultJson);
            }
        }

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this instance, so each request gets a fresh
        /// handler.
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
