using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 保存或锁台或结算的查询参数
    /// </summary>
    public class PosSaleParam : IParam
    {
        /// <summary>
        /// 企业版本ID
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 操作点餐的操作员编码
        /// </summary>
        public string Jh { get; set; }

        /// <summary>
        /// 单据编码 为空 自动生成单据编码 并返回该单据编码字段  不为空 保存时 修改该单据编码 
        /// </summary>
        public string sheetNo { get; set; }

        /// <summary>
        /// 营业方式 如：营业方式 堂灶零售 off_line  堂食 zz  预定 yd  零售 ls  盘点 盘点 调换 - 不用填写 接口会自动设置
        /// </summary>
        public string sheet_type { get; set; }

        /// <summary>
        /// 服务器为空 那么采取本地当前操作日期  USING 使用开单时间  NNEW 重新记录操作时间（预订时间） + 服务器时间（操作开单时间）
        ///  操作时间（开单时间）
        /// </summary>
        public string operDate { get; set; }

        /// <summary>
        /// 业务类型  调换的单据此参数必传
        /// </summary>
        public string Ttype { get; set; }

        /// <summary>
        /// 桌位编码 调换的单据此参数必传
        /// </summary>
        public string deskNo { get; set; }

        /// <summary>
        /// 表头
        /// </summary>
        public pos_master master { get; set; }

        /// <summary>
        /// 明细
        /// </summary>
        public List<pos_detail> details { get; set; }


        /// <summary>
        /// 口味
        /// </summary>
        public List<pos_detailtaste> posTastes { get; set; }

        /// <summary>
        /// 收款
        /// </summary>
        public List<pos_pay> posPays { get; set; }

        /// <summary>
        /// 桌位状态
        /// </summary>
        public pos_saledesk saleDesk { get; set; }

        /// <summary>
        /// 是否保存
        /// </summary>
        public bool IsSave { get; set; }

        /// <summary>
        /// 桌台状态
        /// </summary>
        public bi_deskroom_statusParam deskStatus { get; set; }

        /// <summary>
        /// 订单表
        /// </summary>
        public MILELOR.Food.Model.WeCharOrderModel.wshop_t_order_paymentParam order_payment { get; set; }

        /// <summary>
        /// 储值会员
        /// </summary>
        public virtual MILELOR.Food.Model.VipDebt.rp_vipdebtParam rpvipdebtParam { get; set; }

        /// <summary>
        /// 分公司标识
        /// </summary>
        public MILELOR.Food.Model.DeliveryModel.pos_wmtel posWmtel = new MILELOR.Food.Model.DeliveryModel.pos_wmtel();

        /// <summary>
        /// 是否快餐
        /// </summary>
        public bool IsSnack { get; set; }

        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 是否打印小票
        /// </summary>
        public bool IsPrintSheet { get; set; }

        /// <summary>
        /// 是否详记
        /// </summary>
        public bool IsSetDetailMemo { get; set; }

        /// <summary>
        /// 默认是否合并详记
        /// </summary>
        public bool IsMergeDetail { get; set; }

        /// <summary>
        /// 默认是否合并口味
        /// </summary>
        public bool IsMergeTaste { get; set; }

        /// <summary>
        /// 是否首次保存商品到服务器
        /// </summary>
        public bool IsFirstSaveDetail { get; set; }
        /// <summary>
        /// 押金金额
        /// </summary>
        public decimal DepositAmt { get; set; }

        /// <summary>
        /// 保存所有的服务费
        /// </summary>
        public decimal service_amt { get; set; }
        /// <summary>
        /// 保存所有的台位费
        /// </summary>
        public decimal cover_amt { get; set; }
        /// <summary>
        /// 低消
        /// </summary>
        public decimal mincons_amt { get; set; }
        /// <summary>
        /// 保存所有的超时费
        /// </summary>
        public decimal overmoney_amt { get; set; }
        /// <summary>
        /// 保存服务费比例
        /// </summary>
        public decimal service_percent { get; set; }
        /// <summary>
        /// 会员信息及积分详情等可能有用
        /// </summary>
        public MILELOR.Food.Model.ShopMall.ZDVipInfo VipInfo { get; set; }
        /// <summary>
        /// 门店手工单   0=否 1=是
        /// </summary>
        public int ismanual { get; set; } = 0;
        /// <summary>
        /// 清机打印总单
        /// </summary>
        public bool QJPrintTotalOrder { get; set; } = PosConfig.PosInstance.PrintSetup.IsQJPrintTotalOrder;

        /// <summary>
        /// 备餐打印通知
        /// </summary>
        public bool IsPrepareMeal { get; set; } = PosConfig.PosInstance.PrintSetup.IsPrepareMeal;
    }

    /// <summary>
    /// 保存或锁台或结算返回的数据集合
    /// </summary>
    public class PosSaleAll : PosSaleParam
    {
        /// <summary>
        /// 点餐表头
        /// </summary>
        public List<pos_master> Listmaster { get; set; }

        /// <summary>
        /// 点餐明细
        /// </summary>
        public List<pos_detail> Listdetails { get; set; }

        /// <summary>
        /// 点餐口味
        /// </summary>
        public List<pos_detailtaste> ListposTastes { get; set; }

        /// <summary>
        /// 点餐收款
        /// </summary>
        public List<pos_pay> ListposPays { get; set; }

        /// <summary>
        /// 桌位状态
        /// </summary>
        public List<pos_saledesk> ListsaleDesk { get; set; }

        /// <summary>
        /// 储值会员
        /// </summary>
        public override MILELOR.Food.Model.VipDebt.rp_vipdebtParam rpvipdebtParam { get; set; }
    }

    /// <summary>
    /// 查询参数
    /// </summary>
    public class PosSaleQueryParam : IParam
    {
        /// <summary>
        /// 企业版本ID
        /// </summary>
        public int softid { set; get; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheetNo { get; set; }
    }

    /// <summary>
    /// 验证本地Ukey是否存在名单
    /// </summary>
    public class LogonRecordParam
    {
        /// <summary>
        /// 企业版本ID
        /// </summary>
        public int iSoftid { get; set; } = SysParam.softId;
        /// <summary>
        /// 软件编码
        /// </summary>
        public string sSoftCode { get; set; }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string sBranchNoCode { get; set; }

        /// <summary>
        /// 用户编码
        /// </summary>
        public string sUserCode { get; set; }
    }

    /// <summary>
    /// 上传信息的参数
    /// </summary>
    public class PosUpDataParam
    {
        /// <summary>
        /// softId is a string here, and nothing sets it by default.
        /// </summary>
        public string softId { get; set; }
        public string userID { get; set; }
        public string upInfo { get; set; }
        public string updata { get; set; }
    }


    public abstract class updata
    {

    }
}
