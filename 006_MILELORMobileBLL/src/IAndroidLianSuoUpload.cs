using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IAndroidLianSuoUpload
    {
        public abstract Result BnAdd(List<bnHXUpdata> models);

        public abstract Result FHAdd(List<fhHXUpdata> models);

        public abstract Result IcAdd(List<icHXUpdata> models);

        public abstract Result MoAdd(List<moHXUpdata> models);

        public abstract Result MiAdd(List<miHXUpdata> models);
    }
}
