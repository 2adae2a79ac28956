/*
 * Runs point-of-sale order sheets: placing orders, repricing their lines, applying discounts,
 * settling and reversing bills, locking orders and querying sheets, mostly by passing a
 * PosSaleParam to the Manager layer. Comand routes each bizType to one of the methods here. Insert
 * and IOSAndroidInsert take the order path: they check the table for mobile sources, reprice every
 * line through GetPosdetailList, apply Discount when the master carries a discount, save through
 * the manager, then post a "sheet_no:" message to the printer socket. The single VipManager field
 * is shared by the pricing, discount and quick-pay code. Most methods catch exceptions and return
 * bResult false with the exception message in errMsg.
 */
using MILELOR.DBUtility;
using MILELOR.Food.BLL.ItemInfo;
using MILELOR.Food.Model;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.Static;
using MILELOR.Food.MobleSYUtility;
using MILELOR.Utility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Utils = MILELOR.Utility.Utils;

namespace MILELOR.Food.BLL.PosSale
{
    /// <summary>
    /// Results come back as BizResult or PageQueryResult objects. bResult false marks failure, and
    /// errMsg holds either the exception message or a fixed user-facing text. Several success paths
    /// also use errMsg or oResult as a data carrier, so callers must read them per operation.
    /// </summary>
    public class BizPosSale : IBase<PosSaleParam, BizResult>
    {
        /// <summary>
        /// One VipManager per instance, used for member lookup (SelectVip) and points calculation
        /// (GetVipIntegral) in repricing, Discount and QuickPay. Discount also binds this
        /// instance's GetVipIntegral into the static delegate, but only while that delegate is
        /// null, so the binding stays with whichever instance registered first.
        /// </summary>
        private MILELOR.Food.BLL.ZalmeRia.VipInfo.VipManager vip = new MILELOR.Food.BLL.ZalmeRia.VipInfo.VipManager();
        /// <summary>
        /// 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public BizResult UpdatePayAmt(PosSaleParam param)
        {

            // Passes softid, sheetNo and DepositAmt straight to MasterManager.UpdatePayAmt and
            // returns its boolean. Unlike most methods here, a failure is not written to the log;
            // only bResult false and the exception message are returned.
            BizResult bizRes = new BizResult();

            try
            {
                bizRes.bResult =Manager.MasterManager.UpdatePayAmt(param.softid,param.sheetNo,param.DepositAmt);
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
            }

            return bizRes;
        }
        /// <summary>
        /// 正常点菜下单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Insert(PosSaleParam condition)
        {
            // Takes one of three paths. Sources reported as IOS or Android first have the table
            // and sheet number checked and a table status row created if needed. Source "DCB" is
            // handed to the manager's IOSAndroidInsert and returns early. Every other source is
            // repriced, discounted and saved through Manager.PosSale.Insert. Any exception becomes
            // bResult false with its message.
            BizResult bizRes = new BizResult();
            try
            {
                // Holds the source text. It prefixes the debug lines and becomes dr_memo on a
                // newly created table row. On the DCB path it is reused as the out parameter that
                // receives the manager's result code.
                string log = condition.master.pos_frm;
                if (condition.master != null && !string.IsNullOrWhiteSpace(condition.master.pos_frm))
                {
                    // The uppercase comparison makes the match case-insensitive. "IOS" must match
                    // exactly, while any source containing "ANDROID" qualifies; for example
                    // "Android-Pad" becomes "ANDROID-PAD" and matches.
                    if (condition.master.pos_frm.ToUpper() == "IOS" || condition.master.pos_frm.ToUpper().Contains("ANDROID"))
                    {
                        Log.WriteDebug(typeof(BizPosSale), log + "落单，第一步");

                        // Both checks return before anything is written. The sheet number is only
                        // required on this mobile branch; the DCB and default paths do not check
                        // it here.
                        if (condition.saleDesk == null || string.IsNullOrWhiteSpace(condition.saleDesk.dr_no))
                        {
                            bizRes.bResult = false;
                            bizRes.errMsg = "桌台编号为空！";
                            return bizRes;
                        }
                        if (string.IsNullOrWhiteSpace(condition.master.sheet_no))
                        {
                            bizRes.bResult = false;
                            bizRes.errMsg = "单号为空！";
                            return bizRes;
                        }
                        Log.WriteDebug(typeof(BizPosSale), log + "落单，第二步 sheet_no：" + condition.master.sheet_no);

                        // The section number is fetched before the table check so the same value
                        // can go both into a newly created table row and into master.sect_no
                        // further down.
                        string sect_no = Manager.SectInfo.GetSect(condition.master.softid);


                        // The status lookup key mixes sources: softid and dr_no come from
                        // saleDesk, while the branch comes from master.
                        bi_deskroom_statusParam para = new bi_deskroom_statusParam();
                        para.softid = condition.saleDesk.softid;
                        para.branch_jg = condition.master.branch_jg;
                        para.dr_no = condition.saleDesk.dr_no;

                        bi_deskroom_statusParam deskRoom = Manager.DeskRoomStatus.GetDeskStatus(para);

                        Log.WriteDebug(typeof(BizPosSale), log + "落单，第三步 sheet_no：" + (deskRoom == null ? ("桌台为空") : (deskRoom.desk_status)));


                        // A table with no status row, or a status row with a blank status, gets a
                        // new row through BizDeskRoomStatus.Insert. A table that already has a
                        // status is left untouched and the order goes on to be saved against it.
                        if (deskRoom == null || string.IsNullOrWhiteSpace(deskRoom.desk_status))
                        {

                            bi_deskroom_statusParam deskEntity = new bi_deskroom_statusParam();

                            deskEntity.softid = condition.master.softid;
                            deskEntity.man_nums = condition.saleDesk.man_nums;
                            deskEntity.bizType = BizType.INSERT;
                            deskEntity.woman_nums = 0;
                            deskEntity.child_nums = 0;
                            deskEntity.desk_date = DateTime.Now;
                            deskEntity.dr_memo = log;
                            deskEntity.dr_no = condition.saleDesk.dr_no;
                            // The new row takes status "BC" and lock "1". Headcount comes from
                            // saleDesk.man_nums and is written to both man_nums and people_nums,
                            // with woman and child counts zero. Its sheet_no comes from saleDesk,
                            // not master.
                            deskEntity.desk_status = "BC";
                            deskEntity.sheet_no = condition.saleDesk.sheet_no;
                            deskEntity.people_nums = condition.saleDesk.man_nums;
                            deskEntity.dr_lock = "1";//WW,CC
                            deskEntity.sect_no = sect_no;
                            deskEntity.branch_jg = condition.master.branch_jg;
                            deskEntity.jh_no = condition.master.jh_no;
                            deskEntity.oper_txt = DateTimeEx.GetNowDate;
                            deskEntity.oper_id = condition.master.oper_id;
                            deskEntity.order_amt = condition.master.order_amt;
                            // A row can exist with a blank status. In that case its maindr_no and
                            // main_flag are carried into the new row instead of being lost.
                            if (deskRoom != null)
                            {
                                deskEntity.maindr_no = deskRoom.maindr_no;
                                deskEntity.main_flag = deskRoom.main_flag;
                            }
                            Log.WriteDebug(typeof(BizPosSale), condition.saleDesk.sheet_no + "," + condition.master.sheet_no + ";json=" + JsonHelp.ToString(deskEntity));
                            // bizRes is replaced by the table insert's result. If that succeeds,
                            // the object carries on and later steps overwrite its bResult.
                            bizRes = new BizDeskRoomStatus().Insert(deskEntity);


                            Log.WriteDebug(typeof(BizPosSale), log + "落单，第四步 :" + JsonHelp.ToString(bizRes));
                            // When the table insert fails, the manager's message is replaced by a
                            // fixed "add table failed" text and the order is not saved.
                            if (!bizRes.bResult)
                            {
                                bizRes.bResult = false;
                                bizRes.errMsg = "添加桌台失败！";

                                return bizRes;
                            }
                        }


                        Log.WriteDebug(typeof(BizPosSale), log + " 落单：" + sect_no);


                        // A section number sent by the caller takes precedence; the looked-up one
                        // only fills a blank.
                        if (string.IsNullOrWhiteSpace(condition.master.sect_no))
                        {
                            condition.master.sect_no = sect_no;
                        }



                    }
                }


                // Exact, case-sensitive comparison, unlike the IOS/Android check above. A null
                // source simply fails it.
                if (condition.master.pos_frm == "DCB")
                {
                    // sign_time is read into both the master and the table entry from stored data
                    // before repricing, so client values for it are replaced.
                    condition.master.sign_time = Manager.MasterManager.Getsign_time(condition.master.sheet_no, condition.master.softid);
                    condition.saleDesk.sign_time = Manager.DeskRoomStatusManager.Getsign_time(condition.master.sheet_no, condition.master.softid);
                    condition.master.vip_no = "-1";//设置成-1 前置机不让创建会员

                    // ISPOS false means a table number that cannot be resolved does not stop
                    // repricing. The returned list is ignored because the lines are changed in
                    // place.
                    GetPosdetailList(condition, condition.master.sheet_no, false);
                    // Result code "1000" means success. With "1001", each returned item is
                    // appended to errMsg as name, colon and odd_qty as an integer; for example an
                    // item "Soup" with odd_qty 2.0 adds "Soup:2,". No discount is applied and no
                    // printer message is sent on this path.
                    List<bi_itemnothingParam> itemnothingList = Manager.PosSale.IOSAndroidInsert(condition, out log, true);
                    if (log == "1001")
                    {
                        bizRes.errMsg = "超过沽清菜品：";
                        for (int i = 0; i < itemnothingList.Count; i++)
                        {
                            bizRes.errMsg = bizRes.errMsg + itemnothingList[i].item_name + ":" + Utils.ToIntEx(itemnothingList[i].odd_qty) + ",";
                        }
                    }

                    // Any code other than "1000", including "1001", yields bResult false.
                    if (log == "1000")
                    {
                        bizRes.bResult = true;
                    }
                    else
                    {
                        bizRes.bResult = false;
                    }
                    return bizRes;
                }



                // A single stopwatch is reset and restarted for each of the three timed steps
                // (sign time, repricing, save), and each duration is written to the debug log with
                // the sheet number.
                Stopwatch sw = new Stopwatch();
                sw.Reset();
                sw.Start();
                condition.master.sign_time = Manager.MasterManager.Getsign_time(condition.master.sheet_no, condition.master.softid);
                sw.Stop();
                Log.WriteDebug(typeof(BizPosSale), string.Format(" condition.master.sign_time,{0}单号:{1}耗时{2}豪秒", Environment.NewLine, condition.master.sheet_no, sw.Elapsed.TotalMilliseconds));

                /**************菜品******************************/
                #region 菜品

                sw.Reset();
                sw.Start();
                // ISPOS true: if no table number can be resolved, GetPosdetailList returns null
                // before touching any line, so the lines are saved with the prices the client
                // sent.
                GetPosdetailList(condition, condition.master.sheet_no, true);
                sw.Stop();
                Log.WriteDebug(typeof(BizPosSale), string.Format("方法：Insert.GetPosdetailList,{0}单号:{1}耗时{2}豪秒", Environment.NewLine, condition.master.sheet_no, sw.Elapsed.TotalMilliseconds));
                #endregion

                //计算折扣
                if (condition.master != null && condition.master.discount > 0)
                {
                    // Runs after repricing so discount schemes work on the recalculated real
                    // amounts, and only when the master's discount is above zero.
                    Discount(condition);
                }

                sw.Reset();
                sw.Start();

                bizRes.bResult = Manager.PosSale.Insert(condition);
                sw.Stop();
                Log.WriteDebug(typeof(BizPosSale), string.Format("方法：Insert.Insert,{0}单号:{1}耗时{2}豪秒", Environment.NewLine, condition.master.sheet_no, sw.Elapsed.TotalMilliseconds));


                #region 打印之类处理
                // A false result from the manager is reported as table data having changed, and
                // the full request is logged as JSON. On success, a "sheet_no:<sheet>" message
                // goes to the printer socket for the softid and branch.
                if (!bizRes.bResult)
                {
                    bizRes.errMsg = "操作桌台数据已经发生变化，系统将自动刷新数据!";
                    Log.WriteLog(typeof(BizPosSale), "Insert:操作桌台数据已经发生变化，系统将自动刷新数据!参数：" + JsonHelp.ToString(condition));
                }
                else
                {
                    //将消息发送到MQ
                    SendSocketMessage1("sheet_no:" + condition.master.sheet_no, Utils.ToStringEx(condition.master.softid), condition.master.branch_jg, SocketAppKey.Printer);
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Covers every step above, including exceptions raised inside GetPosdetailList and
                // Discount, which have no handling of their own.
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
            }
            return bizRes;
        }


        /// <summary>
        /// 线上点菜下单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_itemnothingParam> IOSAndroidInsert(PosSaleParam condition)
        {
            // Online ordering path. Unlike Insert, it refuses a table without an open status
            // instead of creating one. It always overrides member number and discount from stored
            // data before saving. bResult is true whenever the manager call returns, so the
            // outcome code in sErrCode must be checked by the caller.
            PageQueryResult<bi_itemnothingParam> bizRes = new PageQueryResult<bi_itemnothingParam>();
            try
            {
                string log = string.Empty;
                // Source text used only as the prefix of the debug lines; the out parameter uses
                // the separate variable log.
                string pos_frmLog = condition.master.pos_frm;
                if (condition.master != null && !string.IsNullOrWhiteSpace(condition.master.pos_frm))
                {
                    if (condition.master.pos_frm.ToUpper() == "IOS" || condition.master.pos_frm.ToUpper().Contains("ANDROID"))
                    {
                        Log.WriteDebug(typeof(BizPosSale), pos_frmLog + "落单，第一步");

                        if (condition.saleDesk == null || string.IsNullOrWhiteSpace(condition.saleDesk.dr_no))
                        {
                            bizRes.bResult = false;
                            bizRes.errMsg = "桌台编号为空！";
                            return bizRes;
                        }
                        if (string.IsNullOrWhiteSpace(condition.master.sheet_no))
                        {
                            bizRes.bResult = false;
                            bizRes.errMsg = "单号为空！";
                            return bizRes;
                        }
                        Log.WriteDebug(typeof(BizPosSale), pos_frmLog + "落单，第二步 sheet_no：" + condition.master.sheet_no);

                        string sect_no = Manager.SectInfo.GetSect(condition.master.softid);


                        bi_deskroom_statusParam para = new bi_deskroom_statusParam();
                        para.softid = condition.saleDesk.softid;
                        para.branch_jg = condition.master.branch_jg;
                        para.dr_no = condition.saleDesk.dr_no;

                        bi_deskroom_statusParam deskRoom = Manager.DeskRoomStatus.GetDeskStatus(para);

                        Log.WriteDebug(typeof(BizPosSale), pos_frmLog + "落单，第三步 sheet_no：" + (deskRoom == null ? ("桌台为空") : (deskRoom.desk_status)));


                        // A missing status row or a blank status rejects the order with a "refresh
                        // table status" message; nothing is created.
                        if (deskRoom == null || string.IsNullOrWhiteSpace(deskRoom.desk_status))
                        {
                            bizRes.bResult = false;
                            bizRes.errMsg = "桌台不是开台状态，请刷新桌台状态！";
                            return bizRes;
                        }


                        Log.WriteDebug(typeof(BizPosSale), pos_frmLog + " 落单：" + sect_no);


                        if (string.IsNullOrWhiteSpace(condition.master.sect_no))
                        {
                            condition.master.sect_no = sect_no;
                        }

                        // The value "-1" asks for the stored sign time. If the lookup comes back
                        // blank, "-1" is kept as the value.
                        if (condition.master.sign_time == "-1")
                        {
                            string sign_time = Manager.MasterManager.Getsign_time(condition.master.sheet_no, condition.master.softid);
                            if (!string.IsNullOrWhiteSpace(sign_time))
                            {
                                condition.master.sign_time = sign_time;
                            }
                        }
                    }
                }



                // This placeholder lasts only until the stored member number replaces it after
                // repricing. Repricing itself reads the member from the stored master, not from
                // this field.
                condition.master.vip_no = "-1";//设置成-1 前置机不让创建会员，
                #region 菜品备注 参数重置
                // Every taste row's org_range is reset from its add_range through Utils.ToDecimal,
                // so org_range no longer carries whatever the client sent.
                if (condition.posTastes != null && condition.posTastes.Count > 0)
                {
                    foreach (pos_detailtaste item in condition.posTastes)
                    {
                        item.org_range = Utils.ToDecimal(item.add_range);
                    }
                }
                #endregion




                #region 套餐子项数量为0时，默认可以是-1

                // Keeps only lines with quantity above zero; lines sent with 0 or -1 are removed
                // before pricing and saving. A null list stays null because of the
                // null-conditional call.
                condition.details = condition.details?.FindAll(x => x.sub_qty > 0); ;//套餐子菜品
                #endregion



                #region 套餐加菜 ？？？
                // For each remaining line that has nested posDetails, each nested row's org_range
                // is set to its add_range.
                if (condition.details != null && condition.details.Count > 0)
                {
                    for (int j = 0; j < condition.details.Count; j++)
                    {
                        if ((condition.details[j].posDetails != null && condition.details[j].posDetails.Count > 0))
                        {
                            foreach (var items in condition.details[j].posDetails)
                            {
                                items.org_range = items.add_range;
                            }
                        }
                    }
                }

                #endregion


                // ISPOS false: when no table number resolves, repricing still runs using
                // master.dr_no.
                GetPosdetailList(condition, condition.master.sheet_no, false);
                condition.master.vip_no = Manager.MasterManager.GetVip_No(condition.master.sheet_no, condition.master.softid);//重新赋值
                                                                                                                              //重新计算整单折扣
                condition.master.discount = Manager.MasterManager.GetDiscount(condition.master.sheet_no, condition.master.softid);
                // The discount was just re-read from the stored master, so a discount sent by the
                // client is not used. Discount runs only when the stored value is above zero.
                if (condition.master != null && condition.master.discount > 0)
                {
                    Discount(condition);
                }
                // The manager returns the item list for LstResult and writes its result code into
                // log, which is copied to sErrCode.
                bizRes.LstResult = Manager.PosSale.IOSAndroidInsert(condition, out log, true);
                bizRes.sErrCode = log;
                bizRes.bResult = true;
                #region 打印之类处理
                //将消息发送到MQ
                SendSocketMessage1("sheet_no:" + condition.master.sheet_no, Utils.ToStringEx(condition.master.softid), condition.master.branch_jg, SocketAppKey.Printer);
                #endregion

            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
            }
            return bizRes;
        }
      

        /// <summary>
        /// 获取账单流水
        /// </summary>
        /// <returns></returns>
        public BizResult GetSheetFlow(int softid, string branchNo, string sheetNo)
        {
            // Hands softid, branch and sheet number to the manager and returns its result object
            // unchanged in oResult.
            BizResult bizRes = new BizResult();
            try
            {

                bizRes.oResult = Manager.PosSale.GetSheetFlow(softid, branchNo, sheetNo);
                bizRes.bResult = true;
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }

            return bizRes;
        }

        /// <summary>
        /// 获取账单流水
        /// </summary>
        /// <returns></returns>
        public BizResult GetPassTimeSheetNo(PosSaleParam condition)
        {
            // Queries by softid and operDate. Unlike GetSheetFlow, the result is serialized to a
            // JSON string before it is placed in oResult.
            BizResult bizRes = new BizResult();
            try
            {

                bizRes.oResult = JsonHelp.ToString(Manager.PosSale.GetPassTimeSheetNo(condition.softid, condition.operDate));
                bizRes.bResult = true;
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }

            return bizRes;
        }

        /// <summary>
        /// 智鼎vip类型转_ctxvip类型
        /// </summary>
        /// <param name="vipType"></param>
        private string ZDVipTypeToCTX(string vipType)
        {
            //增加默认vip
            return "000";
        }

        #region 表转换
        /// <summary>
        /// 
        /// </summary>
        /// <param name="param"></param>
        /// <param name="sheet_no"></param>
        /// <param name="ISPOS"></param>
        /// <param name="vip_no"></param>
        /// <param name="zdvipInfo"></param>
        /// <returns></returns>
        public List<pos_detail> GetPosdetailList(PosSaleParam param, string sheet_no, bool ISPOS = false, string vip_no = "", ZDVipInfo zdvipInfo = null)
        {
            #region 桌台

            // Filled by reference with the time that Getdr_no finds for the table. It becomes
            // saleDesk.sign_time only when a table number is found.
            string dateTime = string.Empty;
            string dr_Num = Manager.DeskRoomStatusManager.Getdr_no(param.master.sheet_no, param.master.softid, param.master.dr_no, ref dateTime);
            #endregion

            // saleDesk starts with the master's table number. A number found by Getdr_no overrides
            // both saleDesk and master, so every line below is stamped with the resolved table.
            param.saleDesk.dr_no = param.master.dr_no;
            if (!string.IsNullOrEmpty(dr_Num))
            {
                param.saleDesk.dr_no = dr_Num;
                param.saleDesk.sign_time = dateTime;
                param.master.dr_no = dr_Num;
            }
            else
            {
                // With ISPOS true, an unresolved table ends repricing with null and no line is
                // changed. With ISPOS false, pricing continues on master.dr_no.
                if (ISPOS)
                {
                    return null;
                }
            }

            // The member number is resolved in this order: a vip_no passed in; otherwise, if
            // zdvipInfo is given, the prefix "智鼎:" followed by its card_id (card "A1" gives
            // "智鼎:A1"); otherwise the vip_no of the stored master for this sheet.
            if (zdvipInfo != null)
            {
                if (string.IsNullOrEmpty(vip_no))
                {
                    vip_no = "智鼎:" + zdvipInfo.card_id;
                }
            }
            else if (string.IsNullOrEmpty(vip_no))
            {
                pos_master master = Manager.MasterManager.Get(param.softid, sheet_no);
                if (master != null)
                {
                    vip_no = master.vip_no;
                }
            }

            // A stored member number of "-" is treated as no member, so no member type is set and
            // no points are calculated.
            if (vip_no == "-")
            {
                vip_no = string.Empty;
            }

            vip_infoParam vipInfo = null;

            string vipType = string.Empty;//会员类型

            bool isIntegral = false;

            // For an external card, the member type comes from ZDVipTypeToCTX, which returns "000"
            // whatever card type it is given. Points apply when is_integral is "1".
            if (zdvipInfo != null)
            {
                if (!string.IsNullOrEmpty(vip_no))
                {
                    vipType = ZDVipTypeToCTX(zdvipInfo.card_type);//智鼎vip转换_ctx的vip类型
                    isIntegral = zdvipInfo.is_integral == "1" ? true : false;
                }
            }
            else
            {
                // The local member is looked up even when vip_no is empty, but its type and points
                // flag are taken only when vip_no is set. vipInfo is later passed to the points
                // calculation as it stands.
                vipInfo = vip.SelectVip(param.softid, vip_no, param.BranchNo);
                if (vipInfo != null && !string.IsNullOrEmpty(vip_no))
                {
                    vipType = vipInfo.viptype_no;
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                }
            }

            // The table-type number of the resolved table feeds both the table-type price lookup
            // and the pricing scheme for every line.
            string drtype_no = Manager.DeskRoom.GetDrtypeNoInfo(param.softid, param.saleDesk.dr_no);


            // Each line is stamped with the resolved table number before any skip check, so
            // skipped lines get it too.
            foreach (pos_detail item in param.details)
            {
                item.dr_no = param.saleDesk.dr_no;
                // Lines of spec_type "40" are left unpriced. Lines of spec_type "10" keep their
                // price, but when a member is set their points are recalculated from their
                // existing real_amt.
                if (item.spec_type == "40")
                {
                    continue;
                }
                if (item.spec_type == "10")
                {
                    if (!string.IsNullOrEmpty(vip_no))//有设置过vip，加减少积分
                    {
                        decimal vip_integral = vip.GetVipIntegral(param.master.softid, param.master.branch_jg, vipInfo, zdvipInfo, Utils.ToDecimal(item.real_amt), Utils.ToIntEx(item.item_id), item.item_size);
                        item.vip_integral = vip_integral;
                    }
                    continue;
                }
                // Lines with quantity zero or below, or with give_flag 1, keep the prices they
                // were sent with.
                if (item.sub_qty <= 0 || item.give_flag == 1)
                {
                    continue;
                }
                string spec_type = string.Empty;


                decimal prc = 0;
                #region 菜品原价

                decimal real_prc = Utils.ToDecimal(item.real_prc);
                int itemId = Utils.ToIntEx(item.item_id);
                bi_itemParam para = new bi_itemParam();
                para.softid = param.softid;
                para.item_id = itemId;
                para.item_size = item.item_size;
                // The item record for this item_id and item_size supplies the list prices, the
                // flags and the purchase price (in_prc) used below.
                bi_itemParam model = new BizItemInfo().GetItemModel(para);
                // An item of spec_type "31" whose currentprc_flag is "1" keeps the client's
                // org_prc, and that price becomes the real price too. For example, org_prc 12.5
                // with quantity 2 gives org_amt and real_amt of 25. Scheme pricing, rounding and
                // points are skipped for it.
                if (item.spec_type == "31" && model.currentprc_flag == "1")
                {
                    item.org_prc = item.org_prc; item.org_amt = item.org_prc * item.sub_qty;
                    item.real_prc = item.org_prc; item.real_amt = item.org_prc * item.sub_qty;
                    continue;
                }
                else
                {
                    // Fetched for each line. When no table type is found, org_prc and org_amt stay
                    // as sent before scheme pricing; currentprc_flag "1" items get them from the
                    // scheme price further down.
                    bi_deskroom_typeParam deskType = Manager.DeskRoomType.GetDeskAmt(param.softid, param.BranchNo, drtype_no);
                    if (deskType != null)
                    {
                        //如果是单品
                        if (item.unit_type == "A")
                        {

                            //如果菜品有包房价，取包房价
                            if (deskType.dr_flag == "0" && model.house_prc > 0)
                            {
                                // Unit type "A": on a table type whose dr_flag is "0", a house_prc
                                // above zero becomes the original price. When currentprc_flag is
                                // "1" in that case, nothing is set here and the sale_prc branch is
                                // not tried either.
                                if (model.currentprc_flag != "1")
                                {
                                    item.org_prc = Utils.ToDecimal(model.house_prc);
                                    item.org_amt = Utils.ToDecimal(model.house_prc) * item.sub_qty;
                                }
                            }
                            else if (model.currentprc_flag != "1")
                            {
                                // Unit type "A" otherwise takes the item's sale_prc as the
                                // original price, times quantity for the amount.
                                item.org_prc = Utils.ToDecimal(model.sale_prc);//原价   == 正价 - 菜品时价
                                item.org_amt = Utils.ToDecimal(model.sale_prc) * item.sub_qty;//原价 
                            }


                        }
                        else if (item.unit_type == "B")//大份
                        {
                            // Unit type "B" uses big_saleprc when it is above zero, otherwise
                            // sale_prc times unit_factor. For example sale_prc 20, unit_factor 1.5
                            // and quantity 2 give org_prc 30 and org_amt 60. Other unit types
                            // leave the original price untouched.
                            if (model.big_saleprc > 0)
                            {
                                if (model.currentprc_flag != "1")
                                {
                                    item.org_prc = model.big_saleprc;//原价   == 正价 - 菜品时价
                                    item.org_amt = Utils.ToDecimal(model.big_saleprc) * item.sub_qty;//原价 
                                }
                            }
                            else
                            {
                                if (model.currentprc_flag != "1")
                                {
                                    item.org_prc = model.sale_prc * model.unit_factor;//原价   == 正价 - 菜品时价
                                    item.org_amt = model.sale_prc * model.unit_factor * item.sub_qty;//原价 
                                }
                            }




                        }
                    }
                }

                #endregion




                #region 方案计价



                // The pricing request combines the item's list prices and flags with the member
                // type, the points flag and the table type. BizPosPrice.GetSalePrice then picks
                // the line's actual unit price.
                SalePriceParam pricePara = new SalePriceParam();
                pricePara.softid = param.softid;
                pricePara.BranchNo = param.BranchNo;
                pricePara.big_saleprc = Utils.ToDecimal(model.big_saleprc);
                pricePara.big_vipprc = Utils.ToDecimal(model.big_vipprc);
                pricePara.is_integral = isIntegral;
                pricePara.item_id = Utils.ToIntEx(model.item_id);
                pricePara.itemcs_flag = model.itemcs_flag;
                pricePara.sale_prc = Utils.ToDecimal(model.sale_prc);
                pricePara.unit_factor = Utils.ToDecimal(model.unit_factor);
                pricePara.unitType = item.unit_type;
                pricePara.house_prc = model.house_prc;
                pricePara.vipdesk_prc = model.vipdesk_prc;
                pricePara.viphouse_prc = model.viphouse_prc;
                pricePara.viptype_no = vipType;
                pricePara.Ysale_prc = -1;

                #region vip会员类型


                // With a member type set, the first record returned by GetVipType is attached to
                // the request. An empty result throws, and since this method has no catch, the
                // exception reaches the caller's handler and the whole order fails.
                if (!string.IsNullOrWhiteSpace(vipType))
                {
                    vip_infoParam vipTypeParam = new vip_infoParam();
                    vipTypeParam.softid = param.softid;
                    vipTypeParam.viptype_no = vipType;
                    pricePara.vip_typeinfo = new MILELOR.Food.BLL.VipInfo.BizVipInfo().GetVipType(vipTypeParam).LstResult[0];
                }

                #endregion

                pricePara.zk_flag = model.zk_flag;
                // The line's zk_flag is overwritten from the item record. Discount later touches
                // only lines whose zk_flag is "1", so this copy decides which repriced lines can
                // be discounted; skipped lines keep the client's flag.
                item.zk_flag = model.zk_flag;
                pricePara.drtype_no = drtype_no;

                pricePara.item_size = model.item_size;


                BizPosPrice bizPrice = new BizPosPrice();


                // The price result's Value is read directly, so a result without a price throws
                // here.
                prc = bizPrice.GetSalePrice(pricePara, false).Price.Value;

                //不能做低价销售
                string lessinPrice = string.Empty;
                // When the scheme price is below the item's purchase price, the "lessinPrice"
                // setting decides. Empty or "0" skips the rest for this line, leaving its
                // original-price changes but not its real price, rounding or points; any other
                // value lets the price through.
                if (prc < model.in_prc)
                {
                    lessinPrice = Utils.ToStringEx(Manager.System.GetModel(Utils.ToIntEx(param.softid), param.BranchNo, "lessinPrice"));
                    if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                    {
                        continue;
                    }
                }
                #endregion

                #region 小票定义的小数位，舍去

                // Rounds to two places through string formatting; for example 12.345 becomes
                // 12.35.
                prc = Utils.ToDecimal(prc.ToString("0.00"));

                // The "IsMoneyRudPriceAmt" setting picks the rounding mode: "1" rounds the unit
                // price and then multiplies, "2" rounds the line total, and any other value
                // applies no rounding.
                var moneyRud = Utils.ToStringEx(Manager.System.GetModel(Utils.ToIntEx(param.softid), param.BranchNo, "IsMoneyRudPriceAmt"));

                #endregion
                decimal real_pay_amt = 0;
                if (moneyRud == "1")
                { //舍去
                    // Mode "1": the amount removed is per unit times quantity. If GetPosdecimal
                    // turns 12.35 into 12.00, quantity 3 gives ml_amt 1.05 and real_amt 36.00.
                    real_pay_amt = GetPosdecimal(Utils.ToDecimal(prc), Utils.ToIntEx(param.softid), param.BranchNo);
                    item.ml_amt = (prc - real_pay_amt) * item.sub_qty;
                    item.real_amt = real_pay_amt * item.sub_qty;
                }
                else if (moneyRud == "2")
                {
                    // Mode "2": the whole line total is rounded once. With 12.35 times 3 = 37.05
                    // rounded to 37, ml_amt is 0.05 and real_amt is 37.
                    real_pay_amt = GetPosdecimal(Utils.ToDecimal(prc * item.sub_qty), Utils.ToIntEx(param.softid), param.BranchNo);
                    item.ml_amt = (prc * item.sub_qty) - real_pay_amt;
                    item.real_amt = real_pay_amt;
                }
                else
                {
                    // No rounding: nothing is removed and the real amount is the two-place price
                    // times quantity.
                    item.ml_amt = 0;
                    item.real_amt = prc * item.sub_qty;

                    item.spec_type = spec_type;
                }




                // Points are based on real_amt after rounding, so the rounding mode changes the
                // points a member earns.
                if (!string.IsNullOrEmpty(vip_no))//有设置过vip，加减少积分
                {
                    decimal vip_integral = vip.GetVipIntegral(param.master.softid, param.master.branch_jg, vipInfo, zdvipInfo, Utils.ToDecimal(item.real_amt), Utils.ToIntEx(item.item_id), item.item_size);
                    item.vip_integral = vip_integral;
                }

                // Items with currentprc_flag "1" skipped every original-price branch above, so
                // their original price follows the scheme price.
                if (model.currentprc_flag == "1")
                {
                    item.org_prc = prc;
                    item.org_amt = prc * item.sub_qty;
                }
                // real_prc is the two-place scheme price before any rounding, so under modes "1"
                // and "2" real_prc times quantity can exceed real_amt by ml_amt.
                item.real_prc = prc;
            }
            // The same list the caller passed in, changed in place; callers in this class ignore
            // the return value.
            return param.details;
        }

        private void Discount(PosSaleParam param)
        {
            // The member record is fetched only when the master carries a member number, and is
            // passed to each line's discount calculation, null or not.
            vip_infoParam vipinfo = null;
            if (!string.IsNullOrEmpty(param.master.vip_no))
            {
                vipinfo = vip.SelectVip(param.master.softid, param.master.vip_no, param.BranchNo);
            }

            // The points delegate is set once; adding to a null delegate simply assigns it, and
            // later calls leave the first registration in place.
            if (StaticDelegate._GetVipIntegral == null)
            {
                StaticDelegate._GetVipIntegral += vip.GetVipIntegral;
            }

            // When the discount lookup for softid and branch returns false, no line is changed.
            if (Manager.Discount.GetModels(param.master.softid, param.master.branch_jg))
            {

                // A line is discounted only if its zk_flag is "1", its quantity is above zero, it
                // has no give_qty, it was not edited by hand, and its spec_type is not "10".
                for (int i = 0; i < param.details.Count; i++)
                {
                    if (param.details[i].zk_flag != "1")
                    {
                        continue;
                    }


                    if (param.details[i].sub_qty <= 0)
                    {
                        continue;
                    }
                    if (param.details[i].give_qty > 0)
                    {
                        continue;
                    }
                    if (param.details[i].isEdit == true)//手压折扣不走折扣方案
                    {
                        continue;
                    }
                    if (param.details[i].spec_type == "10")
                    {
                        continue;
                    }

                    // ItemDis gets the master's discount, member, tastes, branch and table status.
                    // A non-null result replaces the whole line object in the list; null leaves
                    // the line as it was.
                    pos_detail discountModel = Manager.Discount.ItemDis(param.details[i], param.master.discount, vipinfo, param.posTastes, param.master.branch_jg, true, param.deskStatus);
                    if (discountModel != null)
                    {
                        param.details[i] = discountModel;
                    }
                }
            }
        }


        //舍去小数
        public decimal GetPosdecimal(decimal dVal, int softId, string branchNo)
        {

            // The "moneyround" setting gives the digit position passed to Utils.GetWeCharRound.
            // Empty means 0, and a non-numeric value makes int.Parse throw a FormatException into
            // the caller's catch.
            string dirname = Utils.ToStringEx(Manager.System.GetModel(softId, branchNo, "moneyround"));
            int sPos = 0;
            if (!string.IsNullOrEmpty(dirname))
            {
                sPos = int.Parse(dirname);
            }


            return Utils.GetWeCharRound(dVal, null, sPos).Value;
        }

        #endregion

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override BizResult Delete(PosSaleParam condition)
        {
            // Success only means the manager's Delete did not throw.
            BizResult bizRes = new BizResult();
            try
            {
                Manager.PosSale.Delete(condition);
                bizRes.bResult = true;
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }



        public override BizResult Update(PosSaleParam condition)
        {
            // Saves the line state changes in condition.details. The printer message takes sheet
            // number and softid from the first line and uses the overload without a branch.
            BizResult bizRes = new BizResult();
            try
            {
                Manager.PosSale.SaleStateEdit(condition.details);
                bizRes.bResult = true;
                //将消息发送到MQ
                SendSocketMessage1("sheet_no:" + condition.details.FirstOrDefault().sheet_no, Utils.ToStringEx(condition.details.FirstOrDefault().softid), SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;

                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }
        public override BizResult Approve(PosSaleParam condition)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 结账并打印
        /// </summary>
        /// <param name="sheetMaster"></param>
        /// <returns></returns>
        private BizResult SavaPay(PosSaleParam posSaleParam)
        {
            // Settles through FootTheBill; the printer message is sent only if that call does not
            // throw.
            BizResult sRes = new BizResult();
            try
            {
                Manager.PosSale.FootTheBill(posSaleParam);
                sRes.bResult = true;

                //将消息发送到MQ
                SendSocketMessage1("sheet_no:" + posSaleParam.master.sheet_no, Utils.ToStringEx(posSaleParam.master.softid), posSaleParam.master.branch_jg, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }

            return sRes;
        }


        /// <summary>
        /// 结账
        /// </summary>
        /// <param name="sheetMaster"></param>
        /// <returns></returns>
        private BizResult Account(PosSaleParam posSaleParam)
        {
            // settle_date is set to now before saving. A false result from SaveAccount is reported
            // as table data having changed and the request is logged.
            BizResult sRes = new BizResult();
            try
            {
                posSaleParam.master.settle_date = global::System.DateTime.Now;

                sRes.bResult = Manager.PosSale.SaveAccount(posSaleParam);
                if (!sRes.bResult)
                {
                    sRes.errMsg = "结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！";
                    Log.WriteLog(typeof(BizPosSale), "Account:结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！!参数：" + JsonHelp.ToString(posSaleParam));
                }
                else
                {
                    // On success errMsg carries the settlement time as "yyyy-MM-dd HH:mm:ss", not
                    // an error, so callers must check bResult before treating it as a message.
                    sRes.errMsg = global::System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // Clears the union backup for the sheet, then re-links tables through
                    // ReUnionMoreDeskToOne with IsPay true and the request's table status as the
                    // main table. Errors here are discarded so the settlement still counts as done
                    // and the printer message still goes out.
                    try
                    {
                        Manager.DeskRoomStatus.ClearUnionbak(posSaleParam.master.softid, posSaleParam.master.branch_jg, posSaleParam.master.sheet_no);
                        DeskParam deskParam = new DeskParam();
                        deskParam.maindr = posSaleParam.deskStatus;
                        deskParam.IsPay = true;
                        List<string> OperSheetNoLst;
                        string OriperSheetNos;
                        Manager.Desk.ReUnionMoreDeskToOne(deskParam, out OperSheetNoLst, out OriperSheetNos);
                    }
                    catch { }
                    //将消息发送到MQ
                    SendSocketMessage1("sheet_no:" + posSaleParam.master.sheet_no, Utils.ToStringEx(posSaleParam.master.softid), posSaleParam.master.branch_jg, SocketAppKey.Printer);
                }
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return sRes;
        }

        /// <summary>
        /// 反结账
        /// </summary>
        /// <param name="sheetMaster"></param>
        /// <returns></returns>
        private BizResult BackAccount(PosSaleParam posSaleParam)
        {
            // Reverses a settled bill through the manager; bResult true and the printer message
            // follow only if no exception occurs.
            BizResult sRes = new BizResult();
            try
            {
                Manager.PosSale.BackAccount(posSaleParam);
                sRes.bResult = true;
                //将消息发送到MQ
                SendSocketMessage1("sheet_no:" + posSaleParam.master.sheet_no, Utils.ToStringEx(posSaleParam.master.softid), posSaleParam.master.branch_jg, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }

            return sRes;
        }

        /// <summary>
        /// 查询账单 
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public override PageQueryResult<PosSaleParam> GetPageLst(PosSaleParam condition)
        {
            // A null, empty or whitespace-only sheetNo returns bResult false with no errMsg.
            // Otherwise the sale is loaded and each detail gets a copy of its item record, with
            // size-specific prices laid over it.
            PageQueryResult<PosSaleParam> PageResult = new PageQueryResult<PosSaleParam>();
            try
            {
                if ((string.IsNullOrEmpty(condition.sheetNo) ? "" : condition.sheetNo.Trim()) == "")
                {
                    PageResult.bResult = false;
                    return PageResult;
                }
                PageResult.bResult = true;

                PageResult.Result = Manager.PosSale.GetSale(condition.softid, condition.sheetNo);
                BizItemInfo bizInfo = new BizItemInfo();
                // Requests item_id -1 on page 1 with a page size of 100000, so a single call loads
                // the whole item list for the softid.
                bi_itemParam itemCondition = new bi_itemParam() { softid = condition.softid, item_id = -1 };
                itemCondition.iPageIndex = 1;
                itemCondition.iPageSize = 100000;
                var tempItemDetail = bizInfo.GetPageLst(itemCondition);

                if (tempItemDetail.LstResult != null && tempItemDetail.LstResult.Count > 0)
                {

                    //将规格价格加进去
                    List<bi_sizeParam> lstSizePrice = Manager.PosPrice.GetAllSizePrice(condition.softid);

                    foreach (var detail in PageResult.Result.details)
                    {
                        // The item record matching the detail's item_id is copied, so the later
                        // size-price changes affect only this detail's copy.
                        detail.item = Utils.CopyValue<bi_itemParam, bi_itemParam>(
                          tempItemDetail.LstResult.Find(x => x.item_id == detail.item_id));
                        // Size prices are applied only when the detail has a size and size prices
                        // exist. The first row matching both item_id and item_size supplies sale,
                        // desk, house and house-member prices.
                        if (!string.IsNullOrEmpty(detail.item_size) && lstSizePrice.Count > 0)
                        {
                            bi_sizeParam itemSize = lstSizePrice.Find(x => x.item_id == detail.item_id && x.item_size == detail.item_size);
                            if (itemSize != null)
                            {
                                detail.item.sale_prc = itemSize.sale_prc;
                                detail.item.vipdesk_prc = itemSize.vipdesk_prc;
                                detail.item.house_prc = itemSize.house_prc;
                                detail.item.viphouse_prc = itemSize.viphouse_prc;
                                detail.item.item_size = detail.item_size;
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                PageResult.bResult = false;
                PageResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return PageResult;
        }



        public PageQueryResult<pos_master> GetMasterLst(PosSaleParam condition)
        {
            PageQueryParam param = new PageQueryParam();
     
            PageQueryResult<pos_master> result = new PageQueryResult<pos_master>();
            DataTable dt = new DataTable();
            StringBuilder strWhere = new StringBuilder();
            int pageSize = -1;
            try
            {
                // The page size comes back through the out parameter. A null list leaves bResult
                // unset and LstResult empty.
                List<pos_master> dataList = Manager.PosSale.GetMasterLst(condition, out pageSize);
                if (dataList != null)
                {
                    result.iPageSize = pageSize;
                    result.LstResult = dataList;
                    result.bResult = true;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }

            return result;
        }
        /// <summary>
        /// 更新会员价
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private BizResult UpdateDisPrc(PosSaleParam posSaleParam)
        {

            // A false result from UpdateDisPrc is reported as table data having changed and asks
            // for the member card to be swiped again; the request is logged.
            BizResult sRes = new BizResult();
            try
            {
                sRes.bResult = Manager.PosSale.UpdateDisPrc(posSaleParam);
                if (!sRes.bResult)
                {
                    sRes.errMsg = "操作桌台数据已经发生变化，请重新刷会员卡!";
                    Log.WriteLog(typeof(BizPosSale), "UpdateDisPrc:操作桌台数据已经发生变化，请重新刷会员卡!参数：" + JsonHelp.ToString(posSaleParam));
                }
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return sRes;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private BizResult UpdateBanqueDisPrc(PosSaleParam posSaleParam)
        {
            // Same pattern as UpdateDisPrc, for UpdateBanqueDisPrc, with a message saying the
            // screen will refresh.
            BizResult sRes = new BizResult();
            try
            {
                sRes.bResult = Manager.PosSale.UpdateBanqueDisPrc(posSaleParam);
                if (!sRes.bResult)
                {
                    sRes.errMsg = " 桌台数据已经发生变化,系统将会重新刷新界面";
                    Log.WriteLog(typeof(BizPosSale), "UpdateBanqueDisPrc:桌台数据已经发生变化,系统将会重新刷新界面!参数：" + JsonHelp.ToString(posSaleParam));
                }
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return sRes;
        }

     
        /// <summary>
        /// 查询账单详情
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult GetMaxSaleDetail(PosSaleParam condition)
        {
            // Starts false so a path without a result reads as failure; on success oResult holds
            // the highest sheet sort value for the sheet.
            BizResult sRes = new BizResult();
            sRes.bResult = false;

            try
            {
                sRes.oResult = Manager.DetailManager.GetMaxSheetSort(condition.softid, condition.sheetNo);
                sRes.bResult = true;
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return sRes;
        }


        /// <summary>
        /// 退账
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult RetSale(PosSaleParam condition)
        {
            // bizRes becomes the manager's result as returned. The printer message is sent whether
            // that result reports success or failure.
            BizResult bizRes = new BizResult();
            try
            {
                bizRes = Manager.PosSale.RetSale(condition.master);

                //将消息发送到MQ
                SendSocketMessage1("sheet_no:" + condition.master.sheet_no, Utils.ToStringEx(condition.master.softid), condition.master.branch_jg, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }

        /// <summary>
        /// 反算账单
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult UpdateSale(PosSaleParam condition)
        {
            // Success only means the manager's UpdateSale did not throw; the exception is not
            // logged here.
            BizResult bizRes = new BizResult();
            try
            {
                Manager.PosSale.UpdateSale(condition);
                bizRes.bResult = true;
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
            }
            return bizRes;
        }

        /// <summary>
        /// Turns any value into text with ToStringEx, using empty for null, and escapes it with
        /// MySqlHelper.EscapeString for use inside a single-quoted SQL literal.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(Utils.ToStringEx(value) ?? string.Empty);
        }

        /// <summary>
        /// 扫一扫取餐
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<pos_master> GetDeliveryMasterLst(PosSaleParam condition)
        {
            // Builds a SELECT over pos_master for sheets of type WM that match softid, branch and
            // jh_no, have pay_status '00' and ret_flag not '1'. Phone, sheet number and name add
            // optional contains-filters.
            PageQueryResult<pos_master> result = new PageQueryResult<pos_master>();
            List<pos_master> dataList = new List<pos_master>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select softid, sheet_no, oper_date, real_amt,pay_status,cust_name,cust_tel,cust_addr from pos_master");
                // The branch and jh_no values are escaped and placed inside quotes. softid is
                // formatted in as it is.
                strSql.AppendFormat(" where  sheet_type='" + SheetTypeEnum.WM.ToString() + "' and softid={0} and  branch_jg='{1}'  and jh_no='{2}' and pay_status='00' and ret_flag!='1'", condition.softid, EscapeSql(condition.BranchNo), EscapeSql(condition.Jh));
                // posWmtel is read without a null check, so a request without it throws and
                // returns bResult false. A phone fragment such as "5678" adds "and cust_tel like
                // '%5678%'".
                if (!string.IsNullOrEmpty(condition.posWmtel.cust_tel))
                {
                    strSql.AppendFormat("  and  cust_tel like '%{0}%'", EscapeSql(condition.posWmtel.cust_tel));
                }
                if (!string.IsNullOrEmpty(condition.sheetNo))
                {
                    strSql.AppendFormat("  and  sheet_no like '%{0}%'", EscapeSql(condition.sheetNo));
                }
                if (!string.IsNullOrEmpty(condition.posWmtel.cust_name))
                {
                    strSql.AppendFormat("  and  cust_name like '%{0}%'", EscapeSql(condition.posWmtel.cust_name));
                }
                DataTable resDt = null;

                // StaticModel.ISaliSrv selects a per-softid DbHelper; otherwise the shared
                // DBHelperMySQL runs the query.
                if (StaticModel.ISaliSrv)
                {
                    DbHelper dbhelper = new DbHelper(condition.softid);

                    resDt = dbhelper.QueryTable(Utils.ToStringEx(strSql));
                }
                else
                {
                    resDt = DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql));
                }

                // A null table leaves an empty list, and the query still counts as successful.
                if (resDt != null)
                {
                    dataList = JsonHelp.DataTableChangeList< pos_master>(resDt);
                }


                result.bResult = true;
                result.LstResult = dataList;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            return result;
        }
        /// <summary>
        /// 快速支付
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult QuickPay(PosSaleParam condition)
        {
            // When no external member is attached, the card number of the first payment with
            // pay_way "103" is treated as a local member. With an external member, the first
            // payment with pay_way "111" is used. In both cases only lines with item_id -5 get
            // points.
            BizResult bizRes = new BizResult();

            try
            {

                if (condition.VipInfo == null)
                {
                    // A missing payment or missing card number gives "", and surrounding spaces
                    // are trimmed.
                    string qq = condition.posPays.Find(p => p.pay_way == "103")?.card_no;
                    qq = string.IsNullOrEmpty(qq) ? "" : qq.Trim();
                    var goldItem = condition.details.FindAll(p => p.item_id == -5);
                    // The master's member number is set to the card whenever such lines exist,
                    // even if SelectVip finds no member; points are calculated only when a member
                    // is found.
                    if (goldItem?.Count > 0 && qq != "")
                    {
                        condition.master.vip_no = qq;
                        vip_infoParam vipInfo = vip.SelectVip(condition.master.softid, qq, condition.master.branch_jg);
                        if (vipInfo != null)
                        {
                            foreach (var item in goldItem)
                            {
                                decimal vip_integral = vip.GetVipIntegral(condition.master.softid, condition.master.branch_jg, vipInfo, null, Utils.ToDecimal(item.real_amt), -5, string.Empty);
                                item.vip_integral = vip_integral;
                            }
                        }
                    }
                }
                else
                {
                    string zdVipNo = condition.posPays.Find(p => p.pay_way == "111")?.card_no;
                    zdVipNo = string.IsNullOrEmpty(zdVipNo) ? "" : zdVipNo.Trim();
                    var goldItem = condition.details.FindAll(p => p.item_id == -5);
                    if (goldItem?.Count > 0 && zdVipNo != "")
                    {
                        condition.master.vip_no = zdVipNo;
                        foreach (var item in goldItem)
                        {
                            decimal vip_integral = vip.GetVipIntegral(condition.master.softid, condition.master.branch_jg, null, condition.VipInfo, Utils.ToDecimal(item.real_amt), -5, string.Empty);
                            item.vip_integral = vip_integral;
                        }
                    }

                }

                // bizRes takes whatever QuickPay returns, and the printer message follows whether
                // it is true or false.
                bizRes.bResult = Manager.PosSale.QuickPay(condition);

                //将消息发送到MQ
                SendSocketMessage1("sheet_no:" + condition.master.sheet_no, Utils.ToStringEx(condition.master.softid), condition.master.branch_jg, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
            }
            return bizRes;
        }

        /// <summary>
        /// 判断开台是否有数据
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult SelectSale(PosSaleParam condition)
        {
            BizResult sRes = new BizResult();
            try
            {
                // bResult is the existence check itself: true if a master row exists for softid
                // and sheetNo, false if not or if the check throws.
                sRes.bResult = Manager.MasterManager.Exist(condition.softid, condition.sheetNo);
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return sRes;
        }
        /// <summary>
        /// 起叫操作
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public BizResult QJ(PosSaleParam condition)
        {
            BizResult sRes = new BizResult();
            try
            {
                // A false result from QJ is reported as the item data having changed and asks for
                // the action to be repeated; the printer message is sent only on success.
                sRes.bResult = Manager.PosSale.QJ(condition);
                if (!sRes.bResult)
                {
                    sRes.errMsg = "菜品数据已经发生变化，请重新操作起叫！";
                    Log.WriteLog(typeof(BizPosSale), "QJ:菜品数据已经发生变化，请重新操作起叫！参数：" + JsonHelp.ToString(condition));
                }
                else
                {
                    //将消息发送到MQ
                    SendSocketMessage1("sheet_no:" + condition.master.sheet_no, Utils.ToStringEx(condition.master.softid), condition.master.branch_jg, SocketAppKey.Printer);
                }
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return sRes;
        }

        /// <summary>
        /// 称重结束
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private BizResult UpdateWeight(PosSaleParam posSaleParam)
        {
            BizResult sRes = new BizResult();
            try
            {
                // Success only means the manager's UpdateWeight did not throw.
                Manager.PosSale.UpdateWeight(posSaleParam);
                sRes.bResult = true;
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return sRes;
        }

        #region 缓存处理

        /// <summary>
        /// 生成新的单号
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private BizResult InsertTmpOrderInfo(PosSaleParam posSaleParam)
        {
            BizResult sRes = new BizResult();
            try
            {
                // Returns the temporary-order insert result from PosSaleTmpManager as it is.
                sRes.bResult = Manager.PosSaleTmpManager.InsertTmpOrderInfo(posSaleParam);
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return sRes;
        }

        /// <summary>
        /// 查询账单 
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<PosSaleParam> GetTmpOrder(PosSaleParam condition)
        {
            // Same enrichment as GetPageLst but reads the temporary sale and does not check
            // sheetNo. Each item copy also takes the detail's unit_type and unit_no.
            PageQueryResult<PosSaleParam> PageResult = new PageQueryResult<PosSaleParam>();
            try
            {
                PageResult.bResult = true;

                PageResult.Result = Manager.PosSaleTmpManager.GetSale_Tmp(condition.softid, condition.sheetNo);
                BizItemInfo bizInfo = new BizItemInfo();
                bi_itemParam itemCondition = new bi_itemParam() { softid = condition.softid, item_id = -1 };
                itemCondition.iPageIndex = 1;
                itemCondition.iPageSize = 100000;
                var tempItemDetail = bizInfo.GetPageLst(itemCondition);

                if (tempItemDetail.LstResult != null && tempItemDetail.LstResult.Count > 0)
                {

                    //将规格价格加进去
                    List<bi_sizeParam> lstSizePrice = Manager.PosPrice.GetAllSizePrice(condition.softid);

                    foreach (var detail in PageResult.Result.details)
                    {
                        detail.item = Utils.CopyValue<bi_itemParam, bi_itemParam>(
                          tempItemDetail.LstResult.Find(x => x.item_id == detail.item_id));
                        detail.item.unit_type = detail.unit_type;
                        detail.item.unit_no = detail.unit_no;//用于判断是计价还是计重
                        if (!string.IsNullOrEmpty(detail.item_size) && lstSizePrice.Count > 0)
                        {
                            bi_sizeParam itemSize = lstSizePrice.Find(x => x.item_id == detail.item_id && x.item_size == detail.item_size);
                            if (itemSize != null)
                            {
                                detail.item.sale_prc = itemSize.sale_prc;
                                detail.item.vipdesk_prc = itemSize.vipdesk_prc;
                                detail.item.house_prc = itemSize.house_prc;
                                detail.item.viphouse_prc = itemSize.viphouse_prc;
                                detail.item.item_size = detail.item_size;
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                PageResult.bResult = false;
                PageResult.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return PageResult;
        }
        #endregion

        private BizResult InsertPosMaster(PosSaleParam posSaleParam)
        {
            // Starts false, so a sheet whose master already exists returns false with no errMsg.
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            try
            {
                /*判断账单表中是否有当前账单数据*/
                bool result = Manager.MasterManager.Exist(posSaleParam.master.softid, posSaleParam.master.sheet_no);
                // The master is written only when Exist returns false for this sheet. Both the
                // write and the false result go through a single-command transaction.
                if (!result)
                {
                    // Add returns the insert command for the master with the current time, without
                    // running it. A null command leaves the result false.
                    CommandInfo sqlMaster = Manager.MasterManager.Add(posSaleParam.master, DateTime.Now);//预约开台需要掉
                    if (sqlMaster != null)
                    {
                        // The same helper choice as in GetDeliveryMasterLst runs the one command
                        // as a transaction, and its result becomes bResult.
                        if (StaticModel.ISaliSrv)
                        {
                            bizRes.bResult = new DbHelper(posSaleParam.master.softid).NewExecuteSqlTran(new List<CommandInfo> { sqlMaster });
                        }
                        else
                        {
                            bizRes.bResult = DBHelperMySQL.NewExecuteSqlTran(new List<CommandInfo> { sqlMaster });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }

            return bizRes;
        }


        #region 核心通用
        /// <summary>
        /// 查询营业 
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private PageQueryResult<PosSaleAll> GetDataFromOpenDesk(PosSaleParam condition)
        {
            // bResult is set true before the query, so only an exception turns it false. The
            // opening date comes from master.oper_date through Convert.ToDateTime.
            PageQueryResult<PosSaleAll> result = new PageQueryResult<PosSaleAll>();
            try
            {
                result.bResult = true;
                result.Result = Manager.PosSale.GetSaleFromOpenDate(condition.softid,
                    Convert.ToDateTime(condition.master.oper_date));
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return result;
        }





        private PageQueryResult<PosSaleAll> GetAllData(PosSaleParam condition)
        {
            // Same pattern as GetDataFromOpenDesk, but queries by master.settle_date.
            PageQueryResult<PosSaleAll> result = new PageQueryResult<PosSaleAll>();
            try
            {
                result.bResult = true;
                result.Result = Manager.PosSale.GetSale(condition.softid,
                    Convert.ToDateTime(condition.master.settle_date));
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return result;
        }


        /// <summary>
        /// 查询明细
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private BizResult GetDetail(PosSaleParam condition)
        {
            // A null detail list returns the fixed "unknown error" text without setting bResult.
            // Otherwise the list is returned as a JSON string.
            BizResult bizRes = new BizResult();
            try
            {
                List<pos_detail> resModel = Manager.PosSale.GetSaleDetailList(condition.softid, condition.sheetNo);
                if (resModel == null)
                {
                    bizRes.errMsg = "发生未知错误";
                    return bizRes;
                }
                bizRes.bResult = true;
                bizRes.oResult = JsonHelp.ToString(resModel);
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }


        /// <summary>
        /// 获取详单信息，包含赠送
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private BizResult GetAllDetail(PosSaleParam condition)
        {
            // Returns the manager's detail result unchanged in oResult.
            BizResult bizRes = new BizResult();
            try
            {
                bizRes.bResult = true;
                bizRes.oResult = Manager.PosSale.GetSaleDetail(condition.softid, condition.sheetNo);
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }

        #endregion
        #region 多人点菜，ios、android、等端使用


        private BizResult OrderLock(PosSaleParam posSaleParam)
        {
            // The manager's message comes back through the ref parameter and is copied to errMsg
            // on success as well as on failure.
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            try
            {
                string errorMessage = string.Empty;
                bizRes.bResult = Manager.OrderLockManager.OrderLock(posSaleParam.softid, posSaleParam.BranchNo, posSaleParam.sheetNo, posSaleParam.Jh, posSaleParam.ismanual, ref errorMessage);
                bizRes.errMsg = errorMessage;
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }

        /// <summary>
        /// Note the argument order: the message reference comes before ismanual here, unlike in
        /// OrderLock.
        /// </summary>
        private BizResult OrderLock_Del(PosSaleParam posSaleParam)
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            try
            {
                string errorMessage = string.Empty;
                bizRes.bResult = Manager.OrderLockManager.OrderLock_Del(posSaleParam.softid, posSaleParam.BranchNo, posSaleParam.sheetNo, ref errorMessage, posSaleParam.ismanual);
                bizRes.errMsg = errorMessage;
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }

        private BizResult IsOrderLock(PosSaleParam posSaleParam)
        {
            // An empty message sets oResult to the request's Jh. The manager receives the sheet
            // number before the branch, the reverse of OrderLock.
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            try
            {
                string errorMessage = string.Empty;
                bizRes.bResult = Manager.OrderLockManager.IsOrderLock(posSaleParam.softid, posSaleParam.sheetNo, posSaleParam.BranchNo, posSaleParam.Jh, ref errorMessage);
                if (errorMessage == "")
                {
                    bizRes.oResult = posSaleParam.Jh;
                }
                bizRes.errMsg = errorMessage;
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }
        #endregion

        private BizResult RetireItem(PosSaleParam posSaleParam)
        {
            // bizRes becomes the manager's result; the printer message is sent whether it reports
            // success or not.
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            try
            {
                bizRes = Manager.PosSale.RetireItem(posSaleParam);
                //将消息发送到MQ
                SendSocketMessage1("sheet_no:" + posSaleParam.master.sheet_no, Utils.ToStringEx(posSaleParam.master.softid), posSaleParam.master.branch_jg, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// 吧台买单
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private BizResult BarPay(PosSaleParam posSaleParam)
        {
            // bizRes becomes the manager's result; the printer message follows regardless of its
            // outcome.
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            try
            {
                bizRes = Manager.PosSale.BarPay(posSaleParam);

                //将消息发送到MQ
                SendSocketMessage1("sheet_no:" + posSaleParam.master.sheet_no, Utils.ToStringEx(posSaleParam.master.softid), posSaleParam.master.branch_jg, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }


        /// <summary>
        /// 吧台买单
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private BizResult BarSavePay(PosSaleParam posSaleParam)
        {
            // Same pattern as Account: settle time first, a table-change message on false, and a
            // timestamp in errMsg on success. No tables are re-linked here.
            BizResult sRes = new BizResult();
            try
            {
                posSaleParam.master.settle_date = global::System.DateTime.Now;

                sRes.bResult = Manager.PosSale.BarSavePay(posSaleParam);
                if (!sRes.bResult)
                {
                    sRes.errMsg = "清台桌台数据已经发生变化，系统将自动刷新数据，请重新清台！";
                    Log.WriteLog(typeof(BizPosSale), "BarSavePay:清台桌台数据已经发生变化，系统将自动刷新数据，请重新清台！参数：" + JsonHelp.ToString(posSaleParam));
                }
                else
                {
                    sRes.errMsg = global::System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    //将消息发送到MQ
                    SendSocketMessage1("sheet_no:" + posSaleParam.master.sheet_no, Utils.ToStringEx(posSaleParam.master.softid), posSaleParam.master.branch_jg, SocketAppKey.Printer);
                }
            }
            catch (Exception ex)
            {
                sRes.bResult = false;
                sRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }

            return sRes;
        }

        /// <summary>
        /// 获取线上出单菜品数据
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public BizResult O2O_CookPrintData(PosSaleParam posSaleParam)
        {
            // Requires the online order number in sheetNo, but the printer message uses
            // master.sheet_no and master.softid.
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            try
            {
                if (string.IsNullOrWhiteSpace(posSaleParam.sheetNo))
                {
                    bizRes.errMsg = "线上订单号为空，请检查接口参数";
                    return bizRes;
                }

                bizRes = Manager.PosSale.O2O_CookPrint(posSaleParam);

                //将消息发送到MQ
                SendSocketMessage1("sheet_no:" + posSaleParam.master.sheet_no, Utils.ToStringEx(posSaleParam.master.softid), posSaleParam.master.branch_jg, SocketAppKey.Printer);
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }



        /// <summary>
        /// 分表：退款后，更新分表的支付。
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public BizResult UpdateSalePay(PosSaleParam posSaleParam)
        {
            // Rejects a null request, or one without payment rows, before calling the manager.
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            try
            {
                if (posSaleParam == null || posSaleParam.posPays == null || posSaleParam.posPays.Count <= 0)
                {
                    bizRes.errMsg = "线上支付为空，请检查需要修改的退款支付";
                    return bizRes;
                }

                bizRes = Manager.PosSale.UpdateSalePay(posSaleParam);
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }

        /// <summary>
        /// posSaleParam.softId
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        public BizResult TimingDelete(PosSaleParam posSaleParam)
        {
            // Clears backup sale data for the given softid; success only means the call did not
            // throw.
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            try
            {
                Manager.PosSale.DeleteSaleBak(posSaleParam.softid);
                bizRes.bResult = true;
            }
            catch (Exception ex)
            {
                bizRes.bResult = false;
                bizRes.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPosSale), ex);
            }
            return bizRes;
        }




        public override object Comand(PosSaleParam condition)
        {
            // The return type depends on the case: some branches give a BizResult, others a
            // PageQueryResult, so callers must cast by bizType. Exists and SELECTSALE share one
            // handler, GetSheetFlow is unpacked into three arguments, and unlisted types go to
            // base.Comand.
            switch (condition.bizType)
            {
                case BizType.SAVEPAY:
                    return SavaPay(condition);
                case BizType.ACCOUNT:
                    return Account(condition);
                case BizType.BACK_ACCOUNT:
                    return BackAccount(condition);
                case BizType.GetMasterLst:
                    return GetMasterLst(condition);
                case BizType.UpPrc:
                    return UpdateDisPrc(condition);
                case BizType.UpBanquetPrc:
                    return UpdateBanqueDisPrc(condition);
                case BizType.GETMAXDESK:
                    return GetMaxSaleDetail(condition);
                case BizType.RETSALE:
                    return RetSale(condition);
                case BizType.UPDATESALE:
                    return UpdateSale(condition);
                case BizType.ScanCollectFood:
                    return GetDeliveryMasterLst(condition);
                case BizType.QUICKPAY:
                    return QuickPay(condition);
                case BizType.Exists:
                case BizType.SELECTSALE:
                    return SelectSale(condition);
                case BizType.QJ:
                    return QJ(condition);
                case BizType.IOSAndroidInsert:
                    return IOSAndroidInsert(condition);
                case BizType.WEIGHT_END:
                    return UpdateWeight(condition);
                case BizType.INSERT_TMP:
                    return InsertTmpOrderInfo(condition);
                case BizType.GETSALE_TMP:
                    return GetTmpOrder(condition);
                case BizType.CREATEMASTER:
                    return InsertPosMaster(condition);
                case BizType.UNACCOUNTDETAIL:
                    return GetAllData(condition);
                case BizType.GetDataFromOpenDesk:
                    return GetDataFromOpenDesk(condition);
                case BizType.OrderLock:
                    return OrderLock(condition);
                case BizType.OrderLock_Del:
                    return OrderLock_Del(condition);
                case BizType.IsOrderLock:
                    return IsOrderLock(condition);
                case BizType.RETIREITEM:
                    return RetireItem(condition);
                case BizType.BarPay:
                    return BarPay(condition);
                case BizType.BarSavePay:
                    return BarSavePay(condition);
                case BizType.O2O_CookPrintData:
                    return O2O_CookPrintData(condition);
                case BizType.UpdateSalePayNo:
                    return UpdateSalePay(condition);
                case BizType.TimingDelete:
                    return TimingDelete(condition);
                case BizType.GetAllDetail:
                    return GetAllDetail(condition);
                case BizType.GetSheetFlow:
                    return GetSheetFlow(condition.softid, condition.BranchNo, condition.sheetNo);
                case BizType.GetPassTimeSheetNo:
                    return GetPassTimeSheetNo(condition);
                case BizType.GetDetailFromOpen:
                    return GetDetail(condition);
                case BizType.UpdatePayAmt:
                    return UpdatePayAmt(condition);

                default:
                    return base.Comand(condition);
            }
        }
        #region IDisposable Support
        /// <summary>
        /// Set by Dispose(bool) on its first call.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Only the first call changes state, by setting disposedValue; later calls find it set and
        /// do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        #endregion
    }
}
