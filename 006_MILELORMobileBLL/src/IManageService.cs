/*
 * Abstract contract for the management operations: each takes a request parameter and returns a
 * Result, with three taking an IParam and four taking a jhParam.
 */
using MILELOR.Mobile.Model;
namespace MILELOR.Mobile.BLL
{
    public abstract class IManageService
    {
        public abstract Result GetRegDPinfo(IParam param);
        public abstract Result GetDPValidityDate(IParam param);
        public abstract Result TrialDog(IParam param);
        public abstract Result GetYDJH(jhParam param);
        public abstract Result BindYDJH(jhParam param);
        public abstract Result UntieYDJH(jhParam param);
        public abstract Result ExecYDJH(jhParam param);
    }
}
