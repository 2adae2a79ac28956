using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 备货单-商品明细
    /// </summary>
    public class bn_detailResult
    {
        /// <summary>
        /// 云端主键
        /// </summary>
        private int _softid;
        /// <summary>
        /// 云端主键
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// 单号
        /// </summary>
        private string _sheet_no;
        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// 顺序号
        /// </summary>
        private int _sheet_sort;
        /// <summary>
        /// 顺序号
        /// </summary>
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        /// <summary>
        /// 商品条码
        /// </summary>
        private string _item_id;
        /// <summary>
        /// 商品条码
        /// </summary>
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// 录入商品条码
        /// </summary>
        private string _input_bar;
        /// <summary>
        /// 录入商品条码
        /// </summary>
        public string input_bar
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }

        /// <summary>
        /// 件装量
        /// </summary>
        private decimal? _max_pack;
        /// <summary>
        /// 件装量
        /// </summary>
        public decimal? max_pack
        {
            get { return _max_pack; }
            set { _max_pack = value; }
        }

        /// <summary>
        /// 箱装量
        /// </summary>
        private decimal? _max_qty;
        /// <summary>
        /// 箱装量
        /// </summary>
        public decimal? max_qty
        {
            get { return _max_qty; }
            set { _max_qty = value; }
        }

        /// <summary>
        /// 计量单位编码
        /// </summary>
        private string _unit_no;
        /// <summary>
        /// 计量单位编码
        /// </summary>
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }

        /// <summary>
        /// 基本包装量
        /// </summary>
        private decimal? _base_qty;
        /// <summary>
        /// 基本包装量
        /// </summary>
        public decimal? base_qty
        {
            get { return _base_qty; }
            set { _base_qty = value; }
        }

        /// <summary>
        /// 零散量
        /// </summary>
        private decimal? _sub_qty;
        /// <summary>
        /// 零散量
        /// </summary>
        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        /// <summary>
        /// M单数量
        /// </summary>
        private decimal? _mo_qty;
        /// <summary>
        /// M单数量
        /// </summary>
        public decimal? mo_qty
        {
            get { return _mo_qty; }
            set { _mo_qty = value; }
        }

        /// <summary>
        /// 赠送量
        /// </summary>
        private decimal? _mo_give_qty;
        /// <summary>
        /// 赠送量
        /// </summary>
        public decimal? mo_give_qty
        {
            get { return _mo_give_qty; }
            set { _mo_give_qty = value; }
        }

        /// <summary>
        /// 成交价
        /// </summary>
        private decimal? _real_prc;
        /// <summary>
        /// 成交价
        /// </summary>
        public decimal? real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }

        /// <summary>
        /// 折扣率
        /// </summary>
        private decimal? _zk_rate;
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? zk_rate
        {
            get { return _zk_rate; }
            set { _zk_rate = value; }
        }

        /// <summary>
        /// 合同金额
        /// </summary>
        private decimal? _sub_amt;
        /// <summary>
        /// 合同金额
        /// </summary>
        public decimal? sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }

        /// <summary>
        /// 有效期
        /// </summary>
        private DateTime? _valid_date;
        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _m_memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }

        /// <summary>
        /// 本次箱数
        /// </summary>
        private decimal? _curr_pack;
        /// <summary>
        /// 本次箱数
        /// </summary>
        public decimal? curr_pack
        {
            get { return _curr_pack; }
            set { _curr_pack = value; }
        }

        /// <summary>
        /// 实际商品条码
        /// </summary>
        private string _barcode;
        /// <summary>
        /// 实际商品条码
        /// </summary>
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }

        /// <summary>
        /// 颜色编码
        /// </summary>
        private string _color_no;
        /// <summary>
        /// 颜色编码
        /// </summary>
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }

        /// <summary>
        /// 柜号
        /// </summary>
        private string _cm_no;
        /// <summary>
        /// 柜号
        /// </summary>
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }

        /// <summary>
        /// source_price is kept apart from real_prc, so the two can differ on the same line.
        /// </summary>
        private decimal? _source_price;
        public decimal? source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }

        /// <summary>
        /// 仓库编码
        /// </summary>
        private string _storage_no;
        /// <summary>
        /// 仓库编码
        /// </summary>
        public string storage_no
        {
            get { return _storage_no; }
            set { _storage_no = value; }
        }

        /// <summary>
        /// 仓库名称
        /// </summary>
        private string _storage_name;
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string storage_name
        {
            get { return _storage_name; }
            set { _storage_name = value; }
        }

        /// <summary>
        /// 库存数量
        /// </summary>
        private decimal? _stock_qty;
        /// <summary>
        /// 库存数量
        /// </summary>
        public decimal? stock_qty
        {
            get { return _stock_qty; }
            set { _stock_qty = value; }
        }

        /// <summary>
        /// 调入仓库编码
        /// </summary>
        private string _storage_no_d;
        /// <summary>
        /// 调入仓库编码
        /// </summary>
        public string storage_no_d
        {
            get { return _storage_no_d; }
            set { _storage_no_d = value; }
        }

        /// <summary>
        /// 调入仓库名称
        /// </summary>
        private string _storage_name_d;
        /// <summary>
        /// 调入仓库名称
        /// </summary>
        public string storage_name_d
        {
            get { return _storage_name_d; }
            set { _storage_name_d = value; }
        }

        /// <summary>
        /// 调入库存数量
        /// </summary>
        private decimal? _stock_qty_d;
        /// <summary>
        /// 调入库存数量
        /// </summary>
        public decimal? stock_qty_d
        {
            get { return _stock_qty_d; }
            set { _stock_qty_d = value; }
        }
    }
}
