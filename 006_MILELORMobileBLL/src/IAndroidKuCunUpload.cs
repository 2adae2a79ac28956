using System.Collections.Generic;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IAndroidKuCunUpload
    {
        public abstract Result NewPdAdd(List<pdaUpdata> models);
    }
}
