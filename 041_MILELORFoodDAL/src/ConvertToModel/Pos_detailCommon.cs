/*
 * Maps DataTable rows to pos_detail models and attaches to each one the list that a detail manager
 * returns for its sheet and row. The static ISaliSrv flag picks the manager type, choosing between
 * the ZalmeRia and PosSale implementations, and it is checked every time a manager property is
 * read. The two ToModel overloads differ in how strict they are about columns. The first guards
 * many columns with Columns.Contains, while the second reads nearly every column directly and
 * takes the sheet number from its caller instead of from each row. Neither overload checks the
 * table for null.
 */
using System;
using System.Data ;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.DAL.ConvertToModel
{
    /// <summary>
    /// The ToModel overloads are protected, so only this class and derived classes can call them;
    /// the two manager properties are public.
    /// </summary>
    public class Pos_detailCommon : BaseCommon
    {
        /// <summary>
        /// 修改菜品口味正负价接口实体
        /// </summary>
        public IDetailtasteManager DetailtasteManager
        {
            // A new manager is built on each read, so two reads of the property give two separate
            // objects. If the ISaliSrv flag changes between reads, the later read follows the new
            // value.
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new ZalmeRia.DetailtasteManager();
                }
                else
                {
                    return new PosSale.DetailtasteManager();
                }
            }
        }
        /// <summary>
        /// 修改菜品口味价接口实体
        /// </summary>
        public IDetailcsManager DetailcsManager
        {
            // Uses the same selection as DetailtasteManager. ToModel reads this property once per
            // row, so mapping a table of N rows creates N manager instances.
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new ZalmeRia.DetailcsManager();
                }
                else
                {
                    return new PosSale.DetailcsManager();
                }
            }
        }

        /// <summary>
        /// softid is passed to the detail lookup for every row. It does not come from the row, so a
        /// row whose own softid column differs is still looked up under the argument.
        /// </summary>
        protected List<pos_detail> ToModel(DataTable dts,int softid)
        {
            pos_detail model = null;
            // dts must not be null: the foreach reads dts.Rows directly, with no empty-list
            // fallback like the one in OrderLockCommon.
            List<pos_detail> list = new List<pos_detail>();
            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_detail();
                // Every model built here is marked as not new, because it is filled from an
                // existing table.
                model.isNew = false;
                // Only some columns are guarded: softid, branch_no, sheet_no, sheet_sort, cls_no,
                // cls_name, item_name and the group after posDetails may be missing. The other
                // columns are indexed directly, and DataRow throws ArgumentException when a named
                // column is absent.
                if (dts.Columns.Contains("softid"))
                {
                    model.softid = Utils.ToIntEx(dr["softid"]);
                }
                if (dts.Columns.Contains("branch_no"))
                {
                    model.branch_no = Utils.ToStringEx(dr["branch_no"]);
                }
                if (dts.Columns.Contains("sheet_no"))
                {
                    model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                }
                if (dts.Columns.Contains("sheet_sort"))
                {
                    model.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                }
                // oper_date, unlike the key columns before it, is read without a guard, so this
                // column must exist.
                model.oper_date = Utils.ToDateTime(dr["oper_date"],null);
                // Wrapping the converted int in a Nullable<int> always produces a value, so
                // item_id never comes out null from this mapping. The same holds for the Nullable
                // decimal fields below.
                model.item_id =new Nullable<int>( Utils.ToIntEx(dr["item_id"]));
                if (dts.Columns.Contains("cls_no"))
                {
                    model.cls_no = Utils.ToStringEx(dr["cls_no"]);
                }
                if (dts.Columns.Contains("cls_name"))
                {
                    model.cls_name = Utils.ToStringEx(dr["cls_name"]);
                }
                model.input_bar = Utils.ToStringEx(dr["input_bar"]);
                model.sell_way = Utils.ToStringEx(dr["sell_way"]);
                model.unit_type = Utils.ToStringEx(dr["unit_type"]);
                model.unit_no = Utils.ToStringEx(dr["unit_no"]);
                model.unit_pack =new  Nullable<decimal>(Utils.ToDecimal(dr["unit_pack"]));
                model.sub_qty =new  Nullable<decimal>(Utils.ToDecimal(dr["sub_qty"]));
                model.org_prc =new Nullable<decimal>(Utils.ToDecimal(dr["org_prc"]));
                model.real_prc = new Nullable<decimal>(Utils.ToDecimal(dr["real_prc"]));
                model.org_amt = new Nullable<decimal>(Utils.ToDecimal(dr["org_amt"]));
                model.real_amt = new Nullable<decimal>(Utils.ToDecimal(dr["real_amt"]));
                model.spec_type = Utils.ToStringEx(dr["spec_type"]);
                model.spec_sheet = Utils.ToStringEx(dr["spec_sheet"]);
                model.vip_integral = new Nullable<decimal>(Utils.ToDecimal(dr["vip_integral"]));
                model.sale_man = Utils.ToStringEx(dr["sale_man"]);
                model.ml_amt = new Nullable<decimal>(Utils.ToDecimal(dr["ml_amt"]));
                model.power_id = Utils.ToStringEx(dr["power_id"]);
                model.cost_prc = new Nullable<decimal>(Utils.ToDecimal(dr["cost_prc"]));
                model.cost_amt = new Nullable<decimal>(Utils.ToDecimal(dr["cost_amt"]));
                model.sale_memo = Utils.ToStringEx(dr["sale_memo"]);
                model.is_itemcs = Utils.ToStringEx(dr["is_itemcs"]);
                model.add_amt = new Nullable<decimal>(Utils.ToDecimal(dr["add_amt"]));
                model.dr_no = Utils.ToStringEx(dr["dr_no"]);
                model.send_flag = Utils.ToStringEx(dr["send_flag"]);
                model.send_time = Utils.ToDateTime(dr["send_time"], null);
                model.send_man = Utils.ToStringEx(dr["send_man"]);
                model.cook_man = Utils.ToStringEx(dr["cook_man"]);
                model.cookprn_flag = Utils.ToStringEx(dr["cookprn_flag"]);
                // hasten_nums is wrapped the same way, so it always has a value after mapping.
                model.hasten_nums = new Nullable<int>(Utils.ToIntEx(dr["hasten_nums"]));
                model.hasten_time = Utils.ToDateTime(dr["hasten_time"], null);
                model.post_flag = Utils.ToStringEx(dr["post_flag"]);
                model.post_time = Utils.ToDateTime(dr["post_time"], null);
                model.tmpitem_flag = Utils.ToStringEx(dr["tmpitem_flag"]);
                model.tmpitem_name = Utils.ToStringEx(dr["tmpitem_name"]);
                model.give_qty = Utils.ToDecimal(dr["give_qty"]);
                model.orgsale_qty = Utils.ToDecimal(dr["orgsale_qty"]);
                model.ret_qty = Utils.ToDecimal(dr["ret_qty"]);
                if (dts.Columns.Contains("item_name"))
                {
                    model.item_name = Utils.ToStringEx(dr["item_name"]);
                }
                model.org_sort = Utils.ToDecimal(dr["org_sort"]);
                model.item_size = Utils.ToStringEx(dr["item_size"]);
                // The lookup must come after the sheet_no and sheet_sort assignments because it
                // uses both. If the sheet_no column is absent, sheet_no keeps the model's default
                // and the lookup runs with that value. For example, with softid 3 and a row whose
                // sheet_no is S1 and sheet_sort is 2, the call is Get(3, S1, 2), and a manager is
                // created anew for this row.
                model.posDetails = DetailcsManager.Get(softid, model.sheet_no, model.sheet_sort);
                if (dts.Columns.Contains("Item_Type"))
                {
                    model.Item_Type = Utils.ToStringEx(dr["Item_Type"]);
                }
                if (dts.Columns.Contains("print_flag"))
                {
                    // The print_flag column is stored in the is_print property; the column and
                    // property names differ.
                    model.is_print = Utils.ToStringEx(dr["print_flag"]);
                }
                if (dts.Columns.Contains("xl_flag"))
                {
                    model.xl_flag = Utils.ToStringEx(dr["xl_flag"]);
                }
                if (dts.Columns.Contains("sign_time"))
                {
                    model.sign_time = Utils.ToStringEx(dr["sign_time"]);
                }
                if (dts.Columns.Contains("give_flag"))
                {
                    model.give_flag = Utils.ToIntEx(dr["give_flag"]);
                }
                if (dts.Columns.Contains("order_man"))
                {
                    model.order_man = Utils.ToStringEx(dr["order_man"]);
                }
                if (dts.Columns.Contains("selforder_flag"))
                {
                    model.selforder_flag = Utils.ToIntEx(dr["selforder_flag"]);
                }
                if (dts.Columns.Contains("order_time"))
                {
                    model.order_time = Utils.ToDateTime(dr["order_time"],null);
                }
                if (dts.Columns.Contains("order_jh"))
                {
                    model.order_jh = Utils.ToStringEx(dr["order_jh"]);
                }
                // discount is copied only when its column is present; otherwise it keeps the
                // pos_detail default.
                if (dts.Columns.Contains("discount"))
                {
                    model.discount = Utils.ToDecimal(dr["discount"]);
                }
                if (dts.Columns.Contains("zk_flag"))
                {
                    model.zk_flag = Utils.ToStringEx(dr["zk_flag"]);
                }
                if (dts.Columns.Contains("give_memo"))
                {
                    model.give_memo = Utils.ToStringEx(dr["give_memo"]);
                }
                if (dts.Columns.Contains("ret_memo"))
                {
                    model.ret_memo = Utils.ToStringEx(dr["ret_memo"]);
                }
                if (dts.Columns.Contains("dis_memo"))
                {
                    model.dis_memo = Utils.ToStringEx(dr["dis_memo"]);
                }
                if (dts.Columns.Contains("item_flag"))
                {
                    model.item_flag = Utils.ToStringEx(dr["item_flag"]);
                }
                // Rows are added in table order, so a list index matches the row's index in dts.
                list.Add(model);

             }
            // An empty table returns an empty list without creating any manager, because the
            // property is read only inside the loop.
            return list;
        }

        /// <summary>
        /// This is the stricter overload. Apart from item_name and cls_name, every column it reads
        /// must exist, or the DataRow indexer throws. That includes Item_Type, print_flag, xl_flag,
        /// sign_time, give_flag, order_man, selforder_flag, order_time, order_jh, discount,
        /// zk_flag, the three memo columns and item_flag.
        /// </summary>
        protected  List<pos_detail> ToModel(DataTable dts,int softid,string sheetNo)
        {
            pos_detail model = null;
            List<pos_detail> list = new List<pos_detail>();
            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_detail();
                model.isNew = false;
                // softid, branch_no, sheet_no and sheet_sort are read without guards here, so this
                // overload cannot map a table that lacks any of them.
                model.softid = Utils.ToIntEx(dr["softid"]);
                model.branch_no = Utils.ToStringEx(dr["branch_no"]);
                model.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                model.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                model.oper_date = Utils.ToDateTime(dr["oper_date"], null);
                model.item_id = new Nullable<int>(Utils.ToIntEx(dr["item_id"]));
                if (dts.Columns.Contains("item_name"))
                {
                    model.item_name = Utils.ToStringEx(dr["item_name"]);
                }
                model.cls_no = Utils.ToStringEx(dr["cls_no"]);
                if (dts.Columns.Contains("cls_name"))
                {
                    model.cls_name = Utils.ToStringEx(dr["cls_name"]);
                }
                model.input_bar = Utils.ToStringEx(dr["input_bar"]);
                model.sell_way = Utils.ToStringEx(dr["sell_way"]);
                model.unit_type = Utils.ToStringEx(dr["unit_type"]);
                model.unit_no = Utils.ToStringEx(dr["unit_no"]);
                // Each price and amount is a Nullable<decimal> wrapped around the converted value,
                // so this method leaves none of these fields null.
                model.unit_pack = new Nullable<decimal>(Utils.ToDecimal(dr["unit_pack"]));
                model.sub_qty = new Nullable<decimal>(Utils.ToDecimal(dr["sub_qty"]));
                model.org_prc = new Nullable<decimal>(Utils.ToDecimal(dr["org_prc"]));
                model.real_prc = new Nullable<decimal>(Utils.ToDecimal(dr["real_prc"]));
                model.org_amt = new Nullable<decimal>(Utils.ToDecimal(dr["org_amt"]));
                model.real_amt = new Nullable<decimal>(Utils.ToDecimal(dr["real_amt"]));
                model.spec_type = Utils.ToStringEx(dr["spec_type"]);
                model.spec_sheet = Utils.ToStringEx(dr["spec_sheet"]);
                model.vip_integral = new Nullable<decimal>(Utils.ToDecimal(dr["vip_integral"]));
                model.sale_man = Utils.ToStringEx(dr["sale_man"]);
                model.ml_amt = new Nullable<decimal>(Utils.ToDecimal(dr["ml_amt"]));
                model.power_id = Utils.ToStringEx(dr["power_id"]);
                model.cost_prc = new Nullable<decimal>(Utils.ToDecimal(dr["cost_prc"]));
                model.cost_amt = new Nullable<decimal>(Utils.ToDecimal(dr["cost_amt"]));
                model.sale_memo = Utils.ToStringEx(dr["sale_memo"]);
                model.is_itemcs = Utils.ToStringEx(dr["is_itemcs"]);
                model.add_amt = new Nullable<decimal>(Utils.ToDecimal(dr["add_amt"]));
                model.dr_no = Utils.ToStringEx(dr["dr_no"]);
                model.send_flag = Utils.ToStringEx(dr["send_flag"]);
                model.send_time = Utils.ToDateTime(dr["send_time"], null);
                model.send_man = Utils.ToStringEx(dr["send_man"]);
                model.cook_man = Utils.ToStringEx(dr["cook_man"]);
                model.cookprn_flag = Utils.ToStringEx(dr["cookprn_flag"]);
                model.hasten_nums = new Nullable<int>(Utils.ToIntEx(dr["hasten_nums"]));
                model.hasten_time = Utils.ToDateTime(dr["hasten_time"], null);
                model.post_flag = Utils.ToStringEx(dr["post_flag"]);
                model.post_time = Utils.ToDateTime(dr["post_time"], null);
                model.tmpitem_flag = Utils.ToStringEx(dr["tmpitem_flag"]);
                model.tmpitem_name = Utils.ToStringEx(dr["tmpitem_name"]);
                model.give_qty = Utils.ToDecimal(dr["give_qty"]);
                model.orgsale_qty = Utils.ToDecimal(dr["orgsale_qty"]);
                model.ret_qty = Utils.ToDecimal(dr["ret_qty"]);
                // item_name is read again here only when the column is present, matching the
                // guarded read above.
                if (dts.Columns.Contains("item_name"))
                {
                    model.item_name = Utils.ToStringEx(dr["item_name"]);
                }
                model.org_sort = Utils.ToDecimal(dr["org_sort"]);
                model.item_size = Utils.ToStringEx(dr["item_size"]);
                // The lookup uses the sheetNo argument, not the row's sheet_no, so every row of
                // the table is fetched under one sheet number. With sheetNo S1 and rows whose
                // sheet_sort is 1 and 2, the calls are Get(softid, S1, 1) and Get(softid, S1, 2).
                model.posDetails = DetailcsManager.Get(softid, sheetNo, model.sheet_sort);
                model.Item_Type = Utils.ToStringEx(dr["Item_Type"]);
                // As in the other overload, print_flag fills is_print.
                model.is_print = Utils.ToStringEx(dr["print_flag"]);
                model.xl_flag = Utils.ToStringEx(dr["xl_flag"]);
                model.sign_time = Utils.ToStringEx(dr["sign_time"]);
                model.give_flag = Utils.ToIntEx(dr["give_flag"]);
                model.order_man = Utils.ToStringEx(dr["order_man"]);
                model.selforder_flag = Utils.ToIntEx(dr["selforder_flag"]);
                model.order_time = Utils.ToDateTime(dr["order_time"], null);
                model.order_jh = Utils.ToStringEx(dr["order_jh"]);
                model.discount = Utils.ToDecimal(dr["discount"]);
                model.zk_flag = Utils.ToStringEx(dr["zk_flag"]);
                model.give_memo = Utils.ToStringEx(dr["give_memo"]);
                model.ret_memo = Utils.ToStringEx(dr["ret_memo"]);
                model.dis_memo = Utils.ToStringEx(dr["dis_memo"]);
                model.item_flag = Utils.ToStringEx(dr["item_flag"]);
                // Rows keep table order in the returned list; an empty table gives an empty list.
                list.Add(model); 

            }
            return list;
        }
    }

}
