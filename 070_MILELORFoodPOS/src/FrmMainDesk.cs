/*
 * Runs the desk actions behind the POS desk screen: union, change, join, clear, unlock, turn and
 * banquet booking. Most actions first call AuthOper.Authorized with the role tag and stop silently
 * if it fails. They then check desk_status and main_flag, show a message and return when the desk
 * is not eligible, and otherwise open a modal dialog. Results go back to the caller only through
 * the public fields desk, sheet_no and nav_tag. These are never reset at the start of a call, so
 * after a cancelled or result-less action they keep whatever an earlier call left in them.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS
{
    public class FrmMainDesk
    {
        /// <summary>
        /// 台桌-传入参数
        /// 传出数据
        /// </summary>
        public bi_deskroom_statusParam desk = null;
        /// <summary>
        /// 单据-传出数据
        /// </summary>
        public string sheet_no = string.Empty;
        /// <summary>
        /// Set from the dialog's nav_tag only when the union or change dialog returns OK.
        /// </summary>
        public string nav_tag = string.Empty;
        /// <summary>
        /// 业务类
        /// </summary>
        private BizDesk bizDesk = new BizDesk();

        /// <summary>
        /// 并桌
        /// </summary>
        public void btnUnionDesk_Click(bi_deskroom_statusParam deskInfo, string roleTag)
        {
            string strAuthUserId = string.Empty;
            // Authorized fills strAuthUserId by ref. The same id is handed to the dialog as
            // AuthUserId, so the dialog acts under the authorizing user.
            bool flag = AuthOper.Authorized(roleTag, ref strAuthUserId);
            if (flag == false) return;

            // An empty or whitespace desk_status is treated as a desk that has not been opened, so
            // nothing further happens.
            if (String.IsNullOrWhiteSpace(deskInfo.desk_status))
            {
                MessageBoxEx.Show("只有开台之后才允许并桌！"); return;
            }
            // main_flag "2" or "3" marks a banquet desk per the message. Unlike the change and
            // join actions, union does not reject "4" or "5".
            if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
            {
                MessageBoxEx.Show("该桌台为宴席桌，不允许再进行并桌！"); return;
            }

            // A setup option picks which of two union dialogs is shown. The two branches fill the
            // result fields differently.
            if (PosConfig.PosInstance.setupOpSet.IsUnionRetaindesk)
            {
                using (FrmUnionMoreDesk frm = new FrmUnionMoreDesk(deskInfo))
                {
                    frm.AuthUserId = strAuthUserId;
                    frm.ShowDialog();
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        // In this branch sheet_no comes from the original desk, not from the
                        // dialog.
                        sheet_no = deskInfo.sheet_no;
                        nav_tag = frm.nav_tag;
                        desk = deskInfo;
                    }
                    else
                        desk = deskInfo;
                }
            }
            else
            {
                using (FrmUnionDesk frm = new FrmUnionDesk(deskInfo))
                {
                    frm.deskNo = deskInfo.dr_no;
                    frm.AuthUserId = strAuthUserId;
                    // The chained assignment sets the sheet_no field before the dialog opens. On
                    // cancel, sheet_no therefore already holds the original desk's sheet number.
                    frm.sheetNo = sheet_no = deskInfo.sheet_no;
                    frm.deskName = deskInfo.dr_name;
                    frm.ShowDialog();
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        sheet_no = frm.NewsheetNo;
                        // On OK the desk returned by the dialog replaces the input desk. This lets
                        // the caller continue on the merged desk, with sheet_no set to the
                        // dialog's NewsheetNo.
                        desk = frm.deskinfo;
                        nav_tag = frm.nav_tag;
                    }
                    else
                        desk = deskInfo;
                }
            }
        }

        /// <summary>
        /// 紧急换台
        /// </summary>
        public void btnChgDesk_Click(bi_deskroom_statusParam deskInfo, string sign_time, string roleTag)
        {
            string strAuthUserId = string.Empty;
            bool flag = AuthOper.Authorized(roleTag, ref strAuthUserId);
            if (flag == false) return;

            if (String.IsNullOrWhiteSpace(deskInfo.desk_status))
            {
                MessageBoxEx.Show("只有开台之后才允许换台！"); return;
            }
            if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
            {
                MessageBoxEx.Show("该桌台为宴席桌，不允许再进行换台！"); return;
            }
            // Desks already in a union (main_flag "4" or "5") are also refused here.
            if (deskInfo.main_flag == "4" || deskInfo.main_flag == "5")
            {
                MessageBoxEx.Show("该桌台为并桌，不允许再进行换台！"); return;
            }

            using (FrmChangeDesk frm = new FrmChangeDesk(deskInfo, "chang", false))
            {
                frm.deskNo = deskInfo.dr_no;
                frm.AuthUserId = strAuthUserId;
                frm.sheetNo = deskInfo.sheet_no;
                frm.deskName = deskInfo.dr_name;
                frm.sign_time = sign_time;
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    // bi_deskroom_statusParam is a reference type, since the field is initialized
                    // to null. The next line therefore also changes dr_no on the caller's deskInfo
                    // object, to the new desk number chosen in the dialog.
                    desk = deskInfo;//原来桌台的标记释放
                    desk.dr_no = frm.new_deskNo;
                    nav_tag = frm.nav_tag;
                }
            }
        }

        /// <summary>
        /// 搭台
        /// </summary>
        public void btnJoinDesk_Click(bi_deskroom_statusParam deskInfo, string roleTag)
        {
            string strAuthUserId = string.Empty;
            bool flag = AuthOper.Authorized(roleTag, ref strAuthUserId);
            if (flag == false) return;

            if (String.IsNullOrWhiteSpace(deskInfo.desk_status))
            {
                MessageBoxEx.Show("只有开台之后才允许搭台！"); return;
            }
            if (deskInfo.main_flag == "2" || deskInfo.main_flag == "3")
            {
                MessageBoxEx.Show("该桌台为宴席桌，不允许再进行搭台！"); return;
            }
            if (deskInfo.main_flag == "4" || deskInfo.main_flag == "5")
            {
                MessageBoxEx.Show("该桌台为并桌，不允许再进行搭台！"); return;
            }

            // A desk with main_flag "0" that still names a maindr_no hangs under a main desk, and
            // joining must start from that main desk.
            if (deskInfo.main_flag == "0" && !String.IsNullOrEmpty(deskInfo.maindr_no))
            {
                MessageBoxEx.Show("请先选择主桌台搭台！"); return;
            }
            // The test is on dr_name, but dr_no is also cut at its first underscore when it has
            // one. Example: "A1_2" becomes "A1".
            if (deskInfo.dr_name.IndexOf('_') > -1)
            {
                if (deskInfo.dr_no.IndexOf('_') > -1)
                    deskInfo.dr_no = deskInfo.dr_no.Substring(0, deskInfo.dr_no.IndexOf('_'));
                // These trims change the caller's deskInfo object itself, not a copy. Example:
                // dr_name "Hall3_1" becomes "Hall3" before the join dialog sees it.
                deskInfo.dr_name = deskInfo.dr_name.Substring(0, deskInfo.dr_name.IndexOf('_'));
            }
            // The join dialog's result is not read, and none of the result fields are set by this
            // action.
            using (FrmJoinDesk frm = new FrmJoinDesk(deskInfo))
            {
                frm.AuthUserId = strAuthUserId;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// 清台
        /// </summary>
        public void btnClearDesk_Click(bi_deskroom_statusParam deskInfo)
        {
            // Any exception is only written to the log. The user sees no message for it, only for
            // a failed result.
            try
            {
                if (deskInfo != null)
                {
                    BizResult result = new BizResult();
                    // No authorization is asked here. The caller's deskInfo is sent as is, after
                    // its softid and bizType are overwritten. On success nothing is shown; only a
                    // failed result displays errMsg.
                    deskInfo.softid = SysParam.softId;
                    deskInfo.bizType = BizType.open;
                    result = PosProxy.WebRequest(pubQueryModel.DeskStatus, deskInfo);
                    if (result.bResult)
                    { }
                    else
                    {
                        MessageBoxEx.Show(result.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainDesk), ex);
            }
        }
        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="deskInfo"></param>
        public void btnUnlock_Click(bi_deskroom_statusParam deskInfo)
        {
            try
            {
                if (deskInfo != null)
                {
                    // dr_lock "0" is taken as already unlocked, so the method returns with no
                    // request and no message.
                    if (deskInfo.dr_lock == "0")
                    {
                        return;
                    }
                    // A fresh object carrying only softid, branch, desk number and dr_lock "0" is
                    // sent instead of deskInfo. The caller's own dr_lock value is left unchanged.
                    bi_deskroom_statusParam param = new bi_deskroom_statusParam()
                    {
                        softid = SysParam.softId,
                        branch_jg = SysParam.BranchNo,
                        dr_no = deskInfo.dr_no,
                        dr_lock = "0"
                    };
                    BizResult result = bizDesk.DeskLock(param);
                    if (result.bResult)
                    {
                        MessageBoxEx.Show("解锁成功！"); return;
                    }

                    MessageBoxEx.Show("解锁失败，失败原因：" + result.errMsg);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainDesk), ex);
            }
        }

        public void trmDeskRefresh_Tick(object sender, EventArgs e)
        {
        }

        public void DeskRefresh(string drNo)
        {
        }
        /// <summary>
        /// 转台
        /// </summary>
        /// <param name="deskInfo"></param>
        public void btnTurnDesk_Click(bi_deskroom_statusParam deskInfo, string roleTag)
        {
            string strAuthUserId = string.Empty;
            bool flag = AuthOper.Authorized(roleTag, ref strAuthUserId);
            if (flag == false) return;

            // Only desk_status is checked here. Banquet and union desks are not refused, unlike
            // the change action, which uses the same dialog with "chang" and false.
            if (String.IsNullOrWhiteSpace(deskInfo.desk_status))
            {
                MessageBoxEx.Show("只有开台之后才允许转台！");
            }
            else
            {
                using (FrmChangeDesk frm = new FrmChangeDesk(deskInfo, "turn", true))
                {
                    frm.deskNo = deskInfo.dr_no;
                    frm.AuthUserId = strAuthUserId;
                    frm.sheetNo = deskInfo.sheet_no;
                    frm.deskName = deskInfo.dr_name;
                    // The turn dialog's result is not read, so desk, sheet_no and nav_tag keep
                    // earlier values.
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 宴席预定
        /// </summary>
        public void btnBookingDesk_Click(string roleTag)
        {
            string strAuthUserId = string.Empty;
            bool flag = AuthOper.Authorized(roleTag, ref strAuthUserId);
            if (flag == false) return;

            // Authorization is the only check before the booking dialog. No desk is involved and
            // no result field is written, whatever the dialog returns.
            using (FrmDeskBooking frm = new FrmDeskBooking())
            {
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                }
            }
        }

    }
}
