/*
 * Runs the row of payment buttons for a sale. The host calls SetQuickPay with the amount due,
 * discounts and any earlier payment lines. Each button then collects one payment, appends a
 * pos_pay line to m_LstPay and raises PayInfo with the lines so far. Once their sum reaches
 * payAmt, Pay validates the lines against configuration and hands them, with the deposit, to
 * QuickPayClick. Every button first passes IsSale, which needs both the Account permission and a
 * CheckSaleEvent handler that returns true. Other screens can press buttons, set the deposit and
 * add gift vouchers through the StaticDelegate hooks registered in Load.
 */
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using System.Diagnostics;
using System.Drawing;

namespace MILELOR.Food.POS
{
  public partial class UCtrlQuickPay : UserControl
  {
    BizSale bizSale = new BizSale();
    /// <summary>
    /// 销售明细
    /// </summary>
    List<pos_detail> details = new List<pos_detail>();

    /// <summary>
    /// Raised with the current line list after each payment is added, and by lblAccount_Click with
    /// its merged list, so a listening control can show what has been paid; every raise in this
    /// class is guarded by a null check.
    /// </summary>
    public event Action<List<pos_pay>> PayInfo;
    /// <summary>
    /// Total due for the sheet. SetQuickPay sets it to the passed amount plus depositAmt, so 100
    /// due with a 20 deposit holds 120. Every remaining-amount check subtracts the sum of m_LstPay
    /// from it.
    /// </summary>
    public decimal payAmt=0M;
    private string sheetNo = string.Empty;
    /// <summary>
    /// Set by statistics and statistics_bak, true once the running total reaches or passes payAmt.
    /// </summary>
    bool isOk = false;
    /// <summary>
    /// Amount of the most recent payment line. validate refuses a payment when this is zero while
    /// payAmt is not, and Pay subtracts it from the line total to get paid.
    /// </summary>
    decimal tmpPayable = decimal.Zero;
    /// <summary>
    /// Set to false after a confirmed member payment in Vip_Pay and ZDVIP.
    /// </summary>
    bool isSync = true;
    /// <summary>
    /// Member record returned by the scan form in Vip_Pay.
    /// </summary>
    vip_infoParam vipInfo = null;
    /// <summary>
    /// Card number written on member payment lines; each payment handler clears it when it ends,
    /// whether it succeeded, was cancelled or failed.
    /// </summary>
    public string cardNo = string.Empty;
    /// <summary>
    /// Transaction id taken from the scan form's payId and written as trade_no; lblVPay_Click,
    /// lblWxPay_Click and butSFZFPay_Click clear it when they end.
    /// </summary>
    private string transNo = string.Empty;
    /// <summary>
    /// Handlers set this while their form is open and put it back to "100" afterwards. validate
    /// reads it while Pay runs, so its shortfall rule applies only when Pay is reached with "103"
    /// still set, as Vip_Pay and ZDVIP do.
    /// </summary>
    private string payWay = "100";//200支付宝 104微信 110三方支付 100现金 103储值卡
    /// <summary>
    /// Gift voucher total from SetQuickPay; when it is positive GetPosPay spreads it over the two
    /// voucher dictionaries, and the settlement forms receive it as well.
    /// </summary>
    decimal GiftPay;
    decimal mlAmt = 0;//优惠金额
    decimal spec_amtfree = 0;//定向券金额
    /// <summary>
    /// Sum of pay_amt over the lines passed to SetQuickPay, zero when none are passed.
    /// </summary>
    decimal VipAmt;//优惠金额
    /// <summary>
    /// Vouchers with a key, mapped to their face value; filled by GetdicGiftVoucherPay through
    /// StaticDelegate._GiftVoucherPay.
    /// </summary>
    Dictionary<string, decimal> dicGiftVoucherPay = new Dictionary<string, decimal>();
    /// <summary>
    /// Counterpart of dicGiftVoucherPay for vouchers added through _NoNumGiftVoucherPay; GetPosPay
    /// writes their lines with an empty card_no.
    /// </summary>
    Dictionary<string, decimal> dicGiftVoucherPayNoNum = new Dictionary<string, decimal>();
    /// <summary>
    /// Amount paid before the current line; statistics and statistics_bak also update it.
    /// </summary>
    decimal paid
    {
      set;
      get;
    }
    /// <summary>
    /// Computed as payAmt minus paid, so it is negative on overpayment: 100 due and 120 paid gives
    /// -20.
    /// </summary>
    decimal change
    {
      set;
      get;
    }
    /// <summary>
    /// Discount amount from SetQuickPay; when it is positive GetPosPay adds a line with pay_type
    /// "02" for it.
    /// </summary>
    decimal free
    {
      get;
      set;
    }

    public UCtrlQuickPay()
    {
      InitializeComponent();
    }
    /// <summary>
    /// Receives the final line list and the deposit; Pay and the settlement handlers raise it to
    /// finish the sale.
    /// </summary>
    public event Action<List<pos_pay>, decimal> QuickPayClick;
    public event Action<string> DeskInfoClick;
    /// <summary>
    /// IsSale returns this handler's answer; with no handler IsSale returns false and every payment
    /// button stops there.
    /// </summary>
    public event CheckSale CheckSaleEvent;
    public delegate bool CheckSale();
    public List<pos_pay> LstPay = new List<pos_pay>();
    /// <summary>
    /// Lines collected so far. SetQuickPay replaces the list with a copy of the passed lines, and
    /// each payment handler appends one line numbered Count + 1.
    /// </summary>
    List<pos_pay> m_LstPay = new List<pos_pay>();
    /// <summary>
    /// Hides and sizes the buttons through loading, then registers the hooks. _VariedPay is
    /// assigned, so only the latest loaded control receives it; the other three are added with +=,
    /// so every loaded control receives them.
    /// </summary>
    private void UCtrlQuickPay_Load(object sender, EventArgs e)
    {
      loading();
      // 抹零委托
      StaticDelegate._VariedPay = new StaticDelegate.VariedPayDelegate(VariedPay);

      // 礼券支付委托
      StaticDelegate._GiftVoucherPay += new StaticDelegate.GiftVoucherPay(GetdicGiftVoucherPay);

      // 礼券支付委托   nb
      StaticDelegate._NoNumGiftVoucherPay += new StaticDelegate.NoNumGiftVoucherPay(NoNumGetdicGiftVoucherPay);
      // 押金设定
      StaticDelegate._DepditAmtAction += new StaticDelegate.DepditAmtAction(SetDepditAmt);
    }

    /// <summary>
    /// 押金设定
    /// </summary>
    /// <param name="amt"></param>
    private void SetDepditAmt(decimal amt)
    {
      // Only stores the amount. It reaches payAmt when SetQuickPay next runs, so the deposit must
      // be set before that call.
      this.depositAmt = amt;
    }

