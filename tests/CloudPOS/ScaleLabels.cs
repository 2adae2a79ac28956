using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.ControlEx;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// The scale labels the sale screens' tests scan: the apples (item 13, code 31415, 30.00 a kilo) and the scale-label
    /// settings of company 7 (format 94: an 18-digit label holds the amount and the weight; two amount decimals, three
    /// weight decimals). A 13-digit label's 15.00 sells half a kilo; an 18-digit label's 1.500 kg for 30.00 sells that
    /// weight at 20.00 a kilo.
    /// </summary>
    internal static class ScaleLabels
    {
        public const string Amount = "2231415015007";

        public const string Weight = "223141503000015007";

        public const string Sold = "0.5@30.00=15.00,1.5@20.00=30.00";

        public const string Apples = "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,13,'01','01','31415','2231415','苹果','千克',30,30,'01','1','0','1','0')";

        /// <summary>The apples and the settings.</summary>
        public static readonly string[] Data =
        {
            Apples,
            "insert into sys_system(softid,sys_id,sys_value) values(7,'elebarCodeType','94')",
            "insert into sys_system(softid,sys_id,sys_value) values(7,'elescalageAmt','2')",
            "insert into sys_system(softid,sys_id,sys_value) values(7,'elescalageQty','3')"
        };

        /// <summary>The sale's lines as weight@price=amount.</summary>
        public static string Lines(IEnumerable<UserItem> lines)
        {
            return string.Join(",", lines.Select(l => l.item_qty.ToString("0.###") + "@" + l.sale_prc.ToString("0.00") + "=" + l.sale_amt.ToString("0.00")));
        }
    }
}
