/*
 * Item-level report row, the element type of ReportModelAll.LstReportCountDetail. It holds
 * quantities, original and real prices and amounts for one item on a sheet, plus class codes. The
 * five nullable decimals start at zero rather than null. A row built without setting them still
 * sums as zero, and only an explicit null assignment makes them null. softid is read from
 * SysParam.softId as each instance is constructed.
 */
using System;

namespace MILELOR.Food.Model.SimpleSaleReport
{
    public class ReportCountDetail: IParam
    {
        private int? _item_id;
        /// <summary>
        /// Captured per instance at construction, so later changes to SysParam.softId do not reach
        /// existing rows.
        /// </summary>
        private int _softid = SysParam.softId;
        private string _sheet_no;
        private decimal? _sub_qty = Decimal.Zero;
        private decimal? _org_prc = Decimal.Zero;
        private decimal? _real_prc = Decimal.Zero;
        private decimal? _org_amt = Decimal.Zero;
        private decimal? _real_amt = Decimal.Zero;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        public string item_size { get; set; }

        /// <summary>
        /// 商品名称（算上了套菜的名称）
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 商品的原名
        /// </summary>
        public string tmpitem_name { get; set; }
        public string cls_no { get; set; }
        public string cls_no1 { get; set; }
        public string cls_name { get; set; }
        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        public decimal? org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }

        public decimal? real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }

        public decimal? org_amt
        {
            get { return _org_amt; }
            set { _org_amt = value; }
        }

        public decimal? real_amt
        {
            get { return _real_amt; }
            set { _real_amt = value; }
        }
        /// <summary>
        /// give_qty, orgsale_qty and ret_qty are non-nullable and default to 0.
        /// </summary>
        public decimal give_qty { get; set; }
        /// <summary>
        /// 原销售数量
        /// </summary>
        public decimal orgsale_qty { get; set; }

        public decimal ret_qty { get; set; }


    }



}
