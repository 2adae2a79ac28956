/*
 * Declares distprc, adding nothing to bi_distprc except an empty constructor.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 供应商价格表
    /// </summary>
    public class distprc : bi_distprc
    {
        /// <summary>
        /// Any initialisation comes from the base class's parameterless constructor, which runs
        /// first.
        /// </summary>
        public distprc()
        {
        }

    }
}