    /// <summary>
    /// Hides a button together with its panel so the right-docked row closes up, then narrows all
    /// seven buttons on small screens.
    /// </summary>
    private void loading()
    {
      // The button shows only when the tx_pay setting is "1".
      if (BizSystem.GetValue("tx_pay", false).ToStringEx() != "1")
      {
        this.lblWxPay.Visible = false;
        pnlWxPay.Visible = false;
      }
      if (!LocalConfig.IsPayDeposit)
      {
        this.btnBuffetAmt.Visible = false;
        this.pnlBuffetAmt.Visible = false;
      }
    
      if (!StaticModel.IsSFZFVisible)
      {
        this.butSFZFPay.Visible = false;
        this.pnlSFZFPay.Visible = false;
      }
      // Up to 1152 pixels wide the panels shrink to 80, from 1153 to 1359 they shrink to 114, and
      // at 1360 and above the designer sizes of 129 and 122 stay.
      if (Screen.PrimaryScreen.Bounds.Width <= 1152)
      {
        try
        {
          var resetWidth = 80; //控件显示的默认宽度
          var standardWidth = 122; //标准宽度
          var standardPaddingLeft = 4; //左边距

          // Integer arithmetic keeps the designer ratio of 122 to 129: 122 * 80 / 129 = 9760 /
          // 129, which truncates to 75.
          var width = standardWidth * resetWidth / 129; //计算比率 * 当前宽度
          this.lblQuickPay.Width = width; //计算比率 * 当前宽度
          this.pnlQuickPay.Width = resetWidth;
          // The buttons are anchored top-right, so narrowing the panel moves them; resetting
          // Location restores the 4-pixel left margin.
          this.lblQuickPay.Location = new Point(standardPaddingLeft, 5);

          this.lblAccount.Width = width; //计算比率 * 当前宽度
          this.pnlAccount.Width = resetWidth;
          this.lblAccount.Location = new Point(standardPaddingLeft, 5);

          this.lblVipPay.Width = width; //计算比率 * 当前宽度
          this.pnlVipPay.Width = resetWidth;
          this.lblVipPay.Location = new Point(standardPaddingLeft, 5);

          this.lblVPay.Width = width; //计算比率 * 当前宽度
          this.pnlVPay.Width = resetWidth;
          this.lblVPay.Location = new Point(standardPaddingLeft, 5);

          this.lblWxPay.Width = width; //计算比率 * 当前宽度
          this.pnlWxPay.Width = resetWidth;
          this.lblWxPay.Location = new Point(standardPaddingLeft, 5);

          this.butSFZFPay.Width = width; //计算比率 * 当前宽度
          this.pnlSFZFPay.Width = resetWidth;
          this.butSFZFPay.Location = new Point(standardPaddingLeft, 5);

          this.btnBuffetAmt.Width = width; //计算比率 * 当前宽度
          this.pnlBuffetAmt.Width = resetWidth;
            this.btnBuffetAmt.Location = new Point(standardPaddingLeft, 5);

        }
        catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
      }
      else if (Screen.PrimaryScreen.Bounds.Width < 1360)
      {
        try
        {
          var resetWidth = 114;                                       //控件显示的默认宽度
          var standardWidth = 122;                                     //标准宽度
          var standardPaddingLeft = 4;                                 //左边距
          // Here 122 * 114 / 129 = 13908 / 129, which truncates to 107.
          var width = standardWidth * resetWidth / 129;                //计算比率 * 当前宽度

          this.lblQuickPay.Width = width;                              //计算比率 * 当前宽度
          this.pnlQuickPay.Width = resetWidth;
          this.lblQuickPay.Location = new Point(standardPaddingLeft, 5);

          this.lblAccount.Width = width;                              //计算比率 * 当前宽度
          this.pnlAccount.Width = resetWidth;
          this.lblAccount.Location = new Point(standardPaddingLeft, 5);

          this.lblVipPay.Width = width;                              //计算比率 * 当前宽度
          this.pnlVipPay.Width = resetWidth;
          this.lblVipPay.Location = new Point(standardPaddingLeft, 5);

          this.lblVPay.Width = width;                              //计算比率 * 当前宽度
          this.pnlVPay.Width = resetWidth;
          this.lblVPay.Location = new Point(standardPaddingLeft, 5);
          this.lblWxPay.Width = width;                              //计算比率 * 当前宽度
          this.pnlWxPay.Width = resetWidth;
          this.lblWxPay.Location = new Point(standardPaddingLeft, 5);

          this.butSFZFPay.Width = width;                              //计算比率 * 当前宽度
          this.pnlSFZFPay.Width = resetWidth;
          this.butSFZFPay.Location = new Point(standardPaddingLeft, 5);

          this.btnBuffetAmt.Width = width;                              //计算比率 * 当前宽度
          this.pnlBuffetAmt.Width = resetWidth;
          this.btnBuffetAmt.Location = new Point(standardPaddingLeft, 5);


        }
        catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
      }

    }


    /// <summary>
    /// 初始化要支付的金额
    /// </summary>
    /// <param name="payamt"></param>
    public void SetQuickPay(decimal payamt, string sheet_no, decimal freeAmt, decimal spec_amtfree, List<MILELOR.Food.Model.pos_detail> list, decimal GiftPay, decimal mlAmt, List<pos_pay> lstPay = null)
    {
      // Must run before any payment button is used. It resets m_LstPay, so earlier lines survive
      // only when they are passed in as lstPay.
      this.sheetNo = sheet_no;
      this.payAmt = payamt;
      this.free = freeAmt;
      // The deposit is added on top; lblAccount_Click_1 subtracts it again when it opens its form.
      this.payAmt += this.depositAmt;
      this.spec_amtfree = spec_amtfree;
      this.details = list;
      this.GiftPay = GiftPay;
      this.mlAmt = mlAmt;
      decimal vipAmt = 0M;
      this.m_LstPay = new List<pos_pay>();
      // The passed lines are copied into a new list, so later Add calls on m_LstPay do not grow
      // the caller's list, though the pos_pay objects themselves are shared.
      if (lstPay != null && lstPay.Count > 0)
      {
        vipAmt = Convert.ToDecimal(lstPay.Sum(x => x.pay_amt));
        this.m_LstPay = new List<pos_pay>();
        this.m_LstPay.AddRange(lstPay);

      }
      VipAmt = vipAmt;
    }

