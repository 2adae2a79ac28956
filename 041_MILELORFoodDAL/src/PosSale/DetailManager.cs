/*
 * Builds the MySQL commands and queries for order line rows in pos_detail, each line keyed by
 * softid, sheet_no and sheet_sort. The update, insert and delete methods only return CommandInfo
 * objects (GiveList returns a list of them), so the caller decides when and together with what
 * they run. The read methods query at once through DBHelperMySQL, and most combine live pos_detail
 * rows with pos_detail_bak rows. Retire, Update and UpdateDisPrc also require the row's sign_time
 * to still match and stamp a new one. A command built from an already written model then matches
 * no row.
 */
using System.Text;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System;
using System.Data;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.ConvertToModel;
namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 订单管理
    /// 订单细单Manager
    /// </summary>
    public class DetailManager : Pos_detailCommon, IDetailManager
    {
        #region 退菜
        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public MILELOR.DBUtility.CommandInfo Retire(pos_detail detail)
        {
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            // Running total of the add-on money that leaves the line with this return. It goes to
            // the statement as @add_amt and is subtracted only when some quantity stays on the
            // line.
            var taste_countMoney = 0.0M;
            // Taste rows are loaded for the whole sheet, not just this line. The helper methods
            // below receive the full list.
            var tastes = DetailtasteManager.GetOrderTastes(detail.softid, detail.sheet_no);
            if (tastes != null && tastes.Count > 0)
            {
                // When is_itemcs is "0", the taste amount is worked out from the line itself. Any
                // other value hands the work to each child row in posDetails, and a null or empty
                // child list then adds nothing.
                if (detail.is_itemcs == "0")
                {
                    taste_countMoney += detail.GetTasteAddRange(tastes, detail.ret_qty);
                }
                else
                {
                    if (detail.posDetails != null && detail.posDetails.Count > 0)
                    {
                        foreach (var dr in detail.posDetails)
                        {
                            taste_countMoney += dr.GetRetreatTasteAddRange(tastes, detail.ret_qty);
                        }
                    }
                }
            }
            // Child add-on amounts are summed whether or not any taste rows were found, so a line
            // with children but no tastes still returns their share.
            if (detail.posDetails != null && detail.posDetails.Count > 0)
            {
                foreach (var dr in detail.posDetails)
                {
                    taste_countMoney += dr.RetreatCountadd_range(detail.ret_qty);
                }
            }

            // MySQL evaluates single-table UPDATE assignments from left to right, and a later
            // expression sees columns already assigned. The CASE tests below read sub_qty before
            // its own assignment at the end. ml_amt in the real_amt expression is read before
            // ml_amt=@ml_amt overwrites it. Reordering these lines changes the arithmetic.
            strSql.Append("update pos_detail set ");
            strSql.Append("power_id=@power_id,");
            // For a partial return, one unit price is removed per returned unit. With sub_qty 3,
            // ret_qty 1, org_prc 10 and org_amt 30, the result is 30 - 10 = 20. If ret_qty is 3,
            // then 3 - 3 is not above zero, org_amt subtracts itself and becomes 0. A NULL sub_qty
            // counts as 0.
            strSql.Append("org_amt=org_amt-case \r\n                                    when (ifnull(sub_qty,0)-@ret_qty)>0\r\n                                    then org_prc*@ret_qty\r\n                                    else org_amt end,");
            // Lines with give_flag 1 keep real_amt, add_amt and real_prc untouched; only the
            // quantities, memo and stamps move. GiveList's give branch has already set those money
            // columns to zero for such a line.
            if (detail.give_flag == 0)
            {
                // The removed amount is real_prc times ret_qty, minus the stored ml_amt, plus the
                // new @ml_amt. With real_prc 12, ret_qty 1, stored ml_amt 0.5 and @ml_amt 0.3, 36
                // becomes 36 - (12 - 0.5 + 0.3) = 24.2. A full return zeroes real_amt instead.
                strSql.Append("real_amt=real_amt-case \r\n                                    when (ifnull(sub_qty,0)-@ret_qty)>0\r\n                                    then real_prc*@ret_qty-ml_amt+@ml_amt\r\n                                    else real_amt end,");
                // The partial case subtracts the taste and child total computed above. A full
                // return clears add_amt whatever that total was.
                strSql.Append("add_amt=add_amt-case \r\n                                    when (ifnull(sub_qty,0)-@ret_qty)>0\r\n                                    then @add_amt\r\n                                    else add_amt end,");
                // real_prc survives a partial return and drops to 0 once nothing is left on the
                // line.
                strSql.Append("real_prc= case\r\n                                    when (ifnull(sub_qty,0)-@ret_qty)>0\r\n                                    then real_prc\r\n                                    else 0 end,");
            }
            strSql.Append("ml_amt=@ml_amt,");
            // ret_qty accumulates across returns; NULL starts at 0. Two returns of 1 leave ret_qty
            // at 2.
            strSql.Append("ret_qty=ifnull(ret_qty,0)+@ret_qty,");
            // The new memo is appended to any earlier one, never replacing it. A NULL on either
            // side is treated as an empty string.
            strSql.Append("ret_memo=concat(ifnull(ret_memo,''),ifnull(@ret_memo,'')),");
            strSql.Append("vip_integral=@vip_integral,");
            strSql.Append("sign_time=@Newsign_time,");
            // Keep this assignment last. Every CASE above tests the pre-return sub_qty, and moving
            // it earlier would make them compare against the reduced quantity.
            strSql.Append("sub_qty=ifnull(sub_qty,0)-@ret_qty ");
            // sign_time must equal the value the caller read. The SET clause writes a fresh stamp,
            // so a second command built from the same model updates zero rows.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no \r\n                                        and sheet_sort=@sheet_sort and sign_time=@sign_time ");
            // Values are set below by array index, not by name, so a parameter inserted here
            // shifts every index after it.
            parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@ret_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32),
                    new MySqlParameter("@add_amt",MySqlDbType.Decimal,13),
                    new MySqlParameter("@ret_memo",MySqlDbType.VarChar,100),
                    new MySqlParameter("@Newsign_time",MySqlDbType.VarChar,13),
                    new MySqlParameter("@sign_time",MySqlDbType.VarChar,13),
                    new MySqlParameter("@ml_amt",MySqlDbType.Decimal,13),
                    new MySqlParameter("@vip_integral", MySqlDbType.Decimal,13),
                    new MySqlParameter("@power_id",MySqlDbType.VarChar,8)
                                        };

            parameters[0].Value = detail.softid;
            parameters[1].Value = detail.sheet_no;
            parameters[2].Value = detail.ret_qty;
            parameters[3].Value = detail.sheet_sort;
            parameters[4].Value = taste_countMoney;
            // A blank or whitespace memo is passed unchanged. A non-blank one gets the returned
            // quantity in parentheses: memo "cold" with ret_qty 2 becomes "cold(2)", and the SQL
            // then appends that to the stored ret_memo.
            if (global::System.String.IsNullOrWhiteSpace(detail.ret_memo))
            {
                parameters[5].Value = detail.ret_memo;
            }
            else
            {
                parameters[5].Value = detail.ret_memo + "(" + detail.ret_qty.ToString() + ")";
            }
            // @Newsign_time gets a new stamp from JsonHelp.GetTimeStamp, while @sign_time carries
            // the caller's old value for the WHERE match.
            parameters[6].Value = JsonHelp.GetTimeStamp();
            parameters[7].Value = detail.sign_time;
            parameters[8].Value = detail.ml_amt;
            parameters[9].Value = detail.vip_integral;
            parameters[10].Value = detail.power_id;
            // The command is only built here; nothing reaches the database until the caller
            // executes it.
            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region 点赠
        /// <summary>
        /// 处理赠送条目金额
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public virtual List<CommandInfo> GiveList(pos_detail detail)
        {
            // The list is filled in a fixed order: first taste rows of the line, then taste rows
            // of its children, then each child row, and last the line itself through Update.
            List<CommandInfo> cmds = new List<CommandInfo>();
            CommandInfo command = null;
            // Stays 0 for a give; filled only when a give is cancelled, and then written to the
            // line as add_amt.
            decimal taste_countMoney = 0;
            var tastes = DetailtasteManager.GetOrderTastes(detail.softid, detail.sheet_no);
            if (tastes != null && tastes.Count > 0)
            {
                foreach (var dr in tastes)
                {
                    // Only taste rows of this exact line match, because the sheet's full taste
                    // list is filtered by sheet_no and sheet_sort here.
                    if (detail.sheet_no == dr.sheet_no && detail.sheet_sort == dr.sheet_sort)
                    {
                        // A positive give_qty means give: the taste surcharge is zeroed. A
                        // negative one cancels the give and restores add_range from org_range.
                        // give_qty 0 changes nothing, but an update command is still built below.
                        if (detail.give_qty > 0)
                        {
                            dr.add_range = 0;
                        }
                        else if (detail.give_qty < 0)//取消赠送
                        {
                            dr.add_range = dr.org_range;
                        }
                        // The taste object is changed before DetailtasteManager.Update builds its
                        // command, so the command carries the new add_range. A null return is
                        // simply skipped.
                        command = DetailtasteManager.Update(dr);
                        if (command != null)
                        {
                            cmds.Add(command);
                        }
                    }
                }
                // On cancel, the line's own taste money is added. The loop above has already
                // restored add_range on the matching taste rows.
                if (detail.give_qty < 0)
                {
                    taste_countMoney += detail.GetTasteAddRange(tastes, 0);
                }

                if (detail.posDetails != null && detail.posDetails.Count > 0)
                {
                    foreach (var item in detail.posDetails)
                    {
                        foreach (var dr in tastes)
                        {
                            // Child tastes are matched on the child's child_sort against the
                            // taste's sheet_sort, not on the parent's sheet_sort.
                            if (item.sheet_no == dr.sheet_no && item.child_sort == dr.sheet_sort)//主单重量跟细单对应
                            {
                                if (detail.give_qty > 0)
                                {
                                    dr.add_range = 0;
                                }
                                else if (detail.give_qty < 0)//取消赠送
                                {
                                    dr.add_range = dr.org_range;
                                }
                                command = DetailtasteManager.Update(dr);
                                if (command != null)
                                {
                                    cmds.Add(command);
                                }
                            }
                        }
                        if (detail.give_qty < 0)
                        {
                            // The parent's sub_qty is passed for every child, not the child's own
                            // quantity.
                            taste_countMoney += item.GetTasteAddRange(tastes, detail.sub_qty.ToDecimal());
                        }
                    }
                }
            }
            // Child rows are processed even when the sheet has no taste rows, so their add_range
            // is still zeroed or restored.
            if (detail.posDetails != null && detail.posDetails.Count > 0)
            {
                foreach (var dr in detail.posDetails)
                {
                    if (detail.give_qty > 0)
                    {
                        dr.add_range = 0;
                    }
                    else if (detail.give_qty < 0)//取消赠送
                    {
                        // On cancel each child adds its original range times the parent quantity.
                        // With org_range 2 and sub_qty 3, 6 is added before add_range is set back
                        // to 2.
                        taste_countMoney += (dr.org_range.ToDecimal() * detail.sub_qty.ToDecimal());
                        dr.add_range = dr.org_range;
                    }

                    // Each child row gets its update command from DetailcsManager after its
                    // add_range has been set.
                    command = DetailcsManager.Update(dr);
                    if (command != null)
                    {
                        cmds.Add(command);
                    }
                }
            }
            // A give clears every money field on the line, sets give_flag to 1, sets sell_way to
            // "C" and empties spec_type. These values reach the database only through the Update
            // call below.
            if (detail.give_qty > 0)
            {
                detail.real_prc = 0;
                detail.real_amt = 0;
                detail.give_flag = 1;
                detail.add_amt = 0;
                detail.ml_amt = 0;
                detail.sell_way = "C";
                detail.spec_type = global::System.String.Empty;
            }
            else if (detail.give_qty < 0)
            {
                detail.real_prc = detail.real_prc;
                detail.real_amt = detail.real_amt;
                // A cancel sets give_flag back to 0, clears give_memo, sets sell_way to "A" and
                // sets add_amt to the total collected above. The other money fields keep whatever
                // values the caller put on the model.
                detail.give_flag = 0;
                detail.give_memo = global::System.String.Empty;
                detail.add_amt = taste_countMoney;
                detail.ml_amt = detail.ml_amt;
                detail.sell_way = "A";
                detail.spec_type = global::System.String.Empty;
            }
            //取消赠送后的价格修改
            command = Update(detail, true);
            // Update is called with Find true so give_flag and give_memo are written. The line
            // needs a matching sign_time, and a give_qty of 0 still produces this command with the
            // model's unchanged values.
            if (command != null)
            {
                cmds.Add(command);
            }
            // The caller gets every command in build order and must execute them itself,
            // presumably together.
            return cmds;
        }
        #endregion

        #region 集团点菜修改明细

        /// <summary>
        /// Overwrites prices, amounts, spec_type, vip_integral, ml_amt, discount and power_id on
        /// one line, and stamps a new sign_time. The SET clause grows with the model's values, and
        /// Find adds the give columns.
        /// </summary>
        public MILELOR.DBUtility.CommandInfo Update(pos_detail model, bool Find = false)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail set");
            strSql.Append(" org_prc = @org_prc,org_amt = @org_amt, real_prc=@real_prc,real_amt=@real_amt,\r\n                                        spec_type=@spec_type,vip_integral=@vip_integral ,sign_time=@Newsign_time\r\n                                        ,ml_amt=@ml_amt,discount=@discount,power_id=@power_id");
            // add_amt is written only when it is not below zero; otherwise the stored add_amt is
            // left as it was.
            if (model.add_amt >= 0)
                strSql.Append(",add_amt=@add_amt");
            // Only callers that pass Find true, such as GiveList and EditItemPrice, touch
            // give_flag and give_memo. Other callers cannot clear them by accident.
            if (Find)
            {
                strSql.Append(",give_flag=@give_flag");
                strSql.Append(",give_memo=@give_memo");
            }
            // A null or empty sell_way leaves the stored one unchanged, though @sell_way is still
            // passed.
            if (!string.IsNullOrEmpty(model.sell_way))
            {
                strSql.Append(",sell_way=@sell_way");
            }
            // The same sign_time check as Retire: the update only lands if the row still carries
            // the caller's stamp.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and sign_time=@sign_time ");
            // Parameters are always supplied for every optional column, even when the SQL does not
            // reference them. Values are set by index below.
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@real_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@spec_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@vip_integral", MySqlDbType.Decimal,13),
                    new MySqlParameter("@add_amt",MySqlDbType.Decimal,13),
                    new MySqlParameter("@sign_time",MySqlDbType.VarChar,13),
                    new MySqlParameter("@Newsign_time",MySqlDbType.VarChar,13),
                    new MySqlParameter("@give_flag",MySqlDbType.VarChar,1),
                    new MySqlParameter("@give_memo",MySqlDbType.VarChar,100)
                    ,new MySqlParameter("@ml_amt",MySqlDbType.Decimal,13)
                    ,new MySqlParameter("@sell_way",MySqlDbType.VarChar,2)
                    ,new MySqlParameter("@discount",MySqlDbType.Decimal,13)
                    ,new MySqlParameter("@power_id",MySqlDbType.VarChar,8)
                    ,new MySqlParameter("@org_prc",MySqlDbType.Decimal,13)
                    ,new MySqlParameter("@org_amt",MySqlDbType.Decimal,13)
            									};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = model.real_prc;
            parameters[4].Value = model.real_amt;
            // A null spec_type or power_id is sent as an empty string rather than as NULL.
            parameters[5].Value = string.IsNullOrEmpty(model.spec_type) ? "" : model.spec_type;
            parameters[6].Value = model.vip_integral;
            parameters[7].Value = model.add_amt.ToDecimal();
            parameters[8].Value = model.sign_time;
            // The new stamp written to sign_time; slot 8 keeps the old one for the WHERE clause.
            parameters[9].Value = JsonHelp.GetTimeStamp();
            parameters[10].Value = model.give_flag;
            parameters[11].Value = model.give_memo;
            parameters[12].Value = model.ml_amt;
            parameters[13].Value = model.sell_way;
            parameters[14].Value = model.discount;
            parameters[15].Value = string.IsNullOrEmpty(model.power_id) ? "" : model.power_id;
            parameters[16].Value = model.org_prc;
            parameters[17].Value = model.org_amt;

            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region 退菜、点赠、换菜、折扣 修改明细(回写)

        /// <summary>
        /// 退菜、点赠、换菜、折扣 修改明细(回写)
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public MILELOR.DBUtility.CommandInfo UpdateBackAndGive(pos_detail model)
        {
            // Writes the full return, give and discount state of one line from the model,
            // including memos and quantities. Unlike Retire and Update it does no arithmetic in
            // SQL.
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
            // No sign_time check and no new stamp here, so the row is updated whatever its current
            // sign_time is.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@sell_way", MySqlDbType.VarChar,2),
					new MySqlParameter("@sub_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@real_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@give_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@orgsale_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@ret_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@ret_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@give_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@dis_memo", MySqlDbType.VarChar,100)};

            // Each column is overwritten with the model's value, including nulls, so the caller
            // must have filled every field first.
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
            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region 改时价菜
        /// <summary>
        /// Writes a manually set price for a line. ml_amt is forced to 0 first, and then the shared
        /// Update is used with Find true.
        /// </summary>
        public CommandInfo EditItemPrice(pos_detail detail)
        {
            CommandInfo command = null;
            // The model itself is changed, so the caller's object also ends up with ml_amt 0.
            detail.ml_amt = 0;
            command = Update(detail, true);
            return command;
        }
        #endregion

        #region 折扣额
        /// <summary>
        /// Writes the discounted price and amounts of one line and resets sign_time. Original price
        /// columns are written only when a positive org_prc is given.
        /// </summary>
        public MILELOR.DBUtility.CommandInfo UpdateDisPrc(pos_detail model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail set");
            strSql.Append(" real_prc=@real_prc,real_amt=@real_amt,spec_type=@spec_type,vip_integral=@vip_integral,add_amt=@add_amt,xl_flag=@xl_flag,sign_time=@Newsign_time,ml_amt=@ml_amt");
            // With org_prc 0 or below, org_prc and org_amt stay as stored. Above 0, both values
            // are placed into the SQL text as written, not as parameters.
            if (model.org_prc.ToDecimal() > 0)
            {
                strSql.Append(",org_prc=" + model.org_prc + ",org_amt=" + model.org_amt);
            }
            // The same sign_time check as Update; a stale stamp matches no row.
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and sign_time=@sign_time ");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@real_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@spec_type", MySqlDbType.VarChar,20),
					new MySqlParameter("@vip_integral", MySqlDbType.Decimal,13),
				 new MySqlParameter("@add_amt",MySqlDbType.Decimal,13),
                new MySqlParameter("@xl_flag",MySqlDbType.VarChar,1),
                new MySqlParameter("@sign_time",MySqlDbType.VarChar,13),
                new MySqlParameter("@Newsign_time",MySqlDbType.VarChar,13),
                new MySqlParameter("@ml_amt",MySqlDbType.Decimal,13)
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
            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region 转菜
        #region 只保存菜品主信息

        /// <summary>
        /// 只保存菜品主信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public MILELOR.DBUtility.CommandInfo Add(pos_detail model, int sheetSort)
        {
            // Inserts a full copy of the model as a new line under the same sheet_no, with the
            // sheet_sort given by the caller. The model's own sheet_sort is not used.
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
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

            // Columns and placeholders pair by position in the SQL, and parameters bind by name.
            // Adding a column means editing both lists and the index assignments below.
            strSql.Append(" values (");
            strSql.Append(@"@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,@sell_way,
                                       @unit_type,@unit_no,@unit_pack,@sub_qty,@org_prc,@real_prc,@org_amt,
                                       @real_amt,@spec_type,@spec_sheet,@vip_integral,@sale_man,@ml_amt,
                                       @power_id,@cost_prc,@cost_amt,@sale_memo,@is_itemcs,@add_amt,
                                       @dr_no,@send_flag,@send_time,@send_man,@cook_man,@cookprn_flag,
                                       @hasten_nums,@hasten_time,@post_flag,@post_time,@tmpitem_flag,
                                       @tmpitem_name,@give_qty,@orgsale_qty,@ret_qty,@org_sort,@ret_memo,
                                       @dis_memo,@give_memo,@branch_no,@item_size,@give_flag,@sign_time,
                                       @order_man,@selforder_flag,@order_time,@order_jh,@discount)");

            // Index order here must match the value assignments that follow, not the SQL column
            // order.
            parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					new MySqlParameter("@input_bar", MySqlDbType.VarChar,30),
					new MySqlParameter("@sell_way", MySqlDbType.VarChar,2),
					new MySqlParameter("@unit_type", MySqlDbType.VarChar,1),
					new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					new MySqlParameter("@unit_pack", MySqlDbType.Decimal,13),
					new MySqlParameter("@sub_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@real_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@spec_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@spec_sheet", MySqlDbType.VarChar,20),
					new MySqlParameter("@vip_integral", MySqlDbType.Decimal,13),
					new MySqlParameter("@sale_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@ml_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@power_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@cost_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@sale_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@is_itemcs", MySqlDbType.VarChar,1),
					new MySqlParameter("@add_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@send_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@send_time", MySqlDbType.DateTime),
					new MySqlParameter("@send_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@cook_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@cookprn_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@hasten_nums", MySqlDbType.Int32,4),
					new MySqlParameter("@hasten_time", MySqlDbType.DateTime),
					new MySqlParameter("@post_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@post_time", MySqlDbType.DateTime),
					new MySqlParameter("@tmpitem_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@tmpitem_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@give_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@orgsale_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@ret_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@ret_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@dis_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@give_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@item_size", MySqlDbType.VarChar,6),
					new MySqlParameter("@give_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@sign_time", MySqlDbType.VarChar,13),
					new MySqlParameter("@order_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@selforder_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@order_time", MySqlDbType.DateTime),
					new MySqlParameter("@order_jh", MySqlDbType.VarChar,2),
					new MySqlParameter("@discount", MySqlDbType.Decimal,13)
                                        };

            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            // The new row's position comes from the argument, so the caller must pick a sheet_sort
            // not already used on the sheet.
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
            parameters[25].Value = model.add_amt.ToDecimal();
            parameters[26].Value = model.dr_no;
            parameters[27].Value = model.send_flag;
            parameters[28].Value = model.send_time;
            parameters[29].Value = model.send_man;
            parameters[30].Value = model.cook_man;
            parameters[31].Value = model.cookprn_flag;
            parameters[32].Value = model.hasten_nums;
            parameters[33].Value = model.hasten_time;
            // A null post_flag is stored as "0".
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
            parameters[47].Value = model.give_flag.ToStringEx();
            // sign_time always starts from a fresh stamp, never from the model.
            parameters[48].Value = JsonHelp.GetTimeStamp();
            parameters[49].Value = model.order_man;
            parameters[50].Value = model.selforder_flag;
            // A missing order_time is filled with the current local time, formatted as "yyyy-MM-dd
            // HH:mm:ss", for a DateTime parameter.
            if (!model.order_time.HasValue)
            {
                parameters[51].Value = global::System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                parameters[51].Value = model.order_time;
            }
            parameters[52].Value = model.order_jh;
            parameters[53].Value = model.discount;

            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region 只保存菜品主信息

        /// <summary>
        /// 只保存菜品主信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public MILELOR.DBUtility.CommandInfo Add(pos_detail model, string sheetNoNew, int sheetSort, global::System.DateTime operDate, string deskNoNew)
        {
            // Inserts a copy of the model under another sheet. The caller supplies the target
            // sheet_no, sheet_sort and oper_date, and deskNoNew is stored in dr_no.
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

            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					new MySqlParameter("@input_bar", MySqlDbType.VarChar,30),
					new MySqlParameter("@sell_way", MySqlDbType.VarChar,2),
					new MySqlParameter("@unit_type", MySqlDbType.VarChar,1),
					new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					new MySqlParameter("@unit_pack", MySqlDbType.Decimal,13),
					new MySqlParameter("@sub_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@real_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@spec_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@spec_sheet", MySqlDbType.VarChar,20),
					new MySqlParameter("@vip_integral", MySqlDbType.Decimal,13),
					new MySqlParameter("@sale_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@ml_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@power_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@cost_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@sale_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@is_itemcs", MySqlDbType.VarChar,1),
					new MySqlParameter("@add_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@send_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@send_time", MySqlDbType.DateTime),
					new MySqlParameter("@send_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@cook_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@cookprn_flag",MySqlDbType.VarChar,1),
					new MySqlParameter("@hasten_nums", MySqlDbType.Int32,4),
					new MySqlParameter("@hasten_time", MySqlDbType.DateTime),
					new MySqlParameter("@post_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@post_time", MySqlDbType.DateTime),
					new MySqlParameter("@tmpitem_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@tmpitem_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@give_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@orgsale_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@ret_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@ret_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@dis_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@give_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@item_size", MySqlDbType.VarChar,6),
					new MySqlParameter("@give_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@sign_time", MySqlDbType.VarChar,13),
					new MySqlParameter("@order_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@selforder_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@order_time", MySqlDbType.DateTime),
					new MySqlParameter("@order_jh", MySqlDbType.VarChar,2),
					new MySqlParameter("@discount", MySqlDbType.Decimal,13)};

            parameters[0].Value = model.softid;
            // The target sheet number replaces the model's sheet_no; softid stays the model's.
            parameters[1].Value = sheetNoNew;
            parameters[2].Value = sheetSort;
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
            // dr_no comes from deskNoNew instead of the model.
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
            parameters[47].Value = model.give_flag.ToStringEx();
            parameters[48].Value = JsonHelp.GetTimeStamp();
            parameters[49].Value = model.order_man;
            parameters[50].Value = model.selforder_flag;
            // order_time is set to operDate, so it always matches oper_date on the copied row.
            parameters[51].Value = operDate;
            parameters[52].Value = model.order_jh;
            parameters[53].Value = model.discount;

            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #endregion

        #region 营业点删除细单菜品
        /// <summary>
        /// 营业点删除细单菜品
        /// </summary>
        public MILELOR.DBUtility.CommandInfo Delete(pos_detail detail)
        {
            // Removes one line by its key. item_id is also required to match, so a wrong item id
            // deletes nothing.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from pos_detail ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort and item_id=@item_id");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4)			};

            parameters[0].Value = detail.softid;
            parameters[1].Value = detail.sheet_no;
            parameters[2].Value = detail.sheet_sort;
            parameters[3].Value = detail.item_id;
            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToString());
        }
        #endregion

        #region 转菜使用的时间排序查询
        public int GetsheetSort(int? softid, string BranchNo, string time)
        {
            Log.WriteDebug(this.GetType(), "softid:" + softid);
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar),
					new MySqlParameter("@time", MySqlDbType.VarChar)
			    };
                parameters[0].Value = softid;
                parameters[1].Value = BranchNo;
                parameters[2].Value = time;
                // Three statements run as one batch: reset the session variable, call the
                // procedure with it as output, then select it. GetSingle returns that value, which
                // ToIntEx converts.
                return DBHelperMySQL.GetSingle(@" set @max_value=0;
                                                                        call pr_get_sheetsort_maxflow(@softid,@branch_no,@time,@max_value);
                                                                        SELECT @max_value; ", parameters).ToIntEx();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 退回菜品处理
        /// <summary>
        /// Inserts a reversal of a line under sheetNoRet, keeping the original sheet_sort. Quantity
        /// and money columns are negated, while unit prices stay positive.
        /// </summary>
        public CommandInfo Back(pos_detail model, string sheetNoRet, global::System.DateTime operDate)
        {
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

            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					new MySqlParameter("@input_bar", MySqlDbType.VarChar,30),
					new MySqlParameter("@sell_way", MySqlDbType.VarChar,2),
					new MySqlParameter("@unit_type", MySqlDbType.VarChar,1),
					new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					new MySqlParameter("@unit_pack", MySqlDbType.Decimal,13),
					new MySqlParameter("@sub_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@real_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@spec_type", MySqlDbType.VarChar,2),
					new MySqlParameter("@spec_sheet", MySqlDbType.VarChar,20),
					new MySqlParameter("@vip_integral", MySqlDbType.Decimal,13),
					new MySqlParameter("@sale_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@ml_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@power_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@cost_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@sale_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@is_itemcs", MySqlDbType.VarChar,1),
					new MySqlParameter("@add_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@send_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@send_time", MySqlDbType.DateTime),
					new MySqlParameter("@send_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@cook_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@cookprn_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@hasten_nums", MySqlDbType.Int32,4),
					new MySqlParameter("@hasten_time", MySqlDbType.DateTime),
					new MySqlParameter("@post_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@post_time", MySqlDbType.DateTime),
					new MySqlParameter("@tmpitem_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@tmpitem_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@give_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@orgsale_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@ret_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_sort", MySqlDbType.Decimal,13),
					new MySqlParameter("@item_size", MySqlDbType.VarChar,30),
					new MySqlParameter("@give_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@dis_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@ret_memo", MySqlDbType.VarChar,100),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@give_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@sign_time", MySqlDbType.VarChar,13),
					new MySqlParameter("@order_man", MySqlDbType.VarChar,4),
					new MySqlParameter("@selforder_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@order_time", MySqlDbType.DateTime),
					new MySqlParameter("@order_jh", MySqlDbType.VarChar,2),
					new MySqlParameter("@discount", MySqlDbType.Decimal,13)};

            parameters[0].Value = model.softid;
            parameters[1].Value = sheetNoRet;
            parameters[2].Value = model.sheet_sort;
            parameters[3].Value = operDate;
            parameters[4].Value = model.item_id;
            parameters[5].Value = model.input_bar;
            // sell_way is fixed to "B" for the reversal row, whatever the original had.
            parameters[6].Value = "B";
            parameters[7].Value = model.unit_type;
            parameters[8].Value = model.unit_no;
            parameters[9].Value = model.unit_pack;
            // Sums over both rows cancel out. A line with sub_qty 2 and real_amt 40 gets a row
            // with -2 and -40, and vip_integral, ml_amt and add_amt are negated the same way.
            parameters[10].Value = -model.sub_qty;
            parameters[11].Value = model.org_prc;
            parameters[12].Value = model.real_prc;
            parameters[13].Value = -model.org_amt;
            parameters[14].Value = -model.real_amt;
            parameters[15].Value = model.spec_type;
            parameters[16].Value = model.spec_sheet;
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
            // send_time, hasten_time and post_time are cleared on the reversal; the other send and
            // cook fields are copied.
            parameters[28].Value = null;
            parameters[29].Value = model.send_man;
            parameters[30].Value = model.cook_man;
            parameters[31].Value = model.cookprn_flag;
            parameters[32].Value = model.hasten_nums;
            parameters[33].Value = null;
            parameters[34].Value = model.post_flag;
            parameters[35].Value = null;
            parameters[36].Value = model.tmpitem_flag;
            parameters[37].Value = model.tmpitem_name;
            parameters[38].Value = model.give_qty;
            parameters[39].Value = model.orgsale_qty;
            parameters[40].Value = model.ret_qty;
            parameters[41].Value = model.org_sort;
            parameters[42].Value = model.item_size;
            parameters[43].Value = model.give_memo;
            parameters[44].Value = model.dis_memo;
            parameters[45].Value = model.ret_memo;
            parameters[46].Value = model.branch_no;
            parameters[47].Value = model.give_flag.ToStringEx();
            parameters[48].Value = JsonHelp.GetTimeStamp();
            parameters[49].Value = model.order_man;
            parameters[50].Value = model.selforder_flag;
            // order_time takes operDate, not the original order time.
            parameters[51].Value = operDate;
            parameters[52].Value = model.order_jh;
            parameters[53].Value = model.discount;

            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToStringEx());
        }

        /// <summary>
        /// Marks a whole line as returned. orgsale_qty and ret_qty are both set to the row's
        /// current sub_qty, oper_date is updated, and ret_memo is replaced, not appended.
        /// </summary>
        public CommandInfo Back(int softid, string sheet_no, int sheet_sort, global::System.DateTime operDate, string retMemo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail set ");
            strSql.Append("oper_date=@oper_date,");
            // sub_qty itself is not changed by this statement. After it, ret_qty equals sub_qty: a
            // line with sub_qty 3 gets ret_qty 3.
            strSql.Append("orgsale_qty=sub_qty,");
            strSql.Append("ret_qty=sub_qty,");
            strSql.Append("ret_memo=@ret_memo");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@oper_date", MySqlDbType.DateTime),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@ret_memo", MySqlDbType.VarChar,100)};

            parameters[0].Value = operDate;
            parameters[1].Value = softid;
            parameters[2].Value = sheet_no;
            parameters[3].Value = sheet_sort;
            parameters[4].Value = retMemo;
            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToStringEx());
        }
        /// <summary>
        /// 返回退了多少
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sub_qty"></param>
        /// <param name="org_sort"></param>
        public CommandInfo Back(int softid, string sheet_no, decimal sub_qty, decimal org_sort)
        {
            // Adds a returned quantity to the line whose sheet_sort equals org_sort. This records
            // on the source line how much has come back.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail ");
            // A NULL ret_qty in the row or in the parameter counts as 0.
            strSql.Append(" set ret_qty=ifnull(ret_qty,0)+ifnull(@ret_qty,0)");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@org_sort");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@ret_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_sort", MySqlDbType.Int32,4)};

            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            // The absolute value is used, so a negative quantity from a reversal row still
            // increases ret_qty. For example, -2 adds 2.
            parameters[2].Value = Math.Abs(sub_qty);
            parameters[3].Value = org_sort;

            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region 得到营业主表信息，默认返回整单
        /// <summary>
        /// Reads line rows with item and class data for one tenant, from both pos_detail and
        /// pos_detail_bak. It can be limited to several sheet numbers.
        /// </summary>
        private DataTable GetSaleDetailTable(int softid, List<string> sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            StringBuilder strSql1 = new StringBuilder();
            // {0} is later replaced by the shared WHERE and ORDER BY text. The pos_reminder_flow
            // subquery yields Item_Type '01' only for lines that have such a record, and NULL
            // otherwise. The class name comes from bi_cls on the first two characters of cls_no.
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
                                        LEFT JOIN bi_cls bc ON bc.cls_no=LEFT(c.cls_no,2) and bc.softid=c.softid {0} ");
            // The same column list and joins as above, read from pos_detail_bak. The two selects
            // must stay identical for the merge below to line up.
            strSql1.Append(@"select c.print_flag,a.softid,a.branch_no,a.sheet_no,a.sheet_sort,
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
                                        LEFT JOIN bi_cls bc ON bc.cls_no=LEFT(c.cls_no,2) and bc.softid=c.softid {0} ");
            StringBuilder strSql1Table = new StringBuilder();
            List<MySqlParameter> parameterList = new List<MySqlParameter>();
            MySqlParameter softidParameter = new MySqlParameter("@softid", MySqlDbType.Int32, 4);
            softidParameter.Value = softid;
            parameterList.Add(softidParameter);
            // A null or empty list skips the sheet filter, and then every line of the softid is
            // returned.
            if (sheetNo?.Count > 0)
            {
                string sheet_no = string.Empty;
                int index = 0;
                foreach (var item in sheetNo)
                {
                    // Each sheet number gets its own parameter. For the list ["A","B"], the filter
                    // becomes "a.sheet_no=@sheet_no0 or a.sheet_no=@sheet_no1".
                    string parameterName = "@sheet_no" + index;
                    index++;
                    if (string.IsNullOrEmpty(sheet_no))
                        sheet_no = " a.sheet_no=" + parameterName + " ";
                    else
                        sheet_no += " or a.sheet_no=" + parameterName + " ";
                    MySqlParameter sheetParameter = new MySqlParameter(parameterName, MySqlDbType.VarChar, 20);
                    sheetParameter.Value = item;
                    parameterList.Add(sheetParameter);
                }
                // The OR chain is wrapped in parentheses so the softid condition applies to every
                // alternative.
                strSql1Table.Append(" where a.softid=@softid and (" + sheet_no + ") ");
            }
            else
            {
                strSql1Table.Append(" where a.softid=@softid ");
            }
            // Ordering applies inside each query only. After the merge, rows are grouped by source
            // table rather than sorted across both.
            strSql1Table.Append("  order by  a.sheet_sort");

            MySqlParameter[] parameters = parameterList.ToArray();

            // Both templates receive the same filter text, and both queries then use one parameter
            // array.
            string strSql0 = string.Format(strSql.ToStringEx(), strSql1Table.ToString());
            string strSql2 = string.Format(strSql1.ToStringEx(), strSql1Table.ToString());
            DataTable table = DBHelperMySQL.QueryTable(strSql0, parameters);
            DataTable table1 = DBHelperMySQL.QueryTable(strSql2, parameters);
            // When the archive has rows, live rows are merged into the archive table, which is
            // returned. Otherwise the live table comes back alone, possibly empty or null.
            if (table1 != null && table1.Rows.Count > 0)
            {
                table1.Merge(table, false, MissingSchemaAction.AddWithKey);
                return table1;
            }
            return table;
        }
        /// <summary>
        /// Same as the list overload for one sheet number.
        /// </summary>
        private DataTable GetSaleDetailTable(int softid, string sheetNo)
        {
            // Same result as the list overload, filtered by a single sheet number.
            StringBuilder sheetSql = new StringBuilder();
            sheetSql.Append(@"select c.print_flag,a.softid,a.branch_no,a.sheet_no,a.sheet_sort,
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
                                        LEFT JOIN bi_cls bc ON bc.cls_no=LEFT(c.cls_no,2) and bc.softid=c.softid ");
            // An empty or null sheetNo drops the sheet filter, but @sheet_no is still supplied.
            if (string.IsNullOrEmpty(sheetNo))
            {
                sheetSql.Append(" where a.softid=@softid  order by  a.sheet_sort ");
            }
            else
            {
                sheetSql.Append(" where a.softid=@softid and a.sheet_no=@sheet_no  order by  a.sheet_sort ");
            }

            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
			};

            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            DataTable dt = new DataTable();
            dt = DBHelperMySQL.QueryTable(sheetSql.ToStringEx(), parameters);

            StringBuilder strSql = new StringBuilder();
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
                                        LEFT JOIN bi_cls bc ON bc.cls_no=LEFT(c.cls_no,2) and bc.softid=c.softid ");
            if (string.IsNullOrEmpty(sheetNo))
            {
                strSql.Append(" where a.softid=@softid  order by  a.sheet_sort ");
            }
            else
            {
                strSql.Append(" where a.softid=@softid and a.sheet_no=@sheet_no  order by  a.sheet_sort ");
            }

            // The archive query reuses the parameter array of the live query.
            DataTable table = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);
            if (table != null && table.Rows.Count > 0)
            {
                // Live rows are merged into the archive rows, with the archive rows first. The
                // live table is returned alone when the archive has no rows.
                table.Merge(dt, false, MissingSchemaAction.AddWithKey);
                return table;
            }
            return dt;
        }

        /// <summary>
        /// Reads the rows for the listed sheets, renames fields through DalCommand.ToFieldCHNName
        /// with the Api400104 mapping, and converts them with ToModel. A null table yields null
        /// rather than an empty list.
        /// </summary>
        public List<pos_detail> Get(int softid, List<string> sheetNo)
        {
            DataTable dt = GetSaleDetailTable(softid, sheetNo);
            if (dt == null)
                return null;
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.Api400104);
            return ToModel(dt, softid);
        }
        /// <summary>
        /// Single-sheet form: the same mapping, but ToModel also receives the sheet number.
        /// </summary>
        public List<pos_detail> Get(int softid, string sheetNo)
        {
            DataTable dt = GetSaleDetailTable(softid, sheetNo);
            if (dt == null)
                return null;
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.Api400104);
            return ToModel(dt, softid, sheetNo);
        }

        /// <summary>
        /// 点位查询桌位中的餐桌信息
        /// </summary>
        public List<pos_detail> GetList(int softid, string sheetNo)
        {
            // The select lists no cost_amt expression change; operator ids are replaced by names
            // looked up per row in sys_oper. A line whose operator id has no match there gets NULL
            // in that column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select pd.softid,pd.sheet_no,pd.sheet_sort,pd.oper_date,pd.item_id,pd.input_bar,pd.sell_way,");
            strSql.Append(" pd.unit_type,pd.unit_no,pd.unit_pack,pd.sub_qty,pd.org_prc,pd.real_prc,pd.org_amt,pd.real_amt,pd.spec_type,");
            strSql.Append(" pd.spec_sheet,pd.vip_integral,pd.ml_amt,pd.power_id,pd.cost_prc,pd.cost_amt,");
            strSql.Append(" pd.sale_memo,pd.is_itemcs,pd.add_amt,pd.dr_no,pd.send_flag,pd.send_time,pd.cookprn_flag,pd.hasten_nums,pd.hasten_time,");
            strSql.Append(" pd.post_flag,pd.post_time,pd.tmpitem_flag,pd.tmpitem_name,pd.give_qty,pd.orgsale_qty,pd.ret_qty,pd.org_sort,pd.item_size,");
            strSql.Append(" pd.give_memo,pd.dis_memo, pd.ret_memo,pd.branch_no,pd.xl_flag,pd.give_flag,pd.sign_time,pd.selforder_flag,pd.order_time,pd.order_jh,pd.discount,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.order_man) as order_man,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.cook_man) as cook_man,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.sale_man) as sale_man,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.send_man) as send_man ");
            strSql.Append("from pos_detail pd  ");
            strSql.Append("where pd.softid=@softid and pd.sheet_no=@sheet_no ");
            // UNION, not UNION ALL, so a row that is identical in both tables appears once in the
            // result.
            strSql.Append(" union ");
            strSql.Append("select pd.softid,pd.sheet_no,pd.sheet_sort,pd.oper_date,pd.item_id,pd.input_bar,pd.sell_way,");
            strSql.Append(" pd.unit_type,pd.unit_no,pd.unit_pack,pd.sub_qty,pd.org_prc,pd.real_prc,pd.org_amt,pd.real_amt,pd.spec_type,");
            strSql.Append(" pd.spec_sheet,pd.vip_integral,pd.ml_amt,pd.power_id,pd.cost_prc,pd.cost_amt,");
            strSql.Append(" pd.sale_memo,pd.is_itemcs,pd.add_amt,pd.dr_no,pd.send_flag,pd.send_time,pd.cookprn_flag,pd.hasten_nums,pd.hasten_time,");
            strSql.Append(" pd.post_flag,pd.post_time,pd.tmpitem_flag,pd.tmpitem_name,pd.give_qty,pd.orgsale_qty,pd.ret_qty,pd.org_sort,pd.item_size,");
            strSql.Append(" pd.give_memo,pd.dis_memo, pd.ret_memo,pd.branch_no,pd.xl_flag,pd.give_flag,pd.sign_time,pd.selforder_flag,pd.order_time,pd.order_jh,pd.discount,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.order_man) as order_man,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.cook_man) as cook_man,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.sale_man) as sale_man,");
            strSql.Append("(select DISTINCT oper_name from sys_oper WHERE softid=pd.softid and oper_id=pd.send_man) as send_man ");
            strSql.Append("from pos_detail_bak pd  ");
            strSql.Append("where pd.softid=@softid and pd.sheet_no=@sheet_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
			};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            // Result rows pass through the same Api400104 field mapping as Get before ToModel.
            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);
            if (dt == null)
                return null;
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.Api400104);
            return ToModel(dt, softid);
        }

        /// <summary>
        /// Reads the highest sheet_sort on a sheet, from pos_detail only; archived lines are not
        /// counted. A sheet with no lines yields SQL NULL, and the result is whatever ToIntEx makes
        /// of it.
        /// </summary>
        public int GetMaxSheetSort(int softid, string sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(sheet_sort) from pos_detail ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            return DBHelperMySQL.GetSingle(strSql.ToStringEx(), parameters).ToIntEx();
        }
        #endregion

        #region 促销活动预查询使用的明细【操作集团的点菜查询的时候有用到这个方法】
        /// <summary>
        /// Changes only sale_man on one line, without a sign_time check.
        /// </summary>
        public MILELOR.DBUtility.CommandInfo UpdateSaleMan(pos_detail details)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail set ");
            strSql.Append("sale_man=@sale_man");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            MySqlParameter[] parameters = new MySqlParameter[]{
                                        new MySqlParameter("@sale_man", MySqlDbType.VarChar,20),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4)
            									};
            parameters[0].Value = details.sale_man;
            parameters[1].Value = details.softid;
            parameters[2].Value = details.sheet_no;
            parameters[3].Value = details.sheet_sort;

            return new CommandInfo(parameters, strSql.ToStringEx());
        }

        /// <summary>
        /// 删除
        /// </summary>
        public MILELOR.DBUtility.CommandInfo Delete(int softid, string sheetNo)
        {
            // Deletes every line of the sheet in pos_detail; pos_detail_bak rows are not touched.
            string strSql = "delete from pos_detail where softid=@softid and sheet_no=@sheet_no";
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;

            return new CommandInfo(parameters, strSql);
        }
        #endregion

        #region 设置单菜备注
        /// <summary>
        /// Replaces sale_memo on one line; the earlier memo is not kept.
        /// </summary>
        public MILELOR.DBUtility.CommandInfo SetMemo(int softid, string sheet_no, int sheet_sort, string pos_memo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail set ");
            strSql.Append("sale_memo=@pos_memo ");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@sheet_sort ");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@pos_memo", MySqlDbType.VarChar,50),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4)};

            parameters[0].Value = pos_memo;
            parameters[1].Value = softid;
            parameters[2].Value = sheet_no;
            parameters[3].Value = sheet_sort;
            return new CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region 营业点赠送菜品

        /// <summary>
        /// Sets give_qty to the given value on the line at org_sort. Unlike the ret_qty overload of
        /// Back, it overwrites instead of adding.
        /// </summary>
        public MILELOR.DBUtility.CommandInfo Give(int softid, string sheet_no, decimal give_qty, decimal org_sort)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_detail ");
            strSql.Append(" set give_qty=@give_qty");
            strSql.Append(" where softid=@softid and sheet_no=@sheet_no and sheet_sort=@org_sort");
            MySqlParameter[] parameters = new MySqlParameter[]{
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@give_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@org_sort", MySqlDbType.Int32,4)};

            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            parameters[2].Value = give_qty;
            parameters[3].Value = org_sort;

            return new MILELOR.DBUtility.CommandInfo(parameters, strSql.ToStringEx());
        }
        #endregion

        #region 营业点提交的订单菜品详情，营业点用来获取redis提交订单数据
        /// <summary>
        /// 餐饮服务端接口使用
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<pos_detail> GetDetail(int softid, string sheetNo)
        {
            // Reads every pos_detail column of a sheet plus the item name and the two-character
            // class prefix. Field names are mapped with Api100101, not Api400104 as elsewhere.
            StringBuilder strSql = new StringBuilder();

            strSql.Append(@"select pd.*,bi.item_name,left(bi.cls_no,2) as cls_no ");
            strSql.Append(" from pos_detail pd LEFT JOIN bi_item bi on pd.softid=bi.softid and pd.item_id=bi.item_id ");
            // sheet_no is unqualified here; only pos_detail has that column in this join.
            strSql.Append(" where pd.softid=@softid and sheet_no=@sheet_no");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            // The table goes straight into the field mapping without the null check that Get
            // performs.
            DataTable table = DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);
            table = DalCommand.ToFieldCHNName(table, softid, pubQueryModel.Api100101);
            return ToModel(table, softid);
        }
        #endregion


        #region 服务端的接口数据

        /// <summary>
        /// 查询桌位视图表中的餐台实时数据数据
        /// </summary>
        /// <returns></returns>
        public List<pos_detail> GetRedisData(int softid)
        {
            // This empty list is returned only when the query or conversion throws.
            List<pos_detail> posDetailList = new List<pos_detail>();
            try
            {
                // Reads every row of pos_v_detail for the softid, with the number placed directly
                // into the SQL text.
                DataTable dt = DBHelperMySQL.QueryTable(string.Format(@"select * from pos_v_detail where softid={0}", softid));

                return ToModel(dt, softid);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers cannot tell a failure from a
                // softid with no rows.
                Log.WriteLog(GetType(), ex);
            }
            return posDetailList;
        }
        #endregion

    }
}
