/*
 * Contract for a business type that returns a list of R detail rows for a parameter M.
 */
using System.Collections.Generic;
using MILELOR.Food.DAL;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.BLL
{
    public interface ISysBase<M, R>
        where M : IParam
        where R : IResult
    {
        List<R> QueryDetail(M param);
    }    
}
