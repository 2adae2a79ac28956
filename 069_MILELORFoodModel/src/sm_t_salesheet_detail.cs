/*
 * Retail receipt line model built from auto-properties. Their initializers give most nullable
 * amounts a zero default, and softid and BranchNo are taken from SysParam at construction.
 */
using System;
namespace MILELOR.Food.Model
{
      /// <summary>
      /// 零售小票表
      /// </summary>
	public class sm_t_salesheet_detail: IParam
	{
         public decimal flow_id{ get; set; }
         public string item_no{ get; set; }
         public string unit_no{ get; set; }
         public decimal unit_factor{ get; set; }
         /// <summary>
         /// Nullable prices start at zero instead of null, so an untouched line reads 0;
         /// valid_date, inoutap_qty, tare_weight and voucher_sheet_sort have no initializer and
         /// stay null.
         /// </summary>
         public decimal? sale_price{ get; set; }=decimal.Zero;
         public decimal? real_price{ get; set; }= decimal.Zero;
         public decimal? cost_price{ get; set; } = decimal.Zero;
         public decimal sale_qnty{ get; set; }
         public decimal sale_money{ get; set; }
         public decimal sale_tax{ get; set; }
         /// <summary>
         /// Text flag defaulting to "0", so comparisons are against the string, not the number.
         /// </summary>
         public string is_tax{ get; set; }="0";
         public string other1{ get; set; }
         public string other2{ get; set; }
         public string other3{ get; set; }
         public decimal? num1{ get; set; }= decimal.Zero;
         public decimal? num2{ get; set; }= decimal.Zero;
         public decimal? num3{ get; set; }= decimal.Zero;
         public string barcode{ get; set; }
         public int? sheet_sort{ get; set; }= 0;
         public decimal? ret_qnty{ get; set; }= decimal.Zero;
         /// <summary>
         /// The only amount that defaults to one rather than zero, so a line with no discount
         /// assigned carries 1.
         /// </summary>
         public decimal? discount{ get; set; } = decimal.One;
         public string voucher_no{ get; set; }
         public decimal? cost_notax{ get; set; }= decimal.Zero;
         public string sale_flag{ get; set; }
         public decimal? order_freeqty{ get; set; }= decimal.Zero;
         public DateTime? valid_date{ get; set; }
         public decimal? inoutap_qty{ get; set; }
         public decimal? tare_weight{ get; set; }
         public int? voucher_sheet_sort{ get; set; }
         public decimal? pd_free_qty { get; set; } = decimal.Zero;


         /// <summary>
         /// 促销价格
         /// </summary>
         public decimal? new_sale_price { get; set; } = decimal.Zero;
         /// <summary>
         /// Both are copied from SysParam when the line is created; a line built before they are
         /// set keeps softid -1 and a null BranchNo.
         /// </summary>
         public int softid { get; set; } = SysParam.softId;
         public string BranchNo { get; set; } = SysParam.BranchNo;
	}
}
