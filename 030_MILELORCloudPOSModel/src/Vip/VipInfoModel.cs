/*
 * Gathers one member's card data with the store-level permissions used at checkout. The
 * constructor calls Initialize, which fills branch and operator from SysPara, resets the query
 * mode and password flag, and creates empty info objects when they are missing, so VipNo and
 * Is_Expire read from an empty record instead of taking their null branch. Helper methods then
 * turn Vip_Inputpw and the three store flags into password and usability decisions, and map
 * vip_status codes to display text.
 */
namespace MILELOR.Cloud.POS.Model.Vip
{
    public class VipInfoModel
    {
        /// <summary>
        /// 门店编号
        /// </summary>
        public string Branch { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperID { get; set; }
        /// <summary>
        /// 会员信息是否改变需要重新获取
        /// </summary>
        public bool IsRefresh { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string VipNo { get { return VipInfo?.vip_no; } }
        /// <summary>
        /// 查询模式 0-会员卡1-微信2-身份证3-手机号4-磨砂卡5-姓名 6-二维码号
        /// </summary>
        public string QueryMode { get; set; }

        public bool isQueryAllStatus { get; set; }

        /// <summary>
        /// 会员消费需要输入密码标志
        /// </summary>
        public int Vip_Inputpw { get; set; }
        /// <summary>
        /// 门店会员积分是否可用
        /// </summary>
        public bool Is_Can_Branch_Integral { get; set; }
        /// <summary>
        /// 门店会员储值金是否可用
        /// </summary>
        public bool Is_Can_Branch_Spare { get; set; }
        /// <summary>
        /// 门店是否会员折扣适用
        /// </summary>
        public bool Is_Can_Branch_Discount { get; set; }
        /// <summary>
        /// 会员信息
        /// </summary>
        public vip_infoResult VipInfo { get; set; }
        /// <summary>
        /// 会员是否过期
        /// </summary>
        public bool Is_Expire => VipInfo == null ? false : !VipInfo.Is_Datevalid;
        /// <summary>
        /// 会员类型信息
        /// </summary>
        public vip_typeinfoResult VipTypeInfo { get; set; }
        /// <summary>
        /// 会员欠款金额
        /// </summary>
        public decimal OWE_Money { get; set; }
        #region 构造函数
        public VipInfoModel()
        {

            // Because Initialize runs here, a fresh instance already carries the current SysPara
            // branch and operator.
            Initialize();

        }

        /// <summary>
        /// Can be called again to reset the instance: QueryMode, Branch, OperID and Vip_Inputpw are
        /// overwritten, while existing VipInfo and VipTypeInfo objects are kept and only missing
        /// ones are created.
        /// </summary>
        public void Initialize()
        {
            this.QueryMode = "0";
            this.Branch = SysPara.BranchNo;
            this.OperID = SysPara.operId;
            Vip_Inputpw = 0;
            if (this.VipInfo == null)
                this.VipInfo = new vip_infoResult();
            if (VipTypeInfo == null)
                VipTypeInfo = new vip_typeinfoResult();
        }

        /// <summary>
        /// 会员消费是否要密码
        /// </summary>
        /// <returns></returns>
        public bool IsNeedInputPW()
        {
            bool isNeed = false;
            // Mode 1 asks for a password only when is_spare is "0", mode 2 only when it is "1",
            // and mode 3 always asks; 0, 4 and any other value need none. For example, Vip_Inputpw
            // 2 with is_spare "1" returns true.
            switch (this.Vip_Inputpw)
            {
                case 0:
                    isNeed = false;
                    break;
                case 1://准现金
                    if (VipInfo.is_spare == "0")//积分
                        isNeed = true;
                    break;
                case 2:////代币卡
                    if (VipInfo.is_spare == "1")//储值
                        isNeed = true;
                    break;
                case 3:////所有
                    isNeed = true;
                    break;
                case 4:
                    isNeed = false;
                    break;

            }
            return isNeed;
        }
        #endregion

        #region 自定义函数


        /// <summary>
        ///  门店会员积分、储值金、会员折扣是否可用
        /// </summary>
        /// <returns></returns>
        public bool IsBranchCanUseVip()
        {
            bool falg = false;
            bool spareEn = Is_Can_Branch_Spare;
            bool intergalEn = Is_Can_Branch_Integral;
            bool discountEn = Is_Can_Branch_Discount;

            // True when at least one of discount, points or stored value is enabled for the store;
            // all three false gives false.
            if (discountEn || intergalEn || spareEn)
            {
                falg = true;
            }
            return falg;
        }

        public string GetVipICCardType()
        {
            string icCardType = string.Empty;
            return icCardType;

        }
        /// <summary>
        /// 获取会员卡状态
        /// </summary>
        /// <returns></returns>
        public string GetVipStatus()
        {
            if (VipInfo == null)
                return string.Empty;

            // Codes "0" to "3" map to status text; any other code falls through to an empty
            // string, the same result as having no VipInfo.
            switch (VipInfo.vip_status)
            {
                case "0":
                    return "正常";
                case "1":
                    return "停用";
                case "2":
                    return "挂失";
                case "3":
                    return "未发行";
            }

            return string.Empty;

        }

        /// <summary>
        /// 消费是否限制会员卡
        /// </summary>
        /// <returns></returns>
        public bool IsLimitUseVip()
        {
            bool falg = false;

            return falg;
        }

        public bool IsNull()
        {
            // Initialize always creates VipInfo, so this turns true only after VipInfo is later
            // set to null through its public setter.
            return this == null || VipInfo == null;
        }

        #endregion
    }
}
