using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// PLU文件结构
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct PluFIle
    {
        /// <summary>
        /// PLU号
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int PLUNo;
        /// <summary>
        /// 重量单位
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int WeightUnit;
        /// <summary>
        /// 单价覆盖  [0]覆盖库存单价 [1]不覆盖库存单价 
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int UPriceOverride;
        /// <summary>
        /// 单价
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int UPrice;
        /// <summary>
        /// 标签格式（1-4个字符）
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int LabelFormat1;
        /// <summary>
        /// 标签格式（5-8个字符）
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int LabelFormat2;
        /// <summary>
        /// 条形码格式
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int BarFormat;
        /// <summary>
        /// EAN码标识(只能是[1]EAN/UPC或[4]EAN/UPC42X)
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int EANFlags;
        /// <summary>
        /// EAN码文本  
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public SM_EANData EAN_Data;
        /// <summary>
        /// 毛重
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int MG;
        /// <summary>
        /// 包装日期
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int SBDate;
        /// <summary>
        /// 使用日期
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int UBDate;
        /// <summary>
        /// 成本价
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int Cost;
        /// <summary>
        /// 皮重
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int Tare;
        /// <summary>
        /// 数量
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int QTY;
        /// <summary>
        /// 税号
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int TaxNo;
        /// <summary>
        /// 追溯码
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int Traceability;
        /// <summary>
        /// 追溯码长度
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int TraceabilityL;
        /// <summary>
        /// 商品描述1
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public SM_ASCII_TXT[] Commodity;

        /// <summary>
        /// Call before filling or marshalling, because a default struct holds null arrays. With
        /// Pack = 1 the layout is 8 ints (32) + EAN block (10 + 4 + 4 = 18) + 9 ints (36) + 4 × 104
        /// text bytes = 502 bytes.
        /// </summary>
        public void Initialize()
        {
            this.EAN_Data = new SM_EANData();
            // EAN_Data is a field, not a property, so this call changes the struct's own copy
            // rather than a temporary one.
            EAN_Data.Initializa();
            Commodity = new SM_ASCII_TXT[4];
            for (int i = 0; i < Commodity.Length; i++)
            {
                Commodity[i] = new SM_ASCII_TXT();
                // Calling through the array index changes the element stored in the array. A
                // foreach variable would be a copy and would leave TxtValue null.
                Commodity[i].Initialize();
            }
        }
    }
}