    /// <summary>
    /// Builds a full line list. It copies the earlier lines afresh, adds one line per PayInfo using
    /// the current payWay, cardNo and transNo, then adds lines for rounding, discount, directed
    /// coupons and gift vouchers. sheet_sort runs from 1 without gaps across all of them.
    /// </summary>
    List<pos_pay> GetPosPay(List<PayInfo> payInfos)
    {
      List<pos_pay> lstPay = new List<pos_pay>();
      pos_pay model = null;
      int i = 1;
      if (m_LstPay != null && m_LstPay.Count > 0)
      {
        foreach (var item in m_LstPay)
        {
          model = new pos_pay();
          model.softid = SysParam.softId;
          model.sheet_no = sheetNo;
          model.sheet_sort = i;
          model.pay_way = item.pay_way;
          model.pay_amt = item.pay_amt;
          model.card_no = item.card_no;
          model.trade_no = item.trade_no;
          model.pay_type = item.pay_type;
          model.isNew = true;
          lstPay.Add(model);
          i++;
        }
      }

      foreach (PayInfo info in payInfos)
      {
        model = new pos_pay();
        model.softid = SysParam.softId;
        model.sheet_no = sheetNo;
        model.sheet_sort = i;
        model.pay_way = payWay;
        // Rounds Paid to two decimals by formatting it with "0.00" and converting it back.
        model.pay_amt = (info.Paid.ToString("0.00")).ToDecimal();
        model.card_no = cardNo;
        model.trade_no = transNo;
        model.pay_type = info.PayType;
        model.isNew = true;
        lstPay.Add(model);
        i++;
      }
      // Undoes the last increment so each extra line below can pre-increment: with two earlier
      // lines and one PayInfo, i ends at 4, drops to 3, and the rounding line gets 4.
      i--;
      // Math.Abs lets a negative rounding amount through as well, while each extra line below
      // needs a positive amount.
      if (Math.Abs(mlAmt) > 0)
      {
        i++;
        pos_pay dr = new pos_pay();
        dr.sheet_no = this.sheetNo;
        dr.sheet_sort = i;
        dr.card_no = string.Empty;
        dr.isNew = true;
        dr.oper_date = DateTime.Now;//结帐之后更新该日期
        dr.pay_amt = mlAmt;
        dr.pay_type = "04"; //抹零券
        dr.pay_way = "100";//现金
        dr.softid = SysParam.softId;
        dr.trade_no = string.Empty;
        dr.oper_id = SysParam.operId;
        lstPay.Add(dr);
      }
      if (free > 0)
      {
        i++;
        pos_pay dr = new pos_pay();
        dr.sheet_no = this.sheetNo;
        dr.sheet_sort = i;
        dr.card_no = string.Empty;
        dr.isNew = true;
        dr.oper_date = DateTime.Now;//结帐之后更新该日期
        dr.pay_amt = free;
        dr.pay_type = "02"; //优免券
        dr.pay_way = "100";//现金
        dr.softid = SysParam.softId;
        dr.trade_no = string.Empty;
        dr.oper_id = SysParam.operId;
        lstPay.Add(dr);
      }

      if (spec_amtfree > 0)
      {
        i++;
        pos_pay dr = new pos_pay();
        dr.sheet_no = this.sheetNo;
        dr.sheet_sort = i;
        dr.card_no = string.Empty;
        dr.isNew = true;
        dr.oper_date = DateTime.Now;//结帐之后更新该日期
        dr.pay_amt = spec_amtfree;
        dr.pay_type = "05"; //定向券
        dr.pay_way = "100";//现金
        dr.softid = SysParam.softId;
        dr.trade_no = string.Empty;
        dr.oper_id = SysParam.operId;
        lstPay.Add(dr);
      }
      if (GiftPay > 0)
      {
        // Voucher value is capped by payAmt plus GiftPay. With 50 due, 30 in vouchers and vouchers
        // of 60 and 40, the first records 60 and leaves 20, and the second is cut to 20 and leaves
        // 0. Keyed vouchers are used before those without a key.
        decimal realvoney = payAmt + GiftPay;
        foreach (KeyValuePair<string, decimal> gv in dicGiftVoucherPay)
        {
          decimal GiftMoney = gv.Value.ToDecimal();
          // Once the budget is used up, later vouchers are still written, each with an amount of
          // zero.
          if (realvoney - GiftMoney <= 0)
          {
            GiftMoney = realvoney;
            realvoney = 0;
          }
          else
          {
            realvoney = realvoney - GiftMoney;
          }
          i++;
          pos_pay dr = new pos_pay();
          dr.sheet_no = this.sheetNo;
          dr.sheet_sort = i;
          dr.card_no = gv.Key;
          dr.isNew = true;
          dr.oper_date = DateTime.Now;//结帐之后更新该日期
          dr.pay_amt = GiftMoney;
          dr.pay_type = "06";
          dr.pay_way = "100";//现金
          dr.softid = SysParam.softId;
          dr.trade_no = string.Empty;
          // The memo keeps both the face value and the amount actually deducted, which differ once
          // the cap applies.
          dr.pay_memo = "礼券面值" + gv.Value.ToStringEx() + "元，实际抵扣" + GiftMoney.ToStringEx() + "元";
          dr.oper_id = SysParam.operId;
          lstPay.Add(dr);
        }

        foreach (KeyValuePair<string, decimal> gv in dicGiftVoucherPayNoNum)
        {
          decimal GiftMoney = gv.Value.ToDecimal();
          if (realvoney - GiftMoney <= 0)
          {
            GiftMoney = realvoney;
            realvoney = 0;
          }
          else
          {
            realvoney = realvoney - GiftMoney;
          }
          i++;
          pos_pay dr = new pos_pay();
          dr.sheet_no = this.sheetNo;
          dr.sheet_sort = i;
          dr.card_no = "";
          dr.isNew = true;
          dr.oper_date = DateTime.Now;//结帐之后更新该日期
          dr.pay_amt = GiftMoney;
          dr.pay_type = "07";  //折扣券 07
          dr.pay_way = "100";//现金
          dr.softid = SysParam.softId;
          dr.trade_no = string.Empty;
          dr.pay_memo = "礼券面值" + gv.Value.ToStringEx() + "元，实际抵扣" + GiftMoney.ToStringEx() + "元";
          dr.oper_id = SysParam.operId;
          lstPay.Add(dr);
        }
      }
      return lstPay;
    }

    /// <summary>
    /// 操作日志
    /// </summary>
    /// <param name="payInfos"></param>
    private void OperAddLog(List<PayInfo> payInfos)
    {
      try
      {
      }
      catch (Exception ex)
      {
        Log.WriteLog(this.GetType(), ex);
      }
    }

