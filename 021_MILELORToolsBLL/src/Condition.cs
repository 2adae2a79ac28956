/*
 * Defines a single enum, Condition, that gives a fixed integer code to each of sixty named
 * operations, such as login, member info, stock queries, store documents and label printing.
 */
namespace MILELOR.Tools.BLL
{
    /// <summary>
    /// Each member has an explicit value, running without gaps from 0 to 59, so reordering lines
    /// leaves values unchanged; casting an int outside that range to Condition still compiles and
    /// yields an unnamed value.
    /// </summary>
    public enum Condition
    {
        Login = 0,
        NewVipInfo = 1,
        UpdateVipInfo = 2,
        SelectVipInfo = 3,
        DownData = 4,
        IsDownData = 5,
        GetFreeNO = 6,
        GetJh = 7,
        SelectStock = 8,
        /// <summary>
        /// Member names are case-sensitive, so selectStockNum (9) must be written with its
        /// lowercase first letter, and SelectStockNumS (10) is a separate member.
        /// </summary>
        selectStockNum = 9,
        SelectStockNumS = 10,
        GetBigPic=11,
        GetMaxSheetNo = 12,
        Viprecharge=13,
        GetPublicInfo = 14,
        NewItemInfo = 15,
        GetGiftLst = 16,
        SaveScoreExchange = 17,
        VipSoreExChange = 18,
        VipExistCardNo = 19,
        GetVipFullAmt = 20,
        GetVipFullAmtForDeal = 21,
        GetInstoreMaster = 22,
        GetInstoreDetail = 23,
        DownCheckData = 24,
        UpCheckData = 25,
        GetStoreRequstMaster = 26,
        GetStoreRequstDetail = 27,        
        SelectStockNumFZ = 28,
        DownCheckDataFZ = 29,
        DownCheckDataQty = 30,
        DownCheckDataFZQty = 31,
        GetDInstoreMaster = 32,
        GetDInstoreDetail = 33,
        GetDInstoreQty = 34,
        GetInstoreQty = 35,
        GetDOutstoreMaster = 36,
        GetDOutstoreDetail = 37,
        GetDOutstoreQty = 38,
        GetStoreRequstQty = 39,
        GetSelItemInfo = 40,
        GetSelItemInfoQty = 41,
        SelectStockNowNumFZ = 42,
        GetSOMaster = 43,
        GetSODetail = 44,
        GetSOQty = 45,
        GetZPOrderMaster = 46,
        GetZPOrderDetail = 47,
        GetZPOrderQty = 48,
        GetPmMaster = 49,
        GetPmDetail = 50,
        GetNZSourNo=51,
        LabNewPrintUp = 52,
        LabNewPrintQuery = 53,
        LabNewPrintDel = 54,
        UploadPrintModeToServer = 55,
        DownloadPrintModeToServer = 56,
        GetPrSheet = 57,
        GetPrData = 58,
        /// <summary>
        /// The trailing comma after the last member is legal; appending a member as 60 keeps the
        /// sequence gapless.
        /// </summary>
        AddPr = 59,
        
    }
}
