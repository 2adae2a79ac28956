using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BackEnd.Tests.FoodPOS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.FoodPOS.ScreenSteps;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// A member looked up by the Cloud member screens (036 BizVipInfo) at the member address, and its stored value
    /// topped up as the top-up screen (042 FrmVipStoreNewNew.OpStore) sends it (insert_upd_vip_info_pay, the service's
    /// Viprecharge), and by cash on the screen itself.
    /// </summary>
    [Collection("PosData")]
    public class MemberTests : CloudTerminal
    {
        public MemberTests()
        {
            CentralServer.Company(9104);
            CentralServer.Sql("delete from vip_flow where softid=9104", "insert or replace into vip_info(softid,vip_no,vip_name,vip_mobile,viptype_no,is_spare,spare_amt,vip_integral) values(9104,'V001','张三','13800000001','01','1',50,10)");
            Assert.True(Login(9104, "1002", "123").bResult);
        }

        /// <summary>The request of OpStore for one top-up (jiajian_type 0) or take-off (1).</summary>
        private static Result Recharge(int operType, decimal cash, decimal give)
        {
            vip_infoResult vip = new vip_infoResult
            {
                softid = SysPara.softid, vip_no = "V001", branch_no = SysPara.BranchNo, pub_branch = SysPara.BranchNo, oper_id = SysPara.operId,
                jiajian_type = operType, add_cash = cash, give_amt = give, pay_way = "100", pay_way_name = "现金", vip_integral = 0,
                add_memo = "会员V001储值加减" + cash, deal_no = SysPara.DealNo, operDate = System.DateTime.Now
            };
            string encrypt = IOEDString.Request(JsonHelp.ToString(vip), SysPara.Key.Substring(0, 8));
            Result ret = PosProxy.NetRequest(Condition.insert_upd_vip_info_pay, encrypt, HashEncode.GetMD5(encrypt), SysPara.Key);
            Assert.True(ret.bResult, ret.errMsg);
            return JsonHelp.ToObject<Result>(ret.oResult.ToStringEx());
        }

        /// <summary>The screen run with the till's settings as they come new (Config.xml kept).</summary>
        private static void RunScreen(ScreenSteps steps, Func<Form> open)
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet());
            SysPara.RefreshSetup();
            try
            {
                steps.Run(open, 90);
            }
            finally
            {
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            }
        }

        [Fact]
        public void Member_LookedUpAndToppedUp()
        {
            List<vip_infoResult> found = new BizVipInfo().GetVipInfosQuery("13800000001");
            Assert.Equal("张三", Assert.Single(found).vip_name);
            Assert.Equal(50M, found[0].spare_amt);

            Result topUp = Recharge(0, 30M, 5M);

            Assert.True(topUp.bResult, topUp.errMsg);
            Assert.Equal(85M, Assert.Single(new BizVipInfo().GetVipInfos("V001")).spare_amt);
            Assert.Equal("CZ", Column(CentralServer.Query("select flow_type from vip_flow where softid=9104 and vip_no='V001'"), "flow_type"));
        }

        /// <summary>
        /// The top-up screen offers the pay ways the till downloaded: 30 by cash, confirmed, reaches the member in the
        /// store.
        /// </summary>
        [Fact]
        public void TopUp_ByCashOnTheScreen_ReachesTheStore()
        {
            CentralServer.Sql("insert or replace into bi_payinfo(softid,pay_way,pay_name,display_flag,is_system) values(9104,'100','现金','1','1')",
                "insert or ignore into cm_trans(softid,table_id) values(-1,'bi_payinfo')");
            Assert.True(new BizDownData().GetData(null, SysPara.svrAddr, SysPara.Key, "9104", "zip").bResult);
            vip_infoResult vip = Assert.Single(new BizVipInfo().GetVipInfos("V001"));
            SysPara.VPayInfo = BizPay.GetPayInfo();
            Func<Form> question = () => Application.OpenForms.OfType<FrmMessage3>().FirstOrDefault(f => f.Visible && f.msg.StartsWith("您确定"));
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 && f != question() ? ((FrmMessage3)f).msg : null };
            steps.Wait("the screen", () => Open("FrmVipStoreNewNew") != null)
                .Do("30, 确定", () =>
                {
                    Form screen = Open("FrmVipStoreNewNew");
                    Field<Control>(screen, "txtStore").Text = "30";
                    screen.GetType().GetMethod("btnOper_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, EventArgs.Empty });
                })
                .Wait("asked to confirm", () => question() != null)
                .Do("是", () => question().DialogResult = DialogResult.Yes)
                .Wait("the screen closed", () => Open("FrmVipStoreNewNew") == null);

            RunScreen(steps, () => new FrmVipStoreNewNew(vip));

            Assert.Contains("加减储值成功！", steps.Messages);
            Assert.Equal(80M, Assert.Single(new BizVipInfo().GetVipInfos("V001")).spare_amt);
            Assert.Equal("CZ:100", Column(CentralServer.Query("select flow_type || ':' || pay_way as f from vip_flow where softid=9104 and vip_no='V001'"), "f"));
        }

        /// <summary>
        /// 积分兑换 (042 FrmSoreExchange): the member's gifts listed from the store with their exchange unit (qty2), 2 of
        /// a gift of 10 points exchanged cost the member 20 points, once the member's password (042 FrmVipPwd) is given:
        /// a wrong one is refused.
        /// </summary>
        [Fact]
        public void ScoreExchange_OfTwoGifts_WithTheMembersPassword_CostsTheirPoints()
        {
            CentralServer.Sql("update vip_info set vip_status='01', vip_integral=30, vip_pass='" + HashEncode.DePwd("123") + "' where softid=9104 and vip_no='V001'", "update bi_item set sale_flag='1' where softid=9104",
                "insert or replace into pos_gift(softid,item_id,item_name,num,add_amt,qty,qty2,date_start,date_end) values(9104,11,'矿泉水',10,0,2,1,'2024-01-01 00:00:00','2099-12-31 00:00:00')");
            Assert.True(new BizDownData().GetData(null, SysPara.svrAddr, SysPara.Key, "9104", "zip").bResult);
            SysPara.VPayInfo = BizPay.GetPayInfo();
            Func<Form> question = () => Application.OpenForms.OfType<FrmMessage3>().FirstOrDefault(f => f.Visible && f.msg == "是否确定兑换礼品？");
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 && f != question() ? ((FrmMessage3)f).msg : null };
            steps.Wait("the gift listed", () => Open("FrmSoreExchange") != null && Field<Control>(Open("FrmSoreExchange"), "btnExchange").Enabled)
                .Do("兑换", () => Open("FrmSoreExchange").GetType().GetMethod("btnExchange_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Open("FrmSoreExchange"), new object[] { null, EventArgs.Empty }))
                .Wait("asked to confirm", () => question() != null)
                .Do("是", () => question().DialogResult = DialogResult.Yes);
            foreach (string pwd in new[] { "456", "123" })
                steps.Wait("the password asked", () => Open("FrmVipPwd") != null)
                    .Do("password " + pwd, () =>
                    {
                        Field<Control>(Open("FrmVipPwd"), "txtPwd").Text = pwd;
                        Open("FrmVipPwd").GetType().GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Open("FrmVipPwd"), new object[] { null, EventArgs.Empty });
                    });
            steps.Wait("exchanged", () => steps.Messages.Contains("礼品兑换成功！"));

            RunScreen(steps, () => new FrmSoreExchange("V001"));

            Assert.Equal("会员密码错误！", steps.Messages.First());
            Assert.Equal(10M, Assert.Single(new BizVipInfo().GetVipInfos("V001")).vip_integral);
        }

        /// <summary>
        /// 储值卡支付 (Ctrl+Y on 064's sale screens, 042 FrmInputVipNo): the member given by number with a wrong password is
        /// refused; with the right one the member is handed to the sale screen.
        /// </summary>
        [Fact]
        public void StoredValuePay_MemberWithPassword_WrongOneRefused_RightOneTaken()
        {
            CentralServer.Sql("update vip_info set vip_pass='" + HashEncode.DePwd("123") + "' where softid=9104 and vip_no='V001'");
            vip_infoResult taken = null;
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            foreach (string pwd in new[] { "456", "123" })
                steps.Wait("the screen", () => Open("FrmInputVipNo") != null)
                    .Do("V001, password " + pwd, () =>
                    {
                        Field<Control>(Open("FrmInputVipNo"), "txtVipNo").Text = "V001";
                        Field<Control>(Open("FrmInputVipNo"), "txtVipPwd").Text = pwd;
                        typeof(FrmInputVipNo).GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Open("FrmInputVipNo"), new object[] { null, EventArgs.Empty });
                    });

            RunScreen(steps, () =>
            {
                FrmInputVipNo form = new FrmInputVipNo();
                form.SetVipInfo += vip => taken = vip;
                return form;
            });

            Assert.Equal(new[] { "会员密码错误！" }, steps.Messages);
            Assert.Equal("V001", taken.vip_no);
        }

        /// <summary>
        /// 积分兑换 with two gifts listed: the first ticked by the screen, the second (20 points) ticked as a click on its
        /// 选择 box ticks it, the cell's edit committed as the grid commits it; both are exchanged, 30 points taken.
        /// </summary>
        [Fact]
        public void ScoreExchange_OfAGiftTickedByAClick_CountsItsPoints()
        {
            CentralServer.Sql("update vip_info set vip_status='01', vip_integral=100 where softid=9104 and vip_no='V001'",
                "insert or replace into bi_item(softid,item_id,item_subno,item_barcode,item_name,unit_no,sale_prc,in_prc,cls_no,item_status) values(9104,12,'A12','6900000000012','牛奶','盒',5,3,'01','1')",
                "update bi_item set sale_flag='1' where softid=9104",
                "insert or replace into pos_gift(softid,item_id,item_name,num,add_amt,qty,qty2,date_start,date_end) values(9104,11,'矿泉水',10,0,1,1,'2024-01-01 00:00:00','2099-12-31 00:00:00'),"
                    + "(9104,12,'牛奶',20,0,1,1,'2024-01-01 00:00:00','2099-12-31 00:00:00')");
            Assert.True(new BizDownData().GetData(null, SysPara.svrAddr, SysPara.Key, "9104", "zip").bResult);
            SysPara.VPayInfo = BizPay.GetPayInfo();
            Func<Form> question = () => Application.OpenForms.OfType<FrmMessage3>().FirstOrDefault(f => f.Visible && f.msg == "是否确定兑换礼品？");
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 && f != question() ? ((FrmMessage3)f).msg : null };
            steps.Wait("the gifts listed", () => Open("FrmSoreExchange") != null && Field<Control>(Open("FrmSoreExchange"), "btnExchange").Enabled)
                .Do("牛奶 ticked", () =>
                {
                    DataGridView gifts = Field<DataGridView>(Open("FrmSoreExchange"), "dgvGiftlist");
                    DataGridViewCell box = gifts.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["colGiftName"].Value == "牛奶").Cells["colCheck"];
                    gifts.CurrentCell = box;
                    typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gifts, new object[] { new DataGridViewCellEventArgs(box.ColumnIndex, box.RowIndex) });
                })
                .Do("兑换", () => Open("FrmSoreExchange").GetType().GetMethod("btnExchange_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Open("FrmSoreExchange"), new object[] { null, EventArgs.Empty }))
                .Wait("asked to confirm", () => question() != null)
                .Do("是", () => question().DialogResult = DialogResult.Yes)
                .Wait("exchanged", () => steps.Messages.Contains("礼品兑换成功！"));

            RunScreen(steps, () => new FrmSoreExchange("V001"));

            Assert.Equal(70M, Assert.Single(new BizVipInfo().GetVipInfos("V001")).vip_integral);
        }

        [Fact]
        public void TakeOff_MoreThanTheBalance_IsRefused()
        {
            Result takeOff = Recharge(1, 60M, 0M);

            Assert.False(takeOff.bResult);
            Assert.Equal("会员余额不足", takeOff.errMsg);
            Assert.Equal(50M, Assert.Single(new BizVipInfo().GetVipInfos("V001")).spare_amt);
        }
    }
}
