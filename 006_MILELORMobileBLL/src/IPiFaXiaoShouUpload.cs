/*
 * Abstract contract for upload operations; each takes a list of models and returns a Result, and
 * subclasses supply all behaviour.
 */
using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IPiFaXiaoShouUpload
    {
      
        public abstract Result SoAdd(List<soUpdata> models);

        public abstract Result SsAdd(List<ssUpdata> models);

        public abstract Result RiAdd(List<riUpdata> models);

        /// <summary>
        /// Unlike the other members, this takes a single parameter object instead of a list.
        /// </summary>
        public abstract Result SoQuickSet(QuickSetParam param);


        public abstract Result PfAdd(List<pfUpdata> models);
        public abstract Result PfCustNotSaleAdd(List<custNotSaleUpdata> models);
    }
}
