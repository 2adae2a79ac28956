/*
 * Holds an item's big and small picture paths, their sort and image type as an IParam, with softId
 * prefilled from SysParam.
 */
namespace MILELOR.Food.Model
{
    public class PicPath: IParam
    {
        public int softId { get; set; } = SysParam.softId;
        public string itemId { get; set; }
        public string bigPic { get; set; }
        public string smallPic { get; set; }
        public string pic_sort { get; set; }
        public string imageType { get; set; }
    }
}
