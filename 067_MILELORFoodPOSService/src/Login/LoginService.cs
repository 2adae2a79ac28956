/*
 * Passes login requests to the StaffPos instance each LoginService creates and returns its
 * BizResult unchanged.
 */
using MILELOR.Food.POS.ServiceHttpPOS.Staff;
using MILELOR.Food.POS.ServiceModel.Staff.DTO_Staff;
using MILELOR.Food.POS.ServiceModel.BaseClass;

namespace MILELOR.Food.POS.Service.Login
{
    public class LoginService
    {
        StaffPos staffPos = new StaffPos();

        public BizResult<LoginRep> Login(LoginDto staffLoginDto)
        {
            return staffPos.Login(staffLoginDto);
        }
    }
}
