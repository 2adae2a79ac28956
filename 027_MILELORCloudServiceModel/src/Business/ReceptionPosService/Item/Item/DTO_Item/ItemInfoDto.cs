/*
 * Bundles one item record with its color-size, picture and barcode lists into a single
 * softid-scoped request.
 */
using MILELOR.Cloud.ServiceModel.BaseClass;
using System.Collections.Generic;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item
{
    public class ItemInfoDto: BaseRequestSoftid
    {
        /// <summary>
        /// A single item record, unlike the lists below.
        /// </summary>
        public bi_itemDto itemDto { get; set; }

        public List<bi_itemcolorcmDto> itemcolorcmDtos { get; set; }

        public List<bi_picDto> picDtos { get; set; }

        public List<bi_itembarDto> itembarDtos { get; set; }
    }
}