    /// <summary>
    /// 验证信息
    /// </summary>
    /// <returns></returns>
    Result validate()
    {
      // Starts as a pass and changes only in the cases below. A pass that carries a non-empty
      // oResult makes Pay ask the operator to confirm.
      Result result = new Result();
      result.bResult = true;
      // refundMoeny governs large change: "0" blocks it, "1" allows it silently and "2" asks.
      string strVL = BizSystem.GetValue("refundMoeny", false);

      // posReceiptTimes governs a short member payment; an empty value counts as "0".
      string IsAbledMorePay = BizSystem.GetValue("posReceiptTimes", false);
      if (string.IsNullOrEmpty(IsAbledMorePay))
      {
          IsAbledMorePay = "0";
      }

      // A payment of zero is refused unless the sale itself is zero.
      if (this.tmpPayable == decimal.Zero && this.payAmt != decimal.Zero )
      {
          result.oResult = "请输入支付金额!";
          result.bResult = false;
          return result;
      }
      else
      {

          // paid plus tmpPayable is the line total, so this case fires when the lines fall short,
          // and only with payWay "103". The value "0" blocks, "2" asks, and any other value passes
          // with no message.
          if ((payAmt - (tmpPayable + paid)) > 0 && this.payWay=="103" )
          {
              if (IsAbledMorePay == "0")
              {
                  result.oResult = "付款金额不能小于应付金额";
                  result.bResult = false;
              }
              else if (IsAbledMorePay == "2")
              {
                  result.oResult = "多次收款，是否继续？";
                  result.bResult = true;
                  return result;
              }
          }
          else if ((paid + tmpPayable - payAmt) >= 100)
          {
              // Change of 100 or more: with 50 due and 150 in lines the change is exactly 100, so
              // this case applies.
              if (strVL == "0")
              {
                  result.oResult = "找零不能大于等于100";
                  result.bResult = false;
              }
              else if (strVL == "1")
              {
                  result.oResult = null;
              }
              else if (strVL == "2")
              {
                  result.oResult = "找零大于等于100,是否继续？";
              }
              return result;
          }


          return result;
      }
    }

    List<pos_pay> CheckPosPay()
    {

      // The list is m_LstPay itself, not a copy, so the balancing line below is also added to
      // m_LstPay.
      List<pos_pay> list = this.m_LstPay;
      if (list == null) list = new List<pos_pay>();
      decimal sum = m_LstPay.Sum(p => p.pay_amt.Value);
      // When the lines exceed the amount due, a line with pay_type "00" holding the difference is
      // added: 95 due and 100 paid adds 5.
      if(payAmt<sum)
      {
        list.Add(new pos_pay() { 
            softid=SysParam.softId,
            sheet_no=sheetNo,
            trade_no=transNo,
            pay_amt=sum-payAmt,
            sheet_sort=m_LstPay.Count+1,
            oper_date=System.DateTime.Now,
            pay_type="00",
            pay_way="100",
            isNew=true,
            oper_id=SysParam.operId
        });
      }
      return list;

    }
    /// <summary>
    /// 获取支付信息
    /// </summary>
    /// <returns></returns>
    List<PayInfo> statistics()
    {
      // Walks m_LstPay with a running total. Each line yields a PayInfo of type "01" until the
      // total passes payAmt; after that each line yields a type "00" entry holding payAmt minus
      // the total, a negative figure, in place of the line. With 100 due and lines of 60 and 40 it
      // gives Paid 60 and then Paid 40, and sets isOk.
      List<PayInfo> payInfos = new List<PayInfo>();

      decimal payed = 0;
      foreach (pos_pay pay in m_LstPay)
      {
        payed += pay.pay_amt.Value;
        if (payAmt - payed == 0)
        {
          payInfos.Add(new PayInfo() { Change = 0, Obligation = 0M, Payable = pay.pay_amt.Value, Paid = pay.pay_amt.Value, PayType = "01", CardNo = this.cardNo, oper_id = SysParam.operId });
          isOk = true;
        }
        else if (payAmt - payed > 0)
        {
          payInfos.Add(new PayInfo() { Change = 0, Obligation = 0M, Payable = (payAmt - pay.pay_amt.Value), Paid = pay.pay_amt.Value, PayType = "01", CardNo = this.cardNo, oper_id = SysParam.operId });
          isOk = false;
        }
        else if (payAmt - payed < 0)
        {
          paid = payed;
          this.change = (payAmt - paid);
          payInfos.Add(new PayInfo() { Change = 0, Obligation = 0M, Payable = this.change, Paid = this.change, PayType = "00", CardNo = this.cardNo, oper_id = SysParam.operId });
          isOk = true;
        }
      }
      return payInfos;
    }

    /// <summary>
    ///付款信息计算 bak
    /// </summary>
    /// <returns></returns>
    List<PayInfo> statistics_bak()
    {
      // Works from tmpPayable and paid instead of the line list. paid rises by tmpPayable in every
      // case, and an overpayment adds a second entry of type "00" with the negative change: 100
      // due, 70 paid and 50 now gives paid 120 and change -20.
      List<PayInfo> payInfos = new List<PayInfo>();//付款列表信息

      if (payAmt - (tmpPayable + paid) == 0)
      {
        paid = paid + tmpPayable;
        payInfos.Add(new PayInfo() { Change = 0, Obligation = 0M, Payable = tmpPayable, Paid = tmpPayable, PayType = "01", CardNo = this.cardNo });
        isOk = true;
      }
      else if ((payAmt - (tmpPayable + paid)) > 0)
      {
        payInfos.Add(new PayInfo() { Change = 0, Obligation = 0M, Payable = (payAmt - tmpPayable), Paid = tmpPayable, PayType = "01", CardNo = this.cardNo });
        paid = paid + tmpPayable;
        isOk = false;
      }//支付金额大于零并且小于 应付金额
      else if ((payAmt - (tmpPayable + paid)) < 0)
      {
        paid = paid + tmpPayable;//实际付款总和

        this.change = payAmt - paid;
        payInfos.Add(new PayInfo() { Change = 0, Obligation = 0M, Payable = tmpPayable, Paid = tmpPayable, PayType = "01", CardNo = this.cardNo, oper_id = SysParam.operId });
        payInfos.Add(new PayInfo() { Change = 0, Obligation = 0M, Payable = this.change, Paid = this.change, PayType = "00", CardNo = this.cardNo, oper_id = SysParam.operId });//支付金额 大于应支付金额
        isOk = true;
      }
      return payInfos;
    }

    /// <summary>
    /// 是否允许结账
    /// </summary>
    /// <returns></returns>
    bool IsSale()
    {
      // The "Account" permission is checked first; without it a message is shown and false is
      // returned before CheckSaleEvent is asked.
      bool isSale = false;
      string empl = string.Empty;

      var result = AuthOper.Authorized("Account", ref empl);
      if(!result)
      {
          MILELOR.Food.ControlEx.MessageBoxEx.Show("当前操作员没有设置结账权限！");
          return isSale;
      }

      if (CheckSaleEvent != null)
      {
        isSale = CheckSaleEvent();
      }
      return isSale;

    }

