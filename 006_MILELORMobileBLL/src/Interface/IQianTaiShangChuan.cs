/*
 * Declares an abstract contract of seventeen Add methods, each returning a SaveReturnResult, with
 * all behaviour left to subclasses. Sixteen take a list of models; DealAdd alone takes one model.
 */
using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.Interface
{
    public abstract class IQianTaiShangChuan
    {
        /// <summary>
        /// A concrete subclass must override every abstract method here before it can be
        /// instantiated.
        /// </summary>
        public abstract SaveReturnResult SaleAdd(List<saleUpdata> models);

        /// <summary>
        /// This takes a single dealUpdata object, not a list, even though the parameter is named
        /// models.
        /// </summary>
        public abstract SaveReturnResult DealAdd(dealUpdata models);

        public abstract SaveReturnResult MiAdd(List<miUpdata> models);

        public abstract SaveReturnResult MoAdd(List<moUpdata> models);

        public abstract SaveReturnResult PdAdd(List<pdUpdata> models);


        public abstract SaveReturnResult BnAdd(List<bnUpdata> models);


        public abstract SaveReturnResult FHAdd(List<fhUpdata> models);


        public abstract SaveReturnResult PosAdd(List<posUpdata> models);


        public abstract SaveReturnResult SoAdd(List<soUpdata> models);

        public abstract SaveReturnResult SsAdd(List<ssUpdata> models);

        public abstract SaveReturnResult RiAdd(List<riUpdata> models);

        public abstract SaveReturnResult PoAdd(List<poUpdata> models);


        public abstract SaveReturnResult PiAdd(List<piUpdata> models);

        public abstract SaveReturnResult RoAdd(List<roUpdata> models);

        public abstract SaveReturnResult LsAdd(List<lsUpdata> models);

        public abstract SaveReturnResult PfAdd(List<pfUpdata> models);

        public abstract SaveReturnResult IcAdd(List<icUpdata> models);
    }
}
