/*
 * Turns ADO.NET DataTable results into the food-service model objects: desk and room status
 * records, sale masters, sale detail lines, payments and desk sale records. Each converter walks
 * the table's rows, creates one model per row and copies columns through the MILELOR.Utility
 * conversion extensions. DeskRoom_Status is the exception: it folds every row into a single model.
 * Some columns are required and read directly, while others are copied only when the table
 * contains them. The two manager properties pick an implementation from StaticModel.ISaliSrv on
 * each access, and DetailToModel uses DetailcsManager to load each detail line's sub-records
 * during conversion, so one conversion makes one lookup per row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.Model.Static;
using MILELOR.Food.DAL.PosSale;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Protected converters for derived data-access classes. Four of them are virtual, so a
    /// subclass can change that column mapping while the others stay fixed.
    /// </summary>
    public class DeskRoomStatusCommon : BaseCommon
    {
        #region 分离方法
        /// <summary>
        /// Returns a new manager on every get: the ZalmeRia implementation when
        /// StaticModel.ISaliSrv is true and the PosSale one otherwise. The flag is read at each
        /// access, so changing it affects later calls without recreating this object. Callers that
        /// want one instance should keep the returned value.
        /// </summary>
        public MILELOR.Food.DAL.Interface.IDetailtasteManager DetailtasteManager
        {
            get { if (MILELOR.Food.Model.Static.StaticModel.ISaliSrv) { return new MILELOR.Food.DAL.ZalmeRia.DetailtasteManager(); } return new MILELOR.Food.DAL.PosSale.DetailtasteManager(); }
        }
        /// <summary>
        /// Uses the same selection rule as DetailtasteManager and also creates a new object on each
        /// get. DetailToModel reads this property once per row, so each detail line gets its own
        /// manager instance.
        /// </summary>
        public MILELOR.Food.DAL.Interface.IDetailcsManager DetailcsManager
        {
            get { if (MILELOR.Food.Model.Static.StaticModel.ISaliSrv) { return new MILELOR.Food.DAL.ZalmeRia.DetailcsManager(); } return new MILELOR.Food.DAL.PosSale.DetailcsManager(); }
        }
        /// <summary>
        /// Maps each row to a bi_deskroom_statusParam. A null table gives an empty list, never
        /// null. Unlike ToModel, this method does not read oper_name.
        /// </summary>
        protected virtual List<Model.bi_deskroom_statusParam> DataRowToModel(DataTable dataTable)
        {
            var model = new Model.bi_deskroom_statusParam();
            List<Model.bi_deskroom_statusParam> Status = new List<bi_deskroom_statusParam>();
            // The null check covers only the table. A non-null table with zero rows skips the loop
            // and returns the empty list.
            if (dataTable != null)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // A new object per row is required because Status holds references. Reusing
                    // one instance would leave every list entry showing the last row's values.
                    model = new Model.bi_deskroom_statusParam();
                    // Every column is guarded by Contains, so a query that selects only some of
                    // these columns still converts. Fields whose column is missing keep the
                    // model's default values. For example, a table with only dr_no and desk_status
                    // fills those two fields and leaves softid, the amounts and the times at their
                    // defaults.
                    if (row.Table.Columns.Contains("softid")) { model.softid = row["softid"].ToIntEx(); }
                    if (row.Table.Columns.Contains("desk_date")) { model.desk_date = row["desk_date"].ToDateTime(); };
                    if (row.Table.Columns.Contains("branch_jg")) { model.branch_jg = row["branch_jg"].ToStringEx(); };
                    if (row.Table.Columns.Contains("sect_no")) { model.sect_no = row["sect_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("sect_name")) { model.sect_name = row["sect_name"].ToStringEx(); };
                    if (row.Table.Columns.Contains("dr_no")) { model.dr_no = row["dr_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("drtype_no")) { model.drtype_no = row["drtype_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("dr_name")) { model.dr_name = row["dr_name"].ToStringEx(); };
                    if (row.Table.Columns.Contains("desk_status")) { model.desk_status = row["desk_status"].ToStringEx(); };
                    if (row.Table.Columns.Contains("woman_nums")) { model.woman_nums = row["woman_nums"].ToIntEx(); };
                    if (row.Table.Columns.Contains("child_nums")) { model.child_nums = row["child_nums"].ToIntEx(); };
                    if (row.Table.Columns.Contains("man_nums")) { model.man_nums = row["man_nums"].ToIntEx(); };
                    if (row.Table.Columns.Contains("order_amt")) { model.order_amt = row["order_amt"].ToDecimal(); };
                    if (row.Table.Columns.Contains("oper_id")) { model.oper_id = row["oper_id"].ToStringEx(); };
                    if (row.Table.Columns.Contains("people_nums")) { model.people_nums = row["people_nums"].ToIntEx(); };
                    if (row.Table.Columns.Contains("open_time")) { model.open_time = row["open_time"].ToDateTime(); };
                    if (row.Table.Columns.Contains("come_time")) { model.come_time = row["come_time"].ToDateTime(); };
                    if (row.Table.Columns.Contains("dr_memo")) { model.dr_memo = row["dr_memo"].ToStringEx(); };
                    if (row.Table.Columns.Contains("sheet_no")) { model.sheet_no = row["sheet_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("dr_lock")) { model.dr_lock = row["dr_lock"].ToStringEx(); };
                    if (row.Table.Columns.Contains("maindr_no")) { model.maindr_no = row["maindr_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("main_flag")) { model.main_flag = row["main_flag"].ToStringEx(); };
                    if (row.Table.Columns.Contains("sign_time")) { model.sign_time = row["sign_time"].ToStringEx(); };
                    if (row.Table.Columns.Contains("tf_no")) { model.tf_no = row["tf_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("earnest_amt")) { model.earnest_amt = row["earnest_amt"].ToDecimal(); };
                    if (row.Table.Columns.Contains("salearea_no")) { model.salearea_no = row["salearea_no"].ToStringEx(); };
                    // Here the column name and the property name differ: column unionsheetno fills
                    // UniondeskSheetNo, while the two columns after it fill properties of the same
                    // name.
                    if (row.Table.Columns.Contains("unionsheetno")) { model.UniondeskSheetNo = row["unionsheetno"].ToStringEx(); };
                    if (row.Table.Columns.Contains("uniondeskdeskdrno")) { model.uniondeskdeskdrno = row["uniondeskdeskdrno"].ToStringEx(); };
                    if (row.Table.Columns.Contains("uniondeskdeskdrname")) { model.uniondeskdeskdrname = row["uniondeskdeskdrname"].ToStringEx(); };

                    Status.Add(model);
                }
            }
            return Status;
        }
        /// <summary>
        /// Uses the same mapping as DataRowToModel plus oper_name. A null table, a null Rows
        /// collection and a table with zero rows all return an empty list.
        /// </summary>
        protected virtual List<Model.bi_deskroom_statusParam> ToModel(DataTable dataTable)
        {
            bi_deskroom_statusParam _model = null;
            List<Model.bi_deskroom_statusParam> Status = new List<bi_deskroom_statusParam>();
            // dataTable?.Rows?.Count yields a nullable int, and comparing null with 0 is false, so
            // a null table or null Rows skips the loop instead of throwing.
            if (dataTable?.Rows?.Count > 0)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    _model = new Model.bi_deskroom_statusParam();
                    if (row.Table.Columns.Contains("softid")) { _model.softid = row["softid"].ToIntEx(); }
                    if (row.Table.Columns.Contains("desk_date")) { _model.desk_date = row["desk_date"].ToDateTime(); };
                    if (row.Table.Columns.Contains("branch_jg")) { _model.branch_jg = row["branch_jg"].ToStringEx(); };
                    if (row.Table.Columns.Contains("sect_no")) { _model.sect_no = row["sect_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("sect_name")) { _model.sect_name = row["sect_name"].ToStringEx(); };
                    if (row.Table.Columns.Contains("dr_no")) { _model.dr_no = row["dr_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("drtype_no")) { _model.drtype_no = row["drtype_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("dr_name")) { _model.dr_name = row["dr_name"].ToStringEx(); };
                    if (row.Table.Columns.Contains("desk_status")) { _model.desk_status = row["desk_status"].ToStringEx(); };
                    if (row.Table.Columns.Contains("woman_nums")) { _model.woman_nums = row["woman_nums"].ToIntEx(); };
                    if (row.Table.Columns.Contains("child_nums")) { _model.child_nums = row["child_nums"].ToIntEx(); };
                    if (row.Table.Columns.Contains("man_nums")) { _model.man_nums = row["man_nums"].ToIntEx(); };
                    if (row.Table.Columns.Contains("order_amt")) { _model.order_amt = row["order_amt"].ToDecimal(); };
                    if (row.Table.Columns.Contains("oper_id")) { _model.oper_id = row["oper_id"].ToStringEx(); };
                    if (row.Table.Columns.Contains("people_nums")) { _model.people_nums = row["people_nums"].ToIntEx(); };
                    if (row.Table.Columns.Contains("open_time")) { _model.open_time = row["open_time"].ToDateTime(); };
                    if (row.Table.Columns.Contains("come_time")) { _model.come_time = row["come_time"].ToDateTime(); };
                    if (row.Table.Columns.Contains("dr_memo")) { _model.dr_memo = row["dr_memo"].ToStringEx(); };
                    if (row.Table.Columns.Contains("sheet_no")) { _model.sheet_no = row["sheet_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("dr_lock")) { _model.dr_lock = row["dr_lock"].ToStringEx(); };
                    if (row.Table.Columns.Contains("maindr_no")) { _model.maindr_no = row["maindr_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("main_flag")) { _model.main_flag = row["main_flag"].ToStringEx(); };
                    if (row.Table.Columns.Contains("sign_time")) { _model.sign_time = row["sign_time"].ToStringEx(); };
                    if (row.Table.Columns.Contains("tf_no")) { _model.tf_no = row["tf_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("earnest_amt")) { _model.earnest_amt = row["earnest_amt"].ToDecimal(); };
                    if (row.Table.Columns.Contains("salearea_no")) { _model.salearea_no = row["salearea_no"].ToStringEx(); };
                    if (row.Table.Columns.Contains("unionsheetno")) { _model.UniondeskSheetNo = row["unionsheetno"].ToStringEx(); };
                    if (row.Table.Columns.Contains("uniondeskdeskdrno")) { _model.uniondeskdeskdrno = row["uniondeskdeskdrno"].ToStringEx(); };
                    if (row.Table.Columns.Contains("uniondeskdeskdrname")) { _model.uniondeskdeskdrname = row["uniondeskdeskdrname"].ToStringEx(); };
                    // oper_name is the one column read here that DataRowToModel does not read.
                    // Queries that join the operator name need this converter to keep that value.
                    if (row.Table.Columns.Contains("oper_name")) { _model.oper_name = row["oper_name"].ToStringEx(); };


                    Status.Add(_model);
                }
            }
            return Status;
        }
        /// <summary>
        /// Builds a single status model from the whole table rather than a list. dt is dereferenced
        /// without a null check, so callers must pass a table. An empty table returns a model with
        /// only default values.
        /// </summary>
        protected virtual Model.bi_deskroom_statusParam DeskRoom_Status(DataTable dt)
        {
            var model = new Model.bi_deskroom_statusParam();
            // Every row writes to the same model, so with several rows each field ends up with the
            // last row's value. For example, rows with dr_no "A1" and then "B2" return a model
            // whose dr_no is "B2".
            foreach (DataRow row in dt.Rows)
            {
                // Reads fewer columns than the list converters. tf_no, salearea_no and the union
                // desk columns are never copied here, so those fields stay at their defaults even
                // when the query returns them.
                if (row.Table.Columns.Contains("softid")) { model.softid = row["softid"].ToIntEx(); }
                if (row.Table.Columns.Contains("desk_date")) { model.desk_date = row["desk_date"].ToDateTime(); };
                if (row.Table.Columns.Contains("branch_jg")) { model.branch_jg = row["branch_jg"].ToStringEx(); };
                if (row.Table.Columns.Contains("sect_no")) { model.sect_no = row["sect_no"].ToStringEx(); };
                if (row.Table.Columns.Contains("sect_name")) { model.sect_name = row["sect_name"].ToStringEx(); };
                if (row.Table.Columns.Contains("dr_no")) { model.dr_no = row["dr_no"].ToStringEx(); };
                if (row.Table.Columns.Contains("drtype_no")) { model.drtype_no = row["drtype_no"].ToStringEx(); };
                if (row.Table.Columns.Contains("dr_name")) { model.dr_name = row["dr_name"].ToStringEx(); };
                if (row.Table.Columns.Contains("desk_status")) { model.desk_status = row["desk_status"].ToStringEx(); };
                if (row.Table.Columns.Contains("woman_nums")) { model.woman_nums = row["woman_nums"].ToIntEx(); };
                if (row.Table.Columns.Contains("child_nums")) { model.child_nums = row["child_nums"].ToIntEx(); };
                if (row.Table.Columns.Contains("man_nums")) { model.man_nums = row["man_nums"].ToIntEx(); };
                if (row.Table.Columns.Contains("order_amt")) { model.order_amt = row["order_amt"].ToDecimal(); };
                if (row.Table.Columns.Contains("oper_id")) { model.oper_id = row["oper_id"].ToStringEx(); };
                if (row.Table.Columns.Contains("people_nums")) { model.people_nums = row["people_nums"].ToIntEx(); };
                if (row.Table.Columns.Contains("open_time")) { model.open_time = row["open_time"].ToDateTime(); };
                if (row.Table.Columns.Contains("come_time")) { model.come_time = row["come_time"].ToDateTime(); };
                if (row.Table.Columns.Contains("dr_memo")) { model.dr_memo = row["dr_memo"].ToStringEx(); };
                if (row.Table.Columns.Contains("sheet_no")) { model.sheet_no = row["sheet_no"].ToStringEx(); };
                if (row.Table.Columns.Contains("dr_lock")) { model.dr_lock = row["dr_lock"].ToStringEx(); };
                if (row.Table.Columns.Contains("maindr_no")) { model.maindr_no = row["maindr_no"].ToStringEx(); };
                if (row.Table.Columns.Contains("main_flag")) { model.main_flag = row["main_flag"].ToStringEx(); };
                if (row.Table.Columns.Contains("sign_time")) { model.sign_time = row["sign_time"].ToStringEx(); };
                // earnest_amt is the last field this converter fills. sign_time above is kept as
                // text, as in the list converters.
                if (row.Table.Columns.Contains("earnest_amt")) { model.earnest_amt = row["earnest_amt"].ToDecimal(); };
            }
            return model;
        }
        /// <summary>
        /// Converts sale master rows, and a null table or null Rows returns an empty list. Most
        /// columns are read through the indexer without a Contains check, so the query must select
        /// them. DataRow throws ArgumentException for an unknown column name.
        /// </summary>
        protected List<pos_master> MasterToModel(DataTable dts)
        {
            var ls = new List<pos_master>();
            pos_master model = null;
            // Returning the empty list here lets callers iterate the result without a null check.
            // ToMasterModels behaves differently for a null table.
            if (dts == null || dts.Rows == null)
                return ls;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_master();
                // These unguarded reads set the minimum column list for any query passed to this
                // method: ids, sheet type, branch, dates, amounts, flags, and customer and desk
                // fields.
                model.softid = dr["softid"].ToIntEx();
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_type = dr["sheet_type"].ToStringEx();
                model.branch_jg = dr["branch_jg"].ToStringEx();

                model.oper_date = dr["oper_date"].ToDateTimeEx();
                model.oper_txt = dr["oper_txt"].ToStringEx();
                model.deal_no = dr["deal_no"].ToStringEx();
                model.oper_id = dr["oper_id"].ToStringEx();
                // oper_name, cust_name, dr_name, sect_name, discount, order_type, tablet_no and
                // kc_dr_no are optional in this converter. When a column is absent, its property
                // keeps the default value.
                if (dts.Columns.Contains("oper_name")) { model.oper_name = dr["oper_name"].ToStringEx(); };
                model.jh_no = dr["jh_no"].ToStringEx();
                model.vip_no = dr["vip_no"].ToStringEx();
                model.org_amt = dr["org_amt"].ToDecimal();
                model.real_amt = dr["real_amt"].ToDecimal();

                model.pay_amt = dr["pay_amt"].ToDecimal();
                model.ml_amt = dr["ml_amt"].ToDecimal();
                model.ret_flag = dr["ret_flag"].ToStringEx();
                model.appr_flag = dr["appr_flag"].ToStringEx();

                model.pos_memo = dr["pos_memo"].ToStringEx();
                model.dr_no = dr["dr_no"].ToStringEx();
                if (dr.Table.Columns.Contains("cust_name")) { model.cust_name = dr["cust_name"].ToStringEx(); }

                model.cust_tel = dr["cust_tel"].ToStringEx();
                model.cust_addr = dr["cust_addr"].ToStringEx();
                model.sect_no = dr["sect_no"].ToStringEx();
                model.sale_type = dr["sale_type"].ToStringEx();
                model.pay_status = dr["pay_status"].ToStringEx();
                model.service_amt = dr["service_amt"].ToDecimal();
                model.service_man = dr["service_man"].ToStringEx();
                model.zk_man = dr["zk_man"].ToStringEx();
                model.order_no = dr["order_no"].ToStringEx();
                model.order_amt = dr["order_amt"].ToDecimal();
                model.free_amt = dr["free_amt"].ToDecimal();
                model.drsheet_no = dr["drsheet_no"].ToStringEx();
                model.pos_frm = dr["pos_frm"].ToStringEx();
                if (dts.Columns.Contains("dr_name")) { model.dr_name = dr["dr_name"].ToStringEx(); }
                if (dr.Table.Columns.Contains("sect_name")) { model.sect_name = dr["sect_name"].ToStringEx(); }
                model.sign_time = dr["sign_time"].ToStringEx();
                model.settle_date = dr["settle_date"].ToDateTimeEx();
                if (dr.Table.Columns.Contains("discount"))
                {
                    model.discount = dr["discount"].ToDecimal();
                }
                if (dr.Table.Columns.Contains("order_type")) { model.order_type = dr["order_type"].ToStringEx(); }
                if (dr.Table.Columns.Contains("tablet_no")) { model.tablet_no = dr["tablet_no"].ToStringEx(); }
                if (dr.Table.Columns.Contains("kc_dr_no")) { model.kc_dr_no = dr["kc_dr_no"].ToStringEx(); }
                if (dr.Table.Columns.Contains("pos_memo")) { model.pos_memo = dr["pos_memo"].ToStringEx(); }
                // The totalPaymat column (spelled as the query names it) fills totalPay_amt. A
                // missing column sets the field to 0 explicitly instead of leaving it to the
                // model's default.
                if (dr.Table.Columns.Contains("totalPaymat"))
                {
                    // Both tests also pass for a DBNull cell, because the indexer returns
                    // DBNull.Value rather than null and DBNull.ToString returns an empty string.
                    // DBNull values therefore go through ToDecimal as well.
                    if (dr["totalPaymat"] != null && dr["totalPaymat"].ToString() != null)
                    {
                        model.totalPay_amt = dr["totalPaymat"].ToDecimal();
                    }
                }
                else
                {
                    model.totalPay_amt = 0;
                }

                ls.Add(model);
            }

            return ls;
        }
        /// <summary>
        /// Converts sale detail lines and attaches each line's sub-records. The softid argument,
        /// not the row's own softid column, is passed to the sub-record lookup for every row. A
        /// null table returns an empty list.
        /// </summary>
        protected List<pos_detail> DetailToModel(DataTable dts, int softid)
        {
            var ls = new List<pos_detail>();
            if (dts == null) { return ls; }
            pos_detail model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_detail();
                // Every line this method builds starts with isNew set to false, whatever the row
                // contains.
                model.isNew = false;
                if (dts.Columns.Contains("softid")) { model.softid = dr["softid"].ToIntEx(); }
                if (dts.Columns.Contains("branch_no")) { model.branch_no = dr["branch_no"].ToStringEx(); }
                if (dts.Columns.Contains("sheet_no")) { model.sheet_no = dr["sheet_no"].ToStringEx(); }
                if (dts.Columns.Contains("sheet_sort")) { model.sheet_sort = dr["sheet_sort"].ToIntEx(); }
                // From here on, reads are unguarded except those wrapped in Contains. The query
                // must therefore include oper_date, item_id, the price, amount and cost columns,
                // the kitchen send, print and hasten columns, the quantities, item_name, org_sort
                // and item_size.
                model.oper_date = dr["oper_date"].ToDateTime();
                model.item_id = dr["item_id"].ToIntEx();
                if (dts.Columns.Contains("cls_no")) { model.cls_no = dr["cls_no"].ToStringEx(); }
                if (dts.Columns.Contains("cls_name")) { model.cls_name = dr["cls_name"].ToStringEx(); }
                model.input_bar = dr["input_bar"].ToStringEx();
                model.sell_way = dr["sell_way"].ToStringEx();
                model.unit_type = dr["unit_type"].ToStringEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                model.unit_pack = dr["unit_pack"].ToDecimal();
                model.sub_qty = dr["sub_qty"].ToDecimal();
                model.org_prc = dr["org_prc"].ToDecimal();
                model.real_prc = dr["real_prc"].ToDecimal();
                model.org_amt = dr["org_amt"].ToDecimal();
                model.real_amt = dr["real_amt"].ToDecimal();
                model.spec_type = dr["spec_type"].ToStringEx();
                model.spec_sheet = dr["spec_sheet"].ToStringEx();
                model.vip_integral = dr["vip_integral"].ToDecimal();
                model.sale_man = dr["sale_man"].ToStringEx();
                model.ml_amt = dr["ml_amt"].ToDecimal();
                model.power_id = dr["power_id"].ToStringEx();
                model.cost_prc = dr["cost_prc"].ToDecimal();
                model.cost_amt = dr["cost_amt"].ToDecimal();
                model.sale_memo = dr["sale_memo"].ToStringEx();
                model.is_itemcs = dr["is_itemcs"].ToStringEx();
                model.add_amt = dr["add_amt"].ToDecimal();
                model.dr_no = dr["dr_no"].ToStringEx();
                model.send_flag = dr["send_flag"].ToStringEx();
                model.send_time = dr["send_time"].ToDateTime();
                model.send_man = dr["send_man"].ToStringEx();
                model.cook_man = dr["cook_man"].ToStringEx();
                model.cookprn_flag = dr["cookprn_flag"].ToStringEx();
                model.hasten_nums = dr["hasten_nums"].ToIntEx();
                model.hasten_time = dr["hasten_time"].ToDateTime();
                model.post_flag = dr["post_flag"].ToStringEx();
                model.post_time = dr["post_time"].ToDateTime();
                model.tmpitem_flag = dr["tmpitem_flag"].ToStringEx();
                model.tmpitem_name = dr["tmpitem_name"].ToStringEx();
                model.give_qty = dr["give_qty"].ToDecimal();
                model.orgsale_qty = dr["orgsale_qty"].ToDecimal();
                model.ret_qty = dr["ret_qty"].ToDecimal();
                model.item_name = dr["item_name"].ToStringEx();
                model.org_sort = dr["org_sort"].ToDecimal();
                model.item_size = dr["item_size"].ToStringEx();
                // This must run after sheet_no and sheet_sort are assigned, because those values
                // and the softid argument form the lookup key. If the table lacks either column,
                // the lookup uses the model's default for it. For example, softid 5, sheet_no
                // "S01" and sheet_sort 3 produce the call Get(5, "S01", 3). Each row makes one Get
                // call on a newly created manager.
                model.posDetails = DetailcsManager.Get(softid, model.sheet_no, model.sheet_sort);
                if (dts.Columns.Contains("Item_Type")) { model.Item_Type = dr["Item_Type"].ToStringEx(); }
                // The print_flag column fills is_print, so the property name differs from the
                // column.
                if (dts.Columns.Contains("print_flag")) { model.is_print = dr["print_flag"].ToStringEx(); }
                if (dts.Columns.Contains("xl_flag")) { model.xl_flag = dr["xl_flag"].ToStringEx(); }
                if (dts.Columns.Contains("sign_time")) { model.sign_time = dr["sign_time"].ToStringEx(); }
                if (dts.Columns.Contains("give_flag")) { model.give_flag = dr["give_flag"].ToIntEx(); }
                if (dts.Columns.Contains("order_man")) { model.order_man = dr["order_man"].ToStringEx(); }
                if (dts.Columns.Contains("selforder_flag")) { model.selforder_flag = dr["selforder_flag"].ToIntEx(); }
                if (dts.Columns.Contains("order_time")) { model.order_time = dr["order_time"].ToDateTime(); }
                if (dts.Columns.Contains("order_jh")) { model.order_jh = dr["order_jh"].ToStringEx(); }
                if (dts.Columns.Contains("discount")) { model.discount = dr["discount"].ToDecimal(); }
                if (dts.Columns.Contains("zk_flag")) { model.zk_flag = dr["zk_flag"].ToStringEx(); }
                if (dts.Columns.Contains("give_memo")) { model.give_memo = dr["give_memo"].ToStringEx(); }
                if (dts.Columns.Contains("ret_memo")) { model.ret_memo = dr["ret_memo"].ToStringEx(); }
                if (dts.Columns.Contains("dis_memo")) { model.dis_memo = dr["dis_memo"].ToStringEx(); }
                if (dts.Columns.Contains("item_flag")) { model.item_flag = dr["item_flag"].ToStringEx(); }

                ls.Add(model);
            }

            return ls;
        }
        /// <summary>
        /// Converts payment rows, and a null table or zero rows returns an empty list. Every column
        /// here is read unguarded, so a query missing any of them throws as soon as the first row
        /// is read.
        /// </summary>
        protected List<pos_pay> PayToModel(DataTable dts)
        {
            var ls = new List<pos_pay>();
            if (dts?.Rows?.Count > 0)
            {
                pos_pay model = null;
                foreach (DataRow dr in dts.Rows)
                {
                    model = new pos_pay();
                    // softid, sheet_no and sheet_sort are read for each payment, so a payment row
                    // can be matched back to its sale master and line.
                    model.softid = dr["softid"].ToIntEx();
                    model.sheet_no = dr["sheet_no"].ToStringEx();
                    model.sheet_sort = dr["sheet_sort"].ToIntEx();
                    model.oper_date = dr["oper_date"].ToDateTimeEx();
                    model.pay_type = dr["pay_type"].ToStringEx();
                    model.pay_way = dr["pay_way"].ToStringEx();
                    model.card_no = dr["card_no"].ToStringEx();
                    model.pay_amt = dr["pay_amt"].ToDecimal();
                    // pay_memo, trade_no and refund_flag use plain ToString, which turns a DBNull
                    // cell into an empty string. The other text fields go through ToStringEx
                    // instead.
                    model.pay_memo = dr["pay_memo"].ToString();
                    
                    model.trade_no = dr["trade_no"].ToString();
                    model.refund_flag = dr["refund_flag"].ToString();

                    ls.Add(model);
                }
            }
            return ls;
        }
        /// <summary>
        /// Converts desk sale rows, and a null table or zero rows returns an empty list. Every
        /// column is optional, so any subset of these columns converts and the remaining fields
        /// keep their default values.
        /// </summary>
        protected List<pos_saledesk> SaledeskToModel(DataTable dt)
        {
            var ls = new List<pos_saledesk>();
            if (dt?.Rows?.Count > 0)
            {
                pos_saledesk model = null;
                foreach (DataRow dr in dt.Rows)
                {
                    model = new pos_saledesk();
                    if (dt.Columns.Contains("softid")) { model.softid = dr["softid"].ToIntEx(); }
                    if (dt.Columns.Contains("sheet_no")) { model.sheet_no = dr["sheet_no"].ToStringEx(); }
                    if (dt.Columns.Contains("service_amt")) { model.service_amt = dr["service_amt"].ToDecimal(); }
                    // The column and property names service_pirce and cover_pirce are spelled the
                    // same way, so a query must select them under exactly those names or the
                    // Contains check skips them.
                    if (dt.Columns.Contains("service_pirce")) { model.service_pirce = dr["service_pirce"].ToDecimal(); }
                    if (dt.Columns.Contains("cash_total")) { model.cash_total = dr["cash_total"].ToDecimal(); }
                    if (dt.Columns.Contains("cover_amt")) { model.cover_amt = dr["cover_amt"].ToDecimal(); }
                    if (dt.Columns.Contains("cover_pirce")) { model.cover_pirce = dr["cover_pirce"].ToDecimal(); }
                    if (dt.Columns.Contains("desk_date")) { model.desk_date = dr["desk_date"].ToDateTimeEx(); }
                    if (dt.Columns.Contains("desk_status")) { model.desk_status = dr["desk_status"].ToStringEx(); }
                    if (dt.Columns.Contains("dr_no")) { model.dr_no = dr["dr_no"].ToStringEx(); }
                    if (dt.Columns.Contains("main_flag")) { model.main_flag = dr["main_flag"].ToStringEx(); }
                    if (dt.Columns.Contains("mincons_amt")) { model.mincons_amt = dr["mincons_amt"].ToDecimal(); }
                    if (dt.Columns.Contains("overmoney_amt")) { model.overmoney_amt = dr["overmoney_amt"].ToDecimal(); }
                    if (dt.Columns.Contains("man_nums")) { model.man_nums = dr["man_nums"].ToIntEx(); }
                    if (dt.Columns.Contains("olddr_no")) { model.olddr_no = dr["olddr_no"].ToStringEx(); }
                    if (dt.Columns.Contains("tmpdr_name")) { model.tmpdr_name = dr["tmpdr_name"].ToStringEx(); }
                    if (dt.Columns.Contains("overmoney_org_amt")) { model.overmoney_org_amt = dr["overmoney_org_amt"].ToDecimal(); }
                    if (dt.Columns.Contains("service_org_amt")) { model.service_org_amt = dr["service_org_amt"].ToDecimal(); }
                    if (dt.Columns.Contains("mincons_org_amt")) { model.mincons_org_amt = dr["mincons_org_amt"].ToDecimal(); }
                    if (dt.Columns.Contains("cover_org_amt")) { model.cover_org_amt = dr["cover_org_amt"].ToDecimal(); }
                    ls.Add(model);
                }
            }
            return ls;
        }
        /// <summary>
        /// A second sale master converter that differs from MasterToModel in its empty cases and
        /// required columns. A null table returns null rather than an empty list, so callers must
        /// check for null before iterating. A table with no rows still returns an empty list.
        /// </summary>
        protected virtual List<pos_master> ToMasterModels(DataTable dts)
        {
            List<pos_master> posMasters = new List<pos_master>();
            pos_master model = new pos_master();
            if (dts == null)
            {
                return null;
            }
            foreach (DataRow row in dts.Rows)
            {
                model = new pos_master();
                // cust_name, dr_name, sect_name and discount are required here, although
                // MasterToModel treats them as optional. This converter never reads oper_name.
                model.softid = row["softid"].ToIntEx();
                model.sheet_no = row["sheet_no"].ToStringEx();
                model.sheet_type = row["sheet_type"].ToStringEx();
                model.branch_jg = row["branch_jg"].ToStringEx();
                model.oper_date = row["oper_date"].ToDateTimeEx();
                model.oper_txt = row["oper_txt"].ToStringEx();
                model.deal_no = row["deal_no"].ToStringEx();
                model.oper_id = row["oper_id"].ToStringEx();
                model.jh_no = row["jh_no"].ToStringEx();
                model.vip_no = row["vip_no"].ToStringEx();
                model.org_amt = row["org_amt"].ToDecimal();
                model.real_amt = row["real_amt"].ToDecimal();
                model.pay_amt = row["pay_amt"].ToDecimal();
                model.ml_amt = row["ml_amt"].ToDecimal();
                model.ret_flag = row["ret_flag"].ToStringEx();
                model.appr_flag = row["appr_flag"].ToStringEx();
                model.pos_memo = row["pos_memo"].ToStringEx();
                model.dr_no = row["dr_no"].ToStringEx();
                model.cust_name = row["cust_name"].ToStringEx();
                model.cust_tel = row["cust_tel"].ToStringEx();
                model.cust_addr = row["cust_addr"].ToStringEx();
                model.sect_no = row["sect_no"].ToStringEx();
                model.sale_type = row["sale_type"].ToStringEx();
                model.pay_status = row["pay_status"].ToStringEx();
                model.service_amt = row["service_amt"].ToDecimal();
                model.service_man = row["service_man"].ToStringEx();
                model.zk_man = row["zk_man"].ToStringEx();
                model.order_no = row["order_no"].ToStringEx();
                model.order_amt = row["order_amt"].ToDecimal();
                model.free_amt = row["free_amt"].ToDecimal();
                model.drsheet_no = row["drsheet_no"].ToStringEx();
                model.pos_frm = row["pos_frm"].ToStringEx();
                model.dr_name = row["dr_name"].ToStringEx();
                model.sect_name = row["sect_name"].ToStringEx();
                model.sign_time = row["sign_time"].ToStringEx();
                model.settle_date = row["settle_date"].ToDateTimeEx();
                model.discount = row["discount"].ToDecimal();

                // Only these three columns and totalPaymat are optional in this converter.
                if (row.Table.Columns.Contains("order_type")) { model.order_type = row["order_type"].ToStringEx(); }
                if (row.Table.Columns.Contains("tablet_no")) { model.tablet_no = row["tablet_no"].ToStringEx(); }
                if (row.Table.Columns.Contains("kc_dr_no")) { model.kc_dr_no = row["kc_dr_no"].ToStringEx(); }
                // Follows the same rule as MasterToModel: a missing totalPaymat column sets
                // totalPay_amt to 0, and a present one, including a DBNull cell, goes through
                // ToDecimal.
                if (row.Table.Columns.Contains("totalPaymat"))
                {
                    if (row["totalPaymat"] != null && row["totalPaymat"].ToString() != null)
                    {
                        model.totalPay_amt = row["totalPaymat"].ToDecimal();
                    }
                }
                else
                {
                    model.totalPay_amt = 0;
                }

                posMasters.Add(model);
            }

            return posMasters;
        }
        #endregion
    }
}
