using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL
{
    public abstract class IAndroidCaiGouReport
    {
        public abstract Result SelCaiGouDetailReport(CaiGouReportParam param);

        public abstract Result SelCaiGouDetailNotApproveReport(CaiGouReportParam param);

        public abstract Result SelCaiGouSumReport_JG(CaiGouReportParam param);

        public abstract Result SelCaiGouSumReport_Item(CaiGouReportParam param);

        public abstract Result SelCaiGouSumReport_Sup(CaiGouReportParam param);

        public abstract Result SelCaiGouReport_LiShiJinJia(CaiGouReportParam param);

        public abstract Result SelCaiGouRiReport_JG(CaiGouReportParam param);

        public abstract Result SelCaiGouRiReport_Item(CaiGouReportParam param);

        public abstract Result SelCaiGouRiReport_Sup(CaiGouReportParam param);
    }
}
