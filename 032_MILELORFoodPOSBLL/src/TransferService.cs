/*
 * Declares TransferService, a class with no members.
 */
namespace MILELOR.Food.POS.BLL
{
    public class TransferService
    {
    }
}
