// Stands in for the IIS administration API (Microsoft.Web.Administration): one application pool and the runtime
// settings the installer sets on it.
namespace Microsoft.Web.Administration
{
    public class ApplicationPool
    {
        public string Name { get; set; }

        public string ManagedRuntimeVersion { get; set; }

        public ManagedPipelineMode ManagedPipelineMode { get; set; }

        public bool Enable32BitAppOnWin64 { get; set; }
    }
}
