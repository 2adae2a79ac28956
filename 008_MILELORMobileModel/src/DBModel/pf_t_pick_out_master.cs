/*
 * Holds one pick-out header as get/set properties over private fields, with no logic beyond a few
 * default values. The [Serializable] attribute lets runtime serializers copy every private backing
 * field, so renaming or retyping a field changes the serialized form and can stop earlier
 * serialized data from reading back. Fields start null except softid, which reads 0; local_change
 * and old_change, which start at 0; and remote_flag, which starts as "0".
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
    [Serializable]//定义可以被二进制传递
    public  class pf_t_pick_out_master
    {
        private int _softid;
        /// <summary>
        /// 单据流水号
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// pick_type is a free string whose setter accepts any value, not only the codes in its
        /// summary. to_sheet is not cleared or checked when the type changes.
        /// </summary>
        private string _pick_type;
        /// <summary>
        /// 配货单类型					1-移出|2-收货
        /// </summary>
        public string pick_type
        {
            set { _pick_type = value; }
            get { return _pick_type; }
        }
        private string _branch_no;
        /// <summary>
        /// 配货仓库（对应批发的分店，属于其他类型的暂不用）
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        private string _to_sheet;
        /// <summary>
        /// 对应单号（配货单类型为2-收货）
        /// </summary>
        public string to_sheet
        {
            set { _to_sheet = value; }
            get { return _to_sheet; }
        }
        private string _pick_man;
        /// <summary>
        /// 配货员
        /// </summary>
        public string pick_man
        {
            set { _pick_man = value; }
            get { return _pick_man; }
        }
        private string _pick2_man;
        /// <summary>
        /// 第二调度员
        /// </summary>
        public string pick2_man
        {
            set { _pick2_man = value; }
            get { return _pick2_man; }
        }
        private string _oper_id;
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        private DateTime? _oper_date;
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// Starts null rather than "0", so code that tests approve_flag == "0" on a new sheet gets
        /// false until the flag is set.
        /// </summary>
        private string _approve_flag;
        /// <summary>
        /// 审核标志:0-未审核，1-已审核,2 已撤销
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        private string _approve_man;
        /// <summary>
        /// 审核人
        /// </summary>
        public string approve_man
        {
            set { _approve_man = value; }
            get { return _approve_man; }
        }
        private DateTime? _approve_date;
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// The other1 to other3 and num1 to num3 slots carry no fixed meaning in this class. num1
        /// to num3 start null, so sums over them are null until set.
        /// </summary>
        private string _other1;
        /// <summary>
        /// 其他
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        private string _other2;
        /// <summary>
        /// 其他
        /// </summary>
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        private string _other3;
        /// <summary>
        /// 其他
        /// </summary>
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        private decimal? _num1;
        /// <summary>
        /// 其他数值
        /// </summary>
        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }
        private decimal? _num2;
        /// <summary>
        ///其他数值
        /// </summary>
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        private decimal? _num3;
        /// <summary>
        /// 其他数值
        /// </summary>
        public decimal? num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        /// <summary>
        /// new decimal(0) equals 0m, so local_change reads 0 on a new object. As a nullable decimal
        /// it can still be set to null.
        /// </summary>
        private decimal? _local_change = new decimal(0);
        public decimal? local_change
        {
            set { _local_change = value; }
            get { return _local_change; }
        }
        private DateTime? _local_date;
        public DateTime? local_date
        {
            set { _local_date = value; }
            get { return _local_date; }
        }
        /// <summary>
        /// Starts as "0" on every new object, so a freshly built sheet is in the state the inline
        /// comment lists for 0 until a caller changes it.
        /// </summary>
        private string _remote_flag = "0";//下载标志:0-未下载；1-已下载
        public string remote_flag
        {
            set { _remote_flag = value; }
            get { return _remote_flag; }
        }
        private string _cm_branch;
        public string cm_branch
        {
            set { _cm_branch = value; }
            get { return _cm_branch; }
        }
        /// <summary>
        /// old_change starts at 0 like local_change, and neither value is updated by the other
        /// here.
        /// </summary>
        private decimal? _old_change = new decimal(0);
        public decimal? old_change
        {
            set { _old_change = value; }
            get { return _old_change; }
        }
        /// <summary>
        /// create_branch, cm_branch and branch_no are separate strings with no check that they
        /// agree.
        /// </summary>
        private string _create_branch;
        public string create_branch
        {
            set { _create_branch = value; }
            get { return _create_branch; }
        }
    }
}
