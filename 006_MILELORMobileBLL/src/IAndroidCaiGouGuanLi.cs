using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IAndroidCaiGouGuanLi
    {
        public abstract Result SelectPoMaster(PosOrderParam param);

        public abstract Result SelectPoDetail(PosOrderParam param);

        public abstract Result SelectPiMaster(PosOrderParam param);

        public abstract Result SelectPiDetail(PosOrderParam param);

        public abstract Result SelectRoMaster(PosOrderParam param);

        public abstract Result SelectRoDetail(PosOrderParam param);

        public abstract Result SelectPoPrice(List<poHXUpdata> models);

        public abstract Result SelectPiPrice(List<piHXUpdata> models);

        public abstract Result SelectRoPrice(List<roHXUpdata> models);
    }
}
