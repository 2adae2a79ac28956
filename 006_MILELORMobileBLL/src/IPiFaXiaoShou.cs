using System.Collections.Generic;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// Every member is abstract, so a concrete subclass must implement all eleven queries, and each
    /// one answers with a Model.Result. Lookups by GUID take a list, so one call can fetch several
    /// documents at once.
    /// </summary>
    public abstract class IPiFaXiaoShou
    {
        /// <summary>
        /// 2-3 通过发送过来的GUID取批发销售单主表及明细表数据（一次可取多条批发销售单）
        /// 纯文本消息 
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectSoMasterAndDetail(List<MILELOR.Mobile.Model.soUpdata> models);

        /// <summary>
        /// 2-6   根据传入的GUID查询批发销售退货主表及明细表数据（一次可取多条批发销售退货单）
        /// 纯文本消息   
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectSsMasterAndDetail(List<MILELOR.Mobile.Model.ssUpdata> models);

        /// <summary>
        /// 2-16 根据传入的GUID查询批发销售收款主表及明细表数据（一次可取多条批发销售收款单）
        /// 纯文本消息
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectRiMasterAndDetail(List<MILELOR.Mobile.Model.riUpdata> models);

        #region  称重系统
        /// <summary>
        /// 2.3	批发销售数据上传    纯文本消息    
        /// 2.3.1	第一次批发销售单数据取服务器数据库的批发销售主表，当前序列号取服务器数据库的主表
        /// 2.3.2	服务器数据库的批发销售单上的关联数据都要带出来
        /// 根据 时间、客户、产品、业务员 查询批发销售订单列表 
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectSoMaster(MILELOR.Mobile.Model.PosOrderParam param);
        /// <summary>
        /// Takes the same PosOrderParam as SelectSoMaster, so one filter object can be passed to
        /// both to fetch sales order headers and their lines for the same time, customer, product
        /// and salesperson selection.
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectSoDetail(MILELOR.Mobile.Model.PosOrderParam param);
        /// <summary>
        /// 2.6	批发销售退货数据上传    纯文本消息    
        /// 根据 时间、客户、产品、业务员 查询批发销售退货PDA订货数据
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectSsMaster(MILELOR.Mobile.Model.PosOrderParam param);

        /// <summary>
        /// Line item counterpart of SelectSsMaster. It takes the same PosOrderParam, so one filter
        /// serves the return headers and their lines.
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectSsDetail(MILELOR.Mobile.Model.PosOrderParam param);
        /// <summary>
        /// 2.16	批发销售收款数据上传    纯文本消息    
        /// 根据 时间、客户、产品、业务员 查询批发销售收款PDA订货数据
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectRiMaster(MILELOR.Mobile.Model.PosOrderParam param);

        /// <summary>
        /// Line item counterpart of SelectRiMaster. It takes the same PosOrderParam, so one filter
        /// serves the receipt headers and their lines.
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectRiDetail(MILELOR.Mobile.Model.PosOrderParam param);
        /// <summary>
        /// 取公司发炕表
        /// 报表功能（三）：公司发炕表   纯文本消息    
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectSaleGive(MILELOR.Mobile.Model.SaleGiveParam param);
        /// <summary>
        /// 取公司客户的当前余额，并在取完后修改服务器上的该客户余额（抵消本次销售单金额）
        /// 报表功能（六）：客户信用金额统计（并在取完数据之后修改该客户的信用余额）   纯文本消息   
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result CheckCustCreditamt(MILELOR.Mobile.Model.CheckCustCreditamtParam param);
        /// <summary>
        /// 取公司客户的禁售客户的列表
        /// 报表功能（八）：禁售客户   纯文本消息    
        /// </summary>
        public abstract MILELOR.Mobile.Model.Result SelectPfCustNotSale(MILELOR.Mobile.Model.CustNotSaleParam param);
        #endregion
    }
}
