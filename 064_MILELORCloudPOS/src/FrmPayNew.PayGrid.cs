/*
 * Loads payments into the dgvPayDetail grid on the payment form. addDataGrid walks the given
 * payments and either adds a new row or increases an existing one, using isExists to choose.
 * isExists lets a payment merge only when its pay way is "200", it has a card number, and a row
 * already holds the same pay way, card and pay_type. New rows draw their flow id from the form's
 * iFlow counter and add their amount to totalChgAmt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.BLL.ShopMall;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.ControlEx;


namespace MILELOR.Cloud.POS
{
    public partial class FrmPayNew : FrmBaseNew
    {
        private void addDataGrid(List<PayInfo> payInfos)
        {
            try
            {
                foreach (PayInfo info in payInfos)
                {
                    //判断新增付款方式是反会为空请重试
                    if (string.IsNullOrWhiteSpace(info.PayType))
                    {
                        // A blank PayType stops the whole batch here, but any rows already written
                        // for earlier payments in the list stay in the grid.
                        MessageBoxEx.Show("付款方式错误，请重试！", "", false);
                        return;
                    }
                    //新增检验相同的付款方式并且是同一张卡就累加

                    if (isExists(info.PayType, info.CardNo, paytype))
                    {
                        // Compares the payment's PayType and CardNo with each row. Only the
                        // first matching row is increased.
                        foreach (DataGridViewRow row in dgvPayDetail.Rows)
                        {
                            if (info.PayType == Utils.ToStringEx(row.Cells["colpaywayid"].Value, false)
                                && info.CardNo == Utils.ToStringEx(row.Cells["colcard"].Value, false))
                            {
                                // The merged total is written to colPayAmt and disAmt, then copied
                                // to payAmt. For example, a row holding 50.00 and a payment of 30
                                // become 80.00.
                                row.Cells["colPayAmt"].Value = row.Cells["disAmt"].Value =
                                    Utils.ToDecimal(row.Cells["colPayAmt"].Value) + info.Paid;
                                row.Cells["payAmt"].Value = row.Cells["colPayAmt"].Value;
                                break;
                            }
                        }
                    }
                    else
                    {

                        // Rows.Add returns the new row's index, which is used to fetch the row and
                        // fill its cells.
                        int currentRowIndex = dgvPayDetail.Rows.Add();
                        DataGridViewRow currentRow = dgvPayDetail.Rows[currentRowIndex];

                        // Each new row takes the current iFlow value, and iFlow is increased at
                        // the end of this branch, so rows get consecutive flow ids.
                        currentRow.Cells["colFlowId"].Value = iFlow.ToString();
                        string h5 = string.IsNullOrEmpty(info.CardNo) ? "" : info.CardNo.Trim();
                        // A card number starting with "ZD" is shown as the name from
                        // ZDUnitiy.GetItemname() followed by "会员", instead of the pay way's
                        // configured name.
                        if (h5.StartsWith("ZD"))
                        {
                            string itemname = ZDUnitiy.GetItemname();
                            currentRow.Cells["colpaywayname"].Value = itemname + "会员";
                        }
                        else
                        {
                            currentRow.Cells["colpaywayname"].Value = BizCommon.GetPos_PayWayName(info.PayType, "");
                        }

                        currentRow.Cells["colrate"].Value = "1.0";
                        currentRow.Cells["colPayAmt"].Value = info.Paid;
                        currentRow.Cells["disAmt"].Value = info.Paid.ToString("0.00");
                        currentRow.Cells["colcard"].Value = info.CardNo;
                        currentRow.Cells["colpaywayid"].Value = info.PayType;
                        currentRow.Cells["paymemo"].Value = info.PayMemo;
                        // The form's current paytype is stored on the row, and isExists compares
                        // against it later.
                        currentRow.Cells["pay_type"].Value = paytype;
                        currentRow.Cells["payAmt"].Value = info.Paid.ToString("0.00");
                        currentRow.Cells["paywayIsIntegral"].Value = BizCommon.GetPosPayWayIsIntegral(info.PayType);
                        currentRow.Cells["vpay_type"].Value = vpayType;

                        // Only newly added rows add to totalChgAmt and advance iFlow. The merge
                        // branch changes neither.
                        totalChgAmt += info.Paid;
                        iFlow++;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown in lblMsg and logged. Rows added before the exception are
                // kept.
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// 如果付款方式存在，返回true
        /// </summary>
        /// <param name="payWay"></param>
        /// <param name="cardNo"></param>
        /// <param name="paytype"></param>
        /// <returns></returns>
        private bool isExists(string payWay, string cardNo, string paytype)
        {
            bool result = false;
            // Without a card number, a payment never matches a row, so it always gets a row of its
            // own.
            if (string.IsNullOrWhiteSpace(cardNo))
                return result;
            foreach (DataGridViewRow row in dgvPayDetail.Rows)
            {
                // Only pay way "200" can match. Any other pay way leaves result false.
                if (payWay == "200")
                {
                    if (payWay == Utils.ToStringEx(row.Cells["colpaywayid"].Value, false)
                                            && cardNo == Utils.ToStringEx(row.Cells["colcard"].Value, false)
                                             && paytype == Utils.ToStringEx(row.Cells["pay_type"].Value, false))
                    {
                        // The loop does not stop at the first match, but result only ever moves
                        // from false to true, so the answer stays the same.
                        result = true;
                    }
                }
            }
            return result;
        }
    }
    
}
