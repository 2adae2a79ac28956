/*
 * Discount-code logic for the POS. GetZKMInfo and GetLst query the server, UpdatePrintNum reports
 * printed codes, and the two Calc overloads apply a fetched zkmModel to a sale line. Each network
 * call serializes a parameter object to JSON, encodes it with the first eight characters of
 * SysPara.Key, and sends it with its MD5 through PosProxy.NetRequest. All but UpdatePrintNum first
 * check SysPara.Net. In Calc, is_upzk chooses between stacking mode, which discounts from a saved
 * base price, and non-stacking mode, which lowers the price only when the code beats the current
 * one. Applying a code rewrites the line's amounts, type flags and note, records userItem.zkm and
 * writes a pos_log entry.
 */
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 折扣码业务层
    /// </summary>
    public class BizZKM
    {
        Dalzkm dalzkm = new Dalzkm();

        /// <summary>
        /// 读取折扣码信息
        /// </summary>
        /// <param name="zkm"></param>
        /// <returns></returns>
        public BizResultPlus<zkmModel> GetZKMInfo(string zkm)
        {
            // bResult stays false unless a zkmModel is actually parsed; every other outcome
            // returns with errMsg naming the step that failed.
            BizResultPlus<zkmModel> model = new BizResultPlus<zkmModel>();
            try
            {
                // Returns at once when SysPara.Net reports no connection, without attempting the
                // request.
                if (!SysPara.Net)
                {
                    FlowLog.Log(FlowLogEnum.业务_读取折扣码信息_网络不通, "");
                    model.bResult = false;
                    model.errMsg = "网络不通无法使用";
                    return model;
                }
                FlowLog.Log(FlowLogEnum.业务_读取折扣码信息_开始, "");
                zkmParam param = new zkmParam();
                // The request identifies the store by softid and BranchNo from SysPara, plus the
                // code the caller typed.
                param.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
                param.branch_no = MILELOR.Cloud.POS.Model.SysPara.BranchNo;
                param.zkm = zkm;
                string data = JsonHelp.ToString(param);
                // Substring(0, 8) needs SysPara.Key to have at least eight characters; a shorter
                // key throws, and the catch turns that into errMsg. Only these eight characters
                // encode the payload, while the full key goes to NetRequest.
                string encode = IOEDString.Request(data, SysPara.Key.Substring(0, 8));//?加密
                string md5 = HashEncode.GetMD5(encode);
                Result result = PosProxy.NetRequest(Condition.获取折扣码信息, encode, md5, SysPara.Key);
                // The outer bResult reports whether the request went through; the server's answer
                // sits inside oResult as a serialized Result, so two levels are checked.
                if (result.bResult)
                {
                    FlowLog.Log(FlowLogEnum.业务_读取折扣码信息_成功,"");
                    // A successful call with a null oResult is reported as the code not being
                    // found on the server.
                    if (result.oResult == null)
                    {
                        FlowLog.Log(FlowLogEnum.业务_读取折扣码信息_成功但未返回任何数据,"");
                        model.errMsg = "后台没有找到折扣码！";
                    }
                    else
                    {
                        FlowLog.Log(FlowLogEnum.业务_读取折扣码信息_成功且返回数据,"");
                        // The inner Result carries the server's own verdict on the code, and its
                        // errMsg is passed straight to the caller when it fails.
                        Result res = JsonHelp.ToObject<Result>(Utils.ToStringEx(result.oResult));
                        if (res.bResult)
                        {
                            FlowLog.Log(FlowLogEnum.业务_读取折扣码信息_成功且后台返回数据成功,Utils.ToStringEx(res.oResult));
                            // The inner oResult holds the zkmModel as JSON; a null after
                            // conversion is also treated as code not found.
                            zkmModel model2 = JsonHelp.ToObject<zkmModel>(Utils.ToStringEx(res.oResult));
                            if (model2 != null)
                            {
                                FlowLog.Log(FlowLogEnum.业务_读取折扣码信息_折扣码末判断,"");
                                model.Single = model2;
                                model.bResult = true;
                            }
                            else
                            {
                                FlowLog.Log(FlowLogEnum.业务_读取折扣码信息_折扣码无法转化,"");
                                model.errMsg = "没有找到折扣码！";
                            }
                        }
                        else
                        {
                            FlowLog.Log(FlowLogEnum.业务_读取折扣码信息_折扣码反回响应错误信息,"");
                            model.errMsg = res.errMsg;
                        }
                    }
                }
                else
                {
                    FlowLog.Log(FlowLogEnum.业务_读取折扣码信息_无法连接到指定的网络,"");
                    // A false outer result is always reported as a connection failure, whatever
                    // its own errMsg says.
                    model.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizZKM), ex);
                // The exception text goes straight into errMsg, so callers can display it.
                model.errMsg = ex.Message;
                model.bResult = false;
            }

            return model;
        }

        /// <summary>
        /// 读取折扣码列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result GetLst(zkmParam param)
        {
            // softid is written into the caller's object before the try, so param must not be null
            // and the caller sees the change.
            param.softid = MILELOR.Cloud.POS.Model.SysPara.softid;
            Result result = new Result();
            try
            {
                if (!SysPara.Net)
                {
                    result.bResult = false;
                    result.errMsg = "网络不通无法使用";
                    return result;
                }
                string data = JsonHelp.ToString(param);
                string encode = IOEDString.Request(data, SysPara.Key.Substring(0, 8));//?加密
                string md5 = HashEncode.GetMD5(encode);
                // The proxy's Result is returned as is; unlike GetZKMInfo, unwrapping oResult is
                // left to the caller.
                result = PosProxy.NetRequest(Condition.获取折扣码列表, encode, md5, SysPara.Key);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizZKM), ex);
                result.errMsg = ex.Message;
                result.bResult = false;
            }

            return result;
        }

        /// <summary>
        /// 打印优惠券后修改打印次数
        /// </summary>
        public void UpdatePrintNum(List<string> code)
        {
            try
            {
                // The request's outcome is ignored and SysPara.Net is not checked; any failure,
                // including an unreachable server, is only logged.
                zkmPrintParam param = new zkmPrintParam();
                param.softid = SysPara.softid;
                // The caller's list is serialized as it stands, and an empty list still sends a
                // request.
                param.Codes = code;
                string data = JsonHelp.ToString(param);
                string encode = IOEDString.Request(data, SysPara.Key.Substring(0, 8));//?加密
                string md5 = HashEncode.GetMD5(encode);
                PosProxy.NetRequest(Condition.打印优惠券后修改打印次数, encode, md5, SysPara.Key);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizZKM), ex);
            }
        }

        /// <summary>
        /// 计算折扣
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="zkm"></param>
        public void Calc(string sheetNo, int sheet_sort, UserItem userItem, zkmModel zkm)
        {
            try
            {
                FlowLog.Log(FlowLogEnum.业务_折扣码计算折扣_计算开始, "");
                // is_upzk "1" selects stacking mode; in that mode only rate codes (prc_zk "1")
                // change the line, and any other kind is logged and ignored.
                if (zkm.is_upzk == "1")
                {
                    FlowLog.Log(FlowLogEnum.业务_折扣码计算折扣_前台叠加, "");
                    if (zkm.prc_zk == "1")
                    {
                        // sale_prc1 is captured only while no code is recorded on the line, so
                        // later codes multiply the same base instead of compounding: base 10 at
                        // rate 0.8 gives 8, and a second code at 0.9 then gives 10 × 0.9 = 9, not
                        // 7.2.
                        if (userItem.zkm == null)
                        {
                            userItem.sale_prc1 = userItem.sale_prc;
                        }
                        // org_prc is reset to the item's master price, which is separate from the
                        // base used for the discount.
                        userItem.org_prc = userItem.itemInfo.sale_prc;
                        userItem.zk_barcode = zkm.zk_barcode;
                        FlowLog.Log(FlowLogEnum.业务_折扣码计算折扣_前台叠加_是打折折扣码, string.Format("sale_prc:{0},prc_zkrate:{1}", userItem.sale_prc1, zkm.prc_zkrate));
                        userItem.sale_prc = userItem.sale_prc1 * zkm.prc_zkrate;
                        FlowLog.Log(FlowLogEnum.业务_折扣码计算折扣_前台叠加_打折后价格, string.Format("sale_prc:{0}", userItem.sale_prc));
                        // The amount is recomputed from the new unit price, and round_amt is
                        // zeroed so no earlier rounding carries over.
                        userItem.sale_amt = userItem.item_qty * userItem.sale_prc;
                        userItem.round_amt = 0;
                        // Every branch that applies a code writes "31" into both type fields and
                        // clears SpecSheet.
                        userItem.SpecialType = "31";
                        userItem.SpecSheet = string.Empty;
                        userItem.SpecType = "31";

                        // Strips any earlier code note: from the first "使用折扣码" it takes up to 24
                        // characters, or to the end if fewer remain, and Replace removes every
                        // copy of that span. For "abc使用折扣码:123" the span is "使用折扣码:123" (10
                        // characters), leaving "abc".
                        string memo = Utils.ToStringEx(userItem.sale_memo, true);
                        if (memo != "" && memo.Contains("使用折扣码"))
                        {
                            string dis = memo.Substring(memo.IndexOf("使用折扣码"), Math.Min(24, memo.Length - memo.IndexOf("使用折扣码")));
                            memo = memo.Replace(dis, "");
                        }
                        // An empty memo becomes just the new note; otherwise the note is appended
                        // to what remains.
                        userItem.sale_memo = string.IsNullOrEmpty(memo) ? "使用折扣码:" + zkm.zk_barcode : memo + "使用折扣码:" + zkm.zk_barcode;
                        FlowLog.Log(FlowLogEnum.业务_折扣码计算折扣_前台叠加_写入备注, string.IsNullOrEmpty(memo) ? "使用折扣码:" + zkm.zk_barcode : memo + "使用折扣码:" + zkm.zk_barcode);

                        //折扣码 bug修改
                        userItem.zkm = zkm;
                        // Setting zkm just above is what makes the sale_prc1 check skip the base
                        // capture on the next call. The log entry records the item, sheet,
                        // operator and code text under oper_type "18".
                        BizLog.AddLog(new pos_log()
                        {
                            item_id = userItem.itemInfo.item_id,
                            jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh,
                            oper_id = MILELOR.Cloud.POS.Model.SysPara.operId,
                            sheet_no = sheetNo,
                            softid = MILELOR.Cloud.POS.Model.SysPara.softid,
                            oper_txt = "使用折扣码:" + zkm.zk_barcode,
                            other_flag = "1",
                            oper_type = "18"
                        }
                                    );
                        //发送视频提示
                        FlowLog.Log(FlowLogEnum.业务_折扣码计算折扣_发送视频开始, "");
                        // Runs only when the video setting is on. The rate is multiplied by ten
                        // for a 折 figure, so 0.85 is formatted from 8.5, and the text is centered
                        // to 40 characters before being sent with type "18".
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            FlowLog.Log(FlowLogEnum.业务_折扣码计算折扣_发送视频开始1, "");
                            DJVideo video = new DJVideo();
                            var msg = string.Format("商品,货号({0}),单品折扣:{1} 折", userItem.itemInfo.item_subno, BizCommon.TrimZero(BizCommon.FormatPrice(zkm.prc_zkrate * 10)));
                            msg = video.PaddingCenter(msg, 40);//签格式化
                            List<string> list = new List<string>();
                            list.Add(msg);
                            video.SendVideoMsg("18", list);
                        }
                        FlowLog.Log(FlowLogEnum.业务_折扣码计算折扣_发送视频成功, "");
                    }
                    else
                    {
                        FlowLog.Log(FlowLogEnum.业务_折扣码计算折扣_前台叠加_不是打折折扣码, "");
                    }
                }
                else
                {
                    // Non-stacking mode: a code is used only when it gives a lower unit price than
                    // the line already has.
                    FlowLog.Log(FlowLogEnum.业务_折扣码计算折扣_二次优惠, "");
                    //无叠加
                    if (zkm.prc_zk == "1")
                    {
                        // The candidate uses org_prc as it stands before this call, and applying
                        // the code then overwrites org_prc with the master price. For example,
                        // org_prc 20 at rate 0.7 gives 14: the code is applied if sale_prc is 15
                        // and skipped if it is 12.
                        decimal org_prc = userItem.org_prc;
                        decimal prc = org_prc * zkm.prc_zkrate;
                        //烟酒类
                        if (userItem.sale_prc > prc)
                        {
                            // When applied, the same field updates, note rewrite, zkm record, log
                            // entry and optional video message follow as in stacking mode.
                            userItem.org_prc = userItem.itemInfo.sale_prc;
                            userItem.zk_barcode = zkm.zk_barcode;
                            userItem.sale_prc = prc;
                            userItem.sale_amt = userItem.item_qty * userItem.sale_prc;
                            userItem.round_amt = 0;
                            userItem.SpecialType = "31";
                            userItem.SpecSheet = string.Empty;
                            userItem.SpecType = "31";
                            string memo = Utils.ToStringEx(userItem.sale_memo, true);
                            if (memo != "" && memo.Contains("使用折扣码"))
                            {
                                string dis = memo.Substring(memo.IndexOf("使用折扣码"), Math.Min(24, memo.Length - memo.IndexOf("使用折扣码")));
                                memo = memo.Replace(dis, "");
                            }
                            userItem.sale_memo = string.IsNullOrEmpty(memo) ? "使用折扣码:" + zkm.zk_barcode : memo + "使用折扣码:" + zkm.zk_barcode;

                            //折扣码 bug修改
                            userItem.zkm = zkm;
                            BizLog.AddLog(new pos_log()
                            {
                                item_id = userItem.itemInfo.item_id,
                                jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh,
                                oper_id = MILELOR.Cloud.POS.Model.SysPara.operId,
                                sheet_no = sheetNo,
                                softid = MILELOR.Cloud.POS.Model.SysPara.softid,
                               oper_txt = "使用折扣码:" + zkm.zk_barcode,
                                other_flag = "1",
                                oper_type = "18"
                            }
                                        );
                            //发送视频提示
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo video = new DJVideo();
                                var msg = string.Format("商品,货号({0}),单品折扣:{1} 折", userItem.itemInfo.item_subno, BizCommon.TrimZero(BizCommon.FormatPrice(zkm.prc_zkrate * 10)));
                                msg = video.PaddingCenter(msg, 40);//签格式化
                                List<string> list = new List<string>();
                                list.Add(msg);
                                video.SendVideoMsg("18", list);
                            }
                        }
                    }
                    else
                    {
                        // For non-rate codes, prc_zkrate is a fixed unit price: sale_prc 12 with
                        // prc_zkrate 9.9 becomes 9.9, while a line already at or below 9.9 is left
                        // alone. This branch sends no video message.
                        if (userItem.sale_prc > zkm.prc_zkrate)    //普通商品
                        {
                            userItem.org_prc = userItem.itemInfo.sale_prc;
                            userItem.zk_barcode = zkm.zk_barcode;
                            userItem.sale_prc = zkm.prc_zkrate;
                            userItem.sale_amt = userItem.item_qty * userItem.sale_prc;
                            userItem.round_amt = 0;
                            userItem.SpecialType = "31";
                            userItem.SpecSheet = string.Empty;
                            userItem.SpecType = "31";
                            string memo = Utils.ToStringEx(userItem.sale_memo, true);
                            if (memo != "" && memo.Contains("使用折扣码"))
                            {
                                string dis = memo.Substring(memo.IndexOf("使用折扣码"), Math.Min(24, memo.Length - memo.IndexOf("使用折扣码")));
                                memo = memo.Replace(dis, "");
                            }
                            userItem.sale_memo = string.IsNullOrEmpty(memo) ? "使用折扣码:" + zkm.zk_barcode : memo + "使用折扣码:" + zkm.zk_barcode;

                            //折扣码 bug修改
                            userItem.zkm = zkm;
                            BizLog.AddLog(new pos_log()
                            {
                                item_id = userItem.itemInfo.item_id,
                                jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh,
                                oper_id = MILELOR.Cloud.POS.Model.SysPara.operId,
                                sheet_no = sheetNo,
                                softid = MILELOR.Cloud.POS.Model.SysPara.softid,
                                oper_txt = "使用折扣码:" + zkm.zk_barcode,
                                other_flag = "1",
                                oper_type = "18"
                            }
                                        );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a null itemInfo, is logged and swallowed; fields assigned
                // before it keep their new values.
                Log.WriteLog(typeof(BizZKM), ex);
            }
        }

        /// <summary>
        /// 计算折扣
        /// </summary>
        /// <param name="userItem"></param>
        /// <param name="zkm"></param>
        public void Calc(string sheetNo, int sheet_sort, UserItemNew userItem, zkmModel zkm)
        {
            try
            {
                // Same pricing rules as the UserItem overload, but here sale_prc1 is captured in
                // stacking mode before prc_zk is checked, and no FlowLog steps are written.
                if (zkm.is_upzk == "1")
                {
                    // As in the other overload, the base is captured only while zkm is null, so
                    // repeated stacking codes all start from the first base price.
                    if (userItem.zkm == null)
                    {
                        userItem.sale_prc1 = userItem.sale_prc;
                    }
                    if (zkm.prc_zk == "1")
                    {
                        userItem.org_prc = userItem.itemInfo.sale_prc;
                        // The rate always applies to the saved base sale_prc1, not to the current
                        // sale_prc, so a second stacking code replaces the first discount.
                        userItem.sale_prc = userItem.sale_prc1 * zkm.prc_zkrate;
                        
                        userItem.sale_amt = userItem.item_qty * userItem.sale_prc;
                        userItem.round_amt = 0;
                        userItem.SpecialType = "31";
                        userItem.SpecSheet = string.Empty;
                        userItem.SpecType = "31";
                        string memo = Utils.ToStringEx(userItem.sale_memo, true);
                        if (memo != "" && memo.Contains("使用折扣码"))
                        {
                            string dis = memo.Substring(memo.IndexOf("使用折扣码"), Math.Min(24, memo.Length - memo.IndexOf("使用折扣码")));
                            memo = memo.Replace(dis, "");
                        }
                        // The cleaned text comes from sale_memo, and the resulting note is stored
                        // in item_demo.
                        userItem.item_demo = string.IsNullOrEmpty(memo) ? "使用折扣码:" + zkm.zk_barcode : memo + "使用折扣码:" + zkm.zk_barcode;

                        //折扣码 bug修改
                        userItem.zkm = zkm;
                        // The log entry has the same shape as in the other overload, with
                        // oper_type "18".
                        BizLog.AddLog(new pos_log()
                        {
                            item_id = userItem.itemInfo.item_id,
                            jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh,
                            oper_id = MILELOR.Cloud.POS.Model.SysPara.operId,
                            sheet_no = sheetNo,
                            softid = MILELOR.Cloud.POS.Model.SysPara.softid,
                            oper_txt = "使用折扣码:" + zkm.zk_barcode,
                            other_flag = "1",
                            oper_type = "18"
                        }
                                    );

                        // Same display message as the other overload: rate times ten, centered to
                        // 40 characters, sent with type "18".
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo video = new DJVideo();
                            var msg = string.Format("商品,货号({0}),单品折扣:{1} 折", userItem.itemInfo.item_subno, BizCommon.TrimZero(BizCommon.FormatPrice(zkm.prc_zkrate * 10)));
                            msg = video.PaddingCenter(msg, 40);//签格式化
                            List<string> list = new List<string>();
                            list.Add(msg);
                            video.SendVideoMsg("18", list);
                        }
                    }
                }
                else
                {
                    //无叠加
                    if (zkm.prc_zk == "1")
                    {
                        // The candidate is org_prc before it is overwritten, times the rate, and
                        // it is applied only when it is below the current sale_prc.
                        decimal org_prc = userItem.org_prc;
                        //烟酒类
                        decimal prc = org_prc * zkm.prc_zkrate;
                        if (userItem.sale_prc > prc)
                        {
                            userItem.org_prc = userItem.itemInfo.sale_prc;
                            // This overload stores the code in Barcode; zk_barcode is not set
                            // here.
                            userItem.Barcode = zkm.zk_barcode;
                            userItem.sale_prc = prc;
                            userItem.sale_amt = userItem.item_qty * userItem.sale_prc;
                            userItem.round_amt = 0;
                            userItem.SpecialType = "31";
                            userItem.SpecSheet = string.Empty;
                            userItem.SpecType = "31";
                            string memo = Utils.ToStringEx(userItem.sale_memo, true);
                            if (memo != "" && memo.Contains("使用折扣码"))
                            {
                                string dis = memo.Substring(memo.IndexOf("使用折扣码"), Math.Min(24, memo.Length - memo.IndexOf("使用折扣码")));
                                memo = memo.Replace(dis, "");
                            }
                            userItem.item_demo = string.IsNullOrEmpty(memo) ? "使用折扣码:" + zkm.zk_barcode : memo + "使用折扣码:" + zkm.zk_barcode;

                            //折扣码 bug修改
                            userItem.zkm = zkm;
                            BizLog.AddLog(new pos_log()
                            {
                                item_id = userItem.itemInfo.item_id,
                                jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh,
                                oper_id = MILELOR.Cloud.POS.Model.SysPara.operId,
                                sheet_no = sheetNo,
                                softid = MILELOR.Cloud.POS.Model.SysPara.softid,
                                oper_txt = "使用折扣码:" + zkm.zk_barcode,
                                other_flag = "1",
                                oper_type = "18"
                            }
                                        );
                            //发送视频提示
                            if (SysPara.Instance.setupVideoSet.IsVideo)
                            {
                                DJVideo video = new DJVideo();
                                var msg = string.Format("商品,货号({0}),单品折扣:{1} 折", userItem.itemInfo.item_subno, BizCommon.TrimZero(BizCommon.FormatPrice(zkm.prc_zkrate * 10)));
                                msg = video.PaddingCenter(msg, 40);//签格式化
                                List<string> list = new List<string>();
                                list.Add(msg);
                                video.SendVideoMsg("18", list);
                            }
                        }
                    }
                    else
                    {
                        // The fixed-price rule is the same as in the other overload: prc_zkrate
                        // replaces sale_prc only when it is lower, and no video message is sent.
                        if (userItem.sale_prc > zkm.prc_zkrate)    //普通商品
                        {
                            userItem.org_prc = userItem.itemInfo.sale_prc;
                            userItem.Barcode = zkm.zk_barcode;
                            userItem.sale_prc = zkm.prc_zkrate;
                            userItem.sale_amt = userItem.item_qty * userItem.sale_prc;
                            userItem.round_amt = 0;
                            userItem.SpecialType = "31";
                            userItem.SpecSheet = string.Empty;
                            userItem.SpecType = "31";
                            string memo = Utils.ToStringEx(userItem.sale_memo, true);
                            if (memo != "" && memo.Contains("使用折扣码"))
                            {
                                string dis = memo.Substring(memo.IndexOf("使用折扣码"), Math.Min(24, memo.Length - memo.IndexOf("使用折扣码")));
                                memo = memo.Replace(dis, "");
                            }
                            // The cleanup of an older note and the appending of the new one follow
                            // the same 24-character rule, with the result again going to
                            // item_demo.
                            userItem.item_demo = string.IsNullOrEmpty(memo) ? "使用折扣码:" + zkm.zk_barcode : memo + "使用折扣码:" + zkm.zk_barcode;

                            //折扣码 bug修改
                            userItem.zkm = zkm;
                            BizLog.AddLog(new pos_log()
                            {
                                item_id = userItem.itemInfo.item_id,
                                jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh,
                                oper_id = MILELOR.Cloud.POS.Model.SysPara.operId,
                                sheet_no = sheetNo,
                                softid = MILELOR.Cloud.POS.Model.SysPara.softid,
                                oper_txt = "使用折扣码:" + zkm.zk_barcode,
                                other_flag = "1",
                                oper_type = "18"
                            }
                                        );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, and any fields already changed keep their
                // new values.
                Log.WriteLog(typeof(BizZKM), ex);
            }
        }
    }
}
