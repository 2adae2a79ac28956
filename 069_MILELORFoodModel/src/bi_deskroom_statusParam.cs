using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// Request/response for live table status. Unlike most param classes, nothing here is defaulted
    /// from SysParam. softid is 0 and branch_jg is null unless the caller sets them.
    /// </summary>
    public class bi_deskroom_statusParam : IParam
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 营业日期
        /// </summary>
        public DateTime? desk_date { get; set; }
        /// <summary>
        /// 企业机构
        /// </summary>
        public string branch_jg { get; set; }
        /// <summary>
        /// 餐厅编码
        /// </summary>
        public string sect_no { get; set; }
        /// <summary>
        /// 餐厅名称
        /// </summary>
        public string sect_name { get; set; }
        /// <summary>
        /// 餐台编码
        /// </summary>
        public string dr_no { get; set; }
        /// <summary>
        /// 餐台名称
        /// </summary>
        public string dr_name { get; set; }
        /// <summary>
        /// 餐台状态
        /// </summary>
        public string desk_status { get; set; }
        /// <summary>
        /// 女宾数量
        /// </summary>
        public int? woman_nums { get; set; }
        /// <summary>
        /// 儿童数量
        /// </summary>
        public int? child_nums { get; set; }
        /// <summary>
        /// 男宾数量
        /// </summary>
        public int? man_nums { get; set; }
        /// <summary>
        /// 已点菜金额
        /// </summary>
        public decimal? order_amt { get; set; }
        /// <summary>
        /// 服务员编码
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 服务员名称
        /// </summary>
        public string oper_name { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public int? people_nums { get; set; }
        /// <summary>
        /// 开台时间
        /// </summary>
        public DateTime? open_time { get; set; }
        /// <summary>
        /// 客到时间
        /// </summary>
        public DateTime? come_time { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string dr_memo { get; set; }
        /// <summary>
        /// 转台备注
        /// </summary>
        public string change_memo { get; set; }
        /// <summary>
        /// 餐台状态
        /// </summary>
        public List<bi_deskroomcs> deskInfos { get; set; }
        /// <summary>
        /// 餐厅区域
        /// </summary>
        public string salearea_no { get; set; }
        /// <summary>
        /// 餐厅类型
        /// </summary>
        public string drtype_no { get; set; }

        /// <summary>
        /// 单据编码
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 菜品数据
        /// </summary>
        public List<pos_detail> detailList { get; set; }

        /// <summary>
        /// 主单菜品数据
        /// </summary>
        public pos_master master { get; set; }
        /// <summary>
        /// 主单餐台
        /// </summary>
        public string maindr_no { get; set; }

        /// <summary>
        /// 主单编码
        /// </summary>
        public string mainsheet_no { get; set; }

        /// <summary>
        /// 混台时最后一次主单码添加时间
        /// </summary>
        public string mainsign_time { get; set; }

        /// <summary>
        /// 混台时Master表最后一次主单码添加时间
        /// </summary>
        public string Mastermainsign_time { get; set; }

        /// <summary>
        /// 是否留台
        /// </summary>
        public bool UnionRetaindesk { get; set; }

        /// <summary>
        /// 留台单号
        /// </summary>
        public string UniondeskSheetNo { get; set; }
        /// <summary>
        /// 餐台状态
        /// </summary>
        public string dr_lock { get; set; }
        /// <summary>
        /// 服务员文本
        /// </summary>
        public string oper_txt { get; set; }

        /// <summary>
        /// 聚合单
        /// </summary>
        public string jh_no { get; set; }

        /// <summary>
        /// 分台菜单
        /// </summary>
        public string search { get; set; }

        /// <summary>
        /// 是否主单
        /// </summary>
        public string main_flag { get; set; }

        /// <summary>
        /// 餐台编码
        /// </summary>
        public List<string> dr_nos { get; set; }
        /// <summary>
        /// 餐台数量
        /// </summary>
        public int? desk_qty { get; set; }

        /// <summary>
        /// 签到时间
        /// </summary>
        public string sign_time { get; set; }
        /// <summary>
        /// 餐台别名
        /// </summary>
        public string tf_no { get; set; }

        /// <summary>
        /// Nullable and left null by default. bi_deskroomcs instead starts this at 0 in its
        /// constructor.
        /// </summary>
        private decimal? _earnest_amt;
        /// <summary>
        /// 押金额度
        /// </summary>
        public decimal? earnest_amt
        {
            get { return _earnest_amt; }
            set { _earnest_amt = value; }
        }

        /// <summary>
        /// These three members have no defaults and start null.
        /// </summary>
        public string uniondeskdeskdrno { get; set; }
        public string uniondeskdeskdrname { get; set; }
        public string Man { get; set; }

        /// <summary>
        /// 是否模糊查询
        /// </summary>
        public bool IsLike { get; set; }

    }

    /// <summary>
    /// Per-table status row, carried in deskInfos. Its softid and branch_jg are also not defaulted.
    /// </summary>
    public class bi_deskroomcs
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 营业日期
        /// </summary>
        public DateTime? desk_date { get; set; }
        /// <summary>
        /// 企业机构
        /// </summary>
        public string branch_jg { get; set; }
        /// <summary>
        /// 餐厅编码
        /// </summary>
        public string sect_no { get; set; }
        /// <summary>
        /// 餐厅名称
        /// </summary>
        public string sect_name { get; set; }
        /// <summary>
        /// 餐台编码
        /// </summary>
        public string dr_no { get; set; }
        /// <summary>
        /// 餐台名称
        /// </summary>
        public string dr_name { get; set; }
        /// <summary>
        /// 餐台状态
        /// </summary>
        public string desk_status { get; set; }
        /// <summary>
        /// 女宾数量
        /// </summary>
        public int? woman_nums { get; set; }
        /// <summary>
        /// 儿童数量
        /// </summary>
        public int? child_nums { get; set; }
        /// <summary>
        /// 男宾数量
        /// </summary>
        public int? man_nums { get; set; }
        /// <summary>
        /// 已点菜金额
        /// </summary>
        public decimal? order_amt { get; set; }
        /// <summary>
        /// 服务员编码
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public int? people_nums { get; set; }
        /// <summary>
        /// 开台时间
        /// </summary>
        public DateTime? open_time { get; set; }
        /// <summary>
        /// 客到时间
        /// </summary>
        public DateTime? come_time { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string dr_memo { get; set; }

        /// <summary>
        /// 单据编码
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 主单餐台
        /// </summary>
        public string maindr_no { get; set; }
        /// <summary>
        /// 餐台状态
        /// </summary>
        public string dr_lock { get; set; }
        /// <summary>
        /// 服务员文本
        /// </summary>
        public string oper_txt { get; set; }

        /// <summary>
        /// 聚合单
        /// </summary>
        public string jh_no { get; set; }

        /// <summary>
        /// 是否主单
        /// </summary>
        public string main_flag { get; set; }

        /// <summary>
        /// 签到时间
        /// </summary>
        public string sign_time { get; set; }

        /// <summary>
        /// Backing field for earnest_amt. The constructor gives it a value, so a fresh row is not
        /// null.
        /// </summary>
        private decimal? _earnest_amt;
        /// <summary>
        /// 押金额度
        /// </summary>
        public decimal? earnest_amt
        {
            get { return _earnest_amt; }
            set { _earnest_amt = value; }
        }

        /// <summary>
        /// Starts the deposit at 0 instead of null, so a new row reads as "no deposit taken". Code
        /// that tests for null will not see it on fresh rows.
        /// </summary>
        public bi_deskroomcs()
        {
            _earnest_amt = default(decimal);
        }
    }

    /// <summary>
    /// Table-type parameters. softid has no SysParam default and is 0 until set.
    /// </summary>
    public class bi_deskroom_typeParam : IParam
    {
        /// <summary>
        /// A plain int. An unset value is 0.
        /// </summary>
        private int _softid;
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _drtype_name;
        /// <summary>
        /// 类型名称
        /// </summary>
        public string drtype_name
        {
            get { return _drtype_name; }
            set { _drtype_name = value; }
        }

        private string _drtype_no;
        /// <summary>
        /// 类型编码
        /// </summary>
        public string drtype_no
        {
            get { return _drtype_no; }
            set { _drtype_no = value; }
        }

        private string _branch_jg;
        /// <summary>
        /// 企业机构
        /// </summary>
        public string branch_jg
        {
            get { return _branch_jg; }
            set { _branch_jg = value; }
        }

        private string _prc_type;
        /// <summary>
        /// 价格类型
        /// </summary>
        public string prc_type
        {
            get { return _prc_type; }
            set { _prc_type = value; }
        }


        /// <summary>
        /// 企业名称
        /// </summary>
        public string branch_name { get; set; }


        /// <summary>
        /// 是否有效
        /// </summary>
        public string use_flag { get; set; }


        /// <summary>
        /// Nullable. Null leaves the discount unspecified, which differs from a discount of 0.
        /// </summary>
        private decimal? _prc_zk;
        /// <summary>
        /// 价格折扣
        /// </summary>
        public decimal? prc_zk
        {
            get { return _prc_zk; }
            set { _prc_zk = value; }
        }

        private string _dr_flag;
        /// <summary>
        /// 是否豪华包厢
        /// </summary>
        public string dr_flag
        {
            get { return _dr_flag; }
            set { _dr_flag = value; }
        }

        /// <summary>
        /// Nothing here enforces that minman_nums is at most maxman_nums.
        /// </summary>
        private int? _minman_nums;
        /// <summary>
        /// 最小人数
        /// </summary>
        public int? minman_nums
        {
            get { return _minman_nums; }
            set { _minman_nums = value; }
        }

        private int? _maxman_nums;
        /// <summary>
        /// 最大人数
        /// </summary>
        public int? maxman_nums
        {
            get { return _maxman_nums; }
            set { _maxman_nums = value; }
        }

        private string _mincons_type;
        /// <summary>
        /// 最低消费类型
        /// </summary>
        public string mincons_type
        {
            get { return _mincons_type; }
            set { _mincons_type = value; }
        }

        /// <summary>
        /// The minimum-spend, cover and service amounts are all nullable. Null is distinct from
        /// zero.
        /// </summary>
        private decimal? _mincons_amt;
        /// <summary>
        /// 最低消费金额
        /// </summary>
        public decimal? mincons_amt
        {
            get { return _mincons_amt; }
            set { _mincons_amt = value; }
        }

        private string _cover_type;
        /// <summary>
        /// 包间费类型
        /// </summary>
        public string cover_type
        {
            get { return _cover_type; }
            set { _cover_type = value; }
        }

        private decimal? _cover_amt;
        /// <summary>
        /// 包间费金额
        /// </summary>
        public decimal? cover_amt
        {
            get { return _cover_amt; }
            set { _cover_amt = value; }
        }

        private string _service_type;
        /// <summary>
        /// 费用类型
        /// </summary>
        public string service_type
        {
            get { return _service_type; }
            set { _service_type = value; }
        }

        private decimal? _service_amt;
        /// <summary>
        /// 服务费金额
        /// </summary>
        public decimal? service_amt
        {
            get { return _service_amt; }
            set { _service_amt = value; }
        }

        private int? _dr_sort;
        /// <summary>
        /// 排序
        /// </summary>
        public int? dr_sort
        {
            get { return _dr_sort; }
            set { _dr_sort = value; }
        }

        /// <summary>
        /// These two fields have no public accessor.
        /// </summary>
        private DateTime? _last_date;

        private int? _last_change;

        /// <summary>
        /// 最长用餐时间
        /// </summary>
        public string most_hour { get; set; }

        /// <summary>
        /// 超时标识
        /// </summary>
        public string overtime { get; set; }

        /// <summary>
        /// 超时金额
        /// </summary>
        public decimal? overmoney { get; set; }

        private string _no_most_hour;
        /// <summary>
        /// 不限制用餐时间
        /// </summary>
        public string no_most_hour
        {
            get { return _no_most_hour; }
            set { _no_most_hour = value; }
        }

        /// <summary>
        /// 是否同意赠送包房席位
        /// </summary>
        private string _use_setMeal_flag;
        /// <summary>
        /// This is a string flag, not a bool. It starts null.
        /// </summary>
        public string use_setMeal_flag
        {
            get { return _use_setMeal_flag; }
            set { _use_setMeal_flag = value; }
        }

        /// <summary>
        /// 包间费赠送席位
        /// </summary>
        private decimal? _set_meal;
        /// <summary>
        /// Nullable decimal with no default.
        /// </summary>
        public decimal? set_meal
        {
            get { return _set_meal; }
            set { _set_meal = value; }
        }
    }
}
