/*
 * Handles scan-to-order dining orders: it deletes, updates, refuses and lists orders, places
 * orders onto sale sheets, and looks up sales waiting for payment printing. Comand routes each
 * request by bizType to one of these methods. AutomaticOrdering is the main path. It picks or
 * creates a sale sheet number, prices every order line through GetPosdetailList, applies any desk
 * booking deposit, saves through Manager.WeCharOrder.BeAlone, and then sends a printer socket
 * message. Sheet numbers come from a counter that is locked on the shared BizSheetNo.getSheetNo
 * object. Every public method catches exceptions, logs them, and returns them as errMsg rather
 * than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MILELOR.Food.BLL.ZalmeRia.VipInfo;
using MILELOR.Food.BLL.ItemInfo;
using MILELOR.Food.BLL.PosSale;
using MILELOR.Food.BLL.VipInfo;
using MILELOR.Food.Model;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.WeCharOrderModel;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Food.DAL;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Utility;
using System.Linq.Expressions;
using System.Reflection;

namespace MILELOR.Food.BLL.WeCharOrder
{
    public class BizWeCharOrder : IBase<WeCharOrderParam, BizResult>, IDisposable
    {
        #region 基本方法
        #region 增删改 重要操作

        public override BizResult Delete(WeCharOrderParam condition)
        {
            // Deletes orders for the software id. The printer socket message is sent only after
            // the data-layer delete returns without throwing.
            BizResult result = new BizResult();
            try
            {
                // softid stays 0 unless StaticModel.ISaliSrv is set, so outside that mode the
                // delete is issued with id 0 instead of the caller's softid.
                int softid = 0;
                if (StaticModel.ISaliSrv)
                {
                    softid = condition.softid;
                }
                Manager.WeCharOrder.Delete(softid);
                result.bResult = true;

                //厨打打印
                base.SendSocketMessage1("sheet_no:" + condition.order_no, MILELOR.Utility.Utils.ToStringEx(condition.softid), condition.BranchNo, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        public override BizResult Update(WeCharOrderParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // With ISaliSrv the caller's softid and BranchNo scope the update. Otherwise the
                // fixed pair 0 and "0000" is used, and only order_no and ids come from the
                // request.
                if (StaticModel.ISaliSrv)
                {
                    result.bResult = Manager.WeCharOrder.Update(condition.softid, condition.BranchNo, condition.order_no, condition.ids);
                }
                else
                {
                    result.bResult = Manager.WeCharOrder.Update(0, "0000", condition.order_no, condition.ids);
                }
                // A false return is treated as "no matching row". The whole request is serialized
                // to JSON in the log so the order's state can be traced. The printer is notified
                // only on success.
                if (!result.bResult)
                {
                    result.errMsg = "没有找到数据,请重新查询当前单号，可能是单号状态已经发生变化！";
                    Log.WriteLog(typeof(BizWeCharOrder), "Update:没有找到数据,请重新查询当前单号，可能是单号状态已经发生变化！参数：" + JsonHelp.ToString<WeCharOrderParam>(condition));
                }
                else
                {
                    base.SendSocketMessage1("sheet_no:" + condition.order_no, MILELOR.Utility.Utils.ToStringEx(condition.softid), condition.BranchNo, SocketAppKey.Printer);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 拒绝商品
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult RefuseGoods(WeCharOrderParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // refuse_type "0" refuses the goods. Any other value, including null, takes the
                // return-dish path. Both data-layer calls report failure as a non-empty message,
                // not as an exception.
                string errmsg = "";
                if (condition.refuse_type == "0")
                {
                    //拒绝
                    errmsg = Manager.WeCharOrder.RefuseGoods(condition);
                }
                else
                {
                    //退菜
                    errmsg = Manager.WeCharOrder.BackGoods(condition);
                }

                // On failure the method returns early, so the kitchen printer is not notified of
                // an order that did not change.
                if (!string.IsNullOrEmpty(errmsg))
                {
                    result.bResult = false;
                    result.errMsg = errmsg;
                    return result;
                }

                result.bResult = true;

                //厨打打印
                base.SendSocketMessage1("sheet_no:" + condition.order_no, MILELOR.Utility.Utils.ToStringEx(condition.softid), condition.BranchNo, SocketAppKey.Printer);

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        #endregion

        public override PageQueryResult<WeCharOrderParam> GetPageLst(WeCharOrderParam condition)
        {
            PageQueryParam page = new PageQueryParam();
            PageQueryResult<WeCharOrderParam> result = new PageQueryResult<WeCharOrderParam>();
            DataTable dt = new DataTable();
            try
            {
                page.iPageIndex = condition.iPageIndex;
                page.iPageSize = condition.iPageSize;
                // The paging procedure receives its filter as one comma-joined string,
                // branch,softid,foodprint. For example, branch "0001", softid 5 and foodprint "1"
                // give "0001,5,1".
                page.sWhere = condition.BranchNo + ',' + condition.softid + ',' + condition.foodprint;
                PageQueryResult pageResult = MILELOR.Food.DAL.DalCommand.GetPageDataByProc(page);
                // Only the page size is copied back from the paging result. Index and totals are
                // not forwarded.
                result.iPageSize = pageResult.iPageSize;
                //转换结果
                List<OrderInfo> orderInfos = JsonHelp.DataTableChangeList<OrderInfo>(pageResult.dts);
                // All rows of the page are wrapped in a single WeCharOrderParam whose
                // ListOrderInfo holds them, so LstResult always has exactly one element when this
                // point is reached.
                List<WeCharOrderParam> lstResult = new List<WeCharOrderParam>();
                WeCharOrderParam param = new WeCharOrderParam();
                param.ListOrderInfo = orderInfos;
                lstResult.Add(param);
                result.LstResult = lstResult;
                result.bResult = pageResult.bResult;
                result.errMsg = pageResult.errMsg;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取订单详情
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<WeCharOrderParam> Select_OrderDate(WeCharOrderParam condition)
        {
            PageQueryResult<WeCharOrderParam> result = new PageQueryResult<WeCharOrderParam>();
            try
            {

                // Passes the order filters straight to the data layer. bResult is true whenever
                // the query does not throw, even if it returns no rows.
                result.LstResult = Manager.WeCharOrder.Select_OrderDate(condition.foodprint, condition.order_no, condition.desk_no, condition.softid);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<WeCharOrderParam> Select_OrderList(WeCharOrderParam condition)
        {
            PageQueryResult<WeCharOrderParam> result = new PageQueryResult<WeCharOrderParam>();
            try
            {

                // Same as Select_OrderDate but also filters by BranchNo. An empty list still
                // counts as success.
                result.LstResult = Manager.WeCharOrder.Select_OrderList(condition.foodprint, condition.order_no, condition.desk_no, condition.softid, condition.BranchNo);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        public BizResult UpdateKCPrintPay(WeCharOrderParam condition)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            try
            {
                // A null, empty or whitespace-only order_no is rejected before any database call,
                // and "没有传单号" is reported.
                if (!string.IsNullOrEmpty(condition.order_no) && condition.order_no.Trim() != "")
                {
                    // oResult carries whatever the data layer returns for the print-pay state
                    // update. bResult only means the call did not throw.
                    result.oResult = Manager.WeCharOrder.UpdatePrintPayState(condition.softid, condition.order_no);
                    result.bResult = true;
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "没有传单号";
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        public string GetDeskName(WeCharOrderParam condition)
        {
            try
            {
                // A blank order_no, a null lookup result and an exception all end in string.Empty,
                // so callers cannot tell these cases apart. Exceptions are logged only.
                if (!string.IsNullOrEmpty(condition.order_no) && condition.order_no.Trim() != "")
                {
                    string brno = Manager.WeCharOrder.GetDeskNo(condition.softid, condition.BranchNo, condition.order_no);
                    // Trims the value read from the data layer so padded fixed-width column values
                    // compare cleanly.
                    brno = string.IsNullOrEmpty(brno) ? "" : brno.Trim();
                    return brno;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return string.Empty;
        }

        public PageQueryResult<PosSaleParam> GetKCNoPrintPay(WeCharOrderParam condition)
        {
            PageQueryResult<PosSaleParam> result = new PageQueryResult<PosSaleParam>();
            try
            {
                // Finds one quick-order record that still needs payment printing. It then maps its
                // order_no to the linked sale sheet number and loads that sale.
                OrderInfo kc = Manager.WeCharOrder.GetKCIsPrintPay(condition.softid, condition.BranchNo);
                if (kc != null)
                {
                    string sheet_no = Manager.WeCharOrder.GetSheetNOFromOrderNO(condition.softid, condition.BranchNo, kc.order_no);
                    PosSaleParam sale = Manager.WeCharOrder.GetSale(condition.softid, sheet_no);

                    // The sale's desk date is replaced with the order's add_time, so the printout
                    // shows when the order was placed. This is skipped if the sale or its desk
                    // part is missing.
                    if (sale != null && sale.saleDesk != null)
                    {
                        sale.saleDesk.desk_date = kc.add_time;
                    }
                    result.Result = sale;
                    result.bResult = true;
                }
                else
                {
                    // "Nothing pending" is reported as success with a null Result. Callers must
                    // check Result, not bResult, to see whether a sale was found.
                    result.Result = null;
                    result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        public PageQueryResult<PosSaleParam> PrintPay(WeCharOrderParam condition)
        {
            PageQueryResult<PosSaleParam> result = new PageQueryResult<PosSaleParam>();
            try
            {
                // Takes the sheet number the data layer reports for the software id and branch. If
                // none is found, the method succeeds with a null Result, the same way
                // GetKCNoPrintPay does.
                string sheet_no = Manager.WeCharOrder.GetSheetNo(condition.softid, condition.BranchNo);
                sheet_no = string.IsNullOrEmpty(sheet_no) ? "" : sheet_no.Trim();
                if (sheet_no != "")
                {
                    result.Result = Manager.PosSale.GetSale(condition.softid, sheet_no);
                    result.bResult = true;
                }
                else
                {
                    result.Result = null;
                    result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Shared by the static delegate registration in AutomaticOrdering and the member pricing
        /// in GetPosdetailList. Its methods are bound into static delegates, so the first instance
        /// to register stays referenced by them.
        /// </summary>
        VipManager vip = new VipManager();
        DalSheetNo dalSheetNo = new DalSheetNo();

        /// <summary>
        /// 自动落单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<PosSaleParam> AutomaticOrdering(WeCharOrderParam condition)
        {
            PageQueryResult<PosSaleParam> result = new PageQueryResult<PosSaleParam>();

            try
            {
                #region 获取基础数据

                // A null, empty or blank BranchNo falls back to "0000" for the desk lookup below.
                string brNo = string.IsNullOrEmpty(condition.BranchNo) ? "0000" : condition.BranchNo.Trim();
                if (brNo == "")
                {
                    brNo = "0000";
                }

                // Registers the VIP lookup and integral callbacks only when nothing is registered
                // yet. This keeps repeated calls from chaining the same handler several times onto
                // the static multicast delegates.
                if (StaticDelegate._SelectVip == null)
                {
                    StaticDelegate._SelectVip += vip.SelectVip;
                }
                if (StaticDelegate._GetVipIntegral == null)
                {
                    StaticDelegate._GetVipIntegral += vip.GetVipIntegral;
                }
                string strSheetNo = string.Empty;
                bool isShoppingSheet_no = true;

                bool kcIsOperate = false;
                if (string.IsNullOrEmpty(condition.kc_dr_no))
                {
                    condition.kc_dr_no = "";
                }
                if (string.IsNullOrEmpty(condition.kc_tablet_no))
                {
                    condition.kc_tablet_no = "";
                }
                // Quick-order mode is chosen only when both kc_dr_no and kc_tablet_no are
                // non-blank. In that mode the desk lookup below is skipped, and so is deposit
                // handling.
                if (condition.kc_dr_no.Trim() != "" && condition.kc_tablet_no.Trim() != "")
                {
                    kcIsOperate = true;
                    //存在 则创建新的单号
                    pos_sheetnoParam sheetNoParam = new pos_sheetnoParam();
                    sheetNoParam.softid = condition.softid;
                    sheetNoParam.jh_no = condition.jh_no;
                    sheetNoParam.branch_no = condition.BranchNo;
                    sheetNoParam.oper_date = DateTimeEx.GetNowDate;

                    // If this order_no is already linked to a sale sheet, that sheet is reused.
                    // isShoppingSheet_no=false tells BeAlone the sheet already exists. Otherwise a
                    // new number is generated and the flag stays true.
                    string kcSali_s_no = Manager.WeCharOrder.GetSheetNOFromOrderNO(condition.softid, condition.BranchNo, condition.order_no);
                    kcSali_s_no = string.IsNullOrEmpty(kcSali_s_no) ? "" : kcSali_s_no.Trim();
                    if (kcSali_s_no != "")
                    {
                        isShoppingSheet_no = false;
                        strSheetNo = kcSali_s_no;
                    }
                    else
                    {
                        strSheetNo = GetSaleSheetNoKC(sheetNoParam);
                        isShoppingSheet_no = true;
                    }
                }

                //获取桌台下是否存在单号
                if (!kcIsOperate)
                {
                    // In normal mode the desk decides the sheet. No open sale row means a new
                    // sheet number. An existing row supplies its sheet_no and the mtime/dtime sign
                    // times, which are copied onto the request for BeAlone.
                    var SaleData = Manager.WeCharOrder.JudgeDeskInfo(condition.desk_no, MILELOR.Utility.Utils.ToStringEx(condition.softid), brNo);
                    if (SaleData == null || SaleData.Rows.Count == 0)
                    {
                        //无 则创建新的单号
                        pos_sheetnoParam sheetNoParam = new pos_sheetnoParam();
                        sheetNoParam.softid = condition.softid;
                        sheetNoParam.jh_no = condition.jh_no;
                        sheetNoParam.branch_no = condition.BranchNo;
                        sheetNoParam.oper_date = DateTimeEx.GetNowDate;
                        strSheetNo = GetSaleSheetNo(sheetNoParam);
                    }
                    else
                    {
                        strSheetNo = MILELOR.Utility.Utils.ToStringEx(SaleData.Rows[0]["sheet_no"]);
                        condition.mSign_time = MILELOR.Utility.Utils.ToStringEx(SaleData.Rows[0]["mtime"]);
                        condition.dSign_time = MILELOR.Utility.Utils.ToStringEx(SaleData.Rows[0]["dtime"]);
                        // The sheet is treated as already existing when the desk row has an
                        // order_no or a sheet_no. Only when both are empty does BeAlone get
                        // isShoppingSheet_no=true.
                        if (!string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(SaleData.Rows[0]["order_no"])) || !string.IsNullOrEmpty(strSheetNo))
                        {
                            isShoppingSheet_no = false;
                        }
                    }
                }
                string errMsg = string.Empty;
                List<PosSaleParam> SaleList = null;
                // Pricing must run before BeAlone. It fills each line's prices and totals, and it
                // can remove lines priced below cost, so the list is written back onto condition
                // for the save.
                List<OrderDetailedInfo> DetailedInfos = GetPosdetailList(condition, strSheetNo, kcIsOperate);
                condition.ListOrderDetailedInfo = DetailedInfos;
                // Deposit lookup applies only to desk orders. It may set condition.Earnest_amt and
                // move a matching booking to status "1" linked to strSheetNo.
                if (!kcIsOperate)
                {
                    this.SetEarnest_amt(condition, strSheetNo);
                }
                MILELOR.Utility.Log.WriteDebug("扫码点餐：开始落单");
                // BeAlone fills SaleList by ref. On failure its errMsg is returned and no printer
                // message is sent.
                if (!Manager.WeCharOrder.BeAlone(out errMsg, condition, strSheetNo, isShoppingSheet_no, ref SaleList, kcIsOperate))
                {
                    MILELOR.Utility.Log.WriteDebug("扫码点餐：落单失败，" + errMsg);
                    result.bResult = false;
                    result.errMsg = errMsg;
                    return result;
                }
                // Only the first saved sale is returned. FirstOrDefault yields null if BeAlone
                // succeeded but produced an empty list.
                PosSaleParam resultData = SaleList.FirstOrDefault();
                result.Result = resultData;
                result.bResult = true;
                #endregion
                //厨打打印
                base.SendSocketMessage1("sheet_no:" + strSheetNo, MILELOR.Utility.Utils.ToStringEx(condition.softid), condition.BranchNo, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        
        private void SetEarnest_amt(WeCharOrderParam condition, string sheet_no)
        {

            // Loads every booking of the software id with book_status "0" (in progress), then
            // scans their desk lines for the order's desk_no.
            if (condition == null)
            {
                return;
            }

            //1 检查 当前桌台 是否有预订，以及预订单的定金金额
            bi_bookingdesk_masterParam param = new bi_bookingdesk_masterParam();
            param.softid = condition.softid;
            //在预订中
            param.book_status = "0";

            PageQueryResult<bi_bookingdesk_masterParam> data = new BizDeskBooking().GetBookMasterLst(param);
            List<bi_bookingdesk_masterParam> lstBookingParam = new List<bi_bookingdesk_masterParam>();
            lstBookingParam = data.LstResult;


            if (lstBookingParam == null || lstBookingParam.Count <= 0)
            {
                return;
            }
            foreach (var itm in lstBookingParam)
            {
                //没预订
                if (itm.Lstbookdetail == null || itm.Lstbookdetail.Count <= 0)
                {
                    continue;
                }
                foreach (var item1 in itm.Lstbookdetail)
                {
                    // The first booking that has a line for this desk supplies the deposit. That
                    // booking is approved with status "1" and linked to the sale sheet. The
                    // immediate return means at most one booking is consumed per call.
                    if (item1.dr_no != condition.desk_no)
                    {
                        continue;
                    }
                    condition.Earnest_amt = itm.earnest_amt;

                    //落单成功后 改变单号预订状态
                    bi_bookingdesk_masterParam para_book = new bi_bookingdesk_masterParam();
                    para_book.softid = itm.softid;
                    para_book.sheet_no = itm.sheet_no;
                    para_book.sale_sheet_no = sheet_no;

                    para_book.book_status = "1";
                    para_book.pay_way = itm.pay_way;
                    new BizDeskBooking().Approve(para_book);
                    return;
                }
            }
        }

        public List<OrderDetailedInfo> GetPosdetailList(WeCharOrderParam param, string sheet_no, bool isKC)
        {
            string memberCard = string.Empty;
            // The member card comes from the existing sale master, if one exists for this sheet.
            // On a new sheet it stays empty, so no member prices or integral apply.
            pos_master master = Manager.MasterManager.Get(param.softid, sheet_no);
            if (master != null)
            {
                memberCard = master.vip_no;
            }

            #region 会员信息以及普通信息传入
            var membertypeNo = vip.SelectVip(param.softid, memberCard, param.BranchNo);
            string viptypNo = string.Empty;
            bool is_integral = false;

            // The VIP type and the integral flag are used only when both the lookup returned a
            // member and a card number exists.
            if (membertypeNo != null && !string.IsNullOrEmpty(memberCard))
            {
                viptypNo = membertypeNo.viptype_no;
                is_integral = membertypeNo.is_integral == "1" ? true : false;
            }

            // The desk's room type drives both the house-price choice below and the final price
            // lookup.
            string drtypeNo = Manager.DeskRoom.GetDrtypeNoInfo(param.softid, param.desk_no);
            #endregion

            List<OrderDetailedInfo> lstOrderDetailed = param.ListOrderDetailedInfo;
            // Iterates over a copy made by ToList() because lines priced below cost are removed
            // from the original list inside the loop. Removing from the list being enumerated
            // would throw.
            foreach (OrderDetailedInfo item in lstOrderDetailed.ToList())
            {
                //获取对应的商品信息
                int item_id = MILELOR.Utility.Utils.ToIntEx(item.item_no);
                bi_itemParam itemParam = new bi_itemParam();
                itemParam.softid = param.softid;
                itemParam.item_id = item_id;
                itemParam.item_size = item.unit_name;
                // Each line is looked up by item id and unit name (size), so the same item in
                // different sizes gets its own prices.
                bi_itemParam itemdata2 = new BizItemInfo().GetItemModel(itemParam);

                //商品明细
                decimal source_price = MILELOR.Utility.Utils.ToDecimal(itemdata2.sale_prc);
                SalePriceParam dsparm;
                string moneyround;
                decimal nmoney;

                // Quick orders always start from the plain sale price. Desk orders use house_prc
                // when the desk type's dr_flag is "0" and the item has a positive house price. If
                // no desk type record is found, org_prc is left as the client sent it.
                if (isKC)
                {
                    //快创 不需要调用对应的价格
                    item.org_prc = MILELOR.Utility.Utils.ToDecimal(itemdata2.sale_prc);
                }
                else
                {
                    bi_deskroom_typeParam deskModel = Manager.DeskRoomType.GetDeskAmt(param.softid, param.BranchNo, drtypeNo);
                    if (deskModel != null)
                    {
                        if (deskModel.dr_flag == "0")
                        {
                            if (itemdata2.house_prc != null && itemdata2.house_prc > 0)
                            {
                                item.org_prc = MILELOR.Utility.Utils.ToDecimal(itemdata2.house_prc);
                            }
                            else
                            {
                                item.org_prc = MILELOR.Utility.Utils.ToDecimal(itemdata2.sale_prc);
                            }
                        }
                        else
                        {
                            item.org_prc = MILELOR.Utility.Utils.ToDecimal(itemdata2.sale_prc);
                        }
                    }
                }

                //最后核算售价
                dsparm = new SalePriceParam();
                dsparm.softid = param.softid; ;
                dsparm.BranchNo = param.BranchNo;
                dsparm.big_saleprc = MILELOR.Utility.Utils.ToDecimal(itemdata2.big_saleprc);
                dsparm.big_vipprc = MILELOR.Utility.Utils.ToDecimal(itemdata2.big_vipprc);
                dsparm.is_integral = is_integral;
                dsparm.item_id = MILELOR.Utility.Utils.ToIntEx(itemdata2.item_id);
                dsparm.itemcs_flag = itemdata2.itemcs_flag;
                dsparm.sale_prc = MILELOR.Utility.Utils.ToDecimal(itemdata2.sale_prc);
                dsparm.unit_factor = MILELOR.Utility.Utils.ToDecimal(itemdata2.unit_factor);
                dsparm.unitType = "A";
                dsparm.house_prc = itemdata2.house_prc;
                dsparm.vipdesk_prc = itemdata2.vipdesk_prc;
                dsparm.viphouse_prc = itemdata2.viphouse_prc;
                dsparm.viptype_no = viptypNo;
                // Ysale_prc -1 is passed together with every item, member and desk-type price
                // field, so BizPosPrice.GetSalePrice derives the final unit price. The isKC flag
                // is passed through as well.
                dsparm.Ysale_prc = -1;
                if (!string.IsNullOrWhiteSpace(viptypNo))
                {
                    vip_infoParam vipParam = new vip_infoParam();
                    vipParam.softid = param.softid;
                    vipParam.viptype_no = viptypNo;
                    // When a member type is known, its full type record is attached. The first
                    // entry of the lookup result is taken.
                    dsparm.vip_typeinfo = new BizVipInfo().GetVipType(vipParam).LstResult[0];
                }
                dsparm.zk_flag = itemdata2.zk_flag;
                dsparm.drtype_no = drtypeNo;
                dsparm.item_size = item.unit_name;
                source_price = new BizPosPrice().GetSalePrice(dsparm, isKC).Price.Value;
                //售价低于进价时根据设置判断是否落单
                moneyround = string.Empty;
                // A price below the purchase price (in_prc) is kept only when the "lessinPrice"
                // setting is non-empty and not "0". Otherwise the line is dropped from the order
                // without any error being raised.
                if (source_price < itemdata2.in_prc)
                {
                    moneyround = MILELOR.Utility.Utils.ToStringEx(Manager.System.GetModel(MILELOR.Utility.Utils.ToIntEx(param.softid), param.BranchNo, "lessinPrice"));

                    if (string.IsNullOrEmpty(moneyround) || moneyround == "0")
                    {
                        lstOrderDetailed.Remove(item);
                        continue;
                    }
                }
                // Rounds the unit price to two decimals by formatting and parsing it back. For
                // example 12.3456 becomes 12.35, and this value is later stored as sale_price.
                source_price = MILELOR.Utility.Utils.ToDecimal(source_price.ToString("0.00"));
                moneyround = MILELOR.Utility.Utils.ToStringEx(Manager.System.GetModel(MILELOR.Utility.Utils.ToIntEx(param.softid), param.BranchNo, "IsMoneyRudPriceAmt"));
                nmoney = 0;
                // Setting "1" rounds the unit price, then multiplies by quantity. If 12.35 rounds
                // to 12.30 at qty 3, ml_amt=(12.35-12.30)*3=0.15 and source_price=36.90.
                if (moneyround == "1")
                {
                    nmoney = this.GetPosdecimal(source_price, MILELOR.Utility.Utils.ToIntEx(param.softid), param.BranchNo);
                    item.ml_amt = (source_price - nmoney) * item.sale_qnty;
                    item.source_price = nmoney * item.sale_qnty;
                }
                else if (moneyround == "2")
                {
                    nmoney = this.GetPosdecimal(MILELOR.Utility.Utils.ToDecimal(source_price * item.sale_qnty), MILELOR.Utility.Utils.ToIntEx(param.softid), param.BranchNo);

                    item.ml_amt = source_price * item.sale_qnty - nmoney;
                    item.source_price = nmoney;
                }
                else
                {
                    item.ml_amt = 0;
                    item.source_price = source_price * item.sale_qnty;
                }

                // Integral is computed on the line total (item.source_price after rounding), not
                // on the unit price, and only for orders that have a member card.
                if (!string.IsNullOrEmpty(memberCard))
                {
                    decimal integral = 0;
                    integral = vip.GetVipIntegral(param.softid, param.BranchNo, membertypeNo, null, MILELOR.Utility.Utils.ToDecimal(item.source_price), MILELOR.Utility.Utils.ToIntEx(itemdata2.item_id), itemdata2.item_size);
                    item.vip_integral = integral;
                }
                item.sale_price = source_price;

            }
            return lstOrderDetailed;
        }

        public decimal GetPosdecimal(decimal dVal, int softId, string branchNo)
        {
            // The "moneyround" setting gives the rounding precision passed to
            // Utils.GetWeCharRound. An empty setting means 0. A non-numeric value makes int.Parse
            // throw to the caller.
            string moneyround = MILELOR.Utility.Utils.ToStringEx(Manager.System.GetModel(softId, branchNo, "moneyround"));
            int len = 0;
            if (!string.IsNullOrEmpty(moneyround))
            {
                len = int.Parse(moneyround);
            }
            // The value is wrapped as nullable because GetWeCharRound takes and returns decimal?.
            // The second argument is null, and .Value assumes the helper returns a value.
            var p = new decimal?(dVal);
            decimal? nullable = null;
            nullable = Utils.GetWeCharRound(p, nullable, len);
            return nullable.Value;
        }

        /// <summary>
        /// 将传递的订单数据进行整合,同一个桌台的订单只会产生一个新的销售单信息
        /// </summary>
        /// <param name="SaleList">销售单数据</param>
        /// <param name="softid">软件ID</param>
        /// <param name="sheetNo">销售单号</param>
        /// <param name="branchNo">机构码</param>
        /// <param name="drName">桌台名称</param>
        /// <param name="jh">加盟机构号</param>
        /// <param name="operId">操作员</param>
        /// <param name="data">一个订单对应的SaleData,和前端JSON数据对应</param>
        /// <param name="details">订单明细</param>
        /// <returns></returns>
        private string CombinationOrder(List<PosSaleParam> SaleList, int softid, string sheetNo, string branchNo, string drName, string jh, string operId, DataRow data, DataTable details)
        {
            #region 1.订单数据进行对应关联
            // Builds one new sale with master, detail lines, taste (cooking method) rows and desk
            // record, then appends it to SaleList. The returned string is empty on success. On
            // failure it is the error text, and SaleList is left unchanged.
            PosSaleParam sale = new PosSaleParam();
            sale.softid = softid;
            sale.BranchNo = branchNo;
            sale.isNew = true;
            sale.IsSave = true;
            //1.2 销售单主单数据
            pos_master master = new pos_master();
            master.softid = softid;
            master.branch_jg = branchNo;
            master.sheet_no = sheetNo;
            // Fixed markers identify these sales: sheet_type "11", pos_frm "WX" and pay_status
            // "00". org_amt comes from order_amount, and both real_amt and pay_amt come from
            // payable_amount.
            master.sheet_type = "11";
            master.oper_date = DateTime.Now;
            master.oper_txt = DateTime.Now.ToString("yyyyMMdd");
            master.oper_id = operId;
            master.deal_no = string.Empty;
            master.jh_no = jh;
            master.vip_no = string.Empty;
            master.org_amt = data["order_amount"] == null ? 0.0m : Convert.ToDecimal(data["order_amount"]);
            master.real_amt = data["payable_amount"] == null ? 0.0m : Convert.ToDecimal(data["payable_amount"]);
            master.ml_amt = 0.0m;
            master.ret_flag = "0";
            master.appr_flag = "0";
            master.pos_memo = Utils.ToStringEx(data["remark"]);
            master.dr_no = Utils.ToStringEx(data["desk_no"]);
            master.cust_addr = string.Empty;
            master.cust_name = string.Empty;
            master.cust_tel = string.Empty;
            master.pay_amt = data["payable_amount"] == null ? 0.0m : Convert.ToDecimal(data["payable_amount"]);
            master.pay_status = "00";
            master.service_amt = 0.0m;
            master.service_man = string.Empty;
            master.zk_man = string.Empty;
            master.order_amt = master.org_amt;
            master.order_no = Utils.ToStringEx(data["order_no"]);
            master.free_amt = 0.0m;
            master.drsheet_no = string.Empty;
            master.org_sheet = string.Empty;
            master.pos_frm = string.Empty;
            master.pos_frm = "WX";
            master.oper_name = string.Empty;
            master.dr_name = drName;
            master.ret_memo = string.Empty;
            master.jxc_date = DateTime.Now.ToString("yyyy-MM-dd");
            master.jxc_time = DateTime.Now.ToString("HH:mm:ss");

            //获取对应的销售分区编码
            bi_sectinfoParam sectParam = Manager.SectInfo.GetSectModel(softid);
            if (sectParam != null)
            {
                master.sect_no = Utils.ToStringEx(sectParam.sect_no);
            }

            //1.3 菜品做法
            List<pos_detailtaste> posTastes = new List<pos_detailtaste>();
            //1.4 销售详情
            List<pos_detail> details_ = new List<pos_detail>();
            if (details != null && details.Rows.Count > 0)
            {
                for (int i = 0; i < details.Rows.Count; i++)
                {
                    #region 1.4
                    pos_detail detail = new pos_detail();
                    detail.softid = softid;
                    // Detail lines use branchNo + "01" as their branch code, while the master uses
                    // the bare branchNo. For branch "0001" the lines get "000101".
                    detail.branch_no = branchNo + "01";
                    detail.sheet_no = sheetNo;
                    // sheet_sort is the row index. Taste rows reuse the same index, and that is
                    // how each taste is tied to its detail line.
                    detail.sheet_sort = i;
                    detail.item_size = "";
                    detail.item_id = Convert.ToInt32(details.Rows[i]["item_no"]);
                    var dataItem = Manager.ItemInfo.WXGetItemModel(softid, Utils.ToStringEx(details.Rows[i]["item_no"]));
                    // An item missing from the item table aborts the whole sale before it is
                    // added. Any lines and tastes built so far are discarded.
                    if (dataItem == null || dataItem.Count < 1)
                    {
                        Log.WriteLog(GetType(), "没找到当前商品，商品id:" + Utils.ToStringEx(details.Rows[i]["item_no"]) + "，softid:" + softid.ToString());
                        return "没找到当前商品，商品id:" + Utils.ToStringEx(details.Rows[i]["item_no"]);
                    }
                    detail.item_name = dataItem.Select(p => p.item_name).FirstOrDefault();
                    detail.input_bar = string.Empty;
                    detail.sell_way = "A";
                    detail.unit_type = "A";
                    detail.unit_no = dataItem.Select(p => p.unit_no).FirstOrDefault();
                    detail.unit_pack = null;
                    detail.sub_qty = details.Rows[i]["sale_qnty"] == null ? 0.0m : Convert.ToDecimal(details.Rows[i]["sale_qnty"]);
                    detail.org_prc = details.Rows[i]["sale_price"] == null ? 0.0m : Convert.ToDecimal(details.Rows[i]["sale_price"]);
                    // org_prc comes from the order's sale_price and real_prc from source_price.
                    // Each amount is the price times sub_qty, so 2 × 15.00 gives org_amt 30.00.
                    detail.real_prc = details.Rows[i]["source_price"] == null ? 0.0m : Convert.ToDecimal(details.Rows[i]["source_price"]);
                    detail.org_amt = detail.org_prc * detail.sub_qty;
                    detail.real_amt = detail.real_prc * detail.sub_qty;
                    detail.isNew = true;
                    detail.org_sort = 0.0m;
                    detail.is_print = dataItem.Select(p => p.print_flag).FirstOrDefault();
                    detail.sale_memo = string.Empty;
                    detail.is_itemcs = dataItem.Select(p => p.itemcs_flag).FirstOrDefault();
                    decimal add_amt = 0.0m;
                    // Tastes are loaded only for lines that have a flow_no. Every taste's
                    // cook_price is added up into the line's add_amt, so two tastes at 2.00 and
                    // 1.50 give add_amt 3.50.
                    if (!string.IsNullOrEmpty(Utils.ToStringEx(details.Rows[i]["flow_no"])))
                    {
                        //具体商品的做法
                        DataTable tastes = Manager.WeCharOrder.GetPosTastes(softid, Utils.ToStringEx(details.Rows[i]["order_no"]), Utils.ToStringEx(details.Rows[i]["flow_no"]), Utils.ToStringEx(details.Rows[i]["group_no"]), Utils.ToStringEx(details.Rows[i]["item_no"]));
                        for (int j = 0; j < tastes.Rows.Count; j++)
                        {
                            #region 1.3
                            pos_detailtaste taste = new pos_detailtaste();
                            taste.softid = softid;
                            taste.sheet_no = sheetNo;
                            taste.sheet_sort = i;
                            taste.taste_no = Utils.ToStringEx(tastes.Rows[j]["cook_no"]);
                            taste.add_range = tastes.Rows[j]["cook_price"] == null ? 0.0m : Convert.ToDecimal(tastes.Rows[j]["cook_price"]);
                            taste.item_id = Utils.ToIntEx(tastes.Rows[j]["item_no"]);
                            taste.teste_txt = Utils.ToStringEx(tastes.Rows[j]["cook_name"]);
                            taste.org_range = 0.0m;
                            taste.taste_type = "01";
                            taste.taste_name = string.Empty;
                            taste.qty_dou = string.Empty;
                            taste.add_type = string.Empty;
                            add_amt += Convert.ToDecimal(taste.add_range);
                            posTastes.Add(taste);
                            #endregion
                        }
                    }
                    detail.add_amt = add_amt;
                    detail.dr_no = Utils.ToStringEx(data["desk_no"]);
                    detail.send_flag = string.Empty;
                    detail.send_man = string.Empty;
                    detail.cookprn_flag = "0";
                    detail.cook_man = string.Empty;
                    detail.hasten_nums = 0;
                    detail.post_flag = "0";
                    detail.isEdit = false;
                    detail.csprn_flag = string.Empty;
                    detail.manyprn_flag = string.Empty;
                    detail.ret_memo = string.Empty;
                    detail.ret_qty = 0.0m;
                    detail.itemcs_flag = dataItem.Select(p => p.itemcs_flag).FirstOrDefault();
                    detail.oper_date = DateTime.Now;
                    details_.Add(detail);
                    #endregion
                }
            }

            //1.5 开台转菜
            pos_saledesk saleDesk = new pos_saledesk();
            saleDesk.softid = softid;
            saleDesk.sheet_no = sheetNo;
            saleDesk.dr_no = Utils.ToStringEx(data["desk_no"]);
            // The desk record always opens with one guest, whatever the order says.
            saleDesk.man_nums = 1;

            sale.master = master;
            sale.details = details_;
            sale.posTastes = posTastes;
            sale.saleDesk = saleDesk;
            sale.sheetNo = sheetNo;
            sale.operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            SaleList.Add(sale);

            #endregion
            return string.Empty;

        }

        public string GetSaleSheetNoKC(pos_sheetnoParam condition)
        {
            // Generates the next sale sheet number for quick orders. The logic is the same as
            // GetSaleSheetNo and uses the same lock, so both draw from one counter without racing.
            int max_flow = 1;
            string rs = string.Empty;
            try
            {
                //用lock实现线程同步            
                global::System.Threading.Monitor.Enter(BizSheetNo.getSheetNo);

                // The first request for this key inserts a counter row and uses flow 1. Later
                // requests read the stored maximum, add 1, store it and use it.
                if (!Manager.SheetNoManager.Exists(condition))
                {
                    Manager.SheetNoManager.Add(condition);
                }
                else
                {
                    max_flow = Manager.SheetNoManager.GetMaxSheet(condition);
                    max_flow++;
                    condition.max_flow = max_flow;
                    Manager.SheetNoManager.Update(condition);
                }
                // The flow is left-padded to five digits, then prefixed with branch_no, jh_no and
                // the six-digit current date (yyMMdd). Branch "0001", jh "01" and flow 7 give
                // "000101", then the date, then "00007".
                rs = Utils.ToStringEx(max_flow).PadLeft(5, '0');
                rs = string.Format("{0}{1}{2}{3}", condition.branch_no, condition.jh_no, DateTime.Now.ToString("yyMMdd"), rs);
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown with a generic "单号生成失败,请重试!" message and the
                // original as inner exception. In AutomaticOrdering this becomes errMsg.
                rs = string.Empty;
                Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, ex);
                throw new Exception("单号生成失败,请重试!", ex);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(BizSheetNo.getSheetNo);
            }
            return rs;
        }

        public string GetSaleSheetNo(pos_sheetnoParam condition)
        {
            // Generates the next sale sheet number for desk orders. It counts, pads and formats
            // exactly as GetSaleSheetNoKC does, under the same lock.
            int max_flow = 1;
            string rs = string.Empty;
            try
            {
                //用lock实现线程同步            
                global::System.Threading.Monitor.Enter(BizSheetNo.getSheetNo);

                // The stored counter is updated before the number is returned. A number handed out
                // here is therefore consumed even if the order save fails later.
                if (!Manager.SheetNoManager.Exists(condition))
                {
                    Manager.SheetNoManager.Add(condition);
                }
                else
                {
                    max_flow = Manager.SheetNoManager.GetMaxSheet(condition);
                    max_flow++;
                    condition.max_flow = max_flow;
                    Manager.SheetNoManager.Update(condition);
                }
                rs = Utils.ToStringEx(max_flow).PadLeft(5, '0');
                rs = string.Format("{0}{1}{2}{3}", condition.branch_no, condition.jh_no, DateTime.Now.ToString("yyMMdd"), rs);
            }
            catch (Exception ex)
            {
                rs = string.Empty;
                Log.WriteLog(MethodBase.GetCurrentMethod().DeclaringType, ex);
                throw new Exception("单号生成失败,请重试!", ex);
            }
            finally
            {
                global::System.Threading.Monitor.Exit(BizSheetNo.getSheetNo);
            }
            return rs;

        }

        public BizResult GetUntreated(WeCharOrderParam dsParam)
        {
            BizResult result = new BizResult();
            try
            {
                // softid stays 0 unless ISaliSrv is set, as in Delete. The data layer returns the
                // count through the ref argument, and oResult passes it on.
                int untreatedNum = 0;
                int softid = 0;
                if (StaticModel.ISaliSrv)
                {
                    softid = dsParam.softid;
                }

                result.bResult = Manager.WeCharOrder.GetUntreated(softid, ref untreatedNum);
                result.oResult = untreatedNum;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }

        public BizResult IsWeCharNewOrder(WeCharOrderParam condition)
        {
            BizResult r = new BizResult();
            try
            {
                // Uses the same branch default ("0000") as AutomaticOrdering, so both look up the
                // same desk row.
                string brNo = string.IsNullOrEmpty(condition.BranchNo) ? "0000" : condition.BranchNo.Trim();
                if (brNo == "")
                {
                    brNo = "0000";
                }
                var SaleData = Manager.WeCharOrder.JudgeDeskInfo(condition.desk_no, MILELOR.Utility.Utils.ToStringEx(condition.softid), brNo);
                // The order is "new" (true) unless the desk already has a sale row with a
                // non-empty order_no. A desk whose open sale has no order_no still counts as new.
                if (SaleData != null && SaleData.Rows.Count > 0 && !string.IsNullOrEmpty(MILELOR.Utility.Utils.ToStringEx(SaleData.Rows[0]["order_no"])))
                {
                    r.bResult = false;
                }
                else
                {
                    r.bResult = true;
                }
            }
            catch (Exception ex)
            {
                r.bResult = false;
                r.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return r;
        }

        public BizResult IsOperate(WeCharOrderParam condition)
        {
            BizResult rs = new BizResult();
            try
            {
                // The data layer builds the whole result. If it throws, the error is written onto
                // the initially created empty result.
                rs = Manager.WeCharOrder.IsOperate(condition);
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = ex.Message;
                Log.WriteLog(typeof(BizWeCharOrder), ex);
            }
            return rs;
        }
        #endregion

        public override object Comand(WeCharOrderParam condition)
        {
            // Each recognised bizType is dispatched to its method here. Any other type falls back
            // to the base class handling. The return is object because the methods return
            // BizResult, PageQueryResult or a plain string.
            switch (condition.bizType)
            {
                case BizType.WeCharOrderApi_AutomaticOrdering:
                    return AutomaticOrdering(condition);
                case BizType.WeCharOrderApi_Select_OrderDate:
                    return Select_OrderDate(condition);
                case BizType.WeCharOrderApi_GetUntreated:
                    return GetUntreated(condition);
                case BizType.WeCharOrderApi_Select_OrderList:
                    return Select_OrderList(condition);
                case BizType.WeCharOrderApi_RefuseGoods:
                    return RefuseGoods(condition);
                case BizType.NotityDeviceApi_IsWeCharNewOrder:
                    return IsWeCharNewOrder(condition);
                case BizType.Services_IsOperate:
                    return IsOperate(condition);
                case BizType.WeCharOrderApi_GetKCNoPrintPay:
                    return GetKCNoPrintPay(condition);
                case BizType.WeCharOrderApi_UpdateKCPrintPay:
                    return UpdateKCPrintPay(condition);
                case BizType.WeCharOrderApi_GetDeskName:
                    return GetDeskName(condition);
                case BizType.WeCharOrderPrintPay:
                    return PrintPay(condition);
                default:
                    return base.Comand(condition);
            }
        }
    }
}
