/*
 * Shows a dialog listing order lines so the user can hold dishes, with an optional delay in
 * minutes, or release held ones, and writes the chosen state onto the shared order items. The
 * constructor stores the order's detail, taste and item lists. Load and each radio-button click
 * start Band, which moves onto the UI thread and rebuilds the grid for the current mode. The user
 * ticks rows by clicking cells or with the select-all and invert buttons, and btnQD_Click maps
 * each ticked row back to a UserItemFood by its number and item id. In the radioButtonEx1 mode it
 * only changes those items in memory; in the radioButtonEx2 mode it also builds pos_detail records
 * from every edited item, sends them through BizSale.QJ and rolls the flags back if that call
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public partial class FrmJQQJ : FormBase
    {
        /// <summary>
        /// Stores the caller's lists and objects rather than building new ones, so flag changes
        /// made in btnQD_Click land on the same UserItemFood instances the caller holds.
        /// </summary>
        public FrmJQQJ(List<UserItemFood> UseritemFood, List<pos_detail> dtlist, List<pos_detailtaste> dtastelist, string sheet_no, pos_master master)
        {
            // Must run before any field is used, because Band and the handlers read controls that
            // this creates.
            InitializeComponent();
            details = dtlist;
            tastes = dtastelist;
            UIFlist = UseritemFood;

            Sheet_no = sheet_no;
            Master = master;

            
        }
         //菜品口味
        List<pos_detailtaste> tastes = null;
        /// <summary>
        /// Order lines shown in the grid; a null list makes Band show a message and close the form
        /// instead of filling rows.
        /// </summary>
        List<pos_detail> details = null;
        /// <summary>
        /// Written into every pos_detail and pos_detailcs that btnQD_Click builds.
        /// </summary>
        string Sheet_no = string.Empty;

        /// <summary>
        /// Item list searched by Sort, ChildSort and item id to match grid rows and details to
        /// items, and walked again to build the records sent to BizSale.QJ.
        /// </summary>
        List<UserItemFood> UIFlist = null;
        
        /// <summary>
        /// Passed unchanged as the master record of the request in btnQD_Click.
        /// </summary>
        pos_master Master = null;
        private void FrmJQQJ_Load(object sender, EventArgs e)
        {
            // Band runs on a background thread only to start the work; Band hands all of it to the
            // UI thread through Invoke, so this thread blocks until the grid is filled and then
            // ends. IsBackground keeps it from holding the process open.
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(Band));
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Rebuilds the grid for the current mode. Every step runs inside Invoke because it touches
        /// controls, which the background thread that calls Band may not do directly.
        /// </summary>
        private void Band()
        {
           (dgvSaleDetail).Invoke(new System.Threading.ThreadStart(() =>
             {
               if (details != null)
               {
                   // Reset runs first so the minutes box and keyboard button match the mode before
                   // rows are added; the grid is then cleared so repeated calls from radio clicks
                   // replace rows instead of appending.
                   Reset();
                   dgvSaleDetail.Rows.Clear();
                   for (int i = 0; i < details.Count; i++)
                   {
                       // In the radioButtonEx1 mode a detail is skipped unless it is new; a plain
                       // line (is_itemcs "0") or a combo line with csprn_flag "1" is also skipped
                       // unless its post_flag is "0". For example, a new plain line with post_flag
                       // "1" is left out.
                       if (radioButtonEx1.Checked)//起
                       {
                           if (!details[i].isNew || (details[i].is_itemcs == "0" && details[i].post_flag != "0") || (details[i].is_itemcs == "1" && details[i].csprn_flag == "1" && details[i].post_flag != "0"))
                           {
                               continue;
                           }
                       }
                       else//叫
                       {
                           // In the radioButtonEx2 mode only saved lines (isNew false) are kept,
                           // and a plain line must also have post_flag "1".
                           if (details[i].isNew || (details[i].is_itemcs == "0" && details[i].post_flag != "1"))
                           {
                               continue;
                           }
                       }
                       
                       string status = string.Empty;

                       List<pos_detailtaste> ltaste = new List<pos_detailtaste>();
                       string taste_txt = string.Empty;
                       #region 去掉可选单上的第一个
                       // Finds the item behind this detail by the absolute sheet_sort and item id;
                       // ui may be null when no item matches.
                       var ui = UIFlist.Find(x => x.Sort == Math.Abs(details[i].sheet_sort) && x.itemInfo.item_id == details[i].item_id);
                       // By operator precedence this is (is_itemcs "1" with children, a matching
                       // item and csprn_flag "0") or is_itemcs "2". Those details are expanded
                       // into one row per child line instead of one row for the parent.
                       if (details[i].is_itemcs == "1" && details[i].posDetails.Count > 0 && ui != null && ui.itemInfo.csprn_flag == "0" || details[i].is_itemcs == "2")//可选单列出可选菜品明细 多选单列出所有
                       {

                           for (int j = 0; j < details[i].posDetails.Count; j++)
                           {
                               status = string.Empty;
                               // Child lines are filtered by their own post_flag: "0" in the
                               // radioButtonEx1 mode, "1" in the radioButtonEx2 mode.
                               if (radioButtonEx1.Checked)//起
                               {
                                   if (details[i].posDetails[j].post_flag != "0")
                                   {
                                       continue;
                                   }
                               }
                               else//叫
                               {
                                   if (details[i].posDetails[j].post_flag != "1")
                                   {
                                       continue;
                                   }
                               }
                               if (tastes != null)
                               {
                                   // Taste entries for a child are found by matching their
                                   // sheet_sort to the child's child_sort.
                                   ltaste = tastes.FindAll(x => x.sheet_sort == details[i].posDetails[j].child_sort);
                               }
                               if (ltaste.Count > 0)
                               {
                                   for (int k = 0; k < ltaste.Count; k++)
                                   {
                                       // Each taste text is followed by a comma, so two tastes A
                                       // and B give "A,B,".
                                       taste_txt += ltaste[k].teste_txt + ",";
                                   }
                               }
                               if (details[i].posDetails[j].post_time != null)
                               {
                                   // Remaining time until post_time. Only the Minutes component is
                                   // shown: with post_time 12 minutes ahead the label shows 12;
                                   // when the value is zero or negative the plain hold label is
                                   // shown instead.
                                   TimeSpan ss = Convert.ToDateTime(details[i].posDetails[j].post_time) - System.DateTime.Now;
                                   if (ss.Minutes > 0)
                                   {
                                       status = " 叫起剩：" + ss.Minutes + "分";
                                   }
                                   else
                                   {
                                       status = " 叫起";
                                   }
                               }
                               else if (details[i].posDetails[j].post_flag == "1")//叫起
                               {
                                   status = " 叫起";
                               }

                               // The second cell gets child_sort instead of the parent's
                               // sheet_sort; btnQD_Click later treats a number above 99999 as a
                               // child and looks it up by ChildSort. The name cell puts the parent
                               // name in brackets before the child name.
                               dgvSaleDetail.Rows.Add(false, details[i].posDetails[j].child_sort, status, "(" + details[i].item_name + ")" + details[i].posDetails[j].child_name, taste_txt, details[i].posDetails[j].cs_qty, details[i].real_prc, details[i].item_id
                                    );
                           }
                       }
                       else
                       {
                           // A combo line whose item has csprn_flag "1" is shown as a single row,
                           // but only if the parent's own post_flag fits the mode, using the same
                           // "0" or "1" values as the child filter.
                           if (details[i].is_itemcs == "1" && ui.itemInfo.csprn_flag == "1")//可选菜单品去掉第一个
                           {
                               if (radioButtonEx1.Checked)//起
                               {
                                   if (details[i].post_flag != "0")
                                   {
                                       continue;
                                   }
                               }
                               else//叫
                               {
                                   if (details[i].post_flag != "1")
                                   {
                                       continue;
                                   }
                               }
                           }
                           #region 普通菜品 可选多选第一个菜品
                           status = string.Empty;
                           if (tastes != null)
                           {
                               // Taste entries for a whole line are matched on the absolute
                               // sheet_sort, the same value written to the grid's number cell.
                               ltaste = tastes.FindAll(x => x.sheet_sort == Math.Abs(details[i].sheet_sort));
                           }
                           if (ltaste.Count > 0)
                           {
                               for (int j = 0; j < ltaste.Count; j++)
                               {
                                   taste_txt += ltaste[j].teste_txt + ",";
                               }
                           }
                           if (details[i].post_time != null)
                           {
                               TimeSpan ss = Convert.ToDateTime(details[i].post_time) - System.DateTime.Now;
                               if (ss.Minutes > 0)
                               {
                                   status = " 叫起剩：" + ss.Minutes + "分";
                               }
                               else
                               {
                                   status = " 叫起";
                               }
                           }
                           else
                           {
                               // A line with no post_time always gets the plain hold label here,
                               // whatever its post_flag.
                               status = " 叫起";
                           }
                           // Cell order follows the designer columns: check, number, status, name,
                           // taste, quantity, price and the hidden item_id read back in
                           // btnQD_Click.
                           dgvSaleDetail.Rows.Add(false, Math.Abs(details[i].sheet_sort), status, details[i].item_name, taste_txt, details[i].sub_qty, details[i].real_prc, details[i].item_id
                               );

                           #endregion
                       }
                        #endregion
                   }
               }
               else
               {
                   // Reached only when the constructor got a null detail list; the form closes
                   // without showing rows.
                   MessageBoxEx.Show("请选选择菜品!");
                   this.Close();
               }
           })
               );

        }


        private void btnClose2_Click(object sender, EventArgs e)
        {
            this.Close();  
        }
        private void radioButtonEx1_Click(object sender, EventArgs e)
        {
            // Clicks on either radio button reload the grid for the newly chosen mode in the same
            // way as Load.
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(Band));
            t.IsBackground = true;
            t.Start();
        }
        //输入数字
        private void textBoxEx1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digit keys (48 to 57) and backspace (8) get through. The period (46) passes the
            // first test but is blocked by the second, so typing "5" works while "." or "a" is
            // swallowed.
            var key = e.KeyChar;
            
            // 1 允许 数字 ，删除键  和 小数点
            if (key != 46 && (key < 48 || key > 57) && (key != 8))
            {
                e.Handled = true;
            }
            if (key == 46)
                e.Handled = true;
            // Hands the event to the form's own OnKeyPress after Handled has been set.
            base.OnKeyPress(e);
        }

        private void btnQD_Click(object sender, EventArgs e)
        {
            // Pack size written for unit type "A".
            int cha = 1;
            // Commits any pending checkbox edit so the ticked values read below are current.
            dgvSaleDetail.EndEdit();
            bool isT = false;//判断是否选中行数据
            //设置叫起标志 post_flag=0叫起 post_flag=1叫 post_flag=2起叫
            //(叫起修改状态） 起叫
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dgvSaleDetail.Rows[i].Cells[0].Value))
                {
                    // The absolute value matches how Band wrote the number cell.
                    int sort = Math.Abs(Convert.ToInt32(dgvSaleDetail.Rows[i].Cells[1].Value));
                    int item_id = Convert.ToInt32(dgvSaleDetail.Rows[i].Cells["item_id"].Value);

                    isT = true;
                    UserItemFood ui = null;
                    UserItemFood u = null;
                    // Numbers above 99999 are treated as child rows: the child item is found by
                    // ChildSort, and its parent u by the child's Sort and the row's item id.
                    if (sort > 99999)
                    {
                        ui = UIFlist.Find(x => x.ChildSort == sort);
                        u = UIFlist.Find(x => x.Sort == ui.Sort && x.itemInfo.item_id == item_id);
                    }
                    else
                    {
                        // A row at or below 99999 is matched on Sort and item id; if nothing
                        // matches, the row is silently skipped but still counts as ticked.
                        ui = UIFlist.Find(x => x.Sort == sort && x.itemInfo.item_id == item_id);
                    }
                    
                    if (ui != null)
                    {
                        if (radioButtonEx1.Checked)//叫起修改状态所选记录post_flag=1 叫
                        {
                            // Marks the item as held with flag "1"; post_time is set only when the
                            // minutes box is not blank, so 15 entered at 10:00 gives 10:15.
                            // Nothing is saved here, only the shared item changes.
                            ui.post_flag = "1";
                            if (!string.IsNullOrEmpty(textBoxEx1.Text.Trim()))
                            {
                                ui.post_time = System.DateTime.Now.AddMinutes(Convert.ToDouble(textBoxEx1.Text.Trim()) );
                            }
                            ui.isHCEdit = true;
                        }
                        else//叫起修改状态所选记录post_flag=2 起
                        {
                            // Release mode sets flag "2" and marks the item, and for a child row
                            // also its parent, as edited so the record-building loop below picks
                            // both up.
                            ui.post_flag = "2";
                            ui.isHCEdit = true;
                            if (u != null)
                            {
                                u.isHCEdit = true;
                            }
                        }
                    }

                }
            }
            // isT is true only if at least one row was ticked; otherwise the form stays open with
            // a prompt.
            if (isT)
            {
                if (radioButtonEx2.Checked)//起叫操作 
                {
                    List<pos_detail> ldetail = new List<pos_detail>();


                    PosSaleParam ps = new PosSaleParam();

                    pos_detail pd = null;
                    foreach (UserItemFood ui in UIFlist)
                    {
                        // By precedence this picks top-level lines: a primary combo item
                        // (itemcs_flag "1"), a plain item with no PrimaryId, or a primary
                        // multi-select item (many_flag "1"). Child items are handled inside their
                        // parent.
                        if (ui.itemInfo.itemcs_flag == "1" && ui.itemInfo.isPrimary || ui.itemInfo.itemcs_flag == "0" && string.IsNullOrWhiteSpace(ui.PrimaryId) || ui.itemInfo.many_flag == "1" && ui.itemInfo.isPrimary)
                        {
                            string csprn_flag = null;
                            string manyprn_flag = null;
                            if (ui.itemInfo.itemcs_flag == "1")
                            {
                                //可选单
                                csprn_flag = ui.itemInfo.csprn_flag;
                            }
                            if (ui.itemInfo.itemcs_flag == "2")
                            {
                                //多选单
                                manyprn_flag = ui.itemInfo.manyprn_flag;
                            }
                            string is_itemcs;

                            // Maps flags to the detail type: itemcs_flag "1" gives "1", otherwise
                            // many_flag "1" gives "2", otherwise "0".
                            if (ui.itemInfo.itemcs_flag == "1")
                                is_itemcs = "1";
                            else if (ui.itemInfo.many_flag == "1")
                                is_itemcs = "2";
                            else
                                is_itemcs = "0";
                            // Only items marked edited by the tick loop become records, so
                            // unticked lines are not sent.
                            if (ui.isHCEdit)
                            {
                                pd = new pos_detail()
                                {
                                    post_flag = ui.post_flag,
                                    softid = SysParam.softId,
                                    is_itemcs = is_itemcs,
                                    csprn_flag = csprn_flag,
                                    manyprn_flag = manyprn_flag,
                                    sheet_sort = Utils.ToIntEx(ui.Sort),
                                    sheet_no = Sheet_no,
                                    isNew = true,
                                    isHCEdit = ui.isHCEdit,
                                    item_id = ui.itemInfo.item_id,
                                    sub_qty = ui.item_qty,
                                    real_prc = ui.sale_prc,
                                    item_name = ui.itemInfo.item_name,
                                    is_print = ui.itemInfo.print_flag,
                                    item_size = ui.item_size,
                                    oper_date = System.DateTime.Now,
                                    branch_no = BizBranch.GetBranchNo(ui.itemInfo.cls_no, ui.itemInfo.item_id),
                                    sign_time = ui.sign_time,
                                };

                                // Unit type "A" uses the base unit with pack 1, "B" uses the
                                // larger unit with its factor; any other type leaves both unset.
                                if (ui.unit_type == "A")
                                {
                                    pd.unit_no = ui.itemInfo.unit_no;
                                    pd.unit_pack = cha ;
                                }
                                else if (ui.unit_type == "B")
                                {
                                    pd.unit_no = ui.itemInfo.maxunit_no;
                                    pd.unit_pack = ui.itemInfo.unit_factor;
                                }
                                if (ui.itemInfo.isPrimary)
                                {
                                    string prm = ui.PrimaryId;

                                    if (!string.IsNullOrWhiteSpace(prm))
                                    {
                                        pd.posDetails = new List<pos_detailcs>();
                                        // Children are collected by matching PrimaryId to the
                                        // parent's; hidden items are skipped, and only edited
                                        // non-primary items are added.
                                        foreach (UserItemFood u in UIFlist)
                                        {

                                            //有可能点单列表此菜品为反选不处理
                                            if (!u.Visible)
                                                continue;
                                            //获取可选单菜品包含子项菜品
                                            if (u.isHCEdit)
                                            {
                                                if (u.itemInfo.isPrimary == false)//非主项菜品
                                                {
                                                    if (u.PrimaryId == prm)
                                                    {
                                                        pos_detailcs pdcs = new pos_detailcs()
                                                        {
                                                            sheet_no = Sheet_no,
                                                            sheet_sort = ui.Sort,
                                                            softid = SysParam.softId,
                                                            child_sort = u.ChildSort,
                                                            post_flag = u.post_flag,
                                                            isHCEdit = u.isHCEdit,
                                                            child_id = u.itemInfo.item_id,
                                                            is_print = u.itemInfo.print_flag,
                                                            cs_qty = u.item_qty,
                                                            item_size = u.itemInfo.item_size,
                                                        };
                                                        ((IParam)pdcs).isNew = true;

                                                        // add_pri "1" takes the item's list price as the
                                                        // extra charge; otherwise a multi-select child takes
                                                        // its own sale price.
                                                        if (u.itemInfo.add_pri == "1")
                                                        {
                                                            pdcs.add_range = u.itemInfo.sale_prc;//附加价
                                                        }
                                                        else if (u.itemInfo.many_flag == "1")
                                                        {
                                                            //多选单上菜品改价
                                                            pdcs.add_range = u.sale_prc;//附加价
                                                        }
                                                        pdcs.child_name = u.itemInfo.item_name;
                                                        // Inserting at index 0 stores children in the
                                                        // reverse of their UIFlist order; the same holds for
                                                        // ldetail below.
                                                        pd.posDetails.Insert(0, pdcs);
                                                    }


                                                }
                                            }
                                        }
                                    }
                                }
                                if (pd != null)
                                {
                                    ldetail.Insert(0, pd);
                                }
                            }
                        }

                    }
                    ps.master = Master;
                    ps.details = ldetail;

                    // Whether the total order prints on release comes from the POS print setup.
                    ps.QJPrintTotalOrder = PosConfig.PosInstance.PrintSetup.IsQJPrintTotalOrder;

                    BizSale bsale = new BizSale();
                    BizResult result = new BizResult();
                    result = bsale.QJ(ps);
                    // On failure every item this call set to "2" goes back to "1" and loses its
                    // edited mark, and the method returns without closing so the user can retry.
                    if (!((IResult)result).bResult)
                    {
                        //起叫失败所有菜品状态恢复为叫
                        foreach (UserItemFood u in UIFlist)
                        {
                            if (u.post_flag == "2" && u.isHCEdit)
                            {
                                u.post_flag = "1";
                                u.isHCEdit = false;
                            }
                        }
                        MessageBoxEx.Show("起叫失败，错误:" + ((IResult)result).errMsg);
                        return;
                    }
                    MessageBoxEx.Show("起叫成功！");
                }
                else
                {
                    MessageBoxEx.Show("叫起成功！");
                }
                // Closes after a hold or a successful release.
                this.Close();
            }
            else
            {
                MessageBoxEx.Show("请先选中一条数据！");
            }

        }

        //重置
        private void Reset()
        {
            // In the radioButtonEx1 mode the minutes box is cleared and shown with its label and
            // keyboard button; the radioButtonEx2 mode hides all three, since a delay is only read
            // when holding.
            if (radioButtonEx1.Checked)
            {
                textBoxEx1.Text = string.Empty;
                textBoxEx1.Visible = true;
                labelEx1.Visible = true;
                buttonForImage2.Visible = true;
            }
            else
            {
                labelEx1.Visible = false;
                textBoxEx1.Visible = false;
                buttonForImage2.Visible = false;
            }
 
        }

        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // The button toggles the on-screen number pad: an open pad named "FrmNumKeyBoard" is
            // closed, otherwise a new one is shown bound to textBoxEx1.
            System.Threading.Thread.Sleep(300);
            if (FrmNumKeyBoardClose())//判断弹出的数字键盘是否关闭
            {
            }
            else
            {
                ShowKeyBorard.ShowNum(this, textBoxEx1, 0, 8);
            }
        }
        public bool FrmNumKeyBoardClose()
        {
            // Looks the pad up by form name among open forms; returns true only when it found and
            // closed one.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
                return true;
            }
            else
            {
                return false;
            }
        }
        //设置订单选中列的checkbox
        private void dgvSaleDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            dgvSaleDetail.EndEdit();
            // Header clicks have RowIndex -1 and are ignored. Any cell in a row flips that row's
            // tick, and the cast relies on Band adding every row with a bool false.
            if (e.RowIndex >= 0)
            {
                dgvSaleDetail.Rows[e.RowIndex].Cells[0].Value = !(bool)dgvSaleDetail.Rows[e.RowIndex].Cells[0].Value;
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            dgvSaleDetail.EndEdit();
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                // Ticks every row; EndEdit first keeps an open checkbox edit from overriding the
                // new value.
                dgvSaleDetail.Rows[i].Cells[0].Value =true;
            }
        }

        /// <summary>
        /// 反选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx2_Click(object sender, EventArgs e)
        {
            dgvSaleDetail.EndEdit();
            for (int i = 0; i < dgvSaleDetail.Rows.Count; i++)
            {
                // Flips each row's tick on its own, so with rows ticked, unticked, ticked the
                // result is unticked, ticked, unticked.
                dgvSaleDetail.Rows[i].Cells[0].Value = !(bool)dgvSaleDetail.Rows[i].Cells[0].Value;
            }
        }

        private void radioButtonEx2_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
