/*
 * Wraps the purchasing documents of a POS client as calls to a remote service: purchase receipts,
 * purchase orders, purchase returns and their detail lines, plus a lookup of receipt, actual
 * purchase or sale prices. Every remote method follows the same path: serialize the argument to
 * JSON, encode it with the first eight characters of SysPara.Key, hash the encoded text for a
 * signature, send both through PosProxy.NetRequest under a Condition code, and unwrap the inner
 * Result carried as JSON in oResult. GetPIRealPrc builds its request from the sup_pricetype
 * setting read at construction and from a franchise check done by IsJMD through the shared
 * BizBranchInfo. The list-returning wrappers turn every failure into an empty list.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// The constructor reads the price-type setting once, so a change to that setting only takes
    /// effect for instances created afterwards.
    /// </summary>
    public class BizCaiGou
    {

        /// <summary>
        /// Raw system setting that picks which key combination prices are looked up by;
        /// GetPIRealPrc treats a blank value as "2". It is read only in the constructor and never
        /// reassigned.
        /// </summary>
        public string sup_pricetype { get; private set; }

        /// <summary>
        /// Branch lookup used only by IsJMD; each BizCaiGou instance creates its own.
        /// </summary>
        BizBranchInfo bizBranchInfo = new BizBranchInfo();

        public BizCaiGou()
        {
            // GetValue is called with false as its second argument, and the stored value is used
            // as read; GetPIRealPrc trims it and checks for blank before using it.
            sup_pricetype = BizSystem.GetValue(SysIds.sup_pricetype, false);
        }



        /// <summary>
        /// 是否加盟店
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <returns></returns>
        public bool IsJMD(int softid, string branch_jg)
        {
            bool b = false;

            try
            {

                // Only the first four characters of branch_jg identify the branch here, so
                // branch_jg values that share those four characters give the same answer. A null
                // or shorter string makes Substring throw; the catch below logs it and the method
                // returns false.
                var item = bizBranchInfo.GetSingle(softid, branch_jg.Substring(0, 4));

                // A branch counts as franchise only when its branch_type reads exactly "2". A
                // missing branch leaves branch_type null through ?., which never equals "2".
                b = Utils.ToStringEx(item?.branch_type) == "2";
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers cannot tell a failed lookup from a
                // branch that is not a franchise.
                Log.WriteLog(GetType(), ex);
            }

            return b;
        }


        /// <summary>
        /// 进销存 获取进价/实际进价/售价
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="itemId"></param>
        /// <param name="supNo"></param>
        /// <param name="unitNo"></param>
        /// <param name="priEnum">Org 进价 Real 实际进价 Sale 售价</param>
        /// <returns></returns>
        public decimal? GetPIRealPrc(int softid, string branch_jg, int itemId, string supNo, string unitNo, PriEnum priEnum)
        {
            // Zero is the answer on every failure path: exception, failed request, or empty result
            // list. A null is returned only when the matching price field in the first result row
            // is itself null.
            decimal? r = Decimal.Zero;
            try
            {

                string priceType = "";

                // Blank or unset sup_pricetype falls back to "2", the supplier-plus-item lookup
                // listed in the comment below.
                if (Utils.ToStringEx(sup_pricetype, true) == "")
                {
                    priceType = "2";
                }
                else
                {
                    priceType = Utils.ToStringEx(sup_pricetype, true);
                }

                //如果加盟店 强制采用 商品编码+供应商+单位编码 获取价格
                if (IsJMD(softid, branch_jg))
                {
                    // The franchise rule overrides the setting, so a franchise branch always asks
                    // by item, supplier and unit, whatever sup_pricetype holds.
                    priceType = "3";
                }

                // 4种 1商品编码  2商品编码+供应商  3商品编码+供应商+单位编码 -1 不使用
                var pam = new InOutPriParam()
                {
                    softid = softid,
                    branch_jg = branch_jg,
                    itemId = itemId,
                    supNo = supNo,
                    unitNo = unitNo,
                };

                // Exactly one of the three type fields gets priceType and the other two get "-1",
                // so the service computes only the price named by priEnum. Example: sup_pricetype
                // "1" at a franchise branch becomes "3"; with PriEnum.Real this gives OrgPriType
                // "-1", RealPriType "3", SalePriType "-1". A priceType outside "0" to "3", such as
                // "-1", matches no branch, and the three fields keep whatever InOutPriParam starts
                // with.
                if (priceType == "0")
                {
                    if (priEnum == PriEnum.Org)
                    {
                        pam.OrgPriType = "0";
                        pam.RealPriType = "-1";
                        pam.SalePriType = "-1";
                    }
                    else if (priEnum == PriEnum.Real)
                    {
                        pam.OrgPriType = "-1";
                        pam.RealPriType = "0";
                        pam.SalePriType = "-1";
                    }
                    else if (priEnum == PriEnum.Sale)
                    {
                        pam.OrgPriType = "-1";
                        pam.RealPriType = "-1";
                        pam.SalePriType = "0";
                    }
                }
                else if (priceType == "1")
                {
                    if (priEnum == PriEnum.Org)
                    {
                        pam.OrgPriType = "1";
                        pam.RealPriType = "-1";
                        pam.SalePriType = "-1";
                    }
                    else if (priEnum == PriEnum.Real)
                    {
                        pam.OrgPriType = "-1";
                        pam.RealPriType = "1";
                        pam.SalePriType = "-1";
                    }
                    else if (priEnum == PriEnum.Sale)
                    {
                        pam.OrgPriType = "-1";
                        pam.RealPriType = "-1";
                        pam.SalePriType = "1";
                    }
                }
                else if (priceType == "2")
                {
                    if (priEnum == PriEnum.Org)
                    {
                        pam.OrgPriType = "2";
                        pam.RealPriType = "-1";
                        pam.SalePriType = "-1";
                    }
                    else if (priEnum == PriEnum.Real)
                    {
                        pam.OrgPriType = "-1";
                        pam.RealPriType = "2";
                        pam.SalePriType = "-1";
                    }
                    else if (priEnum == PriEnum.Sale)
                    {
                        pam.OrgPriType = "-1";
                        pam.RealPriType = "-1";
                        pam.SalePriType = "2";
                    }
                }
                else if (priceType == "3")
                {
                    if (priEnum == PriEnum.Org)
                    {
                        pam.OrgPriType = "3";
                        pam.RealPriType = "-1";
                        pam.SalePriType = "-1";
                    }
                    else if (priEnum == PriEnum.Real)
                    {
                        pam.OrgPriType = "-1";
                        pam.RealPriType = "3";
                        pam.SalePriType = "-1";
                    }
                    else if (priEnum == PriEnum.Sale)
                    {
                        pam.OrgPriType = "-1";
                        pam.RealPriType = "-1";
                        pam.SalePriType = "3";
                    }

                }

                // GetPIPri replaces pam.softid with SysPara.softid, so the softid argument of this
                // method only affects the franchise check.
                var rt = GetPIPri(pam);

                if (rt.bResult)
                {
                    // oResult of the inner Result is expected to be a JSON array of InOutPriResult
                    // rows.
                    var list = JsonHelp.ToObject<List<InOutPriResult>>(Utils.ToStringEx(rt.oResult, false));

                    // Only the first row is read, and only the field that matches priEnum; any
                    // further rows are ignored.
                    if (list?.Count > 0)
                    {
                        if (priEnum == PriEnum.Org)
                        {
                            r = list.FirstOrDefault().orgPrc;
                        }
                        else if (priEnum == PriEnum.Real)
                        {
                            r = list.FirstOrDefault().realPrc;
                        }
                        else if (priEnum == PriEnum.Sale)
                        {
                            r = list.FirstOrDefault().salePrc;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

            return r;
        }

        // 查询采购入库金额
        public Result GetPIPri(InOutPriParam param)
        {
            // The result starts as a failure with a default message, so the same object covers any
            // path that never reaches the service.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询入库金额失败";
            try
            {
                // softid is always taken from SysPara, whatever the caller set.
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                // The payload is encoded with only the first eight characters of SysPara.Key,
                // while the full key is passed to NetRequest below; a key shorter than eight
                // characters throws here and ends up in the catch.
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                // The signature is computed over the encoded text, not the plain JSON, so both
                // must be produced from the same string.
                string signData = HashEncode.GetMD5(enData);

                // Condition.POS_GetPIPri selects the service operation. The same encode, sign and
                // send steps, each with its own Condition code, appear in every remote method
                // below.
                res = PosProxy.NetRequest(Condition.POS_GetPIPri, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    // On transport success the outer Result is replaced by the inner one found in
                    // oResult as JSON, so bResult, errMsg and oResult now come from the service.
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    // A transport failure keeps NetRequest's result but replaces its message with
                    // a fixed network-failure text.
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                // Exceptions become a failed Result whose errMsg is the exception message, so
                // callers only need to check bResult.
                Log.WriteLog(typeof(BizCaiGou), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// Purchase receipt header query; same request steps as GetPIPri, sent under
        /// Condition.POS_pi.
        /// </summary>
        public Result SelectMaster(PosOrderParam param)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询采购入库主表失败";
            try
            {
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                res = PosProxy.NetRequest(Condition.POS_pi, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizCaiGou), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// Convenience overload: it builds a PosOrderParam holding only softid and the voucher
        /// number, then calls the PosOrderParam overload of GetRODetail, which uses
        /// Condition.POS_GetpoDetail.
        /// </summary>
        public List<ro_detailResult> GetRODetail(string piSheetNo)
        {
            List<ro_detailResult> list = new List<ro_detailResult>();
            try
            {
                PosOrderParam pos = new PosOrderParam();
                pos.softid = SysPara.softid;
                pos.voucher_no = piSheetNo;
                Result res = GetRODetail(pos);
                if (res.bResult)
                {
                    // The service's oResult is expected to be a JSON array of ro_detailResult
                    // rows.
                    list = JsonHelp.ToObject<List<ro_detailResult>>(Utils.ToStringEx(res.oResult, false));
                    // A null deserialization result is replaced with an empty list, so callers
                    // always get a list: empty on failure, null data or exception.
                    if (list == null)
                        list = new List<ro_detailResult>();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

            return list;
        }

        /// <summary>
        /// Same shape as the string overload of GetRODetail, but for receipt lines; the voucher
        /// number goes into voucher_no.
        /// </summary>
        public List<pi_detailResult> GetPIDetail(string voucherNo)
        {
            List<pi_detailResult> list = new List<pi_detailResult>();
            try
            {
                PosOrderParam pos = new PosOrderParam();
                pos.softid = SysPara.softid;
                pos.voucher_no = voucherNo;
                // The lines come from SelectDetailNew (Condition.POS_PIDetail), not from
                // SelectDetail (Condition.POS_piDetail).
                Result res = SelectDetailNew(pos);
                if (res.bResult)
                {
                    // Rows are read as pi_detailResult; null becomes an empty list below, as in
                    // GetRODetail.
                    list = JsonHelp.ToObject<List<pi_detailResult>>(Utils.ToStringEx(res.oResult, false));
                    if (list == null)
                        list = new List<pi_detailResult>();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

            return list;
        }

        /// <summary>
        /// 获取站点配送单详细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result GetRODetail(PosOrderParam param)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询采购入库明细失败";
            try
            {
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // Condition.POS_GetpoDetail is the code this method sends for these detail lines.
                res = PosProxy.NetRequest(Condition.POS_GetpoDetail, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// 获取入库单详细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectDetailNew(PosOrderParam param)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询采购入库明细失败";
            try
            {
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // POS_PIDetail differs from the POS_piDetail used by SelectDetail only in letter
                // case; the two are separate Condition members.
                res = PosProxy.NetRequest(Condition.POS_PIDetail, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// 获取入库单详细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectDetail(PosOrderParam param)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询采购入库明细失败";
            try
            {
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // Sent under Condition.POS_piDetail; GetPIDetail does not call this method.
                res = PosProxy.NetRequest(Condition.POS_piDetail, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// 查询采购订货主表信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectPoMaster(PosOrderParam param)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询采购订货主表失败";
            try
            {
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // Purchase order header query under Condition.POS_po.
                res = PosProxy.NetRequest(Condition.POS_po, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// 获取采购订货明细信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectPoDetail(PosOrderParam param)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询采购订货明细失败";
            try
            {
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // Purchase order line query under Condition.POS_podetail.
                res = PosProxy.NetRequest(Condition.POS_podetail, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// 获取采购订货明细附加信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectPoDetailmore(PosOrderParam param)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询采购订货明细附加失败";
            try
            {
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // Extra purchase order line data under Condition.POS_podetailmore.
                res = PosProxy.NetRequest(Condition.POS_podetailmore, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// 获取采购退货主表信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectRoMaster(PosOrderParam param)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询采购退货主表失败";
            try
            {
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // Purchase return header query under Condition.POS_ro.
                res = PosProxy.NetRequest(Condition.POS_ro, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// 获取采购退货明细信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectRoDetail(PosOrderParam param)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询采购退货明细失败";
            try
            {
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // Purchase return line query under Condition.POS_rodetail.
                res = PosProxy.NetRequest(Condition.POS_rodetail, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// 获取采购退货明细附加信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public Result SelectRoDetailmore(PosOrderParam param)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "查询采购退货明细附加失败";
            try
            {
                param.softid = SysPara.softid;

                string jsonData = JsonHelp.ToString(param);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // Extra purchase return line data under Condition.POS_rodetailmore.
                res = PosProxy.NetRequest(Condition.POS_rodetailmore, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// 新增采购退货
        /// </summary>
        /// <param name="info">
        /// priType：1 按商品编码，2按供应商+商品编码，3按供应商+商品编码+单位编码</param>
        /// <returns>true成功，false失败</returns>
        public Result AddRO(roInfo info)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "采购退货失败";
            try
            {
                // Unlike the query methods, this does not overwrite softid; info is serialized
                // exactly as the caller filled it, including its priType.
                string jsonData = JsonHelp.ToString(info);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // Creates a purchase return under Condition.POS_addro; success or failure comes
                // from the inner Result.
                res = PosProxy.NetRequest(Condition.POS_addro, enData, signData, SysPara.Key);
                if (res.bResult)
                {
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }

        /// <summary>
        /// 新增采购入库
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public Result AddPI(PIInfo info)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "采购入库失败";
            try
            {
                // As in AddRO, the PIInfo goes out unchanged, so the caller must set any softid it
                // carries.
                string jsonData = JsonHelp.ToString(info);
                string enData = IOEDString.Request(jsonData, SysPara.Key.Substring(0, 8));
                string signData = HashEncode.GetMD5(enData);

                // Creates a purchase receipt under Condition.POS_NewPI.
                res = PosProxy.NetRequest(Condition.POS_NewPI, enData, signData, SysPara.Key);

                if (res.bResult)
                {
                    // On transport success the service's own Result, including its errMsg, is what
                    // the caller receives.
                    res = JsonHelp.ToObject<Result>(Utils.ToStringEx(res.oResult, false));
                }
                else
                {
                    res.errMsg = "网络连接失败！";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleOrder), ex);
                res.bResult = false;
                res.errMsg = ex.Message;
            }

            return res;
        }
    }
}
