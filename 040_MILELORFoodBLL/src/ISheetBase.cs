/*
 * Declares the contract for master-detail sheet commands. Subclasses supply insert, update,
 * delete, approve, the queries and their own Comand dispatch. Run parses JSON into M, calls Comand
 * and serializes R.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL
{
    public abstract class ISheetBase<M, D, R> : Srv.BLL.IBizCommand
        where M : IParam
        where D : IParam
        where R : IResult
    {
        public abstract R Insert(M master, List<D> details);
        public abstract R Update(M master, List<D> details);
        public abstract PageQueryResult QueryMasterLst(CriteriaParam condition);
        public abstract List<D> QueryDetail(CriteriaParam param);
        /// <summary>
        /// Takes softid plus a params array of sheet numbers, so one call can remove several
        /// sheets.
        /// </summary>
        public abstract R Delete(int softid, params string[] sheetNos);
        public abstract R Approve(M criteria);
        public abstract R Comand(M criteria);

        #region Run
        public string Run(string criteria)
        {
            // Unlike IBase.Run there is no try or logging here, so parse, dispatch or
            // serialization exceptions reach the caller of Run.
            M param = JsonHelp.ToObject<M>(criteria);
            return JsonHelp.ToString<R>(Comand(param));
        }
        #endregion
    }
}