    /// <summary>
    /// Final step once the lines cover the amount: it validates, may ask the operator to confirm,
    /// then passes the line list and the deposit to QuickPayClick.
    /// </summary>
    private void Pay()
    {

      // paid holds the earlier lines so that validate measures tmpPayable against what is still owed.
      this.paid = m_LstPay.Sum(p => p.pay_amt.Value) - tmpPayable;

      //验证信息
      Result result = this.validate();
      if (result.bResult == false)
      {
        MessageBoxEx.Show(result.oResult.ToStringEx());
        return;
      }
      // A passing result that carries a message, such as the large-change question, needs OK to
      // continue.
      if (!string.IsNullOrEmpty(result.oResult.ToStringEx()))
      {
        DialogResult dr = MessageBoxEx.ShowQuestion(result.oResult.ToStringEx());
        if (dr != DialogResult.OK)
        {
          return;
        }
      }
      // CheckPosPay may append a balancing line to m_LstPay before the list is handed over.
      // depositAmt is cleared afterwards, so the next SetQuickPay does not add it again.
      QuickPayClick(CheckPosPay(), depositAmt);
      depositAmt = 0;
    }
    private void Pay_bak()
    {
      // Starts paid at zero, validates, then hands the lines built by GetPosPay from statistics,
      // with the deposit, to QuickPayClick, and finally calls OperAddLog.
      this.paid = 0M;

      //验证信息
      {
        Result result = this.validate();
        if (result.bResult == false)
        {
          MessageBoxEx.Show(result.oResult.ToStringEx());
          return;
        }
        else
          if (!string.IsNullOrEmpty(result.oResult.ToStringEx()))
          {
            DialogResult dr = MessageBoxEx.ShowQuestion(result.oResult.ToStringEx());
            if (dr != DialogResult.OK)
            {
              return;
            }
          }

        List<PayInfo> payInfos = null;
        payInfos = statistics();
        decimal payed = 0;
        if (payInfos != null && payInfos.Count > 0)
          payed = payInfos.Sum(x => x.Paid);
        if (payWay != "103")
        {
          QuickPayClick(GetPosPay(payInfos), depositAmt);
          depositAmt = 0;
        }
        else
          if (payWay != "111")
          {
            this.QuickPayClick(GetPosPay(payInfos), depositAmt);
            depositAmt = 0;
          }
          else if (payed == payAmt)
          {
            this.QuickPayClick(GetPosPay(payInfos), depositAmt);
            depositAmt = 0;
          }
          else if (StaticDelegate._SnackVipPay != null && payWay == "103")
          {
            StaticDelegate._SnackVipPay(GetPosPay(payInfos), depositAmt);
            depositAmt = 0;
          }

        //操作日志记录
        OperAddLog(payInfos);


      }
    }

    /// <summary>
    /// 会员支付操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnVip_Click(object sender, EventArgs e)
    {


      if (!IsSale()) return;
      Vip_Pay();

    }
    private void Vip_Pay()
    {
      try
      {
        // Remaining amount after the lines already collected: with 120 due and 50 paid, the card
        // is asked for 70.
        decimal paysub = payAmt - m_LstPay.Sum(p => p.pay_amt.Value);
        // IsMoneyZero "0" forbids settling a sale of zero or less; every payment handler opens
        // with the same check.
        string isZero = BizSystem.GetValue("IsMoneyZero", false);

        if (isZero == "0")
        {
          if (payAmt <= 0)
          {
            MILELOR.Food.ControlEx.MessageBoxEx.Show("当前结账金额为0,不允许结算！");
            return;
          }
        }
        if (paysub <= 0)
        {
          MILELOR.Food.ControlEx.MessageBoxEx.Show("会员支付，付款金额必须大于零！");
          return;
        }

        // The member number from SysParam is offered to the scan form, which returns the number
        // actually used in vip_no.
        cardNo = SysParam.vip_no;
        payWay = "103";

        // 会员支付金额以确认后的金额为主，不在界面输入付款金额。
        FrmPayScan frm = new FrmPayScan(cardNo, "");
        frm.payWay = payWay = "103";
        // isOptionalMode, set by VariedPay, makes the card number read-only in the form.
        frm.FindReadOnly = isOptionalMode; //只读刷卡卡号
        frm.sheetNo = sheetNo;
        frm.payDetail = new List<PayInfo>();
        frm.Payable = this.payAmt - m_LstPay.Sum(p => p.pay_amt.Value);
        frm.payAmt = paysub;
        if (frm.ShowDialog() == DialogResult.OK)
        {
          // The form's confirmed amount is used instead of paysub, so a card that covers only part
          // leaves the rest owing.
          this.tmpPayable = frm.payAmt;
          this.isSync = false;
          this.vipInfo = frm.vipinfo;
          this.cardNo = frm.vip_no;


          m_LstPay.Add(new pos_pay()
          {
            softid = SysParam.softId,
            sheet_no = sheetNo,
            trade_no = transNo,
            pay_amt = tmpPayable,
            sheet_sort = m_LstPay.Count + 1,
            oper_date = System.DateTime.Now,
            pay_type = "01",
            card_no = this.cardNo,
            pay_way = "103",
            isNew = true,
            oper_id = SysParam.operId
          });

          if (PayInfo != null)
          {
            // PayInfo receives m_LstPay itself, so listeners see the live list.
            PayInfo(m_LstPay);
          }//触发下个控件

          //系统会员是否足够支付?
          if (payAmt <= m_LstPay.Sum(p => p.pay_amt.Value))
          {
            // Pay runs only when the lines now cover payAmt; otherwise the member line stays in
            // m_LstPay for another button to complete. payWay is still "103" here, so validate
            // applies its shortfall rule.
            this.Pay();
          }
          // Reset to cash after every attempt, so the next button starts clean.
          payWay = "100";
          cardNo = string.Empty;
        }
        else
        {
          //会员金额不足
          cardNo = string.Empty;
          payWay = "100";
        }
      }
      catch (Exception ex)//会员卡异常  
      {
        // Any failure is reported and the state goes back to cash; lines added before the failure
        // stay in m_LstPay.
        MILELOR.Food.ControlEx.MessageBoxEx.Show("会员付款出现异常，转为现金付款！");
        cardNo = string.Empty;
        payWay = "100";
        Log.WriteLog(typeof(FrmPay), ex);

      }




    }

