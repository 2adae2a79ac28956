// The central service's new items and pictures: a till's 新建商品 (042 FrmNewItemInfo, 036 BizItemInfo.NewItemInfo) adds
// an item to the company's items under the next item id and keeps it on the till as the reply gives it back; a picture
// that a till lacks on disk (055's 商品详情, 042's member photo: 036 BizItemInfo.GetSerPic) comes from the pictures the
// back office keeps in the store (bi_pic by item and picture number, vip_pic by member), small or big as asked.
using System;
using System.Data;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService
    {
        /// <summary>
        /// 新增商品 (bi_item): a bar code or code already used in the company is refused; otherwise the item is kept
        /// under the company's next item id, and oResult is the item with that id.
        /// </summary>
        public string NewItemInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject item = JObject.Parse(req.Text);
                string barcode = item.Value<string>("item_barcode");
                string subno = item.Value<string>("item_subno");
                if (string.IsNullOrWhiteSpace(barcode) || string.IsNullOrWhiteSpace(item.Value<string>("item_name")))
                    throw new Refused("商品条码和名称不能为空");
                if (Utils.ToIntEx(Store.Scalar("select count(*) from bi_item where softid=@softid and (item_barcode=@bar or item_subno=@subno)",
                    "@softid", req.Softid, "@bar", barcode, "@subno", subno)) > 0)
                    throw new Refused("商品条码或货号已存在");
                item["softid"] = req.Softid;
                item["item_id"] = Utils.ToIntEx(Store.Scalar("select ifnull(max(item_id),0)+1 from bi_item where softid=@softid", "@softid", req.Softid));
                Store.Save("bi_item", new[] { item });
                return Done(item);
            });
        }

        /// <summary>
        /// 获取其他商品大图 (PicPath): the member's picture (vip_no) or the item's picture (itemId, pic_sort), small when
        /// imageType is "small", else big, as 036 reads it: boolReturn, bData and its MD5 in sMd5.
        /// </summary>
        public string GetOtherBigPic(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                PicPath pic = req.As<PicPath>();
                string column = pic.imageType == "small" ? "small_pic" : "big_pic";
                object data = string.IsNullOrEmpty(pic.vip_no)
                    ? Store.Scalar("select " + column + " from bi_pic where softid=@softid and item_id=@item and pic_sort=@sort",
                        "@softid", req.Softid, "@item", Utils.ToIntEx(pic.itemId), "@sort", Utils.ToIntEx(pic.pic_sort))
                    : Store.Scalar("select " + column + " from vip_pic where softid=@softid and vip_no=@vip", "@softid", req.Softid, "@vip", pic.vip_no);
                byte[] bytes = data as byte[];
                if (bytes == null || bytes.Length == 0)
                    throw new Refused("服务器上没有此图片");
                return new DownDataReult { boolReturn = true, bData = bytes, sMd5 = HashEncode.GetMD5(bytes) };
            });
        }
    }
}
