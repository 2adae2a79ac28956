// Stands in for the IIS administration API (Microsoft.Web.Administration): no IIS is installed, so the pools and
// sites start empty and live in memory only; CommitChanges writes nothing.
using System;

namespace Microsoft.Web.Administration
{
    public class ServerManager : IDisposable
    {
        private readonly ApplicationPoolCollection applicationPools = new ApplicationPoolCollection();
        private readonly SiteCollection sites = new SiteCollection();

        public static ServerManager OpenRemote(string serverName)
        {
            return new ServerManager();
        }

        public ApplicationPoolCollection ApplicationPools
        {
            get { return applicationPools; }
        }

        public SiteCollection Sites
        {
            get { return sites; }
        }

        public void CommitChanges()
        {
        }

        public void Dispose()
        {
        }
    }
}
