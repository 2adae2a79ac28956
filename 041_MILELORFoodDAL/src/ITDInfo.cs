/*
 * Declares fetching the TDStructure list for a softid and report type.
 */
using System.Collections.Generic;
using MILELOR.Food.Model.TDPrintModel;
namespace MILELOR.Food.DAL
{
    public interface ITDInfo
    {
        List<TDStructure> Get(int softid, string reporttype);
    }
}
