/*
 * Records one material's quantities: the amount on site, the amount used and the leftover. Each is
 * stored separately, with no figure computed from the others. Unlike the sibling parameter types,
 * softid starts at -1, and the branch code and creation time are captured when the instance is
 * built.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// bi_itemnothingParam:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class bi_itemnothingParam : IParam
    {
        public bi_itemnothingParam() { }

        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// This starts at -1 rather than at SysParam.softId.
        /// </summary>
        private int _softid = -1;

        public string branch_jg { get { return _branch_jg; } set { _branch_jg = value; } }
        /// <summary>
        /// The branch code is copied from SysParam.BranchNo at construction. It is not refreshed
        /// afterwards.
        /// </summary>
        private string _branch_jg = SysParam.BranchNo;

        #region Model
        private int _item_id;
        private Nullable<decimal> _kq_qty = 0;
        private Nullable<decimal> _use_qty = 0;
        private Nullable<decimal> _odd_qty = 0;
        /// <summary>
        /// DateTime.Now is local time, read once per instance. An object built and saved later
        /// still carries its build time unless create_date is set.
        /// </summary>
        private Nullable<DateTime> _create_date = DateTime.Now;

        /// <summary>
        /// 物料编码
        /// </summary>
        public int item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        /// <summary>
        /// 场地(厨房)量
        /// </summary>
        public Nullable<decimal> kq_qty
        {
            set { _kq_qty = value; }
            get { return _kq_qty; }
        }
        /// <summary>
        /// 已用
        /// </summary>
        public Nullable<decimal> use_qty
        {
            set { _use_qty = value; }
            get { return _use_qty; }
        }
        /// <summary>
        /// Like kq_qty and use_qty, this starts at 0. It is not computed from them, so it need not
        /// equal kq_qty minus use_qty.
        /// </summary>
        public Nullable<decimal> odd_qty
        {
            set { _odd_qty = value; }
            get { return _odd_qty; }
        }
        /// <summary>
        /// 创建日期
        /// </summary>
        public Nullable<DateTime> create_date
        {
            set { _create_date = value; }
            get { return _create_date; }
        }
        /// <summary>
        /// 物料类型
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 物料称重单位
        /// </summary>
        public string unit_name { get; set; }
        /// <summary>
        /// 物料规格
        /// </summary>
        public string item_size { get; set; }
        /// <summary>
        /// 删除依据预先存储的创建日期
        /// </summary>
        public bool IsDelBefore { get; set; }
        #endregion Model
    }
}
