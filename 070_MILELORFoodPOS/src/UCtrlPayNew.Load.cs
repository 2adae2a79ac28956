/*
 * Lays out the payment panel when the control loads, picking one of six fixed layouts from the
 * primary screen's width and height. The screen tests run from largest to smallest, and only the
 * first match runs. Inside each layout, the bar flag from PosConfig and the deposit flag read at
 * the start decide where the amount-entry frame, its text box and the bar-pay button go, and
 * whether the buffet-amount button shows. Most layouts also shrink and slide the numeric keypad
 * relative to its designer positions. After layout it registers the keypad, loads payment types
 * and bank cards, sets the print toggle, hooks three static payment delegates and sets one more
 * button's visibility.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;



namespace MILELOR.Food.POS
{
    public partial class UCtrlPayNew : UserControl
    {
        /// <summary>
        /// Several layout steps change values relative to their current ones (Height -= 30, X -
        /// 15), so they assume the designer sizes and positions are still in place. A second run on
        /// the same instance would shift and shrink the keys again.
        /// </summary>
        private void UCtrlPayNew_Load(object sender, EventArgs e)
        {
            // Read once here and used by every branch below. In every layout branch,
            // btnBuffetAmt.Visible ends up equal to this flag, and the amount frame is sized to
            // share its row with that button.
            PayDeposit = MILELOR.Food.POS.BLL.LocalConfig.IsPayDeposit;

            // Branch choice worked through: 1920×1080 stops here. 1366×768 fails this test and
            // takes the 1360×768 branch. 1280×1024 and 1280×800 fail the first two tests and land
            // in the 1152×800 branch. 1280×768 fails height 800 and takes the fourth. 1024×768
            // falls to the final else. This branch only rearranges the amount-entry row and leaves
            // the control, its panels and the keypad at their designer values.
            if (Screen.PrimaryScreen.Bounds.Width >= 1440 && Screen.PrimaryScreen.Bounds.Height >= 900)
            {
                // When isBar is false, butBarPay is hidden in every layout branch. When it is
                // true, this method only moves butBarPay and never sets its visibility, and
                // btnAccount gets the fixed caption instead.
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    //布办位置
                    if (PayDeposit)
                    {

                        // With deposit on, btnBuffetAmt sits at the left of this row, so the title
                        // and frame start further right (320 and 409) than without deposit (213
                        // and 314).
                        panelFrameTitleEx3.Location = new Point(320, 3);
                        panelFrameEx3.Location = new Point(409, 2);
                        butBarPay.Location = new Point(610, 3);

                        // txtPay at Left 2 and 290 wide ends at 292, inside the 306-wide frame, so
                        // the text box stays within the frame's borders.
                        panelFrameEx3.Width = 306;
                        txtPay.Width = 290;
                        txtPay.Left = 2;

                        butBarPay.Visible = false;

                        btnBuffetAmt.Visible = true;

                    }
                    else
                    {
                        // Without deposit the title and frame shift about 100 px left into the
                        // space btnBuffetAmt would use, and the frame widens to 400 to fill it.
                        panelFrameTitleEx3.Location = new Point(213, 3);
                        panelFrameEx3.Location = new Point(314, 3);

                        panelFrameEx3.Width = 400;

                        btnBuffetAmt.Visible = false;
                        butBarPay.Visible = false;
                        butBarPay.Location = new Point(508, 3);
                    }
                }
                else
                {
                    if (PayDeposit)
                    {
                        // panelFrameEx13 is only made visible in this one case (large screen, bar
                        // mode, deposit on); no other branch touches it.
                        panelFrameEx13.Visible = true;
                        panelFrameTitleEx3.Location = new Point(320, 3);
                        panelFrameEx3.Location = new Point(409, 2);
                        butBarPay.Location = new Point(610, 3);

                        // The frame at 409 plus its width of 196 ends at 605, just short of
                        // butBarPay at 610. That is why bar mode uses a much narrower frame than
                        // the non-bar case (306), and txtPay shrinks to 167 to fit inside it.
                        panelFrameEx3.Width = 196;
                        txtPay.Width = 167;

                        btnBuffetAmt.Visible = true;

                    }
                    else
                    {
                        // In this case butBarPay's location is not set, so it keeps whatever
                        // position it had before this method ran.
                        panelFrameTitleEx3.Location = new Point(217, 3);
                        btnBuffetAmt.Visible = false;
                        panelFrameEx3.Location = new Point(306, 2);
                        txtPay.Width = 170;
                        panelFrameEx3.Width = 296;
                    }
                    // Set in bar mode in every layout branch, replacing the caption btnAccount had
                    // before.
                    btnAccount.ButtonText = "清台";
                }
            }
            else if (Screen.PrimaryScreen.Bounds.Width >= 1360 && Screen.PrimaryScreen.Bounds.Height >= 768)
            {
                //每次操作设置界面大小
                this.Size = new Size(718, 676);

                //设置最外层框架大小
                pnlPay.Location = new Point(0, 83);
                // This branch forces the control to 718×676 and sets the outer panels to absolute
                // sizes. pnlPay at y 83 and 590 high ends at 673, inside the 676-high control.
                pnlPay.Size = new Size(670, 590);

                //设置交易清单框架大小
                pnlPayLst.Size = new Size(350, 486);

                //设置键盘框架大小
                pnlKey.Size = new Size(560, 195);
                // pnlKeyBoard, at 395 wide, fits inside the 560-wide pnlKey, and both are 195 high
                // to hold four rows of 45-high keys after the upward shifts below.
                pnlKeyBoard.Size = new Size(395, 195);

                //修改上面的文本框，使它能够包含 输入金额 文本框
                labelEx1.Location = new Point(0, 15);

                //修改上面的打印小票按钮，使它能够显示出来
                btnPrint.Location = new Point(86, 8);

                //修改消费按钮  
                btnBuffetAmt.Location = new Point(173, 3);
                // btnBuffetAmt at x 173 and 70 wide ends at 243, before the amount title placed at
                // 254, so the two do not overlap when the button is visible.
                btnBuffetAmt.Size = new Size(70, 45);

                //将输入金额和输入金额文本框往右移动
                panelFrameTitleEx3.Location = new Point(254, 3);
                // The frame starts at 345. Its width in the non-bar case (325) makes it end at
                // 670, exactly the pnlPay width set above.
                panelFrameEx3.Location = new Point(345, 2);

                // The keypad is a grid of four rows: btn100, btn7, btn8, btn9, btnDel; btn50,
                // btn4, btn5, btn6, btnAccount; btn20, btn1, btn2, btn3; btn10, btn0, buttonEx1,
                // btn01, btnCancel. Every key except btnAccount gets an absolute size of 75×45.
                btn100.Height = btn7.Height = btn8.Height = btn9.Height = btnDel.Height = 45;
                btn50.Height = btn4.Height = btn5.Height = btn6.Height = 45;
                btn20.Height = btn1.Height = btn2.Height = btn3.Height = 45;
                btn10.Height = btn0.Height = buttonEx1.Height = btn01.Height = btnCancel.Height = 45;
                btn100.Width = btn7.Width = btn8.Width = btn9.Width = btnDel.Width = 75;
                btn50.Width = btn4.Width = btn5.Width = btn6.Width = 75;
                btn20.Width = btn1.Width = btn2.Width = btn3.Width = 75;
                btn10.Width = btn0.Width = buttonEx1.Width = btn01.Width = btnCancel.Width = 75;
                btnAccount.Width = 75;
                // btnAccount keeps its own height minus 30 instead of an absolute value. The third
                // row has no fifth key, so the space under btnAccount in the last column is left
                // free for it.
                btnAccount.Height -= 30;
                // Each column k moves left by 15·k and each row r moves up by 15·r, pulling the
                // shrunken keys together into a tighter grid. For example, btnDel (column 4) moves
                // 60 left, btn10 (row 3) moves 45 up, and btnCancel moves both 60 left and 45 up.
                btn100.Location = new Point(btn100.Location.X, btn100.Location.Y);
                btn7.Location = new Point(btn7.Location.X - 15, btn7.Location.Y);
                btn8.Location = new Point(btn8.Location.X - 30, btn8.Location.Y);
                btn9.Location = new Point(btn9.Location.X - 45, btn9.Location.Y);
                btnDel.Location = new Point(btnDel.Location.X - 60, btnDel.Location.Y);
                btn50.Location = new Point(btn50.Location.X, btn50.Location.Y - 15);
                btn4.Location = new Point(btn4.Location.X - 15, btn4.Location.Y - 15);
                btn5.Location = new Point(btn5.Location.X - 30, btn5.Location.Y - 15);
                btn6.Location = new Point(btn6.Location.X - 45, btn6.Location.Y - 15);
                btnAccount.Location = new Point(btnAccount.Location.X - 60, btnAccount.Location.Y - 15);
                btn20.Location = new Point(btn20.Location.X, btn20.Location.Y - 30);
                btn1.Location = new Point(btn1.Location.X - 15, btn1.Location.Y - 30);
                btn2.Location = new Point(btn2.Location.X - 30, btn2.Location.Y - 30);
                btn3.Location = new Point(btn3.Location.X - 45, btn3.Location.Y - 30);
                btn10.Location = new Point(btn10.Location.X, btn10.Location.Y - 45);
                btn0.Location = new Point(btn0.Location.X - 15, btn0.Location.Y - 45);
                buttonEx1.Location = new Point(buttonEx1.Location.X - 30, buttonEx1.Location.Y - 45);
                btn01.Location = new Point(btn01.Location.X - 45, btn01.Location.Y - 45);
                btnCancel.Location = new Point(btnCancel.Location.X - 60, btnCancel.Location.Y - 45);
                // Same bar/deposit split as the large-screen branch, but with absolute frame sizes
                // that depend only on bar mode. Non-bar uses 325 so the frame reaches pnlPay's
                // right edge at 670.
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    //布办位置
                    if (PayDeposit)
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(325, 45);
                        // txtPay is only moved in the deposit case; in the non-deposit case it
                        // keeps its earlier position inside the resized frame.
                        txtPay.Location = new Point(22, 11);

                        butBarPay.Visible = false;

                        btnBuffetAmt.Visible = true;
                    }
                    else
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(325, 45);
                        butBarPay.Visible = false;
                        btnBuffetAmt.Visible = false;
                    }
                }
                else
                {
                    // In bar mode the frame at 345 plus its width of 206 ends at 551, leaving a 14
                    // px gap before butBarPay at 565.
                    if (PayDeposit)
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(206, 45);
                        butBarPay.Location = new Point(565, 3);

                        btnBuffetAmt.Visible = true;
                    }
                    else
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(206, 45);
                        butBarPay.Location = new Point(565, 3);
                        btnBuffetAmt.Visible = false;
                    }
                    btnAccount.ButtonText = "清台";
                }




            }
            else if (Screen.PrimaryScreen.Bounds.Width >= 1152 && Screen.PrimaryScreen.Bounds.Height >= 800)//分辨率为1152 800时
            {
                //每次操作设置界面大小
                this.Size = new Size(718, this.Size.Height);

                //设置最外层框架大小
                pnlPay.Location = new Point(0, 83);
                // In the 1152×800 branch, only the width is forced to 718 and the control keeps
                // its current height. pnlPay grows to 650 high, and neither pnlKey, pnlKeyBoard
                // nor any keypad key is resized or moved, so the keypad keeps its designer layout.
                pnlPay.Size = new Size(670, 650);

                //设置交易清单框架大小
                pnlPayLst.Size = new Size(350, 486);
                //修改上面的文本框，使它能够包含 输入金额 文本框

                labelEx1.Location = new Point(0, 15);

                //修改上面的打印小票按钮，使它能够显示出来
                btnPrint.Location = new Point(86, 8);

                //修改消费按钮  
                btnBuffetAmt.Location = new Point(173, 3);
                // Same top-row placement as the other resized branches: btnBuffetAmt ends at 243,
                // before the title at 254.
                btnBuffetAmt.Size = new Size(70, 45);

                //将输入金额和输入金额文本框往右移动
                panelFrameTitleEx3.Location = new Point(254, 3);
                panelFrameEx3.Location = new Point(345, 2);
                // Frame sizes and butBarPay placement here match the 1360×768 branch, so the
                // amount row looks the same on both resolutions.
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {


                    //布办位置
                    if (PayDeposit)
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(325, 45);
                        txtPay.Location = new Point(22, 11);

                        butBarPay.Visible = false;

                        btnBuffetAmt.Visible = true;
                    }
                    else
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(325, 45);
                        butBarPay.Visible = false;
                        btnBuffetAmt.Visible = false;
                    }
                }
                else
                {
                    if (PayDeposit)
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(206, 45);
                        butBarPay.Location = new Point(565, 3);

                        btnBuffetAmt.Visible = true;
                    }
                    else
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(206, 45);
                        butBarPay.Location = new Point(565, 3);
                        btnBuffetAmt.Visible = false;
                    }
                    // Bar-mode caption, as in every other branch.
                    btnAccount.ButtonText = "清台";
                }
            }
            else if (Screen.PrimaryScreen.Bounds.Width >= 1280 && Screen.PrimaryScreen.Bounds.Height >= 768)//分辨率为1280 768时
            {
                //每次操作设置界面大小
                this.Size = new Size(718, 676);

                //设置最外层框架大小
                pnlPay.Location = new Point(0, 83);
                // This branch is identical to the 1360×768 branch. It is reached only for widths
                // 1280 to 1359 with heights 768 to 799, because wider screens at 768 or more take
                // the earlier branch and taller ones take the 1152×800 branch.
                pnlPay.Size = new Size(670, 590);

                //设置交易清单框架大小
                pnlPayLst.Size = new Size(350, 486);

                //设置键盘框架大小
                pnlKey.Size = new Size(560, 195);
                pnlKeyBoard.Size = new Size(395, 195);

                //修改上面的文本框，使它能够包含 输入金额 文本框
                labelEx1.Location = new Point(0, 15);

                //修改上面的打印小票按钮，使它能够显示出来
                btnPrint.Location = new Point(86, 8);

                //修改消费按钮  
                btnBuffetAmt.Location = new Point(173, 3);
                btnBuffetAmt.Size = new Size(70, 45);

                //将输入金额和输入金额文本框往右移动
                panelFrameTitleEx3.Location = new Point(254, 3);
                panelFrameEx3.Location = new Point(345, 2);

                // Same 75×45 key sizing as the 1360×768 branch.
                btn100.Height = btn7.Height = btn8.Height = btn9.Height = btnDel.Height = 45;
                btn50.Height = btn4.Height = btn5.Height = btn6.Height = 45;
                btn20.Height = btn1.Height = btn2.Height = btn3.Height = 45;
                btn10.Height = btn0.Height = buttonEx1.Height = btn01.Height = btnCancel.Height = 45;
                btn100.Width = btn7.Width = btn8.Width = btn9.Width = btnDel.Width = 75;
                btn50.Width = btn4.Width = btn5.Width = btn6.Width = 75;
                btn20.Width = btn1.Width = btn2.Width = btn3.Width = 75;
                btn10.Width = btn0.Width = buttonEx1.Width = btn01.Width = btnCancel.Width = 75;
                btnAccount.Width = 75;
                // Relative cut of 30, matching the 15-per-row vertical spacing used for the other
                // keys.
                btnAccount.Height -= 30;
                btn100.Location = new Point(btn100.Location.X, btn100.Location.Y);
                // Column k moves left 15·k and row r moves up 15·r, the same as in the 1360×768
                // branch.
                btn7.Location = new Point(btn7.Location.X - 15, btn7.Location.Y);
                btn8.Location = new Point(btn8.Location.X - 30, btn8.Location.Y);
                btn9.Location = new Point(btn9.Location.X - 45, btn9.Location.Y);
                btnDel.Location = new Point(btnDel.Location.X - 60, btnDel.Location.Y);
                btn50.Location = new Point(btn50.Location.X, btn50.Location.Y - 15);
                btn4.Location = new Point(btn4.Location.X - 15, btn4.Location.Y - 15);
                btn5.Location = new Point(btn5.Location.X - 30, btn5.Location.Y - 15);
                btn6.Location = new Point(btn6.Location.X - 45, btn6.Location.Y - 15);
                btnAccount.Location = new Point(btnAccount.Location.X - 60, btnAccount.Location.Y - 15);
                btn20.Location = new Point(btn20.Location.X, btn20.Location.Y - 30);
                btn1.Location = new Point(btn1.Location.X - 15, btn1.Location.Y - 30);
                btn2.Location = new Point(btn2.Location.X - 30, btn2.Location.Y - 30);
                btn3.Location = new Point(btn3.Location.X - 45, btn3.Location.Y - 30);
                btn10.Location = new Point(btn10.Location.X, btn10.Location.Y - 45);
                btn0.Location = new Point(btn0.Location.X - 15, btn0.Location.Y - 45);
                buttonEx1.Location = new Point(buttonEx1.Location.X - 30, buttonEx1.Location.Y - 45);
                btn01.Location = new Point(btn01.Location.X - 45, btn01.Location.Y - 45);
                btnCancel.Location = new Point(btnCancel.Location.X - 60, btnCancel.Location.Y - 45);
                // Amount-row layout is the same as in the two previous resized branches.
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    //布办位置
                    if (PayDeposit)
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(325, 45);
                        txtPay.Location = new Point(22, 11);

                        butBarPay.Visible = false;

                        btnBuffetAmt.Visible = true;
                    }
                    else
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(325, 45);
                        butBarPay.Visible = false;
                        btnBuffetAmt.Visible = false;
                    }
                }
                else
                {
                    if (PayDeposit)
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(206, 45);
                        butBarPay.Location = new Point(565, 3);

                        btnBuffetAmt.Visible = true;
                    }
                    else
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(206, 45);
                        butBarPay.Location = new Point(565, 3);
                        btnBuffetAmt.Visible = false;
                    }
                    // Bar-mode caption, as in every other branch.
                    btnAccount.ButtonText = "清台";
                }
            }
            else if (Screen.PrimaryScreen.Bounds.Width >= 1280 && Screen.PrimaryScreen.Bounds.Height >= 720)//分辨率为1280 720时
            {

                //每次操作设置界面大小
                this.Size = new Size(718, 676);

                //设置最外层框架大小
                pnlPay.Location = new Point(0, 83);
                // Any width from 1280 up with a height of 720 to 767 ends here, because every
                // earlier test needs at least 768 in height. The control and panels get the same
                // absolute sizes as the 768-high branches.
                pnlPay.Size = new Size(670, 590);

                //设置交易清单框架大小
                pnlPayLst.Size = new Size(350, 486);

                //设置键盘框架大小
                pnlKey.Size = new Size(560, 195);
                pnlKeyBoard.Size = new Size(395, 195);

                //修改上面的文本框，使它能够包含 输入金额 文本框
                labelEx1.Location = new Point(0, 15);

                //修改上面的打印小票按钮，使它能够显示出来
                btnPrint.Location = new Point(86, 8);

                //修改消费按钮  
                btnBuffetAmt.Location = new Point(173, 3);
                btnBuffetAmt.Size = new Size(70, 45);

                //将输入金额和输入金额文本框往右移动
                panelFrameTitleEx3.Location = new Point(254, 3);
                panelFrameEx3.Location = new Point(345, 2);

                // Keys are 35 high here instead of 45. The rows therefore move up 25 per row (10
                // for the shorter key plus the usual 15), and btnAccount is cut by 50 instead of
                // 30.
                btn100.Height = btn7.Height = btn8.Height = btn9.Height = btnDel.Height = 35;
                btn50.Height = btn4.Height = btn5.Height = btn6.Height = 35;
                btn20.Height = btn1.Height = btn2.Height = btn3.Height = 35;
                btn10.Height = btn0.Height = buttonEx1.Height = btn01.Height = btnCancel.Height = 35;
                btn100.Width = btn7.Width = btn8.Width = btn9.Width = btnDel.Width = 75;
                btn50.Width = btn4.Width = btn5.Width = btn6.Width = 75;
                btn20.Width = btn1.Width = btn2.Width = btn3.Width = 75;
                btn10.Width = btn0.Width = buttonEx1.Width = btn01.Width = btnCancel.Width = 75;
                btnAccount.Width = 75;
                btnAccount.Height -= 50;
                btn100.Location = new Point(btn100.Location.X, btn100.Location.Y);
                btn7.Location = new Point(btn7.Location.X - 15, btn7.Location.Y);
                btn8.Location = new Point(btn8.Location.X - 30, btn8.Location.Y);
                btn9.Location = new Point(btn9.Location.X - 45, btn9.Location.Y);
                btnDel.Location = new Point(btnDel.Location.X - 60, btnDel.Location.Y);
                // Worked offsets for this branch: row 1 moves up 25, row 2 moves up 50 and row 3
                // moves up 75. For example, btnCancel ends 60 left and 75 up from its designer
                // spot.
                btn50.Location = new Point(btn50.Location.X, btn50.Location.Y - 25);
                btn4.Location = new Point(btn4.Location.X - 15, btn4.Location.Y - 25);
                btn5.Location = new Point(btn5.Location.X - 30, btn5.Location.Y - 25);
                btn6.Location = new Point(btn6.Location.X - 45, btn6.Location.Y - 25);
                btnAccount.Location = new Point(btnAccount.Location.X - 60, btnAccount.Location.Y - 25);
                btn20.Location = new Point(btn20.Location.X, btn20.Location.Y - 50);
                btn1.Location = new Point(btn1.Location.X - 15, btn1.Location.Y - 50);
                btn2.Location = new Point(btn2.Location.X - 30, btn2.Location.Y - 50);
                btn3.Location = new Point(btn3.Location.X - 45, btn3.Location.Y - 50);
                btn10.Location = new Point(btn10.Location.X, btn10.Location.Y - 75);
                btn0.Location = new Point(btn0.Location.X - 15, btn0.Location.Y - 75);
                buttonEx1.Location = new Point(buttonEx1.Location.X - 30, buttonEx1.Location.Y - 75);
                btn01.Location = new Point(btn01.Location.X - 45, btn01.Location.Y - 75);
                btnCancel.Location = new Point(btnCancel.Location.X - 60, btnCancel.Location.Y - 75);
                // Amount-row layout is the same as in the other 718-wide branches.
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    //布办位置
                    if (PayDeposit)
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(325, 45);
                        txtPay.Location = new Point(22, 11);

                        butBarPay.Visible = false;

                        btnBuffetAmt.Visible = true;
                    }
                    else
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(325, 45);
                        butBarPay.Visible = false;
                        btnBuffetAmt.Visible = false;
                    }
                }
                else
                {
                    if (PayDeposit)
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(206, 45);
                        butBarPay.Location = new Point(565, 3);

                        btnBuffetAmt.Visible = true;
                    }
                    else
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(206, 45);
                        butBarPay.Location = new Point(565, 3);
                        btnBuffetAmt.Visible = false;
                    }
                    // Bar-mode caption, as in every other branch.
                    btnAccount.ButtonText = "清台";
                }
            }
            else
            {
                //每次操作设置界面大小
                this.Size = new Size(578, 676);

                //设置最外层框架大小
                pnlPay.Location = new Point(0, 83);
                // Fallback for any screen below every threshold, such as 1024×768 or 1152×768. The
                // control, pnlPay and the transaction list are each 100 px narrower than in the
                // 718-wide branches (578, 570 and 250), while the keypad panels and keys get the
                // same sizes and shifts as the 768-high branches.
                pnlPay.Size = new Size(570, 590);

                //设置交易清单框架大小
                pnlPayLst.Size = new Size(250, 486);

                //设置键盘框架大小
                pnlKey.Size = new Size(560, 195);
                pnlKeyBoard.Size = new Size(395, 195);

                //修改上面的文本框，使它能够包含 输入金额 文本框
                labelEx1.Location = new Point(0, 15);

                //修改上面的打印小票按钮，使它能够显示出来
                btnPrint.Location = new Point(86, 8);

                //修改消费按钮  
                btnBuffetAmt.Location = new Point(173, 3);
                btnBuffetAmt.Size = new Size(70, 45);

                //将输入金额和输入金额文本框往右移动
                panelFrameTitleEx3.Location = new Point(254, 3);
                panelFrameEx3.Location = new Point(345, 2);

                // The same 75×45 keys and 15-per-row and 15-per-column shifts as the 768-high
                // branches, so the keypad looks the same even though the control is narrower.
                btn100.Height = btn7.Height = btn8.Height = btn9.Height = btnDel.Height = 45;
                btn50.Height = btn4.Height = btn5.Height = btn6.Height = 45;
                btn20.Height = btn1.Height = btn2.Height = btn3.Height = 45;
                btn10.Height = btn0.Height = buttonEx1.Height = btn01.Height = btnCancel.Height = 45;
                btn100.Width = btn7.Width = btn8.Width = btn9.Width = btnDel.Width = 75;
                btn50.Width = btn4.Width = btn5.Width = btn6.Width = 75;
                btn20.Width = btn1.Width = btn2.Width = btn3.Width = 75;
                btn10.Width = btn0.Width = buttonEx1.Width = btn01.Width = btnCancel.Width = 75;
                btnAccount.Width = 75;
                btnAccount.Height -= 30;
                btn100.Location = new Point(btn100.Location.X, btn100.Location.Y);
                btn7.Location = new Point(btn7.Location.X - 15, btn7.Location.Y);
                btn8.Location = new Point(btn8.Location.X - 30, btn8.Location.Y);
                btn9.Location = new Point(btn9.Location.X - 45, btn9.Location.Y);
                btnDel.Location = new Point(btnDel.Location.X - 60, btnDel.Location.Y);
                btn50.Location = new Point(btn50.Location.X, btn50.Location.Y - 15);
                btn4.Location = new Point(btn4.Location.X - 15, btn4.Location.Y - 15);
                btn5.Location = new Point(btn5.Location.X - 30, btn5.Location.Y - 15);
                btn6.Location = new Point(btn6.Location.X - 45, btn6.Location.Y - 15);
                btnAccount.Location = new Point(btnAccount.Location.X - 60, btnAccount.Location.Y - 15);
                btn20.Location = new Point(btn20.Location.X, btn20.Location.Y - 30);
                btn1.Location = new Point(btn1.Location.X - 15, btn1.Location.Y - 30);
                btn2.Location = new Point(btn2.Location.X - 30, btn2.Location.Y - 30);
                btn3.Location = new Point(btn3.Location.X - 45, btn3.Location.Y - 30);
                btn10.Location = new Point(btn10.Location.X, btn10.Location.Y - 45);
                btn0.Location = new Point(btn0.Location.X - 15, btn0.Location.Y - 45);
                buttonEx1.Location = new Point(buttonEx1.Location.X - 30, buttonEx1.Location.Y - 45);
                btn01.Location = new Point(btn01.Location.X - 45, btn01.Location.Y - 45);
                btnCancel.Location = new Point(btnCancel.Location.X - 60, btnCancel.Location.Y - 45);
                // The amount frame loses the same 100 px as the outer panel. Non-bar uses 225, so
                // 345 plus 225 ends at 570, which is pnlPay's width here.
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    //布办位置
                    if (PayDeposit)
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(225, 45);
                        // In the deposit case txtPay is moved and keeps its width. In the
                        // non-deposit case below it keeps its position but is narrowed to 207,
                        // which fits inside the 225 frame.
                        txtPay.Location = new Point(22, 11);

                        butBarPay.Visible = false;

                        btnBuffetAmt.Visible = true;
                    }
                    else
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(225, 45);
                        txtPay.Width = 207;
                        butBarPay.Visible = false;
                        btnBuffetAmt.Visible = false;
                    }
                }
                else
                {
                    if (PayDeposit)
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(106, 45);
                        // In bar mode the frame at 345 plus 106 ends at 451, leaving a 14 px gap
                        // before butBarPay at 465. This is the same gap as the 565 placement in
                        // the wider branches, shifted by 100. txtPay is cut to 87 to fit the
                        // narrow frame.
                        butBarPay.Location = new Point(465, 3);
                        txtPay.Width = 87;

                        btnBuffetAmt.Visible = true;
                    }
                    else
                    {
                        //设置输入金额框的大小
                        panelFrameEx3.Size = new Size(106, 45);
                        butBarPay.Location = new Point(465, 3);
                        txtPay.Width = 87;
                        btnBuffetAmt.Visible = false;
                    }
                    btnAccount.ButtonText = "清台";

                }
            }

            // These three calls run once, in this order, after whichever layout branch was taken,
            // for every screen size and both bar modes.
            RegNumKeyboard();//注册键盘
            LoadSystemPayType();//加载支付方式
            LoadBankCard();//加载银行卡支付方式

            //设置是否有打印小票
            if (PosConfig.PosInstance.PrintSetup.IsNormalPrint)
            {
                // The toggle mirrors PosConfig's IsNormalPrint setting each time this runs. Any
                // change the user makes afterwards is not written back here.
                btnPrint.Checked = true;
            }
            else
            {
                btnPrint.Checked = false;
            }

            // Each += adds another handler to a static delegate. Running this again on the same
            // instance subscribes it twice. A static delegate also keeps a reference to this
            // control through its handler until that handler is removed with -=.
            StaticDelegate._GiftVoucherPay += new StaticDelegate.GiftVoucherPay(GetdicGiftVoucherPay);
            StaticDelegate._NoNumGiftVoucherPay += new StaticDelegate.NoNumGiftVoucherPay(GetdicGiftVoucherPayNoNum);
            StaticDelegate._ZDStampPay += new StaticDelegate.ZDStampPay(GetZDStampPay);


            // The button's visibility is copied from StaticModel once at load. A later change to
            // IsSFZFVisible does not update it unless it is set again somewhere else.
            butSFZFPay.Visible = StaticModel.IsSFZFVisible;

        }
    }
}
