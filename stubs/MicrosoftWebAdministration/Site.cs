// Stands in for the IIS administration API (Microsoft.Web.Administration): one web site.
namespace Microsoft.Web.Administration
{
    public class Site
    {
        public string Name { get; set; }
    }
}