    /// <summary>
    /// 威支付
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void lblVPay_Click(object sender, EventArgs e)
    {
      try
      {
        if (!IsSale()) return;
        string isZero = BizSystem.GetValue("IsMoneyZero", false);

        if (isZero == "0")
        {
          if (payAmt <= 0)
          {
            MILELOR.Food.ControlEx.MessageBoxEx.Show("当前结账金额为0,不允许结算！");
            return;
          }
        }

        string empl = string.Empty;
        // Besides the Account permission in IsSale, the button's Tag names a second permission,
        // also "Account" in the designer.
        var result = AuthOper.Authorized(lblVPay.Tag.ToStringEx(), ref empl);
        if (!result) return;
        decimal paysub = payAmt - m_LstPay.Sum(p => p.pay_amt.Value);
        // When multiple receipts are allowed, the operator may enter a smaller amount in
        // FrmPayAmt; cancelling there ends the handler.
        if (IsCanMorePay())
        {
          var frmMore = new FrmPayAmt(paysub);
          if (frmMore.ShowDialog() == DialogResult.OK)
          {
            paysub = frmMore.PaidAmt;
          }
          else {
            return;
          }
        }



        // Checked after the entry, so a typed zero or negative amount is refused too.
        if (paysub <= 0)
        {
          MILELOR.Food.ControlEx.MessageBoxEx.Show("威支付，付款金额必须大于零！");
          return;
        }

        payWay = "106";
        FrmPayScan frm = new FrmPayScan("", "");
        frm.payWay = payWay = "106";
        frm.sheetNo = sheetNo;
        // The form gets the full remaining amount as Payable and the possibly smaller paysub as
        // payAmt.
        frm.Payable = this.payAmt - m_LstPay.Sum(p => p.pay_amt.Value);
        frm.payAmt = paysub;
        if (frm.ShowDialog() == DialogResult.OK)
        {
          tmpPayable = frm.payAmt;
          transNo = frm.payId;

          m_LstPay.Add(new pos_pay()
          {
            softid = SysParam.softId,
            sheet_no = sheetNo,
            trade_no = transNo,
            pay_amt = tmpPayable,
            sheet_sort = m_LstPay.Count + 1,
            oper_date = System.DateTime.Now,
            pay_type = "01",
            pay_way = "106",
            isNew = true,
            oper_id = SysParam.operId
          });
          if (PayInfo != null)
          {
            PayInfo(m_LstPay);
          }//触发下个控件
          //系统会员是否足够支付?
          if (payAmt <= m_LstPay.Sum(p => p.pay_amt.Value))
          {
            // A covered total finishes the sale; a partial payment leaves its line for the next
            // button.
            this.Pay();
          }
          payWay = "100";
          cardNo = string.Empty;
          transNo = string.Empty;
        }
        else
        {
          payWay = "100";
          cardNo = string.Empty;
          transNo = string.Empty;
        }



      }
      catch (Exception ex)
      {
        MILELOR.Food.ControlEx.MessageBoxEx.Show("威支付付款出现异常，转为现金付款！");
        cardNo = string.Empty;
        transNo = string.Empty;
        payWay = "100";
        Log.WriteLog(typeof(FrmPay), ex);

      }
    }

    /// <summary>
    /// 微信支付
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void lblWxPay_Click(object sender, EventArgs e)
    {
     
        try
        {


          if (!IsSale()) return;
          string isZero = BizSystem.GetValue("IsMoneyZero", false);

          if (isZero == "0")
          {
            if (payAmt <= 0)
            {
              MILELOR.Food.ControlEx.MessageBoxEx.Show("当前结账金额为0,不允许结算！");
              return;
            }
          }
          // Checked again here because VariedPay can start this handler even when loading has
          // hidden the button.
          if (BizSystem.GetValue("tx_pay", false).ToStringEx() != "1")
          {
            MILELOR.Food.ControlEx.MessageBoxEx.Show("请先开启腾讯云支付！");
            return;
          }
          string empl = string.Empty;
          var result = AuthOper.Authorized(lblWxPay.Tag.ToStringEx(), ref empl);
          if (!result) return;
          decimal paysub = payAmt - m_LstPay.Sum(p => p.pay_amt.Value);
          if (IsCanMorePay())
          {
            var frmMore = new FrmPayAmt(paysub);
            if (frmMore.ShowDialog() == DialogResult.OK)
            {
              paysub = frmMore.PaidAmt;
            }
            else
            {
              return;
            }
          }

          if (paysub <= 0)
          {
            MILELOR.Food.ControlEx.MessageBoxEx.Show("腾讯云支付，付款金额必须大于零！");
            return;
          }

          payWay = "104";
          FrmPayScan frm = new FrmPayScan("", "");
          frm.payWay = payWay = "104";
          frm.sheetNo = sheetNo;
          // Unlike lblVPay_Click, Payable here is the entered amount rather than the full
          // remaining one.
          frm.Payable = paysub;
          frm.payAmt = paysub;
          // Only this form receives the sale lines.
          frm.SaleDetail = this.details;
          if (frm.ShowDialog() == DialogResult.OK)
          {
            tmpPayable = frm.payAmt;
            transNo = frm.payId;
            // The pay way returned by the form is kept and written on the line, so it need not
            // stay "104".
            payWay = frm.payWay;

            m_LstPay.Add(new pos_pay()
            {
              softid = SysParam.softId,
              sheet_no = sheetNo,
              trade_no = transNo,
              pay_amt = tmpPayable,
              sheet_sort = m_LstPay.Count + 1,
              oper_date = System.DateTime.Now,
              pay_type = "01",
              pay_way = payWay,
              isNew = true,
              oper_id = SysParam.operId
            });
            if (PayInfo != null)
          {
            PayInfo(m_LstPay);
          }//触发下个控件
                                           //系统会员是否足够支付?
            if (payAmt <= m_LstPay.Sum(p => p.pay_amt.Value))
            {
              this.Pay();
            }
            payWay = "100";
            cardNo = string.Empty;
            transNo = string.Empty;
          }
          else
          {
            payWay = "100";
            cardNo = string.Empty;
            transNo = string.Empty;
          }
        }
        catch(Exception ex)
        {
          MILELOR.Food.ControlEx.MessageBoxEx.Show("微信付款出现异常，转为现金付款！");
          cardNo = string.Empty;
          transNo = string.Empty;
          payWay = "100";
          Log.WriteLog(typeof(FrmPay), ex);

        }
     
     
    }

    /// <summary>
    /// 结算
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void lblAccount_Click_1(object sender, EventArgs e)
    {
      if (!IsSale()) return;
      string isZero = BizSystem.GetValue("IsMoneyZero", false);

      if (isZero == "0")
      {
        if (payAmt <= 0)
        {
          MILELOR.Food.ControlEx.MessageBoxEx.Show("当前结账金额为0,不允许结算！");
          return;
        }
      }
      // The amount passed leaves out both the deposit and the lines already paid: 120 due with a
      // 20 deposit and 30 paid gives 70, and the deposit goes separately.
      FrmSnackPayNew frm = new FrmSnackPayNew(payAmt - depositAmt - m_LstPay.Sum(p => p.pay_amt.Value), depositAmt, sheetNo, mlAmt, free, spec_amtfree, GiftPay, dicGiftVoucherPay, dicGiftVoucherPayNoNum);

      if(frm.ShowDialog()==DialogResult.OK)
      {
        if (frm.posList != null && frm.posList.Count > 0)
        {
          List<pos_pay> list = new List<pos_pay>();
          if (m_LstPay != null && m_LstPay.Count > 0) list.AddRange(m_LstPay);
          if (frm.posList != null && frm.posList.Count > 0) list.AddRange(frm.posList);
          // The merged list is renumbered from 1. Its pos_pay objects are shared with m_LstPay, so
          // their sheet_sort changes there too.
          int i = 1;
          foreach (var item in list)
          {
            item.sheet_sort = i; i++;
          }
          QuickPayClick(list, depositAmt);
        }
        else MILELOR.Food.ControlEx.MessageBoxEx.Show("获取付款方式失败！");
      }

    }


