/*
 * Declares Delete and Add of cookroom print-style rows; both return CommandInfo objects and take a
 * nullable softid.
 */
using MILELOR.Food.Model;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.Interface
{
    public interface ICookStyleManager
    {
        CommandInfo Delete(int? softid, string cb_no);

        CommandInfo Add(int? softid, string cb_no, string print_style, string print_no);        
    }
}
