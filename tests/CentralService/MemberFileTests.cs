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
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.FoodPOS.ScreenSteps;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// The member screens' jobs against the replacement, each as its screen sends it through 036: 003 FrmVipQuery's card
    /// or phone query, 042 FrmVipStorInsNew's and FrmVipStorOut's stored goods, the member file (FrmVipInfoNew's debt
    /// label and mobile check, its 编辑 and 保存, FrmVipCardSet's card, FrmModifyVipPwd), a top-up's and FrmVipRePay's repayment
    /// of debts, FrmVipIntegral's and
    /// FrmVipIntegChangeCash's points, and FrmGiftToken's vouchers, which 075's pay screen then lists for the member.
    /// </summary>
    [Collection("PosData")]
    public class MemberFileTests : CloudTerminal
    {
        public MemberFileTests()
        {
            CentralServer.Company(9151);
            CentralServer.Sql(
                "delete from vip_info where softid=9151", "delete from vip_flow where softid=9151", "delete from vip_storage where softid=9151", "delete from rp_vipdebt where softid=9151",
                "insert into vip_info(softid,vip_no,vipin_id,vip_name,vip_mobile,viptype_no,is_spare,spare_amt,vip_integral) values(9151,'V001','C001','张三','13800000001','01','1',50,10)",
                "insert into vip_info(softid,vip_no,vip_name,vip_mobile,viptype_no) values(9151,'V002','李四','13800000002','01')",
                "insert or replace into bi_item(softid,item_id,item_subno,item_barcode,item_name,unit_no,sale_prc) values(9151,12,'A12','6900000000012','面包','个',7.5)");
            Assert.True(Login(9151, "1002", "123").bResult);
        }

        /// <summary>The screen run with the till's settings as they come new (Config.xml kept).</summary>
        private static void RunScreen(ScreenSteps steps, Func<Form> open, SetupSet setup = null)
        {
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(setup ?? new SetupSet());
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
        public void VipQuery_ByCardAndByPhone_FindsTheMember()
        {
            foreach (string input in new[] { "C001", "13800000001" })
            {
                Result found = new BizVipInfo().Select(new SechParam { querType = "vip", querValue = input });

                Assert.True(found.bResult, found.errMsg);
                Assert.Equal("V001", Assert.Single(JsonHelp.ToObject<List<vip_infoResult>>(found.oResult.ToStringEx())).vip_no);
            }
        }

        [Fact]
        public void StoredGoods_TwoStoredFromASale_OneTakenOut()
        {
            BizVipInfo biz = new BizVipInfo();
            vip_storlistParam sheet = new vip_storlistParam { softid = 9151, vip_no = "V001", sheet_no = "00017526010100001", branch_no = "0001", operid = "1002" };
            Assert.Empty(JsonHelp.ToObject<List<vip_storlistResult>>(biz.SelectVipInsNums(sheet).oResult.ToStringEx()));
            foreach (var line in new[] { new { item = 11, qty = 2M }, new { item = 12, qty = 1M } })
                Assert.True(biz.VipStoreageInsAddSaleMan(new vip_storlistParam { softid = 9151, vip_no = "V001", itemId = line.item, sheet_no = sheet.sheet_no,
                    oper_date = "2026-01-01 10:00:01.000", branch_no = "0001", qty = line.qty, memo = "", operid = "1002", sale_man = "" }).bResult);

            Result taken = biz.VipStoreageOutAddSaleMan(new vip_storlistParam { softid = 9151, vip_no = "V001", itemId = 11, oper_date = "2026-01-02 10:00:00.000",
                branch_no = "0001", qty = 1, memo = "", operid = "1002", sale_man = "" });
            Result tooMany = biz.VipStoreageOutAddSaleMan(new vip_storlistParam { softid = 9151, vip_no = "V001", itemId = 12, qty = 2, operid = "1002" });

            Assert.True(taken.bResult, taken.errMsg);
            Assert.False(tooMany.bResult);
            Assert.Equal("11:A11:矿泉水:2:1:1,12:A12:面包:1:0:1", string.Join(",", biz.GetVipStorList(new vip_storlistParam { softid = 9151, vip_no = "V001", itemId = 0 })
                .Select(s => s.item_id + ":" + s.item_subno + ":" + s.item_name + ":" + s.qty.ToString("0") + ":" + s.out_qty.ToString("0") + ":" + s.surplus_qty.ToString("0"))));
            Assert.Equal("11:2,12:1", string.Join(",", JsonHelp.ToObject<List<vip_storlistResult>>(biz.SelectVipInsNums(sheet).oResult.ToStringEx())
                .OrderBy(s => s.item_id).Select(s => s.item_id + ":" + s.qty.ToString("0"))));
        }

        /// <summary>
        /// 会员存货 (FrmVipGoodsIn): an item scanned, stored (暂存), then scanned again: it is on the list to store again.
        /// </summary>
        [Fact]
        public void GoodsIn_ItemStoredThenScannedAgain_IsListedAgain()
        {
            Assert.True(new BizDownData().GetData(null, SysPara.svrAddr, SysPara.Key, "9151", "zip").bResult);
            vip_infoResult vip = new BizVipInfo().GetVipInfos("V001")[0];
            int listed = -1;
            Func<DataGridView> grid = () => Field<DataGridView>(Open("FrmVipGoodsIn"), "dgvUnSaved");
            Action scan = () =>
            {
                Form screen = Open("FrmVipGoodsIn");
                Control box = Field<Control>(screen, "txtBarcode");
                box.Text = "A12";
                screen.GetType().GetMethod("txtBarcode_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { box, new KeyEventArgs(Keys.Return) });
            };
            Action ok = () => Open("FrmVipGoodsInMemo").GetType().GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Open("FrmVipGoodsInMemo"), new object[] { null, EventArgs.Empty });
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            steps.Wait("the screen", () => Open("FrmVipGoodsIn") != null)
                .Do("扫 A12", scan).Wait("数量", () => Open("FrmVipGoodsInMemo") != null).Do("确定", ok)
                .Wait("the item listed", () => Open("FrmVipGoodsInMemo") == null && grid().Rows.Count == 1)
                .Do("暂存", () => Open("FrmVipGoodsIn").GetType().GetMethod("btnIns_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Open("FrmVipGoodsIn"), new object[] { null, EventArgs.Empty }))
                .Wait("stored", () => steps.Messages.Contains("V001 会员暂存成功！"))
                .Do("扫 A12 again", scan).Wait("数量", () => Open("FrmVipGoodsInMemo") != null).Do("确定", ok)
                .Wait("the dialog closed", () => Open("FrmVipGoodsInMemo") == null)
                .Do("the list", () => listed = grid().Rows.Count);
            RunScreen(steps, () => new FrmVipGoodsIn(vip), new SetupSet { setupOpSet = new SetupOpSet { VipInsPNum = 0 } });

            Assert.Equal(1, listed);
        }

        /// <summary>A card request as FrmVipCardSet sends it (StopCard, SupplementVipCardNo): the service's own Result.</summary>
        private static Result Card(Condition condition, vip_cardParam param)
        {
            string request = IOEDString.Request(JsonHelp.ToString<vip_cardParam>(param), SysPara.Key.Substring(0, 8));
            Result res = PosProxy.NetRequest(condition, request, HashEncode.GetMD5(request), SysPara.Key);
            Assert.True(res.bResult, res.errMsg);
            return JsonHelp.ToObject<Result>(res.oResult.ToStringEx());
        }

        [Fact]
        public void MemberFile_MobileCardAndPassword_ChangeTheMemberInTheStore()
        {
            BizVipInfo biz = new BizVipInfo();
            Assert.True(biz.VipExistMobile("13800000002", "V001"));
            Assert.False(biz.VipExistMobile("13800000001", "V001"));

            Result made = Card(Condition.Supplement_VipCardNo, new vip_cardParam { softid = 9151, branch_no = "0001", oper_id = "1002", vip_no = "V002", card_no = "C002", orgcard_no = "", oper_type = "84", oper_txt = "发放新卡,新卡号：C002" });
            Result taken = Card(Condition.Supplement_VipCardNo, new vip_cardParam { softid = 9151, vip_no = "V002", card_no = "C001", oper_type = "84" });
            Result lost = Card(Condition.Get_VipCardFlow, new vip_cardParam { softid = 9151, branch_no = "0001", oper_id = "1002", oper_type = "85", vip_no = "V001", card_no = "C001" });
            Result pwd = biz.UpdateVipPwd("V002", "8888");

            Assert.True(made.bResult, made.errMsg);
            Assert.False(taken.bResult);
            Assert.True(lost.bResult, lost.errMsg);
            Assert.True(pwd.bResult, pwd.errMsg);
            Assert.Equal("V002", Assert.Single(JsonHelp.ToObject<List<vip_infoResult>>(biz.Select(new SechParam { querType = "vip", querValue = "C002" }).oResult.ToStringEx())).vip_no);
            Assert.Empty(JsonHelp.ToObject<List<vip_infoResult>>(biz.Select(new SechParam { querType = "vip", querValue = "C001" }).oResult.ToStringEx()));
            Assert.Equal(HashEncode.DePwd("8888"), Column(CentralServer.Query("select vip_pass from vip_info where softid=9151 and vip_no='V002'"), "vip_pass"));
            Assert.Equal("84,85", Column(CentralServer.Query("select flow_type from vip_flow where softid=9151 order by flow_id"), "flow_type"));
        }

        [Fact]
        public void Debts_ShownThenRepaidOldestFirst()
        {
            CentralServer.Sql("insert into rp_vipdebt(softid,vip_no,sheet_no,oper_date,debt_amt,needpay_amt) values"
                + "(9151,'V001','S1','2026-01-01 10:00:00',20,20),(9151,'V001','S2','2026-01-02 10:00:00',25,25)");
            BizVipInfo biz = new BizVipInfo();
            Assert.Equal(45M, Utils.ToDecimal(biz.SelectVipDebt(new rp_vipdebtParam { vip_no = "V001" }).oResult));

            Result repaid = biz.VipRePayment(new rp_vipdebtParam { softid = 9151, vip_no = "V001", settle_amt = 30 });
            Result tooMuch = biz.VipRePayment(new rp_vipdebtParam { softid = 9151, vip_no = "V001", settle_amt = 16 });

            Assert.True(repaid.bResult, repaid.errMsg);
            Assert.False(tooMuch.bResult);
            Result unsettled = new BizVipDebtSettle().GetUnsettledVipDebt(new rp_vipdebtParam { vip_no = "V001", startDate = "2026-01-01 00:00:00", endDate = "2026-12-31 23:59:59" });
            Assert.Equal("S2:15", string.Join(",", JsonHelp.ToObject<List<rp_vipdebtResult>>(unsettled.oResult.ToStringEx()).Select(d => d.sheet_no + ":" + d.needpay_amt.ToString("0"))));
            Result detail = biz.GetVipDebt("V001");
            VipDebtResult debts = JsonHelp.ToObject<VipDebtResult>(JsonHelp.ToObject<Result>(detail.oResult.ToStringEx()).oResult.ToStringEx());
            Assert.Equal(15M, debts.needpay_amt);
            Assert.Equal(10M, Assert.Single(debts.vipdebt).settle_amt);
        }

        /// <summary>
        /// 会员还款 on one 欠款明细 screen (FrmNeedpayDetail, 还款 opening FrmVipRePay, vipRePay one pay a request): 30 paid
        /// settles the oldest debt first, the screen refreshed shows the 15 still owed, which 免还 then clears; a repayment
        /// beyond the debt is refused with the message the screen shows.
        /// </summary>
        [Fact]
        public void RePay_PaidThenWaived_SettlesTheOldestDebtFirst()
        {
            CentralServer.Sql("insert into rp_vipdebt(softid,vip_no,sheet_no,oper_date,debt_amt,needpay_amt) values"
                + "(9151,'V001','S1','2026-01-01 10:00:00',20,20),(9151,'V001','S2','2026-01-02 10:00:00',25,25)");
            Func<string, decimal, Result> rePay = (payType, amt) =>
            {
                Result res = new BizVipInfo().vipRePay(new VipDebtParam { softid = 9151, branchNo = "0001", vipNo = "V001", operId = "1002",
                    pay = new pos_pay { pay_way = "100", pay_type = payType, pay_amt = amt } });
                Assert.True(res.bResult, res.errMsg);
                Result repay = JsonHelp.ToObject<Result>(res.oResult.ToStringEx());
                Assert.True(repay.bResult, repay.errMsg);
                return JsonHelp.ToObject<Result>(repay.oResult.ToStringEx());
            };

            Func<Control> owed = () => Field<Control>(Open("FrmNeedpayDetail"), "lblNeedpayAmt");
            Action<string, string, object> call = (form, method, arg) => Open(form).GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Open(form), new[] { null, arg ?? EventArgs.Empty });
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            foreach (var pay in new[] { new { owed = "45.00", key = Keys.F2, amt = "30" }, new { owed = "15.00", key = Keys.F3, amt = "15" } })
                steps.Wait("owed " + pay.owed, () => owed() != null && owed().Text == pay.owed)
                    .Do("还款", () => call("FrmNeedpayDetail", "btnPay_Click", null))
                    .Wait("the repay screen", () => Open("FrmVipRePay") != null)
                    .Do(pay.key.ToString(), () => call("FrmVipRePay", "FrmVipRePay_KeyDown", new KeyEventArgs(pay.key)))
                    .Wait("the amount", () => Open("FrmVPayPrice") != null)
                    .Do(pay.amt + ", 确定", () => { Field<Control>(Open("FrmVPayPrice"), "txtPrice").Text = pay.amt; call("FrmVPayPrice", "btnOk_Click", null); });
            steps.Wait("owed 0.00", () => owed() != null && owed().Text == "0.00");
            RunScreen(steps, () => new FrmNeedpayDetail("V001"));
            Result tooMuch = rePay("00", 1);

            Assert.Equal(new[] { "还款成功", "还款成功" }, steps.Messages);
            Assert.False(tooMuch.bResult);
            Assert.Equal("还款金额必须大于0且不能大于欠款金额", tooMuch.errMsg);
            Assert.Equal("S1:20:0:0,S2:10:15:0", Column(CentralServer.Query("select sheet_no || ':' || cast(settle_amt as int) || ':' || cast(free_amt as int)"
                + " || ':' || cast(needpay_amt as int) as d from rp_vipdebt where softid=9151 order by sheet_no"), "d"));
        }

        /// <summary>
        /// 会员资料 (FrmVipInfoNew): a member the back office put in (its sex and points flag filled, as README says; its
        /// type downloaded) is looked up, 编辑, given a new mobile and 保存: the save finishes (保存成功) and the store holds the change.
        /// </summary>
        [Fact]
        public void MemberFile_EditedAndSavedOnTheScreen_Finishes()
        {
            CentralServer.Sql("update vip_info set vip_sex='1', is_integral='1' where softid=9151 and vip_no='V002'",
                "insert or replace into vip_typeinfo(softid,viptype_no,viptype_name,is_integral,is_spare) values(9151,'01','普通会员','1','1')",
                "insert or ignore into cm_trans(softid,table_id) values(-1,'vip_typeinfo')");
            Assert.True(new BizDownData().GetData(null, SysPara.svrAddr, SysPara.Key, "9151", "zip").bResult);
            string grant = SysPara.sGrant;
            SysPara.sGrant = "AT";
            SysPara.DealNo = "D0001";
            Action<string> click = name => Open("FrmVipInfoNew").GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Open("FrmVipInfoNew"), new object[] { null, EventArgs.Empty });
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            steps.Wait("the screen", () => Open("FrmVipInfoNew") != null)
                .Do("查询 V002", () => { Field<Control>(Open("FrmVipInfoNew"), "txtQuery").Text = "V002"; click("btnQuery_Click"); })
                .Wait("the member shown", () => Field<Control>(Open("FrmVipInfoNew"), "txtVipNo").Text == "V002")
                .Do("编辑", () => click("btnEdit_Click"))
                .Do("a new mobile, 保存", () => { Field<Control>(Open("FrmVipInfoNew"), "txtVipMobile").Text = "13800000009"; click("btnSave_Click"); })
                .Wait("saved", () => steps.Messages.Contains("保存成功"));
            try
            {
                RunScreen(steps, () => new FrmVipInfoNew());
            }
            finally
            {
                SysPara.sGrant = grant;
            }

            Assert.Equal("13800000009", Column(CentralServer.Query("select vip_mobile from vip_info where softid=9151 and vip_no='V002'"), "vip_mobile"));
        }

        /// <summary>
        /// 会员资料 (FrmVipInfo): a member with a card, found by the card, 编辑, given a new mobile and 保存: the screen
        /// looks the saved member up again by its card, as after 新增, and shows it (not 没有此会员信息 and a cleared screen).
        /// </summary>
        [Fact]
        public void MemberWithCard_EditedAndSavedOnTheScreen_IsShownAgain()
        {
            CentralServer.Sql("update vip_info set vip_sex='1', is_integral='1' where softid=9151 and vip_no='V001'",
                "insert or replace into vip_typeinfo(softid,viptype_no,viptype_name,is_integral,is_spare) values(9151,'01','普通会员','1','1')",
                "insert or ignore into cm_trans(softid,table_id) values(-1,'vip_typeinfo')");
            Assert.True(new BizDownData().GetData(null, SysPara.svrAddr, SysPara.Key, "9151", "zip").bResult);
            string grant = SysPara.sGrant;
            SysPara.sGrant = "AT";
            SysPara.DealNo = "D0001";
            string shown = null;
            Action<string> click = name => Open("FrmVipInfo").GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Open("FrmVipInfo"), new object[] { null, EventArgs.Empty });
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            steps.Wait("the screen", () => Open("FrmVipInfo") != null)
                .Do("查询 C001", () => { Field<Control>(Open("FrmVipInfo"), "txtQuery").Text = "C001"; click("btnQuery_Click"); })
                .Wait("the member shown", () => Field<Control>(Open("FrmVipInfo"), "txtVipNo").Text == "V001")
                .Do("编辑", () => click("btnEdit_Click"))
                .Do("a new mobile, 保存", () => { Field<Control>(Open("FrmVipInfo"), "txtVipMobile").Text = "13800000009"; click("btnSave_Click"); })
                .Wait("saved and looked up again", () => steps.Messages.Contains("保存成功")
                    && Field<vip_infoResult>(Open("FrmVipInfo"), "objVipInfo")?.vip_mobile != "13800000001")
                .Do("the member on the screen", () => shown = Field<Control>(Open("FrmVipInfo"), "txtVipNo").Text);
            try
            {
                RunScreen(steps, () => new FrmVipInfo());
            }
            finally
            {
                SysPara.sGrant = grant;
            }

            Assert.Equal("V001", shown);
            Assert.DoesNotContain("没有此会员信息", steps.Messages);
        }

        [Fact]
        public void Points_AddedThenTurnedIntoStoredValue()
        {
            CentralServer.Sql("insert or replace into vip_retu(softid,viptype_no,retu_type,start_integral,retu_rate) values(9151,'01','00',10,0.5)");
            BizVipInfo biz = new BizVipInfo();

            Result added = biz.WriteVipFlow(new vip_flowParam { softid = 9151, vip_no = "V001", branch_no = "0001", oper_id = "1002", oper_date = System.DateTime.Now, oper_type = "10", vip_integral = 20, oper_txt = "" });
            vip_retuResult rule = biz.GetVipRetu("01");
            Result cash = biz.IntegralChangeCash(new vip_flowParam { softid = 9151, vip_no = "V001", branch_no = "0001", oper_id = "1002", oper_date = System.DateTime.Now,
                oper_type = "70", spare_cash = 20 * rule.retu_rate, vip_integral = -20, oper_txt = "会员V001，20积分转10储值," });
            Result tooMany = biz.IntegralChangeCash(new vip_flowParam { softid = 9151, vip_no = "V001", oper_type = "70", spare_cash = 10, vip_integral = -20 });

            Assert.True(added.bResult, added.errMsg);
            Assert.Equal(10M, rule.start_integral);
            Assert.True(cash.bResult, cash.errMsg);
            Assert.False(tooMany.bResult);
            vip_infoResult vip = Assert.Single(biz.GetVipInfos("V001"));
            Assert.Equal(10M, vip.vip_integral);
            Assert.Equal(60M, vip.spare_amt);
        }

        [Fact]
        public void Vouchers_ScannedAndIssued_ThenListedForTheMembersPay()
        {
            CentralServer.Sql("delete from vip_token where softid=9151",
                "insert into vip_token(softid,card_id,cp_name,cp_barcode,cp_value,card_status,end_date) values"
                + "(9151,'T1','十元券','TK01',10,'4','2099-12-31'),(9151,'T2','五元券','TK02',5,'4','2099-12-31')");
            BizGiftToken biz = new BizGiftToken();

            Result scanned = biz.GetGiftTokenList(new vip_tokenParam { softid = 9151, cp_barcode = "TK01" });
            List<vip_tokenResult> tokens = JsonHelp.ToObject<List<vip_tokenResult>>(scanned.oResult.ToStringEx());
            Result issued = biz.UpdateTokenInfo(new vip_tokenParam { softid = 9151, updateType = 0, vip_no = "V001", card_ids = string.Join(",", tokens.Select(t => "'" + t.card_id + "'")),
                pub_man = "1002", publish_branch = "0001", pub_time = "2026-01-01 10:00:00" });

            Assert.Equal("T1", Assert.Single(tokens).card_id);
            Assert.True(issued.bResult, issued.errMsg);
            Result payable = biz.GetGiftTokenList(new vip_tokenParam { softid = 9151, card_status = "'4','5','6'", branch_jg = "0001", vip_no = "V001" });
            vip_tokenResult token = Assert.Single(JsonHelp.ToObject<List<vip_tokenResult>>(payable.oResult.ToStringEx()));
            Assert.Equal(10M, token.cp_value);
            Assert.Equal("0001", token.publish_branch);
        }

        /// <summary>
        /// 礼券 on a sale without a member (064 FrmPayNew's and 055 FrmPay's 礼券 key hand FrmShoppingToken no list): a
        /// scanned voucher is looked up through the service and handed back; a used one is refused.
        /// </summary>
        [Fact]
        public void Voucher_ScannedOnASaleWithoutAMember_IsTaken()
        {
            CentralServer.Sql("delete from vip_token where softid=9151",
                "insert into vip_token(softid,card_id,cp_name,cp_barcode,cp_value,card_status,end_date) values"
                + "(9151,'T1','十元券','TK01',10,'4','2099-12-31'),(9151,'T3','十元券','TK03',10,'1','2099-12-31')");
            FrmShoppingToken form = null;
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            foreach (string no in new[] { "TK03", "TK01" })
                steps.Wait("the voucher screen", () => Open("FrmShoppingToken") != null)
                    .Do("scan " + no, () =>
                    {
                        Control box = Field<Control>(Open("FrmShoppingToken"), "txtTokenNo");
                        box.Text = no;
                        typeof(FrmShoppingToken).GetMethod("txtTokenNo_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Open("FrmShoppingToken"), new object[] { box, new KeyEventArgs(Keys.Enter) });
                    });
            RunScreen(steps, () => form = new FrmShoppingToken(null, new List<vip_tokenResult>(), new List<string>()) { orderAmt = 12.5M });

            Assert.Equal(new[] { "礼券不存在或不可用" }, steps.Messages);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("T1", form.token.card_id);
            Assert.Equal(10M, form.chgAmt);
        }

        /// <summary>A member sale (or return) of 12.50 paid by one pay, saved as a till saves it: up to the member service first.</summary>
        private static Result SaveSale(string sheet, string payWay, string cardNo, decimal amount, string orgSheet = null)
        {
            string sheetNo = "000175" + DateTime.Now.ToString("yyMMdd") + sheet, now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            SysPara.Jh = "75";
            pos_master master = new pos_master { softid = "9151", sheet_no = sheetNo, branch_no = "0001", oper_date = now, oper_id = "1002", jh_no = "75", sheet_type = "11",
                vip_no = "V001", org_amt = amount, real_amt = amount, pay_amt = amount, ret_flag = amount < 0 ? "1" : "0", org_sheet = orgSheet == null ? null : "000175" + DateTime.Now.ToString("yyMMdd") + orgSheet };
            List<pos_detail> details = new List<pos_detail> { new pos_detail { softid = "9151", sheet_no = sheetNo, sheet_sort = 1, item_id = 12, item_name = "面包", sub_qty = amount / 7.5M, real_prc = 7.5M, real_amt = amount, oper_date = now, sell_way = "A" } };
            List<pos_pay> pays = new List<pos_pay> { new pos_pay { softid = "9151", sheet_no = sheetNo, sheet_sort = 1, oper_date = now, pay_way = payWay, card_no = cardNo, trade_no = cardNo, pay_amt = amount, pay_type = "01" } };
            return new BizSale().Add(master, details, pays, null, false);
        }

        [Fact]
        public void CreditSale_Uploaded_IsTheMembersDebt_TillReturned()
        {
            Assert.True(SaveSale("00021", "102", "V001", 15M).bResult);
            Result unsettled = new BizVipDebtSettle().GetUnsettledVipDebt(new rp_vipdebtParam { vip_no = "V001" });
            Assert.True(SaveSale("00022", "102", "V001", -15M, "00021").bResult);

            Assert.Equal("00021:15", string.Join(",", JsonHelp.ToObject<List<rp_vipdebtResult>>(unsettled.oResult.ToStringEx()).Select(d => d.sheet_no.Substring(12) + ":" + d.needpay_amt.ToString("0"))));
            Assert.Equal(0M, Utils.ToDecimal(new BizVipInfo().SelectVipDebt(new rp_vipdebtParam { vip_no = "V001" }).oResult));
        }

        /// <summary>
        /// The return of a sale paid by 会员挂账, on the pay screen in the mode 064's 退货 gives it (064 FrmPayNew, ReturnGds)
        /// with AllowReVipDebt on: 会员挂账 opens 042 FrmVipDebt on the negative amount, 确认 saves the return with a
        /// negative 102 pay, and the member owes nothing.
        /// </summary>
        [Fact]
        public void CreditSale_ReturnedOnThePayScreen_GoesBackOnTheMembersDebt()
        {
            CentralServer.Sql("update vip_info set can_credit='1', credit_amt=100 where softid=9151 and vip_no='V001'");
            Exec(DbOperate.Down, "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(9151,'100','人民币','1',1),(9151,'102','会员挂账','1',1)");
            Assert.True(SaveSale("00031", "102", "V001", 15M).bResult);
            string day = "000175" + DateTime.Now.ToString("yyMMdd");
            vip_infoResult vip = Assert.Single(new BizVipInfo().GetVipInfos("V001"));
            List<pos_detail> lines = new List<pos_detail> { new pos_detail { softid = "9151", sheet_no = day + "00032", sheet_sort = 1, item_id = 12, item_name = "面包", sub_qty = -2, org_prc = 7.5M,
                real_prc = 7.5M, org_amt = -15M, real_amt = -15M, sell_way = "A", vip_integral = 0 } };
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            steps.Wait("the pay screen", () => Open("FrmPayNew") != null)
                .Do("会员挂账", () => Open("FrmPayNew").GetType().GetMethod("btnvipDebt_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Open("FrmPayNew"), new object[] { null, EventArgs.Empty }))
                .Wait("the debt screen", () => Open("FrmVipDebt") != null)
                .Do("确认", () => typeof(FrmVipDebt).GetMethod("btnSure_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Open("FrmVipDebt"), new object[] { null, EventArgs.Empty }))
                .Wait("the return saved", () => Open("FrmPayNew") == null);

            RunScreen(steps, () => new MILELOR.Cloud.POS.FrmPayNew(SellWay.ReturnGds, vip) { SaleDetail = lines, payable = -15M, disPayable = -15M, SheetNo = day + "00032", OrgSheetNo = day + "00031",
                VipNo = "V001", ReMark = string.Empty, ScanBarcode = string.Empty, PosPay = new List<pos_pay>(), vip_no_history = string.Empty },
                new SetupSet { setupOpSet = new SetupOpSet { AllowReVipDebt = true } });

            Assert.Equal("102:-15.00", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) as p from pos_v_pay where sheet_no='" + day + "00032'"), "p"));
            Assert.Equal(0M, Utils.ToDecimal(new BizVipInfo().SelectVipDebt(new rp_vipdebtParam { vip_no = "V001" }).oResult));
        }

        [Fact]
        public void VoucherPay_Uploaded_UsesTheVoucher_TillReturned()
        {
            CentralServer.Sql("delete from vip_token where softid=9151",
                "insert into vip_token(softid,card_id,cp_name,cp_barcode,cp_value,card_status,end_date) values(9151,'T1','十元券','TK01',10,'4','2099-12-31')");
            Func<int> listed = () => JsonHelp.ToObject<List<vip_tokenResult>>(new BizGiftToken().GetGiftTokenList(new vip_tokenParam { softid = 9151, cp_barcode = "T1", card_status = "'4','5','6'" }).oResult.ToStringEx()).Count;

            Assert.True(SaveSale("00023", "101", "T1", 7.5M).bResult);
            Assert.Equal(0, listed());
            Assert.True(SaveSale("00024", "101", "T1", -7.5M, "00023").bResult);
            Assert.Equal(1, listed());
        }

        /// <summary>储值卡 paid by the member's card number (vipin_id), as 042 FrmPayScan hands it to 019/043.</summary>
        [Fact]
        public void StoredValuePay_ByCardNumber_IsCharged()
        {
            Result saved = SaveSale("00025", "200", "C001", 7.5M);

            Assert.True(saved.bResult, saved.errMsg);
            Assert.Equal("42.5", Column(CentralServer.Query("select cast(spare_amt as text) as amt from vip_info where softid=9151 and vip_no='V001'"), "amt"));
        }
    }
}
