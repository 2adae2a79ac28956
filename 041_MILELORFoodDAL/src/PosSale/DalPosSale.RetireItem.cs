/*
 * Builds the database command batches for returning dishes from an open table order and for
 * applying weighed quantities to order lines, and runs each batch as one transaction through
 * NewExecuteSqlTran. RetireItem first confirms the table has status records. For each returned
 * line it queues a retire command and then deletes or reduces the matching kitchen-flow rows. It
 * then queues the master update, sets every status record of the table to "FC" and adds
 * return-slip print commands. UpdateWeight queues pos_detail updates with taste-based add amounts,
 * syncs kitchen-flow quantities for plain items, and then updates the master and the table status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using HCModel = MILELOR.Food.Model.HCModel;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.PosSale
{
    public partial class DalPosSale : PosSaleCommon, IDalPosSale
    {
        /// <summary>
        /// Returns bResult false with code "1002" when the table has no status records or the
        /// transaction fails, and true otherwise; posSaleParam.master and details must be non-null.
        /// </summary>
        public BizResult RetireItem(PosSaleParam posSaleParam)
        {
            // Every command collects here and runs only at the end, so the retire, kitchen-flow,
            // master, status and print changes commit or fail together.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            CommandInfo cmdInfo = null;
            BizResult result = new BizResult();
            // One timestamp is shared by each detail's oper_date and the master's oper_txt so they
            // agree.
            DateTime now = global::System.DateTime.Now;
            DalKitchenPrint dalKitchenPrint = new DalKitchenPrint();
            string deskRoomStatus = string.Empty;
            // 台内可能是多单，查出所有的单号
            List<bi_deskroom_statusParam> models = Manager.DeskRoomStatusManager.GetDeskRoomState(posSaleParam.master.softid, posSaleParam.master.sheet_no, posSaleParam.master.dr_no);
            // The lookup returns every status record on the table, because one table can hold
            // several orders; an empty result stops before anything is queued.
            if(models == null || models.Count <=0)
            {
                result.bResult = false;
                result.sErrCode = "1002";
                result.sErrMsg = "退菜失败，检验台房不存在";
                return result;
            }
            
            foreach (pos_detail detail in posSaleParam.details)
            {
                detail.oper_date = now;
                Log.WriteDebug(typeof(DalPosSale), " 退菜-明细：" + detail.isNew + "," + detail.item_name + "," + detail.sell_way);
                // Retire may return null, and a null command is skipped rather than added.
                cmdInfo = Manager.DetailManager.Retire( detail);
                if (cmdInfo != null)
                {
                    cmdList.Add(cmdInfo);
                }
                // Set-meal parents have their kitchen-flow rows keyed by each child's child_sort,
                // not by the parent's sheet_sort, so they are handled per child; posDetails must
                // be non-null on this path.
                if ((detail.is_itemcs == "1" && detail.csprn_flag=="0") || (detail.is_itemcs == "2"))
                {
                    for (int i = 0; i < detail.posDetails.Count; i++)
                    {

                        // A sub_qty of zero means the whole line is returned, so each existing
                        // flow row is deleted; any other value becomes a quantity update.
                        if (detail.sub_qty == 0)
                        {
                            // 退单
                            HCModel.pos_hcflow delModel = new HCModel.pos_hcflow();
                            delModel.sheet_no = detail.sheet_no;
                            delModel.sheet_sort = detail.posDetails[i].child_sort;
                            if (Manager.HCManager.Exist(posSaleParam.master.softid, delModel.sheet_no, delModel.sheet_sort))
                            {
                                cmdList.Add(Manager.HCManager.Delete(delModel));
                            }
                        }
                        else
                        {
                            // 退数量
                            HCModel.pos_hcflow upModel = new HCModel.pos_hcflow();
                            upModel.sheet_no = detail.sheet_no;
                            upModel.sheet_sort = detail.posDetails[i].child_sort;
                            // A child's flow quantity is the parent's sub_qty times the child's
                            // cs_qty, so sub_qty 2 with cs_qty 3 gives 6; if either is null the
                            // product is null.
                            upModel.sub_qty = (detail.sub_qty == null ? null : detail.sub_qty) * (detail.posDetails[i].cs_qty == null ? null : detail.posDetails[i].cs_qty);
                            cmdList.Add(Manager.HCManager.Update(upModel, false));
                        }
                    }
                   
                }
                else
                {
                    //非套餐 子项 ，总单，分单
                    if (detail.sub_qty == 0)
                    {
                        // 退单
                        HCModel.pos_hcflow delModel = new HCModel.pos_hcflow();
                        delModel.sheet_no = detail.sheet_no;
                        // Non-set lines, including set children sent as their own lines, use their
                        // own sheet_sort as the flow key.
                        delModel.sheet_sort = detail.sheet_sort;
                        if (Manager.HCManager.Exist(posSaleParam.master.softid, delModel.sheet_no, delModel.sheet_sort))
                        {
                            cmdList.Add(Manager.HCManager.Delete(delModel));
                        }
                    }
                    else
                    {
                        // 退数量
                        HCModel.pos_hcflow upModel = new HCModel.pos_hcflow();
                        upModel.sheet_no = detail.sheet_no;
                        upModel.sheet_sort = detail.sheet_sort;
                        upModel.sub_qty = detail.sub_qty;
                        // Unlike the set-meal child updates, this quantity update also sets
                        // cook_status to "4".
                        upModel.cook_status = "4";
                        cmdList.Add(Manager.HCManager.Update(upModel, false));
                    }
                }
                
            }
            // oper_txt receives an eight-digit year-month-day string taken from the shared
            // timestamp.
            posSaleParam.master.oper_txt = now.ToString("yyyyMMdd");
            // 上传的master为最新值，直接更新
            if(Manager.MasterManager.Exist(posSaleParam.softid, posSaleParam.sheetNo))
            {
                cmdInfo = Manager.MasterManager.Update(posSaleParam.master, false,false);
                if(cmdInfo != null)
                {
                    cmdList.Add(cmdInfo);
                }
            }

            // 更新状态
            if (models != null && models.Count > 0)
            {
                // Every status record found for the table is set to "FC", not only the one for
                // this order.
                foreach (bi_deskroom_statusParam detailModel in models)
                {
                    MILELOR.Food.Model.pos_saledesk deskModel = new MILELOR.Food.Model.pos_saledesk();
                    deskModel.sheet_no = detailModel.sheet_no;
                    deskModel.desk_status = "FC";
                    deskModel.softid = detailModel.softid;
                    deskModel.dr_no = detailModel.dr_no;
                    deskModel.sign_time = detailModel.sign_time;
                    cmdInfo = Manager.DeskRoomStatusManager.Update(deskModel,false);
                    if (cmdInfo != null)
                    {
                        cmdList.Add(cmdInfo);
                    }
                }
            }

            // GetReturnPrint with false narrows the order to the returned dishes, and the print
            // commands join the same transaction, so slips are recorded only if the return
            // commits.
            PosSaleParam newPrintModel = GetReturnPrint(posSaleParam, false); // 只获取退菜打印的菜
            cmdList.AddRange(Manager.KitchenPrint.GetPrintCook(newPrintModel, MILELOR.Food.Model.PrintType.退菜单, false));
            // A failure leaves bResult false with the same code as the missing-table case, so
            // callers cannot tell the two apart by code.
            if (!DBHelperMySQL.NewExecuteSqlTran(cmdList))
            {
                result.bResult = false;
                result.sErrCode = "1002";
                result.sErrMsg = "退菜失败";
            }
            else
            {
                result.bResult = true;
                result.sErrMsg = "退菜成功";
            }

            return result;
        }


        /// <summary>
        /// 更新称重信息
        /// </summary>
        /// <param name="posSaleParam"></param>
        public void UpdateWeight(PosSaleParam posSaleParam)
        {
            StringBuilder strSql = new StringBuilder();
            MySql.Data.MySqlClient.MySqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            // Each detail gets a pos_detail update matched on softid, sheet_no, sheet_sort and
            // sign_time, so a wrong sign_time matches no row.
            foreach (var model in posSaleParam.details)
            {
                // taste_qty sums the add_range of the tastes attached to this line, meaning the
                // same sheet_no and sheet_sort.
                decimal taste_qty = 0;
                if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                {
                    List<pos_detailtaste> tastes = posSaleParam.posTastes.FindAll(x => x.sheet_no == model.sheet_no && x.sheet_sort == model.sheet_sort);
                    if (tastes != null && tastes.Count > 0)
                    {
                        foreach (pos_detailtaste taste in tastes)
                        {
                            // When GetQtyDou returns "1" the taste scales with quantity, so
                            // sub_qty 1.5 and add_range 2 add 3; otherwise add_range 2 adds just
                            // 2.
                            if (Manager.PrintDetailTaste.GetQtyDou(taste) == "1")
                            {
                                //增减量、 需要将重量带过来
                                taste_qty += Convert.ToDecimal(model.sub_qty) * (taste.add_range.ToDecimal());
                            }
                            else
                            {
                                taste_qty += taste.add_range.ToDecimal();
                            }
                        }
                    }
                }
                // The builder is recreated for each line because strSql is reused for every
                // statement.
                strSql = new StringBuilder();

                strSql.Append("update pos_detail set");
                strSql.Append(" sub_qty=@sub_qty, orgsale_qty = @orgsale_qty , real_amt=@real_amt, org_amt = @org_amt , add_amt = @add_amt ");
                strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort  and  sign_time = @sign_time ");
                // Values are assigned by index below, so the indexes follow this declaration
                // order, not the order of placeholders in the SQL.
                parameters = new MySql.Data.MySqlClient.MySqlParameter[]
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@softid",MySql.Data.MySqlClient.MySqlDbType.Int32,4),
                    new MySql.Data.MySqlClient.MySqlParameter("@sheet_no",MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_sort",MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sub_qty",MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@real_amt",MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@orgsale_qty",MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@org_amt",MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@add_amt",MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
                    new MySql.Data.MySqlClient.MySqlParameter("@sign_time",MySql.Data.MySqlClient.MySqlDbType.VarChar,13)
                };
                parameters[0].Value = model.softid;
                parameters[1].Value = model.sheet_no;
                parameters[2].Value = model.sheet_sort;
                parameters[3].Value = model.sub_qty;
                parameters[4].Value = model.real_amt;
                parameters[5].Value = model.orgsale_qty;
                parameters[6].Value = model.org_amt;
                // Only a positive taste total replaces add_amt; with no tastes, or a total of zero
                // or less, the client's add_amt is kept.
                parameters[7].Value = taste_qty > 0 ? taste_qty : model.add_amt;
                parameters[8].Value = model.sign_time;
                cmdList.Add(new CommandInfo(parameters, strSql.ToStringEx()));

                // For plain items (is_itemcs "0") that still have a kitchen-flow row at the same
                // sheet_sort, the flow quantity is set to the line's new sub_qty.
                if(model.is_itemcs == "0" && Manager.HCManager.ISFindHCInfo(model.softid,model.sheet_no,model.sheet_sort))
                {
                    // 菜品改普通菜时 返回的套餐数量都为1
                    strSql = new StringBuilder();
                    strSql.Append(@"update pos_hcflow set sub_qty=@sub_qty
                                    where sheet_no=@sheet_no and sheet_sort=@sheet_sort");
                    parameters = new MySql.Data.MySqlClient.MySqlParameter[]
                {
                     new MySql.Data.MySqlClient.MySqlParameter("@sheet_no",MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
                     new MySql.Data.MySqlClient.MySqlParameter("@sheet_sort",MySql.Data.MySqlClient.MySqlDbType.Int32),
                     new MySql.Data.MySqlClient.MySqlParameter("@sub_qty",MySql.Data.MySqlClient.MySqlDbType.Decimal,13)
                };
                    parameters[0].Value = model.sheet_no;
                    parameters[1].Value = model.sheet_sort;
                    parameters[2].Value = model.sub_qty;
                    cmdList.Add(new CommandInfo(parameters, strSql.ToStringEx()));
                }
            }

            // Here the master update is queued without the existence check that RetireItem
            // performs.
            CommandInfo cmdInfo = Manager.MasterManager.Update(posSaleParam.master, false, false);
            if (cmdInfo != null)
            {
                cmdList.Add(cmdInfo);
            }
            // The status record is identified by the master's sheet_no and softid plus
            // deskStatus's dr_no and sign_time, so deskStatus must be non-null; desk_status itself
            // is left unset.
            MILELOR.Food.Model.pos_saledesk model2 = new MILELOR.Food.Model.pos_saledesk();
            model2.sheet_no = posSaleParam.master.sheet_no;
            model2.softid = posSaleParam.master.softid;
            model2.dr_no = posSaleParam.deskStatus.dr_no;
            model2.sign_time = posSaleParam.deskStatus.sign_time;
            CommandInfo cmdInfo2 = Manager.DeskRoomStatusManager.Update(model2, false);
            if (cmdInfo2 != null)
            {
                cmdList.Add(cmdInfo2);
            }

            // Failure is reported by throwing rather than by a BizResult, so callers must catch
            // the exception.
            if (!DBHelperMySQL.NewExecuteSqlTran(cmdList))
            {
                throw new Exception("更新重量失败");
            }

        }
    }
}
