namespace MILELOR.Food.Model
{
    /// <summary>
    /// Receipt layout fields by the layout number that BillOfAccountsModel.NewGetName turns into
    /// a field key (1 title ... 45 MemberName); the printer looks the key up in the stored layout.
    /// </summary>
    public enum PrintLabel
    {
        Store_Names = 1,
        Can_Continue1 = 2,
        Can_Continue2 = 3,
        Op_Erator = 4,
        Quantity_Price_User = 5,
        Sect_Name = 6,
        Dr_Name = 7,
        Sheetno = 8,
        Document_Time = 9,
        Project = 10,
        Number = 11,
        Original_Price = 12,
        Unit_Price2 = 13,
        Discount = 14,
        Man_Nums = 16,
        Service_Fee = 17,
        Seat_Fee = 18,
        Lowest_Consume = 19,
        Original = 20,
        Discount1 = 21,
        Cost = 22,
        Pay_Method = 23,
        Change = 24,
        Paid_Amount = 25,
        Member_Name = 26,
        Member_Address = 27,
        Accrued_Integral = 28,
        Deduction_Integral = 29,
        Balance_Integral = 30,
        Usable_Integral = 31,
        Balance = 32,
        Billing_Users = 33,
        Foot_Can_Continue1 = 34,
        Foot_Can_Continue2 = 35,
        Foot_Can_Continue3 = 36,
        Foot_Can_Continue4 = 37,
        Foot_Can_Continue5 = 38,
        Foot_Can_Continue6 = 39,
        Service_Phone = 40,
        Bill_Date = 41,
        Overtime = 42,
        Total_Discount = 43,
        Remark = 44,
        Member_Name1 = 45,
    }
}
