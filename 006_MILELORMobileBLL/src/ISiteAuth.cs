/*
 * Declares an empty abstract base class that only subclasses can construct.
 */
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL
{
    public abstract class ISiteAuth
    {        
        protected ISiteAuth()
        {
        }
    }
}
