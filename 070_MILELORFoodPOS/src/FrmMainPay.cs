/*
 * Turns the dishes shown on a sale-detail panel into an order and saves it. SaveOrder is the entry
 * point: it takes the order header from GetSaleMaster, then GetSaleDetail walks the panel's
 * UserItemFood controls to build detail rows, combo child rows and taste rows, and the bundle goes
 * to BizSale.Save. The desk number, sheet number, new-order flag and panel come in through the
 * constructor and are read by these builders. When the save succeeds the desk is unlocked; when it
 * fails, or throws, the reason is shown to the user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public class FrmMainPay
    {
        /// <summary>
        /// GetSaleMaster reads this field, while posSale.isNew takes SaveOrder's parameter, so the
        /// two can differ if a caller passes a different value.
        /// </summary>
        bool isNewOrder = false;
        /// <summary>
        /// Source of every detail row; only its UserItemFood children are read.
        /// </summary>
        private Panel pnlSaleDetail = null;
        private BizDesk bizDesk = new BizDesk();
        string deskNo = string.Empty;
        string sheetNo = string.Empty;
        PosSaleParam posSale = null;
        /// <summary>
        /// Header returned for an order that is not new; it stays this empty instance unless a
        /// new-order call has already filled it.
        /// </summary>
        pos_master master = new pos_master();
        public FrmMainPay(bool isNewOrder, Panel pnlSaleDetail,string deskNo,string sheetNo)
        {
            this.pnlSaleDetail = pnlSaleDetail;
            this.isNewOrder = isNewOrder;
            this.deskNo = deskNo;
            this.sheetNo = sheetNo;
        }
        #region 落单
        private void SaveOrder(bool isNewOrder)
        {
            try
            {           
                // A fresh parameter object is built on every call, so nothing from an earlier save
                // is carried over.
                posSale = new PosSaleParam();
                posSale.master = GetSaleMaster();//清空时，isNew，表示已经落过单的，不过已经清空对应明细，需要删除
                List<pos_detailtaste> posTastes = null;
                // GetSaleDetail fills the taste list through the ref argument while it builds the
                // rows, so the tastes are only ready after this call.
                posSale.details = GetSaleDetail(ref posTastes);
                posSale.posTastes = posTastes;
                posSale.isNew = isNewOrder;

                BizSale bizSale = new BizSale();
                BizResult result = new BizResult();


                result = bizSale.Save(posSale);

                // The desk is unlocked only after a successful save; on failure it keeps whatever
                // lock state it had.
                if (result.bResult)
                {
                    //解锁
                    bizDesk.DeskLock(new bi_deskroom_statusParam { softid = SysParam.softId, branch_jg = SysParam.BranchNo, dr_no = deskNo, dr_lock = "0" });
                }
                else
                {

                    MessageBoxEx.Show("落单失败，失败原因：" + result.errMsg);
                }
            }
            catch (Exception ee)
            {
                // Exceptions from building or saving are logged and shown, not rethrown, so the
                // caller cannot tell a failed save from a successful one.
                Log.WriteLog(typeof(FrmSale), ee);
                MessageBoxEx.Show("落单失败，失败原因：" + ee.Message);
            }

        }
        #endregion
        #region GetSaleMaster 获取销售主表数据====================
        /// <summary>
        /// 获取销售主表数据
        /// </summary>
        /// <returns>销售主表数据</returns>
        private pos_master GetSaleMaster()
        {
            // Only a new order gets a built header; otherwise the existing master field is
            // returned unchanged.
            if (isNewOrder)
            {
                master = new pos_master();
                master.appr_flag = "0";
                master.branch_jg = SysParam.BranchNo;
                master.cust_addr = string.Empty;
                master.cust_name = string.Empty;
                master.cust_tel = string.Empty;
                master.deal_no = SysParam.DealNo;

                master.dr_no = deskNo;
       
                // All amount fields start at zero here; this method computes no totals from the
                // detail rows.
                master.free_amt = 0;
          
                master.jh_no = SysParam.Jh;
                master.ml_amt = 0;
                // Both the operation time and its text form are taken from the current clock at
                // the moment of saving.
                master.oper_date = System.DateTime.Now;
                master.oper_id = SysParam.operId;

                master.order_amt = 0;
                master.order_no = string.Empty;

                master.org_amt = 0;
                master.pay_amt = 0;
                master.pay_status = "00";
                master.real_amt = 0;
                master.ret_flag = string.Empty;
                master.sale_type = "00";
                master.sect_no = "01";
                master.service_amt = 0;
                master.oper_txt = DateTimeEx.GetNowDate;
                master.service_man = string.Empty;
                master.sheet_no = this.sheetNo;
                master.sheet_type = "11";
                master.softid = SysParam.softId;
                master.vip_no = string.Empty;
                master.zk_man = string.Empty;
             
            }
            return master;
        }
        #endregion

        #region GetSaleDetail 获取销售明细数据=======================
        /// <summary>
        /// 获取销售明细数据
        /// </summary>
        /// <returns>销售明细数据</returns>
        private List<pos_detail> GetSaleDetail(ref List<pos_detailtaste> tastes)
        {
            // Pack size used for the small unit "A"; the big unit "B" uses the item's unit_factor
            // instead.
            int cha = 1;
            List<pos_detail> details = new List<pos_detail>();
            tastes = new List<pos_detailtaste>();
            pos_detail detail = new pos_detail();
            bi_itemParam itemInfo = null;
            // Rows are built from the panel's controls in their collection order.
            foreach (Control ctrl in this.pnlSaleDetail.Controls)
            {
                if (ctrl is UserItemFood)
                {
                    itemInfo = new bi_itemParam();
                    itemInfo = (ctrl as ControlEx.UserItemFood).itemInfo;

                    detail = new pos_detail();
                    // A top-level row is made for a combo's primary item, or for a non-combo item
                    // with no PrimaryId; combo children are skipped here and gathered later under
                    // their primary.
                    if ((itemInfo.itemcs_flag == "1" && itemInfo.isPrimary) || (itemInfo.itemcs_flag == "0" && String.IsNullOrWhiteSpace(((UserItemFood)ctrl).PrimaryId)))
                    {
                        detail.ret_qty = ((UserItemFood)ctrl).ret_totalqty;
                        detail.give_qty = ((UserItemFood)ctrl).give_qty;
                        // Example: 2 left on the bill, 1 returned and 1 given free gives an
                        // original sale quantity of 4.
                        detail.orgsale_qty = ((UserItemFood)ctrl).item_qty + detail.ret_qty + detail.give_qty;  //原始销售数量=结果数量+退菜数量+赠送数量(加上赠送数量)
                        detail.sub_qty = ((UserItemFood)ctrl).item_qty;
                        detail.real_amt = ((UserItemFood)ctrl).sale_amt;
                        detail.input_bar = itemInfo.item_barcode;
                        detail.item_id = itemInfo.item_id;
                        detail.ml_amt = 0;
                        detail.is_print = itemInfo.print_flag;
                        if (((UserItemFood)ctrl).unit_type == "A")
                        {
                            detail.org_prc = itemInfo.sale_prc;
                        }
                        else
                        {
                            // For a big unit with no big price set, the price is derived: sale
                            // price 5 with unit_factor 12 gives 60.
                            detail.org_prc = itemInfo.big_saleprc <= 0 ? (itemInfo.sale_prc * itemInfo.unit_factor) : itemInfo.big_saleprc;
                        }
                        // The original amount uses only the remaining quantity, so 2 left at 10
                        // gives 20 regardless of returned or free portions.
                        detail.org_amt = ((UserItemFood)ctrl).item_qty * detail.org_prc;
                        detail.real_prc = ((UserItemFood)ctrl).sale_prc;
                        detail.sell_way = ((UserItemFood)ctrl).sell_way;
                        detail.sheet_no = this.sheetNo;
                        detail.sheet_sort = Utils.ToIntEx(((UserItemFood)ctrl).Order);
                        detail.softid = global::MILELOR.Food.Model.SysParam.softId;
                        detail.spec_type = ((UserItemFood)ctrl).SpecType;
                        detail.spec_sheet = ((UserItemFood)ctrl).SpecSheet;
                        detail.is_print = itemInfo.print_flag;
                        detail.item_size = itemInfo.item_size;
                        detail.cook_man = string.Empty;
                        detail.cookprn_flag = "0";
                        detail.cost_amt = 0;
                        detail.cost_prc = 0;
                        detail.isNew = ((UserItemFood)ctrl).isNew;
                        detail.dr_no = this.deskNo;
                        detail.oper_date = System.DateTime.Now;
                        detail.sale_man = ((UserItemFood)ctrl).sale_man;
                        detail.hasten_nums = 0;
                        detail.hasten_time = null;
                        //如果是新单，直接保存为已确认，不再是草稿单，上一次没有执行成功，就是草单的状态, 
                        if ( ((UserItemFood)ctrl).saleStatus == "1")
                            detail.sale_status = "2";//确认
                        else
                            detail.sale_status = ((UserItemFood)ctrl).saleStatus;

                        // Unit type "A" packs 1 small unit; "B" packs unit_factor of them; any
                        // other type leaves unit_pack unset.
                        if (((UserItemFood)ctrl).unit_type == "A")
                        {
                            detail.unit_no = itemInfo.unit_no;
                            detail.unit_pack = cha;
                        }
                        else if (((UserItemFood)ctrl).unit_type == "B")
                        {
                            detail.unit_no = itemInfo.maxunit_no;
                            detail.unit_pack = itemInfo.unit_factor;
                        }
                        detail.unit_type = ((UserItemFood)ctrl).unit_type;
                        // The control's own unit becomes the stored unit_no, replacing the value
                        // chosen just above.
                        detail.unit_no = ((UserItemFood)ctrl).unit;
                        // Combo flag wins over the multi flag: combo gives "1", multi gives "2",
                        // anything else "0".
                        if (itemInfo.itemcs_flag == "1")
                            detail.is_itemcs = "1";
                        else if (itemInfo.many_flag == "1")
                            detail.is_itemcs = "2";
                        else
                            detail.is_itemcs = "0";


                        // Each taste becomes its own row, tied to the item and the control's Order
                        // so it can be matched to this detail.
                        if ((ctrl as UserItemFood).tasteInfos !=null && (ctrl as UserItemFood).tasteInfos.Count > 0)
                        {
                            foreach (bi_tasteParam dr in (ctrl as UserItemFood).tasteInfos)
                            {
                                tastes.Add(new pos_detailtaste
                                {
                                    add_range = dr.add_range,
                                    item_id = itemInfo.item_id,
                                    sheet_no = this.sheetNo,
                                    sheet_sort = (ctrl as UserItemFood).Order,
                                    softid = SysParam.softId,
                                    taste_no = dr.taste_no,
                                    teste_txt = dr.taste_name
                                });
                            }
                        }


                        // For a primary item, every non-primary control with the same PrimaryId on
                        // the panel is collected as one of its child rows.
                        if (((UserItemFood)ctrl).itemInfo.isPrimary)
                        {
                            string temp = ((UserItemFood)ctrl).PrimaryId;
                            //处理主餐品的子餐品
                            detail.posDetails = new List<pos_detailcs>();
                            // The whole panel is scanned again for each primary, so the cost grows
                            // with the number of primaries times the number of controls.
                            foreach (Control chilCtrl in this.pnlSaleDetail.Controls)
                            {
                                if (chilCtrl is UserItemFood)
                                {
                                    if ( !((UserItemFood)chilCtrl).itemInfo.isPrimary)
                                    {
                                        if (((UserItemFood)chilCtrl).PrimaryId == temp)
                                        {
                                            // itemInfo is reused for the child, so from here on it
                                            // no longer refers to the primary item.
                                            itemInfo = ((UserItemFood)chilCtrl).itemInfo;
                                            pos_detailcs csDetail = new pos_detailcs();
                                            csDetail.child_id = itemInfo.item_id;
                                            csDetail.cost_prc = 0;
                                            csDetail.cs_qty = ((UserItemFood)chilCtrl).item_qty;
                                            csDetail.sheet_no = this.sheetNo;
                                            // Children take the primary's Order, linking them to
                                            // the parent row rather than to their own position.
                                            csDetail.sheet_sort = ((UserItemFood)ctrl).Order;
                                            csDetail.softid = global::MILELOR.Food.Model.SysParam.softId;
                                            // A child flagged with add_pri "1" carries its sale
                                            // price as the extra charge; otherwise add_range is
                                            // left at its default.
                                            if (((UserItemFood)chilCtrl).itemInfo.add_pri == "1")
                                            {
                                                csDetail.add_range = ((UserItemFood)chilCtrl).itemInfo.sale_prc;
                                            }

                                            if ((chilCtrl as UserItemFood).tasteInfos != null && (chilCtrl as UserItemFood).tasteInfos.Count > 0)
                                            {
                                                foreach (bi_tasteParam dr in (chilCtrl as UserItemFood).tasteInfos)
                                                {
                                                    // Child tastes are scaled by the parent's quantity:
                                                    // an extra 1.5 on a parent of quantity 3 gives 4.5,
                                                    // and the taste text is not filled in.
                                                    tastes.Add(new pos_detailtaste
                                                    {
                                                        add_range = dr.add_range * ((UserItemFood)ctrl).item_qty,
                                                        item_id = itemInfo.item_id,
                                                        sheet_no = this.sheetNo,
                                                        sheet_sort = (ctrl as UserItemFood).Order,
                                                        softid = SysParam.softId,
                                                        taste_no = dr.taste_no
                                                    });
                                                }
                                            }

                                            // Inserting at the front stores the children in
                                            // reverse of panel order.
                                            detail.posDetails.Insert(0, csDetail);
                                        }
                                    }
                                }
                            }
                        }
                        // Inserting at the front reverses the rows: panel items A, B, C are
                        // returned as C, B, A.
                        details.Insert(0, detail);
                    }
                }
            }
            return details;
        }
        #endregion

        #region 获取销售口味
        private List<pos_detailtaste> GetSaleTastes()
        {
            return null;
              
        }
        #endregion

    }
}
