// Stands in for the IIS administration API (Microsoft.Web.Administration): the application pools of a ServerManager,
// held in memory; a name that is not there gives null.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    public class ApplicationPoolCollection : IEnumerable<ApplicationPool>
    {
        private readonly List<ApplicationPool> items = new List<ApplicationPool>();

        public ApplicationPool this[string name]
        {
            get { return items.Find(x => x.Name == name); }
        }

        public void Remove(ApplicationPool element)
        {
            items.Remove(element);
        }

        public IEnumerator<ApplicationPool> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
