/*
 * Parameter and row types for header-and-line sheets with paging. pmParam fills softid, branch and
 * a trade code from SysPara when constructed, and every class here except pmPriceMasterParam and
 * pmMasterResult inherits it. PmMasterParam adds a date range and filters, and PmDetailParam
 * selects one sheet by sheet_no. pmMaster and pmDetail are rows, pmPriceMasterParam pairs one
 * master with its details, and pmMasterResult returns a page of masters.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class pmParam
    {
        /// <summary>
        /// Reads SysPara each time an object of this or a derived class is created, including
        /// pmMaster and pmDetail rows; values assigned afterwards replace these.
        /// </summary>
        public pmParam()
        {
            softid = SysPara.softid;
            branch = SysPara.BranchNo;
            // Any SysPara.Trade not matched below keeps "0"; for example Food becomes "2" and Farm
            // becomes "11".
            trade = "0";
            switch (SysPara.Trade)
            {
                case PosTrade.Business:
                    trade = "1"; break;
                case PosTrade.Food:
                    trade = "2"; break;
                case PosTrade.Clothing:
                    trade = "3"; break;
                case PosTrade.SelfService:
                    trade = "4"; break;
                case PosTrade.Farm:
                    trade = "11"; break;
            }
        }

        public int? softid { get; set; }

        public string branch { get; set; }
        /// <summary>
        /// Business:商业版本
        /// Food:餐饮版本
        /// </summary>
        public string trade { get; set; }

        /// <summary>
        /// indexPage and pageSize have no initializer, so both are 0 unless set.
        /// </summary>
        public int indexPage { get; set; }

        public int pageSize { get; set; }

        
    }

    public class PmMasterParam : pmParam
    {
        /// <summary>
        /// Starts approveFlag and sheetNo as empty strings instead of null, so an unset filter is
        /// sent as a string.
        /// </summary>
        public PmMasterParam()
        {
            approveFlag = "";
            sheetNo = "";
        }

        public DateTime? beginDate { get; set; }

        public DateTime? endDate { get; set; }

        public string sheetNo { get; set; }

        public int searchType { get; set; }

        public string approveFlag { get; set; }
    }

    public class PmDetailParam : pmParam
    {
        public string sheet_no { get; set; }

        public int? wls { get; set; }

        public int? guid { get; set; }
    }

    public class pmMaster : pmParam
    {
        public string branch_no { get; set; }

        public string branch_name { get; set; }

        public string approve_flag { get; set; }

        public string sheet_no { get; set; }

        public string prc_type { get; set; }

        public DateTime? oper_date { get; set; }

        public string oper_id { get; set; }

        public string oper_name { get; set; }

        public string deal_man { get; set; }

        public string deal_man_name { get; set; }

        public DateTime? chg_date { get; set; }

        public string memo { get; set; }

        public int? guid { get; set; }
    }

    public class pmDetail : pmParam
    {
        public int? sheet_sort { get; set; }

        public string item_size { get; set; }

        public decimal? org_prc { get; set; }

        public decimal? real_prc { get; set; }

        public string memo { get; set; }

        public string item_subno { get; set; }

        public string item_barcode { get; set; }

        public string item_name { get; set; }

        public decimal? unit_factor { get; set; }

        public string maxunit_no { get; set; }

        public string unit_no { get; set; }

        public string unit_type { get; set; }

        public int? guid { get; set; }

        public int? item_id { get; set; }

        public string sheet_no { get; set; }

        public string item_flag { get; set; }
    }

    public class pmPriceMasterParam
    {
        public pmMaster pmMaster { get; set; }

        public List<pmDetail> pmDetails { get; set; }
    }

    /// <summary>
    /// Adds a page of pmMaster rows and a pageSize to whatever Result already carries.
    /// </summary>
    public class pmMasterResult : Result
    {
        public List<pmMaster> pmMasterLst { get; set; }

        public int pageSize { get; set; }
    }
}
