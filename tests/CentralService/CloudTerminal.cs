using System;
using System.IO;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// A Cloud till with a fresh local database (PosData.rar unzipped into PosData as the Mains' CreateLocalDB does,
    /// upgraded as the loading screen does) whose Service and VipService settings name the replacement.
    /// </summary>
    public abstract class CloudTerminal : PosDataTest, IClassFixture<CentralServer>, IDisposable
    {
        protected CloudTerminal()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            new BizUpgrade().Updata();
            Online();
        }

        /// <summary>The till goes back offline, as the other tests of the shared SysPara expect it.</summary>
        public new void Dispose()
        {
            Offline();
            base.Dispose();
        }

        /// <summary>The till online, its Service and VipService naming the replacement.</summary>
        internal static void Online()
        {
            SysPara.svrAddr = CentralServer.Url;
            SysPara.vipAddr = CentralServer.Url;
            SysPara.IsNewPos = false;
            SysPara.LostNet = false;
            SysPara.Trade = PosTrade.Business;
            SysPara.Net = true;
            SysPara.VipNet = true;
        }

        internal static void Offline()
        {
            SysPara.Net = false;
            SysPara.VipNet = false;
        }

        /// <summary>The login screens' online login; on success the till holds what they keep of it.</summary>
        internal static LoginUserResult Login(int softid, string operId, string pwd)
        {
            LoginUserResult res = new BizSysOper().Login(new UserInfo { iSoftid = softid, sUserId = operId, sUserPwd = pwd, sIsfast = "0" });
            if (res.bResult)
            {
                SysPara.softid = res.softid;
                SysPara.operId = res.operid;
                SysPara.Key = res.sKey;
                SysPara.BranchNo = res.sBranch_no;
            }
            return res;
        }
    }
}
