using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The keys of the main screen's 更多 (FrmDeskMore) that hide their modal screen while the next one is open (销售查询,
    /// 非营业收支's 现金收入): once that one closes, the screens behind answer again.
    /// </summary>
    public partial class TableJobTests
    {
        /// <summary>更多 opened while the main screen answers (a user's click reaches no disabled screen).</summary>
        private ScreenSteps More(ScreenSteps steps)
        {
            return steps
                .Wait("the main screen answering", () => main.Enabled)
                .Do("更多", () => ControlClick.Click(Main("btnMore")))
                .Wait("更多", () => ScreenSteps.Open("FrmDeskMore") != null);
        }

        private static void Press(string form, string button)
        {
            ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open(form), button));
        }

        [Fact]
        public void After_the_sale_query_closes_more_opens_again()
        {
            ScreenSteps run = More(More(new ScreenSteps())
                .Do("销售查询", () => Press("FrmDeskMore", "btnSaleQuery"))
                .Wait("the sale query, its bills read", () => ScreenSteps.Open("FrmSaleQuery") != null && ScreenSteps.Open("FrmSaleQuery").Enabled)
                .Do("close it", () => Close("FrmSaleQuery")));
            run.Run(() => main = new FrmMain());
        }

        /// <summary>
        /// 非营业收支 → 现金收入 opens the entry titled 营业外收入; 100 saved, 更多 answers and closes, and the main screen
        /// answers.
        /// </summary>
        [Fact]
        public void Cash_income_is_saved_and_the_main_screen_answers_after()
        {
            ScreenSteps.Sql("insert ignore into pos_otherpay(softid,flow_id,pay_name,pay_type) values(1,71,@p0,'5')", "杂项收入");
            string title = null;
            ScreenSteps run = More(new ScreenSteps())
                .Do("非营业收支", () => Press("FrmDeskMore", "buttonEx3"))
                .Wait("非营业收支", () => ScreenSteps.Open("FrmUnBusine") != null)
                .Do("现金收入", () => Press("FrmUnBusine", "btnIncome"))
                .Wait("the entry with its item", () => ScreenSteps.Open("FrmBalanceOfPay") != null && ScreenSteps.Field<ComboBox>(ScreenSteps.Open("FrmBalanceOfPay"), "cmbPayName").Items.Count > 0)
                .Do("100 saved", () =>
                {
                    title = ScreenSteps.Field<Control>(ScreenSteps.Open("FrmBalanceOfPay"), "lblTitle").Text;
                    ScreenSteps.Field<Control>(ScreenSteps.Open("FrmBalanceOfPay"), "txtAmt").Text = "100";
                    Press("FrmBalanceOfPay", "btnSave");
                })
                .Wait("the entry closed", () => ScreenSteps.Open("FrmBalanceOfPay") == null && ScreenSteps.Open("FrmUnBusine") == null)
                .Do("close 更多", () => Close("FrmDeskMore"))
                .Wait("the main screen answering", () => ScreenSteps.Open("FrmDeskMore") == null && main.Enabled);
            run.Run(() => main = new FrmMain());

            Assert.Equal(new[] { "保存成功" }, run.Messages);
            Assert.Equal("营业外收入", title);
            Assert.Equal(100m, ScreenSteps.Query("select pay_amt from pos_otherpay_flow where deal_no=@p0 and pay_type='5'", SysParam.DealNo).Rows[0][0].ToDecimal());
        }
    }
}
