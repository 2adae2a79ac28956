/*
 * Declares desk-booking masters: existence check, insert, update, approve and delete, GetMaxFlow
 * returning an int flow number, and several paged reads. The detail reads return
 * bi_cmpy_masterParam pages rather than booking rows. GetDesk_MasterBySaleSheeNo looks masters up
 * by sale sheet number.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeskBooking;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalDeskBooking
    {
        bool Exists(bi_bookingdesk_masterParam model);

        bool InsertMaster(bi_bookingdesk_masterParam model);

        int GetMaxFlow(bi_bookingdesk_masterParam model);

        bool UpdateMaster(bi_bookingdesk_masterParam model);

        bool ApproveMaster(bi_bookingdesk_masterParam model);

        PageQueryResult<bi_bookingdesk_masterParam> GetListBookingDesk_master(bi_bookingdesk_masterParam param);

        PageQueryResult<bi_cmpy_masterParam> GetListBookingDesk_Detail(bi_bookingdesk_masterParam param);

        PageQueryResult<bi_cmpy_masterParam> GetListAllDetail(bi_bookingdesk_masterParam param);

        bool DeleteMaster(bi_bookingdesk_masterParam model);

        PageQueryResult<bi_bookingdesk_masterParam> GetDesk_MasterBySaleSheeNo(bi_bookingdesk_masterParam param);
    }
}
