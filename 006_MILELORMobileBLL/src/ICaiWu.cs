using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class ICaiWu
    {
        /// <summary>
        /// 付款单查询主表
        /// </summary>
        public abstract Result SelectFKMaster(PosOrderParam param);
        /// <summary>
        /// 付款单查询明细
        /// </summary>
        public abstract Result SelectFKDetail(PosOrderParam param);



        /// <summary>
        /// 现金收入、支出、银行转帐查询主表
        /// </summary>
        public abstract Result SelectCashMaster(PosOrderParam param);

        /// <summary>
        /// 现金收入、支出、银行转帐查询明细
        /// </summary>
        public abstract Result SelectCashDetail(PosOrderParam param);
    }
}
