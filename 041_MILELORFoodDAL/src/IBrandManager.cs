/*
 * Declares brand data access: an existence check by softid and brand number, and adding a brand.
 */
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    public interface IBrandManager
    {
        bool Exists(int softid, string brand_no);

        bool Add(bi_brandParam model);
    }
}
