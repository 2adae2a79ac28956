/*
 * Holds one AppInfo under the property name app.
 */
namespace MILELOR.Pay.Model
{
    public class CloseData
    {
        public AppInfo app { get; set; }
    }
}