    private void lblAccount_Click(object sender, EventArgs e)
    {


      if (!IsSale()) return;
      string isZero = BizSystem.GetValue("IsMoneyZero", false);

      if (isZero == "0")
      {
        if (payAmt <= 0)
        {
          MILELOR.Food.ControlEx.MessageBoxEx.Show("当前结账金额为0,不允许结算！");
          return;
        }
      }
      // The form collects the remaining payment and returns its lines in posList.
      FrmSnackPay frm = new FrmSnackPay();
      frm.amt = payAmt - m_LstPay.Sum(p => p.pay_amt.Value);
      // Rounding, discount and voucher data go with the amount so the form can build those lines
      // itself.
      frm.ml_amt = mlAmt;
      frm.sheet_no = sheetNo;
      frm.freeAmt = free;
      frm.GiftPay = GiftPay;
      frm.dicGiftVoucherPay = dicGiftVoucherPay;
      frm.dicGiftVoucherPayNoNum = dicGiftVoucherPayNoNum;
      frm.spec_amtfree = spec_amtfree;
      if (frm.ShowDialog() == DialogResult.OK)
      {
        if (frm.posList != null && frm.posList.Count > 0)
        {
          // Lines are merged into a new list, so m_LstPay does not gain the form's lines.
          List<pos_pay> list = new List<pos_pay>();
          if (m_LstPay != null && m_LstPay.Count > 0) list.AddRange(m_LstPay);
          if (frm.posList != null && frm.posList.Count > 0) list.AddRange(frm.posList);
          int i = 1;
          foreach (var item in list)
          {
            item.sheet_sort = i; i++;
          }
          if (PayInfo != null)
          {
            PayInfo(list);
          }//触发下个控件
          // The sale finishes only when the merged lines cover payAmt.
          if (payAmt <= list.Sum(p => p.pay_amt.Value))
          {
            QuickPayClick(list, depositAmt);
          }
        }
      }
      else {
          // On cancel, any lines the form already produced are still merged and shown through
          // PayInfo, but no sale is finished.
          List<pos_pay> list = new List<pos_pay>();
          if (m_LstPay != null && m_LstPay.Count > 0) list.AddRange(m_LstPay);
          if (frm.posList != null && frm.posList.Count > 0) list.AddRange(frm.posList);
          int i = 1;
          foreach (var item in list)
          {
              item.sheet_sort = i; i++;
          }
          if (PayInfo != null)
          {
            PayInfo(list);
          }
      }

    }

    private void lblQuickPay_Click(object sender, EventArgs e)
    {
      // Because of the short-circuit, IsSale is asked only when a QuickPayClick handler exists.
      if (QuickPayClick != null && IsSale())
      {
        string isZero = BizSystem.GetValue("IsMoneyZero", false);

        if (isZero == "0")
        {
          if (payAmt <= 0)
          {
            MILELOR.Food.ControlEx.MessageBoxEx.Show("当前结账金额为0,不允许结算！");
            return;
          }
        }
        if (payAmt >= 0)
        {
          // The cash line takes whatever remains: 80 due and 30 paid gives 50. If earlier lines
          // exceed the amount it is negative, so 80 due with 100 paid gives -20, and the total
          // then equals payAmt exactly.
          tmpPayable = payAmt - m_LstPay.Sum(p => p.pay_amt.Value);
          m_LstPay.Add(new pos_pay()
          {
            softid = SysParam.softId,
            sheet_no = sheetNo,
            trade_no = transNo,
            pay_amt = tmpPayable,
            sheet_sort = m_LstPay.Count + 1,
            oper_date = System.DateTime.Now,
            pay_type = "01",
            pay_way = "100",
            isNew = true,
            oper_id = SysParam.operId
          });

          if (PayInfo != null)
          {
            PayInfo(m_LstPay);
          }//触发下个控件
          // Pay always follows here, since the new line brings the total to payAmt.
          this.Pay();
        }
        else
        {
          MILELOR.Food.ControlEx.MessageBoxEx.Show("速结金额必须大于0");
        }
      }


    }

    /// <summary>
    /// Lets other screens press a button through StaticDelegate._VariedPay. Types 1 to 6 map to the
    /// handlers below, and any other number does nothing. bOptional is stored first so that Vip_Pay
    /// can read it.
    /// </summary>
    private void VariedPay(int Type, bool bOptional)
    {
      this.isOptionalMode = bOptional;
      switch (Type)
      {
        case 1: lblWxPay_Click(null, null); break;
        case 2: lblVPay_Click(null, null); break;
        case 3: btnVip_Click(null, null); break;
        case 4: lblQuickPay_Click(null, null); break;
        case 5: this.lblZDVIP_Click(null, null); break;
        case 6: butSFZFPay_Click(null,null);break;
      }
    }

    /// <summary>
    /// Only Vip_Pay reads it, passing it to the form as FindReadOnly.
    /// </summary>
    bool isOptionalMode = false; //是否组合模式 .付款时用，防止重复拿取总的应付
    /// <summary>
    /// Merges vouchers in, and a key already present keeps its first value, so adding {A:50} and
    /// later {A:80} keeps 50. An empty dictionary clears everything.
    /// </summary>
    private void GetdicGiftVoucherPay(Dictionary<string, decimal> dic)
    {
      if (dic.Count > 0)
      {
        foreach (KeyValuePair<string, decimal> Guid in dic)
        {
          if (!dicGiftVoucherPay.ContainsKey(Guid.Key))
          {
            dicGiftVoucherPay.Add(Guid.Key, Guid.Value);
          }
        }
      }
      else
      {
        dicGiftVoucherPay.Clear();
      }
    }

    /// <summary>
    /// Same merge and clear rule as GetdicGiftVoucherPay, applied to the second dictionary.
    /// </summary>
    private void NoNumGetdicGiftVoucherPay(Dictionary<string, decimal> dic)
    {
      if (dic.Count > 0)
      {
        foreach (KeyValuePair<string, decimal> Guid in dic)
        {
          if (!dicGiftVoucherPayNoNum.ContainsKey(Guid.Key))
          {
            dicGiftVoucherPayNoNum.Add(Guid.Key, Guid.Value);
          }
        }
      }
      else
      {
        dicGiftVoucherPayNoNum.Clear();
      }

    }


