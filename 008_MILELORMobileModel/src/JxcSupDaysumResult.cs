/*
 * Carries one result row of stock movement totals together with item attributes, as plain values
 * that other code fills and later reads. Each public property is a get/set pair over the private
 * field of the same name with a leading underscore. Values pass through unchanged, with no
 * rounding, range check or link from one property to another. Most movement groups come as qty,
 * amt and namt fields, some with cost and ncost added, while a few hold only an amount pair or
 * only a quantity. String and decimal item descriptors follow, and one DateTime? closes the class,
 * which is why System is imported. No call order is needed: any property can be set or read at any
 * time, and an unset one returns its type's default.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Data record for one row of the per-supplier daily stock summary. It only holds values: no
    /// member computes, validates or cross-checks another, so totals, tax splits and costs must
    /// already be consistent when they are assigned. Every decimal member starts at 0, every string
    /// member starts at null, and sollanor_create_date starts at null until it is set.
    /// </summary>
    public class JxcSupDaysumResult
    {
        /// <summary>
        /// _init_qty, _init_amt and _init_namt open the movement fields. Like each decimal field
        /// below, they read 0m until assigned. Because these fields are not nullable, unlike
        /// sollanor_create_date, a 0m that was never set cannot be told apart from a real zero.
        /// </summary>
        private decimal _init_qty;
        private decimal _init_amt;
        private decimal _init_namt;
        /// <summary>
        /// This pair has an amt and an namt but no qty field. A caller that builds per-unit figures
        /// for each group has no quantity to divide by here and must treat the group as value-only.
        /// </summary>
        private decimal _bc_in_amt;
        private decimal _bc_in_namt;
        /// <summary>
        /// Start of the first full qty/amt/namt triple. The three fields are independent storage,
        /// so setting _cg_in_qty to 0 leaves _cg_in_amt at whatever it held. A row with qty 0 and
        /// amt 35.00 can therefore exist, and a unit price of amt / qty would then throw
        /// DivideByZeroException, as decimal division by zero does.
        /// </summary>
        private decimal _cg_in_qty;
        private decimal _cg_in_amt;
        private decimal _cg_in_namt;
        /// <summary>
        /// Another value-only pair with no quantity beside it, in the same amt/namt form as the two
        /// fields that follow _init_namt.
        /// </summary>
        private decimal _cbcy_amt;
        private decimal _cbcy_namt;
        /// <summary>
        /// The settle group is split: qty, amt and namt sit here, while _settle_cost and
        /// _settle_ncost are declared much further down, after the psout fields. A change to the
        /// settle members has to touch both places.
        /// </summary>
        private decimal _settle_qty;
        private decimal _settle_amt;
        private decimal _settle_namt;
        /// <summary>
        /// Triple for the pi_in group. The value-only pitz_in pair that follows is separate
        /// storage, and the class never adds it into these fields.
        /// </summary>
        private decimal _pi_in_qty;
        private decimal _pi_in_amt;
        private decimal _pi_in_namt;
        /// <summary>
        /// Amount-only adjustment pair. Nothing here applies it to _pi_in_amt or _pi_in_namt, so
        /// any total that should include it has to be summed by the reader.
        /// </summary>
        private decimal _pitz_in_amt;
        private decimal _pitz_in_namt;
        /// <summary>
        /// The oo group has an in triple, an intz adjustment pair and an out group. The out side
        /// adds cost and ncost fields, giving five members where the in side has three.
        /// </summary>
        private decimal _oo_in_qty;
        private decimal _oo_in_amt;
        private decimal _oo_in_namt;
        /// <summary>
        /// Adjustment pair with no quantity, kept apart from the _oo_in triple above in the same
        /// way as the pitz_in pair sits beside pi_in.
        /// </summary>
        private decimal _oo_intz_amt;
        private decimal _oo_intz_namt;
        /// <summary>
        /// First five-field out group: qty, amt, namt, cost and ncost. The amount and the cost are
        /// stored separately, so a difference such as amt 120.00 minus cost 90.00 = 30.00 is never
        /// kept by the class. Callers must work it out from the two properties.
        /// </summary>
        private decimal _oo_out_qty;
        private decimal _oo_out_amt;
        private decimal _oo_out_namt;
        private decimal _oo_out_cost;
        private decimal _oo_out_ncost;
        /// <summary>
        /// Five-field group in the same qty/amt/namt/cost/ncost layout as the oo out fields before
        /// it.
        /// </summary>
        private decimal _ro_out_qty;
        private decimal _ro_out_amt;
        private decimal _ro_out_namt;
        private decimal _ro_out_cost;
        private decimal _ro_out_ncost;
        /// <summary>
        /// so_out group in the five-field layout. Decimal keeps the scale it is given, so assigning
        /// 12.50m through so_out_amt stores scale 2, and ToString later prints 12.50, not 12.5. The
        /// setter does no rounding to a set number of places.
        /// </summary>
        private decimal _so_out_qty;
        private decimal _so_out_amt;
        private decimal _so_out_namt;
        private decimal _so_out_cost;
        private decimal _so_out_ncost;
        /// <summary>
        /// ri_in is an in group that, unlike the in groups above it, also carries cost and ncost,
        /// so it has five fields rather than three.
        /// </summary>
        private decimal _ri_in_qty;
        private decimal _ri_in_amt;
        private decimal _ri_in_namt;
        private decimal _ri_in_cost;
        private decimal _ri_in_ncost;
        /// <summary>
        /// cs and sc each have a three-field in side here and a five-field out side further down.
        /// The in and out sides of one group are separate fields, and the class does not net one
        /// against the other.
        /// </summary>
        private decimal _cs_in_qty;
        private decimal _cs_in_amt;
        private decimal _cs_in_namt;
        /// <summary>
        /// sc in triple. Its out counterpart starts at _sc_out_qty, after the cs out group.
        /// </summary>
        private decimal _sc_in_qty;
        private decimal _sc_in_amt;
        private decimal _sc_in_namt;
        /// <summary>
        /// cs out side, with cost and ncost added to the qty/amt/namt triple.
        /// </summary>
        private decimal _cs_out_qty;
        private decimal _cs_out_amt;
        private decimal _cs_out_namt;
        private decimal _cs_out_cost;
        private decimal _cs_out_ncost;
        /// <summary>
        /// sc out side, in the same five-field layout as the cs out side above it.
        /// </summary>
        private decimal _sc_out_qty;
        private decimal _sc_out_amt;
        private decimal _sc_out_namt;
        private decimal _sc_out_cost;
        private decimal _sc_out_ncost;
        /// <summary>
        /// pd has an in triple, a pdtz adjustment pair, a five-field out side and, near the end of
        /// the decimals, a separate pd_inout triple. None of these is derived from another inside
        /// the class.
        /// </summary>
        private decimal _pd_in_qty;
        private decimal _pd_in_amt;
        private decimal _pd_in_namt;
        /// <summary>
        /// Value-only pdtz pair beside the pd in triple, following the pattern of pitz_in and
        /// oo_intz.
        /// </summary>
        private decimal _pdtz_in_amt;
        private decimal _pdtz_in_namt;
        /// <summary>
        /// pd out side in the five-field layout.
        /// </summary>
        private decimal _pd_out_qty;
        private decimal _pd_out_amt;
        private decimal _pd_out_namt;
        private decimal _pd_out_cost;
        private decimal _pd_out_ncost;
        /// <summary>
        /// xtzh and the zjx group after it have in and out triples but no cost or ncost fields at
        /// all. Code that reads a cost for each out side has no member to read for these two.
        /// </summary>
        private decimal _xtzh_in_qty;
        private decimal _xtzh_in_amt;
        private decimal _xtzh_in_namt;
        /// <summary>
        /// xtzh out triple, matching the in triple field for field.
        /// </summary>
        private decimal _xtzh_out_qty;
        private decimal _xtzh_out_amt;
        private decimal _xtzh_out_namt;
        /// <summary>
        /// zjx in triple. Its out triple follows directly.
        /// </summary>
        private decimal _zjx_in_qty;
        private decimal _zjx_in_amt;
        private decimal _zjx_in_namt;
        /// <summary>
        /// zjx out triple, again with no cost fields.
        /// </summary>
        private decimal _zjx_out_qty;
        private decimal _zjx_out_amt;
        private decimal _zjx_out_namt;
        /// <summary>
        /// cghh in triple. cghh has three fields on both sides, while pfhh, declared next, carries
        /// cost and ncost on both its in and out sides.
        /// </summary>
        private decimal _cghh_in_qty;
        private decimal _cghh_in_amt;
        private decimal _cghh_in_namt;
        /// <summary>
        /// pfhh in side with five fields, one of the few in sides that stores cost values as well
        /// as amounts.
        /// </summary>
        private decimal _pfhh_in_qty;
        private decimal _pfhh_in_amt;
        private decimal _pfhh_in_namt;
        private decimal _pfhh_in_cost;
        private decimal _pfhh_in_ncost;
        /// <summary>
        /// cghh out triple, declared after the pfhh in fields rather than beside the cghh in
        /// triple.
        /// </summary>
        private decimal _cghh_out_qty;
        private decimal _cghh_out_amt;
        private decimal _cghh_out_namt;
        /// <summary>
        /// pfhh out side with five fields, mirroring the pfhh in side.
        /// </summary>
        private decimal _pfhh_out_qty;
        private decimal _pfhh_out_amt;
        private decimal _pfhh_out_namt;
        private decimal _pfhh_out_cost;
        private decimal _pfhh_out_ncost;
        /// <summary>
        /// zghs has plain in and out triples with no cost fields.
        /// </summary>
        private decimal _zghs_in_qty;
        private decimal _zghs_in_amt;
        private decimal _zghs_in_namt;
        /// <summary>
        /// zghs out triple.
        /// </summary>
        private decimal _zghs_out_qty;
        private decimal _zghs_out_amt;
        private decimal _zghs_out_namt;
        /// <summary>
        /// io follows the oo layout: an in triple, an intz adjustment pair and a five-field out
        /// side.
        /// </summary>
        private decimal _io_in_qty;
        private decimal _io_in_amt;
        private decimal _io_in_namt;
        /// <summary>
        /// Value-only adjustment pair for io, separate from _io_in_amt and _io_in_namt.
        /// </summary>
        private decimal _io_intz_amt;
        private decimal _io_intz_namt;
        /// <summary>
        /// io out side in the five-field layout.
        /// </summary>
        private decimal _io_out_qty;
        private decimal _io_out_amt;
        private decimal _io_out_namt;
        private decimal _io_out_cost;
        private decimal _io_out_ncost;
        /// <summary>
        /// mo out side with five fields. The in group that follows is named mi and has its own
        /// adjustment pair.
        /// </summary>
        private decimal _mo_out_qty;
        private decimal _mo_out_amt;
        private decimal _mo_out_namt;
        private decimal _mo_out_cost;
        private decimal _mo_out_ncost;
        /// <summary>
        /// mi in triple.
        /// </summary>
        private decimal _mi_in_qty;
        private decimal _mi_in_amt;
        private decimal _mi_in_namt;
        /// <summary>
        /// mitz value-only pair. Like the other adjustment pairs, it has no quantity and is not
        /// folded into the triple before it.
        /// </summary>
        private decimal _mitz_in_amt;
        private decimal _mitz_in_namt;
        /// <summary>
        /// psth_in triple. A separate psth group with qty, cost and ncost but no amount appears
        /// further down; the two are distinct fields despite the shared prefix.
        /// </summary>
        private decimal _psth_in_qty;
        private decimal _psth_in_amt;
        private decimal _psth_in_namt;
        /// <summary>
        /// psds triple, which has no in or out marker in its names.
        /// </summary>
        private decimal _psds_qty;
        private decimal _psds_amt;
        private decimal _psds_namt;
        /// <summary>
        /// zp has a three-field in side and a five-field out side.
        /// </summary>
        private decimal _zp_in_qty;
        private decimal _zp_in_amt;
        private decimal _zp_in_namt;
        /// <summary>
        /// zp out side in the five-field layout.
        /// </summary>
        private decimal _zp_out_qty;
        private decimal _zp_out_amt;
        private decimal _zp_out_namt;
        private decimal _zp_out_cost;
        private decimal _zp_out_ncost;
        /// <summary>
        /// From here, the _psth, _sale, _psin and _psout groups hold qty, cost and ncost with no
        /// amt or namt. psout later gains _psout_amt and _psout_namt, declared after the settle
        /// cost pair.
        /// </summary>
        private decimal _psth_qty;
        private decimal _psth_cost;
        private decimal _psth_ncost;
        /// <summary>
        /// sale triple of qty, cost and ncost. It is stored apart from the so_out fields, and this
        /// class does not fill it from them.
        /// </summary>
        private decimal _sale_qty;
        private decimal _sale_cost;
        private decimal _sale_ncost;
        /// <summary>
        /// psin qty, cost and ncost.
        /// </summary>
        private decimal _psin_qty;
        private decimal _psin_cost;
        private decimal _psin_ncost;
        /// <summary>
        /// psout qty, cost and ncost. Its amount pair is declared three fields down.
        /// </summary>
        private decimal _psout_qty;
        private decimal _psout_cost;
        private decimal _psout_ncost;
        /// <summary>
        /// Cost pair belonging to the settle group, whose qty, amt and namt are declared near the
        /// top.
        /// </summary>
        private decimal _settle_cost;
        private decimal _settle_ncost;
        /// <summary>
        /// Amount pair that completes the psout group, placed after the settle cost pair instead of
        /// beside _psout_qty.
        /// </summary>
        private decimal _psout_amt;
        private decimal _psout_namt;
        /// <summary>
        /// pos has the five-field layout plus _pos_freeamt, which has no namt partner.
        /// </summary>
        private decimal _pos_qty;
        private decimal _pos_amt;
        private decimal _pos_namt;
        private decimal _pos_cost;
        private decimal _pos_ncost;
        /// <summary>
        /// Single amount with no qty or namt alongside it. Like the other fields, it is never
        /// derived from _pos_amt.
        /// </summary>
        private decimal _pos_freeamt;
        /// <summary>
        /// wxbx out side in the five-field layout, with no matching in side in the class.
        /// </summary>
        private decimal _wxbx_out_qty;
        private decimal _wxbx_out_amt;
        private decimal _wxbx_out_namt;
        private decimal _wxbx_out_cost;
        private decimal _wxbx_out_ncost;
        /// <summary>
        /// Lone quantity with no amount or cost fields beside it.
        /// </summary>
        private decimal _give_in_qty;
        /// <summary>
        /// Value-only pair in the same amt/namt form as the adjustment pairs. No qty is stored for
        /// it.
        /// </summary>
        private decimal _costchg_amt;
        private decimal _costchg_namt;
        /// <summary>
        /// ccp has a three-field in side and a five-field out side, like zp.
        /// </summary>
        private decimal _ccp_in_qty;
        private decimal _ccp_in_amt;
        private decimal _ccp_in_namt;
        /// <summary>
        /// ccp out side in the five-field layout.
        /// </summary>
        private decimal _ccp_out_qty;
        private decimal _ccp_out_amt;
        private decimal _ccp_out_namt;
        private decimal _ccp_out_cost;
        private decimal _ccp_out_ncost;
        /// <summary>
        /// tq in triple, followed by a five-field out side.
        /// </summary>
        private decimal _tq_in_qty;
        private decimal _tq_in_amt;
        private decimal _tq_in_namt;
        /// <summary>
        /// tq out side.
        /// </summary>
        private decimal _tq_out_qty;
        private decimal _tq_out_amt;
        private decimal _tq_out_namt;
        private decimal _tq_out_cost;
        private decimal _tq_out_ncost;
        /// <summary>
        /// sys triple. Nothing in the class links it to any other group.
        /// </summary>
        private decimal _sys_qty;
        private decimal _sys_amt;
        private decimal _sys_namt;
        /// <summary>
        /// pd_inout triple, the last decimal movement group. It is stored apart from _pd_in_qty and
        /// _pd_out_qty, and in minus out is never checked against it. For example, pd in 5 and pd
        /// out 2 can sit beside a pd_inout_qty of 0 unless the code that fills the row sets it to
        /// 3.
        /// </summary>
        private decimal _pd_inout_qty;
        private decimal _pd_inout_amt;
        private decimal _pd_inout_namt;
        /// <summary>
        /// Item fields begin here. String fields such as _item_no start as null, not as an empty
        /// string, so calling item_no.Trim() or reading item_no.Length on an unfilled row throws
        /// NullReferenceException. string.IsNullOrEmpty covers both the null and the empty case.
        /// </summary>
        private string _item_no;
        private string _item_subno;
        private string _item_barcode;
        /// <summary>
        /// Numbered price variants, each a decimal independent of _item_price, _item_base_price,
        /// _item_sale_price and _item_vip_price further down. No ordering between them, such as one
        /// price being above another, is enforced.
        /// </summary>
        private decimal _item_base_price2;
        private decimal _item_base_price3;
        private decimal _item_base_price4;
        private decimal _item_base_price5;
        /// <summary>
        /// VIP price variants, separate from _item_vip_price further down.
        /// </summary>
        private decimal _item_vip_price2;
        private decimal _item_vip_price3;
        /// <summary>
        /// Stored as a string, not a bool or enum, so any text is accepted. Comparisons against it
        /// must use the exact text the filling code writes.
        /// </summary>
        private string _item_abc;
        /// <summary>
        /// Held as a decimal rather than an integer, so fractional values such as 1.5 can be
        /// stored, and nothing limits it to whole or positive numbers.
        /// </summary>
        private decimal _item_valid_day;
        /// <summary>
        /// Descriptive text for the item. It starts null and takes any text, since the class
        /// imposes no length limit.
        /// </summary>
        private string _item_name;
        /// <summary>
        /// _item_clsno and the three _item_cls fields are separate strings. The class does not
        /// derive the numbered fields from _item_clsno or check that they agree.
        /// </summary>
        private string _item_clsno;
        private string _item_cls1;
        private string _item_cls2;
        private string _item_cls3;
        /// <summary>
        /// _item_brand and _item_brandname are stored independently, so a row can carry one without
        /// the other.
        /// </summary>
        private string _item_brand;
        private string _item_brandname;
        private string _item_unit_no;
        private string _item_size;
        private string _item_product_area;
        /// <summary>
        /// Price fields for the item, each a decimal with no validation, so negative values are
        /// accepted.
        /// </summary>
        private decimal _item_price;
        private decimal _item_base_price;
        private decimal _item_sale_price;
        private decimal _item_vip_price;
        private string _item_other1;
        private string _item_other2;
        private string _item_other3;
        private string _item_counter_code;
        /// <summary>
        /// Three decimal slots that the class gives no rule beyond defaulting to 0m.
        /// </summary>
        private decimal _item_num1;
        private decimal _item_num2;
        private decimal _item_num3;
        /// <summary>
        /// Stored as a string, so any arithmetic on it needs parsing by the caller first.
        /// </summary>
        private string _item_integral_rate;
        private string _item_sale_no;
        /// <summary>
        /// Flag fields held as strings. The class defines no set of allowed values, so tests
        /// against them must match the exact text stored.
        /// </summary>
        private string _item_sn_flag;
        private string _item_flag;
        private string _item_display_flag;
        private string _item_combine_sta;
        private string _item_have_stock;
        /// <summary>
        /// Decimal item settings with no range checks.
        /// </summary>
        private decimal _item_allow_discount;
        private decimal _item_ly_kl;
        /// <summary>
        /// Two decimal day fields with no ordering rule between them.
        /// </summary>
        private decimal _item_tip_day1;
        private decimal _item_tip_day2;
        /// <summary>
        /// Tax fields for the item. The class gives no unit or range for them, so 13 and 0.13 are
        /// equally storable. Nothing here applies either field to an amt/namt pair, so a caller
        /// deriving one amount from the other must know which scale the data uses.
        /// </summary>
        private decimal _item_in_tax;
        private decimal _item_out_tax;
        /// <summary>
        /// Stored as free text, and nothing here matches it against any other field of the row.
        /// </summary>
        private string _item_sup_no;
        /// <summary>
        /// _item_season and _item_year are strings, so comparisons between rows are string
        /// comparisons, not numeric ones. For example, "9" sorts after "10" under an ordinal
        /// comparison.
        /// </summary>
        private string _item_season;
        private string _item_year;
        /// <summary>
        /// Three independent text fields that the class does not tie to one another.
        /// </summary>
        private string _item_stuff;
        private string _item_mianliao;
        private string _item_deliao;
        /// <summary>
        /// Code and descriptor strings, stored exactly as given.
        /// </summary>
        private string _item_cmgrp_no;
        private string _item_colorcm_bar;
        private string _item_colorcm_type;
        /// <summary>
        /// Kept as a string, so no date format is enforced and any text is accepted. Code that
        /// needs a date must parse it and handle failure, whereas _sollanor_create_date below is a
        /// typed DateTime?.
        /// </summary>
        private string _item_create_date;
        /// <summary>
        /// Nullable, so null means no value was assigned. Reading .Value while HasValue is false
        /// throws InvalidOperationException, whereas GetValueOrDefault returns DateTime.MinValue
        /// instead.
        /// </summary>
        private DateTime? _sollanor_create_date;

        /// <summary>
        /// 初始库存数量
        /// </summary>
        public decimal init_qty { get => _init_qty; set => _init_qty = value; }
        /// <summary>
        /// 初始金额
        /// </summary>
        public decimal init_amt { get => _init_amt; set => _init_amt = value; }
        /// <summary>
        /// 初始无税金额
        /// </summary>
        public decimal init_namt { get => _init_namt; set => _init_namt = value; }
        /// <summary>
        /// 入库金额
        /// </summary>
        public decimal bc_in_amt { get => _bc_in_amt; set => _bc_in_amt = value; }
        /// <summary>
        /// 无税入库金额
        /// </summary>
        public decimal bc_in_namt { get => _bc_in_namt; set => _bc_in_namt = value; }
        /// <summary>
        /// 验收入库数量
        /// </summary>
        public decimal cg_in_qty { get => _cg_in_qty; set => _cg_in_qty = value; }
        /// <summary>
        /// 验收入库金额
        /// </summary>
        public decimal cg_in_amt { get => _cg_in_amt; set => _cg_in_amt = value; }
        /// <summary>
        /// 验收无税入库金额
        /// </summary>
        public decimal cg_in_namt { get => _cg_in_namt; set => _cg_in_namt = value; }
        /// <summary>
        /// 成本差异成本
        /// </summary>
        public decimal cbcy_amt { get => _cbcy_amt; set => _cbcy_amt = value; }
        /// <summary>
        /// 无税成本差异成本
        /// </summary>
        public decimal cbcy_namt { get => _cbcy_namt; set => _cbcy_namt = value; }
        /// <summary>
        /// 返利入库数量
        /// </summary>
        public decimal settle_qty { get => _settle_qty; set => _settle_qty = value; }
        /// <summary>
        /// 返利入库金额
        /// </summary>
        public decimal settle_amt { get => _settle_amt; set => _settle_amt = value; }
        /// <summary>
        /// 无税返利入库金额
        /// </summary>
        public decimal settle_namt { get => _settle_namt; set => _settle_namt = value; }
        /// <summary>
        /// 调拨入库数量
        /// </summary>
        public decimal pi_in_qty { get => _pi_in_qty; set => _pi_in_qty = value; }
        /// <summary>
        /// 调拨入库金额
        /// </summary>
        public decimal pi_in_amt { get => _pi_in_amt; set => _pi_in_amt = value; }
        /// <summary>
        /// 无税调拨入库金额
        /// </summary>
        public decimal pi_in_namt { get => _pi_in_namt; set => _pi_in_namt = value; }
        /// <summary>
        /// 调拨调整成本
        /// </summary>
        public decimal pitz_in_amt { get => _pitz_in_amt; set => _pitz_in_amt = value; }
        /// <summary>
        /// 无税调拨调整成本
        /// </summary>
        public decimal pitz_in_namt { get => _pitz_in_namt; set => _pitz_in_namt = value; }
        /// <summary>
        /// 其他入库数量
        /// </summary>
        public decimal oo_in_qty { get => _oo_in_qty; set => _oo_in_qty = value; }
        /// <summary>
        /// 其他入库金额
        /// </summary>
        public decimal oo_in_amt { get => _oo_in_amt; set => _oo_in_amt = value; }
        /// <summary>
        /// 无税其他入库金额
        /// </summary>
        public decimal oo_in_namt { get => _oo_in_namt; set => _oo_in_namt = value; }
        /// <summary>
        /// 其他入库调整
        /// </summary>
        public decimal oo_intz_amt { get => _oo_intz_amt; set => _oo_intz_amt = value; }
        /// <summary>
        /// 无税其他入库调整
        /// </summary>
        public decimal oo_intz_namt { get => _oo_intz_namt; set => _oo_intz_namt = value; }
        /// <summary>
        /// 领用出库数量
        /// </summary>
        public decimal oo_out_qty { get => _oo_out_qty; set => _oo_out_qty = value; }
        /// <summary>
        /// 领用出库金额
        /// </summary>
        public decimal oo_out_amt { get => _oo_out_amt; set => _oo_out_amt = value; }
        /// <summary>
        /// 无税领用出库
        /// </summary>
        public decimal oo_out_namt { get => _oo_out_namt; set => _oo_out_namt = value; }
        /// <summary>
        /// 领用出库成本
        /// </summary>
        public decimal oo_out_cost { get => _oo_out_cost; set => _oo_out_cost = value; }
        /// <summary>
        /// 无税领用出库成本
        /// </summary>
        public decimal oo_out_ncost { get => _oo_out_ncost; set => _oo_out_ncost = value; }
        /// <summary>
        /// 领用退货数量
        /// </summary>
        public decimal ro_out_qty { get => _ro_out_qty; set => _ro_out_qty = value; }
        /// <summary>
        /// 领用退货金额
        /// </summary>
        public decimal ro_out_amt { get => _ro_out_amt; set => _ro_out_amt = value; }
        /// <summary>
        /// 无税领用退货金额
        /// </summary>
        public decimal ro_out_namt { get => _ro_out_namt; set => _ro_out_namt = value; }
        /// <summary>
        /// 领用退货成本
        /// </summary>
        public decimal ro_out_cost { get => _ro_out_cost; set => _ro_out_cost = value; }
        /// <summary>
        /// 无税领用退货成本
        /// </summary>
        public decimal ro_out_ncost { get => _ro_out_ncost; set => _ro_out_ncost = value; }

        /// <summary>
        /// 销售出库数量
        /// </summary>
        public decimal so_out_qty { get => _so_out_qty; set => _so_out_qty = value; }

        /// <summary>
        /// 销售出库金额
        /// </summary>
        public decimal so_out_amt { get => _so_out_amt; set => _so_out_amt = value; }

        /// <summary>
        /// 无税销售出库金额
        /// </summary>
        public decimal so_out_namt { get => _so_out_namt; set => _so_out_namt = value; }

        /// <summary>
        /// 销售成本
        /// </summary>
        public decimal so_out_cost { get => _so_out_cost; set => _so_out_cost = value; }

        /// <summary>
        /// 无税销售成本
        /// </summary>
        public decimal so_out_ncost { get => _so_out_ncost; set => _so_out_ncost = value; }

        /// <summary>
        /// 销售退货数量
        /// </summary>
        public decimal ri_in_qty { get => _ri_in_qty; set => _ri_in_qty = value; }

        /// <summary>
        /// 销售退货金额
        /// </summary>
        public decimal ri_in_amt { get => _ri_in_amt; set => _ri_in_amt = value; }

        /// <summary>
        /// 无税销售退货金额
        /// </summary>
        public decimal ri_in_namt { get => _ri_in_namt; set => _ri_in_namt = value; }

        /// <summary>
        /// 销售退货成本
        /// </summary>
        public decimal ri_in_cost { get => _ri_in_cost; set => _ri_in_cost = value; }

        /// <summary>
        /// 无税销售退货成本
        /// </summary>
        public decimal ri_in_ncost { get => _ri_in_ncost; set => _ri_in_ncost = value; }

        /// <summary>
        /// 采购退货数量
        /// </summary>
        public decimal cs_in_qty { get => _cs_in_qty; set => _cs_in_qty = value; }

        /// <summary>
        /// 采购退货金额
        /// </summary>
        public decimal cs_in_amt { get => _cs_in_amt; set => _cs_in_amt = value; }

        /// <summary>
        /// 无税采购退货金额
        /// </summary>
        public decimal cs_in_namt { get => _cs_in_namt; set => _cs_in_namt = value; }

        /// <summary>
        /// 商场退货数量
        /// </summary>
        public decimal sc_in_qty { get => _sc_in_qty; set => _sc_in_qty = value; }

        /// <summary>
        /// 商场退货金额
        /// </summary>
        public decimal sc_in_amt { get => _sc_in_amt; set => _sc_in_amt = value; }

        /// <summary>
        /// 无税商场退货金额
        /// </summary>
        public decimal sc_in_namt { get => _sc_in_namt; set => _sc_in_namt = value; }

        /// <summary>
        /// 采购退出数量
        /// </summary>
        public decimal cs_out_qty { get => _cs_out_qty; set => _cs_out_qty = value; }

        /// <summary>
        /// 采购退出金额
        /// </summary>
        public decimal cs_out_amt { get => _cs_out_amt; set => _cs_out_amt = value; }

        /// <summary>
        /// 无税采购退出金额
        /// </summary>
        public decimal cs_out_namt { get => _cs_out_namt; set => _cs_out_namt = value; }

        /// <summary>
        /// 采购退出成本
        /// </summary>
        public decimal cs_out_cost { get => _cs_out_cost; set => _cs_out_cost = value; }

        /// <summary>
        /// 无税采购退出成本
        /// </summary>
        public decimal cs_out_ncost { get => _cs_out_ncost; set => _cs_out_ncost = value; }

        /// <summary>
        /// 商场退出数量
        /// </summary>
        public decimal sc_out_qty { get => _sc_out_qty; set => _sc_out_qty = value; }

        /// <summary>
        /// 商场退出金额
        /// </summary>
        public decimal sc_out_amt { get => _sc_out_amt; set => _sc_out_amt = value; }

        /// <summary>
        /// 无税商场退出金额
        /// </summary>
        public decimal sc_out_namt { get => _sc_out_namt; set => _sc_out_namt = value; }

        /// <summary>
        /// 商场退出成本
        /// </summary>
        public decimal sc_out_cost { get => _sc_out_cost; set => _sc_out_cost = value; }

        /// <summary>
        /// 无税商场退出成本
        /// </summary>
        public decimal sc_out_ncost { get => _sc_out_ncost; set => _sc_out_ncost = value; }

        /// <summary>
        /// 盘点入库数量
        /// </summary>
        public decimal pd_in_qty { get => _pd_in_qty; set => _pd_in_qty = value; }

        /// <summary>
        /// 盘点入库金额
        /// </summary>
        public decimal pd_in_amt { get => _pd_in_amt; set => _pd_in_amt = value; }

        /// <summary>
        /// 无税盘点入库金额
        /// </summary>
        public decimal pd_in_namt { get => _pd_in_namt; set => _pd_in_namt = value; }

        /// <summary>
        /// 盘点调正成本
        /// </summary>
        public decimal pdtz_in_amt { get => _pdtz_in_amt; set => _pdtz_in_amt = value; }

        /// <summary>
        /// 无税盘点调整成本
        /// </summary>
        public decimal pdtz_in_namt { get => _pdtz_in_namt; set => _pdtz_in_namt = value; }

        /// <summary>
        /// 盘点出库数量
        /// </summary>
        public decimal pd_out_qty { get => _pd_out_qty; set => _pd_out_qty = value; }

        /// <summary>
        /// 盘点出库金额
        /// </summary>
        public decimal pd_out_amt { get => _pd_out_amt; set => _pd_out_amt = value; }

        /// <summary>
        /// 无税盘点出库金额
        /// </summary>
        public decimal pd_out_namt { get => _pd_out_namt; set => _pd_out_namt = value; }

        /// <summary>
        /// 盘点出库成本
        /// </summary>
        public decimal pd_out_cost { get => _pd_out_cost; set => _pd_out_cost = value; }

        /// <summary>
        /// 无税盘点出库成本
        /// </summary>
        public decimal pd_out_ncost { get => _pd_out_ncost; set => _pd_out_ncost = value; }

        /// <summary>
        /// 消除直发入库数量
        /// </summary>
        public decimal xtzh_in_qty { get => _xtzh_in_qty; set => _xtzh_in_qty = value; }

        /// <summary>
        /// 消除直发入库金额
        /// </summary>
        public decimal xtzh_in_amt { get => _xtzh_in_amt; set => _xtzh_in_amt = value; }

        /// <summary>
        /// 无税消除直发入库金额
        /// </summary>
        public decimal xtzh_in_namt { get => _xtzh_in_namt; set => _xtzh_in_namt = value; }

        /// <summary>
        /// 消除直发出库数量
        /// </summary>
        public decimal xtzh_out_qty { get => _xtzh_out_qty; set => _xtzh_out_qty = value; }

        /// <summary>
        /// 消除直发出库金额
        /// </summary>
        public decimal xtzh_out_amt { get => _xtzh_out_amt; set => _xtzh_out_amt = value; }

        /// <summary>
        /// 无税消除直发出库金额
        /// </summary>
        public decimal xtzh_out_namt { get => _xtzh_out_namt; set => _xtzh_out_namt = value; }

        /// <summary>
        /// 直进直出入库数量
        /// </summary>
        public decimal zjx_in_qty { get => _zjx_in_qty; set => _zjx_in_qty = value; }

        /// <summary>
        /// 直进直出入库金额
        /// </summary>
        public decimal zjx_in_amt { get => _zjx_in_amt; set => _zjx_in_amt = value; }

        /// <summary>
        /// 无税直进直出入库金额
        /// </summary>
        public decimal zjx_in_namt { get => _zjx_in_namt; set => _zjx_in_namt = value; }

        /// <summary>
        /// 直进直出出库数量
        /// </summary>
        public decimal zjx_out_qty { get => _zjx_out_qty; set => _zjx_out_qty = value; }

        /// <summary>
        /// 直进直出出库金额
        /// </summary>
        public decimal zjx_out_amt { get => _zjx_out_amt; set => _zjx_out_amt = value; }

        /// <summary>
        /// 无税直进直出出库金额
        /// </summary>
        public decimal zjx_out_namt { get => _zjx_out_namt; set => _zjx_out_namt = value; }

        /// <summary>
        /// 采购互换数量
        /// </summary>
        public decimal cghh_in_qty { get => _cghh_in_qty; set => _cghh_in_qty = value; }

        /// <summary>
        /// 采购互换金额
        /// </summary>
        public decimal cghh_in_amt { get => _cghh_in_amt; set => _cghh_in_amt = value; }

        /// <summary>
        /// 无税采购互入金额
        /// </summary>
        public decimal cghh_in_namt { get => _cghh_in_namt; set => _cghh_in_namt = value; }

        /// <summary>
        /// 批发互入数量
        /// </summary>
        public decimal pfhh_in_qty { get => _pfhh_in_qty; set => _pfhh_in_qty = value; }

        /// <summary>
        /// 批发互入金额
        /// </summary>
        public decimal pfhh_in_amt { get => _pfhh_in_amt; set => _pfhh_in_amt = value; }

        /// <summary>
        /// 无税批发互入金额
        /// </summary>
        public decimal pfhh_in_namt { get => _pfhh_in_namt; set => _pfhh_in_namt = value; }

        /// <summary>
        /// 批发互换出库成本
        /// </summary>
        public decimal pfhh_in_cost { get => _pfhh_in_cost; set => _pfhh_in_cost = value; }

        /// <summary>
        /// 无税批发互换出库成本
        /// </summary>
        public decimal pfhh_in_ncost { get => _pfhh_in_ncost; set => _pfhh_in_ncost = value; }

        /// <summary>
        /// 采购互换数量
        /// </summary>
        public decimal cghh_out_qty { get => _cghh_out_qty; set => _cghh_out_qty = value; }

        /// <summary>
        /// 采购互换金额
        /// </summary>
        public decimal cghh_out_amt { get => _cghh_out_amt; set => _cghh_out_amt = value; }

        /// <summary>
        /// 无税采购互换金额
        /// </summary>
        public decimal cghh_out_namt { get => _cghh_out_namt; set => _cghh_out_namt = value; }

        /// <summary>
        /// 批发互换数量
        /// </summary>
        public decimal pfhh_out_qty { get => _pfhh_out_qty; set => _pfhh_out_qty = value; }

        /// <summary>
        /// 批发互换金额
        /// </summary>
        public decimal pfhh_out_amt { get => _pfhh_out_amt; set => _pfhh_out_amt = value; }

        /// <summary>
        /// 无税批发互换金额
        /// </summary>
        public decimal pfhh_out_namt { get => _pfhh_out_namt; set => _pfhh_out_namt = value; }

        /// <summary>
        /// 批发互换出库成本
        /// </summary>
        public decimal pfhh_out_cost { get => _pfhh_out_cost; set => _pfhh_out_cost = value; }

        /// <summary>
        /// 无税批发互换出库成本
        /// </summary>
        public decimal pfhh_out_ncost { get => _pfhh_out_ncost; set => _pfhh_out_ncost = value; }

        /// <summary>
        /// 总公司调整数量
        /// </summary>
        public decimal zghs_in_qty { get => _zghs_in_qty; set => _zghs_in_qty = value; }

        /// <summary>
        /// 总公司调整金额
        /// </summary>
        public decimal zghs_in_amt { get => _zghs_in_amt; set => _zghs_in_amt = value; }

        /// <summary>
        /// 无税总公司调整金额
        /// </summary>
        public decimal zghs_in_namt { get => _zghs_in_namt; set => _zghs_in_namt = value; }

        /// <summary>
        /// 总公司调整数量
        /// </summary>
        public decimal zghs_out_qty { get => _zghs_out_qty; set => _zghs_out_qty = value; }

        /// <summary>
        /// 总公司调整金额
        /// </summary>
        public decimal zghs_out_amt { get => _zghs_out_amt; set => _zghs_out_amt = value; }

        /// <summary>
        /// 无税总公司调整金额
        /// </summary>
        public decimal zghs_out_namt { get => _zghs_out_namt; set => _zghs_out_namt = value; }

        /// <summary>
        /// 非业务入库数量
        /// </summary>
        public decimal io_in_qty { get => _io_in_qty; set => _io_in_qty = value; }

        /// <summary>
        /// 非业务入库金额
        /// </summary>
        public decimal io_in_amt { get => _io_in_amt; set => _io_in_amt = value; }

        /// <summary>
        /// 无税非业务入库金额
        /// </summary>
        public decimal io_in_namt { get => _io_in_namt; set => _io_in_namt = value; }

        /// <summary>
        /// 非业务调整成本
        /// </summary>
        public decimal io_intz_amt { get => _io_intz_amt; set => _io_intz_amt = value; }

        /// <summary>
        /// 无税非业务调整成本
        /// </summary>
        public decimal io_intz_namt { get => _io_intz_namt; set => _io_intz_namt = value; }

        /// <summary>
        /// 非业务出库数量
        /// </summary>
        public decimal io_out_qty { get => _io_out_qty; set => _io_out_qty = value; }

        /// <summary>
        /// 非业务出库金额
        /// </summary>
        public decimal io_out_amt { get => _io_out_amt; set => _io_out_amt = value; }

        /// <summary>
        /// 无税非业务出库金额
        /// </summary>
        public decimal io_out_namt { get => _io_out_namt; set => _io_out_namt = value; }

        /// <summary>
        /// 非业务出库成本
        /// </summary>
        public decimal io_out_cost { get => _io_out_cost; set => _io_out_cost = value; }

        /// <summary>
        /// 无税非业务出库成本
        /// </summary>
        public decimal io_out_ncost { get => _io_out_ncost; set => _io_out_ncost = value; }

        /// <summary>
        /// 工程出库数量
        /// </summary>
        public decimal mo_out_qty { get => _mo_out_qty; set => _mo_out_qty = value; }

        /// <summary>
        /// 工程出库金额
        /// </summary>
        public decimal mo_out_amt { get => _mo_out_amt; set => _mo_out_amt = value; }

        /// <summary>
        /// 无税工程出库金额
        /// </summary>
        public decimal mo_out_namt { get => _mo_out_namt; set => _mo_out_namt = value; }

        /// <summary>
        /// 工程出库成本
        /// </summary>
        public decimal mo_out_cost { get => _mo_out_cost; set => _mo_out_cost = value; }

        /// <summary>
        /// 无税工程已出库成本
        /// </summary>
        public decimal mo_out_ncost { get => _mo_out_ncost; set => _mo_out_ncost = value; }

        /// <summary>
        /// 工程入库数量
        /// </summary>
        public decimal mi_in_qty { get => _mi_in_qty; set => _mi_in_qty = value; }

        /// <summary>
        /// 工程入库金额
        /// </summary>
        public decimal mi_in_amt { get => _mi_in_amt; set => _mi_in_amt = value; }

        /// <summary>
        /// 无税工程入库金额
        /// </summary>
        public decimal mi_in_namt { get => _mi_in_namt; set => _mi_in_namt = value; }

        /// <summary>
        /// 工程入库调整成本
        /// </summary>
        public decimal mitz_in_amt { get => _mitz_in_amt; set => _mitz_in_amt = value; }

        /// <summary>
        /// 无税工程入库调整成本
        /// </summary>
        public decimal mitz_in_namt { get => _mitz_in_namt; set => _mitz_in_namt = value; }

        /// <summary>
        /// 配送销售组合入库数量
        /// </summary>
        public decimal psth_in_qty { get => _psth_in_qty; set => _psth_in_qty = value; }

        /// <summary>
        /// 配送销售组合入库金额
        /// </summary>
        public decimal psth_in_amt { get => _psth_in_amt; set => _psth_in_amt = value; }

        /// <summary>
        /// 无税配送销售组合入库金额
        /// </summary>
        public decimal psth_in_namt { get => _psth_in_namt; set => _psth_in_namt = value; }

        /// <summary>
        /// 配送单数量
        /// </summary>
        public decimal psds_qty { get => _psds_qty; set => _psds_qty = value; }

        /// <summary>
        /// 配送单金额
        /// </summary>
        public decimal psds_amt { get => _psds_amt; set => _psds_amt = value; }

        /// <summary>
        /// 无税配送单金额
        /// </summary>
        public decimal psds_namt { get => _psds_namt; set => _psds_namt = value; }

        /// <summary>
        /// 促销入库数量
        /// </summary>
        public decimal zp_in_qty { get => _zp_in_qty; set => _zp_in_qty = value; }

        /// <summary>
        /// 促销入库金额
        /// </summary>
        public decimal zp_in_amt { get => _zp_in_amt; set => _zp_in_amt = value; }

        /// <summary>
        /// 无税促销入库金额
        /// </summary>
        public decimal zp_in_namt { get => _zp_in_namt; set => _zp_in_namt = value; }

        /// <summary>
        /// 促销出库数量
        /// </summary>
        public decimal zp_out_qty { get => _zp_out_qty; set => _zp_out_qty = value; }

        /// <summary>
        /// 促销出库金额
        /// </summary>
        public decimal zp_out_amt { get => _zp_out_amt; set => _zp_out_amt = value; }

        /// <summary>
        /// 无税促销出库金额
        /// </summary>
        public decimal zp_out_namt { get => _zp_out_namt; set => _zp_out_namt = value; }

        /// <summary>
        /// 促销出库成本
        /// </summary>
        public decimal zp_out_cost { get => _zp_out_cost; set => _zp_out_cost = value; }

        /// <summary>
        /// 无税促销出库成本
        /// </summary>
        public decimal zp_out_ncost { get => _zp_out_ncost; set => _zp_out_ncost = value; }

        /// <summary>
        /// 套装散偶数量
        /// </summary>
        public decimal psth_qty { get => _psth_qty; set => _psth_qty = value; }

        /// <summary>
        /// 套装散偶成本
        /// </summary>
        public decimal psth_cost { get => _psth_cost; set => _psth_cost = value; }

        /// <summary>
        /// 无税套装散偶成本
        /// </summary>
        public decimal psth_ncost { get => _psth_ncost; set => _psth_ncost = value; }

        /// <summary>
        /// 销售出库数量
        /// </summary>
        public decimal sale_qty { get => _sale_qty; set => _sale_qty = value; }

        /// <summary>
        /// 销售出库成本
        /// </summary>
        public decimal sale_cost { get => _sale_cost; set => _sale_cost = value; }

        /// <summary>
        /// 无税销售出库成本
        /// </summary>
        public decimal sale_ncost { get => _sale_ncost; set => _sale_ncost = value; }

        /// <summary>
        /// 拼团入库数量
        /// </summary>
        public decimal psin_qty { get => _psin_qty; set => _psin_qty = value; }

        /// <summary>
        /// 拼团入库成本
        /// </summary>
        public decimal psin_cost { get => _psin_cost; set => _psin_cost = value; }

        /// <summary>
        /// 无税拼团入库成本
        /// </summary>
        public decimal psin_ncost { get => _psin_ncost; set => _psin_ncost = value; }

        /// <summary>
        /// 拼团出库数量
        /// </summary>
        public decimal psout_qty { get => _psout_qty; set => _psout_qty = value; }

        /// <summary>
        /// 拼团出库成本
        /// </summary>
        public decimal psout_cost { get => _psout_cost; set => _psout_cost = value; }

        /// <summary>
        /// 无税拼团出库成本
        /// </summary>
        public decimal psout_ncost { get => _psout_ncost; set => _psout_ncost = value; }
        /// <summary>
        /// 结算金额
        /// </summary>
        public decimal settle_cost { get => _settle_cost; set => _settle_cost = value; }

        /// <summary>
        /// 无税结算金额
        /// </summary>
        public decimal settle_ncost { get => _settle_ncost; set => _settle_ncost = value; }

        /// <summary>
        /// 拼团出库
        /// </summary>
        public decimal psout_amt { get => _psout_amt; set => _psout_amt = value; }

        /// <summary>
        /// Getter and setter pass the value straight to and from _psout_namt. It pairs with
        /// psout_amt above and, like it, is never computed from psout_cost or psout_ncost.
        /// </summary>
        public decimal psout_namt { get => _psout_namt; set => _psout_namt = value; }

        /// <summary>
        /// POS销售数量
        /// </summary>
        public decimal pos_qty { get => _pos_qty; set => _pos_qty = value; }

        /// <summary>
        /// POS销售金额
        /// </summary>
        public decimal pos_amt { get => _pos_amt; set => _pos_amt = value; }

        /// <summary>
        /// 无税POS销售金额
        /// </summary>
        public decimal pos_namt { get => _pos_namt; set => _pos_namt = value; }

        /// <summary>
        /// POS销售成本
        /// </summary>
        public decimal pos_cost { get => _pos_cost; set => _pos_cost = value; }

        /// <summary>
        /// 无税POS销售成本
        /// </summary>
        public decimal pos_ncost { get => _pos_ncost; set => _pos_ncost = value; }

        /// <summary>
        /// POS赠送金额
        /// </summary>
        public decimal pos_freeamt { get => _pos_freeamt; set => _pos_freeamt = value; }

        /// <summary>
        /// 外销报修出库数量
        /// </summary>
        public decimal wxbx_out_qty { get => _wxbx_out_qty; set => _wxbx_out_qty = value; }

        /// <summary>
        /// 外销报修出库金额
        /// </summary>
        public decimal wxbx_out_amt { get => _wxbx_out_amt; set => _wxbx_out_amt = value; }

        /// <summary>
        /// 无税外销报修出库金额
        /// </summary>
        public decimal wxbx_out_namt { get => _wxbx_out_namt; set => _wxbx_out_namt = value; }

        /// <summary>
        /// 外销报修出库成本
        /// </summary>
        public decimal wxbx_out_cost { get => _wxbx_out_cost; set => _wxbx_out_cost = value; }

        /// <summary>
        /// 无税外销报修出库成本
        /// </summary>
        public decimal wxbx_out_ncost { get => _wxbx_out_ncost; set => _wxbx_out_ncost = value; }

        /// <summary>
        /// 赠礼入库数量
        /// </summary>
        public decimal give_in_qty { get => _give_in_qty; set => _give_in_qty = value; }

        /// <summary>
        /// 成本调整成本
        /// </summary>
        public decimal costchg_amt { get => _costchg_amt; set => _costchg_amt = value; }

        /// <summary>
        /// 无税成本调整成本
        /// </summary>
        public decimal costchg_namt { get => _costchg_namt; set => _costchg_namt = value; }

        /// <summary>
        /// 费用赔偿入库数量
        /// </summary>
        public decimal ccp_in_qty { get => _ccp_in_qty; set => _ccp_in_qty = value; }

        /// <summary>
        /// 费用赔偿入库金额
        /// </summary>
        public decimal ccp_in_amt { get => _ccp_in_amt; set => _ccp_in_amt = value; }

        /// <summary>
        /// 无税费用赔偿入库金额
        /// </summary>
        public decimal ccp_in_namt { get => _ccp_in_namt; set => _ccp_in_namt = value; }

        /// <summary>
        /// 费用赔偿出库数量
        /// </summary>
        public decimal ccp_out_qty { get => _ccp_out_qty; set => _ccp_out_qty = value; }

        /// <summary>
        /// 费用赔偿出库金额
        /// </summary>
        public decimal ccp_out_amt { get => _ccp_out_amt; set => _ccp_out_amt = value; }

        /// <summary>
        /// 无税费用赔偿出库金额
        /// </summary>
        public decimal ccp_out_namt { get => _ccp_out_namt; set => _ccp_out_namt = value; }

        /// <summary>
        /// 费用赔偿出库成本
        /// </summary>
        public decimal ccp_out_cost { get => _ccp_out_cost; set => _ccp_out_cost = value; }

        /// <summary>
        /// 无税费用赔偿出库成本
        /// </summary>
        public decimal ccp_out_ncost { get => _ccp_out_ncost; set => _ccp_out_ncost = value; }

        /// <summary>
        /// 调拨拒绝入库数量
        /// </summary>
        public decimal tq_in_qty { get => _tq_in_qty; set => _tq_in_qty = value; }

        /// <summary>
        /// 调拨拒绝入库金额
        /// </summary>
        public decimal tq_in_amt { get => _tq_in_amt; set => _tq_in_amt = value; }

        /// <summary>
        /// 无税调拨拒绝入库金额
        /// </summary>
        public decimal tq_in_namt { get => _tq_in_namt; set => _tq_in_namt = value; }

        /// <summary>
        /// 调拨拒绝出库数量
        /// </summary>
        public decimal tq_out_qty { get => _tq_out_qty; set => _tq_out_qty = value; }

        /// <summary>
        /// 调拨拒绝出库金额
        /// </summary>
        public decimal tq_out_amt { get => _tq_out_amt; set => _tq_out_amt = value; }

        /// <summary>
        /// 无税调拨拒绝出库金额
        /// </summary>
        public decimal tq_out_namt { get => _tq_out_namt; set => _tq_out_namt = value; }

        /// <summary>
        /// 调拨拒绝出库成本
        /// </summary>
        public decimal tq_out_cost { get => _tq_out_cost; set => _tq_out_cost = value; }

        /// <summary>
        /// 无税调拨拒绝出库成本
        /// </summary>
        public decimal tq_out_ncost { get => _tq_out_ncost; set => _tq_out_ncost = value; }

        /// <summary>
        /// 移动加权调整数量
        /// </summary>
        public decimal sys_qty { get => _sys_qty; set => _sys_qty = value; }

        /// <summary>
        /// 移动加权调整金额
        /// </summary>
        public decimal sys_amt { get => _sys_amt; set => _sys_amt = value; }

        /// <summary>
        /// 无税移动加权调整金额
        /// </summary>
        public decimal sys_namt { get => _sys_namt; set => _sys_namt = value; }

        /// <summary>
        /// 盘点进出数量
        /// </summary>
        public decimal pd_inout_qty { get => _pd_inout_qty; set => _pd_inout_qty = value; }

        /// <summary>
        /// 盘点进出金额
        /// </summary>
        public decimal pd_inout_amt { get => _pd_inout_amt; set => _pd_inout_amt = value; }

        /// <summary>
        /// 无税盘点进出金额
        /// </summary>
        public decimal pd_inout_namt { get => _pd_inout_namt; set => _pd_inout_namt = value; }

        /// <summary>
        /// item_no, item_subno and item_barcode are separate strings, so setting one leaves the
        /// others unchanged. Null, empty or duplicate values are accepted, because the class
        /// neither checks nor compares them.
        /// </summary>
        public string item_no { get => _item_no; set => _item_no = value; }

        /// <summary>
        /// Stored independently of item_no, and no link between the two is checked.
        /// </summary>
        public string item_subno { get => _item_subno; set => _item_subno = value; }

        /// <summary>
        /// Any text is accepted, with no length or check-digit rule applied.
        /// </summary>
        public string item_barcode { get => _item_barcode; set => _item_barcode = value; }
        /// <summary>
        /// 企业售价
        /// </summary>
        public decimal item_base_price2 { get => _item_base_price2; set => _item_base_price2 = value; }
        /// <summary>
        /// 特约售价
        /// </summary>
        public decimal item_base_price3 { get => _item_base_price3; set => _item_base_price3 = value; }

        /// <summary>
        /// Like item_base_price2 and item_base_price3, this is a plain decimal store. It does not
        /// fall back to item_base_price when left at 0m.
        /// </summary>
        public decimal item_base_price4 { get => _item_base_price4; set => _item_base_price4 = value; }

        /// <summary>
        /// Same pattern. A 0m here is only the default value, not a signal the class interprets.
        /// </summary>
        public decimal item_base_price5 { get => _item_base_price5; set => _item_base_price5 = value; }

        /// <summary>
        /// Reads and writes _item_vip_price2 directly, and it is not derived from item_vip_price.
        /// </summary>
        public decimal item_vip_price2 { get => _item_vip_price2; set => _item_vip_price2 = value; }

        /// <summary>
        /// Same behaviour as item_vip_price2, for the third variant.
        /// </summary>
        public decimal item_vip_price3 { get => _item_vip_price3; set => _item_vip_price3 = value; }
        /// <summary>
        /// 是否ABC
        /// </summary>
        /// <value>The item_abc.</value>
        public string item_abc { get => _item_abc; set => _item_abc = value; }

        /// <summary>
        /// 有效期
        /// </summary>
        /// <value>The item_valid_day.</value>
        public decimal item_valid_day { get => _item_valid_day; set => _item_valid_day = value; }

        /// <summary>
        /// Null until set, so display code reading it should expect null on rows where only
        /// movement totals were filled.
        /// </summary>
        public string item_name { get => _item_name; set => _item_name = value; }

        public string item_clsno { get => _item_clsno; set => _item_clsno = value; }

        /// <summary>
        /// item_cls1 to item_cls3 are set one by one, and none of these getters computes a value
        /// from item_clsno.
        /// </summary>
        public string item_cls1 { get => _item_cls1; set => _item_cls1 = value; }

        public string item_cls2 { get => _item_cls2; set => _item_cls2 = value; }

        public string item_cls3 { get => _item_cls3; set => _item_cls3 = value; }

        /// <summary>
        /// Returns _item_brand unchanged, with no lookup of item_brandname.
        /// </summary>
        public string item_brand { get => _item_brand; set => _item_brand = value; }

        public string item_brandname { get => _item_brandname; set => _item_brandname = value; }

        /// <summary>
        /// Stored as given, with no lookup against any list of values.
        /// </summary>
        public string item_unit_no { get => _item_unit_no; set => _item_unit_no = value; }

        public string item_size { get => _item_size; set => _item_size = value; }
        /// <summary>
        /// 产地
        /// </summary>
        public string item_product_area { get => _item_product_area; set => _item_product_area = value; }

        /// <summary>
        /// item_price, item_base_price, item_sale_price and item_vip_price are four separate
        /// stores, so changing one changes none of the others.
        /// </summary>
        public decimal item_price { get => _item_price; set => _item_price = value; }

        public decimal item_base_price { get => _item_base_price; set => _item_base_price = value; }

        public decimal item_sale_price { get => _item_sale_price; set => _item_sale_price = value; }

        public decimal item_vip_price { get => _item_vip_price; set => _item_vip_price = value; }

        /// <summary>
        /// item_other1 to item_other3 are free text slots that the class does not interpret.
        /// </summary>
        public string item_other1 { get => _item_other1; set => _item_other1 = value; }

        public string item_other2 { get => _item_other2; set => _item_other2 = value; }

        public string item_other3 { get => _item_other3; set => _item_other3 = value; }

        /// <summary>
        /// 柜组
        /// </summary>
        public string item_counter_code { get => _item_counter_code; set => _item_counter_code = value; }

        /// <summary>
        /// item_num1 to item_num3 default to 0m and accept any decimal.
        /// </summary>
        public decimal item_num1 { get => _item_num1; set => _item_num1 = value; }

        public decimal item_num2 { get => _item_num2; set => _item_num2 = value; }

        public decimal item_num3 { get => _item_num3; set => _item_num3 = value; }

        /// <summary>
        /// Returns the stored string. To use it as a number, a caller can call decimal.TryParse,
        /// which returns false rather than throwing for null or non-numeric text.
        /// </summary>
        public string item_integral_rate { get => _item_integral_rate; set => _item_integral_rate = value; }
        /// <summary>
        /// 销售方式
        /// </summary>
        public string item_sale_no { get => _item_sale_no; set => _item_sale_no = value; }

        /// <summary>
        /// The flag properties from item_sn_flag through item_have_stock take arbitrary strings,
        /// and no setter restricts them to a code set.
        /// </summary>
        public string item_sn_flag { get => _item_sn_flag; set => _item_sn_flag = value; }

        public string item_flag { get => _item_flag; set => _item_flag = value; }

        public string item_display_flag { get => _item_display_flag; set => _item_display_flag = value; }

        public string item_combine_sta { get => _item_combine_sta; set => _item_combine_sta = value; }

        public string item_have_stock { get => _item_have_stock; set => _item_have_stock = value; }
        /// <summary>
        /// A decimal, so values such as 0.5 can be stored, and no rule limits it to 0 or 1.
        /// </summary>
        public decimal item_allow_discount { get => _item_allow_discount; set => _item_allow_discount = value; }
        /// <summary>
        /// Plain decimal store with no range check.
        /// </summary>
        public decimal item_ly_kl { get => _item_ly_kl; set => _item_ly_kl = value; }
        /// <summary>
        /// item_tip_day1 and item_tip_day2 are independent, and the class does not require one to
        /// be below the other.
        /// </summary>
        public decimal item_tip_day1 { get => _item_tip_day1; set => _item_tip_day1 = value; }
        public decimal item_tip_day2 { get => _item_tip_day2; set => _item_tip_day2 = value; }
        /// <summary>
        /// 稅率
        /// </summary>
        public decimal item_in_tax { get => _item_in_tax; set => _item_in_tax = value; }
        /// <summary>
        /// Counterpart of item_in_tax, stored separately, so the two can differ. This class applies
        /// neither of them to the so_out or cg_in amounts.
        /// </summary>
        public decimal item_out_tax { get => _item_out_tax; set => _item_out_tax = value; }
        /// <summary>
        /// Free text that is not compared with any other value in the row.
        /// </summary>
        public string item_sup_no { get => _item_sup_no; set => _item_sup_no = value; }
        /// <summary>
        /// Season text, stored as given.
        /// </summary>
        public string item_season { get => _item_season; set => _item_season = value; }
        /// <summary>
        /// 年份
        /// </summary>
        public string item_year { get => _item_year; set => _item_year = value; }
        /// <summary>
        /// 面料
        /// </summary>
        public string item_stuff { get => _item_stuff; set => _item_stuff = value; }

        /// <summary>
        /// Stored independently of item_stuff and item_deliao.
        /// </summary>
        public string item_mianliao { get => _item_mianliao; set => _item_mianliao = value; }
        /// <summary>
        /// 里料
        /// </summary>
        public string item_deliao { get => _item_deliao; set => _item_deliao = value; }
        /// <summary>
        /// Stored as given, and nothing links it to item_colorcm_bar or item_colorcm_type.
        /// </summary>
        public string item_cmgrp_no { get => _item_cmgrp_no; set => _item_cmgrp_no = value; }
        /// <summary>
        /// 颜色条码
        /// </summary>
        public string item_colorcm_bar { get => _item_colorcm_bar; set => _item_colorcm_bar = value; }
        /// <summary>
        /// 颜色色系
        /// </summary>
        public string item_colorcm_type { get => _item_colorcm_type; set => _item_colorcm_type = value; }
        /// <summary>
        /// Returns the raw string, which is not converted to sollanor_create_date or kept in step
        /// with it.
        /// </summary>
        public string item_create_date { get => _item_create_date; set => _item_create_date = value; }

        /// <summary>
        /// Assigning null clears the value. With the lifted comparison operators of
        /// Nullable&lt;T&gt;, a test such as a &lt; b yields false whenever either side is null, so
        /// filters on this property must handle the null case on purpose.
        /// </summary>
        public DateTime? sollanor_create_date { get => _sollanor_create_date; set => _sollanor_create_date = value; }
    }
}
