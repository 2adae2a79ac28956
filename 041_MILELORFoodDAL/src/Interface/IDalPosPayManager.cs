/*
 * Declares pos_pay rows keyed by softid, sheet number and sheet sort. GetSheetSort reads a sort
 * value, Add and Back return CommandInfo objects, and existence is offered both as a bool and as
 * ExistsCommand.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using System;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDalPosPayManager
    {
        int GetSheetSort(int softid, string sheet_no);

        CommandInfo ExistsCommand(int softid, string sheet_no, int sheet_sort);

        bool Exists(int softid, string sheet_no, int sheet_sort);

        CommandInfo Add(pos_pay model, DateTime? oper_date = null);

        CommandInfo Back(pos_pay model, int softid, string sheetNoRet, DateTime operDate);

        List<pos_pay> GetPayInfo(int softid, string sheetNo);
    }
}
