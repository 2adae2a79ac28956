/*
 * Splits merged POS desks and maintains the merge-flow records behind them. SplitDesk hands desks
 * that carry a retained-desk marker to Manager.Desk.SplitDesk. For other desks it reads the latest
 * uniondeskflow row and runs a set of checks in order: the item totals must be unchanged, the
 * original desk must not be reopened, and it must not be booked soon. Only then does it call
 * BackSale. The other methods query or delete the flow and *_unionbak backup tables. Most of them
 * build SQL by string formatting through EscapeSqlValue, and ClearUnionbak runs its deletes
 * together through ExeSqlTran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using System.Data;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeskBooking;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 桌台状态
    /// </summary>
    public partial class DalDeskRoomStatus : DeskRoomStatusCommon, IDalDeskRoomStatus
    {
        #region 拆桌
        /// <summary>
        /// 拆桌
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool SplitDesk(bi_deskroom_statusParam model, out string msg)
        {
            // msg is set first so the out parameter has a value on every return path, including
            // the early ones.
            msg = "";
            try
            {
                // A desk whose status row has a non-empty uniondeskdeskdrno is split by
                // Manager.Desk, and none of the checks below apply to it.
                if (this.IsUnionRetaindesk(model))//桌台
                {
                    return Manager.Desk.SplitDesk(new DeskParam
                    {
                        maindr = model,
                        softid = model.softid,
                        branch_jg = model.branch_jg
                    }, out msg);
                }

                // Any uniondeskflow row for the sheet counts here, whatever its isretaindesk
                // value.
                if (!this.IsUniondesk(model))
                {
                    msg = "桌台没有并桌，无法拆桌！";
                    return false;
                }
                string sheetno1 = string.Empty;
                string sheetno2 = string.Empty;
                int flowid = 0;
                bool notcancelDesk = false;
                // Only merge flows with isretaindesk 0 are considered. sheetno1 and sheetno2 are
                // the source and destination sheets of the most recent such merge, and flowid
                // identifies that merge in the backup tables.
                if (GetUnionbeforesheetno(model, out sheetno1, out sheetno2,out flowid, "0"))
                {
                    // Splitting is refused when the current item quantity no longer equals the
                    // backed-up quantities of the two merged sheets.
                    if (IsHasUnionAlterOrder(model, sheetno1, sheetno2 ,flowid))
                    {
                        msg = "桌台并桌后菜品有变动，无法拆桌！";
                        return false;
                    }
                    //拆桌只判断并桌时的桌台是否已被别的客户开台或预定
                    string drNo = GetDrnoforSheetNo(model.softid, model.branch_jg, sheetno1, flowid);
                    // If the original desk has no live status row, notcancelDesk stays false and
                    // the split goes on to the booking check.
                    if (this.HasDeskroom_status(model.softid, model.branch_jg, drNo))//判断被并桌单号是否有桌台状态
                    {
                        // notcancelDesk becomes true only when the desk's status row has a null or
                        // empty desk_date. That value is later passed to BackSale.
                        notcancelDesk = IsJoinDesk(model.softid, model.branch_jg, drNo);//并前并后桌台并桌是否取消
                        // A status row with a desk_date set means the desk was opened again, so
                        // the split stops here.
                        if (!notcancelDesk)//被并桌取消并后的桌台需要判断是否已被其他客户开台
                        {
                            //判断被并桌原桌台是否已被其他开台(注：是不是并桌台，分单不允许删除并桌的桌台，只能删除新桌台)
                            string strdrno = drNo;
                            string strnowdrno = "";
                            // Desk numbers with an underscore are shown as the base desk's name
                            // plus the part after the first underscore. For example, "A01_2" is
                            // shown as the name of A01 followed by "_2".
                            if (drNo.IndexOf("_") != -1)
                            {
                                string[] strarrdrno = drNo.Split('_');
                                strdrno = drNo.Split('_')[0];
                                if (strarrdrno.Length > 1)
                                {
                                    strnowdrno = drNo.Split('_')[1];
                                }
                                strnowdrno = string.IsNullOrEmpty(strnowdrno) ? "" : strnowdrno.Trim();
                            }
                            string deskname = Manager.DeskRoom.GetDeskName(new bi_deskroomParam
                            {
                                softid = model.softid,
                                branch_jg = model.branch_jg,
                                dr_no = strdrno
                            });
                            // The suffix is added only when it is non-empty, so "A01_" is shown as
                            // the plain name of A01.
                            if (strnowdrno != "") deskname += "_" + strnowdrno;
                            msg = "桌台:" + deskname + "已被开台，无法拆桌";
                            return false;
                        }
                    }
                    //大于80分钟的预定不能拆桌
                    bi_bookingdesk_masterParam param = new bi_bookingdesk_masterParam();
                    param.softid = model.softid;
                    param.branch_jg = model.branch_jg;
                    param.bizType = BizType.GetAllBookingDeskMaster;
                    // Only bookings with book_status "0" are fetched. Every one of them is
                    // scanned, and the desk is matched through the detail rows below.
                    param.book_status = "0";
                    var bookResult = Manager.DeskBooking.GetListBookingDesk_master(param);//得到所有桌台预定
                    if (bookResult.bResult && bookResult.LstResult != null && bookResult.LstResult.Count > 0)
                    {
                        for (int i = 0; i < bookResult.LstResult.Count; i++)
                        {
                            //大于80分钟不能拆桌
                            TimeSpan sp = (Convert.ToDateTime(bookResult.LstResult[i].arrive_date)) - DateTime.Now; //到抵时间
                            // Bookings more than 80 minutes away do not block the split.
                            if (sp.TotalMinutes > 80) continue;
                            //不在预定时间范围
                            if ((sp.TotalMinutes + bookResult.LstResult[i].reserve_min) < 0)    //预定时间是否已经过了
                            {
                                continue;
                            }
                            //再判断这个预定是不是在这个桌台上的
                            var lstBookF = Manager.DeskBooking.GetListBookingDesk_Detail(bookResult.LstResult[i]);
                            if (lstBookF.bResult && lstBookF.LstResult != null)
                            {
                                // Only the original desk drNo is matched against the booking's
                                // detail rows.
                                if (lstBookF.LstResult.Where(p => p.dr_no == drNo).Count() > 0)
                                {
                                    string deskname = Manager.DeskRoom.GetDeskName(new bi_deskroomParam
                                    {
                                        softid = model.softid,
                                        branch_jg = model.branch_jg,
                                        dr_no = drNo
                                    });
                                    msg = "桌台:" + deskname + "已被预定，无法拆桌";
                                    return false;
                                }
                            }
                        }
                    }

                    // BackSale is reached only after every check above has passed.
                    BackSale(model.softid, model.oper_id, model.branch_jg, sheetno1, sheetno2, flowid, notcancelDesk);
                    msg = "拆桌成功！";
                    return true;
                }
                // Reached when the sheet has flow rows but none with isretaindesk 0.
                msg = "桌台没有并桌，无法拆桌！";
                return false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and their message is returned in msg instead of being
                // rethrown.
                Log.WriteLog(this.GetType(), ex);
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 转义SQL字符串值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Null passes through unchanged, and string.Format then writes it as an empty string.
            // Other values go through MySqlHelper.EscapeString before being placed inside the
            // quoted literals.
            return value == null ? null : MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// 拆桌或解台根据单号返回桌台号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private string GetDrnoforSheetNo(int softid, string branch_jg, string sheet_no, int flowid)
        {
            //用桌台历史表
            return Utils.ToStringEx(DBHelperMySQL.GetSingle(string.Format("select dr_no from bi_deskroom_status_unionbak where softid={0} and branch_jg='{1}' and sheet_no='{2}' and flowid={3}",
              softid, EscapeSqlValue(branch_jg), EscapeSqlValue(sheet_no), flowid)));
        }
        /// <summary>
        /// 桌台是否已挂单
        /// </summary>
        private bool IsJoinDesk(int softid, string branch_jg, string drno)
        {
            bool rflag = false;
            try
            {
                // True only when a status row exists whose desk_date is null or an empty string.
                // ifnull treats both the same.
                rflag = DBHelperMySQL.GetCount("bi_deskroom_status", string.Format("softid={0} and branch_jg='{1}' and dr_no='{2}' and ifnull(desk_date,'')=''",
              softid, EscapeSqlValue(branch_jg), EscapeSqlValue(drno))) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return rflag;
        }

        /// <summary>
        /// 桌台是否挂单
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="drno"></param>
        /// <returns></returns>
        private bool HasDeskroom_status(int softid, string branch_jg, string drno)
        {
            bool rflag = false;
            try
            {
                // True when any status row exists for the desk, whatever its contents.
                rflag = DBHelperMySQL.GetCount("bi_deskroom_status", string.Format("softid={0} and branch_jg='{1}' and dr_no='{2}'",
              softid, EscapeSqlValue(branch_jg), EscapeSqlValue(drno))) > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return rflag;
        }

        /// <summary>
        /// 得到并桌单号
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private string Getunionsheetno(bi_deskroom_statusParam model)
        {
            // The value is trimmed, and null or empty results become "", so callers can compare
            // against "".
            string strsql = string.Format("select unionsheetno from bi_deskroom_status where softid={0} and branch_jg='{1}' and dr_no='{2}'",
              model.softid, EscapeSqlValue(model.branch_jg), EscapeSqlValue(model.dr_no));
            try
            {
                string result = Utils.ToStringEx(DBHelperMySQL.GetSingle(strsql));
                result = string.IsNullOrEmpty(result) ? "" : result.Trim();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 得到并桌被留台的桌台
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private string Getuniondeskdeskdrno(bi_deskroom_statusParam model)
        {
            // Same lookup pattern as Getunionsheetno, but it reads the retained-desk column that
            // IsUnionRetaindesk tests.
            string strsql = string.Format("select uniondeskdeskdrno from bi_deskroom_status where softid={0} and branch_jg='{1}' and dr_no='{2}'",
              model.softid, EscapeSqlValue(model.branch_jg), EscapeSqlValue(model.dr_no));
            try
            {
                string result = Utils.ToStringEx(DBHelperMySQL.GetSingle(strsql));
                result = string.IsNullOrEmpty(result) ? "" : result.Trim();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 是否桌台并桌
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool IsUnionRetaindesk(bi_deskroom_statusParam model)
        {
            try
            {
                // Any non-blank uniondeskdeskdrno marks the desk as a retained-desk merge.
                return Getuniondeskdeskdrno(model) != "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 查询更新前的单号
        /// </summary>
        private bool GetUnionbeforesheetno(bi_deskroom_statusParam model, out string sheetno1, out string sheetno2,out int flowid, string isretaindesk = "0")
        {
            // The out values are reset first, so a false result always leaves empty sheet numbers
            // and a flowid of 0.
            sheetno1 = string.Empty;
            sheetno2 = string.Empty;
            flowid = 0;
            try
            {
                // Sorting by flowid descending with LIMIT 1 picks the most recent merge of the
                // requested isretaindesk kind for this sheet.
                var dtFlow = DBHelperMySQL.QueryTable("select * from uniondeskflow where sheetno='" + EscapeSqlValue(model.sheet_no) + "' and isretaindesk=" + isretaindesk + " order by flowid desc LIMIT 1");
                if (dtFlow != null && dtFlow.Rows != null && dtFlow.Rows.Count > 0)
                {
                    sheetno1 = Utils.ToStringEx(dtFlow.Rows[0]["sourcesheetno"]);
                    sheetno2 = Utils.ToStringEx(dtFlow.Rows[0]["destsheetno"]);
                    flowid = Utils.ToIntEx(dtFlow.Rows[0]["flowid"]);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

      /// <summary>
      /// 删除UnionFlow
      /// </summary>
      /// <param name="sheetno"></param>
      /// <param name="flowid"></param>
      /// <returns></returns>
        private CommandInfo DeleteUnionFlow(string sheetno, int flowid, string isretaindesk = "0")
        {
            // Only a command is built here. It runs when the caller executes it, for example
            // inside a transaction list.
            string strsql = string.Format("delete from uniondeskflow where sheetno='{0}' and flowid={1} and isretaindesk={2}", EscapeSqlValue(sheetno), flowid,isretaindesk);
            return new CommandInfo(null, strsql);
        }

        /// <summary>
        /// 是否并桌后菜品有变动
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool IsHasUnionAlterOrder(bi_deskroom_statusParam model, string sheetno1, string sheetno2, int flowid)
        {
            decimal qty = 0;
            // The first sum is the current detail quantity of the merged sheet.
            string strsql = string.Format("select SUM(sub_qty) from pos_detail where softid={0} and sheet_no='{1}' ",
            model.softid, EscapeSqlValue(model.sheet_no));
            qty = Utils.ToDecimal(DBHelperMySQL.GetSingle(strsql));

            // The two backup sums come from the sheets as they stood at this flowid.
            strsql = string.Format("select SUM(sub_qty) from pos_detail_unionbak where softid={0} and sheet_no='{1}' and flowid={2}",model.softid, EscapeSqlValue(sheetno1), flowid);
            var qty1 = Utils.ToDecimal(DBHelperMySQL.GetSingle(strsql));
            strsql = string.Format("select SUM(sub_qty) from pos_detail_unionbak where softid={0} and sheet_no='{1}' and flowid={2} ", model.softid, EscapeSqlValue(sheetno2), flowid);
            var qty2 = Utils.ToDecimal(DBHelperMySQL.GetSingle(strsql));
            // For example, backups of 3 and 5 against a current 8 mean no change, while a current
            // 9 means the order changed. Only the summed quantities are compared.
            return qty1 + qty2 != qty;
        }

        /// <summary>
        /// 是否并桌
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool IsUniondesk(bi_deskroom_statusParam model)
        {
            return DBHelperMySQL.GetCount("uniondeskflow", " sheetno='" + EscapeSqlValue(model.sheet_no) + "'") > 0;
        }
        /// <summary>
        /// 删除并桌备份记录和备份的单据信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        private List<CommandInfo> ClearUuionDeskFlow(int softid, string branch_jg, string sheet_no)
        {
            string strsql = string.Empty;
            // The list holds seven delete statements, one per backup table, for a single sheet
            // number. Nothing is executed here.
            List<CommandInfo> sqllst=new List<CommandInfo>();
            strsql = string.Format("delete from bi_deskroom_status_unionbak where softid={0} and branch_jg='{1}' and sheet_no='{2}'" ,
                softid, EscapeSqlValue(branch_jg), EscapeSqlValue(sheet_no));
            sqllst.Add(new CommandInfo(null, strsql));
            // The desk-status and master backups are filtered by branch_jg. The detail-level
            // backups below are filtered only by softid and sheet number.
            strsql = string.Format(" delete from pos_master_unionbak where softid={0} and branch_jg='{1}' and  sheet_no='{2}'  ",
               softid, EscapeSqlValue(branch_jg), EscapeSqlValue(sheet_no));
            sqllst.Add(new CommandInfo(null, strsql));
            strsql = string.Format(" delete from pos_detail_unionbak where softid={0} and sheet_no='{1}'  ",
               softid, EscapeSqlValue(sheet_no));
            sqllst.Add(new CommandInfo(null, strsql));
            strsql = string.Format(" delete from pos_detailcs_unionbak where softid={0} and sheet_no='{1}'  ",
               softid, EscapeSqlValue(sheet_no));
            sqllst.Add(new CommandInfo(null, strsql));
            strsql = string.Format(" delete from pos_detailtaste_unionbak where softid={0} and sheet_no='{1}'  ",
               softid, EscapeSqlValue(sheet_no));
            sqllst.Add(new CommandInfo(null, strsql));
            strsql = string.Format(" delete from pos_reminder_flow_unionbak where softid={0} and sheet_no='{1}' ",
               softid, EscapeSqlValue(sheet_no));
            sqllst.Add(new CommandInfo(null, strsql));
            // pos_hcflow_unionbak rows are matched by sheet number alone.
            strsql = " delete from pos_hcflow_unionbak where sheet_no='" + EscapeSqlValue(sheet_no) + "' ";
            sqllst.Add(new CommandInfo(null, strsql));
            return sqllst;
        }
        /// <summary>
        /// 得到所换台的单号
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="result"></param>
        public void GetAllUnionDeskFlow(int softid, string branch_jg, string sheet_no, ref List<string> result)
        {
            try
            {
                // Rows are read where the sheet is either the merged sheet or the source, in
                // workdate order, so partners are found in time order.
                var dtFlow = DBHelperMySQL.QueryTable("select * from uniondeskflow where sheetno='" + EscapeSqlValue(sheet_no) + "' or sourcesheetno='" + EscapeSqlValue(sheet_no) + "' order by workdate");
                if (dtFlow != null && dtFlow.Rows != null && dtFlow.Rows.Count > 0)
                {
                    foreach (DataRow row in dtFlow.Rows)
                    {
                        string sourcesheetno = Utils.ToStringEx(row["sourcesheetno"]);
                        string destsheetno = Utils.ToStringEx(row["destsheetno"]);
                        // The partner is the opposite side of the row. If this sheet is the
                        // source, the partner is the destination, otherwise the partner is the
                        // source.
                        string salvesh = sourcesheetno;
                        if (sourcesheetno == sheet_no)
                        {
                            salvesh = destsheetno;
                        }
                        // A partner is visited only if it is not already in the list, which stops
                        // the recursion on cycles such as A linking to B and B back to A.
                        if (result.Where(p => p == salvesh).Count() <= 0)
                        {
                            result.Add(salvesh);
                            GetAllUnionDeskFlow(softid, branch_jg, salvesh, ref result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 得到所换台的单号
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="result"></param>
        public void GetAllUnionDeskSheetNo(int softid, string branch_jg, string sheet_no, ref List<string> result)
        {
            try
            {
                // Unlike GetAllUnionDeskFlow, this top level adds the starting sheet and each
                // partner without a duplicate check.
                var dtFlow = DBHelperMySQL.QueryTable("select * from uniondeskflow where sheetno='" + EscapeSqlValue(sheet_no) + "' or sourcesheetno='" + EscapeSqlValue(sheet_no) + "'");
                if (dtFlow != null && dtFlow.Rows != null && dtFlow.Rows.Count > 0)
                {
                    // The starting sheet is included only when it has at least one flow row, so an
                    // unmerged sheet leaves the list unchanged.
                    result.Add(sheet_no);
                    foreach (DataRow row in dtFlow.Rows)
                    {
                        string sourcesheetno = Utils.ToStringEx(row["sourcesheetno"]);
                        string destsheetno = Utils.ToStringEx(row["destsheetno"]);
                        string salvesh = sourcesheetno;
                        if (sourcesheetno == sheet_no)
                        {
                            salvesh = destsheetno;
                        }
                        result.Add(salvesh);
                        // The recursive walk skips sheets already added, and the partner has just
                        // been added, so the walk continues from that partner's own links.
                        GetAllUnionDeskFlow(softid, branch_jg, salvesh, ref result);
                    }
                }
                // Distinct removes duplicates left by the unchecked adds. Because result is passed
                // by ref, the caller's variable receives the new list.
                result = result.Distinct().ToList<string>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
       /// <summary>
        /// 清理并桌记录
        /// </summary>
        /// <returns></returns>
        public bool ClearUnionbak(int softid, string branch_jg, string sheet_no)
        {
            List<CommandInfo> sqllst = new List<CommandInfo>();
            string strsql = string.Empty;
            try
            {
                List<string> results = new List<string>();
                // results holds every sheet reachable through the merge flows, including the
                // starting sheet when it has any flows.
                GetAllUnionDeskSheetNo(softid, branch_jg, sheet_no, ref results);
                foreach (string sourcetemp in results)
                {
                    sqllst.AddRange(ClearUuionDeskFlow(softid, branch_jg,sourcetemp));
                    // Flow rows are deleted when the sheet appears as source or destination.
                    strsql = "delete from uniondeskflow where sourcesheetno='" + EscapeSqlValue(sourcetemp) + "' or destsheetno='" + EscapeSqlValue(sourcetemp) + "'";
                    sqllst.Add(new CommandInfo(null, strsql));
                }
                if (sqllst.Count > 0)
                {
                    // All backup and flow deletes run in one ExeSqlTran call, and success is
                    // reported when it returns a positive value.
                    return DBHelperMySQL.ExeSqlTran(sqllst) > 0;
                }
                // With no linked sheets there is nothing to delete, and the call counts as
                // success.
                return true; 
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false, with no message returned.
                Log.WriteLog(this.GetType(), ex);
                return false;
            }
        }
        /// <summary>
        /// 锁定或解锁桌台
        /// </summary>
        /// <param name="model"></param>
        public bool UpdateDeskLock(bi_deskroom_statusParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_status set ");
            strSql.Append("dr_lock=@dr_lock");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and dr_no=@dr_no ");
            // Parameter sizes limit dr_lock to 1 character, branch_jg to 4 and dr_no to 10.
            MySqlParameter[] parameters = {
					new MySqlParameter("@dr_lock", MySqlDbType.VarChar,1),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
					new MySqlParameter("@dr_no", MySqlDbType.VarChar,10),
                    };

            parameters[0].Value = model.dr_lock;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_jg;
            parameters[3].Value = model.dr_no;

            // True only when the value returned by ExecuteSql converts to a positive number, so a
            // desk with no status row gives false.
            return Utils.ToIntEx(DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters)) > 0;
        }

        #endregion

    }
}
