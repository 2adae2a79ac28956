/*
 * Declares company master records written together with their detail list, deletion by company
 * number, and SelCmpyNo returning a BizResult for a softid.
 */
using System.Collections.Generic; 
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalCmpy
    {
        void Add(bi_cmpy_master model, List<bi_cmpy_detail> details);

        void Update(bi_cmpy_master model, List<bi_cmpy_detail> details);

        void Delete(int softId, string cmpyNo);

        BizResult SelCmpyNo(int softid);
    }
}
