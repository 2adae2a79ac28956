/*
 * Abstract contract of record-adding, softid-keyed lookup and existence-check operations, each
 * returning a Result, with all behaviour left to concrete subclasses.
 */
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IKeHuDangAn
    {
        public  abstract MILELOR.Mobile.Model.Result AddKuHuDangAn(bi_t_supcust_info param);

         


        public  abstract MILELOR.Mobile.Model.Result GetRegionInfo(int softid);

        public abstract MILELOR.Mobile.Model.Result GetCompanyType(int softid);
        
        public abstract MILELOR.Mobile.Model.Result GetFpInfo(int softid);
 
        /// <summary>
        /// 供货商新建档案资料
        /// </summary>
        public abstract Result AddHuoShangDangAn(bi_t_supcust_info param);
        /// <summary>
        /// 判断客户供应商的存在性
        /// </summary>
        public abstract Result ExistSupName(int softid,string name, string type);
    }
}
