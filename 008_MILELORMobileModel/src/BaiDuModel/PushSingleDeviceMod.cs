/*
 * Holds the parameters for pushing one message to one device: channel_id, msg, msg_type,
 * msg_expires and deploy_status, alongside the apikey, timestamp, expires and device_type members
 * set through the base BaiduParam. Both constructors fill timestamp and expires from the Tool
 * helpers at construction time, and no shown member refreshes them afterwards.
 */
using MILELOR.Utility;

namespace MILELOR.Mobile.Model.BaiDuModel
{
    public class PushSingleDeviceMod : BaiduParam
    {
        private string _channel_id;
        private uint _msg_type = 0;
        private string _msg;
        private uint _msg_expires = 0;



        private uint _deploy_status;

        public uint deploy_status
        {
            get { return _deploy_status; }
            set { _deploy_status = value; }
        }
        /// <summary>
        /// 设备标识
        /// </summary>
        public string channel_id
        {
            get { return _channel_id; }
            set { _channel_id = value; }
        }

        /// <summary>
        /// 消息类型
        /// </summary>
        public uint msg_type
        {
            get { return _msg_type; }
            set { _msg_type = value; }
        }

        /// <summary>
        /// 消息内容
        /// </summary>
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        /// <summary>
        /// 消息有效期
        /// </summary>
        public uint msg_expires
        {
            get { return _msg_expires; }
            set { _msg_expires = value; }
        }

       


        /// <summary>
        /// Full form: takes a caller-chosen device_type, which may be null, and a deploy_status;
        /// msg_expires is set to 604800 whatever the other arguments are.
        /// </summary>
        public PushSingleDeviceMod(string apikey, string channel_id, uint? device_type, uint deploy_status, uint msg_type, string msg)
        {
            this.apikey = apikey;
            this.channel_id = channel_id;
            this.msg = msg;
            this.timestamp = Tool.getDefauleTimestamp();
            this.msg_type = msg_type;
            this.msg_expires = 604800;
            this.expires = Tool.getTimestampAdd();

            this.device_type = device_type;


            this.deploy_status = deploy_status;
        }

        /// <summary>
        /// Shorter form: device_type is fixed at 3 and deploy_status is not assigned, so it keeps
        /// its default of 0.
        /// </summary>
        public PushSingleDeviceMod(string apikey, string channel_id, string msg, uint msg_type)
        {
            this.apikey = apikey;
            this.channel_id = channel_id;
            this.msg = msg;
            this.timestamp = Tool.getDefauleTimestamp();
            this.msg_type = msg_type;
            this.msg_expires = 604800;
            this.expires = Tool.getTimestampAdd();
            this.device_type = 3;
        }



        
    }
}
