// Stands in for the native goods-recognition (camera AI) SDK whose bindings the first commit does not
// name. No camera or recognition engine is attached: initialisation, training, import and deletion
// report failure (not 1) with the reason in errinfo, and recognition finds nothing.
using System.Text;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// AI商品识别接口
    /// </summary>
    public class BWGoodsAICore
    {
        private const string NoDevice = "未连接AI识别设备";

        /// <summary>
        /// 初始化
        /// </summary>
        public static int gai_init(StringBuilder comport, StringBuilder soft_id, StringBuilder shop_id, StringBuilder comp_id, StringBuilder cash_id, StringBuilder bgcolor, StringBuilder errinfo)
        {
            errinfo.Append(NoDevice);
            return 0;
        }

        /// <summary>
        /// 反初始化
        /// </summary>
        public static int gai_free()
        {
            return 0;
        }

        /// <summary>
        /// 导入模式：1 为需要导入商品
        /// </summary>
        public static int gai_item_import_mode()
        {
            return 0;
        }

        /// <summary>
        /// 导入商品文件
        /// </summary>
        public static int gai_item_import(StringBuilder filepath, StringBuilder errinfo)
        {
            errinfo.Append(NoDevice);
            return 0;
        }

        /// <summary>
        /// 识别
        /// </summary>
        public static int gai_identify(StringBuilder result)
        {
            return 0;
        }

        /// <summary>
        /// 重新识别
        /// </summary>
        public static int gai_reidentify(StringBuilder result)
        {
            return 0;
        }

        /// <summary>
        /// 训练
        /// </summary>
        public static int gai_training(StringBuilder item_id, StringBuilder item_name, StringBuilder errinfo)
        {
            errinfo.Append(NoDevice);
            return 0;
        }

        /// <summary>
        /// 删除训练
        /// </summary>
        public static int gai_item_delete(StringBuilder item_id, StringBuilder errinfo)
        {
            errinfo.Append(NoDevice);
            return 0;
        }
    }
}
