/*
 * Selects which remote service operation a proxy's NetRequest calls.
 */
namespace MILELOR.Import.BLL
{
    public enum Condition
    {
        Login = 0,
        NewVipInfo = 1,
        GetFreeNO = 2,
        SelectVipInfo = 3,
        ImportData = 4,
        CreatePosData = 5
    }
}
