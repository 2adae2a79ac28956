namespace MILELOR.Printer.Model
{
    public class Config
    {

        /// <summary>
        /// 地址
        /// </summary>
        public string addr { get; set; }   

        /// <summary>
        /// 端口
        /// </summary>
        public int port { get; set; }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string printname { get; set; }

        /// <summary>
        /// 当前软件编译版本
        /// </summary>
        public int softVer;//软件版本

        /// <summary>
        /// 授权服务器
        /// </summary>
        public string SerUrl;

        /// <summary>
        /// 沽清单菜沽清不可点
        /// </summary>
        public int setTaoCai { get; set; }

        /// <summary>
        /// 大号字体: name, size, FontStyle name, and the printer's width and height codes
        /// </summary>
        public string fontBigName { get; set; }
        public float fontBigSize { get; set; }
        public string fontBigStyle { get; set; }
        public int fontBigWidth { get; set; }
        public int fontBigHeight { get; set; }

        /// <summary>
        /// 中号字体
        /// </summary>
        public string fontMidName { get; set; }
        public float fontMidSize { get; set; }
        public string fontMidStyle { get; set; }
        public int fontMidWidth { get; set; }
        public int fontMidHeight { get; set; }

        /// <summary>
        /// 小号字体
        /// </summary>
        public string fontSmallName { get; set; }
        public float fontSmallSize { get; set; }
        public string fontSmallStyle { get; set; }
        public int fontSmallWidth { get; set; }
        public int fontSmallHeight { get; set; }

        /// <summary>
        /// 流水号显示位数
        /// </summary>
        public int setFlowLength { get; set; }

 

    }
}
