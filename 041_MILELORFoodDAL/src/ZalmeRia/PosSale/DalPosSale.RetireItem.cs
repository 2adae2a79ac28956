/*
 * Handles two changes to the detail rows of a sale sheet: retiring ordered dishes with a kitchen
 * notice, and rewriting weighed quantities and amounts. Each method first collects CommandInfo
 * objects from the Manager helpers and from its own parameterized SQL. Nothing is written while
 * the list is being built. The whole list then goes to a single DbHelper.NewExecuteSqlTran call
 * keyed by the master's softid. RetireItem reports the outcome in a BizResult, while UpdateWeight
 * throws when that call returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    /// <summary>
    /// 销售明细表。
    /// </summary>
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        #region 退菜（自动取消自送）

        /// <summary>
        /// 退菜。并且退菜成功后发出退菜单。
        /// </summary>
        /// <param name="posSaleParam"></param>
        public Food.Model.BizResult RetireItem(Model.PosSaleParam posSaleParam)
        {
            // Collects every command for the retire operation; nothing touches the database until
            // the single NewExecuteSqlTran call at the end.
            List<CommandInfo> cmdlist = new List<CommandInfo>();
            CommandInfo cmdinfo = null;
            Model.BizResult bizResult = new Model.BizResult();

            // One timestamp is taken up front so every retired detail gets the same oper_date, and
            // the master's oper_txt is derived from the same instant.
            DateTime dNow = global::System.DateTime.Now;

            DbHelper db = new DbHelper(posSaleParam.master.softid);

            // The desk rows found here are both the precondition check and the set of desks whose
            // status is rewritten later in the same batch.
            List<Model.bi_deskroom_statusParam> oldDeskList = Manager.DeskRoomStatusManager.GetDeskRoomState(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master.dr_no);
            // Returns error 1002 before any detail is touched when no desk state exists for the
            // sheet and desk number.
            if (oldDeskList == null || oldDeskList.Count <= 0)
            {
                bizResult.bResult = false;
                bizResult.sErrCode = "1002";
                bizResult.sErrMsg = "退菜失败，检验台房不存在";

                return bizResult;
            }

            foreach (Model.pos_detail myModel in posSaleParam.details)
            {
                myModel.oper_date = dNow;

                MILELOR.Utility.Log.WriteDebug(typeof(DalPosSale), " 退菜-明细：" + myModel.isNew + "," + myModel.item_name + "," + myModel.sell_way);
                // Retire may return null, so only non-null commands are queued.
                cmdinfo = Manager.DetailManager.Retire(myModel);

                if (cmdinfo != null)
                {
                    cmdlist.Add(cmdinfo);
                }

                //自动取消自送逻辑
                #region
                if ((myModel.is_itemcs == "1" && myModel.csprn_flag == "0") || myModel.is_itemcs == "2")
                {
                    for (int i = 0; i < myModel.posDetails.Count; i++)
                    {
                        // A remaining quantity of zero means the dish is fully retired, so each
                        // child's pos_hcflow row is deleted, but only if Exist finds it.
                        if (myModel.sub_qty == 0)
                        {
                            Model.HCModel.pos_hcflow posHc = new MILELOR.Food.Model.HCModel.pos_hcflow();
                            posHc.sheet_no = myModel.sheet_no;
                            posHc.sheet_sort = myModel.posDetails[i].child_sort;
                            posHc.softid = myModel.posDetails[i].softid;

                            if (Manager.HCManager.Exist(posSaleParam.master.softid, posHc.sheet_no, posHc.sheet_sort))
                            {
                                cmdlist.Add(Manager.HCManager.Delete(posHc));
                            }
                        }
                        else
                        {
                            Model.HCModel.pos_hcflow posHc = new MILELOR.Food.Model.HCModel.pos_hcflow();
                            posHc.sheet_no = myModel.sheet_no;
                            posHc.sheet_sort = myModel.posDetails[i].child_sort;
                            // A child's quantity is scaled by its per-unit cs_qty; for example,
                            // sub_qty 2 with cs_qty 3 writes 6 to that child's pos_hcflow row.
                            posHc.sub_qty = myModel.sub_qty * myModel.posDetails[i].cs_qty;
                            posHc.softid = myModel.posDetails[i].softid;

                            cmdlist.Add(Manager.HCManager.Update(posHc, false));
                        }
                    }
                }
                else
                {
                    if (myModel.sub_qty == 0)
                    {
                        Model.HCModel.pos_hcflow posHc = new MILELOR.Food.Model.HCModel.pos_hcflow();
                        posHc.sheet_no = myModel.sheet_no;
                        posHc.sheet_sort = myModel.sheet_sort;
                        posHc.softid = myModel.softid;

                        if (Manager.HCManager.Exist(posSaleParam.master.softid, posHc.sheet_no, posHc.sheet_sort))
                        {
                            cmdlist.Add(Manager.HCManager.Delete(posHc));
                        }
                    }
                    else
                    {
                        Model.HCModel.pos_hcflow posHc = new MILELOR.Food.Model.HCModel.pos_hcflow();
                        posHc.sheet_no = myModel.sheet_no;
                        posHc.sheet_sort = myModel.sheet_sort;
                        posHc.sub_qty = myModel.sub_qty;
                        posHc.softid = myModel.softid;
                        // Only this non-child update path sets cook_status; the child update path
                        // leaves it unset.
                        posHc.cook_status = "4";

                        cmdlist.Add(Manager.HCManager.Update(posHc, false));
                    }
                }
                #endregion
            }

            // oper_txt receives the retire time as an eight-digit yyyyMMdd string.
            posSaleParam.master.oper_txt = dNow.ToString("yyyyMMdd");

            // The master is updated only when it already exists, checked with the parameter's own
            // softid and sheetNo rather than the master's fields.
            if (Manager.MasterManager.Exist(posSaleParam.softid,posSaleParam.sheetNo))
            {
                cmdinfo = Manager.MasterManager.Update(posSaleParam.master, false, false);
                if (cmdinfo != null)
                {
                    cmdlist.Add(cmdinfo);
                }
            }

            // The early return above guarantees the list is non-empty here. Each desk row found at
            // the start is rewritten with the FC status, keeping its sheet, desk number and
            // sign_time.
            if (oldDeskList != null && oldDeskList.Count > 0)
            {
                foreach (Model.bi_deskroom_statusParam model in oldDeskList)
                {
                    Model.pos_saledesk deskStatus = new Model.pos_saledesk();
                    deskStatus.sheet_no = model.sheet_no;
                    deskStatus.desk_status = "FC";
                    deskStatus.softid = model.softid;
                    deskStatus.dr_no = model.dr_no;
                    deskStatus.sign_time = model.sign_time;

                    cmdinfo = Manager.DeskRoomStatusManager.Update(deskStatus, false);
                    if (cmdinfo != null)
                    {
                        cmdlist.Add(cmdinfo);
                    }
                }
            }

            // GetReturnPrint reshapes the parameter for printing. The resulting kitchen-print
            // commands of type Retiram join the same batch, so they are only executed together
            // with the data changes.
            Model.PosSaleParam posSaleParam1 = GetReturnPrint(posSaleParam, false);
            cmdlist.AddRange(Manager.KitchenPrint.GetPrintCook(posSaleParam1, Model.PrintType.Retiram, false));

            // A false return from the batch yields error 1002. Success sets bResult and a message
            // but leaves sErrCode untouched.
            if (!db.NewExecuteSqlTran(cmdlist))
            {
                bizResult.bResult = false;
                bizResult.sErrCode = "1002";
                bizResult.sErrMsg = "退菜失败";
            }
            else
            {
                bizResult.bResult = true;
                bizResult.sErrMsg = "退菜成功";
            }

            return bizResult;
        }
        #endregion

        /// <summary>
        /// Writes new quantities and amounts for each detail, refreshes matching pos_hcflow rows,
        /// the master and the desk status, then executes them as one batch.
        /// </summary>
        public void UpdateWeight(Model.PosSaleParam posSaleParam)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            List<CommandInfo> myList = new List<CommandInfo>();
            foreach (Model.pos_detail model in posSaleParam.details)
            {
                #region 计算加价
                // Recomputes the taste surcharge from the posTastes entries sharing this detail's
                // sheet_no and sheet_sort.
                decimal add_amt = 0;
                if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                {
                    List<Model.pos_detailtaste> posTastelstModel = posSaleParam.posTastes.FindAll(x => x.sheet_no == model.sheet_no && x.sheet_sort == model.sheet_sort);
                    if (posTastelstModel != null && posTastelstModel.Count > 0)
                    {
                        foreach (Model.pos_detailtaste modelTaste in posTastelstModel)
                        {
                            // When GetQtyDou returns "1", the surcharge scales with quantity; for
                            // example, sub_qty 1.5 and add_range 2 adds 3, otherwise the flat 2 is
                            // added.
                            if (Manager.PrintDetailTaste.GetQtyDou(modelTaste) == "1")
                            {
                                add_amt += Convert.ToDecimal(model.sub_qty) * Utils.ToDecimal(modelTaste.add_range);
                            }
                            else
                            {
                                add_amt += Utils.ToDecimal(modelTaste.add_range);
                            }
                        }
                    }
                }
                #endregion

                //销售菜品明细信息
                strSql = new StringBuilder();
                strSql.Append("update pos_detail set");
                strSql.Append(" sub_qty=@sub_qty, orgsale_qty = @orgsale_qty , real_amt=@real_amt, org_amt = @org_amt , add_amt = @add_amt ");
                // sign_time is part of the match, so a detail whose sign_time differs from the
                // stored row updates nothing.
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort  and  sign_time = @sign_time ");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@real_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@org_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@add_amt", SqlDbType.Decimal,13),
                    new SqlParameter("@sign_time", SqlDbType.VarChar,13)};
                parameters[0].Value = model.softid;
                parameters[1].Value = model.sheet_no;
                parameters[2].Value = model.sheet_sort;
                parameters[3].Value = model.sub_qty;
                parameters[4].Value = model.real_amt;
                parameters[5].Value = model.orgsale_qty;
                parameters[6].Value = model.org_amt;
                // A computed surcharge of zero or less falls back to the add_amt already on the
                // model, so a detail without matching tastes keeps its old value.
                parameters[7].Value = add_amt > 0 ? add_amt : model.add_amt;
                parameters[8].Value = model.sign_time;

                myList.Add(new CommandInfo(strSql.ToStringEx(), parameters));

                // Only details with is_itemcs "0" get their pos_hcflow quantity rewritten, and
                // only when ISFindHCInfo reports an existing row.
                if (model.is_itemcs == "0")
                {
                    if (Manager.HCManager.ISFindHCInfo(model.softid, model.sheet_no, model.sheet_sort))
                    {
                        strSql = new StringBuilder();
                        strSql.Append(@"update pos_hcflow set sub_qty=@sub_qty
                                    where sheet_no=@sheet_no and sheet_sort=@sheet_sort and softid=@softid");
                        parameters = new SqlParameter[]{
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
                    new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@softid", SqlDbType.Int)};
                        parameters[0].Value = model.sheet_no;
                        parameters[1].Value = model.sheet_sort;
                        parameters[2].Value = model.sub_qty;
                        parameters[3].Value = model.softid;

                        myList.Add(new CommandInfo(strSql.ToStringEx(), parameters));
                    }
                }
            }
            // Unlike RetireItem, the master update is queued without first checking that the
            // master exists.
            CommandInfo cmdinfo = Manager.MasterManager.Update(posSaleParam.master, false, false);
            if (cmdinfo != null)
            {
                myList.Add(cmdinfo);
            }

            // The desk row is keyed by the master's sheet_no and softid but takes dr_no and
            // sign_time from posSaleParam.deskStatus; desk_status itself is not assigned here.
            MILELOR.Food.Model.pos_saledesk deskStatus = new MILELOR.Food.Model.pos_saledesk();
            deskStatus.sheet_no = posSaleParam.master.sheet_no;
            deskStatus.softid = posSaleParam.master.softid;
            deskStatus.dr_no = posSaleParam.deskStatus.dr_no;
            deskStatus.sign_time = posSaleParam.deskStatus.sign_time;

            CommandInfo cdmf = Manager.DeskRoomStatusManager.Update(deskStatus, false);
            if (cdmf != null)
            {
                myList.Add(cdmf);
            }
            // A failed batch is reported by throwing instead of returning a result, so callers
            // must catch it.
            if (!new DbHelper(posSaleParam.master.softid).NewExecuteSqlTran(myList))
            {
                throw new Exception("更新重量失败");
            }
        }
    }
}
