/*
 * Holds a scale's display values as text: name, price, weight and status, plus an error message
 * and a flag for stopping data capture. Every property is a plain pass-through to its backing
 * field. The constructor seeds display defaults, so a new instance can be shown before any reading
 * arrives.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 电子秤init
    /// </summary>
    public class WeighScale
    {
        /// <summary>
        /// Price and weight are stored as strings rather than numbers, so callers format readings
        /// themselves and must parse these values before doing any arithmetic.
        /// </summary>
        private string labelName;
        private string labelPrice;
        private string labelKg;
        private string labelState;
        private string errorMsg;
        private bool stop;

        public string LblName
        {
            get
            {
                return this.labelName;
            }
            set
            {
                this.labelName = value;
            }
        }

        public string LblPrice
        {
            get
            {
                return this.labelPrice;
            }
            set
            {
                this.labelPrice = value;
            }
        }

        public string LblKg
        {
            get
            {
                return this.labelKg;
            }
            set
            {
                this.labelKg = value;
            }
        }

        public string LblState
        {
            get
            {
                return this.labelState;
            }
            set
            {
                this.labelState = value;
            }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                return this.errorMsg;
            }
            set
            {
                this.errorMsg = value;
            }
        }

        /// <summary>
        /// 电子秤是否停止采集数据
        /// </summary>
        public bool Stop
        {
            get
            {
                return this.stop;
            }
            set
            {
                this.stop = value;
            }
        }

        /// <summary>
        /// The constructor starts the name and error message as empty strings rather than null. It
        /// sets the price to "0", the weight to "0.00" and the status to a waiting-for-weight text.
        /// Stop starts as false. ErrorMsg and Stop are set through their properties and the rest
        /// through their fields. The result is the same either way, because the setters only
        /// assign.
        /// </summary>
        public WeighScale()
        {
            labelName = "";
            labelPrice = "0";
            labelKg = "0.00";
            labelState = "正在获取重量...";
            ErrorMsg = "";
            Stop = false;
        }
    }
}
