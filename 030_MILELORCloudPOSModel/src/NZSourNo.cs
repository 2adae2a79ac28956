/*
 * Shapes for a qrcode query: NZSourNoParm holds the qrcode with JsonData, VerType and VerNum.
 * NZSourNoResult wraps one SourItem, and NZSourNoListResult wraps a parent record with its child
 * list. SourItem and NzGoodsParentChild have identical fields, so data maps between them by name.
 * Nz_Sour_NO is a separate row with its own casing and an isHasItem_size flag.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class NZSourNoParm
    {
        public string qrcode { get; set; }

        /// <summary>
        /// JsonData is a bool, not text.
        /// </summary>
        public bool JsonData { get; set; }

        public string VerType { get ; set; }

        public string VerNum { get; set; }
    }

    /// <summary>
    /// 查询溯源
    /// </summary>
    public class NZSourNoResult {

        /// <summary>
        /// IsSuccess defaults to false, so an unset reply reads as failure, and Data may then be
        /// null.
        /// </summary>
        public bool IsSuccess { get; set; }
        public string ErrMsg { get; set; }

        public string ErrCode { get; set; }

        public SourItem Data { get; set; }
    }
    /// <summary>
    /// 父二维码返回
    /// </summary>
    public class SourItem
    {

        /// <summary>
        /// flow_id is a string here but an int in Nz_Sour_NO.Flow_id, so moving it across needs
        /// parsing.
        /// </summary>
        public string flow_id { get; set; }

        public string nz_no_child { get; set; }

        public string nz_no_qrcode { get; set; }

        public string nz_no { get; set; }

        public string item_name { get; set; }

        public string zl_type { get; set; }

        public string jx_type { get; set; }

        public string item_size { get; set; }

        public string birth_com { get; set; }

        public string sour_bar { get; set; }

        public string memo { get; set; }

        /// <summary>
        /// Both oper_date and str_oper_date are strings, and nothing keeps them in step.
        /// </summary>
        public string oper_date { get; set; }

        public string str_oper_date { get; set; }
    }

    
    /// <summary>
    /// 查询溯源 父子二维码返回
    /// </summary>
    public class NZSourNoListResult
    {
        public bool IsSuccess { get; set; }
        public string ErrMsg { get; set; }

        public string ErrCode { get; set; }

        public SourNoList Data { get; set; }
    }
    /// <summary>
    /// 子二维码返回
    /// </summary>
    public class SourNoList 
    {
        /// <summary>
        /// One parent plus its children; nzGoodsChildList is null, not empty, until set.
        /// </summary>
        public NzGoodsParentChild nzGoodsParentChild { get; set; }

        public List<NzGoodsChildList> nzGoodsChildList { get; set; }
    }

    /// <summary>
    /// 父二维码
    /// </summary>
    public class NzGoodsParentChild
    {

        public string flow_id { get; set; }

        public string nz_no_child { get; set; }

        public string nz_no_qrcode { get; set; }

        public string nz_no { get; set; }

        public string item_name { get; set; }

        public string zl_type { get; set; }

        public string jx_type { get; set; }

        public string item_size { get; set; }

        public string birth_com { get; set; }

        public string sour_bar { get; set; }

        public string memo { get; set; }

        public string oper_date { get; set; }

        public string str_oper_date { get; set; }
    }
    /// <summary>
    /// 子二维码
    /// </summary>
    public class NzGoodsChildList
    {
        /// <summary>
        /// A child keeps only flow_id, nz_no, item_size and nz_no_qrcode of the parent's fields.
        /// </summary>
        public string flow_id { get; set; }

        public string nz_no { get; set; }

        public string item_size { get; set; }

        public string nz_no_qrcode { get; set; }
    }

    public class Nz_Sour_NO
    {

        public int Flow_id
        {
            get; set;
        }

        public int SoftId
        {
            get; set;
        }

        public string sBranch_no
        {
            get; set;
        }

        public string sUserId
        {
            get; set;
        }

        public string Nz_no
        {
            get; set;
        }

        public string Nz_No_qrCode
        {
            get; set;
        }

        public string Item_Size
        {
            get; set;
        }

        public string Item_Id
        {
            get; set;
        }

        /// <summary>
        /// Backing field for isHasItem_size, false until set; it is stored independently of
        /// Item_Size, which may be null or set either way.
        /// </summary>
        private bool _isHasItem_size = false;

       

        public bool isHasItem_size
        {
            get { return _isHasItem_size; }

            set { _isHasItem_size = value; }
        }
    }
}
