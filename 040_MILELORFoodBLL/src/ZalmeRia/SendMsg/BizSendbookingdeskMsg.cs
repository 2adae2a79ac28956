/*
 * Sends the booking (订座) SMS for a desk reservation. It sends only when the IsVipDCSendSms system
 * value for the softid and the four-character branch prefix equals "1". SendMsg looks up the
 * branch record to fill the shop details, and it maps book_status to a display label. It then
 * builds a single SendbookingdeskMsg, fills in the room-type names on the booking details, and
 * passes the list to SmsBLL.SendSms. Comand exposes SendMsg through the POS_CommandSendbookdeskMsg
 * bizType.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeskBooking;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Food.DAL.ZalmeRia.PosSale;
using MILELOR.Utility;

namespace MILELOR.Food.BLL.ZalmeRia.SendMsg
{
    /// <summary>
    /// 发送订餐短信
    /// </summary>
    public class BizSendbookingdeskMsg : IBase<bi_bookingdesk_masterParam, BizResult>
    {
        /// <summary>
        /// 发送订座短信
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public BizResult SendMsg(bi_bookingdesk_masterParam condition)
        {
            // The result starts as a failure. If sending is switched off, the method returns it
            // unchanged, so a disabled setting is reported as a failure too.
            BizResult Result = new BizResult() { bResult = false, errMsg = "发送失败" };
            try
            {
                Log.WriteDebug(this.GetType(), "进入发送订餐短信方法");
                //判断是否启用订餐短信
                //获取短信类型
                string sSendMsgType = MILELOR.Food.BLL.QianTai.SmsBLL.GetSysValueBySysID(condition.softid, condition.branch_jg.Substring(0, 4), "IsVipDCSendSms");
                // branch_jg must be at least four characters long. A shorter value makes Substring
                // throw, and the catch returns a failure.
                if (sSendMsgType == "1")
                {
                    Log.WriteDebug(this.GetType(), "准备发送订餐短信");
                    //-- 发送短信
                    QianTai.SmsBLL smsbll = new QianTai.SmsBLL();
                    List<SendbookingdeskMsg> Lstsmsmsg = new List<SendbookingdeskMsg>();
                    BizBranch bizb = new BizBranch();
                    // The branch record is fetched with the full branch_jg, while the SMS settings
                    // and the send call use only its first four characters.
                    bi_branchParam brnChParam = bizb.GetModel(condition.softid, condition.branch_jg);
                    if (brnChParam == null)
                    {
                        Log.WriteDebug(this.GetType(), "找不到机构");
                        // Only sErrMsg holds the reason here; errMsg keeps its default failure
                        // text.
                        Result.sErrMsg = "找不到机构";
                        return Result;
                    }
                    string bookstatus = "已保留";

                    // Status "1" shows 已开台 (table opened), "2" shows 已过期 (expired), and any other
                    // value, null included, shows the default 已保留 (reserved).
                    if (condition.book_status == "1")
                    {
                        bookstatus = "已开台";
                    }
                    else if (condition.book_status == "2")
                    {
                        bookstatus = "已过期";
                    }
                    // Dates are turned into Chinese year-month-day text, and a missing date stays
                    // null rather than being given a default.
                    Lstsmsmsg.Add(new SendbookingdeskMsg()
                    {
                        softid = condition.softid,
                        branch_jg = condition.branch_jg,
                        branch_name = brnChParam.branch_name,
                        shop_address = brnChParam.branch_addr,
                        shop_tel = brnChParam.branch_tel,
                        shop_fax = brnChParam.branch_fax,
                        shop_email = brnChParam.branch_email,
                        shop_man = brnChParam.branch_man,
                        oper_id = condition.oper_id,
                        oper_name = condition.oper_name,
                        sheet_no = condition.sheet_no,
                        sheet_date = condition.sheet_date == null ? null : condition.sheet_date.Value.ToString("yyyy年MM月dd日"),
                        book_name = condition.book_name,
                        book_mobile = condition.book_mobile,
                        number = condition.number,
                        earnest_amt = condition.earnest_amt,
                        arrive_date = condition.arrive_date == null ? null : condition.arrive_date.Value.ToString("yyyy年MM月dd日"),
                        reserve_min = condition.reserve_min,
                        book_status = bookstatus,
                        statusname = condition.statusname,
                        book_memo = condition.book_memo,
                        Lstbookdetail = condition.Lstbookdetail
                    });

                    //-- 查询桌位类型名称
                    DAL.ZalmeRia.PosSale.DalDeskRoomType basedeskroomtype = new DAL.ZalmeRia.PosSale.DalDeskRoomType();
                    // The room-type names are filled in after the message is built but before
                    // SendSms. The message carries the same Lstbookdetail collection, so it sends
                    // the names. A null detail list is skipped.
                    if (condition.Lstbookdetail != null)
                    {
                        foreach (bi_cmpy_masterParam cmp in condition.Lstbookdetail)
                        {
                            cmp.drtype_name = basedeskroomtype.GetdrTypeName(condition.softid, condition.branch_jg, cmp.drtype_no);
                        }
                    }
                    // Success is set only after SendSms returns without throwing.
                    smsbll.SendSms(condition.softid, Lstsmsmsg,
                                   condition.branch_jg.Substring(0, 4),
                                   condition.oper_id);
                    Result.bResult = true;
                    Result.errMsg = "发送成功";
                }
            }
            catch (Exception e)
            {
                // Exceptions here are not logged. The failure text stays in errMsg and the
                // exception message goes into sErrMsg.
                Result.bResult = false;
                Result.errMsg = "发送失败";
                Result.sErrMsg = e.Message;
            }
            return Result;
        }

        public override object Comand(bi_bookingdesk_masterParam condition)
        {
            // Only POS_CommandSendbookdeskMsg is handled here; every other bizType goes to the
            // base Comand.
            switch (condition.bizType)
            {

                case BizType.POS_CommandSendbookdeskMsg:
                    return SendMsg(condition);
            };
            return base.Comand(condition);
        }
    }
}
