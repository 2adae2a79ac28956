namespace MILELOR.Food.Model.Static
{
    /// <summary>
    /// Cloud service actions (<see cref="pubQueryModel"/>) named by purpose, for AliSrvProxy.WebRequest.
    /// </summary>
    public static class PubQueryStaticModel
    {
        /// <summary>
        /// 会员注销: sent on the member module (VipInfo, 会员资料); the request's bizType
        /// (BizType.VipLogOff) picks the operation.
        /// </summary>
        public const pubQueryModel API_VIPLOGOUT = pubQueryModel.VipInfo;
    }
}
