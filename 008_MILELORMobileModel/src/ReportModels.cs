/*
 * Three row types hold flat sets of public properties for report results, each ending with a
 * page_count field. Only LianSuoDetailReportResult has behaviour: its oper_date property writes a
 * formatted text copy into oper_dates whenever it is set or read while holding a value. That keeps
 * the two in step without a separate call. The other two types are passive holders with no logic
 * of their own.
 */
using System;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 联硕明细报表
    /// </summary>
    public class LianSuoDetailReportResult 
    {

            /// <summary>
            /// Backing store for oper_date, needed because both accessors also write oper_dates,
            /// which an auto-property could not do.
            /// </summary>
            private DateTime? _oper_date;
            /// <summary>
            /// Nullable, so a row can leave it unset; the default is null rather than zero.
            /// </summary>
            public int? softid { get; set; }

            public string sheet_no { get; set; }

            public string branch_no { get; set; }

            public string branch_name { get; set; }

            public string d_branch_no { get; set; }

            public string oper_id { get; set; }

            public DateTime? oper_date
            {
                get
                {
                    // Re-deriving on every read means a string assigned directly to oper_dates is
                    // overwritten the next time oper_date is read while it holds a value. When
                    // oper_date is null, oper_dates is left as it was.
                    if (_oper_date.HasValue)
                        oper_dates = Convert.ToDateTime(_oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                    return _oper_date;
                }
                set
                {
                    _oper_date = value;
                    // Assigning null stores null but does not clear oper_dates, so an earlier
                    // formatted string survives. For example, setting a value and then null leaves
                    // oper_dates holding the first value's text.
                    if (_oper_date.HasValue)
                        oper_dates = Convert.ToDateTime(_oper_date).ToString("yyyy-MM-dd HH:mm:ss");
                }
            }

            /// <summary>
            /// Text form of oper_date, and still settable on its own, but kept in step only through
            /// oper_date's accessors. It stays null until a non-null oper_date is set or read.
            /// </summary>
            public string oper_dates { get; set; }

            public string item_no { get; set; }

            public string item_name { get; set; }

            public string item_subno { get; set; }

            public string barcode { get; set; }

            public string item_clsno { get; set; }

            public string item_brand { get; set; }

            public string item_brandname { get; set; }

            public string item_unit_no { get; set; }

            public string item_size { get; set; }

            public string item_product_area { get; set; }

            public decimal out_price { get; set; }

            public decimal inout_qty { get; set; }

            public decimal sub_amount { get; set; }

            public string chest_no { get; set; }

            public string oper_status { get; set; }

            public string del_flag { get; set; }

            public int sheet_sort { get; set; }

            public decimal flow_id { get; set; }

            public string trans_no { get; set; }

            public string order_status { get; set; }

            public decimal real_qty { get; set; }

            public decimal minus_qty { get; set; }

            public decimal minus_amt { get; set; }

            public string deal_man { get; set; }

            public string voucher_no { get; set; }

            public int page_count { get; set; }

        }

    /// <summary>
    /// 联硕汇总报表
    /// </summary>
    public class LianSuoSumReportResult 
    {

            public  int? softid { get; set; }

            public string branch_no { get; set; }

            public string branch_name { get; set; }

            public string d_branch_no { get; set; }

            public decimal inout_qty { get; set; }

            public decimal out_money { get; set; }

            public decimal real_qty { get; set; }

            public decimal minus_qty { get; set; }

            public decimal minus_amt { get; set; }

            public string item_clsno { get; set; }

            public string item_clsname { get; set; }

            public string item_no { get; set; }

            public string item_name { get; set; }

            public string item_subno { get; set; }

            public string item_subname { get; set; }

            public string item_barcode { get; set; }

            public string item_brand { get; set; }

            public string item_brandname { get; set; }

            public string item_unit_no { get; set; }

            public string item_size { get; set; }

            public string item_product_area { get; set; }

            public string chest_no { get; set; }

            public string sup_no { get; set; }

            public string sup_name { get; set; }

            public string region_no { get; set; }

            public string sup_man { get; set; }

            public string sup_addr { get; set; }

            public string zip { get; set; }

            public string sup_tel { get; set; }

            public string sup_fax { get; set; }

            public string sup_email { get; set; }

            /// <summary>
            /// Amounts here, such as tax and tax_amt, are not derived from each other or from
            /// quantities; each holds only what its setter receives.
            /// </summary>
            public decimal tax { get; set; }

            public decimal tax_amt { get; set; }

            public int page_count { get; set; }

        }

    /// <summary>
    /// 联硕要货明细查询
    /// </summary>
    public class LianSuoYaoHuoDetailReportResult 
    {

            public int? softid { get; set; }

            public string sheet_no { get; set; }

            public string branch_no { get; set; }

            public string branch_name { get; set; }

            public string oper_id { get; set; }

            /// <summary>
            /// Unlike oper_date in the detail result above, this timestamp has no companion text
            /// field and is stored exactly as given.
            /// </summary>
            public DateTime? oper_date { get; set; }

            public string item_no { get; set; }

            public string item_name { get; set; }

            public string item_subno { get; set; }

            public string item_barcode { get; set; }

            public string item_clsno { get; set; }

            public string item_brand { get; set; }

            public string item_brandname { get; set; }

            public string item_unit_no { get; set; }

            public string item_size { get; set; }

            public string item_product_area { get; set; }

            /// <summary>
            /// Nullable like oper_date, so a row may carry no valid date at all.
            /// </summary>
            public DateTime? valid_date { get; set; }

            public string sup_no { get; set; }

            public string order_man { get; set; }

            public string approve_man { get; set; }

            public string memo { get; set; }

            public string unit_no { get; set; }

            public string ms_other1 { get; set; }

            public decimal order_qnty { get; set; }

            public decimal in_price { get; set; }

            public decimal sub_amount { get; set; }

            public decimal out_qty { get; set; }

            public decimal real_qty { get; set; }

            /// <summary>
            /// As in the other two types, page_count is a per-row property, and nothing in this
            /// type computes or checks it.
            /// </summary>
            public int page_count { get; set; }

        }
}
