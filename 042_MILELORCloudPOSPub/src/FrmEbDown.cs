using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 条码秤下发 (the sale screens' 电子秤 menu): the weighed items of this branch (item_flag 01 or
    /// 02, DalItemInfo.GetWeighItemList) go to a label scale at the address given, through the
    /// scale model's own transfer (057's EB classes). Written from its callers (064 FrmMain family
    /// and FormMain's FrmMoreControll, 055, 043, 003); no part held it.
    /// </summary>
    public class FrmEbDown : FrmBase
    {
        private ComboBox cboType;
        private TextBox txtIp;
        private Label lblMsg;
        private Button btnDown;
        private Button btnClose;

        /// <summary>
        /// 秤型号 and its transfer of the items to the scale at an address
        /// </summary>
        private Dictionary<string, Func<string, List<EbObj>, Result>> ebTypes = new Dictionary<string, Func<string, List<EbObj>, Result>>();

        public FrmEbDown()
        {
            ebTypes.Add(EbType.DingJian.ToString(), (ip, objs) => new EBDingJian().TraData(ip, objs));
            ebTypes.Add(EbType.DingJian_LS6X.ToString(), (ip, objs) => new EBDingJian_Ls6x().TraData(ip, objs));
            ebTypes.Add(EbType.TuoLiDuo.ToString(), (ip, objs) => new EBTuoliduo().TraData(ip, objs));
            ebTypes.Add(EbType.TH_FBx.ToString(), (ip, objs) => new EBFbx().TraData(ip, objs, this.Handle));
            ebTypes.Add(EbType.YouSheng.ToString(), (ip, objs) => new EBYouSheng().TraData(ip, objs));
            ebTypes.Add(EbType.ShuHeng_BCS100.ToString(), (ip, objs) => new EBShuHeng().TraData(ip, objs));
            ebTypes.Add(EbType.XinBaDa_PLS30.ToString(), (ip, objs) => new EBXinBaDa().TraData(ip, objs));
            ebTypes.Add(EbType.SM_110New.ToString(), (ip, objs) => new EBSM_110New().TraData(ip, objs));
            ebTypes.Add(EbType.RongDaLabel.ToString(), (ip, objs) => new EBRongDaLabel().NetTraData(ip, objs));
            ebTypes.Add(EbType.RongDaLabel2.ToString(), (ip, objs) => new EBRongDaLabel2().NetTraData(ip, objs));
            ebTypes.Add(EbType.YiJiaYi_AI.ToString(), (ip, objs) => new EBYiJiaYiAi().NetTraData(ip, objs));
            InitializeComponent();
            cboType.Items.AddRange(new List<string>(ebTypes.Keys).ToArray());
            cboType.SelectedIndex = 0;
        }

        /// <summary>
        /// 称重商品 as the scales take them (PLU)
        /// </summary>
        private List<EbObj> GetEbObjs()
        {
            List<EbObj> objs = new List<EbObj>();
            DataTable dt = new DalItemInfo().GetWeighItemList();
            if (dt == null) return objs;
            foreach (DataRow row in dt.Rows)
            {
                objs.Add(new EbObj
                {
                    Item_SubNo = Utils.ToStringEx(row["item_subno"]),
                    Item_name = Utils.ToStringEx(row["item_name"]),
                    Item_Price = Utils.ToDecimal(row["sale_prc"]),
                    Item_Flag = Utils.ToStringEx(row["item_flag"]),
                    TypeCode = string.Empty,
                    PRCode = string.Empty,
                    HotKey = string.Empty,
                    Lable_type = "0",
                    Weight_Unit = string.Empty
                });
            }
            return objs;
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            string ip = txtIp.Text.Trim();
            if (string.IsNullOrEmpty(ip))
            {
                MessageBoxEx.Show(this, "请输入条码秤IP地址", "", false);
                txtIp.Focus();
                return;
            }
            List<EbObj> objs = GetEbObjs();
            if (objs.Count == 0)
            {
                MessageBoxEx.Show(this, "没有可下发的称重商品", "", false);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            Result result = null;
            try
            {
                result = ebTypes[cboType.Text](ip, objs);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmEbDown), ex);
                result = new Result { bResult = false, errMsg = ex.Message };
            }
            this.Cursor = Cursors.Default;
            lblMsg.Text = (result != null && result.bResult ? "下发成功：" : "下发失败：") + (result == null ? "" : result.errMsg);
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
            Label lblType = new Label() { Text = "秤型号：", Location = new Point(10, 20), Size = new Size(80, 24), TextAlign = ContentAlignment.MiddleRight };
            cboType = new ComboBox() { Name = "cboType", Location = new Point(95, 18), Size = new Size(240, 26), DropDownStyle = ComboBoxStyle.DropDownList };
            Label lblIp = new Label() { Text = "IP地址：", Location = new Point(10, 60), Size = new Size(80, 24), TextAlign = ContentAlignment.MiddleRight };
            txtIp = new TextBox() { Name = "txtIp", Location = new Point(95, 58), Size = new Size(240, 26) };
            lblMsg = new Label() { Location = new Point(10, 95), Size = new Size(330, 40), ForeColor = Color.Red };
            btnDown = new Button() { Name = "btnDown", Text = "下发", Location = new Point(125, 140), Size = new Size(100, 36) };
            btnClose = new Button() { Name = "btnClose", Text = "关闭(Esc)", Location = new Point(235, 140), Size = new Size(100, 36) };
            btnDown.Click += new EventHandler(btnDown_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.AddRange(new Control[] { lblType, cboType, lblIp, txtIp, lblMsg, btnDown, btnClose });
            this.ClientSize = new Size(350, 190);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "FrmEbDown";
            this.Text = "条码秤下发";
        }
    }
}
