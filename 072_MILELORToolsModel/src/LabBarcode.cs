/*
 * Label-printing data. LabBarcodeDatas wraps a list of flat LabBarcodeData records, one per item
 * label. LabNewPrintParam carries the softid, model_id, model_type and oper_id that go with a
 * print request.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class LabBarcodeDatas
    {
        /// <summary>
        /// The list is not initialized, so an empty wrapper holds null rather than zero items.
        /// </summary>
        public List<LabBarcodeData> items { set; get; }
    }

    /// <summary>
    /// The .NET runtime serialization attribute covers this record. Every member is a string, int
    /// or decimal auto-property, so the whole label serializes.
    /// </summary>
    [Serializable]
    public class LabBarcodeData
    {
        public int item_id { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string item_subname { get; set; }
        public string item_barcode { get; set; }
        public string item_unit { get; set; }
        public decimal org_price { get; set; }
        public decimal sub_price { get; set; }
        public decimal sub_qty { get; set; }
        public decimal sub_amt { get; set; }
        public string item_flag { get; set; }
        public string item_cls { get; set; }
        public string item_brand { get; set; }
        public string item_size { get; set; }
        public string item_sup { get; set; }
        public decimal spec_price { get; set; }
        public decimal vip_price { get; set; }
        public decimal vip_price1 { get; set; }
        public decimal vip_price2 { get; set; }
        public decimal in_price { get; set; }
        public decimal stock_qty { get; set; }
        public decimal limit_qty { get; set; }
        public string item_barcode2 { get; set; }
        public string item_area { get; set; }
        public string item_color { get; set; }
        public string item_cmno { get; set; }
        public string item_level { get; set; }
        public string item_material { get; set; }
        /// <summary>
        /// The validity and date fields are plain strings, so the type enforces no date format and
        /// readers must parse them themselves.
        /// </summary>
        public string valid_day { get; set; }
        public string produce_date { get; set; }
        public string pack_date { get; set; }
        public string spec_start_date { get; set; }
        public string spec_end_date { get; set; }
        /// <summary>
        /// img_data is a string rather than a byte array, so any image must be carried in text
        /// form.
        /// </summary>
        public string img_data { get; set; }
        public string item_url { get; set; }
        public string item_memo { get; set; }
        public string item_alias { get; set; }
        /// <summary>
        /// print_copys defaults to 0 when it is not set.
        /// </summary>
        public int print_copys { get; set; }
        public string item_smbarcode { get; set; }
        public string item_memo1 { get; set; }
        public string item_memo2 { get; set; }
        public string item_memo3 { get; set; }
        /// <summary>
        /// The mnum fields are strings, unlike the decimal num_memo fields on other models, so any
        /// numeric value needs parsing.
        /// </summary>
        public string item_mnum1 { get; set; }
        public string item_mnum2 { get; set; }
        public string item_mnum3 { get; set; }
        public string base_fabric { get; set; }
        public string item_year { get; set; }
        public string item_season { get; set; }
    }

    public class LabNewPrintParam
    {
        public int softid { get; set; }
        public string model_id { get; set; }
        public string model_type { get; set; }
        public string oper_id { get; set; }
    }
}
