using System;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// Count-card sheet numbers (FrmCKChange, FrmCKRefund): "C", the number of the action, the
    /// branch and the machine, then the date; adding and taking away visits and a refund each
    /// draw from their own sequence.
    /// </summary>
    public class SubCardTests
    {
        [Fact]
        public void SheetNo_CarriesTheActionBranchAndMachine()
        {
            SysPara.BranchNo = "0001";
            SysPara.Jh = "101";
            string day = DateTime.Now.ToString("yyyyMMdd");

            string add = SubCardUtil.GetSheetNo(SubCardAction.ADD_CK);
            string sub = SubCardUtil.GetSheetNo(SubCardAction.SUB_CK);
            string refund = SubCardUtil.GetSheetNo(SubCardAction.Refund);

            Assert.StartsWith("C30001101" + day, add);
            Assert.StartsWith("C40001101" + day, sub);
            Assert.StartsWith("C20001101" + day, refund);
            Assert.Equal(add.Length, refund.Length);
        }
    }
}
