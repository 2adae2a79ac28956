/*
 * Builds the MySQL insert commands that queue kitchen print jobs for a POS sale. It runs lookups
 * against the database but does not execute the inserts itself. Each public builder does three
 * things: it filters the sale's detail lines by their new, edited and print flags; it finds the
 * cb_no stations for each line from bi_cookroom_setup, bi_cbstyle and the desk's sale area; and it
 * returns a CommandInfo list. A random print id links a pos_printmaster header to its
 * pos_printdetail and pos_printdetailcs rows, and the builders that add a header put it first and
 * only when detail commands exist. GetSystemParam reads the switch that chooses area-based station
 * allocation. GetPosDetail can remove child entries from the caller's detail objects.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Linq;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问类:DalKitchenPrint
    /// </summary>
    public class DalKitchenPrint : KitchenPrintCommon, IDalKitchenPrint
    {
        /// <summary>
        /// Static, so every instance and thread shares it. GetSystemParam overwrites it with the
        /// most recent successful read of the allocation switch.
        /// </summary>
        static bool bNewCookPrint = false;
        /// <summary>
        /// Returns true only when the system value "GetAllocateCbNo" for this softid is exactly
        /// "1". Any exception during the lookup yields false, so a lookup failure makes callers
        /// fall back to plain per-item station routing. GetPrintDetailList and CheckCbStyle both
        /// call this, so each call does a fresh lookup.
        /// </summary>
        private bool GetSystemParam(int softid)
        {
            bool bRet = false;
            try
            {
                // The static field is updated only when the lookup succeeds. If it throws, the
                // field keeps its previous value even though false is returned.
                bRet = Manager.System.GetValue(softid, "GetAllocateCbNo") == "1" ? true : false;
                bNewCookPrint = bRet;
                return bRet;
            }
            catch (Exception)
            {
                return bRet;
            }
        }


        #region  设菜打印

        #region  获取设菜打印
        /// <summary>
        /// Entry point for the simple print path. GetDetail routes lines through GetCbNos with no
        /// print-style filter. The returned list is either empty or one header command followed by
        /// its detail commands, all carrying the same print id.
        /// </summary>
        public List<CommandInfo> GetPrintLst(PosSaleParam posSaleParam, PrintType printType)
        {
            List<CommandInfo> list = new List<CommandInfo>();
            string printId = string.Empty;
            // The print id is the absolute value of a fresh Guid's hash code, turned into a
            // decimal string. The header and every detail row built in this call share it, which
            // is how the rows are linked.
            printId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
            List<CommandInfo> lstDetail = GetDetail(printType, posSaleParam, printId);
            // The header is built only after the details, and only when at least one detail
            // command exists. A sale with nothing to print therefore produces no header.
            if (lstDetail != null && lstDetail.Count > 0)
            {
                list.Add(GetMaster(posSaleParam, printType, printId));
                list.AddRange(lstDetail);
            }
            return list;
        }
        #endregion

        #region  厨打样式
        /// <summary>
        /// Sends every new line to the stations configured on the table's sale area, rather than
        /// per-item stations. The enum value of printType, as a decimal string, is the style each
        /// area station must have in bi_cbstyle.
        /// </summary>
        public List<CommandInfo> GetPrintTotalCook(PosSaleParam posSaleParam, PrintType printType)
        {
            List<CommandInfo> list = new List<CommandInfo>();
            List<pos_detail> printItemInc = new List<pos_detail>();
            string printStyle = Utils.ToStringEx((int)printType);
            // Only lines flagged isNew are collected. A null parameter, null details or an empty
            // detail list leave the collection empty, and the method returns an empty list.
            if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
            {
                foreach (var item in posSaleParam.details)
                {
                    if (item.isNew)
                    {
                        printItemInc.Add(item);
                    }
                }
            }
            // GetPrintTotalList can return null when the sale area has no stations. The null check
            // on lstDetail covers that case, so no header is added.
            if (printItemInc != null && printItemInc.Count > 0)
            {
                string printId = string.Empty;
                printId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
                List<CommandInfo> lstDetail = GetPrintTotalList(printId, printItemInc, printStyle);
                if (lstDetail != null && lstDetail.Count > 0)
                {
                    list.Add(GetMaster(posSaleParam, printType, printId));
                    list.AddRange(lstDetail);
                }
            }
            return list;
        }

        /// <summary>
        /// Expects a non-empty details list, because softid, the first four characters of branch_no
        /// and dr_no are all read from the first line. Returns null when the desk's sale area lists
        /// no stations. Otherwise it returns a possibly empty list. For each area station that
        /// supports the style, every line gets one pos_printdetail insert, followed by a
        /// pos_printdetailcs insert for each of its children.
        /// </summary>
        public List<CommandInfo> GetPrintTotalList(string printId, List<pos_detail> details, string printType)
        {
            List<CommandInfo> list = new List<CommandInfo>();
            // Substring(0, 4) throws when branch_no is shorter than four characters. Branch codes
            // must therefore carry at least a four-character prefix, and that prefix is what the
            // sale-area lookup uses as branch_jg.
            List<string> areaCbNos = GetAreaCbList(details[0].softid, details[0].branch_no.Substring(0, 4), details[0].dr_no);
            if (areaCbNos == null || areaCbNos.Count <= 0)
            {
                return null;
            }
            foreach (var dec1 in areaCbNos)
            {
                // Area stations whose bi_cbstyle rows lack this print style are skipped entirely.
                // If none match, the result is an empty list, not null.
                if (!CheckCbStyle(details[0].softid, dec1, printType))
                {
                    continue;
                }
                if (details != null && details.Count > 0)
                {
                    foreach (var model in details)
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("insert into pos_printdetail(");
                        strSql.Append("softid,sheet_no,sheet_sort,print_id,cb_no,item_id,sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,print_date,print_memo,print_num,print_flag,item_size,item_name,sale_memo,oper_id,org_prc)");
                        strSql.Append(" values (");
                        strSql.Append("@softid,@sheet_no,@sheet_sort,@print_id,@cb_no,@item_id,@sub_qty,@unit_no,@real_prc,@is_itemcs,@ret_memo,@create_date,@print_date,@print_memo,@print_num,@print_flag,@item_size,@item_name,@sale_memo,@oper_id,@org_prc)");
                        MySqlParameter[] parameters = {
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					        new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					        new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					        new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					        new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					        new MySqlParameter("@sub_qty", MySqlDbType.Decimal,13),
					        new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					        new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					        new MySqlParameter("@is_itemcs", MySqlDbType.VarChar,1),
					        new MySqlParameter("@ret_memo", MySqlDbType.VarChar,255),
					        new MySqlParameter("@create_date", MySqlDbType.DateTime),
					        new MySqlParameter("@print_date", MySqlDbType.DateTime),
					        new MySqlParameter("@print_memo", MySqlDbType.VarChar,255),
					        new MySqlParameter("@print_num", MySqlDbType.Int32,4),
					        new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
                            new MySqlParameter("@item_size", MySqlDbType.VarChar,30),
                            new MySqlParameter("@item_name", MySqlDbType.VarChar,100),
                            new MySqlParameter("@sale_memo", MySqlDbType.VarChar,200),
                            new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
                            new MySqlParameter("@org_prc", MySqlDbType.Decimal)
                        };
                        parameters[0].Value = model.softid;
                        parameters[1].Value = model.sheet_no;
                        parameters[2].Value = model.sheet_sort;
                        parameters[3].Value = printId;
                        parameters[4].Value = dec1;
                        parameters[5].Value = model.item_id;
                        parameters[6].Value = model.sub_qty;
                        parameters[7].Value = model.unit_no;
                        parameters[8].Value = model.real_prc;
                        // Any value other than "0" is stored as "1". For example, both "1" and "2"
                        // become "1", and null also becomes "1" because null is not equal to "0".
                        parameters[9].Value = model.is_itemcs != "0" ? "1" : model.is_itemcs;
                        parameters[10].Value = model.ret_memo;
                        parameters[11].Value = model.oper_date;
                        parameters[12].Value = null;
                        parameters[13].Value = string.Empty;
                        parameters[14].Value = 0;
                        parameters[15].Value = "0";
                        parameters[16].Value = model.item_size;
                        // A non-blank temporary name takes priority over the catalogue item name
                        // for the printed line.
                        if (!string.IsNullOrWhiteSpace(model.tmpitem_name))
                        {
                            parameters[17].Value = model.tmpitem_name;
                        }
                        else
                        {
                            parameters[17].Value = model.item_name;
                        }
                        parameters[18].Value = model.sale_memo;
                        // In this path the operator column is filled from the line's alone_man.
                        // GetPrintDetailList instead takes it from the sale master's oper_id.
                        parameters[19].Value = model.alone_man;
                        parameters[20].Value = model.org_prc;
                        list.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));
                        // Child rows reuse the parent's sheet_sort and add their own child_sort.
                        // The station and print id are the same as the parent row, so they group
                        // under it.
                        if (model.posDetails != null && model.posDetails.Count > 0)
                        {
                            foreach (var detailCs in model.posDetails)
                            {
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_printdetailcs(");
                                strSql.Append("softid,sheet_no,sheet_sort,child_sort,print_id,cb_no,child_id,cs_qty,add_range,create_date,print_date,print_memo,print_num,print_flag,child_name,child_size)");
                                strSql.Append(" values (");
                                strSql.Append("@softid,@sheet_no,@sheet_sort,@child_sort,@print_id,@cb_no,@child_id,@cs_qty,@add_range,@create_date,@print_date,@print_memo,@print_num,@print_flag,@child_name,@child_size)");
                                parameters = new MySqlParameter[] {
					                new MySqlParameter("@softid", MySqlDbType.Int32,4),
					                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					                new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					                new MySqlParameter("@child_sort", MySqlDbType.Int32,4),
					                new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					                new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					                new MySqlParameter("@child_id", MySqlDbType.Int32,4),
					                new MySqlParameter("@cs_qty", MySqlDbType.Decimal,13),
					                new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
					                new MySqlParameter("@create_date", MySqlDbType.DateTime),
					                new MySqlParameter("@print_date", MySqlDbType.DateTime),
					                new MySqlParameter("@print_memo", MySqlDbType.VarChar,255),
					                new MySqlParameter("@print_num", MySqlDbType.Int32,4),
					                new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
                                    new MySqlParameter("@child_name", MySqlDbType.VarChar,100),
                                    new MySqlParameter("@child_size", MySqlDbType.VarChar,30)};
                                parameters[0].Value = model.softid;
                                parameters[1].Value = model.sheet_no;
                                parameters[2].Value = model.sheet_sort;
                                parameters[3].Value = detailCs.child_sort;
                                parameters[4].Value = printId;
                                parameters[5].Value = dec1;
                                parameters[6].Value = detailCs.child_id;
                                // The child quantity printed is per-parent quantity times parent
                                // quantity. For example, cs_qty 2 under a parent with sub_qty 3
                                // prints 6.
                                parameters[7].Value = detailCs.cs_qty * model.sub_qty;
                                parameters[8].Value = detailCs.add_range;
                                parameters[9].Value = model.oper_date;
                                parameters[10].Value = null;
                                parameters[11].Value = string.Empty;
                                parameters[12].Value = 0;
                                parameters[13].Value = "0";
                                parameters[14].Value = detailCs.child_name;
                                parameters[15].Value = detailCs.item_size;
                                list.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));
                            }
                        }
                    }
                }
            }
            return list;
        }

        #endregion

        #region  备餐打印
        /// <summary>
        /// Builds the meal-preparation ticket using the Meal print style. New lines are expanded by
        /// GetPosDetail, and a ticket is produced only when the master's order_type is "0".
        /// isKCMode is passed through to GetPrintDetailList, where it turns off area-based
        /// allocation.
        /// </summary>
        public List<CommandInfo> GetPrintPrepareMeal(PosSaleParam posSaleParam, bool isKCMode = false)
        {
            List<CommandInfo> list = new List<CommandInfo>();
            List<pos_detail> printItem = new List<pos_detail>();
            string printType = Utils.ToStringEx((int)PrintType.Meal);
            if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
            {
                foreach (var item in posSaleParam.details)
                {
                    if (item.isNew)
                    {
                        // GetPosDetail may return several entries for one line, since combo
                        // children can be split out, or none if nothing routes to the Meal style.
                        printItem.AddRange(GetPosDetail(item, printType));
                    }
                }
            }
            // The order_type check is reached only when printItem has entries. That can happen
            // only when posSaleParam and its details were non-null, so master is then
            // dereferenced. It is never dereferenced for a null parameter.
            if (printItem != null && printItem.Count > 0 && posSaleParam.master.order_type == "0")
            {
                string printId = string.Empty;
                printId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
                List<CommandInfo> lstDetail = GetPrintDetailList(printId, printItem, printType, posSaleParam, isKCMode);
                if (lstDetail != null && lstDetail.Count > 0)
                {
                    list.Add(GetMaster(posSaleParam, PrintType.Meal, printId));
                    list.AddRange(lstDetail);
                }
            }
            return list;
        }
        #endregion

        #region  传统厨打，总厨
        /// <summary>
        /// Produces up to two print jobs, each with its own print id and header: one in the
        /// requested style, and for COOK or COOKNEW on order_type "0", a second in the CookTotal
        /// style. Line selection depends on printType, and each selected line is expanded through
        /// GetPosDetail once per style.
        /// </summary>
        public List<CommandInfo> GetPrintCook(PosSaleParam posSaleParam, PrintType printType, bool isKCMode = false)
        {
            List<CommandInfo> list = new List<CommandInfo>();
            List<pos_detail> printItem = new List<pos_detail>();
            List<pos_detail> printItem2 = new List<pos_detail>();
            if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
            {
                foreach (var item in posSaleParam.details)
                {
                    // For UpdateNum, only lines marked isEdit are printed, whatever their isNew
                    // flag.
                    if (printType == PrintType.UpdateNum && !item.isEdit) continue;
                    // COOKNEW bypasses the isNew filter, so every line is considered. Any other
                    // type except UpdateNum needs isNew.
                    if (printType != PrintType.UpdateNum && printType != PrintType.COOKNEW && !item.isNew) continue;
                    string tmpPrintType = Utils.ToStringEx((int)printType);
                    printItem.AddRange(GetPosDetail(item, tmpPrintType));

                    // The CookTotal copy is expanded with the CookTotal style, so its routing
                    // check in GetPosDetail can differ from the main style's. The two lists may
                    // therefore hold different lines.
                    if (printType == PrintType.COOK || printType == PrintType.COOKNEW)
                    {
                        if (posSaleParam.master.order_type == "0")
                        {
                            tmpPrintType = Utils.ToStringEx((int)PrintType.CookTotal);
                            printItem2.AddRange(GetPosDetail(item, tmpPrintType));
                        }
                    }
                }
            }
            // The main job is built first, so in the returned list its header and details come
            // before those of the CookTotal job.
            if (printItem != null && printItem.Count > 0)
            {
                string printId = string.Empty;
                string tmpPrintType = Utils.ToStringEx((int)printType);
                printId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
                List<CommandInfo> lstDetail = GetPrintDetailList(printId, printItem, tmpPrintType, posSaleParam, isKCMode);
                if (lstDetail != null && lstDetail.Count > 0)
                {
                    list.Add(GetMaster(posSaleParam, printType, printId));
                    list.AddRange(lstDetail);
                }
            }
            // order_type is checked again here. printItem2 can only be filled when order_type was
            // "0", so the inner check repeats the condition used during collection.
            if (printItem2 != null && printItem2.Count > 0)
            {
                if (posSaleParam.master.order_type == "0")
                {
                    string printId = string.Empty;
                    string tmpPrintType = Utils.ToStringEx((int)PrintType.CookTotal);
                    printId = Utils.ToStringEx(Math.Abs(Guid.NewGuid().GetHashCode()));
                    List<CommandInfo> lstDetail = GetPrintDetailList(printId, printItem2, tmpPrintType, posSaleParam, isKCMode);
                    if (lstDetail != null && lstDetail.Count > 0)
                    {
                        list.Add(GetMaster(posSaleParam, PrintType.CookTotal, printId));
                        list.AddRange(lstDetail);
                    }
                }
            }
            return list;
        }


        #endregion

        /// <summary>
        /// Turns already expanded detail lines into insert commands, one set per target station.
        /// Returns an empty list when the sale master or its dr_no is missing. Stations come either
        /// from area-based allocation (GetNewPrintCbNosList) or from the item's configured stations
        /// filtered by style (GetCbList). The choice depends on the system switch, and isKCMode
        /// forces the second.
        /// </summary>
        public List<CommandInfo> GetPrintDetailList(string printId, List<pos_detail> details, string printType, PosSaleParam posSaleParam = null, bool isKCMode = false)
        {
            List<CommandInfo> list = new List<CommandInfo>();
            if (posSaleParam == null || posSaleParam.master == null || posSaleParam.master.dr_no == null)
            {
                return list;
            }
            // This reads the database again and updates the shared static flag as a side effect,
            // on every call.
            var canSwithNewPrint = GetSystemParam(posSaleParam.master.softid);
            if (isKCMode)
            {
                canSwithNewPrint = false;
            }
            
            foreach (var model in details)
            {
                List<string> lstCbNo = new List<string>();
                // A line with no matching station gets an empty list here, and it produces no
                // commands.
                if (canSwithNewPrint)
                {
                    lstCbNo = GetNewPrintCbNosList(posSaleParam, Utils.ToIntEx(model.item_id), model.branch_no.Substring(0, 4), printType);
                    // Several sale-area rows can yield the same station, and a CookTotal
                    // allocation can map different cookrooms to one allocated station. Removing
                    // duplicates keeps one ticket per station. For example, ["K1","K1","K2"]
                    // becomes ["K1","K2"].
                    lstCbNo = lstCbNo.Distinct().ToList();//去重
                }
                else
                {
                    // This query joins the item's configured stations to bi_cbstyle, so only
                    // stations that support printType come back. A station configured twice for
                    // the item would appear twice.
                    lstCbNo = GetCbList(model.softid, Utils.ToIntEx(model.item_id), model.branch_no.Substring(0, 4), printType);
                }
                
                if (lstCbNo != null && lstCbNo.Count > 0)
                {
                    foreach (var cbNo in lstCbNo)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("insert into pos_printdetail(");
                        sb.Append("softid,sheet_no,sheet_sort,print_id,cb_no,item_id,sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,print_date,print_memo,print_num,print_flag,item_size,item_name,sale_memo,post_time,oper_id,org_prc)");
                        sb.Append(" values (");
                        sb.Append("@softid,@sheet_no,@sheet_sort,@print_id,@cb_no,@item_id,@sub_qty,@unit_no,@real_prc,@is_itemcs,@ret_memo,@create_date,@print_date,@print_memo,@print_num,@print_flag,@item_size,@item_name,@sale_memo,@post_time,@oper_id,@org_prc)");
                        MySqlParameter[] parameters = {
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					        new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					        new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					        new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					        new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					        new MySqlParameter("@sub_qty", MySqlDbType.Decimal,13),
					        new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					        new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					        new MySqlParameter("@is_itemcs", MySqlDbType.VarChar,1),
					        new MySqlParameter("@ret_memo", MySqlDbType.VarChar,255),
					        new MySqlParameter("@create_date", MySqlDbType.DateTime),
					        new MySqlParameter("@print_date", MySqlDbType.DateTime),
					        new MySqlParameter("@print_memo", MySqlDbType.VarChar,255),
					        new MySqlParameter("@print_num", MySqlDbType.Int32,4),
					        new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
                            new MySqlParameter("@item_size", MySqlDbType.VarChar,30),
                            new MySqlParameter("@item_name", MySqlDbType.VarChar,100),
                            new MySqlParameter("@sale_memo", MySqlDbType.VarChar,200),
                            new MySqlParameter("@post_time", MySqlDbType.DateTime),
                            new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
                            new MySqlParameter("@org_prc", MySqlDbType.Decimal)
                        };
                        parameters[0].Value = model.softid;
                        parameters[1].Value = model.sheet_no;
                        parameters[2].Value = model.sheet_sort;
                        parameters[3].Value = printId;
                        parameters[4].Value = cbNo;
                        parameters[5].Value = model.item_id;
                        parameters[6].Value = model.sub_qty;
                        parameters[7].Value = model.unit_no;
                        parameters[8].Value = model.real_prc;
                        // Unlike GetPrintTotalList, is_itemcs is written as given. Lines split out
                        // of a combo by GetPosDetail arrive here with "0".
                        parameters[9].Value = model.is_itemcs;
                        parameters[10].Value = model.ret_memo;
                        parameters[11].Value = model.oper_date;
                        parameters[12].Value = null;
                        parameters[13].Value = string.Empty;
                        parameters[14].Value = 0;
                        parameters[15].Value = "0";
                        parameters[16].Value = model.item_size;
                        if (!string.IsNullOrWhiteSpace(model.tmpitem_name))
                        {
                            parameters[17].Value = model.tmpitem_name;
                        }
                        else
                        {
                            parameters[17].Value = model.item_name;
                        }
                        parameters[18].Value = model.sale_memo;
                        // post_time comes from the line itself. For combo children split out by
                        // GetPosDetail, that is the child's post_time.
                        parameters[19].Value = model.post_time;
                        // Every row in this job carries the sale master's operator, not a per-line
                        // operator.
                        parameters[20].Value = posSaleParam?.master?.oper_id;
                        parameters[21].Value = model.org_prc;
                        list.Add(new CommandInfo(parameters, Utils.ToStringEx(sb)));
                        // Lines created by GetPosDetail from combo children have no posDetails
                        // set. Only whole lines kept intact, with their non-printing children
                        // already removed, produce pos_printdetailcs rows.
                        if (model.posDetails != null && model.posDetails.Count > 0)
                        {
                            foreach (var detailCs in model.posDetails)
                            {
                                sb = new StringBuilder();
                                sb.Append("insert into pos_printdetailcs(");
                                sb.Append("softid,sheet_no,sheet_sort,child_sort,print_id,cb_no,child_id,cs_qty,add_range,create_date,print_date,print_memo,print_num,print_flag,child_name,child_size)");
                                sb.Append(" values (");
                                sb.Append("@softid,@sheet_no,@sheet_sort,@child_sort,@print_id,@cb_no,@child_id,@cs_qty,@add_range,@create_date,@print_date,@print_memo,@print_num,@print_flag,@child_name,@child_size)");
                                parameters = new MySqlParameter[] {
					                new MySqlParameter("@softid", MySqlDbType.Int32,4),
					                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					                new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					                new MySqlParameter("@child_sort", MySqlDbType.Int32,4),
					                new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					                new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					                new MySqlParameter("@child_id", MySqlDbType.Int32,4),
					                new MySqlParameter("@cs_qty", MySqlDbType.Decimal,13),
					                new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
					                new MySqlParameter("@create_date", MySqlDbType.DateTime),
					                new MySqlParameter("@print_date", MySqlDbType.DateTime),
					                new MySqlParameter("@print_memo", MySqlDbType.VarChar,255),
					                new MySqlParameter("@print_num", MySqlDbType.Int32,4),
					                new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
                                    new MySqlParameter("@child_name", MySqlDbType.VarChar,100),
                                    new MySqlParameter("@child_size", MySqlDbType.VarChar,30)};
                                parameters[0].Value = model.softid;
                                parameters[1].Value = model.sheet_no;
                                parameters[2].Value = model.sheet_sort;
                                parameters[3].Value = detailCs.child_sort;
                                parameters[4].Value = printId;
                                parameters[5].Value = cbNo;
                                parameters[6].Value = detailCs.child_id;
                                // Same scaling as the total-cook path: the child quantity times
                                // the parent quantity. For a parent with sub_qty 2 and child
                                // cs_qty 0.5, the row gets 1.
                                parameters[7].Value = detailCs.cs_qty * model.sub_qty;
                                parameters[8].Value = detailCs.add_range;
                                parameters[9].Value = model.oper_date;
                                parameters[10].Value = null;
                                parameters[11].Value = string.Empty;
                                parameters[12].Value = 0;
                                parameters[13].Value = "0";
                                parameters[14].Value = detailCs.child_name;
                                parameters[15].Value = detailCs.item_size;
                                list.Add(new CommandInfo(parameters, Utils.ToStringEx(sb)));
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取商品对应的相关项目
        /// </summary>
        private List<pos_detail> GetPosDetail(pos_detail model, string printStyle)
        {
            // Decides how one sale line appears for a print style. A line with is_itemcs "1" and
            // csprn_flag "0", or "2" and manyprn_flag "0", is split into one standalone line per
            // printable child routed to the style. Any other line is kept whole when its own
            // is_print is "1" and its item routes to the style. The split case ignores the
            // parent's is_print.
            List<pos_detail> detailList = new List<pos_detail>();
            if (model.is_itemcs == "1")
            {
                // In the split case each child is checked by its own child_id. A combo's children
                // can therefore go to different stations even when the parent item has no station
                // configured.
                if (model.csprn_flag == "0")
                {
                    if (model.posDetails != null && model.posDetails.Count > 0)
                    {
                        foreach (var child in model.posDetails)
                        {
                            if (child.is_print == "0")
                            {
                                continue;
                            }
                            // child_id is converted to int for the query, and the branch prefix
                            // comes from the parent's branch_no, which must have at least four
                            // characters.
                            if (CheckCbStyle(model.softid, Utils.ToIntEx(child.child_id), model.branch_no.Substring(0, 4), printStyle))
                            {
                                // The synthetic line takes its sort from the child and its price
                                // from add_range. Its quantity is scaled by the parent: for
                                // example, parent "Set A" with sub_qty 2 and child "Rice" with
                                // cs_qty 1 becomes "Rice(Set A)" with quantity 2. is_itemcs "0"
                                // marks it as a plain line. Fields not set here stay at their
                                // defaults, including tmpitem_name and posDetails, so no child
                                // rows are written for it later.
                                pos_detail tmp = new pos_detail
                                {
                                    softid = model.softid,
                                    branch_no = model.branch_no,
                                    sheet_no = model.sheet_no,
                                    sheet_sort = child.child_sort,
                                    oper_date = model.oper_date,
                                    item_id = child.child_id,
                                    sub_qty = child.cs_qty * model.sub_qty,
                                    unit_no = child.unit_no,
                                    real_prc = child.add_range,
                                    is_itemcs = "0",
                                    ret_memo = model.ret_memo,
                                    sale_memo = model.sale_memo,
                                    item_size = child.item_size,
                                    item_name = child.child_name + "(" + model.item_name + ")",
                                    post_flag = child.post_flag,
                                    post_time = child.post_time
                                };
                                detailList.Add(tmp);
                            }
                        }
                    }
                }
                else
                {
                    if (model.is_print == "1")
                    {
                        if (CheckCbStyle(model.softid, Utils.ToIntEx(model.item_id), model.branch_no.Substring(0, 4), printStyle))
                        {
                            if (model.posDetails != null && model.posDetails.Count > 0)
                            {
                                // The loop runs over a copy, so removing children from
                                // model.posDetails does not disturb it. The removal changes the
                                // caller's detail object, and later calls see the pruned child
                                // list.
                                foreach (var child in Utils.CopyList(model.posDetails))
                                {
                                    if (child.is_print == "0")
                                    {
                                        model.posDetails.Remove(child);
                                    }
                                }
                            }
                            // The original object is returned, not a copy. Any later change made
                            // through the result changes the caller's sale line.
                            detailList.Add(model);
                        }
                    }
                }
            }
            else if (model.is_itemcs == "2")
            {
                // Same split-or-keep rule as the "1" branch, but controlled by manyprn_flag
                // instead of csprn_flag.
                if (model.manyprn_flag == "0")
                {
                    if (model.posDetails != null && model.posDetails.Count > 0)
                    {
                        foreach (var child in model.posDetails)
                        {
                            if (child.is_print == "0")
                            {
                                continue;
                            }
                            if (CheckCbStyle(model.softid, Utils.ToIntEx(child.child_id), model.branch_no.Substring(0, 4), printStyle))
                            {
                                pos_detail tmp = new pos_detail
                                {
                                    softid = model.softid,
                                    branch_no = model.branch_no,
                                    sheet_no = model.sheet_no,
                                    sheet_sort = child.child_sort,
                                    oper_date = model.oper_date,
                                    item_id = child.child_id,
                                    sub_qty = child.cs_qty * model.sub_qty,
                                    unit_no = child.unit_no,
                                    real_prc = child.add_range,
                                    is_itemcs = "0",
                                    ret_memo = model.ret_memo,
                                    sale_memo = model.sale_memo,
                                    item_size = child.item_size,
                                    item_name = child.child_name + "(" + model.item_name + ")",
                                    post_flag = child.post_flag,
                                    post_time = child.post_time
                                };
                                detailList.Add(tmp);
                            }
                        }
                    }
                }
                else
                {
                    // Whole-line case for this combo kind: same pruning of non-printing children
                    // and same in-place change as above.
                    if (model.is_print == "1")
                    {
                        if (CheckCbStyle(model.softid, Utils.ToIntEx(model.item_id), model.branch_no.Substring(0, 4), printStyle))
                        {
                            if (model.posDetails != null && model.posDetails.Count > 0)
                            {
                                foreach (var child in Utils.CopyList(model.posDetails))
                                {
                                    if (child.is_print == "0")
                                    {
                                        model.posDetails.Remove(child);
                                    }
                                }
                            }
                            detailList.Add(model);
                        }
                    }
                }
            }
            else
            {
                // Plain lines, with is_itemcs neither "1" nor "2", are kept only when is_print is
                // "1" and the item routes to the style. Their non-printing children are removed in
                // place as well.
                if (model.is_print == "1")
                {
                    if (CheckCbStyle(model.softid, Utils.ToIntEx(model.item_id), model.branch_no.Substring(0, 4), printStyle))
                    {
                        if (model.posDetails != null && model.posDetails.Count > 0)
                        {
                            foreach (var child in Utils.CopyList(model.posDetails))
                            {
                                if (child.is_print == "0")
                                {
                                    model.posDetails.Remove(child);
                                }
                            }
                        }
                        detailList.Add(model);
                    }

                }
            }
            return detailList;
        }
        #endregion

        #region  公共方法
        /// <summary>
        /// 获取打印表头
        /// </summary>
        private CommandInfo GetMaster(PosSaleParam posSaleParam, PrintType printType, string printId)
        {
            // Builds the pos_printmaster header for a sale: status flag "0", the numeric value of
            // printType, and the desk, section, service person, order type and tablet from the
            // sale master. The header links to the details through printId, and callers place it
            // ahead of them.
            StringBuilder strSql = new StringBuilder();
            CommandInfo model = new CommandInfo();
            strSql = new StringBuilder();
            strSql.Append("insert into pos_printmaster(");
            strSql.Append("softid,sheet_no,print_id,print_flag,print_type,dr_no,sect_no,service_man,branch_jg,order_type,tablet_no)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@print_id,@print_flag,@print_type,@dr_no,@sect_no,@service_man,@branch_jg,@order_type,@tablet_no)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid",  MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no",  MySqlDbType.VarChar,20),
					new MySqlParameter("@print_id",  MySqlDbType.VarChar,30),
					new MySqlParameter("@print_flag",  MySqlDbType.VarChar,1),
					new MySqlParameter("@print_type",  MySqlDbType.VarChar,2),
					new MySqlParameter("@dr_no",  MySqlDbType.VarChar,10),
					new MySqlParameter("@sect_no",  MySqlDbType.VarChar,2),
					new MySqlParameter("@service_man",  MySqlDbType.VarChar,4),
					new MySqlParameter("@branch_jg",  MySqlDbType.VarChar,6),
                    new MySqlParameter("@order_type",  MySqlDbType.VarChar,1),
                    new MySqlParameter("@tablet_no",  MySqlDbType.VarChar,5)
                    };
            parameters[0].Value = posSaleParam.master.softid;
            parameters[1].Value = posSaleParam.master.sheet_no;
            parameters[2].Value = printId;
            parameters[3].Value = "0";
            // The enum is stored through its integer value. For example, a member with value 25 is
            // stored as 25 in the two-character column.
            parameters[4].Value = (int)printType;
            parameters[5].Value = posSaleParam.master.dr_no;
            parameters[6].Value = posSaleParam.master.sect_no;
            parameters[7].Value = posSaleParam.master.service_man;
            // Substring throws when branch_jg is shorter than four characters, so the master must
            // carry at least the four-character branch prefix.
            parameters[8].Value = posSaleParam.master.branch_jg.Substring(0, 4);
            parameters[9].Value = posSaleParam.master.order_type;
            parameters[10].Value = posSaleParam.master.tablet_no;
            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }

        /// <summary>
        /// Public header builder for callers that have no PosSaleParam. It writes the same core
        /// columns but leaves order_type and tablet_no out of the insert. printType is passed as a
        /// string, so the caller supplies its numeric form.
        /// </summary>
        public CommandInfo GetMaster(int softid, string sheetNo, string drNo, string sectNo, string serviceMan, string branchJg, string printType, string printId)
        {
            StringBuilder strSql = new StringBuilder();
            CommandInfo model = new CommandInfo();
            strSql = new StringBuilder();
            strSql.Append("insert into pos_printmaster(");
            strSql.Append("softid,sheet_no,print_id,print_flag,print_type,dr_no,sect_no,service_man,branch_jg)");
            strSql.Append(" values (");
            strSql.Append("@softid,@sheet_no,@print_id,@print_flag,@print_type,@dr_no,@sect_no,@service_man,@branch_jg)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid",  MySqlDbType.Int32,4),
					new MySqlParameter("@sheet_no",  MySqlDbType.VarChar,20),
					new MySqlParameter("@print_id",  MySqlDbType.VarChar,30),
					new MySqlParameter("@print_flag",  MySqlDbType.VarChar,1),
					new MySqlParameter("@print_type",  MySqlDbType.VarChar,2),
					new MySqlParameter("@dr_no",  MySqlDbType.VarChar,10),
					new MySqlParameter("@sect_no",  MySqlDbType.VarChar,2),
					new MySqlParameter("@service_man",  MySqlDbType.VarChar,4),
					new MySqlParameter("@branch_jg",  MySqlDbType.VarChar,6)
					};
            parameters[0].Value = softid;
            parameters[1].Value = sheetNo;
            parameters[2].Value = printId;
            parameters[3].Value = "0";
            parameters[4].Value = printType;
            parameters[5].Value = drNo;
            parameters[6].Value = sectNo;
            parameters[7].Value = serviceMan;
            // branchJg must have at least four characters, because only the prefix is stored.
            parameters[8].Value = branchJg.Substring(0, 4);
            return new CommandInfo(parameters, Utils.ToStringEx(strSql));
        }

        /// <summary>
        /// Detail builder for GetPrintLst. It routes each printable line to every station in
        /// bi_cookroom_setup for its item and branch, with no print-style filter. A combo with
        /// is_itemcs "1" and csprn_flag "0" is printed as one pos_printdetail row per child, with
        /// no parent row. Any other line gets a parent row plus pos_printdetailcs rows for its
        /// children. Lines with is_print "0" are skipped before any station lookup.
        /// </summary>
        private List<CommandInfo> GetDetail(PrintType printType, PosSaleParam posSaleParam, string printId)
        {
            List<CommandInfo> list = new List<CommandInfo>();
            StringBuilder strSql = null;
            MySqlParameter[] parameters = null;
            if (posSaleParam != null && posSaleParam.details != null && posSaleParam.details.Count > 0)
            {
                foreach (var item in posSaleParam.details)
                {
                    if (item.is_print == "0") continue;
                    // The station lookup runs for every printable line, even when the isNew or
                    // isEdit filter below will later skip all its stations.
                    List<string> lstCbNo = GetCbNos(item.softid, Utils.ToIntEx(item.item_id), item.branch_no.Substring(0, 4));
                    if (lstCbNo != null && lstCbNo.Count > 0)
                    {
                        // Routing uses the parent item's stations even for the split children
                        // here. GetPosDetail instead routes each child by its own id.
                        if (item.is_itemcs == "1" && item.csprn_flag == "0")
                        {
                            foreach (var cbNo in lstCbNo)
                            {
                                // UpdateNum keeps only edited lines. Every other type keeps only
                                // new lines; unlike GetPrintCook, COOKNEW gets no exception here.
                                if (printType == PrintType.UpdateNum && !item.isEdit) continue;
                                if (printType != PrintType.UpdateNum && !item.isNew) continue;
                                if (item.posDetails != null)
                                {
                                    foreach (var child in item.posDetails)
                                    {
                                        strSql = new StringBuilder();
                                        strSql.Append("insert into pos_printdetail(");
                                        strSql.Append("softid,sheet_no,sheet_sort,print_id,cb_no,item_id,sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,print_date,print_memo,print_num,print_flag,item_size,item_name,post_time)");
                                        strSql.Append(" values (");
                                        strSql.Append("@softid,@sheet_no,@sheet_sort,@print_id,@cb_no,@item_id,@sub_qty,@unit_no,@real_prc,@is_itemcs,@ret_memo,@create_date,@print_date,@print_memo,@print_num,@print_flag,@item_size,@item_name,@post_time)");
                                        parameters = new MySqlParameter[] {
					                        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					                        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					                        new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					                        new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					                        new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					                        new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					                        new MySqlParameter("@sub_qty", MySqlDbType.Decimal,13),
					                        new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					                        new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					                        new MySqlParameter("@is_itemcs", MySqlDbType.VarChar,1),
					                        new MySqlParameter("@ret_memo", MySqlDbType.VarChar,255),
					                        new MySqlParameter("@create_date", MySqlDbType.DateTime),
					                        new MySqlParameter("@print_date", MySqlDbType.DateTime),
					                        new MySqlParameter("@print_memo", MySqlDbType.VarChar,255),
					                        new MySqlParameter("@print_num", MySqlDbType.Int32,4),
					                        new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
                                            new MySqlParameter("@item_size", MySqlDbType.VarChar,30),
                                            new MySqlParameter("@item_name", MySqlDbType.VarChar,100),
                                            new MySqlParameter("@post_time", MySqlDbType.DateTime)
                                        };
                                        parameters[0].Value = child.softid;
                                        parameters[1].Value = child.sheet_no;
                                        parameters[2].Value = child.child_sort;
                                        parameters[3].Value = printId;
                                        parameters[4].Value = cbNo;
                                        parameters[5].Value = child.child_id;
                                        // In this path child quantities are not multiplied by the
                                        // parent quantity. With cs_qty 1 and parent sub_qty 3, the
                                        // row stores 1.
                                        parameters[6].Value = child.cs_qty;
                                        parameters[7].Value = "";
                                        parameters[8].Value = child.add_range;
                                        parameters[9].Value = "0";
                                        parameters[10].Value = item.ret_memo;
                                        parameters[11].Value = item.oper_date;
                                        parameters[12].Value = null;
                                        parameters[13].Value = item.sale_memo;
                                        parameters[14].Value = 0;
                                        parameters[15].Value = "0";
                                        parameters[16].Value = child.item_size;
                                        // The printed name puts the parent name in parentheses,
                                        // for example "Rice(Set A)". unit_no is blank because the
                                        // child's unit is not used here.
                                        parameters[17].Value = child.child_name + "(" + item.item_name + ")";
                                        parameters[18].Value = item.post_time;
                                        list.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Non-split path: one parent row per station, followed by that
                            // station's child rows.
                            foreach (var cbNo in lstCbNo)
                            {
                                if (printType == PrintType.UpdateNum && !item.isEdit) continue;
                                if (printType != PrintType.UpdateNum && !item.isNew) continue;
                                strSql = new StringBuilder();
                                strSql.Append("insert into pos_printdetail(");
                                strSql.Append("softid,sheet_no,sheet_sort,print_id,cb_no,item_id,sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,print_date,print_memo,print_num,print_flag,item_size,item_name,post_time)");
                                strSql.Append(" values (");
                                strSql.Append("@softid,@sheet_no,@sheet_sort,@print_id,@cb_no,@item_id,@sub_qty,@unit_no,@real_prc,@is_itemcs,@ret_memo,@create_date,@print_date,@print_memo,@print_num,@print_flag,@item_size,@item_name,@post_time)");
                                parameters = new MySqlParameter[] {
					                new MySqlParameter("@softid", MySqlDbType.Int32,4),
					                new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					                new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					                new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					                new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					                new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					                new MySqlParameter("@sub_qty", MySqlDbType.Decimal,13),
					                new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					                new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					                new MySqlParameter("@is_itemcs", MySqlDbType.VarChar,1),
					                new MySqlParameter("@ret_memo", MySqlDbType.VarChar,255),
					                new MySqlParameter("@create_date", MySqlDbType.DateTime),
					                new MySqlParameter("@print_date", MySqlDbType.DateTime),
					                new MySqlParameter("@print_memo", MySqlDbType.VarChar,255),
					                new MySqlParameter("@print_num", MySqlDbType.Int32,4),
					                new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
                                    new MySqlParameter("@item_size", MySqlDbType.VarChar,30),
                                    new MySqlParameter("@item_name", MySqlDbType.VarChar,100),
                                    new MySqlParameter("@post_time", MySqlDbType.DateTime)
                                };
                                parameters[0].Value = item.softid;
                                parameters[1].Value = item.sheet_no;
                                parameters[2].Value = item.sheet_sort;
                                parameters[3].Value = printId;
                                parameters[4].Value = cbNo;
                                parameters[5].Value = item.item_id;
                                parameters[6].Value = item.sub_qty;
                                parameters[7].Value = item.unit_no;
                                parameters[8].Value = item.real_prc;
                                parameters[9].Value = item.is_itemcs;
                                parameters[10].Value = item.ret_memo;
                                parameters[11].Value = item.oper_date;
                                parameters[12].Value = null;
                                // Here print_memo carries the line's sale_memo. The other builders
                                // write an empty print_memo and, where they have one, put the memo
                                // in the sale_memo column.
                                parameters[13].Value = item.sale_memo;
                                parameters[14].Value = 0;
                                parameters[15].Value = "0";
                                parameters[16].Value = item.item_size;
                                parameters[17].Value = item.item_name;
                                parameters[18].Value = item.post_time;
                                list.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));
                                if (item.posDetails != null)
                                {
                                    foreach (var child in item.posDetails)
                                    {
                                        strSql = new StringBuilder();
                                        strSql.Append("insert into pos_printdetailcs(");
                                        strSql.Append("softid,sheet_no,sheet_sort,child_sort,print_id,cb_no,child_id,cs_qty,add_range,create_date,print_date,print_memo,print_num,print_flag,child_name,child_size)");
                                        strSql.Append(" values (");
                                        strSql.Append("@softid,@sheet_no,@sheet_sort,@child_sort,@print_id,@cb_no,@child_id,@cs_qty,@add_range,@create_date,@print_date,@print_memo,@print_num,@print_flag,@child_name,@child_size)");
                                        parameters = new MySqlParameter[] {
					                        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					                        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					                        new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					                        new MySqlParameter("@child_sort", MySqlDbType.Int32,4),
					                        new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					                        new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					                        new MySqlParameter("@child_id", MySqlDbType.Int32,4),
					                        new MySqlParameter("@cs_qty", MySqlDbType.Decimal,13),
					                        new MySqlParameter("@add_range", MySqlDbType.Decimal,13),
					                        new MySqlParameter("@create_date", MySqlDbType.DateTime),
					                        new MySqlParameter("@print_date", MySqlDbType.DateTime),
					                        new MySqlParameter("@print_memo", MySqlDbType.VarChar,255),
					                        new MySqlParameter("@print_num", MySqlDbType.Int32,4),
					                        new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
                                            new MySqlParameter("@child_name", MySqlDbType.VarChar,100),
                                            new MySqlParameter("@child_size", MySqlDbType.VarChar,30)};
                                        parameters[0].Value = item.softid;
                                        parameters[1].Value = item.sheet_no;
                                        parameters[2].Value = item.sheet_sort;
                                        parameters[3].Value = child.child_sort;
                                        parameters[4].Value = printId;
                                        parameters[5].Value = cbNo;
                                        parameters[6].Value = child.child_id;
                                        // As in the split branch above, the child quantity is
                                        // stored unscaled by the parent quantity.
                                        parameters[7].Value = child.cs_qty;
                                        parameters[8].Value = child.add_range;
                                        parameters[9].Value = item.oper_date;
                                        parameters[10].Value = null;
                                        parameters[11].Value = string.Empty;
                                        parameters[12].Value = 0;
                                        parameters[13].Value = "0";
                                        parameters[14].Value = child.child_name;
                                        parameters[15].Value = child.item_size;
                                        list.Add(new CommandInfo(parameters, Utils.ToStringEx(strSql)));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 分区打印
        /// </summary>
        /// <param name="posSaleParam"></param>
        /// <param name="itemId"></param>
        /// <param name="branchJg"></param>
        /// <param name="printStyle"></param>
        private List<string> GetNewPrintCbNosList(PosSaleParam posSaleParam, int itemId, string branchJg, string printStyle)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> list = new List<string>();
            // The item's configured stations come from the master's branch_jg prefix, while the
            // area query below uses the branchJg argument, which comes from the line's branch_no.
            // With no configured stations, the result is empty and no area query runs.
            List<string> cbNoList = GetCbNos(posSaleParam.master.softid, Utils.ToIntEx(itemId), posSaleParam.master.branch_jg.Substring(0, 4));
            if (cbNoList == null || cbNoList.Count <= 0)
            {
                return list;
            }
            // For the CookTotal style, each area cookroom is mapped through bi_cbinfo to its
            // allocate_cb_no, and the style is checked on that allocated station. For any other
            // style, the style is checked on the area cookroom itself.
            if (printStyle == Utils.ToStringEx((int)PrintType.CookTotal))
            {
                // The path runs from desk to sale area to the area's cookrooms. The where clause
                // compares c.print_style, so rows whose left-joined style is absent drop out and
                // the left joins act as inner joins.
                strSql.Append(@" select   cb.allocate_cb_no, b.cb_no  from bi_deskroom  d 
						                                inner join bi_salearea_cls_cookroom b on d.softid = b.softid and  d.salearea_no = b.salearea_no
						                                left join bi_cbinfo cb on b.cb_no = cb.cb_no
						                                left join bi_cbstyle c on b.softid = c.softid and cb.allocate_cb_no = c.cb_no   ");
                strSql.Append(" where d.softid =@softid  and d.branch_jg =@branch_jg and d.dr_no =@dr_no and  c.print_style =@print_style  ");
            }
            else
            {
                strSql.Append(@"	select   b.cb_no from bi_deskroom  d 
								                inner join bi_salearea_cls_cookroom b on d.softid = b.softid and  d.salearea_no = b.salearea_no
                                                left join  bi_cbstyle c on b.softid = c.softid and b.cb_no = c.cb_no ");
                strSql.Append(" where d.softid =@softid  and d.branch_jg =@branch_jg and d.dr_no =@dr_no and  c.print_style =@print_style  ");
            }
            MySqlParameter[] parameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,6),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
					new MySqlParameter("@print_style", MySqlDbType.VarChar,6)
                                           };
            parameters[0].Value = posSaleParam.master.softid;
            parameters[1].Value = branchJg;
            parameters[2].Value = posSaleParam.master.dr_no;
            parameters[3].Value = printStyle;
            // A row is kept only if its area cookroom is one the item is configured for. For
            // example, an item configured for K1 and K2, at a desk whose area has K2 and K3, gives
            // ["K2"]. In the CookTotal case, the allocated station of K2 is returned instead.
            foreach (DataRow row in DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters).Rows)
            {
                if (printStyle == Utils.ToStringEx((int)PrintType.CookTotal))
                {
                    if (cbNoList.Contains(Utils.ToStringEx(row["cb_no"])))
                    {
                        list.Add(Utils.ToStringEx(row["allocate_cb_no"]));
                    }
                }
                else
                {
                    if (cbNoList.Contains(Utils.ToStringEx(row["cb_no"])))
                    {
                        list.Add(Utils.ToStringEx(row["cb_no"]));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns every station in bi_cookroom_setup for the item at the given branch prefix, in
        /// query order. Duplicates are kept, and the list is empty when none are configured.
        /// </summary>
        private List<string> GetCbNos(int softId, int itemId, string branchJg)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> list = new List<string>();
            strSql.Append("select cb_no from bi_cookroom_setup");
            strSql.Append(" where softid=@softid and item_id=@item_id and branch_no=@branch_no  ");
            MySqlParameter[] parameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@item_id",  MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no",  MySqlDbType.VarChar,6)
                                           };
            parameters[0].Value = softId;
            parameters[1].Value = itemId;
            parameters[2].Value = branchJg;
            foreach (DataRow row in DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters).Rows)
            {
                list.Add(Utils.ToStringEx(row["cb_no"]));
            }
            return list;
        }

        /// <summary>
        /// Same as GetCbNos, but keeps only stations that have a bi_cbstyle row for printStyle. A
        /// station with several matching style rows appears more than once.
        /// </summary>
        private List<string> GetCbList(int softId, int itemId, string branchJg, string printStyle)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> list = new List<string>();
            strSql.Append("select a.cb_no from bi_cookroom_setup a,bi_cbstyle b ");
            strSql.Append(" where a.softid=b.softid and a.cb_no=b.cb_no   ");
            strSql.Append(" and a.softid=@softid and a.item_id=@item_id and a.branch_no=@branch_no and b.print_style=@print_style ");
            MySqlParameter[] parameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@item_id",  MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no",  MySqlDbType.VarChar,6),
					new MySqlParameter("@print_style",  MySqlDbType.VarChar,2)
                                           };
            parameters[0].Value = softId;
            parameters[1].Value = itemId;
            parameters[2].Value = branchJg;
            parameters[3].Value = printStyle;
            foreach (DataRow row in DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters).Rows)
            {
                list.Add(Utils.ToStringEx(row["cb_no"]));
            }
            return list;
        }

        /// <summary>
        /// Returns every station that supports the style for the softid, with no item or branch
        /// filter. GetNotifyPrintLst uses it for lines whose item_id is 0.
        /// </summary>
        private List<string> GetCbList(int softId, string printStyle)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> list = new List<string>();
            strSql.Append("select cb_no from bi_cbstyle ");
            strSql.Append(" where softid=@softid and print_style=@print_style   ");
            MySqlParameter[] parameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@print_style",  MySqlDbType.VarChar,2)
                                           };
            parameters[0].Value = softId;
            parameters[1].Value = printStyle;
            foreach (DataRow row in DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters).Rows)
            {
                list.Add(Utils.ToStringEx(row["cb_no"]));
            }
            return list;
        }

        /// <summary>
        /// Returns true when the item has at least one configured station that supports printStyle
        /// at the branch. When the style is "25" and the allocation switch is on, it returns true
        /// without a station query, and routing is then left to GetNewPrintCbNosList. The switch
        /// check does its own database read on each such call.
        /// </summary>
        private bool CheckCbStyle(int softId, int itemId, string branchJg, string printStyle)
        {
            //厨打分区打印启用后总厨打识别按配置走
            if (printStyle == "25" && GetSystemParam(softId))
            {
                return true;
            }

            StringBuilder strSql = new StringBuilder();
            List<string> list = new List<string>();
            strSql.Append("select count(1) from bi_cookroom_setup a,bi_cbstyle b ");
            strSql.Append(" where a.softid=b.softid and a.cb_no=b.cb_no   ");
            strSql.Append(" and a.softid=@softid and a.item_id=@item_id and a.branch_no=@branch_no and b.print_style=@print_style ");
            MySqlParameter[] parameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@item_id",  MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no",  MySqlDbType.VarChar,6),
					new MySqlParameter("@print_style",  MySqlDbType.VarChar,2)
                                           };
            parameters[0].Value = softId;
            parameters[1].Value = itemId;
            parameters[2].Value = branchJg;
            parameters[3].Value = printStyle;
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters)) > 0;
        }

        /// <summary>
        /// Collects the stations named in print_no1 to print_no3 of the sale area linked to the
        /// desk, in that order, skipping blank slots. Several matching rows each add their
        /// stations, so duplicates are possible. An unknown desk gives an empty list.
        /// </summary>
        private List<string> GetAreaCbList(int softId, string branchJg, string dr_no)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> list = new List<string>();
            strSql.Append("select a.print_no1,a.print_no2,a.print_no3 from bi_salearea a,bi_deskroom b  ");
            strSql.Append(" where a.softid=b.softid and a.branch_jg=b.branch_jg and a.salearea_no=b.salearea_no   ");
            strSql.Append(" and a.softid=@softid and a.branch_jg=@branch_jg and b.dr_no=@dr_no ");
            MySqlParameter[] parameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg",  MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no",  MySqlDbType.VarChar,6)
                                           };
            parameters[0].Value = softId;
            parameters[1].Value = branchJg;
            parameters[2].Value = dr_no;
            // For example, a row with print_no1 "K1", a blank print_no2 and print_no3 "K3" adds
            // ["K1","K3"].
            foreach (DataRow row in DBHelperMySQL.QueryTable(Utils.ToStringEx(strSql), parameters).Rows)
            {
                if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(row["print_no1"])))
                {
                    list.Add(Utils.ToStringEx(row["print_no1"]));
                }
                if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(row["print_no2"])))
                {
                    list.Add(Utils.ToStringEx(row["print_no2"]));
                }
                if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(row["print_no3"])))
                {
                    list.Add(Utils.ToStringEx(row["print_no3"]));
                }
            }
            return list;
        }

        /// <summary>
        /// Tells whether a given station has a bi_cbstyle row for the print style.
        /// GetPrintTotalList uses it to filter the sale area's stations.
        /// </summary>
        private bool CheckCbStyle(int softId, string cb_no, string printStyle)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> list = new List<string>();
            strSql.Append("select count(1) from bi_cbstyle  ");
            strSql.Append(" where softid=@softid and cb_no=@cb_no and print_style=@print_style  ");
            MySqlParameter[] parameters = {
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@cb_no",  MySqlDbType.VarChar,6),
					new MySqlParameter("@print_style",  MySqlDbType.VarChar,2)
                                           };
            parameters[0].Value = softId;
            parameters[1].Value = cb_no;
            parameters[2].Value = printStyle;
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters)) > 0;
        }

        #endregion

        /// <summary>
        /// Builds detail inserts only. The caller must add a header with the same printId, for
        /// example through the public GetMaster. Lines with is_print "0" are skipped, and no
        /// pos_printdetailcs rows are written for children. oper_id defaults to an empty string and
        /// is stored on every row.
        /// </summary>
        public List<CommandInfo> GetNotifyPrintLst(string printId, List<pos_detail> details, string printType,string oper_id="")
        {
            List<CommandInfo> list = new List<CommandInfo>();
            foreach (var model in details)
            {
                if (model.is_print == "0")
                {
                    continue;
                }
                List<string> lstCbNo = null;
                // A line with item_id 0 has no item routing, so it goes to every station that
                // supports the style. Any other line uses its item's configured stations for that
                // style, at the four-character prefix of its branch_no.
                if (model.item_id == 0)
                {
                    lstCbNo = GetCbList(model.softid, printType);
                }
                else
                {
                    lstCbNo = GetCbList(model.softid, Utils.ToIntEx(model.item_id), model.branch_no.Substring(0, 4), printType);
                }
                if (lstCbNo != null && lstCbNo.Count > 0)
                {
                    foreach (var cbNo in lstCbNo)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("insert into pos_printdetail(");
                        sb.Append("softid,sheet_no,sheet_sort,print_id,cb_no,item_id,sub_qty,unit_no,real_prc,is_itemcs,ret_memo,create_date,print_date,print_memo,print_num,print_flag,item_size,item_name,oper_id)");
                        sb.Append(" values (");
                        sb.Append("@softid,@sheet_no,@sheet_sort,@print_id,@cb_no,@item_id,@sub_qty,@unit_no,@real_prc,@is_itemcs,@ret_memo,@create_date,@print_date,@print_memo,@print_num,@print_flag,@item_size,@item_name,@oper_id)");
                        MySqlParameter[] parameters = {
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@sheet_no", MySqlDbType.VarChar,20),
					        new MySqlParameter("@sheet_sort", MySqlDbType.Int32,4),
					        new MySqlParameter("@print_id", MySqlDbType.VarChar,32),
					        new MySqlParameter("@cb_no", MySqlDbType.VarChar,6),
					        new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					        new MySqlParameter("@sub_qty", MySqlDbType.Decimal,13),
					        new MySqlParameter("@unit_no", MySqlDbType.VarChar,30),
					        new MySqlParameter("@real_prc", MySqlDbType.Decimal,13),
					        new MySqlParameter("@is_itemcs", MySqlDbType.VarChar,1),
					        new MySqlParameter("@ret_memo", MySqlDbType.VarChar,255),
					        new MySqlParameter("@create_date", MySqlDbType.DateTime),
					        new MySqlParameter("@print_date", MySqlDbType.DateTime),
					        new MySqlParameter("@print_memo", MySqlDbType.VarChar,255),
					        new MySqlParameter("@print_num", MySqlDbType.Int32,4),
					        new MySqlParameter("@print_flag", MySqlDbType.VarChar,1),
                            new MySqlParameter("@item_size", MySqlDbType.VarChar,30),
                            new MySqlParameter("@item_name", MySqlDbType.VarChar,100),
                            new MySqlParameter("@oper_id", MySqlDbType.VarChar,100)
                        };
                        parameters[0].Value = model.softid;
                        parameters[1].Value = model.sheet_no;
                        parameters[2].Value = model.sheet_sort;
                        parameters[3].Value = printId;
                        parameters[4].Value = cbNo;
                        parameters[5].Value = model.item_id;
                        parameters[6].Value = model.sub_qty;
                        parameters[7].Value = model.unit_no;
                        parameters[8].Value = model.real_prc;
                        parameters[9].Value = model.is_itemcs;
                        parameters[10].Value = model.ret_memo;
                        parameters[11].Value = model.oper_date;
                        parameters[12].Value = null;
                        // As in GetDetail, the memo column of this insert receives the line's
                        // sale_memo, and the name is the plain item_name; tmpitem_name is not
                        // consulted.
                        parameters[13].Value = model.sale_memo;
                        parameters[14].Value = 0;
                        parameters[15].Value = "0";
                        parameters[16].Value = model.item_size;
                        parameters[17].Value = model.item_name;
                        parameters[18].Value = oper_id;
                        list.Add(new CommandInfo(parameters, Utils.ToStringEx(sb)));
                    }
                }
            }
            return list;
        }
    }
}
