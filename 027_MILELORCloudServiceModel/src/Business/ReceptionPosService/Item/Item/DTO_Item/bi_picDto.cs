/*
 * Describes one picture in ItemInfoDto.picDtos: sort order, path and type.
 */
namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item
{
    public class bi_picDto
    {
        public int pic_sort { get; set; }
        public string pic_path { get; set; }
        public string pic_type { get; set; }
    }
}
