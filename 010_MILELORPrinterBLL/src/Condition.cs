namespace MILELOR.Printer.BLL
{
    public enum Condition
    {
        Login = 0,
        PrintFormat = 1,
        KitchenStyle = 2
    }
}
