/*
 * Paged query parameters and row models for pm sheets. pmParam carries softid, branch, trade and
 * the indexPage/pageSize paging values. PmMasterParam, PmDetailParam, pmMaster and pmDetail all
 * inherit from it, so every master and detail row also carries those paging members.
 * pmPriceMasterParam bundles one pmMaster with its pmDetail list. pmMasterResult returns a page of
 * masters.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class pmParam
    {
        /// <summary>
        /// softid is nullable, so "not given" is null rather than 0. indexPage and pageSize are
        /// plain ints and default to 0.
        /// </summary>
        public int? softid { get; set; }
        public string branch { get; set; }
        public string trade { get; set; }
        public int indexPage { set; get; }
        public int pageSize { set; get; }
    }

    public class PmMasterParam:pmParam
    {
        /// <summary>
        /// Either bound of the date range can be left null. searchType defaults to 0 and isNew to
        /// false.
        /// </summary>
        public DateTime? beginDate { set; get; }
        public DateTime? endDate { set; get; }
        public string sheetNo { set; get; }
        public int searchType { set; get; }
        public string approveFlag { set; get; }
        public Boolean isNew { set; get; }

        /// <summary>
        /// Only approveFlag and sheetNo start as empty strings, so they are never null unless
        /// reassigned; the inherited branch and trade strings still start null.
        /// </summary>
        public PmMasterParam()
        {
            approveFlag = "";
            sheetNo = "";
        }
    }

    public class PmDetailParam : pmParam
    {
        public string sheet_no { set; get; }
        public int? wls { set; get; }
        public int? guid { get; set; }
        /// <summary>
        /// branchNo is declared beside the inherited branch member, so the two can hold different
        /// values.
        /// </summary>
        public string branchNo { set; get; }
        public string TableName { set; get; }
    }

    public class pmMaster:pmParam
    {
        /// <summary>
        /// branch_no and branch_name sit alongside the inherited branch; pmMaster and pmDetail
        /// share the sheet_no and guid members.
        /// </summary>
        public string branch_no { set; get; }
        public string branch_name { set; get; }
        public string approve_flag { set; get; }
        public string sheet_no { set; get; }
        public string prc_type { set; get; }
        public DateTime? oper_date { get; set; }
        public string oper_id { set; get; }
        public string oper_name { set; get; }
        public string deal_man { set; get; }
        public string deal_man_name { set; get; }
        public DateTime? chg_date { set; get; }
        public string memo { set; get; }
        public int? guid { set; get; }
    }

    public class pmDetail : pmParam
    {
        public int? sheet_sort { set; get; }
        public string item_size { set; get; }
        /// <summary>
        /// org_prc and real_prc are nullable, so a missing price can differ from 0. sale_prc,
        /// vip_prc and the other decimal prices below cannot be null.
        /// </summary>
        public decimal? org_prc { set; get; }
        public decimal? real_prc { set; get; }
        public string memo { set; get; }
        public string item_subno { set; get; }
        public string item_barcode { set; get; }
        public string item_name { set; get; }
        public decimal? unit_factor { set; get; }
        public string maxunit_no { set; get; }
        public string unit_no { set; get; }
        public string unit_type { set; get; }
        public int? guid { set; get; }
        public int item_id { set; get; }
        public string sheet_no { set; get; }
        public string item_flag { set; get; }
        public string brand_no { set; get; }
        public decimal sale_prc { set; get; }
        public decimal vip_prc { set; get; }
        public decimal big_saleprc { get; set; }
        public decimal big_vipprc { get; set; }
        public string item_area { get; set; }
        public string str_memo2 { get; set; }
        public string str_memo1 { get; set; }
        public string str_memo3 { get; set; }
        public decimal num_memo1 { get; set; }
        public decimal num_memo2 { get; set; }
        public decimal num_memo3 { get; set; }
        public string item_memo { get; set; }
        public string item_year { get; set; }
        public string item_season { get; set; }
        public string item_sex { get; set; }
        public string cls_no { get; set; }
        public decimal vip_prc2 { get; set; }
        public decimal big_vipprc2 { get; set; }
        public decimal vip_prc3 { get; set; }
        public decimal big_vipprc3 { get; set; }
        public string big_barcode { get; set; }
        public decimal stock { get; set; }
    }

    public class pmPriceMasterParam
    {
        /// <summary>
        /// Neither member is initialized, so a new instance holds a null master and a null detail
        /// list.
        /// </summary>
        public pmMaster pmMaster { set; get; }
        public List<pmDetail> pmDetails{ set; get; }
    }

    public class pmMasterResult : Result
    {
        public List<pmMaster> pmMasterLst{set; get;}
        /// <summary>
        /// This pageSize is declared on the result itself, separate from the paging values in the
        /// request's pmParam.
        /// </summary>
        public int pageSize { set; get; }
    }
}
