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

 

    }
}
