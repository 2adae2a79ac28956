namespace MILELOR.Cloud.POS.Model
{
   /// <summary>
   /// Copies the hardware fields out of a hardinfo record.
   /// </summary>
   public class hard_setModel
    {
        /// <summary>
        /// The argument must not be null; its properties are read straight away.
        /// </summary>
        public hard_setModel(hardinfo hardinfo)
        {
            mac = hardinfo.mac;
            memory = hardinfo.memory;
            systype = hardinfo.systype;
            diskid = hardinfo.diskid;
            // Both space values are long, which holds byte counts beyond the int range.
            sysfreespace = hardinfo.sysfreespace;
            freespace = hardinfo.freespace;
            cpu = hardinfo.cpu;
            // Only these eight fields are copied; ids, operator and dates stay behind in hardinfo.
            board = hardinfo.board;   
        }
        /// <summary>
        /// 内存
        /// </summary>
        public string memory { get; set; }
        /// <summary>
        /// 系统类别
        /// </summary>
        public string systype { get; set; }
        /// <summary>
        /// 硬盘ID
        /// </summary>
        public string diskid { get; set; }
        /// <summary>
        /// MAC地址
        /// </summary>
        public string mac { get;  set; }
        /// <summary>
        /// 系统剩余硬盘空间
        /// </summary>
        public long sysfreespace { get; set; }
        /// <summary>
        /// 剩余硬盘空间
        /// </summary>
        public long freespace { get; set; }
        /// <summary>
        /// CPU类型
        /// </summary>
        public string cpu { get; set; }
        /// <summary>
        /// 主板类型
        /// </summary>
        public string board { get; set; }
    }
}
