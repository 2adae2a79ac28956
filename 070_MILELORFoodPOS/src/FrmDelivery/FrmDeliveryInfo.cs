/*
 * Lets the user look up a delivery customer by phone, address or name, or enter a new one, and
 * hands the chosen phone, name and address back through the public WmtelInfo field. Typing in or
 * entering any of the three text boxes starts a background thread that queries the remote service
 * for page 1. The rows it returns are turned into pos_wsparam items tagged 1 for phone, 2 for
 * address or 3 for surname, and bizItem lays them out as a Row by Col grid in panelInfo. Clicking
 * an item fills the text boxes with their change handlers detached, and paging re-queries
 * whichever box last raised a change or enter event, kept in the shared txt field. Confirming
 * either reuses a picked record (txtPhone.Tag holds its flow_id and pickedPhone its phone) or
 * inserts a new one numbered one past the current maximum flow id, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model.DeliveryModel;
using MILELOR.Food.POS.Base;

namespace MILELOR.Food.POS.FrmDelivery
{
    /// <summary>
    /// 说明：外卖查询和添加
    /// </summary>
    public class FrmDeliveryInfo : FormBase
    {
        #region 变量
        /// <summary>
        /// 操作items
        /// </summary>
        BizItem bizItem = new BizItem();
        /// <summary>
        /// 外送人信息
        /// </summary>
        public pos_wmtel WmtelInfo = new pos_wmtel();
        /// <summary>
        /// 默认行数
        /// </summary>
        private int Row = 4;
        /// <summary>
        /// 默认列数
        /// </summary>
        private int Col = 3;
        /// <summary>
        /// 当前对话框
        /// </summary>
        private Form boradForm = null;
        /// <summary>
        /// 选中记录时的电话
        /// </summary>
        private string pickedPhone = null;
        /// <summary>
        /// 电话查询序号
        /// </summary>
        private int telQuerySeq = 0;
        #endregion

        #region 事件
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmDeliveryInfo()
        {
            InitializeComponent();
            // Puts the caret in the phone box when the form opens.
            txtPhone.Select();
        }
        /// <summary>
        /// 键盘按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void buttonForImage3_Click(object sender, EventArgs e)
        {
            // Opens the numeric on-screen keyboard for the phone box; it is not kept in boradForm,
            // so Escape and the other keyboard buttons do not close it.
            ShowKeyBorard.ShowNum(this, txtPhone);
        }
        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            // The address keyboard button works as a toggle: a second click closes whichever
            // keyboard boradForm holds, and clears the field so the next click opens a new one.
            if (boradForm != null)
            {
                boradForm.Close();
                boradForm = null;

            }
            else
            {
                boradForm = ShowKeyBorard.ShowKeyborad(this, txtAddr, 0, 0);
                this.Focus();
            }
        }
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            // Same toggle as the address button, but the keyboard it opens types into txtName.
            if (boradForm != null)
            {
                boradForm.Close();
                boradForm = null;

            }
            else
            {
                boradForm = ShowKeyBorard.ShowKeyborad(this, txtName, 0, 0);
                this.Focus();
            }
        }
        /// <summary>
        /// 重写键盘事件，按Esc，如果是对话框则关闭
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Escape first closes an open on-screen keyboard; only when none is open does it reach
            // the base form's handling.
            if (e.KeyCode == Keys.Escape)
            {
                if (boradForm == null)
                {
                    base.OnKeyDown(e);
                }
                else
                {
                    boradForm.Close();
                    boradForm = null;
                }
            }
        }
        #region 文本框改变事件
        /// <summary>
        /// Last text box that raised TextChanged or Enter; FrmDeliveryInfo_ItemPage reads it to
        /// know which query to repeat for another page, and it stays null until one of the boxes
        /// has fired.
        /// </summary>
        TextBoxEx txt;
        /// <summary>
        /// 文本框改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPhone_TextChanged(object sender, EventArgs e)
        {
            //检验是否有文本框处于焦点状态·
            txt = (TextBoxEx)sender;
            // The three text boxes share this handler, so the query to run is chosen from the
            // sender.
            if (txt != null)
            {
                // Dispatch is by control Name, so the Name values set in InitializeComponent must
                // stay "txtPhone", "txtAddr" and "txtName" or no query runs.
                switch (txt.Name)
                {
                    case "txtPhone":
                        System.Threading.Thread td = new System.Threading.Thread(this.Select_Wmtel);
                        td.IsBackground = true;
                        // New text always restarts at page 1; each keystroke starts its own
                        // background thread.
                        td.Start(1);
                        break;
                    case "txtAddr":
                        System.Threading.Thread td1 = new System.Threading.Thread(this.Select_WmAddr);
                        td1.IsBackground = true;
                        td1.Start(1);
                        break;
                    case "txtName":
                        System.Threading.Thread td2 = new System.Threading.Thread(this.Select_WmLastName);
                        td2.IsBackground = true;
                        td2.Start(1);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 查询电话
        /// </summary>
        private void Select_Wmtel(object index)
        {
            List<pos_wmtel> dt = new List<pos_wmtel>();
            PageQueryResult<pos_wmtel> result = new PageQueryResult<pos_wmtel>();
            //实例化参数
            PosSaleParam param = new PosSaleParam();
            string oEmployee = string.Empty;
            string strDocType = string.Empty;
            // Each phone query takes a new sequence number. Only the query holding the latest
            // number may bind its rows, so a slow older response cannot overwrite newer results:
            // if queries 5 and 6 are both running and 5 returns last, 5 no longer equals 6 and its
            // rows are dropped.
            int seq = System.Threading.Interlocked.Increment(ref telQuerySeq);

            try
            {
                //设置页码
                param.posWmtel.iPageIndex = Convert.ToInt32(index);
                //设置页容量
                param.posWmtel.iPageSize = (Row * Col) - 1;
                param.bizType = BizType.Query;

                // The method runs on a worker thread, so the phone text is read through Invoke on
                // the UI thread.
                param.posWmtel.cust_tel = (string)this.Invoke(new Func<string>(() => this.txtPhone.Text.ToString()));

                result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<pos_wmtel>(pubQueryModel.Wmtel_Tel, param);
                List<pos_wsparam> lstwsparam = new List<pos_wsparam>();
                if (result.LstResult != null)
                {
                    for (int i = 0; i < result.LstResult.Count; i++)
                    {
                        // Type 1 marks a full customer record; its flow_id is later stored in
                        // txtPhone.Tag when the item is clicked.
                        lstwsparam.Add(new pos_wsparam
                        {
                            Type = 1,
                            DeliveryName = result.LstResult[i].cust_name,
                            DeliveryPhone = result.LstResult[i].cust_tel,
                            DeliveryAddr = result.LstResult[i].cust_addr,
                            flow_id = result.LstResult[i].flow_id

                        });
                    }
                }
                // Binding touches panelInfo, so it is posted to the UI thread. The sequence check
                // runs there, against the value telQuerySeq has at that moment.
                this.BeginInvoke(new Action(() =>
                {
                    if (seq == telQuerySeq)
                    {
                        bizItem.DeliveryBindItemInfo(panelInfo, lstwsparam, result.iPageSize, Convert.ToInt32(index), Row, Col);
                    }
                }));

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
        }
        /// <summary>
        /// 查询地址
        /// </summary>
        public void Select_WmAddr(object index)
        {
            PageQueryResult<pos_wmaddr> result = new PageQueryResult<pos_wmaddr>();
            //实例化参数
            pos_wmaddr param = new pos_wmaddr();
            string oEmployee = string.Empty;
            string strDocType = string.Empty;
            try
            {
                //设置页码
                param.iPageIndex = Convert.ToInt32(index);
                //设置页容量
                param.iPageSize = (Row * Col) - 1;
                param.bizType = BizType.Query;

                // The same typed text is sent as both addr_name and py_code, with softid and
                // branch_jg taken from SysParam.
                param.addr_name = this.txtAddr.Text.ToString();
                param.py_code = this.txtAddr.Text.ToString();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<pos_wmaddr>(pubQueryModel.Wmtel_Addr, param);
                List<pos_wsparam> lstwsparam = new List<pos_wsparam>();
                if (result.LstResult != null)
                {
                    for (int i = 0; i < result.LstResult.Count; i++)
                    {
                        // Type 2 items carry only an address fragment, which a click appends to
                        // the address box.
                        lstwsparam.Add(new pos_wsparam
                        {
                            Type = 2,
                            Addr_name = result.LstResult[i].addr_name

                        });
                    }
                }
                bizItem.DeliveryBindItemInfo(panelInfo, lstwsparam, result.iPageSize, Convert.ToInt32(index), Row, Col);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
        }
        /// <summary>
        /// 查询顾客姓
        /// </summary>
        public void Select_WmLastName(object index)
        {
            PageQueryResult<pos_wmlastname> result = new PageQueryResult<pos_wmlastname>();
            //实例化参数
            pos_wmlastname param = new pos_wmlastname();
            string oEmployee = string.Empty;
            string strDocType = string.Empty;
            try
            {
                //设置页码
                param.iPageIndex = Convert.ToInt32(index);
                //设置页容量
                param.iPageSize = (Row * Col) - 1;
                param.bizType = BizType.Query;

                // Only py_code is filled from the name box, with softid from SysParam; there is no
                // branch filter here.
                param.py_code = txtName.Text.ToString();
                param.softid = SysParam.softId;
                result = MILELOR.SrvProxy.PosProxy.WebRequestQuery<pos_wmlastname>(pubQueryModel.Wmtel_Name, param);
                List<pos_wsparam> lstwsparam = new List<pos_wsparam>();
                if (result.LstResult != null)
                {
                    for (int i = 0; i < result.LstResult.Count; i++)
                    {
                        // Type 3 items carry only a surname, which a click puts in place of the
                        // name box text.
                        lstwsparam.Add(new pos_wsparam
                        {
                            Type = 3,
                            Last_Name = result.LstResult[i].last_name

                        });
                    }
                }
                bizItem.DeliveryBindItemInfo(panelInfo, lstwsparam, result.iPageSize, Convert.ToInt32(index), Row, Col);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
        }
        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDeliveryInfo_Load(object sender, EventArgs e)
        {
            //绑定item按钮单击事件
            bizItem.ItemClick += new Action<object, EventArgs>(this.FrmDeliveryInfo_ItemClick);
            //绑定item按钮页码点击事件
            bizItem.ItemPage += new Action<int>(this.FrmDeliveryInfo_ItemPage);
            // Builds the empty Row by Col item grid in panelInfo before any query fills it.
            bizItem.DeliveryInitItem(panelInfo, Row, Col);
        }
        /// <summary>
        /// bizItem passes the page number a paging button asks for; the query for the last active
        /// box is rerun for that page. Nothing happens while txt is null.
        /// </summary>
        private void FrmDeliveryInfo_ItemPage(int index)
        {
            if (txt != null)
            {
                switch (txt.Name)
                {
                    case "txtPhone":
                        System.Threading.Thread td = new System.Threading.Thread(this.Select_Wmtel);
                        td.IsBackground = true;
                        td.Start(index);
                        break;
                    case "txtAddr":
                        System.Threading.Thread td1 = new System.Threading.Thread(this.Select_WmAddr);
                        td1.IsBackground = true;
                        td1.Start(index);
                        break;
                    case "txtName":
                        System.Threading.Thread td2 = new System.Threading.Thread(this.Select_WmLastName);
                        td2.IsBackground = true;
                        td2.Start(index);
                        break;
                    default:
                        break;
                }
            }
        }

        private void FrmDeliveryInfo_ItemClick(object sender, EventArgs e)
        {
            // The sender is the clicked result item, whose DeliveryParam holds the values copied
            // into the boxes.
            UserItem user = (UserItem)sender;
            if (user != null)
            {
                // Detaching the shared handler stops the Text assignments below from starting new
                // queries and replacing the list the user just picked from.
                txtPhone.TextChanged -= new EventHandler(txtPhone_TextChanged);
                txtName.TextChanged -= new EventHandler(txtPhone_TextChanged);
                txtAddr.TextChanged -= new EventHandler(txtPhone_TextChanged);
                // Cases 1, 2 and 3 match the Type values set in Select_Wmtel, Select_WmAddr and
                // Select_WmLastName.
                switch (Convert.ToInt32(user.Tag))
                {
                    case 1:
                        txtPhone.Text = user.DeliveryParam.DeliveryPhone;
                        // The Tag marks that an existing record was picked and carries its
                        // flow_id, which Update_Wmtel sends as the record key.
                        txtPhone.Tag = user.DeliveryParam.flow_id;
                        // Remembered so that confirming later can tell whether the phone was
                        // edited after the pick.
                        pickedPhone = txtPhone.Text;
                        txtName.Text = user.DeliveryParam.DeliveryName;
                        txtAddr.Text = user.DeliveryParam.DeliveryAddr;
                        break;
                    case 2:
                        txtAddr.Text = txtAddr.Text + user.DeliveryParam.Addr_name;
                        break;
                    case 3:
                        txtName.Text = user.DeliveryParam.Last_Name;
                        break;
                }

                // Each handler is reattached once, matching the single subscription made in
                // InitializeComponent.
                txtPhone.TextChanged += new EventHandler(txtPhone_TextChanged);
                txtName.TextChanged += new EventHandler(txtPhone_TextChanged);
                txtAddr.TextChanged += new EventHandler(txtPhone_TextChanged);
            }
        }
        /// <summary>
        /// 进入查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        #endregion
        private void txtPhone_Enter(object sender, EventArgs e)
        {
            // Entering a box runs its query at once, which also makes it the txt that paging
            // follows.
            txtPhone_TextChanged(sender, e);
        }
        /// <summary>
        /// 添加外送地址信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Adding runs on a background thread.
            System.Threading.Thread td = new System.Threading.Thread(Add_Wmtel);
            td.IsBackground = true;
            td.Start();
        }
        /// <summary>
        /// 添加外送信息
        /// </summary>
        private void Add_Wmtel()
        {
            // An empty or blank phone stops the add before the try block, so the form stays open
            // and WmtelInfo is unchanged.
            if (string.IsNullOrEmpty(txtPhone.Text.Trim()))
            {
                MessageBoxEx.Show("请至少输入电话！");
                return;
            }
            try
            {
                // A new flow id is the current maximum plus one; if fetching the maximum fails, no
                // insert is sent.
                BizResult result = GetMaxId();
                if (result.bResult)
                {
                    BizResult rs = new BizResult();

                    string oEmployee = string.Empty;
                    string strDocType = string.Empty;
                    PosSaleParam param = new PosSaleParam();
                    param.posWmtel.cust_tel = this.txtPhone.Text.Trim();
                    // Example: a maximum of 57 gives flow_id 58. A null oResult converts to 0,
                    // giving 1.
                    param.posWmtel.flow_id = Convert.ToInt32(result.oResult) + 1;
                    param.posWmtel.cust_name = txtName.Text.Trim();
                    param.posWmtel.cust_addr = txtAddr.Text.Trim();
                    param.bizType = BizType.Install;
                    rs = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.Wmtel_Tel, param);
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Whether the insert succeeds, fails, throws or is skipped, the trimmed fields are
                // copied into WmtelInfo and the form closes.
                WmtelInfo.cust_addr = txtAddr.Text.Trim();
                WmtelInfo.cust_name = txtName.Text.Trim();
                WmtelInfo.cust_tel = txtPhone.Text.Trim();

                this.Close();
            }
        }
        /// <summary>
        /// 获取最大流水
        /// </summary>
        /// <returns></returns>
        private BizResult GetMaxId()
        {
            BizResult result = new BizResult();
            string oEmployee = string.Empty;
            string strDocType = string.Empty;
            try
            {
                PosSaleParam param = new PosSaleParam();
                // SelectMax on the phone query model asks the service for the highest flow id. Any
                // exception becomes bResult false with its message, so Add_Wmtel skips the insert.
                param.bizType = BizType.SelectMax;
                result = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.Wmtel_Tel, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// 修改外送信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx2_Click(object sender, EventArgs e)
        {
            // Editing runs on a background thread.
            System.Threading.Thread td = new System.Threading.Thread(Update_Wmtel);
            td.IsBackground = true;
            td.Start();
        }

        private void Update_Wmtel()
        {
            // Editing needs a picked record, because its key comes from txtPhone.Tag, which only a
            // click on a phone-type item sets.
            if (txtPhone.Tag == null)
            {
                MessageBoxEx.Show("请先选择一条外送人地址信息，再进行修改！");
                return;
            }
            if (string.IsNullOrEmpty(txtPhone.Text.Trim()))
            {
                MessageBoxEx.Show("请至少输入电话！");
                return;
            }
            BizResult result = new BizResult();
            string oEmployee = string.Empty;
            string strDocType = string.Empty;
            try
            {
                PosSaleParam param = new PosSaleParam();
                param.posWmtel.cust_tel = this.txtPhone.Text.Trim();
                // The picked record's flow_id becomes the key of the edit; the phone, name and
                // address sent with it may all have been changed.
                param.posWmtel.flow_id = Convert.ToDecimal(txtPhone.Tag);
                param.posWmtel.cust_name = txtName.Text.Trim();
                param.posWmtel.cust_addr = txtAddr.Text.Trim();
                param.bizType = BizType.Edit;
                result = MILELOR.SrvProxy.PosProxy.WebRequest(pubQueryModel.Wmtel_Tel, param);
                if (result != null && result.bResult)
                {
                    // After a successful edit the new phone counts as the picked one, so
                    // confirming now reuses the record instead of inserting a copy.
                    pickedPhone = this.txtPhone.Text;
                    MessageBoxEx.Show("修改成功！");
                    return;
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            // Reached when the service returns a null or failed result, or when the call throws.
            MessageBoxEx.Show("修改失败！");
        }
        /// <summary>
        /// 确定添加/修改外送信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonEx1_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtPhone.Text.Trim()))
            {
                MessageBoxEx.Show("请至少输入电话！");
                return;
            }
            //判断是否有TAG且电话未改，也就是是否选中了已有记录；有就直接使用，没有就添加
            if (txtPhone.Tag != null && txtPhone.Text == pickedPhone)
            {
                // Picked and unchanged phone: no service call, the current box values are returned
                // through WmtelInfo directly.
                WmtelInfo.cust_addr = this.txtAddr.Text.Trim();
                WmtelInfo.cust_name = txtName.Text.Trim();
                WmtelInfo.cust_tel = this.txtPhone.Text.Trim();
                this.Close();
            }
            else
            {
                // Having picked nothing, or having changed the phone since picking, leads to a new
                // record. Example: picking 5551234 and then typing 5551235 inserts a new row.
                // Add_Wmtel runs here on the calling thread, not on a worker thread.
                Add_Wmtel();
            }
        }
        #endregion

        #region 释放
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns the panels, text boxes and
            // buttons created with it, before the base form's disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 设计器
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage1;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx2;
        private MILELOR.Food.ControlEx.ButtonEx buttonEx1;
        private MILELOR.Food.ControlEx.ButtonEx btnOK;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private MILELOR.Food.ControlEx.ButtonForImage buttonForImage3;
        private MILELOR.Food.ControlEx.TextBoxEx txtPhone;
        private MILELOR.Food.ControlEx.TextBoxEx txtAddr;
        private MILELOR.Food.ControlEx.TextBoxEx txtName;
        private MILELOR.Food.ControlEx.PanelEx panelInfo;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// All three text boxes are wired to the same TextChanged and Enter handlers, which is why
        /// those handlers switch on the control's Name. btnOK starts hidden, and panelInfo on the
        /// right hosts the result grid that bizItem builds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.txtName = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtAddr = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.txtPhone = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.buttonForImage3 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.buttonForImage1 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.buttonEx2 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonEx1 = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.buttonForImage2 = new MILELOR.Food.ControlEx.ButtonForImage();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelInfo = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(1020, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(984, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "外送信息";
            // 
            // panelEx2
            // 
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.txtName);
            this.panelEx2.Controls.Add(this.txtAddr);
            this.panelEx2.Controls.Add(this.txtPhone);
            this.panelEx2.Controls.Add(this.buttonForImage3);
            this.panelEx2.Controls.Add(this.buttonForImage1);
            this.panelEx2.Controls.Add(this.buttonEx2);
            this.panelEx2.Controls.Add(this.buttonEx1);
            this.panelEx2.Controls.Add(this.btnOK);
            this.panelEx2.Controls.Add(this.buttonForImage2);
            this.panelEx2.Controls.Add(this.label4);
            this.panelEx2.Controls.Add(this.label3);
            this.panelEx2.Controls.Add(this.label2);
            this.panelEx2.Location = new System.Drawing.Point(2, 49);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(385, 598);
            this.panelEx2.TabIndex = 145;
            // 
            // txtName
            // 
            this.txtName.EnterToTab = false;
            this.txtName.Location = new System.Drawing.Point(97, 175);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(217, 29);
            this.txtName.TabIndex = 173;
            this.txtName.TextChanged += new System.EventHandler(this.txtPhone_TextChanged);
            this.txtName.Enter += new System.EventHandler(this.txtPhone_Enter);
            // 
            // txtAddr
            // 
            this.txtAddr.EnterToTab = false;
            this.txtAddr.Location = new System.Drawing.Point(97, 67);
            this.txtAddr.Multiline = true;
            this.txtAddr.Name = "txtAddr";
            this.txtAddr.Size = new System.Drawing.Size(217, 90);
            this.txtAddr.TabIndex = 172;
            this.txtAddr.TextChanged += new System.EventHandler(this.txtPhone_TextChanged);
            this.txtAddr.Enter += new System.EventHandler(this.txtPhone_Enter);
            // 
            // txtPhone
            // 
            this.txtPhone.EnterToTab = false;
            this.txtPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPhone.Location = new System.Drawing.Point(97, 19);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(217, 29);
            this.txtPhone.TabIndex = 0;
            this.txtPhone.TextChanged += new System.EventHandler(this.txtPhone_TextChanged);
            this.txtPhone.Enter += new System.EventHandler(this.txtPhone_Enter);
            // 
            // buttonForImage3
            // 
            this.buttonForImage3.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage3.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.ButtonText = "";
            this.buttonForImage3.CornerRadius = 8;
            this.buttonForImage3.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Grp = 1;
            this.buttonForImage3.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage3.Location = new System.Drawing.Point(320, 14);
            this.buttonForImage3.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage3.Name = "buttonForImage3";
            this.buttonForImage3.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage3.TabIndex = 170;
            this.buttonForImage3.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage3.Click += new System.EventHandler(this.buttonForImage3_Click);
            // 
            // buttonForImage1
            // 
            this.buttonForImage1.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.ButtonText = "";
            this.buttonForImage1.CornerRadius = 8;
            this.buttonForImage1.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Grp = 1;
            this.buttonForImage1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage1.Location = new System.Drawing.Point(320, 62);
            this.buttonForImage1.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage1.Name = "buttonForImage1";
            this.buttonForImage1.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage1.TabIndex = 169;
            this.buttonForImage1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage1.Click += new System.EventHandler(this.buttonForImage1_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx2.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Modify;
            this.buttonEx2.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(117)))), ((int)(((byte)(31)))));
            this.buttonEx2.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(136)))), ((int)(((byte)(61)))));
            this.buttonEx2.ButtonText = "修改";
            this.buttonEx2.buttonValue = null;
            this.buttonEx2.CornerRadius = 8;
            this.buttonEx2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx2.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.Grp = 2;
            this.buttonEx2.Location = new System.Drawing.Point(220, 274);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(100, 50);
            this.buttonEx2.TabIndex = 167;
            this.buttonEx2.TabStop = false;
            this.buttonEx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx2.UseVisualStyleBackColor = false;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.buttonEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonEx1.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Other;
            this.buttonEx1.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.buttonEx1.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.buttonEx1.ButtonText = "确定";
            this.buttonEx1.buttonValue = null;
            this.buttonEx1.CornerRadius = 8;
            this.buttonEx1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonEx1.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.Grp = 2;
            this.buttonEx1.Location = new System.Drawing.Point(97, 274);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(100, 50);
            this.buttonEx1.TabIndex = 166;
            this.buttonEx1.TabStop = false;
            this.buttonEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonEx1.UseVisualStyleBackColor = false;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Other;
            this.btnOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnOK.ButtonText = "保存";
            this.btnOK.buttonValue = null;
            this.btnOK.CornerRadius = 8;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnOK.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Grp = 2;
            this.btnOK.Location = new System.Drawing.Point(97, 388);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 50);
            this.btnOK.TabIndex = 165;
            this.btnOK.TabStop = false;
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // buttonForImage2
            // 
            this.buttonForImage2.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.buttonForImage2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.BorderType = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.ButtonText = "";
            this.buttonForImage2.CornerRadius = 8;
            this.buttonForImage2.FontColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.GotColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Grp = 1;
            this.buttonForImage2.ImageDock = System.Windows.Forms.DockStyle.None;
            this.buttonForImage2.Location = new System.Drawing.Point(320, 170);
            this.buttonForImage2.LostColor = System.Drawing.Color.Transparent;
            this.buttonForImage2.Name = "buttonForImage2";
            this.buttonForImage2.Size = new System.Drawing.Size(48, 38);
            this.buttonForImage2.TabIndex = 164;
            this.buttonForImage2.TextFont = new System.Drawing.Font("黑体", 11F);
            this.buttonForImage2.Click += new System.EventHandler(this.buttonForImage2_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 179);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 21);
            this.label4.TabIndex = 160;
            this.label4.Text = "订餐人：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(32, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 21);
            this.label3.TabIndex = 159;
            this.label3.Text = "地址：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 21);
            this.label2.TabIndex = 158;
            this.label2.Text = "电话：";
            // 
            // panelInfo
            // 
            this.panelInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelInfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelInfo.Location = new System.Drawing.Point(393, 49);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(629, 598);
            this.panelInfo.TabIndex = 144;
            // 
            // FrmDeliveryInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 649);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelInfo);
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "FrmDeliveryInfo";
            this.Text = "外送信息";
            this.Load += new System.EventHandler(this.FrmDeliveryInfo_Load);
            this.Controls.SetChildIndex(this.panelInfo, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEx1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
