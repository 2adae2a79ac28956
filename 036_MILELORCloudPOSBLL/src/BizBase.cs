/*
 * Declares an empty base class with only a parameterless constructor.
 */
namespace MILELOR.Cloud.POS.BLL
{
    public  class BizBase
    {
        public BizBase()
        {
        }
    }
}
