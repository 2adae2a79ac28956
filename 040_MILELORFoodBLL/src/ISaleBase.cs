/*
 * Extends the sheet base with a payments list P, so sale subclasses must implement insert and
 * update for a master with its detail and pay lines, plus a separate query for each of the three.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL
{
    public abstract class ISaleBase<M, D, P, R> : ISheetBase<M, D, R>
        where M : IParam
        where D : IParam
        where P : IParam
        where R : IResult
    {
        #region 接口
        public abstract R Insert(M master, List<D> details, List<P> pays);
        public abstract R Update(M master, List<D> details, List<P> pays);
        public abstract List<M> QueryMasters(IParam param);
        public abstract List<D> QueryDetails(IParam param);
        public abstract List<P> QueryPays(IParam param);
        #endregion
    }
}
