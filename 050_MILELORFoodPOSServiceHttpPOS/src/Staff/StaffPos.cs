/*
 * Sends a staff login DTO to the Staff/Staff/Login endpoint through HttpPosService as a POST with
 * no timeout and returns the BizResult<LoginRep>.
 */
using MILELOR.Food.POS.ServiceModel.BaseClass;
using MILELOR.Food.POS.ServiceModel.Staff.DTO_Staff;
using MILELOR.Food.POS.ServiceModel.Enum;
namespace MILELOR.Food.POS.ServiceHttpPOS.Staff
{
    public class StaffPos
    {
        public BizResult<LoginRep> Login(LoginDto staffLoginDto)
        {
            var res = HttpPosService.HttpWebRequest<LoginRep>("Staff/Staff/Login", staffLoginDto);
            return res;
        }
    }
}
