using MILELOR.Food.Model;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 读卡器的功能
    /// </summary>
  public  interface ICard
    {
        /// <summary>
        /// 连接读卡器
        /// </summary>
        /// <param name="cFlag">卡类型</param>
        /// <param name="cPortType">端口类型</param>
        /// <param name="cCheckPwd">连接密码</param>
        /// <param name="rate"></param>
        /// <param name="comNum"></param>
        /// <returns></returns>
        BizResult Connect(CardFlags cFlag, CardPortType cPortType,string cCheckPwd,int rate=9600,int comNum=1);

        /// <summary>
        /// 查询有无卡片存在
        /// </summary>
        /// <returns></returns>
        bool FindCard();

        /// <summary>
        /// 读卡
        /// </summary>
        /// <returns></returns>
        BizResult ReadData(); 

        /// <summary>
        /// 写卡
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        BizResult WriteData(string data);

        /// <summary>
        /// 清卡
        /// </summary>
        /// <returns></returns>
        BizResult BreakCardOp();

        /// <summary>
        /// 卡校验
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        BizResult CheckPwd(string pwd);

        /// <summary>
        /// 重置校验
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        BizResult ResetPwd(string pwd);

        /// <summary>
        /// 会员卡读卡上电声光
        /// </summary>
        /// <returns></returns>
        BizResult ReSet();

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <returns></returns>
        BizResult Exit();
    }
}
