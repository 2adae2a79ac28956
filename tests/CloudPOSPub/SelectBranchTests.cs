using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// Head office's branch picker (40 branches, so two pages): a code searched for from the
    /// second page is shown.
    /// </summary>
    [Collection("PosData")]
    public class SelectBranchTests : PosDataTest
    {
        [Fact]
        public void SearchFromTheSecondPage_ShowsTheBranchFound()
        {
            SysPara.softid = 1;
            SysPara.BranchNo = "0000";
            Exec(DbOperate.Down, "create table bi_branch(softid int, branch_no varchar(6), branch_name varchar(40), parent_no varchar(6), branch_addr varchar(40), branch_zip varchar(8), branch_tel varchar(20), branch_fax varchar(20), branch_man varchar(20), branch_email varchar(40), branch_status varchar(2), branch_type varchar(2))");
            Exec(DbOperate.Down, Enumerable.Range(1, 40).Select(i => $"insert into bi_branch(softid,branch_no,branch_name,branch_status) values(1,'{i:0000}','shop{i}','01')").ToArray());

            using (FrmSelectBranch frm = new FrmSelectBranch())
            {
                frm.Show();
                Application.DoEvents();
                GroupBox grid = (GroupBox)frm.Controls.Find("grpLst", true)[0];
                Assert.Equal(36, grid.Controls.Count);
                Call(frm, "uImgItemPage_ImgPgeNext");
                Assert.Equal(4, grid.Controls.Count);

                TextBox code = (TextBox)frm.Controls.Find("txtSaleMan", true)[0];
                code.Text = "0002";
                Call(frm, "txtSaleMan_KeyDown", code, new KeyEventArgs(Keys.Return));

                Assert.Equal("0002", grid.Controls.Cast<Control>().Single().Name);
            }
        }

        private static void Call(Form frm, string method, params object[] args)
        {
            frm.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, args);
        }
    }
}
