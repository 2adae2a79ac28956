/*
 * Single-method contract that returns pos_dealflow rows for the criteria carried in a pos_dealflow
 * parameter.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// POS流水
    /// </summary>
    public interface IDalPosDealFlow
    {
        List<pos_dealflow> GetDealDetail(pos_dealflow param);
    }
}
