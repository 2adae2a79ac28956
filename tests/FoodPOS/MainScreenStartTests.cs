using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS;
using MILELOR.Food.POS.Device;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The restaurant main screen (FrmMain) as the login opens it: its start-up places the desk,
    /// sale and pay panels, the menu bar and the cart, opens on the desk view and registers the
    /// sold-out checks the order screens call. Its desk, menu and settings reads go to the Food POS
    /// server; the shared hooks it sets are put back afterwards.
    /// </summary>
    [Collection("Food POS server")]
    public class MainScreenStartTests : IDisposable
    {
        private readonly StaticDelegate.StaCheckItemNothing oldCheck = StaticDelegate._StaCheckItemNothing;
        private readonly StaticDelegate.StaTCCheckItemNothing oldTCCheck = StaticDelegate._StaTCCheckItemNothing;
        private readonly StaticDelegate.InitPortMachine oldInitPort = StaticDelegate._InitPortMachine;
        private readonly StaticDelegate.AutomaticOrderDelegate oldAutoOrder = StaticDelegate._AutomaticOrderDlg;
        private readonly StaticDelegate.GetSheetNo oldSheetNo = StaticDelegate._GetSheetNo;
        private readonly Dictionary<string, List<NewPrintTmplate>> oldBills = NewStaPrint.DicBillOfAccounts;
        private readonly Dictionary<string, List<NewPrintTmplate>> oldPres = NewStaPrint.DicPreplayTheBill;

        public void Dispose()
        {
            StaticDelegate._StaCheckItemNothing = oldCheck;
            StaticDelegate._StaTCCheckItemNothing = oldTCCheck;
            StaticDelegate._InitPortMachine = oldInitPort;
            StaticDelegate._AutomaticOrderDlg = oldAutoOrder;
            StaticDelegate._GetSheetNo = oldSheetNo;
            NewStaPrint.DicBillOfAccounts = oldBills;
            NewStaPrint.DicPreplayTheBill = oldPres;
        }

        [Fact]
        public void Start_up_places_the_panels_and_registers_the_sold_out_check()
        {
            StaticDelegate._StaCheckItemNothing = null;
            StaticDelegate._StaTCCheckItemNothing = null;
            using (FrmMain main = new FrmMain())
            {
                main.Show();
                Control right = main.Controls["pnlRight"];
                Assert.IsType<UCtrlDesk>(right.Controls["uCtrlDesk"]);
                Assert.IsType<UCtrlSale>(right.Controls["uCtrlSale"]);
                Assert.IsType<UCtrlPayNew>(right.Controls["uCtrlPay"]);
                Assert.IsType<UCtrlMenu>(main.Controls["pnlMenu"].Controls["uCtrlMenu"]);
                Assert.Single(main.Controls["pnlSaleDetail"].Controls.OfType<UCtrlShoppingCart>());
                Assert.True(right.Controls["uCtrlDesk"].Visible); // it opens on the desk view
                Assert.False(right.Controls["uCtrlPay"].Visible);
                Assert.NotNull(StaticDelegate._StaCheckItemNothing);
                Assert.NotNull(StaticDelegate._StaTCCheckItemNothing);
                main.Close();
            }
        }
    }
}
