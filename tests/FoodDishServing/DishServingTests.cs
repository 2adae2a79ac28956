using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BackEnd.Tests.FoodKitchenPrint;
using MILELOR.Food.ControlEx;
using MILELOR.Food.DesignatedDishes;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodDishServing
{
    /// <summary>
    /// The dish-serving station (038 with its 066 BLL) against the local Food POS server: an
    /// operator logs in for the station's branch, and a dish of a table is marked served (划菜).
    /// </summary>
    /// <summary>
    /// The station's forms run modal message boxes on the test thread; this collection runs alone,
    /// after the others, so no other test's forms or server share the moment.
    /// </summary>
    [CollectionDefinition("Dish serving station", DisableParallelization = true)]
    public class DishServingStation
    {
    }

    [Collection("Dish serving station")]
    public class DishServingTests : IDisposable
    {
        private readonly LocalPosSrv server = new LocalPosSrv();
        private readonly List<string> messages = new List<string>();

        public DishServingTests()
        {
            SysParam.IsCloudModel = false;
        }

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// The station's operator logs in; one of another branch is refused, as is a wrong password
        /// (the server finds no operator).
        /// </summary>
        [Theory]
        [InlineData("0001", true, null)]
        [InlineData("0002", false, "操作员不属于划菜间机构0001")]
        [InlineData(null, false, "用户密码错误!")]
        public void AnOperatorLogsInOnlyForTheStationsBranch(string operBranch, bool loggedIn, string errMsg)
        {
            PageQueryResult<sys_operParam> found = new PageQueryResult<sys_operParam> { bResult = true, LstResult = new List<sys_operParam>() };
            if (operBranch != null)
                found.LstResult.Add(new sys_operParam { softid = 7, oper_id = "1001", branch_no = operBranch });
            server.Answers[pubQueryModel._100125] = JsonHelp.ToString(found);

            LoginUserResult result = Common.LocalLogin(new LoginUserParam { iSoftid = 7, sUserId = "1001", sUserPwd = "pw", sBranch_no = "0001" });

            Assert.Equal(loggedIn, result.bResult);
            if (!loggedIn)
                Assert.Equal(errMsg, result.errMsg);
            sys_operParam asked = JsonHelp.ToObject<sys_operParam>(server.Sent(pubQueryModel._100125).Single());
            Assert.Equal("1001", asked.oper_id);
            Assert.Equal("pw", asked.oper_pw);
        }

        /// <summary>
        /// Clicking the serve column of a dish in the table's list (FrmDeskInfo) sends the whole rest
        /// of the dish as served ("1"); a dish held back (叫起) is served only once the sheet is paid,
        /// and a dish already served has nothing left to serve.
        /// </summary>
        [Theory]
        [InlineData("0", 0, false, "划菜成功！")]
        [InlineData("1", 0, false, "当前菜品是叫起状态，不能划菜！")]
        [InlineData("1", 0, true, "划菜成功！")]
        [InlineData("0", 1, false, "当前菜品没有可划菜数量，不能划菜！")]
        public void ADishOfTheTableIsServed(string cookStatus, int servedQty, bool paid, string message)
        {
            server.Answer = (action, criteria) =>
                action == pubQueryModel.HCModel_pos_hcflow && JsonHelp.ToObject<pos_hcflow>(criteria).bizType == BizType.WIsPayUp
                    ? JsonHelp.ToString(new BizResult { bResult = true, oResult = paid })
                    : null;
            SysParam.operId = "1001";

            using (FrmDeskInfo desk = new FrmDeskInfo())
            {
                IntPtr handle = desk.Handle;
                desk.sheet_No = "S0001";
                List<pos_hcflow> dishes = new List<pos_hcflow>
                {
                    new pos_hcflow { hc_no = "H1", item_name = "KUNGPAO", sub_qty = 1m, hc_qty = servedQty, cook_status = cookStatus, po_time = DateTime.Now, man_nums = 2 }
                };
                typeof(FrmDeskInfo).GetMethod("BindposHcflow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(desk, new object[] { 1, dishes });

                CloseMessages(() => typeof(FrmDeskInfo).GetMethod("dataGridViewEx1_CellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(desk, new object[] { null, new DataGridViewCellEventArgs(9, 0) }));
            }

            Assert.Equal(message, messages.First());
            List<pos_hcflow> served = server.Sent(pubQueryModel.HCModel_pos_hcflow).Select(c => JsonHelp.ToObject<pos_hcflow>(c))
                .Where(c => c.bizType == BizType.WUpdate).ToList();
            if (message == "划菜成功！")
            {
                pos_hcflow sent = served.Single();
                Assert.Equal(new object[] { "H1", "S0001", 1m, "1", "1001" }, new object[] { sent.hc_no, sent.sheet_no, sent.bc_qty, sent.hc_status, sent.hc_oper });
            }
            else
                Assert.Empty(served);
        }

        /// <summary>
        /// Runs the action, then lets the form finish what it started (the list reloads on its own
        /// thread); each message box shown meanwhile is read and closed.
        /// </summary>
        private void CloseMessages(Action action)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (MessageBoxEx box in Application.OpenForms.OfType<MessageBoxEx>().Where(b => !b.InvokeRequired).ToList())
                {
                    messages.Add(Texts(box).First(t => t.Length > 0));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
                DateTime end = DateTime.Now.AddSeconds(1.5);
                while (DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        private static IEnumerable<string> Texts(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child.Text;
                foreach (string text in Texts(child))
                    yield return text;
            }
        }
    }
}
