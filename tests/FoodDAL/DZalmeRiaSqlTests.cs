using System.Globalization;
using System.Linq;
using System.Threading;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ZalmeRia;
using MILELOR.Food.Model.Bookkeeping;
using MILELOR.Food.Model.HCModel;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// Statements that 041's cloud (SQL Server) managers build before they reach the database;
    /// nothing here is sent to one.
    /// </summary>
    public class DZalmeRiaSqlTests
    {
        /// <summary>
        /// A repayment line's update writes pay_amt as an SQL number whatever the thread's
        /// culture, here one with a comma as decimal separator.
        /// </summary>
        [Fact]
        public void CmpytotDetailUpdate_UnderCommaCulture_WritesPayAmtAsNumber()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            try
            {
                Thread.CurrentThread.CurrentCulture = comma;
                var cmds = new CmpytotDetailManager().Update(new rp_cmpyacc_tot_detail { softid = 1, flow_id = 2, pay_amt = 12.5m, sheet_amt = 20m });
                Assert.Contains("pay_amt=12.5,", cmds[0]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        /// <summary>
        /// A serving row added with its flow number carries its company and branch, which every
        /// later read of pos_hcflow filters on.
        /// </summary>
        [Fact]
        public void HCManagerAddWithFlowId_StoresSoftidAndBranch()
        {
            CommandInfo cmd = new DalHCManager().Add(new pos_hcflow { softid = 7, branch_jg = "0001", sheet_no = "S1", sheet_sort = 1 }, 3);

            Assert.Equal(7, cmd.Parameters.Single(p => p.ParameterName == "@softid").Value);
            Assert.Equal("0001", cmd.Parameters.Single(p => p.ParameterName == "@branch_jg").Value);
            Assert.Contains("@softid", cmd.CommandText);
            Assert.Contains("@branch_jg", cmd.CommandText);
        }
    }
}
