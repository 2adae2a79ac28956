/*
 * Settles a POS bill by gathering every database change into one list of commands and running them
 * as a single MySQL transaction. It first checks the table's state, then queues removal of the
 * table's status row, inserts of new payments, deposit commands, the service-charge row, the bill
 * master insert or update and its charge totals. Only after that transaction commits does it run
 * the follow-up steps: resetting merged-table groups, updating the linked order's state and
 * clearing the order locks for the bill. Those later calls run one by one outside the transaction,
 * and their results never change the returned value.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.PosSale
{
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
          public bool SaveAccount(PosSaleParam posSaleParam)
            {
                 // strDeleteSql and temp are filled by reference in the delete step below; cmdList
                 // collects every command for the single transaction.
                 StringBuilder strDeleteSql = new StringBuilder();
                MySql.Data.MySqlClient.MySqlParameter[] temp = null;
                List<CommandInfo> cmdList = new List<CommandInfo>();
                string msg;
                // If the table state check fails, it returns false before any command is queued,
                // so nothing is written; the message from the check is dropped.
                if (!Manager.DeskRoomStatusManager.CheckDeskRoomState(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master.dr_no, out msg))
                {
                    return false;
                }
               
                #region 删除餐台状态
                bi_deskroom_statusParam bi_deskroom_statusDeleteParam = new bi_deskroom_statusParam();
                bi_deskroom_statusDeleteParam.softid = posSaleParam.master.softid;
                bi_deskroom_statusDeleteParam.branch_jg = posSaleParam.master.branch_jg;
                bi_deskroom_statusDeleteParam.dr_no = posSaleParam.master.dr_no;
                Manager.DeskRoomStatusManager.Delete(bi_deskroom_statusDeleteParam, ref strDeleteSql, ref temp);
                // The delete command is queued only when Delete handed back parameters; a null
                // temp means no status row is removed.
                if (temp != null)
                {
                    cmdList.Add(new CommandInfo(temp, strDeleteSql.ToStringEx()));
                }
                #endregion
                #region 付款方式

                // Formats the current time to whole seconds and parses it back, which drops any
                // fraction of a second; every payment added in this call gets this same oper_date.
                DateTime? date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").ToDateTimeEx();

                foreach (pos_pay pay in posSaleParam.posPays)
                {
                    pos_pay temppay = null;
                    // A payment is inserted only when it is flagged new and no row with the same
                    // softid, sheet_no and sheet_sort exists, so saving the same bill again does
                    // not add the payment twice.
                    if (pay.isNew )
                    {
                        if ( Manager.PosPayManager.Exists(pay.softid, pay.sheet_no, pay.sheet_sort) == false)
                        {

                            temppay = new pos_pay();
                            temppay.softid = pay.softid;
                            temppay.sheet_no = pay.sheet_no;
                            temppay.sheet_sort = pay.sheet_sort;
                            temppay.oper_date = date;
                            temppay.pay_type = pay.pay_type;
                            temppay.pay_way = pay.pay_way;
                            temppay.card_no = pay.card_no;
                            temppay.pay_amt = pay.pay_amt;
                            temppay.pay_memo = pay.pay_memo;
                            temppay.trade_no = pay.trade_no;
                            temppay.oper_id = pay.oper_id;
                            cmdList.Add(Manager.PosPayManager.Add(temppay, null));
                        }
                    }
                }



                #endregion

                #region 预约转正式

                DalPosDeposit Manager_deposit = new DalPosDeposit();
                pos_deposit deposit = new pos_deposit() { softid = posSaleParam.master.softid, sheet_no = posSaleParam.master.sheet_no };
                // When a deposit exists for this softid and sheet_no, its approval command is
                // queued in the same transaction as the rest of the settlement.
                if (Manager.PosDeposit.Exists(deposit))
                {
                    CommandInfo approvecmd = Manager.PosDeposit.GetApprovecmd(deposit);
                    cmdList.Add(approvecmd);
                }
                #region  餐厅预订新增预约单打印数据
                if (posSaleParam != null && posSaleParam.master != null)
                {
                    // "100" is the pay_way when there are no payments; otherwise the first
                    // payment's pay_way is used, e.g. payments [cash, card] give cash's value.
                    string pay_way = "100";
                    if (posSaleParam.posPays?.Count > 0)
                    {
                        pay_way = posSaleParam.posPays.FirstOrDefault()?.pay_way; // 支付方式
                    }
                    // ToDeposit returns a set of commands, and all of them are appended;
                    // print_time is 0, and pay_sheet_no and code_value are empty.
                    cmdList.AddRange(Manager.PosDepositTmp.ToDeposit(new pos_deposit()
                    {
                        softid = posSaleParam.softid,
                        sheet_no = posSaleParam.master.sheet_no,
                        pay_way = pay_way,
                        print_time = 0,
                        pay_sheet_no = string.Empty,
                        code_value = string.Empty
                    }));
                }
                #endregion

                #endregion
                #region 服务费/最低消费



                // The service and minimum-spend row is added only when none exists yet for this
                // sheet; an existing row is left as it is.
                if (posSaleParam != null && posSaleParam.saleDesk != null && posSaleParam.master != null
                    && !Manager.SaleDeskManager.Exist(posSaleParam.softid, posSaleParam.master.sheet_no))
                {
                    cmdList.Add(Manager.SaleDeskManager.Add(posSaleParam.saleDesk, "FC"));
                }

                #endregion

                #region  移除优惠消费单的支付处理

                CommandInfo summaster = null;
                if (posSaleParam != null && posSaleParam.master != null)
                {

                    // Inserts the bill master when absent, otherwise updates it, and queues the
                    // result only when a command was returned.
                    if (!Manager.MasterManager.Exist(posSaleParam.master.softid, posSaleParam.master.sheet_no))
                    {
                        summaster = Manager.MasterManager.Add(posSaleParam.master, DateTime.Now);
                        if (summaster != null)
                        {
                            cmdList.Add(summaster);
                        }
                    }
                    else
                    {
                        summaster = Manager.MasterManager.Update(posSaleParam.master, true,false);
                        if (summaster != null)
                        {
                            cmdList.Add(summaster);
                        }
                    }
                    // Adds up service, minimum-spend, cover and over-money charges, original and
                    // actual, and writes both totals onto the bill; a null charge counts as zero.
                    // The update is skipped when saleDesk is null, which the earlier block allows.
                    if (posSaleParam.saleDesk != null)
                    cmdList.Add(Manager.MasterManager.UpdateAmt(
                        posSaleParam.master.softid, posSaleParam.master.sheet_no,
                        (posSaleParam.saleDesk.service_org_amt ?? 0) + (posSaleParam.saleDesk.mincons_org_amt ?? 0) + (posSaleParam.saleDesk.cover_org_amt ?? 0) + (posSaleParam.saleDesk.overmoney_org_amt ?? 0),
                        (posSaleParam.saleDesk.service_amt ?? 0) + (posSaleParam.saleDesk.mincons_amt ?? 0) + (posSaleParam.saleDesk.cover_amt ?? 0) + (posSaleParam.saleDesk.overmoney_amt ?? 0)
                    ));
                }
                #endregion

                // All queued commands commit together or not at all; on failure the method returns
                // false and none of the follow-up steps run.
                if (DBHelperMySQL.NewExecuteSqlTran(cmdList))
                {
                    // 联台子台桌方式更改 少台
                     if (posSaleParam?.deskStatus?.main_flag == "4" || posSaleParam?.deskStatus?.main_flag == "5")
                       {
                        // The group's sheet number is escaped because it is placed straight into
                        // the SQL conditions below; null is treated as empty.
                        string unionSheetNo = MySql.Data.MySqlClient.MySqlHelper.EscapeString(posSaleParam.deskStatus.UniondeskSheetNo ?? string.Empty);
                        //已结账台数
                        if (DBHelperMySQL.GetCount("bi_deskroom_status", "unionsheetno='" + unionSheetNo + "' and main_flag='4'") <= 0)
                            { 
                              DBHelperMySQL.ExecuteSql("update bi_deskroom_status set uniondeskdeskdrno=null,uniondeskdeskdrname=null,main_flag='0' where unionsheetno='" + unionSheetNo + "'");
                            }
                         else if (DBHelperMySQL.GetCount("bi_deskroom_status", "unionsheetno='" + unionSheetNo + "' and main_flag='5'") <= 1)
                            { 
                                 DBHelperMySQL.ExecuteSql("update bi_deskroom_status set uniondeskdeskdrno=null,uniondeskdeskdrname=null,main_flag='0' where unionsheetno='" + unionSheetNo + "'");
                         }
                     }

                    #region  更新微信订单状态

                    if (posSaleParam != null && posSaleParam.master != null)
                    {


                        // Reads the master back after the commit to get its order_no; an empty
                        // order_no skips the update.
                        List<pos_master> itemmaster = Manager.MasterManager.Get(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.sheet_no);
                        string order_no = string.Empty;
                        if (itemmaster != null && itemmaster.Count > 0)
                        {
                            order_no = itemmaster.FirstOrDefault().order_no;
                        }
                        // Sets the linked order's state to "2"; the call's result is not checked.
                        if (!string.IsNullOrEmpty(order_no))
                            Manager.WXOrderManager.UpdateOrderState(posSaleParam.master.softid, posSaleParam.master.branch_jg, order_no, "2");


                    }

                    #endregion


                    #region    3.释放锁定的库存

                    //3. 清除点菜锁
                    msg = "";
                    // Removes all order locks for this sheet; msg is cleared first and its result
                    // is ignored, so the method still returns true.
                    Manager.OrderLockManager.OrderLock_DelAll(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.sheet_no, ref msg);
                    #endregion
                    return true;


                }
                return false;
            }
    }
}
