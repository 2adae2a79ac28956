/*
 * Request and response shapes for an NZ sour-no lookup. NZSourNoParm sends a qrcode with JsonData,
 * VerType and VerNum. NZSourNoResult and NZSourNoListResult share an IsSuccess/ErrMsg/ErrCode
 * envelope and differ only in Data: one SourItem, or a SourNoList pairing a parent record with
 * child entries. Nz_Sour_NO is a separate record with int ids.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class NZSourNoParm
    {
        public string qrcode { set; get; }
        public Boolean JsonData { set; get; }
        public string VerType { set; get; }
        public string VerNum { set; get; }
    }

    public class NZSourNoResult
    {
        /// <summary>
        /// Nothing in the type ties IsSuccess to Data, so callers should test IsSuccess before
        /// reading Data.
        /// </summary>
        public Boolean IsSuccess { set; get; }
        public string ErrMsg { set; get; }
        public string ErrCode { set; get; }
        public SourItem Data { set; get; }
    }

    /// <summary>
    /// SourItem and NzGoodsParentChild declare the same thirteen string members. oper_date and
    /// str_oper_date are both strings, so neither carries a typed date.
    /// </summary>
    public class SourItem
    {
        public string flow_id { set; get; }
        public string nz_no_child { set; get; }
        public string nz_no_qrcode { set; get; }
        public string nz_no { set; get; }
        public string item_name { set; get; }
        public string zl_type { set; get; }
        public string jx_type { set; get; }
        public string item_size { set; get; }
        public string birth_com { set; get; }
        public string sour_bar { set; get; }
        public string memo { set; get; }
        public string oper_date { set; get; }
        public string str_oper_date { set; get; }
    }

    public class NZSourNoListResult
    {
        public Boolean IsSuccess { set; get; }
        public string ErrMsg { set; get; }
        public string ErrCode { set; get; }
        public SourNoList Data { set; get; }

    }

    public class SourNoList
    {
        public NzGoodsParentChild nzGoodsParentChild { set; get; }
        /// <summary>
        /// The child list is not initialized and may be null when no children are returned.
        /// </summary>
        public List<NzGoodsChildList> nzGoodsChildList { set; get; }
    }

    public class NzGoodsParentChild
    {
        public string flow_id { set; get; }
        public string nz_no_child { set; get; }
        public string nz_no_qrcode { set; get; }
        public string nz_no { set; get; }
        public string item_name { set; get; }
        public string zl_type { set; get; }
        public string jx_type { set; get; }
        public string item_size { set; get; }
        public string birth_com { set; get; }
        public string sour_bar { set; get; }
        public string memo { set; get; }
        public string oper_date { set; get; }
        public string str_oper_date { set; get; }
    }

    public class NzGoodsChildList
    {
        public string flow_id { set; get; }
        public string nz_no { set; get; }
        public string item_size { set; get; }
        public string nz_no_qrcode { set; get; }
    }

    public class Nz_Sour_NO
    {
        /// <summary>
        /// Flow_id is an int here, while the response types hold flow_id as a string, so moving a
        /// value between them needs parsing.
        /// </summary>
        public int Flow_id { set; get; }
        public int SoftId { set; get; }
        public string Nz_no { set; get; }

        public string Nz_No_qrCode { set; get; }
        public string Item_Size { set; get; }

        /// <summary>
        /// Item_Id is a string here, unlike the int item_id used by the other models.
        /// </summary>
        public string Item_Id { set; get; }

        /// <summary>
        /// The explicit false matches the bool default; isHasItem_size simply exposes this field.
        /// </summary>
        private Boolean _isHasItem_size = false;
        public Boolean isHasItem_size { get { return _isHasItem_size; } set { _isHasItem_size = value; } }
    }
}
