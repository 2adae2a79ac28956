using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.DeskBooking
{
    /// <summary>
    /// 预定台位费
    /// </summary>
    public class bi_cmpy_masterParam:IParam
    {
        /// <summary>
        /// Defaults are copied from SysParam at construction time.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;


        public string branch_jg { get; set; } = SysParam.BranchNo;

        /// <summary>
        /// 预约单ID
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 餐位编号
        /// </summary>
        public string dr_no { get; set; }
        /// <summary>
        /// 餐位费名称
        /// </summary>
        public string dr_name { get; set; }
        /// <summary>
        /// 餐位费类型
        /// </summary>
        public string drtype_no { get; set; }
        /// <summary>
        /// 餐位费类型名称
        /// </summary>
        public string drtype_name { get; set; }
        /// <summary>
        /// 台位费工单号
        /// </summary>
        public string sale_sheet_no { get; set; }
    }


    /// <summary>
    /// 预约主表
    /// </summary>
    public class bi_bookingdesk_masterParam:IParam
    {
        /// <summary>
        /// Defaults are copied from SysParam at construction time.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;


        public string branch_jg { get; set; } = SysParam.BranchNo;

        /// <summary>
        /// 操作员ID
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_name { get; set; }
        /// <summary>
        /// 预约单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 预约日期
        /// </summary>
        public DateTime? sheet_date { get; set; }
        /// <summary>
        /// 预约人名称
        /// </summary>
        public string book_name { get; set; }
        /// <summary>
        /// 联系人方式
        /// </summary>
        public string book_mobile { get; set; }
        /// <summary>
        /// 预约人数
        /// </summary>
        public int number { get; set; }
        /// <summary>
        /// 支付方式 编号
        /// </summary>
        public string pay_way { get; set; }

        /// <summary>
        /// 定金金额
        /// </summary>
        private decimal? _earnest_amt = 0.00M;
        

        /// <summary>
        /// 定金金额
        /// </summary>
        public decimal? earnest_amt
        {
            // Starts at 0.00 rather than null, so a booking with no deposit reads as a zero
            // amount; setting null is still allowed.
            get
            {
                return _earnest_amt;
            }

            set
            {
                _earnest_amt = value;
            }
        }
        /// <summary>
        /// 预计最早到达时间
        /// </summary>
        public DateTime? arrive_date { get; set; }
        /// <summary>
        /// 保留时长
        /// </summary>
        public int reserve_min { get; set; }
        /// <summary>
        /// 预约状态ordering预约 sign签到 cancel取消 expire超时 
        /// </summary>
        public string book_status { get; set; }
        /// <summary>
        /// 状态转换后的文字 
        /// </summary>
        public string statusname { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string book_memo { get; set; }        

        /// <summary>
        /// 上一次更新时间
        /// </summary>
        public DateTime? lastup_date { get; set; }        
        
        /// <summary> 
        /// 查询存储最大的流水号
        /// </summary>
        public int max_flow { get; set; }


        /// <summary>
        /// 预约餐位费数量
        /// </summary>
        public List<bi_cmpy_masterParam> Lstbookdetail { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? Query_dateStart { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? Query_dateEnd { get; set; }

        /// <summary>
        /// 补充付款记录
        /// </summary>
        public string sale_sheet_no { get; set; }
    }
}
