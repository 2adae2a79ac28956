/*
 * Lets the cashier merge the current desk's bill into another desk. The caller passes a desk
 * status object and sets deskNo, deskName, sheetNo and AuthUserId. Load then wires BizDesk's area
 * and paging events and binds the area strip and the desk grid, which area clicks and page changes
 * rebind. The merge button reads the checked desk tile and validates it. It then rewrites the
 * passed desk object to point at the target, calls BizDesk.UnionDesk and writes an operation log.
 * On success it returns NewsheetNo and deskinfo with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmUnionDesk : FormBase
    {
        BizSale bizSale = new BizSale();
        /// <summary>
        /// Written into the operation log's power_id after a successful merge.
        /// </summary>
        public string AuthUserId = string.Empty;

        /// <summary>
        /// The object is kept by reference, and a confirmed merge overwrites its dr_no, sheet_no
        /// and sign_time, so the caller's instance changes too.
        /// </summary>
        public FrmUnionDesk(bi_deskroom_statusParam _deskInfo)
        {
            InitializeComponent();
            deskInfo = _deskInfo;
        }

        #region 桌台信息
        private BizDesk bizDesk = new BizDesk();
        bi_deskroom_statusParam deskInfo;

        /// <summary>
        /// Both the area paging handler and the desk paging handler write this page number.
        /// </summary>
        int iDeskPageIndex = 1;
        /// <summary>
        /// Passed as the page argument when an area is clicked, so a click binds page 1 of that
        /// area.
        /// </summary>
        int iDeskType = 1;

        /// <summary>
        /// Must be set before Load, which shows them in the header and excludes or filters by
        /// deskNo when binding desks.
        /// </summary>
        public string deskNo = string.Empty;
        public string deskName = string.Empty;
        public string sheetNo = string.Empty;

        /// <summary>
        /// 并桌后下单单号
        /// </summary>
        public string NewsheetNo = string.Empty;

        /// <summary>
        /// Tag of the last clicked area; it stays empty until a click, so desk paging keeps the
        /// area filter only after one.
        /// </summary>
        public string nav_tag = string.Empty;
        /// <summary>
        /// Output after a merge: the selected target desk, or a fresh lookup of it when
        /// UnionRetaindesk is set.
        /// </summary>
        public bi_deskroom_statusParam deskinfo = null;
        /// <summary>
        /// Set before the confirmation prompt, so it holds the target even if the user declines.
        /// </summary>
        public string checkedDr = string.Empty;

        /// <summary>
        /// The handlers are attached first, then each panel is initialised and bound. Desks start
        /// unfiltered on page 1.
        /// </summary>
        private void FrmUnionDesk_Load(object sender, EventArgs e)
        {
            lbldesk.Text = string.Format("当前桌台:{0}({1})", deskNo, deskName);

            bizDesk.NavClick += new Action<object, EventArgs>(bizDesk_NavClick);  //区域
            bizDesk.NextNavPage += new Action<int>(bizNavDesk_PageChg);
            bizDesk.DeskClick += new Action<object, EventArgs>(bizDesk_DeskClick);    //桌台
            bizDesk.NextPage += new Action<int>(bizDesk_DeskPageChg);

            //初始化快下页导航区域
            bizDesk.InitNav(pnlNav);

            //初始化导航区域的绑定（导航区域类型、页数）
            bizDesk.BindNav(pnlNav, PosQueryType.decidnav, iDeskPageIndex);

            //初始化快下页桌台区域
            bizDesk.InitDeskRoom(pnlDesk, false);

            //初始化桌台区域的绑定
            bizDesk.BindDeskRoom(pnlDesk, PosQueryType.decidesk, deskNo, false, string.Empty, iDeskPageIndex, "5");
        }


        /// <summary>
        /// 桌台点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bizDesk_DeskClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the current area through nav_tag while moving to the requested desk page.
        /// </summary>
        private void bizDesk_DeskPageChg(int obj)
        {
            iDeskPageIndex = obj;
            bizDesk.BindDeskRoom(pnlDesk, PosQueryType.decidesk, deskNo, false, nav_tag, iDeskPageIndex, "5");
        }

        private void bizNavDesk_PageSize(int obj)
        {
            iDeskType = obj;
        }

        /// <summary>
        /// 区域点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bizDesk_NavClick(object sender, EventArgs e)
        {
            // The area tag is both stored for later paging and used for this bind.
            iDeskType = 1;
            nav_tag = ((BtnState)sender).Tag.ToString();
            bizDesk.BindDeskRoom(pnlDesk, PosQueryType.decidesk, deskNo, false, ((BtnState)sender).Tag.ToString(), iDeskType, "5");
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult, so the caller does not receive OK.
            this.Close();
        }

        /// <summary>
        /// 合并到目的桌台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntChangeDesk_Click(object sender, EventArgs e)
        {
            bi_deskroom_statusParam destDesk = new bi_deskroom_statusParam();
            BizResult result = new BizResult();
            bi_deskroom_statusParam o_SelectDesk = new bi_deskroom_statusParam();
            try
            {
                // The source desk and sheet are recorded as the main pair before validation, so
                // they are written even when the checks below stop the merge.
                deskInfo.maindr_no = deskNo;
                deskInfo.mainsheet_no = sheetNo;
                // Null when no desk tile is checked.
                o_SelectDesk = GetSelDeskInfo();
                if (o_SelectDesk == null)
                {
                    MessageBoxEx.Show("请选择要合并的桌台!");
                    return;
                }

                //当目的桌台不是宴席桌时，如果是宴席桌
                if (o_SelectDesk.main_flag == "2" || o_SelectDesk.main_flag == "3")
                {
                    MessageBoxEx.Show("不能选择宴席桌!");
                    return;
                }
                else
                {
                    // Compares the source dr_no with the target's maindr_no. For example, with
                    // source "01", a desk whose maindr_no is "01" is refused.
                    if (deskInfo.dr_no == o_SelectDesk.maindr_no) // 当点击原桌时
                    {
                        MessageBoxEx.Show("源桌台不能与并入桌台相同,请选择其他桌台");
                        return;
                    }
                    checkedDr = o_SelectDesk.dr_no;
                    if (MessageBoxEx.ShowQuestion("确定要把桌台 [" + deskNo + "] 合并到桌台 [" + o_SelectDesk.dr_no + "] 吗？") == DialogResult.OK)
                    {

                        // From here deskInfo describes the target: its dr_no, sheet_no and
                        // sign_time replace the source values, and the source stays only in
                        // maindr_no and mainsheet_no.
                        deskInfo.isNew = true;
                        deskInfo.softid = SysParam.softId;

                        deskInfo.bizType = BizType.并台;
                        deskInfo.dr_no = o_SelectDesk.dr_no;
                        deskInfo.sheet_no = o_SelectDesk.sheet_no;
                        deskInfo.sign_time = o_SelectDesk.sign_time;

                        // The master stays a new empty pos_master unless the target sheet's sale
                        // and its master both exist. In that case only sign_time is copied.
                        deskInfo.master = new pos_master();
                        PageQueryResult<PosSaleParam> o_saleParam = bizSale.GetSale(SysParam.softId, deskInfo.sheet_no);
                        if (o_saleParam.Result != null)
                        {
                            if (o_saleParam.Result.master != null)
                            {
                                deskInfo.master.sign_time = o_saleParam.Result.master.sign_time;
                            }
                        }

                        result = bizDesk.UnionDesk(deskInfo);
                        if (result.bResult)
                        {
                            pos_log o_log = new pos_log();
                            o_log.sheet_no = deskInfo.sheet_no;
                            o_log.power_id = AuthUserId;
                            o_log.oper_type = Utils.ToStringEx((int)OperType.按单合并);
                            // The log text records both the source desk and sheet and the target
                            // desk and sheet.
                            o_log.oper_txt = "原桌台：" + deskNo + ",原单号" + sheetNo + ",合并到目标桌台：" + o_SelectDesk.dr_no + ".目标单号:" + deskInfo.sheet_no;
                            BizLog.AddOperLog(o_log);
                        
                            MessageBoxEx.Show("合并到目标桌成功！");
                            // The outputs are filled before Close, so a caller that sees OK can
                            // read NewsheetNo, the target sheet, and deskinfo.
                            this.DialogResult = DialogResult.OK;
                            NewsheetNo = deskInfo.sheet_no;                           
                            deskinfo = o_SelectDesk;
                            if (deskInfo.UnionRetaindesk)
                            {
                                deskinfo = bizDesk.GetDeskInfo(o_SelectDesk.dr_no);
                            }
                            this.Close();
                        }
                        else
                            MessageBoxEx.Show("合并桌台出错:" + result.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {

                // Failures are only logged: no message is shown and the form stays open.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(FrmUnionDesk), ex);
            }
        }

        /// <summary>
        /// Path for a button the designer hides. It builds a fresh object with isNew false and
        /// makes none of the checks above. With no desk checked, reading dr_no throws and the catch
        /// only logs it.
        /// </summary>
        private void btnUnionDesk_Click(object sender, EventArgs e)
        {
            bi_deskroom_statusParam destDesk = new bi_deskroom_statusParam();
            BizResult result = new BizResult();
            bi_deskroom_statusParam o_SelectDesk = new bi_deskroom_statusParam();
            try
            {
                destDesk.maindr_no = deskNo;
                o_SelectDesk = GetSelDeskInfo();

                destDesk.isNew = false;
                destDesk.softid = SysParam.softId;

                destDesk.bizType = BizType.并台;
                destDesk.dr_no = o_SelectDesk.dr_no;
                destDesk.sheet_no = o_SelectDesk.sheet_no;

                result = bizDesk.UnionDesk(destDesk);
                if (result.bResult)
                {
                    MessageBoxEx.Show("桌台合并成功");
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show(result.errMsg);
                }
            }
            catch (Exception ex)
            {

                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(FrmUnionDesk), ex);
            }
        }


        /// <summary>
        /// Scans every control in the desk panel and skips anything that is not a UserItem. If
        /// several tiles are checked, the last one in control order is returned.
        /// </summary>
        private bi_deskroom_statusParam GetSelDeskInfo()
        {
            bi_deskroom_statusParam o_Desk = null;
            foreach (Control c in pnlDesk.Controls)
            {
                if (c is UserItem)
                {
                    if (((UserItem)c).Checked)
                    {
                        o_Desk = ((UserItem)c).DeskInfo;
                    }
                }
            }
            return o_Desk;
        }

        /// <summary>
        /// Rebinds only the area strip, but it also moves the shared page index that later desk
        /// paging starts from.
        /// </summary>
        private void bizNavDesk_PageChg(int obj)
        {
            iDeskPageIndex = obj;
            bizDesk.BindNav(pnlNav, PosQueryType.decidnav, iDeskPageIndex);
        }

    }
}
