/*
 * Builds and runs SQL Server statements for order lines in the pos_detail table, where each row is
 * keyed by softid, sheet_no and sheet_sort. The write methods do not execute anything: they
 * assemble parameterized statements and return them as CommandInfo objects, or a list of them, for
 * the caller to run. The read methods open a DbHelper for the softid and query at once, then pass
 * the table through DalCommand.ToFieldCHNName and ToModel. Retire, Update and UpdateDisPrc match
 * on the sign_time the caller last read and stamp a fresh one, so the caller must re-read a line
 * before changing it again. Returns and gives also produce taste and child-line updates through
 * DetailtasteManager and DetailcsManager.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ConvertToModel;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// The class declares no fields, so each method works only from its arguments and the database.
    /// Reads create their own DbHelper for the given softid; writes hand back commands for the
    /// caller to execute, in whatever batch it chooses.
    /// </summary>
    public class DetailManager : Pos_detailCommon, IDetailManager
    {
        /// <summary>
        /// 单品退单
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public CommandInfo Retire(pos_detail detail)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            // addamt collects the add-on money to remove for the returned quantity: taste
            // surcharges first, then child-line extras. It is sent as @add_amt and only takes
            // effect when the line is not a given item, that is when give_flag is 0.
            decimal addamt = 0;
            //退单剔除口味价格
            List<pos_detailtaste> tasteList = DetailtasteManager.GetOrderTastes(detail.softid, detail.sheet_no);
            if (tasteList != null && tasteList.Count > 0)
            {
                // An is_itemcs of "0" sends the taste sum through the line itself. Any other value
                // asks each child in posDetails for its share, so a set line without children adds
                // no taste amount.
                if (detail.is_itemcs == "0")
                {
                    // For a plain line, the line's own GetTasteAddRange receives the tastes and
                    // ret_qty, and its result is added to addamt.
                    addamt += detail.GetTasteAddRange(tasteList, detail.ret_qty);
                }
                else
                {
                    if (detail.posDetails != null && detail.posDetails.Count > 0)
                    {
                        foreach (var pc in detail.posDetails)
                        {
                            // For a set line, each child's GetRetreatTasteAddRange gets the same
                            // tasteList and the parent's ret_qty, and the results are summed.
                            addamt += pc.GetRetreatTasteAddRange(tasteList, detail.ret_qty);
                        }
                    }
                }
            }
            //附加项金额
            if (detail.posDetails != null && detail.posDetails.Count > 0)
            {
                // Child extras are added whether or not any tastes exist, and each child is asked
                // with the parent's ret_qty.
                foreach (var pc in detail.posDetails)
                {
                    addamt += pc.RetreatCountadd_range(detail.ret_qty);
                }
            }
            // In SQL Server every SET expression reads the row's values from before the update.
            // The sub_qty tested in the CASE expressions is therefore the quantity before this
            // return, even though sub_qty itself is reduced in the last assignment.
            strSql.Append("update pos_detail set ");
            strSql.Append("power_id=@power_id,");
            // On a partial return, where sub_qty minus ret_qty stays above zero, org_amt drops by
            // org_prc*ret_qty. Otherwise it drops by its own value, leaving zero. Example: with
            // sub_qty 3, org_prc 20 and org_amt 60, ret_qty 1 gives 3-1=2, which is above zero, so
            // org_amt becomes 40. With ret_qty 3, 3-3=0, so org_amt becomes 0.
            strSql.Append(@"org_amt=org_amt-case 
                                    when (isnull(sub_qty,0)-@ret_qty)>0
                                    then org_prc*@ret_qty
                                    else org_amt end,");
            // Given lines, where give_flag is not 0, skip the real_amt, add_amt and real_prc
            // changes. Only quantity, org_amt, memo and bookkeeping fields move for them.
            if (detail.give_flag == 0)
            {
                // On a partial return, real_amt loses real_prc*ret_qty and also exchanges the
                // stored ml_amt for the new one. Example: real_amt 54, real_prc 18, ret_qty 1,
                // stored ml_amt 2 and new @ml_amt 1 give 54-(18-2+1)=37. A full return sets
                // real_amt to 0.
                strSql.Append(@"real_amt=real_amt-case 
                                    when (isnull(sub_qty,0)-@ret_qty)>0
                                    then real_prc*@ret_qty-ml_amt+@ml_amt
                                    else real_amt end,");
                // add_amt drops by the addamt computed above on a partial return. On a full return
                // it drops to zero, whatever addamt was.
                strSql.Append(@"add_amt=add_amt-case 
                                    when (isnull(sub_qty,0)-@ret_qty)>0
                                    then @add_amt
                                    else add_amt end,");
                // real_prc is kept on a partial return and set to 0 once no quantity remains.
                strSql.Append(@"real_prc= case
                                    when (isnull(sub_qty,0)-@ret_qty)>0
                                    then real_prc
                                    else 0 end,");
            }
            // ml_amt is overwritten with the caller's value, after the real_amt expression has
            // already used the stored one.
            strSql.Append("ml_amt=@ml_amt,");
            // ret_qty accumulates across returns, and isnull counts a missing value as 0, so two
            // returns of 1 leave ret_qty at 2.
            strSql.Append("ret_qty=isnull(ret_qty,0)+@ret_qty,");
            // Memos are appended, never replaced, so each return adds its text after the earlier
            // ones.
            strSql.Append("ret_memo=(isnull(ret_memo,'')+isnull(@ret_memo,'')),");
            strSql.Append("vip_integral=@vip_integral,");
            // sign_time gets a new timestamp, while the WHERE clause still matches on the caller's
            // old sign_time.
            strSql.Append("sign_time=@Newsign_time,");
            strSql.Append("sub_qty=isnull(sub_qty,0)-@ret_qty ");
            // The sign_time condition makes the update match no row if the line was rewritten by
            // Retire, Update or UpdateDisPrc after the caller read it, because each of those
            // stamps a new sign_time.
            strSql.Append(@" where softid=@softid and sheet_no=@sheet_no 
                                        and sheet_sort=@sheet_sort and sign_time=@sign_time ");
            // Parameters are filled by position, so the Value assignments below must follow this
            // array's order. Inserting or moving an entry here shifts every later index.
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					new SqlParameter("@Newsign_time", SqlDbType.VarChar,13),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					new SqlParameter("@power_id", SqlDbType.VarChar,8)};
            parameters[0].Value = detail.softid;
            parameters[1].Value = detail.sheet_no;
            // The single ret_qty feeds the CASE tests, the price multiplications, the ret_qty
            // total and the sub_qty reduction, so all of them agree on one quantity.
            parameters[2].Value = detail.ret_qty;
            parameters[3].Value = detail.sheet_sort;
            // @add_amt takes the accumulated taste and child amount rather than any field of
            // detail.
            parameters[4].Value = addamt;
            // A blank memo is passed on as it is. A non-blank one gets the returned quantity in
            // parentheses, so a memo of cold with ret_qty 2 is sent as cold(2) and then appended
            // to ret_memo.
            if (string.IsNullOrWhiteSpace(detail.ret_memo))
            {
                parameters[5].Value = detail.ret_memo;
            }
            else
            {
                parameters[5].Value = detail.ret_memo + "(" + detail.ret_qty.ToString() + ")";
            }
            // @Newsign_time is the fresh stamp written to the row; @sign_time, set next, is the
            // caller's old value used for matching.
            parameters[6].Value = JsonHelp.GetTimeStamp();
            parameters[7].Value = detail.sign_time;
            // @ml_amt is used twice: as the new value inside the real_amt formula and as the value
            // ml_amt is set to.
            parameters[8].Value = detail.ml_amt;
            parameters[9].Value = detail.vip_integral;
            parameters[10].Value = detail.power_id;
            // The statement is only built here; nothing reaches the database until the caller
            // executes the returned CommandInfo.
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 单品赠送
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public List<CommandInfo> GiveList(pos_detail detail)
        {
            // Commands are added in a fixed order: taste updates for the line, taste updates for
            // its children, child-line updates, and last the update of the line itself.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            CommandInfo cmd = null;
            // addamt is only filled when a give is being undone, that is when give_qty is below
            // zero, and it then becomes the line's restored add_amt.
            decimal addamt = 0;
            #region 口味处理
            //赠单更改口味赠送状态
            List<pos_detailtaste> tasteList = DetailtasteManager.GetOrderTastes(detail.softid, detail.sheet_no);
            if (tasteList != null && tasteList.Count > 0)
            {
                foreach (pos_detailtaste taste in tasteList)
                {
                    // Only tastes whose sheet_no and sheet_sort match the line itself are handled
                    // here; the children's tastes are matched by child_sort further down.
                    if (detail.sheet_no == taste.sheet_no && detail.sheet_sort == taste.sheet_sort)
                    {
                        // A positive give_qty gives the line away, so its taste surcharge goes to
                        // 0. A negative one undoes the give and restores add_range from org_range.
                        // With give_qty 0 neither branch runs, and the unchanged taste is still
                        // written back.
                        if (detail.give_qty > 0)
                        {
                            taste.add_range = 0;
                        }
                        else if (detail.give_qty < 0)
                        {
                            taste.add_range = taste.org_range;
                        }
                        // Only non-null commands from DetailtasteManager.Update are kept.
                        cmd = DetailtasteManager.Update(taste);
                        if (cmd != null)
                        {
                            cmdList.Add(cmd);
                        }
                    }
                }
                // When a give is undone, the line's own taste sum is taken with 0 as the quantity
                // argument, after its tastes have been restored above.
                if (detail.give_qty < 0)
                {
                    addamt += detail.GetTasteAddRange(tasteList, 0);
                }
                //附加项目口味
                if (detail.posDetails != null && detail.posDetails.Count > 0)
                {
                    // For each child, its matching tastes are reset first; only after that, and
                    // only on undo, is its taste sum added.
                    foreach (var pitem in detail.posDetails)
                    {
                        foreach (var taste in tasteList)
                        {
                            // Child tastes are linked to a child line by child_sort rather than by
                            // sheet_sort.
                            if (pitem.sheet_no == taste.sheet_no && pitem.child_sort == taste.sheet_sort)
                            {
                                if (detail.give_qty > 0)
                                {
                                    taste.add_range = 0;
                                }
                                else if (detail.give_qty < 0)
                                {
                                    taste.add_range = taste.org_range;
                                }
                                cmd = DetailtasteManager.Update(taste);
                                if (cmd != null)
                                {
                                    cmdList.Add(cmd);
                                }
                            }
                        }
                        if (detail.give_qty < 0)
                        {
                            // On undo, each child's taste sum uses the parent's sub_qty converted
                            // by Utils.ToDecimal, with null as the third argument.
                            addamt += pitem.GetTasteAddRange(tasteList, Utils.ToDecimal(detail.sub_qty), null);
                        }
                    }
                }
            }
            #endregion

            #region 附加项
            // This block sits outside the taste check, so child lines are processed even when the
            // sheet has no tastes.
            if (detail.posDetails != null && detail.posDetails.Count > 0)
            {
                foreach (var pitem in detail.posDetails)
                {
                    if (detail.give_qty > 0)
                    {
                        // Giving clears the child's add_range without changing addamt.
                        pitem.add_range = 0;
                    }
                    else if (detail.give_qty < 0)
                    {
                        // Undoing a give adds back the child's full extra for the current
                        // quantity. Example: org_range 3 and sub_qty 2 add 6 to addamt, and
                        // add_range returns to 3.
                        addamt += Utils.ToDecimal(pitem.org_range) * Utils.ToDecimal(detail.sub_qty);
                        pitem.add_range = pitem.org_range;
                    }
                    // Each child line is written back through DetailcsManager whatever the give
                    // direction, including when give_qty is 0.
                    cmd = DetailcsManager.Update(pitem);
                    if (cmd != null)
                    {
                        cmdList.Add(cmd);
                    }
                }
            }
            #endregion

            #region 

            // Giving sets price and amount to 0, sets give_flag to 1, clears add_amt and ml_amt,
            // sets sell_way to "C" and empties spec_type.
            if (detail.give_qty > 0)
            {
                detail.real_prc = 0;
                detail.real_amt = 0;
                detail.give_flag = 1;
                detail.add_amt = 0;
                detail.ml_amt = 0;
                detail.sell_way = "C";
                detail.spec_type = string.Empty;
            }
            else if (detail.give_qty < 0)
            {
                // Undoing sets give_flag back to 0, clears give_memo, returns sell_way to "A" and
                // takes add_amt from the sum built above. Price, amount and ml_amt keep the values
                // already on detail.
                detail.real_prc = detail.real_prc;
                detail.real_amt = detail.real_amt;
                detail.give_flag = 0;
                detail.give_memo = string.Empty;
                detail.add_amt = addamt;
                detail.ml_amt = detail.ml_amt;
                detail.sell_way = "A";
                detail.spec_type = string.Empty;
            }
            // Find is true, so give_flag and give_memo are written. Update also matches on
            // detail.sign_time, so detail must carry the sign_time last read from the row.
            cmd = Update(detail, true);
            if (cmd != null)
            {
                cmdList.Add(cmd);
            }
            #endregion

            // The list always holds at least the main line's update, because Update always returns
            // a new CommandInfo.
            return cmdList;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public CommandInfo Update(pos_detail model, bool Find = false)
        {
            // Builds one UPDATE whose column list depends on the model. add_amt is included only
            // when it has a value of 0 or more, give_flag and give_memo only when Find is true,
            // and sell_way only when it is not empty.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("update pos_detail set");
            // org_prc, org_amt, real_prc, real_amt, spec_type, vip_integral, ml_amt, discount and
            // power_id are always written from the model. The caller must fill all of them, not
            // just the fields it means to change.
            strSql.Append(" org_prc = @org_prc,org_amt = @org_amt, real_prc=@real_prc,real_amt=@real_amt,");
            strSql.Append(@"spec_type=@spec_type,vip_integral=@vip_integral ,sign_time=@Newsign_time
                                        ,ml_amt=@ml_amt,discount=@discount,power_id=@power_id");
            // A negative add_amt, or one with no value, leaves the stored add_amt untouched,
            // because the lifted comparison is false for null.
            if (model.add_amt >= 0)
            {
                strSql.Append(",add_amt=@add_amt");
            }
            // Find is set by the callers here that change the give state, GiveList and
            // EditItemPrice.
            if (Find)
            {
                strSql.Append(",give_flag=@give_flag");
                strSql.Append(",give_memo=@give_memo");
            }
            // An empty or null sell_way keeps the stored one.
            if (!string.IsNullOrEmpty(model.sell_way))
            {
                strSql.Append(",sell_way=@sell_way");
            }
            // The row is matched on the old sign_time while a new one is set. A second Update with
            // the same model therefore finds no row, since the stored sign_time has already moved
            // on.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and sign_time=@sign_time ");
            // All eighteen parameters are filled even when their columns were left out of the SET
            // list; the statement simply does not refer to those.
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@spec_type", SqlDbType.VarChar,2),
					new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@Newsign_time", SqlDbType.VarChar,13),
					new SqlParameter("@give_flag", SqlDbType.VarChar,1),
					new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					new SqlParameter("@sell_way", SqlDbType.VarChar,2),
					new SqlParameter("@discount", SqlDbType.Decimal,13),
					new SqlParameter("@power_id", SqlDbType.VarChar,8),
					new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13)
            };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.real_prc;
            parameters[4].Value = model.real_amt;
            parameters[5].Value = model.spec_type;
            parameters[6].Value = model.vip_integral;
            // A null add_amt is sent as 0. In that case the add_amt column is not part of the
            // statement anyway.
            parameters[7].Value = model.add_amt == null ? 0 : model.add_amt;
            parameters[8].Value = model.sign_time;
            // @Newsign_time gets a fresh timestamp on every call, while @sign_time keeps the
            // model's value for matching.
            parameters[9].Value = JsonHelp.GetTimeStamp();
            // give_flag goes into a one-character varchar parameter.
            parameters[10].Value = model.give_flag;
            parameters[11].Value = model.give_memo;
            parameters[12].Value = model.ml_amt;
            parameters[13].Value = model.sell_way;
            parameters[14].Value = model.discount;
            parameters[15].Value = model.power_id;
            parameters[16].Value = model.org_prc;
            parameters[17].Value = model.org_amt;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 对菜品反结赠操作
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public CommandInfo UpdateBackAndGive(pos_detail model)
        {
            // Overwrites quantities, prices, amounts, sell_way, oper_date and all three memos with
            // the model's values in one statement. Unlike Retire it does no arithmetic in SQL, so
            // the caller must supply the final figures.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail set ");
            strSql.Append("oper_date=@oper_date,");
            strSql.Append("sell_way=@sell_way,");
            strSql.Append("sub_qty=@sub_qty,");
            strSql.Append("org_prc=@org_prc,");
            strSql.Append("real_prc=@real_prc,");
            strSql.Append("org_amt=@org_amt,");
            strSql.Append("real_amt=@real_amt,");
            strSql.Append("give_qty=@give_qty,");
            strSql.Append("orgsale_qty=@orgsale_qty,");
            strSql.Append("ret_qty=@ret_qty,");
            strSql.Append("ret_memo=@ret_memo,");
            strSql.Append("give_memo=@give_memo,");
            strSql.Append("dis_memo=@dis_memo");
            // There is no sign_time condition and sign_time is not restamped. The write applies
            // whatever changed in between, and a sign_time held by another caller stays valid.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            SqlParameter[] parameters = {
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@sell_way", SqlDbType.VarChar,2),
					new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
					new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					new SqlParameter("@dis_memo", SqlDbType.VarChar,100)};
            parameters[0].Value = model.oper_date;
            parameters[1].Value = model.sell_way;
            parameters[2].Value = model.sub_qty;
            parameters[3].Value = model.org_prc;
            parameters[4].Value = model.real_prc;
            parameters[5].Value = model.org_amt;
            parameters[6].Value = model.real_amt;
            parameters[7].Value = model.give_qty;
            parameters[8].Value = model.orgsale_qty;
            parameters[9].Value = model.ret_qty;
            parameters[10].Value = model.softid;
            parameters[11].Value = model.sheet_no;
            parameters[12].Value = model.sheet_sort;
            parameters[13].Value = model.ret_memo;
            parameters[14].Value = model.give_memo;
            parameters[15].Value = model.dis_memo;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 作改菜品单价
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public CommandInfo EditItemPrice(pos_detail detail)
        {
            // A manual price change clears ml_amt before the update, so ml_amt is stored as 0.
            // Because Find is true, the give flag and memo on detail are written too.
            detail.ml_amt = 0;
            return Update(detail, true);
        }

        /// <summary>
        /// 折扣调价
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public CommandInfo UpdateDisPrc(pos_detail model)
        {
            // Writes the discounted price fields and xl_flag with the same sign_time matching as
            // Update. It always sets add_amt and never touches give_flag, sell_way or discount.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail set");
            strSql.Append(" real_prc=@real_prc,real_amt=@real_amt,spec_type=@spec_type,vip_integral=@vip_integral,add_amt=@add_amt,xl_flag=@xl_flag,sign_time=@Newsign_time,ml_amt=@ml_amt");
            // org_prc and org_amt are rewritten only when org_prc is above zero, and they go into
            // the SQL text through ToString.
            if (Utils.ToDecimal(model.org_prc) > 0)
            {
                strSql.Append(",org_prc=" + model.org_prc.ToString() + ",org_amt=" + model.org_amt.ToString());
            }
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and sign_time=@sign_time ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@spec_type", SqlDbType.VarChar,20),
					new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					new SqlParameter("@xl_flag",SqlDbType.VarChar,1),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@Newsign_time", SqlDbType.VarChar,13),
                    new SqlParameter("@ml_amt", SqlDbType.Decimal,13)
                };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.real_prc;
            parameters[4].Value = model.real_amt;
            parameters[5].Value = model.spec_type;
            parameters[6].Value = model.vip_integral;
            parameters[7].Value = model.add_amt;
            // A null xl_flag is stored as "0".
            parameters[8].Value = model.xl_flag == null ? "0" : model.xl_flag;
            parameters[9].Value = model.sign_time;
            parameters[10].Value = JsonHelp.GetTimeStamp();
            parameters[11].Value = model.ml_amt;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public CommandInfo Add(pos_detail model,int sheetSort)
        {
            // Logs the softid before building the insert.
            Log.WriteDebug(GetType(), "softid:" + model.softid.ToString());
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            // The insert lists 54 columns. The parameter array and the indexed assignments below
            // follow the same order and must be kept in step with this list.
            strSql.Append("insert into pos_detail(");
            strSql.Append(@"softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,
                                       unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,
                                       real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,
                                       power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,
                                       dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,
                                       hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,
                                       tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,ret_memo,
                                       dis_memo,give_memo,branch_no,item_size,give_flag,sign_time,
                                       order_man,selforder_flag,order_time,order_jh,discount)");
            strSql.Append(@" values (");
            strSql.Append(@"@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,@sell_way,
                                       @unit_type,@unit_no,@unit_pack,@sub_qty,@org_prc,@real_prc,@org_amt,
                                       @real_amt,@spec_type,@spec_sheet,@vip_integral,@sale_man,@ml_amt,
                                       @power_id,@cost_prc,@cost_amt,@sale_memo,@is_itemcs,@add_amt,
                                       @dr_no,@send_flag,@send_time,@send_man,@cook_man,@cookprn_flag,
                                       @hasten_nums,@hasten_time,@post_flag,@post_time,@tmpitem_flag,
                                       @tmpitem_name,@give_qty,@orgsale_qty,@ret_qty,@org_sort,@ret_memo,
                                       @dis_memo,@give_memo,@branch_no,@item_size,@give_flag,@sign_time,
                                       @order_man,@selforder_flag,@order_time,@order_jh,@discount)");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@item_id", SqlDbType.Int,4),
					new SqlParameter("@input_bar", SqlDbType.VarChar,30),
					new SqlParameter("@sell_way", SqlDbType.VarChar,2),
					new SqlParameter("@unit_type", SqlDbType.VarChar,1),
					new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					new SqlParameter("@unit_pack", SqlDbType.Decimal,13),
					new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@spec_type", SqlDbType.VarChar,2),
					new SqlParameter("@spec_sheet", SqlDbType.VarChar,20),
					new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					new SqlParameter("@power_id", SqlDbType.VarChar,4),
					new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					new SqlParameter("@cost_amt", SqlDbType.Decimal,13),
					new SqlParameter("@sale_memo", SqlDbType.VarChar,100),
					new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@send_flag", SqlDbType.VarChar,1),
					new SqlParameter("@send_time", SqlDbType.DateTime),
					new SqlParameter("@send_man", SqlDbType.VarChar,4),
					new SqlParameter("@cook_man", SqlDbType.VarChar,4),
					new SqlParameter("@cookprn_flag", SqlDbType.VarChar,1),
					new SqlParameter("@hasten_nums", SqlDbType.Int,4),
					new SqlParameter("@hasten_time", SqlDbType.DateTime),
					new SqlParameter("@post_flag", SqlDbType.VarChar,1),
					new SqlParameter("@post_time", SqlDbType.DateTime),
					new SqlParameter("@tmpitem_flag", SqlDbType.VarChar,1),
					new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
					new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
					new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_sort", SqlDbType.Int,4),
					new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					new SqlParameter("@dis_memo", SqlDbType.VarChar,100),
					new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_size", SqlDbType.VarChar,6),
					new SqlParameter("@give_flag", SqlDbType.VarChar,1),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@order_man", SqlDbType.VarChar,4),
		            new SqlParameter("@selforder_flag", SqlDbType.VarChar,1),
		            new SqlParameter("@order_time", SqlDbType.DateTime),
		            new SqlParameter("@order_jh", SqlDbType.VarChar,2),
					new SqlParameter("@discount", SqlDbType.Decimal,13)};
            // softid, sheet_no and the sheetSort argument form the key that the later updates and
            // deletes match on.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            // sheet_sort comes from the sheetSort argument, not from model.sheet_sort, so the
            // caller chooses the line's position.
            parameters[2].Value = sheetSort;
            parameters[3].Value = model.oper_date;
            parameters[4].Value = model.item_id;
            parameters[5].Value = model.input_bar;
            parameters[6].Value = model.sell_way;
            parameters[7].Value = model.unit_type;          
            parameters[8].Value = model.unit_no;
            parameters[9].Value = model.unit_pack;
            parameters[10].Value = model.sub_qty;
            parameters[11].Value = model.org_prc;
            parameters[12].Value = model.real_prc;
            parameters[13].Value = model.org_amt;
            parameters[14].Value = model.real_amt;
            parameters[15].Value = model.spec_type;
            parameters[16].Value = model.spec_sheet;
            parameters[17].Value = model.vip_integral;
            parameters[18].Value = model.sale_man;
            parameters[19].Value = model.ml_amt;
            parameters[20].Value = model.power_id;
            parameters[21].Value = model.cost_prc;
            parameters[22].Value = model.cost_amt;
            parameters[23].Value = model.sale_memo;
            parameters[24].Value = model.is_itemcs;
            // add_amt goes through Utils.ToDecimal here, while the other Add overload and Back
            // pass model.add_amt directly.
            parameters[25].Value = Utils.ToDecimal(model.add_amt);
            parameters[26].Value = model.dr_no;
            parameters[27].Value = model.send_flag;
            parameters[28].Value = model.send_time;
            parameters[29].Value = model.send_man;
            parameters[30].Value = model.cook_man;
            parameters[31].Value = model.cookprn_flag;
            parameters[32].Value = model.hasten_nums;
            parameters[33].Value = model.hasten_time;
            // A null post_flag is inserted as "0".
            parameters[34].Value = model.post_flag == null ? "0" : model.post_flag;
            parameters[35].Value = model.post_time;
            parameters[36].Value = model.tmpitem_flag;
            parameters[37].Value = model.tmpitem_name;
            parameters[38].Value = model.give_qty;
            parameters[39].Value = model.orgsale_qty;
            parameters[40].Value = model.ret_qty;
            parameters[41].Value = model.org_sort;
            parameters[42].Value = model.ret_memo;
            parameters[43].Value = model.dis_memo;
            parameters[44].Value = model.give_memo;
            parameters[45].Value = model.branch_no;
            parameters[46].Value = model.item_size;
            // give_flag is converted with Utils.ToStringEx to fit the one-character varchar
            // parameter.
            parameters[47].Value = Utils.ToStringEx(model.give_flag);
            // Every new row gets a fresh sign_time, which the guarded updates must later match.
            parameters[48].Value = JsonHelp.GetTimeStamp();
            parameters[49].Value = model.order_man;
            parameters[50].Value = model.selforder_flag;
            // A missing order_time falls back to the current local time as a "yyyy-MM-dd HH:mm:ss"
            // string, which is converted for the DateTime parameter.
            if (model.order_time == null)
            {
                parameters[51].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                parameters[51].Value = model.order_time;
            }
            parameters[52].Value = model.order_jh;
            parameters[53].Value = model.discount;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public CommandInfo Add(pos_detail model, string sheetNoNew, int sheetSort, DateTime operDate, string deskNoNew)
        {
            // Copies model into a new row under sheetNoNew and sheetSort, with dr_no replaced by
            // deskNoNew and both oper_date and order_time set to operDate. Apart from the
            // post_flag default and a fresh sign_time, everything else is copied from model.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detail(");
            strSql.Append(@"softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,
                                            unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,
                                            spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,
                                            cost_amt,sale_memo,is_itemcs,add_amt,dr_no,send_flag,send_time,send_man,
                                            cook_man,cookprn_flag,hasten_nums,hasten_time,post_flag,post_time,
                                            tmpitem_flag,tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,ret_memo,
                                            dis_memo,give_memo,branch_no,item_size,give_flag,sign_time,
                                            order_man,selforder_flag,order_time,order_jh,discount)");
            strSql.Append(" values (");
            strSql.Append(@"@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,@sell_way,
                                            @unit_type,@unit_no,@unit_pack,@sub_qty,@org_prc,@real_prc,@org_amt,@real_amt,
                                            @spec_type,@spec_sheet,@vip_integral,@sale_man,@ml_amt,@power_id,@cost_prc,
                                            @cost_amt,@sale_memo,@is_itemcs,@add_amt,@dr_no,@send_flag,@send_time,@send_man,
                                            @cook_man,@cookprn_flag,@hasten_nums,@hasten_time,@post_flag,@post_time,
                                            @tmpitem_flag,@tmpitem_name,@give_qty,@orgsale_qty,@ret_qty,@org_sort,@ret_memo,
                                            @dis_memo,@give_memo,@branch_no,@item_size,@give_flag,@sign_time,
                                            @order_man,@selforder_flag,@order_time,@order_jh,@discount)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@item_id", SqlDbType.Int,4),
					new SqlParameter("@input_bar", SqlDbType.VarChar,30),
					new SqlParameter("@sell_way", SqlDbType.VarChar,2),
					new SqlParameter("@unit_type", SqlDbType.VarChar,1),
					new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					new SqlParameter("@unit_pack", SqlDbType.Decimal,13),
					new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@spec_type", SqlDbType.VarChar,2),
					new SqlParameter("@spec_sheet", SqlDbType.VarChar,20),
					new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					new SqlParameter("@power_id", SqlDbType.VarChar,4),
					new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					new SqlParameter("@cost_amt", SqlDbType.Decimal,13),
					new SqlParameter("@sale_memo", SqlDbType.VarChar,100),
					new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@send_flag", SqlDbType.VarChar,1),
					new SqlParameter("@send_time", SqlDbType.DateTime),
					new SqlParameter("@send_man", SqlDbType.VarChar,4),
					new SqlParameter("@cook_man", SqlDbType.VarChar,4),
					new SqlParameter("@cookprn_flag", SqlDbType.VarChar,1),
					new SqlParameter("@hasten_nums", SqlDbType.Int,4),
					new SqlParameter("@hasten_time", SqlDbType.DateTime),
					new SqlParameter("@post_flag", SqlDbType.VarChar,1),
					new SqlParameter("@post_time", SqlDbType.DateTime),
					new SqlParameter("@tmpitem_flag", SqlDbType.VarChar,1),
					new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
					new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
					new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_sort", SqlDbType.Int,4),
					new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					new SqlParameter("@dis_memo", SqlDbType.VarChar,100),
					new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_size", SqlDbType.VarChar,6),
					new SqlParameter("@give_flag", SqlDbType.VarChar,1),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@order_man", SqlDbType.VarChar,4),
                    new SqlParameter("@selforder_flag", SqlDbType.VarChar,1),
                    new SqlParameter("@order_time", SqlDbType.DateTime),
                    new SqlParameter("@order_jh", SqlDbType.VarChar,2),
					new SqlParameter("@discount", SqlDbType.Decimal,13)};
            parameters[0].Value = model.softid;
            parameters[1].Value = sheetNoNew;
            parameters[2].Value = sheetSort;
            // operDate is also used for order_time below, so the copied line's order time equals
            // its oper_date.
            parameters[3].Value = operDate;
            parameters[4].Value = model.item_id;
            parameters[5].Value = model.input_bar;
            parameters[6].Value = model.sell_way;
            parameters[7].Value = model.unit_type;
            parameters[8].Value = model.unit_no;
            parameters[9].Value = model.unit_pack;
            parameters[10].Value = model.sub_qty;
            parameters[11].Value = model.org_prc;
            parameters[12].Value = model.real_prc;
            parameters[13].Value = model.org_amt;
            parameters[14].Value = model.real_amt;
            parameters[15].Value = model.spec_type;
            parameters[16].Value = model.spec_sheet;
            parameters[17].Value = model.vip_integral;
            parameters[18].Value = model.sale_man;
            parameters[19].Value = model.ml_amt;
            parameters[20].Value = model.power_id;
            parameters[21].Value = model.cost_prc;
            parameters[22].Value = model.cost_amt;
            parameters[23].Value = model.sale_memo;
            parameters[24].Value = model.is_itemcs;
            parameters[25].Value = model.add_amt;
            // dr_no takes deskNoNew instead of the model's dr_no.
            parameters[26].Value = deskNoNew;
            parameters[27].Value = model.send_flag;
            parameters[28].Value = model.send_time;
            parameters[29].Value = model.send_man;
            parameters[30].Value = model.cook_man;
            parameters[31].Value = model.cookprn_flag;
            parameters[32].Value = model.hasten_nums;
            parameters[33].Value = model.hasten_time;
            parameters[34].Value = model.post_flag == null ? "0" : model.post_flag;
            parameters[35].Value = model.post_time;
            parameters[36].Value = model.tmpitem_flag;
            parameters[37].Value = model.tmpitem_name;
            parameters[38].Value = model.give_qty;
            parameters[39].Value = model.orgsale_qty;
            parameters[40].Value = model.ret_qty;
            parameters[41].Value = model.org_sort;
            parameters[42].Value = model.ret_memo;
            parameters[43].Value = model.dis_memo;
            parameters[44].Value = model.give_memo;
            parameters[45].Value = model.branch_no;
            parameters[46].Value = model.item_size;
            parameters[47].Value = Utils.ToStringEx(model.give_flag);
            parameters[48].Value = JsonHelp.GetTimeStamp();
            parameters[49].Value = model.order_man;
            parameters[50].Value = model.selforder_flag;
            parameters[51].Value = operDate;
            parameters[52].Value = model.order_jh;
            parameters[53].Value = model.discount;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public CommandInfo Delete(pos_detail detail)
        {
            // Removes one line, matched on softid, sheet_no, sheet_sort and item_id. If item_id
            // differs from the stored value, nothing is deleted. There is no sign_time check.
            Log.WriteDebug(GetType(), "softid:" + detail.softid.ToString());
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("delete from pos_detail ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and item_id=@item_id");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@item_id", SqlDbType.Int,4)};
            parameters[0].Value = detail.softid;
            parameters[1].Value = detail.sheet_no;
            parameters[2].Value = detail.sheet_sort;
            parameters[3].Value = detail.item_id;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取当天销售的最大序号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="BranchNo"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public int GetsheetSort(int? softid, string BranchNo, string time)
        {
            // Calls the stored procedure pr_get_sheetsort_maxflow with softid, branch and date
            // text, and returns the number it leaves in @v_value.
            Log.WriteDebug(GetType(), "softid:" + softid.ToString());
            SqlParameter[] parameters ={
                            new SqlParameter("@softid",SqlDbType.Int),
                            new SqlParameter("@branch_no",SqlDbType.VarChar,6),
                            new SqlParameter("@oper_date",SqlDbType.VarChar,10),
                            new SqlParameter("@v_value",SqlDbType.Int)
                        };
            parameters[0].Value = softid;
            parameters[1].Value = BranchNo;
            parameters[2].Value = time;
            // @v_value is InputOutput and starts at 0. After RunProcedure, the value written back
            // by the procedure is read from the same parameter object.
            parameters[3].Value = 0;
            parameters[3].Direction = ParameterDirection.InputOutput;
            string strSql = "pr_get_sheetsort_maxflow";
            try
            {
                // softid is nullable here, and casting a null softid to int throws
                // InvalidOperationException. That exception, like any failure from the procedure,
                // leaves through the catch to the caller.
                DbHelper dbHelper = new DbHelper((int)softid);
                dbHelper.RunProcedure(strSql, parameters);
                // Utils.ToIntEx turns the returned object into the int result.
                return Utils.ToIntEx(parameters[3].Value);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 退单,生成反单信息
        /// </summary>
        /// <param name="model"></param>
        /// <param name="sheetNoRet"></param>
        /// <param name="operDate"></param>
        /// <returns></returns>
        public CommandInfo Back(pos_detail model, string sheetNoRet, DateTime operDate)
        {
            // Inserts a reversing line on the return sheet sheetNoRet with the same sheet_sort,
            // item and unit prices. It has sell_way "B" and negated quantity and money, so adding
            // it to the original cancels the original out.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detail(");
            strSql.Append(@"softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,
                                                sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,
                                                org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,
                                                ml_amt,power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,
                                                dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,hasten_nums,
                                                hasten_time,post_flag,post_time,tmpitem_flag,tmpitem_name,give_qty,
                                                orgsale_qty,ret_qty,org_sort,item_size,give_memo,dis_memo,ret_memo,
                                                branch_no,give_flag,sign_time,
                                                order_man,selforder_flag,order_time,order_jh,discount)");
            strSql.Append(" values (");
            strSql.Append(@"@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,
                                                @sell_way,@unit_type,@unit_no,@unit_pack,@sub_qty,@org_prc,@real_prc,
                                                @org_amt,@real_amt,@spec_type,@spec_sheet,@vip_integral,@sale_man,
                                                @ml_amt,@power_id,@cost_prc,@cost_amt,@sale_memo,@is_itemcs,@add_amt,
                                                @dr_no,@send_flag,@send_time,@send_man,@cook_man,@cookprn_flag,@hasten_nums,
                                                @hasten_time,@post_flag,@post_time,@tmpitem_flag,@tmpitem_name,@give_qty,
                                                @orgsale_qty,@ret_qty,@org_sort,@item_size,@give_memo,@dis_memo,@ret_memo,
                                                @branch_no,@give_flag,@sign_time,
                                                @order_man,@selforder_flag,@order_time,@order_jh,@discount)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@item_id", SqlDbType.Int,4),
					new SqlParameter("@input_bar", SqlDbType.VarChar,30),
					new SqlParameter("@sell_way", SqlDbType.VarChar,2),
					new SqlParameter("@unit_type", SqlDbType.VarChar,1),
					new SqlParameter("@unit_no", SqlDbType.VarChar,30),
					new SqlParameter("@unit_pack", SqlDbType.Decimal,13),
					new SqlParameter("@sub_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_prc", SqlDbType.Decimal,13),
					new SqlParameter("@real_prc", SqlDbType.Decimal,13),
					new SqlParameter("@org_amt", SqlDbType.Decimal,13),
					new SqlParameter("@real_amt", SqlDbType.Decimal,13),
					new SqlParameter("@spec_type", SqlDbType.VarChar,2),
					new SqlParameter("@spec_sheet", SqlDbType.VarChar,20),
					new SqlParameter("@vip_integral", SqlDbType.Decimal,13),
					new SqlParameter("@sale_man", SqlDbType.VarChar,4),
					new SqlParameter("@ml_amt", SqlDbType.Decimal,13),
					new SqlParameter("@power_id", SqlDbType.VarChar,4),
					new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					new SqlParameter("@cost_amt", SqlDbType.Decimal,13),
					new SqlParameter("@sale_memo", SqlDbType.VarChar,100),
					new SqlParameter("@is_itemcs", SqlDbType.VarChar,1),
					new SqlParameter("@add_amt", SqlDbType.Decimal,13),
					new SqlParameter("@dr_no", SqlDbType.VarChar,10),
					new SqlParameter("@send_flag", SqlDbType.VarChar,1),
					new SqlParameter("@send_time", SqlDbType.DateTime),
					new SqlParameter("@send_man", SqlDbType.VarChar,4),
					new SqlParameter("@cook_man", SqlDbType.VarChar,4),
					new SqlParameter("@cookprn_flag", SqlDbType.VarChar,1),
					new SqlParameter("@hasten_nums", SqlDbType.Int,4),
					new SqlParameter("@hasten_time", SqlDbType.DateTime),
					new SqlParameter("@post_flag", SqlDbType.VarChar,1),
					new SqlParameter("@post_time", SqlDbType.DateTime),
					new SqlParameter("@tmpitem_flag", SqlDbType.VarChar,1),
					new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
					new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
					new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_sort", SqlDbType.Decimal,13),
					new SqlParameter("@item_size", SqlDbType.VarChar,30),
					new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					new SqlParameter("@dis_memo", SqlDbType.VarChar,100),
					new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@give_flag", SqlDbType.VarChar,1),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
					new SqlParameter("@order_man", SqlDbType.VarChar,4),
		            new SqlParameter("@selforder_flag", SqlDbType.VarChar,1),
		            new SqlParameter("@order_time", SqlDbType.DateTime),
		            new SqlParameter("@order_jh", SqlDbType.VarChar,2),
					new SqlParameter("@discount", SqlDbType.Decimal,13)};
            parameters[0].Value = model.softid;
            parameters[1].Value = sheetNoRet;
            // Only the sheet number changes in the key: the reversing row keeps model.sheet_sort
            // under sheetNoRet.
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = operDate;
            parameters[4].Value = model.item_id;
            parameters[5].Value = model.input_bar;
            parameters[6].Value = "B";
            parameters[7].Value = model.unit_type;
            parameters[8].Value = model.unit_no;
            parameters[9].Value = model.unit_pack;
            // Quantity and money fields are negated while unit prices stay positive. Example:
            // sub_qty 2, real_prc 18 and real_amt 36 are inserted as -2, 18 and -36.
            parameters[10].Value = -model.sub_qty;
            parameters[11].Value = model.org_prc;
            parameters[12].Value = model.real_prc;
            parameters[13].Value = -model.org_amt;
            parameters[14].Value = -model.real_amt;
            parameters[15].Value = model.spec_type;
            parameters[16].Value = model.spec_sheet;
            // vip_integral, ml_amt and add_amt are negated the same way; a nullable field holding
            // null stays null after the minus.
            parameters[17].Value = -model.vip_integral;
            parameters[18].Value = model.sale_man;
            parameters[19].Value = -model.ml_amt;
            parameters[20].Value = model.power_id;
            parameters[21].Value = model.cost_prc;
            parameters[22].Value = model.cost_amt;
            parameters[23].Value = model.sale_memo;
            parameters[24].Value = model.is_itemcs;
            parameters[25].Value = -model.add_amt;
            parameters[26].Value = model.dr_no;
            parameters[27].Value = model.send_flag;
            // send_time, hasten_time, post_time and tmpitem_name are set to null instead of being
            // copied from model.
            parameters[28].Value = null;
            parameters[29].Value = model.send_man;
            parameters[30].Value = model.cook_man;
            parameters[31].Value = model.cookprn_flag;
            parameters[32].Value = model.hasten_nums;
            parameters[33].Value = null;
            parameters[34].Value = model.post_flag;
            parameters[35].Value = null;
            parameters[36].Value = model.tmpitem_flag;
            parameters[37].Value = null;
            // give_qty, orgsale_qty, ret_qty and org_sort are copied unchanged from the original
            // line.
            parameters[38].Value = model.give_qty;
            parameters[39].Value = model.orgsale_qty;
            parameters[40].Value = model.ret_qty;
            parameters[41].Value = model.org_sort;
            parameters[42].Value = model.item_size;
            parameters[43].Value = model.give_memo;
            parameters[44].Value = model.dis_memo;
            parameters[45].Value = model.ret_memo;
            parameters[46].Value = model.branch_no;
            parameters[47].Value =Utils.ToStringEx(model.give_flag);
            // The reversing row gets its own fresh sign_time.
            parameters[48].Value = JsonHelp.GetTimeStamp();
            parameters[49].Value = model.order_man;
            parameters[50].Value = model.selforder_flag;
            parameters[51].Value = operDate;
            parameters[52].Value = model.order_jh;
            parameters[53].Value = model.discount;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 退单标记，将原来的单标记已退单                      
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_sort"></param>
        /// <param name="operDate"></param>
        /// <param name="retMemo"></param>
        /// <returns></returns>
        public CommandInfo Back(int softid, string sheet_no, int sheet_sort, DateTime operDate, string retMemo)
        {
            // Marks an original line as fully returned. orgsale_qty and ret_qty both take the
            // row's current sub_qty, oper_date is set, and ret_memo is replaced rather than
            // appended as in Retire.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail set ");
            strSql.Append("oper_date=@oper_date,");
            // sub_qty itself is left as it is, so a line with sub_qty 3 ends with orgsale_qty 3
            // and ret_qty 3.
            strSql.Append("orgsale_qty=sub_qty,");
            strSql.Append("ret_qty=sub_qty,");
            strSql.Append("ret_memo=@ret_memo");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            SqlParameter[] parameters = {
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4),
					new SqlParameter("@ret_memo", SqlDbType.VarChar,100)};
            parameters[0].Value = operDate;
            parameters[1].Value = softid;
            parameters[2].Value = sheet_no;
            parameters[3].Value = sheet_sort;
            parameters[4].Value = retMemo;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 退菜标记，将原来的菜标记已退撤                      
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sub_qty"></param>
        /// <param name="org_sort"></param>
        /// <returns></returns>
        public CommandInfo Back(int softid, string sheet_no, decimal sub_qty, decimal org_sort)
        {
            // Adds a returned quantity to the original line found by org_sort, which is compared
            // against that line's sheet_sort.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail ");
            // isnull on both sides lets a row with no ret_qty, or a null parameter, still add up:
            // a stored null plus 2 gives 2.
            strSql.Append(" set ret_qty=isnull(ret_qty,0)+isnull(@ret_qty,0)");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@org_sort");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_sort", SqlDbType.Int,4)};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            // Math.Abs accepts the negative quantity of a reversing line, so a sub_qty of -2 adds
            // 2 to ret_qty.
            parameters[2].Value = Math.Abs(sub_qty);
            // org_sort arrives as a decimal and is bound into an Int parameter.
            parameters[3].Value = org_sort;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        private DataTable GetSaleDetailTable(int softid, List<string> sheetNo)
        {
            // strSql holds two SELECTs joined by UNION, one over pos_detail and one over
            // pos_detail_bak. Both contain the {0} placeholder for the WHERE clause built in
            // strWhere.
            StringBuilder strSql = new StringBuilder();
            StringBuilder strWhere = new StringBuilder();
            // Each half joins bi_item for item data and cost price, and bi_cls on the first two
            // characters of cls_no for the class name. It also joins a grouped view of
            // pos_reminder_flow rows with oper_type '01', whose oper_type comes back as Item_Type;
            // lines without such a row get a null Item_Type.
            strSql.Append(@"select c.print_flag,a.softid,a.branch_no,a.sheet_no,a.sheet_sort,
                                        a.oper_date,a.item_id,c.cls_no,bc.cls_name,a.input_bar,a.sell_way,a.unit_type,
                                        a.unit_no,a.unit_pack,a.sub_qty,a.org_prc,a.real_prc,a.org_amt,
                                        a.real_amt,a.spec_type,a.spec_sheet,a.vip_integral,a.sale_man,
                                        a.ml_amt,a.power_id,c.in_prc as cost_prc,a.cost_amt,a.sale_memo,a.is_itemcs,
                                        a.add_amt,a.dr_no,a.send_flag,a.send_time,a.send_man,a.cook_man,
                                        a.cookprn_flag,a.hasten_nums,a.hasten_time,a.post_flag,a.post_time,
                                        a.tmpitem_flag,a.tmpitem_name,a.give_qty,a.orgsale_qty,a.ret_qty,
                                        a.org_sort,a.item_size,b.oper_type as Item_Type,a.xl_flag,a.sign_time,a.give_flag,
                                        a.order_man,a.selforder_flag,a.order_time,a.order_jh,a.discount,c.zk_flag,
                                        a.give_memo,a.ret_memo,a.dis_memo,c.item_flag 
                                        from pos_detail as a
                                        left join (select sheet_no,sheet_sort,oper_type from pos_reminder_flow 
                                        where oper_type='01'  group by sheet_no,sheet_sort,oper_type)  as b on
                                        a.sheet_no=b.sheet_no
                                        and a.sheet_sort=b.sheet_sort
                                        left join bi_item c on a.item_id=c.item_id and a.softid=c.softid
                                        LEFT JOIN bi_cls bc ON bc.cls_no=LEFT(c.cls_no,2) and c.softid=bc.softid {0} ");
            // UNION rather than UNION ALL, so rows that are identical in both tables come back
            // once.
            strSql.Append(" union ");
            strSql.Append(@"select c.print_flag,a.softid,a.branch_no,a.sheet_no,a.sheet_sort,
                                        a.oper_date,a.item_id,c.cls_no,bc.cls_name,a.input_bar,a.sell_way,a.unit_type,
                                        a.unit_no,a.unit_pack,a.sub_qty,a.org_prc,a.real_prc,a.org_amt,
                                        a.real_amt,a.spec_type,a.spec_sheet,a.vip_integral,a.sale_man,
                                        a.ml_amt,a.power_id,c.in_prc as cost_prc,a.cost_amt,a.sale_memo,a.is_itemcs,
                                        a.add_amt,a.dr_no,a.send_flag,a.send_time,a.send_man,a.cook_man,
                                        a.cookprn_flag,a.hasten_nums,a.hasten_time,a.post_flag,a.post_time,
                                        a.tmpitem_flag,a.tmpitem_name,a.give_qty,a.orgsale_qty,a.ret_qty,
                                        a.org_sort,a.item_size,b.oper_type as Item_Type,a.xl_flag,a.sign_time,a.give_flag,
                                        a.order_man,a.selforder_flag,a.order_time,a.order_jh,a.discount,c.zk_flag,
                                        a.give_memo,a.ret_memo,a.dis_memo,c.item_flag 
                                        from pos_detail_bak as a
                                        left join (select sheet_no,sheet_sort,oper_type from pos_reminder_flow 
                                        where oper_type='01'  group by sheet_no,sheet_sort,oper_type)  as b on
                                        a.sheet_no=b.sheet_no
                                        and a.sheet_sort=b.sheet_sort
                                        left join bi_item c on a.item_id=c.item_id and a.softid=c.softid 
                                        LEFT JOIN bi_cls bc ON bc.cls_no=LEFT(c.cls_no,2) and c.softid=bc.softid {0} ");
            // The list starts with @softid and grows by one parameter for each sheet number.
            List<SqlParameter> parameters = new List<SqlParameter>{
					new SqlParameter("@softid", SqlDbType.Int,4)
			};
            parameters[0].Value = softid;
            // The null-conditional test treats a null list like an empty one. Both fall through to
            // the softid-only filter, which returns every line of that softid from both tables.
            if (sheetNo?.Count > 0)
            {
                string sheetNoStr = string.Empty;
                int index = 0;
                foreach (string sheet in sheetNo)
                {
                    // Each sheet number gets its own parameter, @sheet_no0, @sheet_no1 and so on.
                    // Example: two numbers produce a.softid=@softid and (a.sheet_no=@sheet_no0 or
                    // a.sheet_no=@sheet_no1).
                    string paramName = "@sheet_no" + index.ToString();
                    SqlParameter sheetParameter = new SqlParameter(paramName, SqlDbType.VarChar, 20);
                    // A null entry is matched as an empty string.
                    sheetParameter.Value = sheet ?? string.Empty;
                    parameters.Add(sheetParameter);
                    index++;
                    if (string.IsNullOrEmpty(sheetNoStr))
                    {
                        sheetNoStr = " a.sheet_no=" + paramName + " ";
                    }
                    else
                    {
                        sheetNoStr += " or a.sheet_no=" + paramName + " ";
                    }
                }
                strWhere.Append(" where a.softid=@softid and (" + sheetNoStr + ") ");
            }
            else
            {
                strWhere.Append(" where a.softid=@softid ");
            }
            
            // string.Format fills both {0} occurrences with the same clause, so the live and
            // backup halves are filtered identically.
            string sql = string.Format(strSql.ToString(), strWhere.ToString());
            DbHelper dbHelper = new DbHelper(softid);
            // The query runs at once on a DbHelper for softid, and the raw table is returned.
            return dbHelper.QueryTable(sql, parameters.ToArray());
        }

        private DataTable GetSaleDetailTable(int softid, string sheetNo)
        {
            // Reads one sheet's lines from pos_detail only, with the same joins as the list
            // version plus c.item_name, ordered by sheet_sort.
            DbHelper dbHelper = new DbHelper(softid);
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select c.print_flag,a.softid,a.branch_no,a.sheet_no,a.sheet_sort,
                                        a.oper_date,a.item_id,c.item_name,c.cls_no,bc.cls_name,a.input_bar,a.sell_way,a.unit_type,
                                        a.unit_no,a.unit_pack,a.sub_qty,a.org_prc,a.real_prc,a.org_amt,
                                        a.real_amt,a.spec_type,a.spec_sheet,a.vip_integral,a.sale_man,
                                        a.ml_amt,a.power_id,c.in_prc as cost_prc,a.cost_amt,a.sale_memo,a.is_itemcs,
                                        a.add_amt,a.dr_no,a.send_flag,a.send_time,a.send_man,a.cook_man,
                                        a.cookprn_flag,a.hasten_nums,a.hasten_time,a.post_flag,a.post_time,
                                        a.tmpitem_flag,a.tmpitem_name,a.give_qty,a.orgsale_qty,a.ret_qty,
                                        a.org_sort,a.item_size,b.oper_type as Item_Type,a.xl_flag,a.sign_time,a.give_flag,
                                        a.order_man,a.selforder_flag,a.order_time,a.order_jh,a.discount,c.zk_flag,
                                        a.give_memo,a.ret_memo,a.dis_memo,c.item_flag 
                                        from pos_detail as a
                                        left join (select sheet_no,sheet_sort,oper_type from pos_reminder_flow 
                                        where oper_type='01'  group by sheet_no,sheet_sort,oper_type)  as b on
                                        a.sheet_no=b.sheet_no
                                        and a.sheet_sort=b.sheet_sort
                                        left join bi_item c on a.item_id=c.item_id and a.softid=c.softid
                                        LEFT JOIN bi_cls bc ON bc.cls_no=LEFT(c.cls_no,2)  and c.softid=bc.softid ");
            // An empty or null sheetNo drops the sheet filter and returns all lines of the softid.
            if (string.IsNullOrEmpty(sheetNo))
            {               
                strSql.Append(" where a.softid=@softid  order by  a.sheet_sort ");
            }
            else
            {
                strSql.Append(" where a.softid=@softid and a.sheet_no=@sheet_no  order by  a.sheet_sort ");
            }

            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
			};
            parameters[0].Value = softid;
            // @sheet_no is filled even when the chosen SQL text does not use it.
            parameters[1].Value = sheetNo;
            return dbHelper.QueryTable(strSql.ToString(), parameters);
        }

        public List<pos_detail> Get(int softid, List<string> sheetNo)
        {
            // Reads from both pos_detail and pos_detail_bak. A null table returns null; otherwise
            // the columns pass through DalCommand.ToFieldCHNName with pubQueryModel.SoldDishes
            // before ToModel builds the list.
            DataTable dt = GetSaleDetailTable(softid, sheetNo);
            if (dt == null)
            {
                return null;
            }
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.SoldDishes);
            return ToModel(dt, softid);
        }

        /// <summary>
        /// 获取已点菜品，类别非只菜
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<pos_detail> GetList(int softid, string sheetNo)
        {
            // Reads one sheet's lines from pos_detail without the item joins.
            DbHelper dbHelper = new DbHelper(softid);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select pd.softid,pd.sheet_no,pd.sheet_sort,pd.oper_date,pd.item_id,pd.input_bar,pd.sell_way,");
            strSql.Append(" pd.unit_type,pd.unit_no,pd.unit_pack,pd.sub_qty,pd.org_prc,pd.real_prc,pd.org_amt,pd.real_amt,pd.spec_type,");
            strSql.Append(" pd.spec_sheet,pd.vip_integral,pd.ml_amt,pd.power_id,pd.cost_prc,pd.cost_amt,");
            strSql.Append(" pd.sale_memo,pd.is_itemcs,pd.add_amt,pd.dr_no,pd.send_flag,pd.send_time,pd.cookprn_flag,pd.hasten_nums,pd.hasten_time,");
            strSql.Append(" pd.post_flag,pd.post_time,pd.tmpitem_flag,pd.tmpitem_name,pd.give_qty,pd.orgsale_qty,pd.ret_qty,pd.org_sort,pd.item_size,");
            strSql.Append(" pd.give_memo,pd.dis_memo, pd.ret_memo,pd.branch_no,pd.xl_flag,pd.give_flag,pd.sign_time,pd.selforder_flag,pd.order_time,pd.order_jh,pd.discount,");
            // The four subqueries replace the operator ids in order_man, cook_man, sale_man and
            // send_man with oper_name from sys_oper for the same softid. Those fields therefore
            // hold names, or null when no operator matches.
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.order_man) as order_man,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.cook_man) as cook_man,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.sale_man) as sale_man,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.send_man) as send_man ");
            strSql.Append("from pos_detail pd  ");
            strSql.Append("where pd.softid=@softid and pd.sheet_no=@sheet_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
			};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            DataTable dt = dbHelper.QueryTable(strSql.ToString(), parameters);
            if (dt == null)
            {
                return null;
            }
            // Uses the same column mapping and model conversion as Get.
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.SoldDishes);
            return ToModel(dt, softid);
        }

        public List<pos_detail> Get(int softid, string sheetNo)
        {
            // Works like the list version but reads one table in sheet_sort order, and also passes
            // sheetNo on to ToModel.
            DataTable dt = GetSaleDetailTable(softid, sheetNo);
            if (dt == null)
            {
                return null;
            }
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.SoldDishes);
            return ToModel(dt, softid, sheetNo);
        }

        /// <summary>
        /// 取同单明最大序号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public int GetMaxSheetSort(int softid, string sheetNo)
        {
            // Returns the highest sheet_sort on one sheet. MAX over no rows yields NULL, which is
            // handed to Utils.ToIntEx for conversion.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(sheet_sort) from pos_detail ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
			};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            DbHelper dbHelper = new DbHelper(softid);
            return Utils.ToIntEx(dbHelper.GetSingle(strSql.ToString(), parameters));
        }

        public CommandInfo UpdateSaleMan(pos_detail details)
        {
            // Sets only sale_man on one line, keyed by softid, sheet_no and sheet_sort. It neither
            // checks sign_time nor stamps a new one.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = {
					new SqlParameter("@sale_man", SqlDbType.VarChar,20),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4)};
            parameters[0].Value = details.sale_man;
            parameters[1].Value = details.softid;
            parameters[2].Value = details.sheet_no;
            parameters[3].Value = details.sheet_sort;
            strSql.Append("update pos_detail set ");
            strSql.Append("sale_man=@sale_man");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            return new CommandInfo(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 删除指定销售ID的销售明细数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        public CommandInfo Delete(int softid, string sheetNo)
        {
            // Deletes every line of a sheet. A null sheetNo is sent as an empty string, so it only
            // matches lines whose sheet_no is empty.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo ?? string.Empty;
            return new CommandInfo("delete from pos_detail where softid=@softid and sheet_no=@sheet_no", parameters);
        }

        /// <summary>
        /// 设置菜品备注
        /// </summary>
        /// <param name="pos_memo"></param>
        /// <returns></returns>
        public CommandInfo SetMemo(int softid, string sheet_no, int sheet_sort, string pos_memo)
        {
            // Replaces sale_memo on one line with pos_memo, bound as varchar 50, without a
            // sign_time check.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail set ");
            strSql.Append("sale_memo=@pos_memo ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            SqlParameter[] parameters = {
					new SqlParameter("@pos_memo", SqlDbType.VarChar,50),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int,4)};
            parameters[0].Value = pos_memo;
            parameters[1].Value = softid;
            parameters[2].Value = sheet_no;
            parameters[3].Value = sheet_sort;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 菜品赠送标记，将原来的菜标记已赠送                     
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="give_qty"></param>
        /// <param name="org_sort"></param>
        /// <returns></returns>
        public CommandInfo Give(int softid, string sheet_no, decimal give_qty, decimal org_sort)
        {
            // Sets give_qty on the original line found by org_sort to the given value, replacing
            // what was stored. The matching Back overload adds to ret_qty instead.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail ");
            strSql.Append(" set give_qty=@give_qty");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@org_sort");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_sort", SqlDbType.Int,4)};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            parameters[2].Value = give_qty;
            parameters[3].Value = org_sort;
            return new CommandInfo(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 点菜明细信息
        /// </summary>
        public List<pos_detail> GetDetail(int softid, string sheetNo)
        {
            // Returns every stored column of a sheet's lines, plus item_name and the two-character
            // class prefix as cls_no. The columns are mapped with pubQueryModel.OldSoldDishes
            // rather than SoldDishes.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select pd.*,bi.item_name,left(bi.cls_no,2) as cls_no ");
            strSql.Append(" from pos_detail pd LEFT JOIN bi_item bi on pd.softid=bi.softid and pd.item_id=bi.item_id ");
            strSql.Append(" where pd.softid=@softid and sheet_no=@sheet_no");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo ?? string.Empty;
            DbHelper dbHelper = new DbHelper(softid);
            DataTable dt = dbHelper.QueryTable(strSql.ToString(), parameters);
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.OldSoldDishes);
            return ToModel(dt, softid);
        }

        /// <summary>
        /// 获取Redis上的数据
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<pos_detail> GetRedisData(int softid)
        {
            // Loads every pos_detail row of the softid. Any exception is logged and the empty list
            // is returned, so callers see a failure the same way as a softid with no lines.
            List<pos_detail> detailList = new List<pos_detail>();
            try
            {
                string sql = string.Format("select * from pos_detail where softid={0}", softid);
                DataTable dt = new DbHelper(softid).QueryTable(sql);
                return ToModel(dt, softid);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return detailList;
        }           
    }
}
