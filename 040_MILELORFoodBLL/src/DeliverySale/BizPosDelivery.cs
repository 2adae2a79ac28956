/*
 * Wraps the delivery-order (pos_wmtel) data calls for the POS and sends a socket notice after each
 * change. Comand is the entry point: it picks a handler from condition.bizType, and several
 * BizType values share one handler. Each write method (Insert, Update, DeliveryQuickPay,
 * DeliveryRetSale, DeliverySavaPay) follows the same order: run the data call, then send a
 * "BizPosDelivery|<method>" message with softid on the POS channel. Exceptions never leave these
 * methods; they come back as bResult false with errMsg set. The read methods send no notice.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeliveryModel;
using MILELOR.Utility;


namespace MILELOR.Food.BLL.DeliverySale
{
    public class BizPosDelivery : IBase<PosSaleParam, BizResult>
    {
        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(PosSaleParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // Only condition.posWmtel is stored. The notice below is sent only if Add returns
                // without throwing, and the Add result is copied into bResult as it is.
                bool bRet = Manager.WmtelManager.Add(condition.posWmtel);
                result.bResult = bRet;
                
                
                //发送通知信道
                this.SendSocketMessage1("BizPosDelivery|Insert", condition.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                // An exception from either the add or the notification ends up here. The message
                // goes back to the caller but, unlike the query methods below, is not logged.
                result.bResult = false;
                result.errMsg = ex.Message;
            }


            return result;
        }
        #endregion

        #region 业务处理
        /// <summary>
        /// 实现抽象类中执行请求方法  仅当有数据返回且参数中有bizType这个属性时使用，否则重写此方法实现
        /// </summary>
        /// <returns></returns>
        public override object Comand(PosSaleParam condition)
        {
            // Pairs of BizType values share a handler. For example, both 配送查询 and Query go to
            // Select_Wmtel, and both SavePayAccount and 配送挂单 go to DeliverySavaPay.
            switch (condition.bizType)
            {
                case BizType.配送获取表头流水 :
                    return this.GetMaxSaleDetail(condition.softid);
                case BizType.配送查询:
                case BizType.Query:
                    return this.Select_Wmtel(condition.posWmtel);
                case BizType.Edit:
                    return this.Update(condition);
                case BizType.PosSaleSearch:
                    // The sale search is done by a new BizPosSale instance, so it does not go
                    // through this class's methods.
                    return new PosSale.BizPosSale().GetDeliveryMasterLst(condition);
                case BizType.SavePayAccount:
                case BizType.配送挂单:
                    return this.DeliverySavaPay(condition);
                case BizType.RetDesk:
                case BizType.零售退货时回退配送门单:
                    return this.DeliveryRetSale(condition);
                case BizType.PosQuickPay:
                case BizType.pos销售小票快捷付款时更改配送门单状态:
                    return this.DeliveryQuickPay(condition);
                default:
                    // Any type not listed here, including plain inserts, goes to the base
                    // dispatcher.
                    return base.Comand(condition);
            }
        }
        #endregion

        public override BizResult Update(PosSaleParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // Same order as Insert: only posWmtel is written, and the notice is sent only
                // after the update returns without throwing.
                bool bRet = Manager.WmtelManager.Update(condition.posWmtel);
                result.bResult = bRet;


                //发送通知信道
                this.SendSocketMessage1("BizPosDelivery|Update", condition.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                // Exceptions from the update or the notice are turned into bResult false with the
                // message, without logging.
                result.bResult = false;
                result.errMsg = ex.Message;
            }


            return result;
        }

        /// <summary>
        /// 配送获取表头流水号
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public BizResult GetMaxSaleDetail(int softid)
        {
            BizResult result = new BizResult();
            try
            {
                // oResult holds whatever GetMaxFlowId returns for this softid. No notice is sent
                // because nothing changes.
                result.oResult = Manager.WmtelManager.GetMaxFlowId(softid);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDelivery), ex);
            }
            return result;
        }

        /// <summary>
        /// 配送单查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_wmtel> Select_Wmtel(pos_wmtel condition)
        {
            PageQueryResult<pos_wmtel> result = new PageQueryResult<pos_wmtel>();
            try
            {
                // The data layer returns a DataTable in dts. It is turned row by row into
                // pos_wmtel objects, and the page size is copied over.
                PageQueryResult list = Manager.WmtelManager.Select_Wmtel(condition);
                result.LstResult = list.dts.DataTableChangeList<pos_wmtel>();
                result.iPageSize = list.iPageSize;
                result.bResult = true;
            }

            catch (Exception ex)
            {
                // On failure LstResult is left unset, so callers must check bResult before reading
                // the list.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDelivery), ex);
            }
            return result;

        }

        /// <summary>
        /// pos销售小票快捷付款时更改配送门单状态
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult DeliveryQuickPay(PosSaleParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // The whole param goes to the data call. Its return value is not read, so success
                // simply means it did not throw.
                Manager.PosSale.DeliveryQuickPay(condition);
                result.bResult = true;
                //发送通知信道
                this.SendSocketMessage1("BizPosDelivery|DeliveryQuickPay", condition.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 零售退货时回退配送门单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult DeliveryRetSale(PosSaleParam condition)
        {

            BizResult result = new BizResult();
            try
            {
                // The result object is replaced by the one DeliveryRetSale returns for
                // condition.master, so bResult and errMsg come from the data layer. The notice is
                // still sent whenever that call does not throw, whatever its bResult is.
                result = Manager.PosSale.DeliveryRetSale(condition.master);
                //发送通知信道
                this.SendSocketMessage1("BizPosDelivery|DeliveryRetSale", condition.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                // Writes onto the result object that was in place when the exception was thrown,
                // and logs the exception.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDelivery), ex);
            }

            return result;

        }

        #region 门单挂单
        /// <summary>
        /// 门单挂单
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private BizResult DeliverySavaPay(PosSaleParam posSaleParam)
        {
            BizResult result = new BizResult();
            try
            {
                // Like DeliveryQuickPay: success means the call did not throw. The notice is sent
                // only after it returns.
                Manager.PosSale.DeliverySavaPay(posSaleParam);
                result.bResult = true;
                //发送通知信道
                this.SendSocketMessage1("BizPosDelivery|DeliverySavaPay", posSaleParam.softid.ToStringEx(), SocketAppKey.POS);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosDelivery), ex);
            }

            return result;

        }
        #endregion
    }
}
