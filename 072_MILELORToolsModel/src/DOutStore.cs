/*
 * Result wrappers for an out-store listing. DOutStoreMasterResult carries mo_masterResult header
 * rows and DOutStoreDetailResult carries mo_details item rows. Each detail row can nest
 * mo_detailmores entries, and each of those carries its own color_id, cm_id and detail_qty.
 */
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class DOutStoreMasterResult : Result
    {
        public List<mo_masterResult> masterLst { set; get; }
    }

    public class DOutStoreDetailResult : Result
    {
        public List<mo_details> detailLst { set; get; }
    }

    public class mo_details
    {
        public int item_id { get; set; }
        public string item_subno { get; set; }
        public string item_barcode { get; set; }
        public string item_name { get; set; }
        public string item_size { get; set; }    
        public string unit_no { get; set; }
        public decimal sale_prc { get; set; }
        public decimal vip_prc { get; set; }
        public decimal sub_qty { get; set; }
        public string brand_no { get; set; }
        public string brand_name { get; set; }
        public string item_area { get; set; }
        /// <summary>
        /// Nothing creates this list, so a row without nested entries may hold null rather than an
        /// empty list.
        /// </summary>
        public List<mo_detailmores> detailmoreLst { get; set; }
        public string str_memo1 { get; set; }
        public string str_memo2 { get; set; }
        public string str_memo3 { get; set; }
        public decimal num_memo1 { get; set; }
        public decimal num_memo2 { get; set; }
        public decimal num_memo3 { get; set; }
        public string item_memo { get; set; }
        /// <summary>
        /// The big_ prices sit beside sale_prc and vip_prc; the vip_prc2, vip_prc3 and big_vipprc2,
        /// big_vipprc3 members further down extend the same pairing.
        /// </summary>
        public decimal big_saleprc { get; set; }
        public decimal big_inprc { get; set; }
        public decimal big_vipprc { get; set; }
        public decimal curr_pack { get; set; }
        public string item_sex { get; set; }
        public string item_season { get; set; }
        public string item_year { get; set; }
        public string cls_no { get; set; }
        public decimal vip_prc2 { get; set; }
        public decimal big_vipprc2 { get; set; }
        public decimal vip_prc3 { get; set; }
        public decimal big_vipprc3 { get; set; }
        public decimal item_stock { get; set; }
    }

    public class mo_detailmores
    {
        /// <summary>
        /// item_id is repeated on each entry, so an entry still names its item when read apart from
        /// the enclosing mo_details row.
        /// </summary>
        public int item_id { get; set; }
        public int color_id { get; set; }
        public int cm_id { get; set; }
        public decimal detail_qty { get; set; }
        public string color_name { get; set; }
        public string cm_name { get; set; }
        public string colorcm_bar { get; set; }
    }
}
