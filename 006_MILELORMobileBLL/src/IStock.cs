using System;
using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IStock
    {
        /// <summary>
        /// 查询库存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result Select(jxc_stockParam param);

        /// <summary>
        /// 查询实时库存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectShiShiStock(jxc_stockParam param);

        /// <summary>
        /// 查询某单品，门店库存量
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result GetStockQty(jxc_stockParam param);

        /// <summary>
        /// 查询门店单据，汇总供应商库存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectSupStockSum(selStockParam param);

        /// <summary>
        /// 单品明细查询（多门店单品）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectStock(selStockParam param);

        /// <summary>
        /// 查询门店，单品汇总供应商库存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectStockSum(selStockParam param);

        /// <summary>
        /// 前台销售库存查询（含品牌汇总库存）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelQianTaiSaleStockSumReport(QianTaiSelReportParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 查询调拨单主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectKcdbMaster(PosOrderParam param);

        /// <summary>
        /// 查询调拨单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectKcdbDetail(PosOrderParam param);

        /// <summary>
        /// 查询配货单主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectPjdbMaster(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 查询配货单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectPjdbDetail(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 查询其他入库库存事务
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectQtcrkTrans(string param);

        /// <summary>
        /// 查询其他入库单主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectQtcrkMaster(PosOrderParam param);

        /// <summary>
        /// 查询其他入库单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract SelReturnResult<List<ic_t_inout_store_detail>> SelectQtcrkDetail(PosOrderParam param);
        
        /// <summary>
        /// 查询盘点单主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectPmMaster(PosOrderParam param);

        /// <summary>
        /// 查询盘点单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelectPmDetail(PosOrderParam param);

        /// <summary>
        /// 根据前台传来的库存修改更新明细表以及主表
        /// </summary>
        /// <param name="models">前台传来的库存</param>
        /// <returns>返回的错误代码</returns>
        public abstract Result SelectKcdbMasterAndDetail(List<kcUpdata> models);
        
        /// <summary>
        /// 实时库存查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelShiShiStockList(ssStockParam param);
        
        /// <summary>
        /// 库存批号查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public abstract Result SelStockList(ssStockParam param);

        /// <summary>
        /// Batch query; its parameter shape is fixed by batchParam.
        /// </summary>
        public virtual Result GetBatch(batchParam param) { throw new NotImplementedException("不存在此接口"); }
        
        /// <summary>
        /// 成本调整查询主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectCostChangesMaster(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 成本调整查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectCostChangesDetail(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 入库单查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectRuKu(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }
        
        /// <summary>
        /// 盘存单主表查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectPCMaster(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }

        /// <summary>
        /// 盘存单,明细查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public virtual Result SelectPCDetail(PosOrderParam param) { throw new NotImplementedException("不存在此接口"); }

    }
}
