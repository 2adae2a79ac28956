// Stands in for the IIS administration API (Microsoft.Web.Administration): the request pipeline mode of a pool.
namespace Microsoft.Web.Administration
{
    public enum ManagedPipelineMode
    {
        Integrated = 0
    }
}
