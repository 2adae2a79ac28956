/*
 * Stores and reloads an in-progress POS order in three MySQL temp tables, all keyed by softid and
 * sheet_no: dish lines in pos_detail_temp, set-meal sub-dishes in pos_detailcs_temp and dish notes
 * in pos_detailtaste_temp. InsertTmpOrderInfo turns a PosSaleParam into a list of CommandInfo
 * objects and runs the whole list in one transaction call. The Insert_* methods build those
 * commands, and for sheets containing "YD" the delete commands go first. GetSale_Tmp reads the
 * three tables back into a PosSaleParam through the Get* query and mapping methods, and then
 * deletes the rows it read if the sheet has no "YD". Sub-dish rows link to their line by
 * sheet_sort, and notes link either to a line's sheet_sort or to a sub-dish's child_sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Utility;





namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 临时点菜
    /// </summary>
    public class DalPosSaleTmpManager : IDalPosSaleTmpManager
    {

        #region 插入临时点菜
        /// <summary>
        /// All commands are built in memory first and executed together at the end. An exception
        /// while building, such as a null details list reaching the foreach, therefore stops the
        /// method before anything is sent to the database. A "YD" sheet is fully rewritten: its
        /// three delete commands come first, then every line is inserted again. Other sheets only
        /// append the lines marked new. The return value is true on the YD path once ExecuteSqlTran
        /// returns, and otherwise whatever NewExecuteSqlTran reports.
        /// </summary>
        public Boolean InsertTmpOrderInfo(PosSaleParam posSaleParam)
        {
            try
            {
                List<CommandInfo> cmdList = new List<CommandInfo>();
                CommandInfo cmd = null;

                // string.Contains is ordinal and case-sensitive and matches anywhere in the sheet
                // number, so "YD" in any position selects the rewrite path. A null sheetNo always
                // takes the append-only path.
                if (posSaleParam.sheetNo != null && posSaleParam.sheetNo.Contains("YD"))
                    cmdList.AddRange(DeleteTmpOrderInfo(posSaleParam));
                foreach (pos_detail pd in posSaleParam.details)
                {
                    // Only items flagged isNew are written, except on "YD" sheets, where every
                    // item is rewritten after the deletes above. Elsewhere, items loaded back
                    // through GetSaleDetails have isNew set to false, so they are skipped. Their
                    // sub-dishes and notes are skipped with them.
                    if (pd.isNew == true || (posSaleParam.sheetNo != null && posSaleParam.sheetNo.Contains("YD")))
                    {
                        // The sort is passed explicitly and set to the line's own sheet_sort. That
                        // same value is stored on the line row, on each of its sub-dish rows, and
                        // is what line notes must match.
                        cmd = Insert_Pos_detail_Tmp(pd, pd.sheet_sort);
                        if (cmd != null)
                        {
                            cmdList.Add(cmd);
                        }
                        // A line whose sub-dish list is null or empty writes only its own row and
                        // the notes that match its sheet_sort.
                        if (pd.posDetails != null && pd.posDetails.Count > 0)
                        {
                            foreach (pos_detailcs pdc in pd.posDetails)
                            {
                                // Each sub-dish row takes the parent line's sheet_sort plus its
                                // own child_sort. For example, a set meal at sort 3 with children
                                // whose child_sort is 31 and 32 produces sub-dish rows (3, 31) and
                                // (3, 32).
                                cmd = Insert_Pos_detailcs_Tmp(pdc, pd.sheet_sort, pdc.child_sort);
                                if (cmd != null)
                                {
                                    cmdList.Add(cmd);
                                }
                                // The notes list belongs to the whole order, not to the line, so
                                // it is scanned in full for every sub-dish. The work grows with
                                // the number of sub-dishes times the number of notes.
                                if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                {
                                    foreach (pos_detailtaste pdt in posSaleParam.posTastes)
                                    {
                                        // A note attaches to a sub-dish when the note's sheet_sort
                                        // equals the sub-dish's child_sort, not the parent's sort.
                                        // GetDetailcssTable joins the reminder flow on child_sort
                                        // in the same way.
                                        if (pdc.sheet_no == pdt.sheet_no && pdc.child_sort == pdt.sheet_sort)
                                        {
                                            cmd = Insert_Pos_DetailTaste_Tmp(pdt);
                                            if (cmd != null)
                                            {
                                                cmdList.Add(cmd);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Line notes are added after all sub-dishes. Within the transaction a
                        // line's commands therefore run as: line row, then each sub-dish followed
                        // by its own notes, then the notes of the line itself.
                        if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                        {
                            foreach (pos_detailtaste pdt in posSaleParam.posTastes)
                            {
                                // Matching uses the sheet_no values carried on the models, not
                                // posSaleParam.sheetNo. A note whose sheet_no differs from its
                                // line's sheet_no is never written.
                                if (pd.sheet_no == pdt.sheet_no && pd.sheet_sort == pdt.sheet_sort)
                                {
                                    cmd = Insert_Pos_DetailTaste_Tmp(pdt);
                                    if (cmd != null)
                                    {
                                        cmdList.Add(cmd);
                                    }
                                }
                            }
                        }
                    }

                }
                // On the YD path the boolean result of ExecuteSqlTran is not looked at, so success
                // is reported whenever no exception escapes. The other path passes on the boolean
                // from NewExecuteSqlTran.
                if (posSaleParam.sheetNo != null && posSaleParam.sheetNo.Contains("YD"))
                {
                    DBHelperMySQL.ExecuteSqlTran(cmdList);
                    return true;
                }
                else
                {
                    return DBHelperMySQL.NewExecuteSqlTran(cmdList);
                }
               
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 删除临时表
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private List<CommandInfo> DeleteTmpOrderInfo(PosSaleParam posSaleParam)
        {
            // Returns three delete commands for pos_detail_temp, pos_detailcs_temp and
            // pos_detailtaste_temp, scoped to posSaleParam.softid and posSaleParam.sheetNo,
            // without running them. InsertTmpOrderInfo places them ahead of the inserts in the
            // same list, so old rows for the sheet are removed before the replacement rows are
            // inserted.
            List<CommandInfo> cmdList = new List<CommandInfo>();
            // This one parameter array object is handed to all three CommandInfo instances created
            // below.
            MySqlParameter[] parameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
                    new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)};
            parameters[0].Value = posSaleParam.softid;
            parameters[1].Value = posSaleParam.sheetNo;

            CommandInfo cmd;
            #region 删除销售主表
            string sql = "delete from pos_detail_temp where softid=@softid and sheet_no=@sheet_no";


            cmd = new CommandInfo(parameters, sql);
            cmdList.Add(cmd);
            #endregion

            #region 删除销售子菜主表

            sql = "delete from pos_detailcs_temp where softid=@softid and sheet_no=@sheet_no";


            cmd = new CommandInfo(parameters, sql);
            cmdList.Add(cmd);
            #endregion

            #region 删除销售备注表

            sql = "delete from pos_detailtaste_temp where softid=@softid and sheet_no=@sheet_no";


            cmd = new CommandInfo(parameters, sql);
            cmdList.Add(cmd);
            #endregion
            return cmdList;
        }

        /// <summary>
        /// 添加销售主表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="sheetSort"></param>
        /// <returns></returns>
        public CommandInfo Insert_Pos_detail_Tmp(pos_detail model, int sheetSort)
        {
            // Builds one parameterised insert into pos_detail_temp for a dish line and returns it
            // unexecuted. Values are attached to parameters by array index further down (index 0
            // is softid, index 53 is oldPrc). The column list, the values list, the parameter
            // array and the index assignments must therefore all be changed together when a column
            // is added or removed.
            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters=null;
            strSql.Append("insert into pos_detail_temp(");
            strSql.Append(@"softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,
                                       unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,
                                       real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,
                                       power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,
                                       dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,
                                       hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,
                                       tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,ret_memo,
                                       dis_memo,give_memo,branch_no,item_size,give_flag,sign_time,
                                       order_man,selforder_flag,order_time,order_jh,oldPrc)");
            strSql.Append(" values (");
            strSql.Append(@"@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,@sell_way,
                                       @unit_type,@unit_no,@unit_pack,@sub_qty,@org_prc,@real_prc,@org_amt,
                                       @real_amt,@spec_type,@spec_sheet,@vip_integral,@sale_man,@ml_amt,
                                       @power_id,@cost_prc,@cost_amt,@sale_memo,@is_itemcs,@add_amt,
                                       @dr_no,@send_flag,@send_time,@send_man,@cook_man,@cookprn_flag,
                                       @hasten_nums,@hasten_time,@post_flag,@post_time,@tmpitem_flag,
                                       @tmpitem_name,@give_qty,@orgsale_qty,@ret_qty,@org_sort,@ret_memo,
                                       @dis_memo,@give_memo,@branch_no,@item_size,@give_flag,@sign_time,
                                       @order_man,@selforder_flag,@order_time,@order_jh,@oldPrc)");
            // The parameter array is in the same order as the column list, one entry per column,
            // 54 in all; the sizes given are the lengths and types the MySQL driver is told for
            // each value.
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
                    new MySqlParameter("@oldPrc", MySqlDbType.Decimal,13)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
            // sheet_sort is taken from the sheetSort argument, not from model.sheet_sort, so the
            // stored position is whatever the caller passes.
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
            parameters[25].Value = model.add_amt;
            parameters[26].Value = model.dr_no;
            parameters[27].Value = model.send_flag;
            parameters[28].Value = model.send_time;
            parameters[29].Value = model.send_man;
            parameters[30].Value = model.cook_man;
            parameters[31].Value = model.cookprn_flag;
            parameters[32].Value = model.hasten_nums;
            parameters[33].Value = model.hasten_time;
            // A null post_flag is stored as "0" rather than NULL; the sub-dish insert applies the
            // same default to its own post_flag.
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
            // give_flag is read back with ToIntEx in GetSaleDetails and is converted to text here
            // for its VarChar(1) parameter.
            parameters[47].Value = Utils.ToStringEx(model.give_flag);
            // sign_time ignores model.sign_time and is stamped with JsonHelp.GetTimeStamp() when
            // the command is built. Each rewrite of a YD sheet therefore gives every line a new
            // sign_time.
            parameters[48].Value = JsonHelp.GetTimeStamp();
            parameters[49].Value= model.order_man;
            parameters[50].Value = model.selforder_flag;
            // When order_time is null, the current local time is sent instead, formatted as text
            // in yyyy-MM-dd HH:mm:ss to the DateTime parameter; otherwise the model's value is
            // sent unchanged.
            if (model.order_time == null)
            {
                parameters[51].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                parameters[51].Value = model.order_time;
            }
            parameters[52].Value = model.order_jh;
            parameters[53].Value= model.oldPrc; 
            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }

        /// <summary>
        /// 添加套餐子菜
        /// </summary>
        /// <param name="modelcs"></param>
        /// <param name="sheetSort"></param>
        /// <param name="DetailsSort"></param>
        /// <returns></returns>
        public CommandInfo Insert_Pos_detailcs_Tmp(pos_detailcs modelcs, int sheetSort, int DetailsSort)
        {
            // Builds one parameterised insert into pos_detailcs_temp for a set-meal sub-dish.
            // sheetSort is the parent line's sort and DetailsSort is written to child_sort. The
            // model's own sheet_sort and child_sort values are not used for these two columns.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailcs_temp(");
            strSql.Append(@"softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,
                                       child_sort,org_range,post_flag,post_time,oldPrc,diffPrc)");
            strSql.Append(" values (");
            strSql.Append(@"@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,
                                       @child_sort,@org_range,@post_flag,@post_time,@oldPrc,@diffPrc)");
            MySqlParameter[] parameters = {
                    new MySqlParameter("@softid",             MySqlDbType.Int32,4),
                    new MySqlParameter("@sheet_no",           MySqlDbType.VarChar,20),
                    new MySqlParameter("@sheet_sort",         MySqlDbType.Int32,4),
                    new MySqlParameter("@child_id",           MySqlDbType.Int32,4),
                    new MySqlParameter("@cs_qty",             MySqlDbType.Decimal,13),
                    new MySqlParameter("@cost_prc",           MySqlDbType.Decimal,13),
                    new MySqlParameter("@add_range",          MySqlDbType.Decimal,13), 
                    new MySqlParameter("@child_sort",         MySqlDbType.Int32,4),
                    new MySqlParameter("@org_range",          MySqlDbType.Decimal,13),
                    new MySqlParameter("@post_flag",          MySqlDbType.VarChar,1),
                    new MySqlParameter("@post_time",          MySqlDbType.DateTime),
                     new MySqlParameter("@oldPrc",            MySqlDbType.Decimal,13),
                      new MySqlParameter("@diffPrc",          MySqlDbType.Decimal,13)};
            parameters[0].Value = modelcs.softid;
            parameters[1].Value = modelcs.sheet_no;
            parameters[2].Value = sheetSort;
            parameters[3].Value = modelcs.child_id;
            parameters[4].Value = modelcs.cs_qty;
            parameters[5].Value = modelcs.cost_prc;
            parameters[6].Value = modelcs.add_range;
            parameters[7].Value = DetailsSort;
            parameters[8].Value = modelcs.org_range;
            parameters[9].Value = modelcs.post_flag == null ? "0" : modelcs.post_flag;
            parameters[10].Value = modelcs.post_time;
            parameters[11].Value = modelcs.oldPrc;
            // The model property is named diffprc while the column and parameter are diffPrc;
            // GetSaleDetailcss maps the diffPrc column back to the same diffprc property.
            parameters[12].Value = modelcs.diffprc;
            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }
        /// <summary>
        /// 添加菜品备注
        /// </summary>
        /// <param name="modelTaste"></param>
        /// <returns></returns>
       public CommandInfo Insert_Pos_DetailTaste_Tmp(pos_detailtaste modelTaste)
        {
            // Builds one parameterised insert into pos_detailtaste_temp for a note. Unlike the two
            // other inserts, it takes sheet_sort from the model. The note's own sheet_sort
            // therefore decides whether, when read back, it sits with a line sort or a sub-dish
            // child_sort.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_detailtaste_temp(");
            // teste_txt is the column name used by this table and by the model, and GetTastesTable
            // selects it under the same name.
            strSql.Append("softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@item_id,@teste_txt,@add_range,@org_range,@sign_time)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@taste_no", MySqlDbType.VarChar,3),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					new MySqlParameter("@teste_txt", MySqlDbType.VarChar,100),
					new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
                    new MySqlParameter("@org_range", MySqlDbType.Decimal,13),
                     new MySqlParameter("@sign_time", MySqlDbType.VarChar,13)};
            parameters[0].Value = modelTaste.softid;
            parameters[1].Value = modelTaste.sheet_no;
            parameters[2].Value = modelTaste.sheet_sort;
            parameters[3].Value = modelTaste.taste_no;
            parameters[4].Value = modelTaste.item_id;
            parameters[5].Value = modelTaste.teste_txt;
            parameters[6].Value = modelTaste.add_range;
            parameters[7].Value = modelTaste.org_range;
            // As with dish lines, sign_time is stamped when the command is built and any sign_time
            // on the model is not used.
            parameters[8].Value = JsonHelp.GetTimeStamp();
            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }

        /// <summary>
        /// 单号查询
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public PosSaleParam GetSale_Tmp(int softid, string sheetNo)
        {
            try
            {
                // Reads the lines, with their sub-dishes, and all notes for softid and sheetNo
                // into a new PosSaleParam. For sheets without "YD" the three temp tables are then
                // cleared for that sheet, so a later read of the same sheet gets no rows. YD
                // sheets keep their rows until InsertTmpOrderInfo rewrites them.
                PosSaleParam posSaleParam = new PosSaleParam();
                // details is null if the query helper returns no table. Sub-dishes are loaded
                // inside this call, with one extra query per line.
                posSaleParam.details = GetSaleDetails(softid, sheetNo);
                posSaleParam.posTastes = GetOrderTastes(softid, sheetNo);

                // The delete runs only after both reads have finished, using the command list from
                // Delete_Tmp, and its result is not checked. A null sheetNo makes this Contains
                // call throw a NullReferenceException.
                if (!sheetNo.Contains("YD"))
                {
                    DBHelperMySQL.ExecuteSqlTran(Delete_Tmp(sheetNo, softid));
                }
                return posSaleParam;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 查询销售主表
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private List<pos_detail> GetSaleDetails(int softid, string sheetNo)
        {

            // null is returned only when the query helper returns no table; a table with no rows
            // gives an empty list.
            DataTable dt = GetSaleDetailTable(softid, sheetNo);

            if (dt == null)
                return null;
            // The table is passed through DalCommand.ToFieldCHNName with pubQueryModel.app400104
            // before mapping. Every column name read below must still exist in the table it
            // returns, or the DataRow indexer throws.
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.app400104);
            pos_detail posDetail = new pos_detail();
            List<pos_detail> pos_details = new List<pos_detail>();
            foreach (DataRow dr in dt.Rows)
            {
                posDetail = new pos_detail();
                posDetail.isNew = false;
                posDetail.softid = Utils.ToIntEx(dr["softid"]);
                posDetail.branch_no = Utils.ToStringEx(dr["branch_no"]);
                posDetail.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                posDetail.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                posDetail.oper_date = Utils.ToDateTime(dr["oper_date"], null);
                posDetail.item_id = Utils.ToIntEx(dr["item_id"]);
                posDetail.input_bar = Utils.ToStringEx(dr["input_bar"]);
                posDetail.sell_way = Utils.ToStringEx(dr["sell_way"]);
                posDetail.unit_type = Utils.ToStringEx(dr["unit_type"]);
                posDetail.unit_no = Utils.ToStringEx(dr["unit_no"]);
                posDetail.unit_pack = Utils.ToDecimal(dr["unit_pack"]);
                posDetail.sub_qty = Utils.ToDecimal(dr["sub_qty"]);
                posDetail.org_prc = Utils.ToDecimal(dr["org_prc"]);
                posDetail.real_prc = Utils.ToDecimal(dr["real_prc"]);
                posDetail.org_amt = Utils.ToDecimal(dr["org_amt"]);
                posDetail.real_amt = Utils.ToDecimal(dr["real_amt"]);
                posDetail.spec_type = Utils.ToStringEx(dr["spec_type"]);
                posDetail.spec_sheet = Utils.ToStringEx(dr["spec_sheet"]);
                posDetail.vip_integral = Utils.ToDecimal(dr["vip_integral"]);
                posDetail.sale_man = Utils.ToStringEx(dr["sale_man"]);
                posDetail.ml_amt = Utils.ToDecimal(dr["ml_amt"]);
                posDetail.power_id = Utils.ToStringEx(dr["power_id"]);
                posDetail.cost_prc = Utils.ToDecimal(dr["cost_prc"]);
                posDetail.cost_amt = Utils.ToDecimal(dr["cost_amt"]);
                posDetail.sale_memo = Utils.ToStringEx(dr["sale_memo"]);
                posDetail.is_itemcs = Utils.ToStringEx(dr["is_itemcs"]);
                posDetail.add_amt = Utils.ToDecimal(dr["add_amt"]);
                posDetail.dr_no = Utils.ToStringEx(dr["dr_no"]);
                posDetail.send_flag = Utils.ToStringEx(dr["send_flag"]);
                posDetail.send_time = Utils.ToDateTime(dr["send_time"], null);
                posDetail.send_man = Utils.ToStringEx(dr["send_man"]);
                posDetail.cook_man = Utils.ToStringEx(dr["cook_man"]);
                posDetail.cookprn_flag = Utils.ToStringEx(dr["cookprn_flag"]);
                posDetail.hasten_nums = Utils.ToIntEx(dr["hasten_nums"]);
                posDetail.hasten_time = Utils.ToDateTime(dr["hasten_time"], null);
                posDetail.post_flag = Utils.ToStringEx(dr["post_flag"]);
                posDetail.post_time = Utils.ToDateTime(dr["post_time"], null);
                posDetail.tmpitem_flag = Utils.ToStringEx(dr["tmpitem_flag"]);
                posDetail.tmpitem_name = Utils.ToStringEx(dr["tmpitem_name"]);
                posDetail.give_qty = Utils.ToDecimal(dr["give_qty"]);
                posDetail.orgsale_qty = Utils.ToDecimal(dr["orgsale_qty"]);
                posDetail.ret_qty = Utils.ToDecimal(dr["ret_qty"]);
                posDetail.item_name = Utils.ToStringEx(dr["item_name"]);
                posDetail.org_sort = Utils.ToDecimal(dr["org_sort"]);
                posDetail.item_size = Utils.ToStringEx(dr["item_size"]);
                // Each line issues its own sub-dish query keyed by its sheet_sort, so an order
                // with n lines costs n + 1 queries, plus the notes query in GetSale_Tmp.
                posDetail.posDetails = GetSaleDetailcss(softid, sheetNo, posDetail.sheet_sort);
                // Item_Type comes from the reminder-flow join and holds oper_type '01' when such a
                // record exists for the line's sheet_no and sheet_sort. is_print comes from
                // bi_item.print_flag.
                posDetail.Item_Type = Utils.ToStringEx(dr["Item_Type"]);
                posDetail.is_print = Utils.ToStringEx(dr["print_flag"]);
                posDetail.xl_flag = Utils.ToStringEx(dr["xl_flag"]);
                posDetail.sign_time = Utils.ToStringEx(dr["sign_time"]);
                posDetail.give_flag = Utils.ToIntEx(dr["give_flag"]);
                posDetail.give_memo = Utils.ToStringEx(dr["give_memo"]);
                posDetail.order_man = Utils.ToStringEx(dr["order_man"]);
                posDetail.selforder_flag = Utils.ToIntEx(dr["selforder_flag"]);
                posDetail.order_time = Utils.ToDateTime(dr["order_time"],null);
                posDetail.order_jh= Utils.ToStringEx(dr["order_jh"]);
                posDetail.oldPrc = Utils.ToDecimal(dr["oldPrc"]);
                // SaleTmpFind is set to true on every line mapped here, as GetSaleDetailcss does
                // for each sub-dish.
                posDetail.SaleTmpFind = true;
                pos_details.Add(posDetail);
            }
            return pos_details;
        }
        /// <summary>
        /// 查询销售主表
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        private DataTable GetSaleDetailTable(int softid, string sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            // Selects every pos_detail_temp row for the sheet, with print_flag from bi_item and
            // oper_type from pos_reminder_flow. The subquery keeps only oper_type '01' and groups
            // by sheet_no, sheet_sort and oper_type, so several matching reminder rows for one
            // line join as a single row and do not duplicate the line.
            strSql.Append(@"select c.print_flag,a.softid,a.branch_no,a.sheet_no,a.sheet_sort,
                                        a.oper_date,a.item_id,a.input_bar,a.sell_way,a.unit_type,
                                        a.unit_no,a.unit_pack,a.sub_qty,a.org_prc,a.real_prc,a.org_amt,
                                        a.real_amt,a.spec_type,a.spec_sheet,a.vip_integral,a.sale_man,
                                        a.ml_amt,a.power_id,a.cost_prc,a.cost_amt,a.sale_memo,a.is_itemcs,
                                        a.add_amt,a.dr_no,a.send_flag,a.send_time,a.send_man,a.cook_man,
                                        a.cookprn_flag,a.hasten_nums,a.hasten_time,a.post_flag,a.post_time,
                                        a.tmpitem_flag,a.tmpitem_name,a.give_qty,a.give_memo,a.orgsale_qty,a.ret_qty,
                                        a.org_sort,a.item_size,b.oper_type as Item_Type,a.xl_flag,a.sign_time,a.give_flag,
                                        a.order_man,a.selforder_flag,a.order_time,a.order_jh,a.oldPrc from pos_detail_temp as a
                                        left join (select sheet_no,sheet_sort,oper_type from pos_reminder_flow 
                                        where oper_type='01'  group by sheet_no,sheet_sort,oper_type)  as b on
                                        a.sheet_no=b.sheet_no
                                        and a.sheet_sort=b.sheet_sort
                                        left join bi_item c on a.item_id=c.item_id ");
            // Rows are ordered by the absolute value of sheet_sort, so negative sorts mix with
            // positive ones by size. For example, sorts 2, -1 and 3 come back as -1, 2, 3.
            strSql.Append(" where a.softid=@softid and a.sheet_no=@sheet_no  order by  ABS(a.sheet_sort) ");
            MySqlParameter[] parameters = {
                                          new MySqlParameter("@softid",                     MySqlDbType.Int32 ,4),
                                          new MySqlParameter("@sheet_no",                   MySqlDbType.VarChar,20) };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            return DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
        }
        /// <summary>
        /// 查询子菜
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        private List<pos_detailcs> GetSaleDetailcss(int softid, string sheetNo, int sheet_sort)
        {
            // Maps the sub-dish rows of one parent line. As in GetSaleDetails, a null table gives
            // null and an empty table gives an empty list.
            DataTable dt = GetDetailcssTable(softid, sheetNo, sheet_sort);
            if (dt == null)
                return null;
            List<pos_detailcs> pos_detailscss = new List<pos_detailcs>();
            pos_detailcs posDetailcs = new pos_detailcs();
            foreach (DataRow dr in dt.Rows)
            {
                posDetailcs = new pos_detailcs();
                posDetailcs.softid = Utils.ToIntEx(dr["softid"]);
                posDetailcs.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                posDetailcs.sheet_sort = Utils.ToIntEx(dr["sheet_sort"]);
                posDetailcs.child_id = Utils.ToIntEx(dr["child_id"]);
                posDetailcs.cs_qty = Utils.ToDecimal(dr["cs_qty"]);
                posDetailcs.cost_prc = Utils.ToDecimal(dr["cost_prc"]);
                // child_name, input_bar and unit_no come from the joined bi_item row (item_name,
                // item_barcode, unit_no), not from the temp row.
                posDetailcs.child_name = Utils.ToStringEx(dr["item_name"]);
                posDetailcs.input_bar = Utils.ToStringEx(dr["item_barcode"]);
                posDetailcs.unit_no = Utils.ToStringEx(dr["unit_no"]);
                posDetailcs.add_range = Utils.ToDecimal(dr["add_range"]);
                posDetailcs.post_flag = Utils.ToStringEx(dr["post_flag"]);
                // post_time is converted with ToDateTimeEx here, while the line mapping uses
                // ToDateTime with a null second argument.
                posDetailcs.post_time = Utils.ToDateTimeEx(dr["post_time"]);
                posDetailcs.child_sort = Utils.ToIntEx(dr["child_sort"]);
                posDetailcs.Item_Type = Utils.ToStringEx(dr["Item_Type"]);
                posDetailcs.is_print = Utils.ToStringEx(dr["print_flag"]);
                posDetailcs.org_range = Utils.ToDecimal(dr["org_range"]);
                posDetailcs.oldPrc = Utils.ToDecimal(dr["oldPrc"]);
                posDetailcs.diffprc = Utils.ToDecimal(dr["diffPrc"]);

                posDetailcs.SaleTmpFind = true;
                pos_detailscss.Add(posDetailcs);
            }
            return pos_detailscss;
        }
        /// <summary>
        /// 子菜查询
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="sheet_sort"></param>
        /// <returns></returns>
        private DataTable GetDetailcssTable(int softid, string sheetNo, int sheet_sort)
        {
            StringBuilder strSql = new StringBuilder();
            // The inner join on softid and child_id drops any sub-dish whose item has no bi_item
            // row for that softid, whereas lines use a left join to bi_item. The reminder subquery
            // is matched on child_sort, the same key that notes use for sub-dishes.
            strSql.Append(@"select b.print_flag,a.softid,a.sheet_no,a.sheet_sort,a.oldPrc,a.diffPrc,a.child_id,a.cs_qty,a.cost_prc,a.add_range,a.child_sort,b.item_name,b.item_barcode,b.unit_no,a.post_flag
                                        ,a.post_time,c.oper_type as Item_Type ,a.org_range
                                        from pos_detailcs_temp a
                                        inner join bi_item b on
                                        a.softid=b.softid and a.child_id=b.item_id 
                                        left join (select sheet_no,sheet_sort,oper_type from pos_reminder_flow
                                        where oper_type='01' group by sheet_no,sheet_sort,oper_type)  as c on
                                        a.sheet_no=c.sheet_no
                                        and a.child_sort=c.sheet_sort ");
            // Sub-dishes come back sorted by the absolute value of child_sort, the same way lines
            // are sorted by sheet_sort.
            strSql.Append(" where a.softid=@softid and a.sheet_no=@sheet_no  and a.sheet_sort=@sheet_sort  order by ABS(child_sort)");

            MySqlParameter[] parameters = {
					new MySqlParameter("@softid",                     MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no",                   MySqlDbType.VarChar,20),
					new MySqlParameter("@sheet_sort",                 MySqlDbType.Int32,4) };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = sheet_sort;
            return DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
        }
        /// <summary>
        /// 菜品备注查询
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public List<pos_detailtaste> GetOrderTastes(int softid, string sheetNo)
        {
            // A null table gives null; otherwise the rows are converted to pos_detailtaste objects
            // by JsonHelp.DataTableChangeList.
            DataTable dt = GetTastesTable(softid, sheetNo);
            if (dt == null)
                return null;
            return JsonHelp.DataTableChangeList<pos_detailtaste>(dt);
        }
        /// <summary>
        /// 查询备注
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public DataTable GetTastesTable(int softid, string sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            // This is an implicit inner join, so notes whose taste_no has no bi_taste row under
            // the same softid are left out. org_range here is bi_taste.add_range, not the
            // org_range column the note insert writes, and taste_name comes from bi_taste.
            // Unqualified columns such as sheet_no must exist in only one of the two tables, or
            // MySQL rejects the query as ambiguous. There is no ORDER BY, so row order is not
            // fixed.
            strSql.Append("select  a.softid,sheet_no,sheet_sort,a.taste_no, taste_type ,item_id,teste_txt,a.add_range,qty_dou,b.add_range as org_range,a.sign_time,b.taste_name from pos_detailtaste_temp a,bi_taste b ");
            strSql.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid and sheet_no=@sheet_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20)
			                };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            return DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters);
        }

        /// <summary>
        /// Returns the same three deletes as DeleteTmpOrderInfo, without running them, but takes
        /// the sheet number first and softid second as separate arguments. GetSale_Tmp passes this
        /// list to DBHelperMySQL.ExecuteSqlTran.
        /// </summary>
        public List<CommandInfo> Delete_Tmp(string sheet_no, int softid)
        {

            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            strSql.Append(@"delete from pos_detail_temp where softid=@softid and sheet_no=@sheet_no");
            // This parameter array object is shared by all three commands added below.
            parameters = new MySqlParameter[]{
                                           new MySqlParameter("@softid", MySqlDbType.Int32,4),
                                           new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20) };
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            cmdList.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));
            // A new StringBuilder is used for each statement so each CommandInfo gets only its own
            // delete text.
            strSql = new StringBuilder();


            strSql.Append(@"delete from pos_detailcs_temp where softid=@softid and sheet_no=@sheet_no");
            cmdList.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));
            strSql = new StringBuilder();

            strSql.Append("delete from pos_detailtaste_temp where softid=@softid and sheet_no=@sheet_no");
            cmdList.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));
            return cmdList;
        }
        #endregion

    }
}
