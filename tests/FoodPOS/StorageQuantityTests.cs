using System.Windows.Forms;
using MILELOR.Food.POS.Storage;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The quantity dialog of the storage screens (FrmItemNum), which takes a decimal count: its limit, the quantity
    /// sold or left, holds for the count as typed.
    /// </summary>
    public class StorageQuantityTests
    {
        [Fact]
        public void A_decimal_count_above_the_quantity_sold_is_refused()
        {
            FrmItemNum dialog = null;
            ScreenSteps run = new ScreenSteps();
            run.Wait("the dialog", () => dialog.Visible && ScreenSteps.Field<Control>(dialog, "txtnum").Text == "2")
                .Do("type 2.4", () => ScreenSteps.Field<Control>(dialog, "txtnum").Text = "2.4")
                .Do("确定", () => ControlClick.Click(ScreenSteps.Field<Control>(dialog, "btnQD")))
                .Wait("the message", () => run.Messages.Count > 0);
            // The deposit screen opens it with the quantity sold as the limit.
            run.Run(() => dialog = new FrmItemNum("红酒", false) { num = 2 });

            Assert.Equal(new[] { "存储数量不能超过销售数量！" }, run.Messages);
            Assert.NotEqual(DialogResult.Yes, dialog.DialogResult);
            Assert.Equal(0m, dialog.Result);
        }
    }
}
