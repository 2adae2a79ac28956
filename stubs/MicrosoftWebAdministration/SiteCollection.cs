// Stands in for the IIS administration API (Microsoft.Web.Administration): the sites of a ServerManager, held in
// memory.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    public class SiteCollection : IEnumerable<Site>
    {
        private readonly List<Site> items = new List<Site>();

        public void Remove(Site element)
        {
            items.Remove(element);
        }

        public IEnumerator<Site> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
