using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// 主操作
    /// </summary>
    public interface IMasterManager
    {
        /// <summary>
        /// Writes the amount paid on an order straight away instead of building a command.
        /// </summary>
        bool UpdatePayAmt(int softid, string sheetNo, decimal amt);

        /// <summary>
        /// 新增主单
        /// </summary>
        /// <param name="master"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        DBUtility.CommandInfo Add(pos_master master, DateTime time);

        /// <summary>
        /// Overload without a business time; the time-taking overload sets the time explicitly.
        /// </summary>
        DBUtility.CommandInfo Add(pos_master master);

        /// <summary>
        /// A second insert form for the order header; it is told apart from Add only by its name.
        /// </summary>
        DBUtility.CommandInfo Add1(pos_master master);

        /// <summary>
        /// 更新主
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        DBUtility.CommandInfo Update(pos_master master,bool Find=false, bool isWXOrder = false);

        /// <summary>
        /// Updates the amount paid for the table charge and inserts the row when it is missing.
        /// </summary>
        DBUtility.CommandInfo AddOrUpdatePayDeskAmt(pos_master master);

        /// <summary>
        /// 更新总消费金额
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        DBUtility.CommandInfo UpdateAmt(pos_master master);

        /// <summary>
        /// 获取主单更新语句
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <param name="master"></param>
        DBUtility.CommandInfo UpdateAmt(int softid, string sheetNo, pos_master master);

        /// <summary>
        /// 更新总消费金额 反折扣用
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="org_dec"></param>
        /// <param name="dec"></param>
        DBUtility.CommandInfo UpdateAmt(int softid, string sheet_no, decimal? org_dec, decimal? dec);

        /// <summary>
        /// 更新优惠金额
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="FreeAmt"></param>
        /// <returns></returns>
        bool UpdateFreeAmt(int softid, string sheet_no, decimal FreeAmt);

        /// <summary>
        /// 更新整单折扣
        /// </summary>
        /// <param name="pos_Master"></param>
        /// <returns></returns>
        DBUtility.CommandInfo UpdateDisPrc(pos_master pos_Master);
        /// <summary>
        /// 反结账更新
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="ret_flag"></param>
        /// <returns></returns>
        bool UpdateReturn(int softid, string sheet_no, string ret_flag);

        /// <summary>
        /// 结账时更新
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        DBUtility.CommandInfo ReturnDeskSale(pos_master master);

        /// <summary>
        /// 获取联销存日期 2016/6/22日修改 自然日期出 非 uiTiem 连锁日期
        /// 逻辑:
        /// 1.获取 pos_master(营业日期) 
        /// 2.获取 sys_system(酒楼代码)
        /// 3.是否手工连锁
        ///----手工连锁
        ///-----------最大可用日期 > 获取日期 --> 获取日期
        ///-----------最大可用日期 < 获取日期 --> 最大可用日期(是否需要按照日期去连锁,这里暂时不处理)
        ///----非手工
        ///----------否，返回最大可用日期(为了帮点菜的)
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="time">营业日期</param>
        /// <returns></returns>
        string GetJxcDate(int softid, DateTime time);

        /// <summary>
        /// 获取开台时间
        /// </summary>
        /// <param name="sheet_no">订单号</param>
        /// <param name="softid"></param>
        /// <returns></returns>
        string Getsign_time(string sheet_no, int softid);

        /// <summary>
        /// 获取折扣 根据单据号 
        /// </summary>
        /// <returns></returns>
        decimal GetDiscount(string sheet_no, int softid);

        /// <summary>
        /// 获取会员卡号 根据单据号 
        /// </summary>
        /// <returns></returns>
        string GetVip_No(string sheet_no, int softid);


        /// <summary>
        /// Returns false when no operation is found; the text and time come back through the ref
        /// arguments.
        /// </summary>
        bool GetOperDate(int? softid, string sheet_no, ref string oper_txt, ref string oper_date);

        /// <summary>
        /// 判断单号存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        bool Exist(int? softid, string sheetNo);

        /// <summary>
        /// Looks up by branch and online order number, unlike Exist, which looks up by order
        /// number.
        /// </summary>
        bool Exists(int softid, string branch_jg, string order_no);

        /// <summary>
        /// 修改单据类型(挂起)
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheet_no"></param>
        /// <param name="sheet_type"></param>
        /// <returns></returns>
        DBUtility.CommandInfo Update_sheetType(int softid, string sheet_no, string sheet_type = "11");

        /// <summary>
        /// Sets the payment state; the default "01" is used when no state is given.
        /// </summary>
        DBUtility.CommandInfo Update_PayState(int softid, string branch_jg, string sheet_no, string state = "01");


        /// <summary>
        /// 取得前单信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        List<pos_master> Get(int softid, string branch_jg, string sheet_no);

        /// <summary>
        /// 取得单笔信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        pos_master Get(int softid, string sheetNo);
        /// <summary>
        /// 取得前单信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        List<pos_master> GetList(int softid, string sheetNo);
        /// <summary>
        /// 取得单笔信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        pos_master Get(int softid, DateTime date);

        /// <summary>
        /// 取得前单信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        List<pos_master> GetList(int softid, DateTime date);

        /// <summary>
        /// 反结账用
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        List<pos_master> GetListFromOpenDate(int softid, DateTime date);

        #region 退款

        /// <summary>
        /// 归还菜
        /// </summary>
        /// <param name="pos_Master"></param>
        /// <param name="sheetNoRet"></param>
        /// <param name="operDate"></param>
        DBUtility.CommandInfo Back(pos_master pos_Master, string sheetNoRet, DateTime operDate);

        /// <summary>
        /// 整单删除（ 撤单）
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        DBUtility.CommandInfo Delete(int softid, string sheetNo);

        #endregion

        #region  反结账

        /// <summary>
        /// 获取对账日期
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        string GetSettledate(int softid, string sheetNo);

        /// <summary>
        /// 获取订单号（微信点菜 结账需要） 目前来说没有需要精确到订单 都用配置的单号
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        string GetOrderNo(int softid, string branch_jg, string sheetNo);
        /// <summary>
        /// 判断提货对账
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        bool IspayUp_Settledate(int softid, string sheetNo);

        /// <summary>
        /// Returns the payment state and passes the SQL used back through outsql, so the caller can
        /// reuse it.
        /// </summary>
        string GetPayup_paystatus(int softid, string sheetNo, out string outsql);

        /// <summary>
        /// 判断已付款
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        bool IsPayup_paystatus(int softid, string sheetNo, out string outsql);
        /// <summary>
        /// Builds the command that stores the member card number on the order.
        /// </summary>
        DBUtility.CommandInfo SetVipNo(pos_master master);

        /// <summary>
        /// Returns false when no order number is found; otherwise sheetNo holds the highest number
        /// for the branch.
        /// </summary>
        bool GetMaxSheetNo(int softid, string branch_jg, out string sheetNo);
        #endregion
    }
}
