using System;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// The member screens' type and area combos (FrmVipInfo, FrmVipInfoNew): they list this shop's
    /// member types / areas from Down.pos, and the type and area saved with the last new member
    /// (SetCacheVipTypeNo, SetCacheVipBranchNo) come up selected.
    /// </summary>
    [Collection("PosData")]
    public class VipInfoTests : PosDataTest
    {
        [Fact]
        public void TypeAndAreaCombos_ListThisShopsRows_AndSelectTheLastSaved()
        {
            SysPara.softid = 7;
            Exec(DbOperate.Down,
                "create table vip_typeinfo(softid int, viptype_no varchar(20), viptype_name varchar(50), is_integral char(1), is_spare char(1))",
                "insert into vip_typeinfo values(7,'01','normal','1','0'),(7,'02','gold','1','1'),(8,'03','other','0','0')",
                "create table vip_branchlimit_master(softid int, viparea_no varchar(20), viparea_name varchar(50))",
                "insert into vip_branchlimit_master values(7,'A1','north'),(8,'B1','south')");
            BizVipInfo biz = new BizVipInfo();
            biz.SetCacheVipTypeNo("02");
            biz.SetCacheVipBranchNo("A1");

            using (Form form = new Form())
            {
                ComboBox cmbType = new ComboBox();
                ComboBox cmbArea = new ComboBox();
                form.Controls.Add(cmbType);
                form.Controls.Add(cmbArea);
                biz.SelectVipType(7, cmbType);
                biz.SelectVipBranchLimit(cmbArea);

                Assert.Equal(2, cmbType.Items.Count);
                Assert.Equal("02", cmbType.SelectedValue);
                Assert.Equal(2, cmbArea.Items.Count);   // 全部 and this shop's area
                Assert.Equal("A1", cmbArea.SelectedValue);
            }
        }

        /// <summary>
        /// 会员资料's credit limit (FrmVipInfoNew.txtCredit) takes two decimals: a third digit typed
        /// after them is refused, while a limit loaded as 100.00 can still be typed over once selected.
        /// </summary>
        [Fact]
        public void CreditLimit_RefusesAThirdDecimal_ButTakesANewAmountOverTheSelection()
        {
            using (FrmVipInfoNew frm = new FrmVipInfoNew())
            {
                TextBox credit = (TextBox)frm.Controls.Find("txtCredit", true)[0];
                credit.Text = "100.00";
                Func<char, bool> refused = key =>
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(key);
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(credit, new object[] { e });
                    return e.Handled;
                };

                credit.SelectAll();
                Assert.False(refused('5'));
                credit.Select(credit.Text.Length, 0);
                Assert.True(refused('5'));
            }
        }
    }
}
