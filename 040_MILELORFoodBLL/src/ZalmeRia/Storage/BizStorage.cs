/*
 * Handles a member's stored goods: depositing items, picking them up, looking them up, and the
 * helper queries. Each public method either works through the Storage data object when
 * StaticModel.ISaliSrv is set, or forwards the condition to AliSrvProxy under the
 * POS_AliDbUI_BizStorage route. GetOrder is the one method with no such split. After a successful
 * deposit or pickup, it looks up the member with BizVipInfo. If the member has a WeChat openid, it
 * sends a WeChat notice through SmsBLL. A failed notice is only logged and never changes the
 * storage result. Comand routes three extra bizType values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.DAL;
using MILELOR.Food.Model.Storage;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.ZalmeRia.Storage
{
    /// <summary>
    /// 存书业务
    /// </summary>
    public class BizStorage : IBase<pos_storage_detail, BizResult>
    {
        DAL.Storage.DalStorage dalstorage = new DAL.Storage.DalStorage();
        /// <summary>
        /// A new data object is made on every read. The ISaliSrv flag picks the ZalmeRia
        /// implementation when set and DAL.Storage.DalStorage when not.
        /// </summary>
        protected MILELOR.Food.DAL.IStorage Storage
        {
            get
            {
                if (StaticModel.ISaliSrv)
                {
                    return new MILELOR.Food.DAL.ZalmeRia.DalStorage();
                }
                else
                {
                    return new DAL.Storage.DalStorage();
                }
            }
        }
        /// <summary>
        /// Shared by Insert and GetPageLst; Update makes its own local instance.
        /// </summary>
        MILELOR.Food.BLL.VipInfo.BizVipInfo BizVipInfo = new MILELOR.Food.BLL.VipInfo.BizVipInfo();
        /// <summary>
        /// 存货
        /// </summary>
        public override BizResult Insert(pos_storage_detail condition)
        {
            // Deposits every item in ListStorage one at a time. Each item succeeds or fails on its
            // own, and there is no rollback of the earlier items.
            BizResult Result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    string error = string.Empty;
                    bool issoud = false;
                    // A null condition or an empty list skips the loop, and an empty error string
                    // is returned with bResult true.
                    if (condition != null && condition.ListStorage!=null && condition.ListStorage.Count > 0)
                    {
                        for (int i = 0; i < condition.ListStorage.Count; i++)
                        {
                            string message = string.Empty;
                            // Failures build one text in the form name, or name:message, each
                            // followed by a comma. Example: item A fails with message m and item B
                            // is stored. The result is "A:m," followed by the partial-success
                            // suffix added below.
                            if (!Storage.InsertStorage(condition.ListStorage[i], out message))
                            {
                                if (string.IsNullOrEmpty(message))
                                {
                                    error += condition.ListStorage[i].item_name + "," ;
                                }
                                else
                                {
                                    error += condition.ListStorage[i].item_name + ":" + message + ",";
                                }
                            }
                            else
                            {
                                // issoud records that at least one item was stored; it picks which
                                // suffix is added to the error text.
                                issoud = true;
                                //-- 发送微信消息
                                try
                                {
                                    Log.WriteDebug(this.GetType(),"开始存货，卡号为:"+condition.ListStorage[i].vip_no);
                                    // No notice is sent for a deposit that is not tied to a member
                                    // card number.
                                    if (!string.IsNullOrEmpty(condition.ListStorage[i].vip_no) )
                                    {
                                        List<SendWXMsg> lstWXMsg = new List<SendWXMsg>();
                                        Log.WriteDebug("softid:" + condition.ListStorage[i].softid.ToString() + ";branch_no:" +
                                        condition.ListStorage[i].branch_no.Substring(0, 4));
                                        // branch_no must have at least four characters. A shorter
                                        // value throws inside this inner try, so only the notice
                                        // is lost and the item stays stored.
                                        var vipinfo = BizVipInfo.GetVipInfo(condition.ListStorage[i].softid, condition.ListStorage[i].branch_no.Substring(0, 4), condition.ListStorage[i].vip_no);
                                        // An openid that is empty or only whitespace means the
                                        // member has no WeChat link, so no notice is built.
                                        if (vipinfo != null && !string.IsNullOrEmpty(vipinfo.wx_openid) && vipinfo.wx_openid.Trim()!="")
                                        {
                                            lstWXMsg.Add(new SendWXMsg()
                                                           {
                                                               msg_type = WXMsgType.存书成功,
                                                               wx_openid = vipinfo.wx_openid,
                                                               vip_no = vipinfo.vip_no,
                                                               vip_name = vipinfo.vip_name,
                                                               oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                                               item_name =
                                                                   condition.ListStorage[i].item_name,
                                                               new_qty = Storage.GetStorageQty(condition.ListStorage[i].softid, 
                                                               condition.ListStorage[i].vip_no, 
                                                               condition.ListStorage[i].item_id),
                                                               remark = condition.ListStorage[i].memo,
                                                               sheet_no = condition.ListStorage[i].sheet_no,
                                                               item_qty=condition.ListStorage[i].qty,
                                                               vip_mobile=vipinfo.vip_mobile,
                                                               vip_tel=vipinfo.vip_tel
                                                           });
                                            MILELOR.Food.BLL.QianTai.SmsBLL sbll = new QianTai.SmsBLL();
                                            // oper_vipcode, when it is neither null nor empty, is
                                            // passed as the sender in place of operid.
                                            if (condition.ListStorage[i].oper_vipcode != null && condition.ListStorage[i].oper_vipcode != "")
                                            {
                                                sbll.SendWXSms(condition.ListStorage[i].softid, lstWXMsg,
                                                               condition.ListStorage[i].branch_no.Substring(0, 4),
                                                               condition.ListStorage[i].oper_vipcode);
                                            }
                                            else
                                            {
                                                sbll.SendWXSms(condition.ListStorage[i].softid, lstWXMsg,

                                                              condition.ListStorage[i].branch_no.Substring(0, 4),

                                                              condition.ListStorage[i].operid);
                                            }


                                          
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    // Notice errors are logged and swallowed, so the loop goes on
                                    // to the next item.
                                    Log.WriteLog(this.GetType(), e);
                                }

                            }
                        }

                        // The suffix is added only when at least one item failed. It depends on
                        // whether any other item was stored.
                        if (error != string.Empty)
                        {
                            if (issoud)
                            {
                                error += "商品存储失败,其余商品存储成功！";
                            }
                            else
                            {
                                error += "商品存储失败";
                            }
                        }

                    }
                    // bResult is true whenever the loop finishes, even if every item failed.
                    // Callers must read oResult to find out what failed.
                    Result.oResult = error;
                    Result.bResult = true;
                }
                else
                {
                    Result = AliSrvProxy.WebRequest(pubQueryModel.POS_AliDbUI_BizStorage, condition);
                }
            }
            catch (Exception e)
            {
                Result.bResult = false;
                Result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return Result;
        }
        /// <summary>
        /// 取货
        /// </summary>
        public override BizResult Update(pos_storage_detail condition)
        {
            // Picks up goods through Storage.PickUpGoods. On refusal, its out message becomes
            // errMsg.
            BizResult Result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    string message = string.Empty;
                    if (Storage.PickUpGoods(condition,out message))
                    {
                        Result.bResult = true;
                        //更新存取货态之后，发送微信消息
                        try
                        {
                            // This local instance hides the class-level BizVipInfo field for the
                            // rest of this block.
                            MILELOR.Food.BLL.VipInfo.BizVipInfo BizVipInfo = new MILELOR.Food.BLL.VipInfo.BizVipInfo();
                            List<SendWXMsg> lstWXMsg = new List<SendWXMsg>();
                            var vipinfo = BizVipInfo.GetVipInfo(condition.softid, condition.branch_no.Substring(0, 4), condition.vip_no);
                            if (vipinfo != null && !string.IsNullOrEmpty(vipinfo.wx_openid) && vipinfo.wx_openid.Trim()!="")
                            {
                                // The item name is looked up by item_id. new_qty is read after the
                                // pickup, so it is the balance as it was stored then.
                                lstWXMsg.Add(new SendWXMsg()
                                               {
                                                   msg_type = WXMsgType.取货成功,
                                                   wx_openid = vipinfo.wx_openid,
                                                   vip_no = vipinfo.vip_no,
                                                   vip_name = vipinfo.vip_name,
                                                   oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                                   item_name = Storage.GetItemName(condition.softid, condition.item_id),
                                                   new_qty = Storage.GetStorageQty(condition.softid, condition.vip_no, condition.item_id),
                                                   remark = condition.memo, sheet_no = condition.sheet_no,
                                                   item_qty = condition.qty,
                                                   vip_mobile=vipinfo.vip_mobile,
                                                   vip_tel=vipinfo.vip_tel
                                               });
                                MILELOR.Food.BLL.QianTai.SmsBLL sbll = new QianTai.SmsBLL();
                                sbll.SendWXSms(condition.softid,lstWXMsg,condition.branch_no.Substring(0,4),
                                    condition.operid);
                            }
                        }
                        catch (Exception e)
                        {
                            // A failed notice leaves bResult true, since the pickup has already
                            // been applied.
                            Log.WriteLog(this.GetType(), e);
                        }
                    }
                    else
                    {
                        Result.bResult = false;
                        Result.errMsg = message;
                    }
                }
                else
                {
                    Result = AliSrvProxy.WebRequest(pubQueryModel.POS_AliDbUI_BizStorage, condition);
                }
            }
            catch (Exception e)
            {
                Result.bResult = false;
                Result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return Result;
        }
        /// <summary>
        /// 根据会员卡号查会员资料，并返回会员存货清单以及名称清单
        /// </summary>
        public override PageQueryResult<pos_storage_detail> GetPageLst(pos_storage_detail condition)
        {
            PageQueryResult<pos_storage_detail> Result = new PageQueryResult<pos_storage_detail>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // The vip_no field is first treated as a mobile number, and only then as a
                    // card number. In both cases only the first match is used.
                    var lstvip = BizVipInfo.GetPageLst(new vip_infoParam() { querType = "mobile", softid=condition.softid, querValue = condition.vip_no}).LstResult; //通过手机号查
                  
                    if (lstvip == null || lstvip.Count <= 0)
                    {
                        lstvip = BizVipInfo.GetPageLst(new vip_infoParam() { querType = "vip_no", softid = condition.softid, querValue = condition.vip_no }).LstResult; //通过卡号查
                        if (lstvip == null || lstvip.Count <= 0)
                        {
                            Result.bResult = false;
                            Result.errMsg = "没有查找到此会员";
                            return Result;
                        }
                    }
                    else
                    {
                        // A match by mobile replaces vip_no with the real card number, so
                        // GetStorage below looks up the goods by card.
                        condition.vip_no = lstvip[0].vip_no;
                    }

                    // Expired members are refused before their password is checked.
                    if (!lstvip[0].is_valid)
                    {
                        Result.bResult = false;
                        Result.errMsg = "会员已过期";
                        return Result;
                    }

                    // The supplied vip_pwd is passed through HashEncode.DePwd, and the result must
                    // equal the stored vip_pass exactly.
                    if (HashEncode.DePwd(condition.vip_pwd) != lstvip[0].vip_pass)
                    {
                        Result.bResult = false;
                        Result.errMsg = "会员密码不正确";
                        return Result;
                    }

                    // The goods are read only after the member was found, is valid, and gave a
                    // matching password.
                    pos_storage_detail detal = Storage.GetStorage(condition);
                    Result.Result = detal;
                    Result.bResult = true;
                }
                else
                {
                    Result = AliSrvProxy.WebRequestQuery<pos_storage_detail>(pubQueryModel.POS_AliDbUI_BizStorage, condition);
                }
            }
            catch (Exception e)
            {
                Result.bResult = false;
                Result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return Result;
        }
        public override BizResult Approve(pos_storage_detail condition)
        {
            BizResult Result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // oResult holds whatever Storage.IsFind returns; bResult only says the call
                    // did not throw.
                    Result.oResult = Storage.IsFind(condition);
                    Result.bResult = true;
                }
                else
                {
                    Result = AliSrvProxy.WebRequest(pubQueryModel.POS_AliDbUI_BizStorage, condition);
                }
            }
            catch (Exception e)
            {
                Result.bResult = false;
                Result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return Result;
        }


        public BizResult GetVipNo(pos_storage_detail condition)
        {
            BizResult Result = new BizResult();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    // The card number from Storage.GetVipNo is returned in oResult.
                    Result.oResult = Storage.GetVipNo(condition);
                    Result.bResult = true;
                }
                else
                {
                    Result = AliSrvProxy.WebRequest(pubQueryModel.POS_AliDbUI_BizStorage, condition);
                }
            }
            catch (Exception e)
            {
                Result.bResult = false;
                Result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return Result;
        }

        public BizResult GetOrder(pos_storage_detail condition)
        {
            BizResult Result = new BizResult();
            try
            {
                // There is no ISaliSrv branch here. Storage itself picks its data object, and
                // nothing is relayed through AliSrvProxy.
                Result.oResult = Storage.GetOrder(condition);
                Result.bResult = true;
            }
            catch (Exception e)
            {
                Result.bResult = false;
                Result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return Result;
        }

        /// <summary>
        /// 其它业务入口
        /// </summary>
        public override object Comand(pos_storage_detail condition)
        {
            // GetOrder, GetStorage_detailLst and GetVipNo are reached only through these bizType
            // values. Any other value goes to the base Comand.
            switch (condition.bizType)
            {
                case BizType.POS_GetOrder:
                    return GetOrder(condition);
                case BizType.POS_GetStorage_detailLst:
                    return GetStorage_detailLst(condition);
                case BizType.POS_GetVipNo:
                    return GetVipNo(condition);
                default:
                    return base.Comand(condition);
            }
        }
        /// <summary>
        /// 列表
        /// </summary>
        public PageQueryResult<pos_storage_detail> GetStorage_detailLst(pos_storage_detail condition)
        {
            PageQueryResult<pos_storage_detail> Result = new PageQueryResult<pos_storage_detail>();
            try
            {
                if (StaticModel.ISaliSrv)
                {
                    var vipparam = new vip_infoParam();
                    vipparam.querType = "vip_no";
                    vipparam.softid = condition.softid; ;
                    vipparam.querValue = condition.vip_no;
                    // Unlike GetPageLst, this reads the goods list directly, with no member,
                    // expiry or password checks.
                    pos_storage_detail detal = Storage.GetStorage(condition);
                    Result.Result = detal;
                    Result.bResult = true;
                }
                else
                {
                    // When relayed, the remote PageQueryResult replaces the local one completely.
                    Result = AliSrvProxy.WebRequestQuery<pos_storage_detail>(pubQueryModel.POS_AliDbUI_BizStorage, condition);
                }
            }
            catch (Exception e)
            {
                Result.bResult = false;
                Result.errMsg = e.Message;
                Log.WriteLog(this.GetType(), e);
            }
            return Result;
        }
    }
}
