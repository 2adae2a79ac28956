using System;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity
{
    /// <summary>
    /// POS单据主档
    /// </summary>
    public class pos_master
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 单据类型 <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.SheetTypeEnum"/>
        /// </summary>
        public string sheet_type { get; set; }
        /// <summary>
        /// 机构编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date { get; set; }
        /// <summary>
        /// 操作说明
        /// </summary>
        public string oper_txt { get; set; }
        /// <summary>
        /// 结账单号
        /// </summary>
        public string deal_no { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 机号
        /// </summary>
        public string jh_no { get; set; }

        /// <summary>
        /// VIP卡号
        /// </summary>
        public string vip_no { get; set; }

        /// <summary>
        /// 原金额
        /// </summary>
        public decimal org_amt { get; set; }
        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal real_amt { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 毛利额
        /// </summary>
        public decimal ml_amt { get; set; }
        /// <summary>
        /// 反审标志 <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.ReturnFlagEnum"/>
        /// </summary>
        public string ret_flag { get; set; }

        /// <summary>
        /// 审核标志 <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.ApprFlagEnum"/>
        /// </summary>
        public string appr_flag { get; set; }

        /// <summary>
        /// 销售备注
        /// </summary>
        public string pos_memo { get; set; }

        /// <summary>
        /// 原单据编码
        /// </summary>
        public string org_sheet { get; set; }
        /// <summary>
        /// 前台类型 <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.PosFrmEnum"/>
        /// </summary>
        public string pos_frm { get; set; } 
        /// <summary>
        /// 区位编号<see cref="MILELOR.Cloud.ServiceModel.Business.Administrative.Sect.Entity.sys_sect"/>
        /// </summary>
        public string sect_no { get; set; }
        /// <summary>
        /// 桌台
        /// </summary>
        public string desk_no { get; set; }
        /// <summary>
        /// POS 客户端版本
        /// </summary>
        public string pos_ver { get; set; }
    }
}