    /// <summary>
    /// 智鼎会员支付操作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void lblZDVIP_Click(object sender, EventArgs e)
    {
      if (!IsSale()) return;
      ZDVIP();
    }
    private void ZDVIP()
    {
      try
      {

        decimal sub = payAmt - m_LstPay.Sum(p => p.pay_amt.Value);
        string isZero = BizSystem.GetValue("IsMoneyZero", false);
        if (isZero == "0")
        {
          if (payAmt <= 0)
          {
            MILELOR.Food.ControlEx.MessageBoxEx.Show("当前结账金额为0,不允许结算！");
            return;
          }
        }
        if (sub <= 0)
        {
          MILELOR.Food.ControlEx.MessageBoxEx.Show("智鼎会员支付，付款金额必须大于零！");
          return;
        }

        // The card number is prefilled only when vip_no starts with the prefix checked below; the
        // text after its last colon is used.
        cardNo = string.Empty;
        if (!string.IsNullOrEmpty(SysParam.vip_no))
        {
          if (SysParam.vip_no.StartsWith("智鼎")) //分隔符扩充的会员
          {
            cardNo = SysParam.vip_no.Split(':').LastOrDefault();
          }
        }
        // The field is set to "111", then to "103" by the next assignment, which also goes to the
        // form; the line itself records "111".
        payWay = "111";
        // 会员支付金额以确认后的金额为主，不在界面输入付款金额。
        FrmZDPayScan frm = new FrmZDPayScan(cardNo);
        frm.payWay = payWay = "103";
        frm.sheetNo = sheetNo;
        frm.payDetail = new List<PayInfo>();
        frm.Payable = sub;
        frm.payAmt = sub;
        if (frm.ShowDialog() == DialogResult.OK)
        {
          this.tmpPayable = frm.payAmt;
          this.isSync = false;
          this.cardNo = frm.vip_no;
          m_LstPay.Add(new pos_pay()
          {
            softid = SysParam.softId,
            sheet_no = sheetNo,
            trade_no = transNo,
            pay_amt = tmpPayable,
            sheet_sort = m_LstPay.Count + 1,
            oper_date = System.DateTime.Now,
            pay_type = "01",
            card_no = this.cardNo,
            pay_way = "111",
            isNew = true,
            oper_id = SysParam.operId
          });
          if (PayInfo != null)
          {
            PayInfo(m_LstPay);
          }//触发下个控件
          // Unlike the other handlers, Pay is called whether or not the lines cover payAmt, so
          // validate decides. With payWay "103", a shortfall meets the posReceiptTimes rule.
          this.Pay();
          payWay = "100";
          cardNo = string.Empty;
        }
        else
        {
          //会员金额不足
          cardNo = string.Empty;
          payWay = "100";
        }
      }
      catch (Exception ex)//会员卡异常  
      {
        MILELOR.Food.ControlEx.MessageBoxEx.Show("会员付款出现异常，转为现金付款！");
        cardNo = string.Empty;
        payWay = "100";
        Log.WriteLog(typeof(FrmPay), ex);
      }

    }

    /// <summary>
    /// 是否允许 多次收款扫码
    /// </summary>
    /// <returns></returns>
    bool IsCanMorePay()
    {
      // Multiple receipts are allowed when posReceiptTimes, trimmed, gives a nonzero number
      // through ToIntEx; on any exception the answer is false.
      bool b = false;
      try
      {
        string posReceiptTimes ; 
        posReceiptTimes = BizSystem.GetValue("posReceiptTimes", false);
        posReceiptTimes = string.IsNullOrEmpty(posReceiptTimes) ? "" : posReceiptTimes.Trim();
        b = posReceiptTimes.ToIntEx() != 0;

      }
      catch (Exception ex)
      {
        Log.WriteLog(this.GetType(), ex);

      }
      return b;
    }

    /// <summary>
    /// 三方支付
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void butSFZFPay_Click(object sender, EventArgs e)
    {

      try
      {


        if (!IsSale()) return;
        string isZero = BizSystem.GetValue("IsMoneyZero", false);

        if (isZero == "0")
        {
          if (payAmt <= 0)
          {
            MILELOR.Food.ControlEx.MessageBoxEx.Show("当前结账金额为0,不允许结算！");
            return;
          }
        }

        string empl = string.Empty;
        // Same second permission check as lblVPay_Click, using this button's Tag.
        var result = AuthOper.Authorized(butSFZFPay.Tag.ToStringEx(), ref empl);
        if (!result) return;
        decimal paysub = payAmt - m_LstPay.Sum(p => p.pay_amt.Value);
        if (IsCanMorePay())
        {
          var frmMore = new FrmPayAmt(paysub);
          if (frmMore.ShowDialog() == DialogResult.OK)
          {
            paysub = frmMore.PaidAmt;
          }
          else
          {
            return;
          }
        }



        if (paysub <= 0)
        {
          MILELOR.Food.ControlEx.MessageBoxEx.Show("三方支付，付款金额必须大于零！");
          return;
        }

        payWay = "110";
        FrmPayScan frm = new FrmPayScan("", "");
        frm.payWay = payWay = "110";
        frm.sheetNo = sheetNo;
        // As in lblWxPay_Click, the form gets the entered amount as both Payable and payAmt.
        frm.Payable = paysub;
        frm.payAmt = paysub;
        if (frm.ShowDialog() == DialogResult.OK)
        {
          tmpPayable = frm.payAmt;
          transNo = frm.payId;

          m_LstPay.Add(new pos_pay()
          {
            softid = SysParam.softId,
            sheet_no = sheetNo,
            trade_no = transNo,
            pay_amt = tmpPayable,
            sheet_sort = m_LstPay.Count + 1,
            oper_date = System.DateTime.Now,
            pay_type = "01",
            pay_way = "110",
            isNew = true,
            oper_id = SysParam.operId
          });
          if (PayInfo != null)
          {
            PayInfo(m_LstPay);
          }//触发下个控件
          //系统会员是否足够支付?
          if (payAmt <= m_LstPay.Sum(p => p.pay_amt.Value))
          {
            // Only a covered total finishes the sale; otherwise the line waits for the next
            // button.
            this.Pay();
          }
          payWay = "100";
          cardNo = string.Empty;
          transNo = string.Empty;
        }
        else
        {
          payWay = "100";
          cardNo = string.Empty;
          transNo = string.Empty;
        }



      }
      catch (Exception ex)
      {
        MILELOR.Food.ControlEx.MessageBoxEx.Show("三方支付付款出现异常，转为现金付款！");
        cardNo = string.Empty;
        transNo = string.Empty;
        payWay = "100";
        Log.WriteLog(typeof(FrmPay), ex);

      }


    }

    private void UCtrlQuickPay_Resize(object sender, EventArgs e)
    {
      // Only writes the new width to the debug output.
      Debug.Write(this.Width);
    }

    /// <summary>
    /// 设定押金
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnBuffetAmt_Click(object sender, EventArgs e)
    {
      // Opens the keypad with the current deposit, and only a Yes result stores the new value.
      // Raising _DepditAmtAction hands the value to every subscribed control, this one included
      // through SetDepditAmt. The amount joins payAmt on the next SetQuickPay.
      FrmNumKeys frmNum = new FrmNumKeys(OperType.Buffet, null, string.Empty, depositAmt);
      frmNum.TopMost = true;
      if (frmNum.ShowDialog() == DialogResult.Yes)
      {
        depositAmt = frmNum.Result;
        if (StaticDelegate._DepditAmtAction != null)
        {
          StaticDelegate._DepditAmtAction(depositAmt);
        }
        MILELOR.Food.ControlEx.MessageBoxEx.Show("设置押金成功");
      }
    }
    /// <summary>
    /// Deposit held until Pay passes it to QuickPayClick and clears it.
    /// </summary>
    decimal depositAmt = 0;
  }
}
