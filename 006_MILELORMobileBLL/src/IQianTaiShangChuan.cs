/*
 * Abstract contract whose four operations take upload models and return a Model.Result, with
 * implementations supplied by subclasses.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.BLL
{
    public abstract class IQianTaiShangChuan
    {
        public abstract Model.Result SaleAdd(List<Model.saleUpdata> models);
        /// <summary>
        /// Unlike the other three, this takes one model rather than a list.
        /// </summary>
        public abstract Model.Result DealAdd(Model.dealUpdata models);
        public abstract Model.Result PdAdd(List<Model.pdUpdata> models);
        public abstract Model.Result NewPdAdd(List<Model.pdUpdata> models);
        
    }
}
