/*
 * A points-to-cash redemption dialog at a fixed ratio, where one whole "piece" trades
 * Rule.set_integral points for Rule.set_amt of cash. The constructor stores the rule, the member's
 * point balance and the unpaid amount. Load fills in a default deduction capped by both, and Shown
 * puts the caret in the points box. Enter, Tab or leaving the points box runs IntegralToAmt, and
 * Enter or Tab in the amount box runs AmtToIntegral; each snaps the entry to whole pieces within
 * the caps and rewrites both boxes, and when POSJFDXInt is "1" it also moves the cash toward a
 * whole number. Confirming by button, F1 or the keypad Enter copies the rule id, points and cash
 * into Result and closes with OK.
 */
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVIpIntegralAmtBL : FrmBaseNew
    {
        /// <summary>
        /// Stays null unless btnEnter_Click passes its check, which sets it and DialogResult.OK
        /// together.
        /// </summary>
        public resultVipIntegralAmt Result { get; set; }
        /// <summary>
        /// One piece equals set_integral points and set_amt cash; every value shown is a piece
        /// count times these two, and rule_id goes into Result.
        /// </summary>
        private vip_integralamt Rule;
        /// <summary>
        /// The member's point balance; it caps the piece count at floor(Integral / set_integral).
        /// </summary>
        private decimal Integral = 0;
        /// <summary>
        /// The unpaid amount; it is the second cap on the piece count, floor(Cur_amt / set_amt).
        /// </summary>
        private decimal Cur_amt = 0;
        /// <summary>
        /// Read from system settings in Load. Only "1" changes any calculation here; any other
        /// value leaves the piece-based results untouched.
        /// </summary>
        private string POSJFDXInt = "0";//积分兑现小数[0:向上取整1:向下取整2:保留后两位小数]
        /// <summary>
        /// Only stores the inputs; nothing is derived until Load runs.
        /// </summary>
        public FrmVIpIntegralAmtBL(vip_integralamt rule, decimal integral, decimal cur_amt)
        {
            InitializeComponent();

            // AutoSize is switched off first so the explicit 40-pixel height takes effect.
            this.txtKCAmt.AutoSize = false;
            this.txtKCAmt.Height = 40;

            this.txtKCIntegral.AutoSize = false;
            this.txtKCIntegral.Height = 40;

            Rule = rule;
            Integral = integral;
            Cur_amt = cur_amt;
        }

        #region 事件

        /// <summary>
        /// Copies both boxes into Result exactly as they stand, without recomputing. The values are
        /// therefore whatever Load or the last conversion wrote, or later typing.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            // An empty entry, or one that converts to zero, is refused and the dialog stays open.
            if (this.txtKCIntegral.Text.Trim() == "" || Utils.ToDecimal(txtKCIntegral.Text) == 0)
            {
                MessageBoxEx.Show("请输入要扣除的积分", "", false);
                return;
            }
            Result = new resultVipIntegralAmt();
            Result.ruleId = Rule.rule_id;
            Result.integral = Utils.ToDecimal(txtKCIntegral.Text);
            Result.amt = Utils.ToDecimal(txtKCAmt.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
            WindowsAPI.MoveForm(this.Handle);
        }
        private void FrmVIpIntegralAmtBL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            else if (e.KeyCode == Keys.F1)
            {
                // Passes null sender and args; btnEnter_Click uses neither.
                btnEnter_Click(null, null);
            }
            else if (e.KeyCode == Keys.F3)
            {
                this.txtKCIntegral.Focus();
                this.txtKCIntegral.SelectAll();
            }
            else if (e.KeyCode == Keys.F4)
            {
                this.txtKCAmt.Focus();
                this.txtKCAmt.SelectAll();
            }
        }
        private void FrmVIpIntegralAmtBL_Load(object sender, EventArgs e)
        {
            try
            {
                this.POSJFDXInt = BizSystem.GetValue(SysIds.POSJFDXInt, false);

                this.txtCurIntegeral.sale_amt = Utils.ToStringEx(Integral);
                this.txtYSAmt.sale_amt = Utils.ToStringEx(Cur_amt);

                //最大抵扣额和扣除积累
                int pieceAmt = Utils.ToIntEx(Cur_amt / Rule.set_amt);
                int maxPiece = Utils.ToIntEx(Math.Floor(Integral / Rule.set_integral));
                // The default uses the smaller cap. With 100 points per 1.00, 350 points and 5.00
                // unpaid, maxPiece is 3 and pieceAmt is 5, so the default is 300 points and 3.00
                // cash.
                int piece = pieceAmt;
                if (pieceAmt > maxPiece)
                {
                    piece = maxPiece;
                }

                // Switched off only around the two assignments below and restored straight after
                // them.
                this.txtKCIntegral.IsChangedHandler = false;
                this.txtKCAmt.IsChangedHandler = false;

                decimal curKCIntegral = Rule.set_integral * Utils.ToDecimal(piece);
                decimal curAmt = Rule.set_amt * Utils.ToDecimal(piece);

                // ToDecimal(ToIntEx(x)) != x is this file's test for "x is not whole".
                if (this.POSJFDXInt == "1")
                {
                    if (Utils.ToDecimal(Utils.ToIntEx(curAmt)) != curAmt)
                    {
                        // Redoes the cap with fractional piece counts, then floors the cash and
                        // derives points back at the ratio. With 100 points per 0.50, 350 points
                        // and 10.00 unpaid: the whole-piece cash is 1.50, test becomes 3.5 and the
                        // cash 1.75, which floors to 1, giving 1 / 0.5 * 100 = 200 points.
                        decimal pieceAmt2 = Cur_amt / Rule.set_amt;
                        decimal maxPiece2 = Integral / Rule.set_integral;
                        decimal test = pieceAmt2;
                        if (pieceAmt2 > maxPiece2)
                        {
                            test = maxPiece2;
                        }
                        if (test > 0)
                        {
                            curAmt = Rule.set_amt * test;
                            if (Utils.ToDecimal(Utils.ToIntEx(curAmt)) != curAmt && curAmt > 0)
                            {
                                curAmt = Math.Floor(curAmt);
                                curKCIntegral = curAmt / Rule.set_amt * Rule.set_integral;
                            }
                        }
                    }
                    // Floors any fractional cash the block above left behind, such as when test is
                    // not positive, and recomputes the points to match.
                    if (Utils.ToDecimal(Utils.ToIntEx(curAmt)) != curAmt && curAmt > 0)
                    {
                        curAmt = Math.Floor(curAmt);
                        curKCIntegral = curAmt / Rule.set_amt * Rule.set_integral;
                    }
                }

                this.txtKCIntegral.Text = Utils.ToStringEx(curKCIntegral);
                this.txtKCAmt.Text = Utils.ToStringEx(curAmt);

                this.txtKCIntegral.IsChangedHandler = true;
                this.txtKCAmt.IsChangedHandler = true;

                // Shows the rule id and its ratio so the cashier can see how the default was
                // derived.
                this.label5.Text = string.Format("规则编号:{0},扣减积分:{1},抵现:{2}", Rule.rule_id, Rule.set_integral, Rule.set_amt);

                this.txtKCIntegral.Focus();
                this.txtKCIntegral.SelectAll();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Load runs before the form is visible, so activation and focus are set again here. The
        /// default is preselected so that typing replaces it.
        /// </summary>
        private void FrmVIpIntegralAmtBL_Shown(object sender, EventArgs e)
        {
            this.Activate();
            this.ActiveControl = this.txtKCIntegral;
            this.txtKCIntegral.Focus();
            this.txtKCIntegral.SelectAll();
        }

        /// <summary>
        /// Types the button's ButtonText, not its Text, into the focused control. In the designer
        /// bnt9 types "3", bntex2 types "00", and so on. The keystrokes pass through the KeyPress
        /// filters below.
        /// </summary>
        private void bnt_Click(object sender, EventArgs e)
        {
            Bntex bnt = sender as Bntex;
            SendKeys.Send(bnt.ButtonText ?? "");
        }
        private void bntback_Click(object sender, EventArgs e)
        {
            // SendWait waits until the backspace has been processed before returning.
            SendKeys.SendWait("{BACKSPACE}");
        }
        private void bntenter_Click(object sender, EventArgs e)
        {
            btnEnter_Click(null, null);
        }

        /// <summary>
        /// Clears only the entry box that has focus and does nothing if neither has it. The other
        /// box is not recomputed.
        /// </summary>
        private void bntCancel_Click(object sender, EventArgs e)
        {
            if (this.txtKCIntegral.Focused)
            {
                this.txtKCIntegral.Text = "";
                this.txtKCIntegral.Focus();
            }
            else if (this.txtKCAmt.Focused)
            {
                this.txtKCAmt.Text = "";
                this.txtKCAmt.Focus();
            }
        }

        #endregion

        /// <summary>
        /// Enter and Tab reconcile the amount at once; Leave does the same when focus moves
        /// elsewhere.
        /// </summary>
        private void txtKCIntegral_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter ||
                e.KeyCode == Keys.Tab)
            {
                IntegralToAmt();
            }
        }
        private void txtKCIntegral_Leave(object sender, EventArgs e)
        {
            IntegralToAmt();
        }
        /// <summary>
        /// Rewrites both boxes from the points entry through one of three branches: above the
        /// balance, zero or below, or in between.
        /// </summary>
        private void IntegralToAmt()
        {
            // An empty entry sets the cash to 0.00 and leaves the points box empty.
            if (this.txtKCIntegral.Text.Trim() == "")
            {
                this.txtKCAmt.Text = "0.00";
                return;
            }
            decimal curKCIntegral = Utils.ToDecimal(this.txtKCIntegral.Text);

            // An entry above the balance becomes the largest whole-piece deduction both caps
            // allow. With 100 per 1.00, 350 points and 10.00 unpaid, entering 500 gives 300 points
            // and 3.00.
            if (curKCIntegral > Integral)
            {
                //最大抵扣额和扣除积累
                int maxPiece2 = Utils.ToIntEx(Math.Floor(Integral / Rule.set_integral));
                int pieceAmt2 = Utils.ToIntEx(Math.Floor(Cur_amt / Rule.set_amt));
                int piece2 = maxPiece2;
                if (maxPiece2 > pieceAmt2)
                {
                    piece2 = pieceAmt2;
                }
                if (Rule.set_amt * piece2 <= Cur_amt)
                {
                    curKCIntegral = Rule.set_integral * piece2;
                    this.txtKCIntegral.Text = Utils.ToStringEx(curKCIntegral);
                    decimal curKCAmt2 = Rule.set_amt * piece2;

                    if (this.POSJFDXInt == "1")
                    {
                        // Searches downward for the largest piece count whose cash is whole. With
                        // set_amt 0.50 and piece2 = 3, i = 3 gives 1.50 and is skipped, and i = 2
                        // gives 1.00, so the result is 200 points and 1.00.
                        if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt2)) != curKCAmt2)
                        {
                            if (piece2 > 1)
                            {
                                for (int i = piece2; i > 0; i--)
                                {
                                    curKCAmt2 = Rule.set_amt * Utils.ToDecimal(i);

                                    if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt2)) == curKCAmt2)
                                    {
                                        piece2 = i;
                                        break;
                                    }
                                }
                            }
                            // If piece2 was 1, or no whole multiple was found, the cash is floored
                            // instead. With set_amt 0.50 and one piece, this yields 0 cash and 0
                            // points.
                            curKCIntegral = Rule.set_integral * piece2;
                            curKCAmt2 = Rule.set_amt * piece2;
                            if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt2)) != curKCAmt2)
                            {
                                curKCAmt2 = Math.Floor(curKCAmt2);
                                curKCIntegral = curKCAmt2 / Rule.set_amt * Rule.set_integral;
                            }
                        }
                    }

                    this.txtKCIntegral.Text = Utils.ToStringEx(curKCIntegral);
                    this.txtKCAmt.Text = Utils.ToStringEx(curKCAmt2);
                }
            }
            else if (curKCIntegral <= 0)
            {
                // Zero or a negative entry falls back to exactly one piece.
                decimal curKCIntegral2 = Rule.set_integral;
                decimal curKCAmt2 = Rule.set_amt;

                if (this.POSJFDXInt == "1")
                {
                    // Searches upward from one piece for the first whole cash value within the
                    // caps. With set_amt 0.50, i = 2 gives 1.00, so the result is 200 points and
                    // 1.00.
                    if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt2)) != curKCAmt2)
                    {
                        //最大扣除积分和可扣除积分
                        int maxPiece3 = Utils.ToIntEx(Math.Floor(Integral / Rule.set_integral));
                        int pieceAmt3 = Utils.ToIntEx(Math.Floor(Cur_amt / Rule.set_amt));
                        int piece3 = maxPiece3;
                        if (maxPiece3 > pieceAmt3)
                        {
                            piece3 = pieceAmt3;
                        }

                        for (int i = 1; i <= piece3; i++)
                        {
                            curKCAmt2 = Rule.set_amt * Utils.ToDecimal(i);
                            if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt2)) == curKCAmt2)
                            {
                                piece3 = i;
                                break;
                            }
                        }
                        // If no whole multiple was found, piece3 keeps the cap value, and the
                        // floor below applies to that count.
                        curKCIntegral2 = Rule.set_integral * piece3;
                        curKCAmt2 = Rule.set_amt * piece3;
                        if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt2)) != curKCAmt2)
                        {
                            curKCAmt2 = Math.Floor(curKCAmt2);
                            curKCIntegral2 = curKCAmt2 / Rule.set_amt * Rule.set_integral;
                        }
                    }
                }

                this.txtKCIntegral.Text = Utils.ToStringEx(curKCIntegral2);
                this.txtKCAmt.Text = Utils.ToStringEx(curKCAmt2);
            }
            else
            {
                // Entries between pieces drop to the lower whole piece, and entries below one
                // piece become one piece if the unpaid amount covers it: 350 points at 100 per
                // piece gives 300. Entries worth more than the unpaid amount are capped by it.
                if (curKCIntegral / Rule.set_integral * Rule.set_amt > Cur_amt)
                    curKCIntegral = Cur_amt / Rule.set_amt * Rule.set_integral;
                int piece = Utils.ToIntEx(Math.Floor(curKCIntegral / Rule.set_integral));
                if (piece == 0)
                    piece = 1;
                // This cap can lower the piece count to 0 when the unpaid amount is below one
                // piece's cash, which writes 0 points and 0 cash.
                int pieceAmtCap = Utils.ToIntEx(Math.Floor(Cur_amt / Rule.set_amt));
                if (piece > pieceAmtCap)
                    piece = pieceAmtCap;

                decimal curKCIntegral2 = Rule.set_integral * piece;
                decimal curKCAmt2 = Rule.set_amt * piece;

                if (this.POSJFDXInt == "1")
                {
                    // In this mode the start is the exact, possibly capped, entry rather than the
                    // floored piece count. For 350 points at 100 per 0.50 the cash is 1.75; the
                    // search then tries 3 pieces (1.50) and 2 pieces (1.00), giving 200 and 1.00.
                    decimal piece2 = curKCIntegral / Utils.ToDecimal(Rule.set_integral);
                    curKCIntegral2 = Rule.set_integral * piece2;
                    curKCAmt2 = Rule.set_amt * piece2;
                    if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt2)) != curKCAmt2 ||
                               Utils.ToDecimal(Utils.ToIntEx(curKCIntegral2)) != curKCIntegral2)
                    {
                        int test = piece;
                        if (piece > 1)
                        {
                            for (int i = test; i > 0; i--)
                            {
                                curKCAmt2 = Rule.set_amt * Utils.ToDecimal(i);
                                if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt2)) == curKCAmt2)
                                {
                                    piece = i;
                                    break;
                                }
                            }
                            curKCIntegral2 = Rule.set_integral * piece;
                            curKCAmt2 = Rule.set_amt * piece;
                        }

                        // Reached with the fractional values when piece is 1, or when the search
                        // found nothing; flooring the cash and deriving the points keeps the pair
                        // on the ratio.
                        if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt2)) != curKCAmt2)
                        {
                            curKCAmt2 = Math.Floor(curKCAmt2);
                            curKCIntegral2 = curKCAmt2 / Rule.set_amt * Rule.set_integral;
                        }
                    }
                }

                this.txtKCIntegral.Text = Utils.ToStringEx(curKCIntegral2);
                this.txtKCAmt.Text = Utils.ToStringEx(curKCAmt2);
            }

            // After every non-empty conversion, focus is moved on to the amount box.
            this.txtKCAmt.Focus();
        }

        /// <summary>
        /// Mirror of IntegralToAmt keyed on the cash entry: above the unpaid amount, zero or below,
        /// or in between. Both boxes are rewritten, except in one case noted below.
        /// </summary>
        private void AmtToIntegral()
        {
            // Only an exactly empty box takes this path; it sets the points to 0.00 and leaves the
            // cash box empty.
            if (this.txtKCAmt.Text == "")
            {
                this.txtKCIntegral.Text = "0.00";
                return;
            }
            decimal curKCIntegral = Utils.ToDecimal(this.txtKCIntegral.Text);
            decimal curKCAmt = Utils.ToDecimal(this.txtKCAmt.Text);

            // Cash above the unpaid amount becomes the largest whole-piece deduction both caps
            // allow. With 100 per 1.00, 350 points and 2.00 unpaid, entering 5 gives 200 points
            // and 2.00.
            if (curKCAmt > Cur_amt)
            {
                //最大抵扣额和扣除积累
                int maxPiece2 = Utils.ToIntEx(Math.Floor(Integral / Rule.set_integral));
                int pieceAmt2 = Utils.ToIntEx(Math.Floor(Cur_amt / Rule.set_amt));
                int piece2 = maxPiece2;
                if (maxPiece2 > pieceAmt2)
                {
                    piece2 = pieceAmt2;
                }

                curKCAmt = Rule.set_amt * piece2;
                curKCIntegral = Rule.set_integral * piece2;

                if (this.POSJFDXInt == "1")
                {
                    if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt)) != curKCAmt)
                    {
                        if (piece2 > 1)
                        {
                            for (int i = piece2; i > 0; i--)
                            {
                                curKCAmt = Rule.set_amt * Utils.ToDecimal(i);

                                if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt)) == curKCAmt)
                                {
                                    piece2 = i;
                                    break;
                                }
                            }
                            curKCIntegral = Rule.set_integral * piece2;
                            curKCAmt = Rule.set_amt * piece2;
                        }
                        if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt)) != curKCAmt && curKCAmt > 0)
                        {
                            curKCAmt = Math.Floor(curKCAmt);
                            curKCIntegral = curKCAmt / Rule.set_amt * Rule.set_integral;
                        }
                    }
                }

                // The boxes are written only when the capped cash fits the unpaid amount;
                // otherwise both keep what the user typed.
                if (curKCAmt <= Cur_amt)
                {
                    this.txtKCIntegral.Text = Utils.ToStringEx(curKCIntegral);
                    this.txtKCAmt.Text = Utils.ToStringEx(curKCAmt);
                }
            }
            else if (curKCAmt <= 0)
            {
                // Defaults to one piece. In rounding mode it searches upward for the first whole
                // cash value, and this branch has no floor step afterwards.
                curKCAmt = Rule.set_amt;
                curKCIntegral = Rule.set_integral;

                if (this.POSJFDXInt == "1")
                {
                    if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt)) != curKCAmt)
                    {
                        //最大扣除积分和可扣除积分
                        int maxPiece3 = Utils.ToIntEx(Math.Floor(Integral / Rule.set_integral));
                        int pieceAmt3 = Utils.ToIntEx(Math.Floor(Cur_amt / Rule.set_amt));
                        int piece3 = maxPiece3;
                        if (maxPiece3 > pieceAmt3)
                        {
                            piece3 = pieceAmt3;
                        }

                        for (int i = 1; i <= piece3; i++)
                        {
                            curKCAmt = Rule.set_amt * i;
                            if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt)) == curKCAmt)
                            {
                                piece3 = i;
                                break;
                            }
                        }
                        curKCAmt = Rule.set_amt * piece3;
                        curKCIntegral = Rule.set_integral * piece3;
                    }
                }

                this.txtKCIntegral.Text = Utils.ToStringEx(curKCIntegral);
                this.txtKCAmt.Text = Utils.ToStringEx(curKCAmt);
            }
            else
            {
                // The cash is floored to whole pieces with a minimum of one. With 100 per 1.00,
                // entering 2.5 gives 2 pieces, so 200 points and 2.00.
                int piece = Utils.ToIntEx(Math.Floor(curKCAmt / Rule.set_amt));
                if (piece == 0)
                    piece = 1;

                curKCAmt = Rule.set_amt * piece;
                curKCIntegral = Rule.set_integral * piece;
                // Too few points for that many pieces cuts the count to the point cap. With 150
                // points at 100 per 1.00, entering 3 gives 100 and 1.00.
                if (curKCIntegral > Integral)
                {
                    int pieceInt = Utils.ToIntEx(Math.Floor(Integral / Rule.set_integral));
                    curKCAmt = Rule.set_amt * pieceInt;
                    curKCIntegral = Rule.set_integral * pieceInt;
                }

                // In rounding mode up to three passes run in order: a downward search from the
                // current piece count, an upward search to the smaller cap, then flooring the cash
                // with points derived back.
                if (this.POSJFDXInt == "1")
                {
                    if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt)) != curKCAmt && curKCAmt > 0)
                    {
                        piece = Utils.ToIntEx(Math.Floor(curKCAmt / Rule.set_amt));
                        if (piece > 0)
                        {
                            for (int i = piece; i > 0; i--)
                            {
                                curKCAmt = Rule.set_amt * i;
                                if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt)) == curKCAmt && curKCAmt > 0)
                                {
                                    curKCIntegral = Rule.set_integral * i;
                                    curKCAmt = Rule.set_amt * i;
                                    break;
                                }
                            }
                        }
                    }
                    if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt)) != curKCAmt && curKCAmt > 0)
                    {
                        //最大扣除积分和可扣除积分
                        int maxPiece3 = Utils.ToIntEx(Math.Floor(Integral / Rule.set_integral));
                        int pieceAmt3 = Utils.ToIntEx(Math.Floor(Cur_amt / Rule.set_amt));
                        int piece3 = maxPiece3;
                        if (maxPiece3 > pieceAmt3)
                        {
                            piece3 = pieceAmt3;
                        }

                        for (int i = 1; i <= piece3; i++)
                        {
                            curKCAmt = Rule.set_amt * i;
                            if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt)) == curKCAmt && curKCAmt > 0)
                            {
                                curKCIntegral = Rule.set_integral * i;
                                curKCAmt = Rule.set_amt * i;
                                break;
                            }
                        }
                    }
                    if (Utils.ToDecimal(Utils.ToIntEx(curKCAmt)) != curKCAmt && curKCAmt > 0)
                    {
                        curKCAmt = Math.Floor(curKCAmt);
                        curKCIntegral = curKCAmt / Rule.set_amt * Rule.set_integral;
                    }
                }

                this.txtKCIntegral.Text = Utils.ToStringEx(curKCIntegral);
                this.txtKCAmt.Text = Utils.ToStringEx(curKCAmt);
            }
        }

        /// <summary>
        /// Enter and Tab convert the cash entry into points.
        /// </summary>
        private void txtKCAmt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter ||
                e.KeyCode == Keys.Tab)
            {
                AmtToIntegral();
            }
        }
        private void txtKCAmt_Leave(object sender, EventArgs e)
        {
            AmtToIntegral();
        }

        /// <summary>
        /// Lets through digits (48–57), backspace (8) and the first '.' (46); a second dot, or any
        /// other character, is swallowed. The event is then also passed to the form's own
        /// OnKeyPress.
        /// </summary>
        private void txtKCIntegral_KeyPress(object sender, KeyPressEventArgs e)
        {
            int i = (int)e.KeyChar;
            if (i == 46 && this.txtKCIntegral.Text.IndexOf(".") > -1) e.Handled = true;
            if (i != 46 && (i < 48 || i > 57) && i != 8)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Same filter as the points box, applied to the cash box.
        /// </summary>
        private void txtKCAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            int i = (int)e.KeyChar;
            if (i == 46 && this.txtKCAmt.Text.IndexOf(".") > -1) e.Handled = true;
            if (i != 46 && (i < 48 || i > 57) && i != 8)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
