/*
 * Caches a point-of-sale order in three temp tables (dishes, their child items and their tastes),
 * keyed by softid and sheet number, and reads it back. InsertTmpOrderInfo builds one CommandInfo
 * per row through the three Insert_*_Tmp builders and hands the whole list to a DbHelper in one
 * call; for sheet numbers containing "YD" the list starts with deletes of that sheet's cached
 * rows. GetSale_Tmp loads the dishes, each with its children from a further query, plus the
 * sheet's tastes. For other sheet numbers it then deletes the cache, so such a cache is read once.
 * Child rows hang off a dish by its sheet_sort, and a taste points through its own sheet_sort at
 * either a dish's sheet_sort or a child's child_sort.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.ZalmeRia
{
    //缓存点单数据
    public class DalPosSaleTmpManager : IDalPosSaleTmpManager
    {
        #region 增加点单数据到临时表
        /// <summary>
        /// 增加数据到临时表
        /// </summary>
        /// <param name="posSaleParam">数据</param>
        /// <returns></returns>
        public bool InsertTmpOrderInfo(PosSaleParam posSaleParam)
        {
            // Exceptions are caught only to be rethrown, so any failure reaches the caller;
            // nothing touches the database before the final DbHelper call, because every step
            // before it only builds CommandInfo objects.
            try
            {
                // Holds every delete and insert for this order in the order they are to run; for a
                // "YD" sheet the deletes come first, so the rewrite lands on an emptied cache.
                List<CommandInfo> adds = new List<CommandInfo>();
                // Reused for each builder result; the builders shown always return a command, so
                // the null checks below only guard against a change to them.
                CommandInfo cmd = null;
                //点单开始时，删除临时表数据
                if (posSaleParam.sheetNo != null && posSaleParam.sheetNo.Contains("YD"))
                    adds.AddRange(DeleteTmpOrderInfo(posSaleParam));
                // Only dishes flagged isNew are written, except on a reservation sheet, whose cache
                // was cleared above and is rewritten in full. Dishes read back from the cache come back
                // with isNew false, so a client that resends a whole order does not duplicate the
                // rows already cached.
                foreach (pos_detail model in posSaleParam.details)
                {
                    // A null sheetNo counts as not "YD": only isNew dishes are written, and no
                    // deletes were queued above.
                    if (model.isNew || (posSaleParam.sheetNo != null && posSaleParam.sheetNo.Contains("YD")))
                    {
                        // The dish's own sheet_sort becomes the row's sort key; the children below
                        // reuse it as their sheet_sort, which is how GetSaleDetailcss finds them
                        // under this dish.
                        cmd = Insert_Pos_detail_Tmp(model, model.sheet_sort);
                        if (cmd != null)
                            adds.Add(cmd);

                        // A null or empty posDetails list means the dish has no child rows; its
                        // own tastes are still handled further down.
                        if (model.posDetails != null && model.posDetails.Count > 0)
                        {
                            foreach (pos_detailcs model1 in model.posDetails)
                            {
                                // Each child is stored with its parent's sheet_sort and its own
                                // child_sort, e.g. dish 3 with children sorted 31 and 32 gives
                                // rows (3, 31) and (3, 32).
                                cmd = Insert_Pos_detailcs_Tmp(model1, model.sheet_sort, model1.child_sort);
                                if (cmd != null)
                                    adds.Add(cmd);

                                // A child's tastes are matched by sheet number and by taste
                                // sheet_sort equal to the child's child_sort, so a child taste is
                                // written only when its parent dish is written in this call.
                                if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                                {
                                    foreach (pos_detailtaste modeltaste in posSaleParam.posTastes)
                                    {
                                        if (model1.sheet_no == modeltaste.sheet_no &&
                                            model1.child_sort == modeltaste.sheet_sort)
                                        {
                                            cmd = Insert_Pos_DetailTaste_Tmp(modeltaste);
                                            if (cmd != null)
                                                adds.Add(cmd);
                                        }
                                    }
                                }

                            }
                        }
                        // The dish's own tastes match on the dish's sheet_sort. Every taste is
                        // checked against every written dish and child, so a taste whose
                        // sheet_sort matches none of them is not saved.
                        if (posSaleParam.posTastes != null && posSaleParam.posTastes.Count > 0)
                        {
                            foreach (pos_detailtaste modeltaste in posSaleParam.posTastes)
                            {
                                if (model.sheet_no == modeltaste.sheet_no && model.sheet_sort == modeltaste.sheet_sort)
                                {
                                    cmd = Insert_Pos_DetailTaste_Tmp(modeltaste);
                                    if (cmd != null)
                                        adds.Add(cmd);
                                }
                            }
                        }
                    }
                }
                // Both branches run the same list through different DbHelper methods, which differ
                // in how this method reports its result.
                if (posSaleParam.sheetNo != null && posSaleParam.sheetNo.Contains("YD"))
                {
                    //暂时使用旧的sqlhelper执行事务操作
                    new DbHelper(posSaleParam.softid).ExecuteSqlTran(adds);
                    // ExecuteSqlTran's outcome is not inspected; true is returned whenever the
                    // call comes back without throwing.
                    return true;
                }
                else
                {
                    // Here the boolean from NewExecuteSqlTran is passed straight back as this
                    // method's result.
                    return new DbHelper(posSaleParam.softid).NewExecuteSqlTran(adds);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 点单开始，删除未消费的点单数据
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <returns></returns>
        private List<CommandInfo> DeleteTmpOrderInfo(PosSaleParam posSaleParam)
        {
            // Only builds delete commands; they run inside InsertTmpOrderInfo's list, ahead of the
            // inserts.
            List<CommandInfo> dels = new List<CommandInfo>();
            CommandInfo cmd;
            // One parameter array is shared by all three deletes, so each removes rows for the
            // same softid and sheet number from its own table.
            SqlParameter[] parms = new SqlParameter[] {
                new SqlParameter ("@softid",SqlDbType.Int),
                new SqlParameter ("@sheet_no",SqlDbType.VarChar,20)
            };
            parms[0].Value = posSaleParam.softid;
            parms[1].Value = posSaleParam.sheetNo;
            // Dishes, children and tastes are cleared for the whole sheet, whatever their sort
            // numbers, so a rewrite replaces every cached row of that sheet.
            cmd = new CommandInfo("delete from pos_detail_temp where softid=@softid and sheet_no=@sheet_no", parms);
            dels.Add(cmd);
            cmd = new CommandInfo("delete from pos_detailcs_temp where softid=@softid and sheet_no=@sheet_no", parms);
            dels.Add(cmd);
            cmd = new CommandInfo("delete from pos_detailtaste_temp where softid=@softid and sheet_no=@sheet_no", parms);
            dels.Add(cmd);
            return dels;
        }

        #region 插入pos_detail临时表
        /// <summary>
        /// Builds, but does not run, one insert into pos_detail_temp. sheetSort, not
        /// model.sheet_sort, is stored as the sort key; InsertTmpOrderInfo passes the model's own
        /// value.
        /// </summary>
        public CommandInfo Insert_Pos_detail_Tmp(pos_detail model, int sheetSort)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("insert into pos_detail_temp(");
            // The column list, values list, parameter array and index assignments must stay in
            // step: a new column needs an entry in all four, and parameters[i] must be the
            // parameter declared at position i.
            strSql.Append("softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,\r\n                                       unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,\r\n                                       real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,\r\n                                       power_id,cost_prc,cost_amt,sale_memo,is_itemcs,add_amt,\r\n                                       dr_no,send_flag,send_time,send_man,cook_man,cookprn_flag,\r\n                                       hasten_nums,hasten_time,post_flag,post_time,tmpitem_flag,\r\n                                       tmpitem_name,give_qty,orgsale_qty,ret_qty,org_sort,ret_memo,\r\n                                       dis_memo,give_memo,branch_no,item_size,give_flag,sign_time,\r\n                                       order_man,selforder_flag,order_time,order_jh,oldPrc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@oper_date,@item_id,@input_bar,@sell_way,\r\n                                       @unit_type,@unit_no,@unit_pack,@sub_qty,@org_prc,@real_prc,@org_amt,\r\n                                       @real_amt,@spec_type,@spec_sheet,@vip_integral,@sale_man,@ml_amt,\r\n                                       @power_id,@cost_prc,@cost_amt,@sale_memo,@is_itemcs,@add_amt,\r\n                                       @dr_no,@send_flag,@send_time,@send_man,@cook_man,@cookprn_flag,\r\n                                       @hasten_nums,@hasten_time,@post_flag,@post_time,@tmpitem_flag,\r\n                                       @tmpitem_name,@give_qty,@orgsale_qty,@ret_qty,@org_sort,@ret_memo,\r\n                                       @dis_memo,@give_memo,@branch_no,@item_size,@give_flag,@sign_time,\r\n                                       @order_man,@selforder_flag,@order_time,@order_jh,@oldPrc)");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@oper_date", SqlDbType.DateTime),
					new SqlParameter("@item_id", SqlDbType.Int),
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
					new SqlParameter("@hasten_nums", SqlDbType.Int),
					new SqlParameter("@hasten_time", SqlDbType.DateTime),
					new SqlParameter("@post_flag", SqlDbType.VarChar,1),
					new SqlParameter("@post_time", SqlDbType.DateTime),
					new SqlParameter("@tmpitem_flag", SqlDbType.VarChar,1),
					new SqlParameter("@tmpitem_name", SqlDbType.VarChar,50),
					new SqlParameter("@give_qty", SqlDbType.Decimal,13),
					new SqlParameter("@orgsale_qty", SqlDbType.Decimal,13),
					new SqlParameter("@ret_qty", SqlDbType.Decimal,13),
					new SqlParameter("@org_sort", SqlDbType.Int),
					new SqlParameter("@ret_memo", SqlDbType.VarChar,100),
					new SqlParameter("@dis_memo", SqlDbType.VarChar,100),
					new SqlParameter("@give_memo", SqlDbType.VarChar,100),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_size", SqlDbType.VarChar,6),
					new SqlParameter("@give_flag", SqlDbType.VarChar,1),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13),
                        new SqlParameter("@order_man", SqlDbType.VarChar,4),
                        new SqlParameter("@selforder_flag",SqlDbType.VarChar,1),
                        new SqlParameter("@order_time",SqlDbType.DateTime),
                        new SqlParameter("@order_jh",SqlDbType.VarChar,2),
					new SqlParameter("@oldPrc", SqlDbType.Decimal,13)};
            // Indexes follow declaration order, e.g. index 2 is @sheet_sort, index 48 is
            // @sign_time and index 53 is @oldPrc.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.sheet_no;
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
            // A null post_flag is stored as "0" rather than NULL.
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
            // give_flag is turned into text for the one-character column; GetSaleDetails turns it
            // back into an integer with ToIntEx.
            parameters[47].Value = model.give_flag.ToStringEx();
            // sign_time is not taken from the model: each row is stamped with
            // JsonHelp.GetTimeStamp() when its command is built.
            parameters[48].Value = JsonHelp.GetTimeStamp();
            parameters[49].Value = model.order_man;
            parameters[50].Value = model.selforder_flag;
            // Without an order_time, the current local time is sent as yyyy-MM-dd HH:mm:ss text
            // for the DateTime parameter.
            if (!model.order_time.HasValue)
            {
                parameters[51].Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                parameters[51].Value = model.order_time;
            }
            parameters[52].Value = model.order_jh;
            parameters[53].Value = model.oldPrc;
            return new CommandInfo(strSql.ToStringEx(), parameters);
        }
        #endregion
        /// <summary>
        /// 插入菜品做法临时表,2013-09-20
        /// </summary>
        public CommandInfo Insert_Pos_detailcs_Tmp(pos_detailcs modelcs, int sheetSort, int DetailsSort)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("insert into pos_detailcs_temp(");
            strSql.Append("softid,sheet_no,sheet_sort,child_id,cs_qty,cost_prc,add_range,\r\n                                       child_sort,org_range,post_flag,post_time,oldPrc,diffPrc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@child_id,@cs_qty,@cost_prc,@add_range,\r\n                                       @child_sort,@org_range,@post_flag,@post_time,@oldPrc,@diffPrc)");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@child_id", SqlDbType.Int),
					new SqlParameter("@cs_qty", SqlDbType.Decimal,13),
					new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@child_sort", SqlDbType.Int),
					new SqlParameter("@org_range", SqlDbType.Decimal,13),
					new SqlParameter("@post_flag", SqlDbType.VarChar,1),
					new SqlParameter("@post_time", SqlDbType.DateTime),
					new SqlParameter("@oldPrc", SqlDbType.Decimal,13),
					new SqlParameter("@diffPrc", SqlDbType.Decimal,13)};
            parameters[0].Value = modelcs.softid;
            parameters[1].Value = modelcs.sheet_no;
            parameters[2].Value = sheetSort;
            parameters[3].Value = modelcs.child_id;
            parameters[4].Value = modelcs.cs_qty;
            parameters[5].Value = modelcs.cost_prc;
            parameters[6].Value = modelcs.add_range;
            parameters[7].Value = DetailsSort;
            parameters[8].Value = modelcs.org_range;
            // As for dishes, a null post_flag is stored as "0".
            parameters[9].Value = modelcs.post_flag == null ? "0" : modelcs.post_flag;
            parameters[10].Value = modelcs.post_time;
            parameters[11].Value = modelcs.oldPrc;
            // The model field diffprc feeds the diffPrc column, and GetSaleDetailcss reads it back
            // into the same field.
            parameters[12].Value = modelcs.diffprc;
            return new CommandInfo(strSql.ToStringEx(), parameters);
        }

        #region 插入菜品口味临时表
        /// <summary>
        /// 插入菜品口味临时表
        /// </summary>
        public CommandInfo Insert_Pos_DetailTaste_Tmp(pos_detailtaste modelTaste)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            strSql.Append("insert into pos_detailtaste_temp(");
            // teste_txt is the column name as spelled in the table and in GetTastesTable's query,
            // so it must stay as is.
            strSql.Append("softid,sheet_no,sheet_sort,taste_no,item_id,teste_txt,add_range,org_range,sign_time)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@sheet_sort,@taste_no,@item_id,@teste_txt,@add_range,@org_range,@sign_time)");
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
					new SqlParameter("@sheet_sort", SqlDbType.Int),
					new SqlParameter("@taste_no", SqlDbType.VarChar,3),
					new SqlParameter("@item_id", SqlDbType.Int),
					new SqlParameter("@teste_txt", SqlDbType.VarChar,100),
					new SqlParameter("@add_range", SqlDbType.Decimal,13),
					new SqlParameter("@org_range", SqlDbType.Decimal,13),
					new SqlParameter("@sign_time", SqlDbType.VarChar,13)};
    		 
            parameters[0].Value = modelTaste.softid;
            parameters[1].Value = modelTaste.sheet_no;
            parameters[2].Value = modelTaste.sheet_sort;
            parameters[3].Value = modelTaste.taste_no;
            parameters[4].Value = modelTaste.item_id;
            parameters[5].Value = modelTaste.teste_txt;
            parameters[6].Value = modelTaste.add_range;
            parameters[7].Value = modelTaste.org_range;
            // As with dishes, sign_time is stamped at build time and not copied from modelTaste.
            parameters[8].Value = JsonHelp.GetTimeStamp();

            return new CommandInfo(strSql.ToStringEx(), parameters);
        }
        #endregion

        #endregion
        #region 获取缓存点单数据sqlServer
        /// <summary>
        /// 获取临时表缓存数据
        /// </summary>
        /// <param name="softid">软件编号</param>
        /// <param name="sheetNo">单号</param>
        /// <returns></returns>
        public PosSaleParam GetSale_Tmp(int softid, string sheetNo)
        {
            // Exceptions are rethrown; if a read fails, the delete step is never reached and the
            // cache stays in place.
            try
            {
                PosSaleParam posSaleParam = new PosSaleParam();
                // Dishes come back with their children attached, while tastes come back as one
                // flat list for the whole sheet that the caller matches to dishes or children
                // through sheet_sort.
                posSaleParam.details = GetSaleDetails(softid, sheetNo);
                posSaleParam.posTastes = GetOrderTastes(softid, sheetNo);
                // For sheet numbers without "YD", the cache is deleted right after it is read, so
                // the next call for that sheet finds no cached rows. "YD" sheets keep their cache
                // until InsertTmpOrderInfo clears and rewrites it.
                if (!sheetNo.Contains("YD"))
                {
                    List<CommandInfo> dels = Delete_Tmp(sheetNo, softid);
                    // The deletes run only after both reads have finished, so the returned object
                    // already holds the data being removed.
                    new DbHelper(softid).ExecuteSqlTran(dels);
                }
                return posSaleParam;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取临时表中的点单品项
        /// </summary>
        private List<pos_detail> GetSaleDetails(int softid, string sheetNo)
        {
            DataTable dt = GetSaleDetailTable(softid, sheetNo);
            // A null table gives a null details list, not an empty one.
            if (dt == null) return null;
            //把数据转换成中文字段返回客户端
            dt = DalCommand.ToFieldCHNName(dt, softid, pubQueryModel.客户端_订单表_ID);
            pos_detail model = new pos_detail();
            List<pos_detail> models = new List<pos_detail>();
            foreach (DataRow row in dt.Rows)
            {
                model = new pos_detail();
                model.isNew = false;
                model.softid = (Int32)Utils.ToIntEx(row["softid"]);
                model.branch_no = Utils.ToStringEx(row["branch_no"]);
                model.sheet_no = Utils.ToStringEx(row["sheet_no"]);
                // sheet_sort must be set before the children query further down, which looks up
                // children by this value.
                model.sheet_sort = (Int32)Utils.ToIntEx(row["sheet_sort"]);
                model.oper_date = Utils.ToDateTime(row["oper_date"]);
                model.item_id = Utils.ToIntEx(row["item_id"]);
                model.input_bar = Utils.ToStringEx(row["input_bar"]);
                model.sell_way = Utils.ToStringEx(row["sell_way"]);
                model.unit_type = Utils.ToStringEx(row["unit_type"]);
                model.unit_no = Utils.ToStringEx(row["unit_no"]);
                model.unit_pack = Utils.ToDecimal(row["unit_pack"]);
                model.sub_qty = Utils.ToDecimal(row["sub_qty"]);
                model.org_prc = Utils.ToDecimal(row["org_prc"]);
                model.real_prc = Utils.ToDecimal(row["real_prc"]);
                model.org_amt = Utils.ToDecimal(row["org_amt"]);
                model.real_amt = Utils.ToDecimal(row["real_amt"]);
                model.spec_type = Utils.ToStringEx(row["spec_type"]);
                model.spec_sheet = Utils.ToStringEx(row["spec_sheet"]);
                model.vip_integral = Utils.ToDecimal(row["vip_integral"]);
                model.sale_man = Utils.ToStringEx(row["sale_man"]);
                model.ml_amt = Utils.ToDecimal(row["ml_amt"]);
                model.power_id = Utils.ToStringEx(row["power_id"]);
                model.cost_prc = Utils.ToDecimal(row["cost_prc"]);
                model.cost_amt = Utils.ToDecimal(row["cost_amt"]);
                model.sale_memo = Utils.ToStringEx(row["sale_memo"]);
                model.is_itemcs = Utils.ToStringEx(row["is_itemcs"]);
                model.add_amt = Utils.ToDecimal(row["add_amt"]);
                model.dr_no = Utils.ToStringEx(row["dr_no"]);
                model.send_flag = Utils.ToStringEx(row["send_flag"]);
                model.send_time = Utils.ToDateTime(row["send_time"]);
                model.send_man = Utils.ToStringEx(row["send_man"]);
                model.cook_man = Utils.ToStringEx(row["cook_man"]);
                model.cookprn_flag = Utils.ToStringEx(row["cookprn_flag"]);
                model.hasten_nums = Utils.ToIntEx(row["hasten_nums"]);
                model.hasten_time = Utils.ToDateTime(row["hasten_time"]);
                model.post_flag = Utils.ToStringEx(row["post_flag"]);
                model.post_time = Utils.ToDateTime(row["post_time"]);
                model.tmpitem_flag = Utils.ToStringEx(row["tmpitem_flag"]);
                model.tmpitem_name = Utils.ToStringEx(row["tmpitem_name"]);
                model.give_qty = Utils.ToDecimal(row["give_qty"]);
                model.orgsale_qty = Utils.ToDecimal(row["orgsale_qty"]);
                model.ret_qty = Utils.ToDecimal(row["ret_qty"]);
                model.item_name = Utils.ToStringEx(row["item_name"]);
                model.org_sort = Utils.ToDecimal(row["org_sort"]);
                model.item_size = Utils.ToStringEx(row["item_size"]);
                // Runs one more query per dish row, so a sheet with N dishes costs N+1 queries; a
                // null table from that query leaves this dish's posDetails null.
                model.posDetails = GetSaleDetailcss(softid, sheetNo, model.sheet_sort);
                // Item_Type comes from the reminder-flow join and print_flag from bi_item; either
                // is NULL in the row when its left join finds no match.
                model.Item_Type = Utils.ToStringEx(row["Item_Type"]);
                model.is_print = Utils.ToStringEx(row["print_flag"]);
                model.xl_flag = Utils.ToStringEx(row["xl_flag"]);
                model.sign_time = Utils.ToStringEx(row["sign_time"]);
                model.give_flag = Utils.ToIntEx(row["give_flag"]);
                model.give_memo = Utils.ToStringEx(row["give_memo"]);
                model.order_man = Utils.ToStringEx(row["order_man"]);
                model.selforder_flag = Utils.ToIntEx(row["selforder_flag"]);
                model.order_time = Utils.ToDateTime(row["order_time"]);
                model.order_jh = Utils.ToStringEx(row["order_jh"]);
                model.oldPrc = Utils.ToDecimal(row["oldPrc"]);
                // Set on every dish built here, as on every child in GetSaleDetailcss.
                model.SaleTmpFind = true;
                models.Add(model);
            }
            return models;
        }
        private DataTable GetSaleDetailTable(int softid, string sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            // The reminder-flow subquery is grouped by sheet_no, sheet_sort and oper_type, so
            // several '01' rows for the same dish collapse into one and do not repeat the dish in
            // the result.
            strSql.Append(@"select c.print_flag,a.softid,a.branch_no,a.sheet_no,a.sheet_sort,
                                        a.oper_date,a.item_id,a.input_bar,a.sell_way,a.unit_type,
                                        a.unit_no,a.unit_pack,a.sub_qty,a.org_prc,a.real_prc,a.org_amt,
                                        a.real_amt,a.spec_type,a.spec_sheet,a.vip_integral,a.sale_man,
                                        a.ml_amt,a.power_id,a.cost_prc,a.cost_amt,a.sale_memo,a.is_itemcs,
                                        a.add_amt,a.dr_no,a.send_flag,a.send_time,a.send_man,a.cook_man,
                                        a.cookprn_flag,a.hasten_nums,a.hasten_time,a.post_flag,a.post_time,
                                        a.tmpitem_flag,a.tmpitem_name,a.give_qty,a.give_memo,a.orgsale_qty,a.ret_qty,
                                        a.org_sort,a.item_size,b.oper_type as Item_Type,a.xl_flag,a.sign_time,a.give_flag,
                                        a.order_man,a.selforder_flag,a.order_time,a.order_jh,oldPrc from pos_detail_temp as a
                                        left join (select sheet_no,sheet_sort,oper_type from pos_reminder_flow 
                                        where oper_type='01'  group by sheet_no,sheet_sort,oper_type)  as b on
                                        a.sheet_no=b.sheet_no 
                                        and a.sheet_sort=b.sheet_sort
                                        left join bi_item c on a.item_id=c.item_id and a.softid=c.softid");
            // Ordering by ABS sorts negative and positive sort numbers by size together: sorts 3,
            // -2 and 1 come back as 1, -2, 3.
            strSql.Append(" where a.softid=@softid and a.sheet_no=@sheet_no  order by  ABS(a.sheet_sort) ");
            SqlParameter[] parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
            };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            return new DbHelper(softid).QueryTable(Utils.ToStringEx(strSql), parameters);
        }
        //获取点单品项下的子项目
        private List<pos_detailcs> GetSaleDetailcss(int softid, string sheetNo, int sheet_sort)
        {
            DataTable dt = GetDetailcssTable(softid, sheetNo, sheet_sort);
            if (dt == null) return null;

            List<pos_detailcs> models = new List<pos_detailcs>();
            pos_detailcs model = new pos_detailcs();
            foreach (DataRow row in dt.Rows)
            {
                model = new pos_detailcs();
                model.softid = (Int32)Utils.ToIntEx(row["softid"]);
                model.sheet_no = Utils.ToStringEx(row["sheet_no"]);
                model.sheet_sort = (Int32)Utils.ToIntEx(row["sheet_sort"]);
                model.child_id = (Int32)Utils.ToIntEx(row["child_id"]);
                model.cs_qty = Utils.ToDecimal(row["cs_qty"]);
                model.cost_prc = Utils.ToDecimal(row["cost_prc"]);
                model.child_name = Utils.ToStringEx(row["item_name"]);
                model.input_bar = Utils.ToStringEx(row["item_barcode"]);
                model.unit_no = Utils.ToStringEx(row["unit_no"]);
                model.add_range = Utils.ToDecimal(row["add_range"]);
                model.post_flag = Utils.ToStringEx(row["post_flag"]);
                model.post_time = Utils.ToDateTimeEx(row["post_time"]);
                model.child_sort = Utils.ToIntEx(row["child_sort"]);
                model.Item_Type = Utils.ToStringEx(row["Item_Type"]);
                model.is_print = Utils.ToStringEx(row["print_flag"]);
                model.org_range = Utils.ToDecimal(row["org_range"]);
                model.oldPrc = Utils.ToDecimal(row["oldPrc"]);
                model.diffprc = Utils.ToDecimal(row["diffPrc"]);
                model.SaleTmpFind = true;
                models.Add(model);
            }
            return models;
        }
        private DataTable GetDetailcssTable(int softid, string sheetNo, int sheet_sort)
        {
            StringBuilder strSql = new StringBuilder();
            // The inner join with bi_item drops any child whose child_id has no bi_item row under
            // the same softid. The reminder flow is matched on child_sort, the same number child
            // tastes use as their sheet_sort.
            strSql.Append(@"select b.print_flag,a.softid,a.sheet_no,a.sheet_sort,a.child_id,a.cs_qty,a.oldPrc,a.diffPrc,a.cost_prc,a.add_range,a.child_sort,b.item_name,b.item_barcode,b.unit_no,a.post_flag
                                        ,a.post_time,c.oper_type as Item_Type ,a.org_range
                                        from pos_detailcs_temp a
                                        inner join bi_item b on
                                        a.softid=b.softid and a.child_id=b.item_id 
                                        left join (select sheet_no,sheet_sort,oper_type from pos_reminder_flow
                                        where oper_type='01' group by sheet_no,sheet_sort,oper_type)  as c on
                                        a.sheet_no=c.sheet_no
                                        and a.child_sort=c.sheet_sort");
            // Filtering on the parent's sheet_sort returns only this dish's children, ordered by
            // child_sort.
            strSql.Append(" where a.softid=@softid and a.sheet_no=@sheet_no  and a.sheet_sort=@sheet_sort  order by child_sort");
            SqlParameter[] parameters = new SqlParameter[] {
				new SqlParameter("@softid", SqlDbType.Int),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20),
				new SqlParameter("@sheet_sort", SqlDbType.Int)
            };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = sheet_sort;
            return new DbHelper(softid).QueryTable(Utils.ToStringEx(strSql), parameters);
        }
        //获取pos_Detailtaste
        public List<pos_detailtaste> GetOrderTastes(int softid, string sheetNo)
        {
            // A null table gives null, not an empty list.
            DataTable dt = GetTastesTable(softid, sheetNo);
            if (dt == null)
            {
                return null;
            }
            return JsonHelp.DataTableChangeList<pos_detailtaste>(dt);
        }
        public DataTable GetTastesTable(int softid, string sheetNo)
        {
            StringBuilder strSql = new StringBuilder();
            // The comma join with bi_taste acts as an inner join, so a cached taste whose taste_no
            // has no bi_taste row under the same softid is left out. The org_range returned is
            // bi_taste's add_range, not the org_range stored by Insert_Pos_DetailTaste_Tmp.
            strSql.Append(
                "select  a.softid,sheet_no,sheet_sort,a.taste_no, taste_type ,item_id,teste_txt,a.add_range,qty_dou,b.add_range as org_range,a.sign_time,b.taste_name from pos_detailtaste_temp a,bi_taste b ");
            // Only softid and sheet_no filter the rows, so tastes for every dish and child on the
            // sheet come back together.
            strSql.Append(" where a.softid=b.softid and a.taste_no=b.taste_no and a.softid=@softid and sheet_no=@sheet_no ");
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@softid", SqlDbType.Int),
				new SqlParameter("@sheet_no", SqlDbType.VarChar,20)
            };
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            return new DbHelper(softid).QueryTable(Utils.ToStringEx(strSql), parameters);
        }
        #endregion
        //删除缓存数据
        public List<CommandInfo> Delete_Tmp(string sheet_no, int softid)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            strSql.Append("delete from pos_detail_temp where softid=@softid and sheet_no=@sheet_no");
            // This array is reused for all three commands, so every delete clears the same softid
            // and sheet number.
            parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@sheet_no", SqlDbType.VarChar,20)		};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;
            cmdList.Add(new CommandInfo(strSql.ToStringEx(), parameters));

            strSql = new StringBuilder();
            strSql.Append("delete from pos_detailcs_temp where softid=@softid and sheet_no=@sheet_no");
            cmdList.Add(new CommandInfo(strSql.ToStringEx(), parameters));

            strSql = new StringBuilder();
            strSql.Append("delete from pos_detailtaste_temp where softid=@softid and sheet_no=@sheet_no");
            cmdList.Add(new CommandInfo(strSql.ToStringEx(), parameters));

            return cmdList;
        }
    }
}
