using System.Collections.Generic;

using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 业务类：门店采购货管理
    /// </summary>
    public abstract class ICaiGouGuanLi
    {
        /// <summary>
        ///查询采购计划总单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectJhMaster(PosOrderParam param);
        /// <summary>
        /// 查询采购计划分单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectJhDetail(PosOrderParam param);

        /// <summary>
        /// 查询订单总单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectPoMaster(PosOrderParam param);
        /// <summary>
        /// 查询订单分单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectPoDetail(PosOrderParam param);
        /// <summary>
        /// 查询验收单总单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectPiMaster(PosOrderParam param);
        /// <summary>
        /// 查询验收单分单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectPiDetail(PosOrderParam param);
        /// <summary>
        /// 查询退货单总单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectRoMaster(PosOrderParam param);
        /// <summary>
        /// 查询退货单分单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectRoDetail(PosOrderParam param);
        /// <summary>
        /// 查询订单总单分单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result SelectPoMasterAndDetail(List<poUpdata> models);
        /// <summary>
        /// 查询验收单总单分单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result SelectPiMasterAndDetail(List<piUpdata> models);
        /// <summary>
        /// 查询退货单总单分单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public abstract Result SelectRoMasterAndDetail(List<roUpdata> models);

        /// <summary>
        /// 查询配送计划总单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectPlanMaster(PosOrderParam param);
        /// <summary>
        /// 查询配送计划分单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectPlanDetail(PosOrderParam param);

        /// <summary>
        /// 查询D供应商未审核账期信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectDMperiods(PosOrderParam param);

        /// <summary>
        /// 查询未审核收款记录总单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectDMQZZMaster(PosOrderParam param);

        /// <summary>
        /// 查询未审核收款记录详细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectDMQZZDetail(PosOrderParam param);
        /// <summary>
        /// 查询D供应商应付余额
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectTJBCBySup(PosOrderParam param);
         
        /// <summary>
        /// 查询门店调进补差总单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectTJBCMaster(PosOrderParam param);
        /// <summary>
        /// 查询门店调进补差详细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectTJBCDetail(PosOrderParam param);
         
        /// <summary>
        /// 获取采购入库明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectCGRKDetail(PosOrderParam param);
         
        /// <summary>
        /// 查询门店合同单号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectPactItem(PosOrderParam param);
        /// <summary>
        /// 查询调拨折异损报溢单总单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectLYTJBCMaster(PosOrderParam param);
        /// <summary>
        /// 查询调拨折异损报溢单详细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectLYTJBCDetail(PosOrderParam param);
    }
}
