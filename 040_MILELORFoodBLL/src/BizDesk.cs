/*
 * Handles desk operations at the business layer. Comand casts the DeskParam's bizType to BizType,
 * routes it to one handler, and passes any other value to the base Comand. Each handler forwards
 * the DeskParam to Manager.Desk and copies the boolean outcome and any error message into a
 * BizResult or PageQueryResult. An exception becomes bResult false with the exception message.
 * GetUnionDeskSale also attaches item catalogue data and size-specific prices to each sale detail
 * it returns. No state is kept between calls, but UnionDesk can change the caller's DeskParam in
 * place.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// Clients reach the private handlers only through Comand; the public ones can also be called
    /// directly.
    /// </summary>
    public class BizDesk : IBase<DeskParam, BizResult>
    {
        /// <summary>
        /// bResult is the outcome of the last Manager.Desk.UnionDesk call that ran. A second call
        /// is made only when the first one succeeds.
        /// </summary>
        public BizResult UnionDesk(DeskParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                string errmsg = string.Empty;
                biz.bResult =Manager.Desk.UnionDesk(condition, out errmsg);
                if(biz.bResult)
                {
                    // The retry applies only when source and target are the same (srcdr ==
                    // targetdr), copytype is 1 and pos_no is non-empty. The retry uses copytype 0
                    // and pos_no shortened by one character.
                    if (condition.srcdr == condition.targetdr && condition.copytype == 1 && !string.IsNullOrEmpty(condition.pos_no))
                    {
                        condition.copytype = 0;
                        // Drops the last character, for example "A12" becomes "A1". The caller's
                        // DeskParam keeps both changed values after the method returns.
                        condition.pos_no = condition.pos_no.Substring(0, condition.pos_no.Length - 1);
                        biz.bResult = Manager.Desk.UnionDesk(condition, out errmsg);
                    }
                }
                // When the retry runs, its message replaces the first call's message.
                biz.errMsg = errmsg;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                BLLCommon.SaveLog(GetType(), "UnionDesk 出错", ex);
            }
            return biz;
        }

        public BizResult SplitDesk(DeskParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                string errmsg = string.Empty;
                // The DAL's boolean result and message are passed through unchanged.
                biz.bResult = Manager.Desk.SplitDesk(condition, out errmsg);
                biz.errMsg = errmsg;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
                BLLCommon.SaveLog(GetType(), "SplitDesk 出错",ex);
            }
            return biz;
        }

        public PageQueryResult<DeskParam> GetUnionDeskInfo(DeskParam condition)
        {
            PageQueryResult<DeskParam> pagequery = new PageQueryResult<DeskParam>();
            try
            {
                // Only targetdr is filled in the returned DeskParam. Its value comes straight from
                // the DAL lookup.
                pagequery.Result = new DeskParam();
                pagequery.Result.targetdr = Manager.Desk.GetUnionDeskInfo(condition);
                pagequery.bResult = true;
            }
            catch (Exception ex)
            {
                pagequery.bResult = false;
                pagequery.errMsg = ex.Message;
            }
            return pagequery;
        }

        public PageQueryResult<PosSaleParam> GetUnionDeskSale(DeskParam condition)
        {
            PageQueryResult<PosSaleParam> pagequery = new PageQueryResult<PosSaleParam>();
            try
            {
                // Set to true first so that an exception anywhere below, including in the price
                // merge, flips it back to false.
                pagequery.bResult = true;
                pagequery.LstResult = Manager.Desk.GetUnionDeskSale(condition);

                ItemInfo.BizItemInfo biz = new ItemInfo.BizItemInfo();
                // Requests one page of up to 100000 item rows for this softid. The lookup below
                // searches only the rows that come back.
                var p = new bi_itemParam() {softid = condition.softid, item_id = -1 };
                p.iPageIndex = 1;
                p.iPageSize = 100000;
                var pageitem = biz.GetPageLst(p);
                
                // When no items come back, the sales are returned with their details' item left
                // unset.
                if (pageitem.LstResult != null && pageitem.LstResult.Count > 0)
                {
                    // Size prices are loaded once for the softid and searched for every detail.
                    List<bi_sizeParam> sizeData = Manager.PosPrice.GetAllSizePrice(condition.softid);

                    foreach (var msale in pagequery.LstResult)
                    {
                        foreach (var detail in msale.details)
                        {
                            // Each detail gets the value CopyValue returns for the catalogue item
                            // with the same item_id.
                            detail.item = pageitem.LstResult.Find(x => x.item_id == detail.item_id).CopyValue<bi_itemParam, bi_itemParam>();
                            // Size prices apply only when an item was attached, the detail has a
                            // size and size data exists. Otherwise the item keeps its catalogue
                            // prices.
                            if (detail.item != null && !string.IsNullOrEmpty(detail.item_size) && sizeData.Count > 0)
                            {
                                // The match needs both item_id and item_size. For example, item 7
                                // with size "L" takes the prices of the row for item 7 and size
                                // "L".
                                var findsize = sizeData.Find(x => x.item_id == detail.item_id && x.item_size == detail.item_size);
                                if (findsize != null)
                                {
                                    // All four prices and the size are replaced together, so the
                                    // attached item reflects the ordered size.
                                    detail.item.sale_prc = findsize.sale_prc;
                                    detail.item.vipdesk_prc = findsize.vipdesk_prc;
                                    detail.item.house_prc = findsize.house_prc;
                                    detail.item.viphouse_prc = findsize.viphouse_prc;
                                    detail.item.item_size = detail.item_size;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pagequery.bResult = false;
                pagequery.errMsg = ex.Message;
                // This handler logs through Log.WriteLog, whereas UnionDesk and SplitDesk use
                // BLLCommon.SaveLog.
                Log.WriteLog(GetType(), ex);
            }
            return pagequery;
        }

        /// <summary>
        /// bResult true means only that the DAL call completed; the actual answer is returned in
        /// oResult.
        /// </summary>
        public BizResult IsTmpOrderDetail(DeskParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                string errmsg = string.Empty;
                biz.oResult = Manager.Desk.IsTmpOrderDetail(condition, out errmsg);
                biz.errMsg = errmsg;
                biz.bResult = true;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
            }
            return biz;
        }

        /// <summary>
        /// OrderLock, OrderLock_Del and IsOrderLock share one pattern: the DAL's boolean goes into
        /// bResult and its message into errMsg.
        /// </summary>
        private BizResult OrderLock(DeskParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                string errmsg = string.Empty;
                biz.bResult = Manager.Desk.OrderLock(condition, out errmsg);
                biz.errMsg = errmsg;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
            }
            return biz;
        }

        private BizResult OrderLock_Del(DeskParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                string errmsg = string.Empty;
                biz.bResult = Manager.Desk.OrderLock_Del(condition, out errmsg);
                biz.errMsg = errmsg;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
            }
            return biz;
        }

        private BizResult IsOrderLock(DeskParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                string errmsg = string.Empty;
                biz.bResult = Manager.Desk.IsOrderLock(condition, out errmsg);
                biz.errMsg = errmsg;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
            }
            return biz;
        }

        public PageQueryResult<pos_master> GetMasterLst(DeskParam condition)
        {
            PageQueryResult<pos_master> pagequery = new PageQueryResult<pos_master>();
            // Starts at -1 and is passed as an out argument, so it holds whatever count the DAL
            // writes.
            int deskcount = -1;
            try
            {
                List<pos_master> masterlst = Manager.Desk.GetMasterLst(condition, out deskcount);
                // When the DAL returns null, bResult is never set to true and no list is attached.
                if (masterlst != null)
                {
                    // The desk count is carried back in iPageSize rather than in a separate field.
                    pagequery.iPageSize = deskcount;
                    pagequery.LstResult = masterlst;
                    pagequery.bResult = true;
                }
            }
            catch (Exception ex)
            {
                pagequery.bResult = false;
                pagequery.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return pagequery;
        }

        private BizResult UnionMoreDeskToOne(DeskParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                string errmsg = string.Empty;
                biz.bResult =Manager.Desk.UnionMoreDeskToOne(condition,out errmsg);
                biz.errMsg = errmsg;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
            }
            return biz;
        }

        private BizResult ReUnionMoreDeskToOne(DeskParam condition)
        {
            BizResult biz = new BizResult();
            try
            {
                string errmsg = string.Empty;
                List<string> deskids;
                // The DAL also reports the desk ids it touched through an out list.
                biz.bResult = Manager.Desk.ReUnionMoreDeskToOne(condition,out deskids, out errmsg);
                // The ids are joined with commas, so ["3","5"] becomes "3,5" in oResult.
                biz.oResult = string.Join(",", deskids);
                biz.errMsg = errmsg;
            }
            catch (Exception ex)
            {
                biz.bResult = false;
                biz.errMsg = ex.Message;
            }
            return biz;
        }

        public override object Comand(DeskParam condition)
        {
            // bizType is cast directly to BizType, so its numeric value must match an enum member
            // for a case to apply.
            switch ((BizType)condition.bizType)
            {
                case BizType.e并台:
                    return UnionDesk(condition);
                case BizType.e拆分台:
                    return SplitDesk(condition);
                case BizType.e获取并台信息:
                    return GetUnionDeskInfo(condition);
                case BizType.e获取并台销售单:
                    return GetUnionDeskSale(condition);
                case BizType.e是否暂结:
                    return IsTmpOrderDetail(condition);
                case BizType.e检查台码是否锁定:
                    return IsOrderLock(condition);
                case BizType.e锁定台:
                    return OrderLock(condition);
                case BizType.e解锁台:
                    return OrderLock_Del(condition);
                case BizType.e获取餐台信息:
                    return GetMasterLst(condition);
                case BizType.e合并多个单:
                    return UnionMoreDeskToOne(condition);
                case BizType.e再次合并多个单:
                    return ReUnionMoreDeskToOne(condition);
                // Any BizType not listed here is handled by the base class's Comand.
                default:
                    return base.Comand(condition);
            }
        }
    }
}
