using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 会员寄存取货 (商品取货, Alt+B): the goods a member has stored (FrmVipStorIns) are listed by the
    /// member's number (BizVipInfo.GetVipStorList, online); the cashier types how many of each the
    /// member takes, and 取货 takes them out line by line (BizVipInfo.VipStoreageOutAddSaleMan),
    /// each logged. Written from its callers (064 FrmMain family and FormMain's FrmMoreControll,
    /// 055, 003); no part held it.
    /// </summary>
    public class FrmVipStorOut : FrmBase
    {
        private BizVipInfo bizVipInfo = new BizVipInfo();
        private List<vip_storlistResult> storList = new List<vip_storlistResult>();
        private string vipNo = string.Empty;
        private TextBox txtVipNo;
        private Label lblVipName;
        private DataGridView dgvStor;
        private Button btnQuery;
        private Button btnOut;
        private Button btnClose;

        public FrmVipStorOut()
        {
            InitializeComponent();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string no = txtVipNo.Text.Trim();
            if (string.IsNullOrEmpty(no))
            {
                MessageBoxEx.Show(this, "请输入会员卡号！", "", false);
                return;
            }
            List<vip_infoResult> vips = bizVipInfo.GetVipInfos(no);
            if (vips.Count == 0)
            {
                MessageBoxEx.Show(this, "会员不存在！", "", false);
                txtVipNo.SelectAll();
                return;
            }
            vipNo = vips[0].vip_no;
            lblVipName.Text = "会员：" + vips[0].vip_name;
            ShowStor(true);
        }

        private void ShowStor(bool isShowEmpty)
        {
            dgvStor.Rows.Clear();
            storList = bizVipInfo.GetVipStorList(new vip_storlistParam { softid = SysPara.softid, vip_no = vipNo, itemId = 0 });
            storList.RemoveAll(p => p.surplus_qty <= 0);
            foreach (vip_storlistResult item in storList)
            {
                dgvStor.Rows.Add(item.item_subno, item.item_name, BizCommon.FormatQty(item.surplus_qty), 0);
            }
            if (storList.Count == 0 && isShowEmpty) MessageBoxEx.Show(this, "不存在当前会员可取货数据,请确认!", "", false);
        }

        private void btnOut_Click(object sender, EventArgs e)
        {
            dgvStor.EndEdit();
            List<vip_storlistParam> outList = new List<vip_storlistParam>();
            for (int i = 0; i < storList.Count; i++)
            {
                decimal qty = Utils.ToDecimal(dgvStor.Rows[i].Cells["out_qty"].Value);
                if (qty <= 0) continue;
                if (qty > storList[i].surplus_qty)
                {
                    MessageBoxEx.Show(this, storList[i].item_name + " 取货数量不能大于剩余数量！", "", false);
                    return;
                }
                outList.Add(new vip_storlistParam
                {
                    softid = SysPara.softid,
                    vip_no = vipNo,
                    itemId = storList[i].item_id,
                    oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"),
                    branch_no = SysPara.StockNo,
                    qty = qty,
                    memo = "",
                    operid = SysPara.operId,
                    sale_man = ""
                });
            }
            if (outList.Count == 0)
            {
                MessageBoxEx.Show(this, "请输入取货数量！", "", false);
                return;
            }
            foreach (vip_storlistParam param in outList)
            {
                Result ret = bizVipInfo.VipStoreageOutAddSaleMan(param);
                if (!ret.bResult)
                {
                    MessageBoxEx.Show(this, vipNo + " 会员取货失败！" + ret.errMsg, "", false);
                    ShowStor(false);
                    return;
                }
                BizLog.AddLog(new pos_log
                {
                    oper_type = Utils.ToStringEx(OperType.VipStTakeGood),
                    item_id = param.itemId,
                    oper_txt = "会员" + vipNo + "取货数量为：" + param.qty.ToString()
                });
            }
            MessageBoxEx.Show(this, vipNo + " 会员取货成功！", "", false);
            ShowStor(false);
        }

        private void txtVipNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) btnQuery_Click(sender, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }

        protected override void KeyEsc()
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            Label lblVipNo = new Label() { Text = "会员卡号：", Location = new Point(10, 14), Size = new Size(80, 24), TextAlign = ContentAlignment.MiddleRight };
            txtVipNo = new TextBox() { Name = "txtVipNo", Location = new Point(95, 12), Size = new Size(240, 26), Font = new Font("微软雅黑", 11F) };
            btnQuery = new Button() { Name = "btnQuery", Text = "查询", Location = new Point(345, 8), Size = new Size(90, 34) };
            lblVipName = new Label() { Location = new Point(445, 14), Size = new Size(185, 24) };
            dgvStor = new DataGridView()
            {
                Location = new Point(10, 50),
                Size = new Size(620, 300),
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                BackgroundColor = Color.White,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            dgvStor.Columns.Add("item_subno", "货号");
            dgvStor.Columns.Add("item_name", "商品名称");
            dgvStor.Columns.Add("surplus_qty", "剩余数量");
            dgvStor.Columns.Add("out_qty", "取货数量");
            for (int i = 0; i < 3; i++) dgvStor.Columns[i].ReadOnly = true;
            btnOut = new Button() { Name = "btnOut", Text = "取货", Location = new Point(420, 360), Size = new Size(100, 36) };
            btnClose = new Button() { Name = "btnClose", Text = "关闭(Esc)", Location = new Point(530, 360), Size = new Size(100, 36) };
            txtVipNo.KeyDown += new KeyEventHandler(txtVipNo_KeyDown);
            btnQuery.Click += new EventHandler(btnQuery_Click);
            btnOut.Click += new EventHandler(btnOut_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.AddRange(new Control[] { lblVipNo, txtVipNo, btnQuery, lblVipName, dgvStor, btnOut, btnClose });
            this.ClientSize = new Size(640, 406);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmVipStorOut";
            this.Text = "会员寄存取货";
        }
    }
}
