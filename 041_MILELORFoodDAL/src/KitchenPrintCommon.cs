/*
 * Declares a BaseCommon subclass that adds no members of its own.
 */
using MILELOR.Food.Model;
using System.Data.Common;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.Model.SrvModel;

namespace MILELOR.Food.DAL
{
    public class KitchenPrintCommon : BaseCommon
    {
    }
}
