/*
 * Reads the _return image from the Properties.Resources accessor into a local variable, which is
 * then discarded.
 */
namespace MILELOR.Cloud.POS.ResourcesEx
{
    class ResourceImageProbe
    {
        public void TestImage()
        {
            System.Drawing.Image aa = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources._return;
        }
    }
}
