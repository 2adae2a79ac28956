/*
 * Saves a POS sale order by gathering SQL commands into one list and running them together in a
 * single transaction through DbHelper.NewExecuteSqlTran. A desk-room state check runs first, and
 * the method returns false at once if it fails. The queued commands clear the desk-room status,
 * add new payments, approve and convert deposits, add the sale-desk row if it is missing, insert
 * or update the master row and then update its amounts. The existence checks run before the
 * transaction starts. The WeChat order-state update and the order-lock release run only after a
 * successful commit and sit outside that transaction.
 */
namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data.SqlClient;
    using global::System.Linq;
    using global::System.Text;
    using MILELOR.DBUtility;
    using MILELOR.Food.Model;
    using MILELOR.Utility;

    /// <summary>
    /// 点菜点击下单提交方法(从Weixin直接转)
    /// </summary>
    public partial class DalPosSale : PosSaleCommon, Interface.IDalPosSale
    {
        /// <summary>
        /// 保存订单到POS
        /// </summary>
        /// <param name="posSaleParam">订单参数</param>
        /// <returns>True成功False失败</returns>
        public bool SaveAccount(PosSaleParam posSaleParam)
        {
            Log.WriteDebug(this.GetType(), "softid:" + posSaleParam.master.softid);

            // strSql and paras are filled by reference in the Delete call below and read back
            // right after it.
            StringBuilder strSql = new StringBuilder();

            SqlParameter[] paras = null;

            List<CommandInfo> cmdInfoList = new List<CommandInfo>();

            DbHelper dbHelper = new DbHelper(posSaleParam.master.softid);

            ////POS前置状态检查
            string errorMessage;
            // The error message returned by the check is not used, so callers only ever see false.
            if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master.dr_no, out errorMessage))
            {
                return false;
            }

            ////POS-STATUS调整
            bi_deskroom_statusParam bi_deskroom_statusParam = new bi_deskroom_statusParam()
            {
                softid = posSaleParam.master.softid,
                branch_jg = posSaleParam.master.branch_jg,
                dr_no = posSaleParam.master.dr_no
            };

            // Delete writes its SQL and parameters into strSql and paras; the command is queued
            // only when parameters were produced.
            Manager.DeskRoomStatusManager.Delete(bi_deskroom_statusParam, ref strSql, ref paras);
            if (paras != null)
            {
                cmdInfoList.Add(new CommandInfo(strSql.ToStringEx(), paras));
            }

            // Formatting to this pattern drops fractional seconds, so 12:30:45.678 is stored as
            // 12:30:45 on every new payment row.
            DateTime? currentTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").ToDateTimeEx();

            pos_pay pos_pay = null;

            foreach (var item in posSaleParam.posPays)
            {
                // Only payments flagged as new through IParam are considered, and a row is added
                // only if softid, sheet_no and sheet_sort are not already present, so resubmitting
                // the same payment does not duplicate it.
                if (((IParam)item).isNew)
                {
                    ////不存在就新增
                    if (!Manager.PosPayManager.Exists(item.softid, item.sheet_no, item.sheet_sort))
                    {
                        pos_pay = new pos_pay();
                        pos_pay.softid = item.softid;
                        pos_pay.sheet_no = item.sheet_no;
                        pos_pay.sheet_sort = item.sheet_sort;
                        pos_pay.oper_date = currentTime;
                        pos_pay.pay_type = item.pay_type;
                        pos_pay.pay_way = item.pay_way;
                        pos_pay.card_no = item.card_no;
                        pos_pay.pay_amt = item.pay_amt;
                        pos_pay.pay_memo = item.pay_memo;
                        pos_pay.trade_no = item.trade_no;
                        pos_pay.oper_id = item.oper_id;
                        // The command is only built here; nothing is written until the transaction
                        // runs.
                        cmdInfoList.Add(Manager.PosPayManager.Add(pos_pay, null));
                    }
                }
            }

            pos_deposit pos_deposit = new pos_deposit()
            {
                softid = posSaleParam.master.softid,
                sheet_no = posSaleParam.master.sheet_no
            };

            // An existing deposit for this sheet gets an approve command queued alongside the
            // sale.
            if (Manager.PosDeposit.Exists(pos_deposit))
            {
                CommandInfo cmdInfo = Manager.PosDeposit.GetApprovecmd(pos_deposit);
                cmdInfoList.Add(cmdInfo);
            }

            if (posSaleParam != null && posSaleParam.master != null)
            {
                // With no payments the pay way defaults to "100"; otherwise the first payment's
                // pay_way is used, which can be null if that item is null.
                string pay_way = "100";
                if (posSaleParam.posPays?.Count > 0)
                {
                    pay_way = posSaleParam.posPays.FirstOrDefault()?.pay_way;   //逻辑上除了押金单都不会超过1个付款方式
                }

                // ToDeposit may return several commands, so they are appended with AddRange; its
                // softid comes from posSaleParam rather than from master.
                cmdInfoList.AddRange(Manager.PosDepositTmp.ToDeposit(new pos_deposit()
                {
                    softid = posSaleParam.softid,
                    sheet_no = posSaleParam.master.sheet_no,
                    pay_way = pay_way,
                    print_time = 0,
                    pay_sheet_no = string.Empty,
                    code_value = string.Empty
                }));
            }

            //添加异常数据检查
            if (posSaleParam != null && posSaleParam.saleDesk != null && posSaleParam.master != null
     && !Manager.SaleDeskManager.Exist(posSaleParam.softid, posSaleParam.master.sheet_no))
            {
              // The sale-desk row is added only when desk data was supplied and no row exists yet
              // for this sheet.
              cmdInfoList.Add(Manager.SaleDeskManager.Add(posSaleParam.saleDesk, "FC"));
            }

            CommandInfo cmdInfoMaster = null;
            if (posSaleParam != null && posSaleParam.master != null)
            {
                // A new sheet gets an insert stamped with the current time; an existing one gets
                // an update, and either command is queued only if it is not null.
                if (!Manager.MasterManager.Exist(posSaleParam.master.softid, posSaleParam.master.sheet_no))
                {
                    cmdInfoMaster = Manager.MasterManager.Add(posSaleParam.master, DateTime.Now);
                    if (cmdInfoMaster != null)
                    {
                        cmdInfoList.Add(cmdInfoMaster);
                    }
                }
                else
                {
                    cmdInfoMaster = Manager.MasterManager.Update(posSaleParam.master, true, false);
                    if (cmdInfoMaster != null)
                    {
                        cmdInfoList.Add(cmdInfoMaster);
                    }
                }

                // A null part, or missing desk data, counts as zero. For example, 10 + 0 + 5 +
                // null gives 15.
                decimal? realChange = (posSaleParam.saleDesk?.service_amt ?? 0) + (posSaleParam.saleDesk?.mincons_amt ?? 0) + (posSaleParam.saleDesk?.cover_amt ?? 0) + (posSaleParam.saleDesk?.overmoney_amt ?? 0);
                // The original amounts are summed the same way from the *_org_amt fields, for
                // example 12 + 0 + 0 + 3 gives 15.
                decimal? orgChange = (posSaleParam.saleDesk?.service_org_amt ?? 0) + (posSaleParam.saleDesk?.mincons_org_amt ?? 0) + (posSaleParam.saleDesk?.cover_org_amt ?? 0) + (posSaleParam.saleDesk?.overmoney_org_amt ?? 0);

                // This is queued after the master insert or update so that, within the
                // transaction, it acts on a row that already exists.
                cmdInfoList.Add(Manager.MasterManager.UpdateAmt(posSaleParam.master.softid, posSaleParam.master.sheet_no, orgChange, realChange));
            }

            bool isComplete = false;
            // Every queued command succeeds or fails together; on failure the method returns false
            // and none of the follow-up steps run.
            if (dbHelper.NewExecuteSqlTran(cmdInfoList))
            {
                isComplete = true;
                ////POS支付成功后更新微信订单状态
                if (posSaleParam != null && posSaleParam.master != null)
                {
                    // The master row is read back after the commit to find the order number it
                    // carries.
                    List<pos_master> posMasterList = Manager.MasterManager.Get(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.sheet_no);

                    string orderNo = string.Empty;
                    if (posMasterList != null && posMasterList.Count > 0)
                    {
                        orderNo = posMasterList.FirstOrDefault().order_no;
                    }

                    if (!string.IsNullOrEmpty(orderNo))
                    {
                        // The WeChat order is set to state "2" only when an order number was
                        // found; a master row without one is left alone.
                        Manager.WXOrderManager.UpdateOrderState(posSaleParam.master.softid, posSaleParam.master.branch_jg, orderNo, "2");
                    }
                }

                ////更新订单锁定的状态
                string msg = "";
                // The result message is ignored, so a failed lock release does not change the
                // return value.
                Manager.OrderLockManager.OrderLock_DelAll(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.sheetNo, ref msg);
            }
            else
            {
                isComplete = false;
            }

            return isComplete;
        }
    }
}
