/*
 * A numeric keypad dialog that edits a price, starting from the value passed to the constructor
 * and ending with the confirmed amount in Result. Keypad buttons in pnlNumKey turn their Tag into
 * keystrokes with SendKeys, so tapped and typed input both reach txtResult and pass through the
 * same KeyPress filter. Confirming, by button or Return, parses the text, asks for confirmation
 * and closes with DialogResult.Yes. A timer keeps refocusing the text box, which is where SendKeys
 * keystrokes land.
 */
using MILELOR.Food.ControlEx;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
  public class FrmChangePrice : FormBase
  {
    private PanelEx pnlNumKey;
    private ButtonEx buttonEx11;
    private TextBoxEx txtResult;
    private ButtonEx buttonEx15;
    private ButtonEx buttonEx9;
    private ButtonEx buttonEx6;
    private ButtonEx buttonEx3;
    private ButtonEx buttonEx8;
    private ButtonEx buttonEx12;
    private ButtonEx btnEnter;
    private ButtonEx btnCancel;
    private ButtonEx buttonEx10;
    private ButtonEx buttonEx7;
    private ButtonEx buttonEx5;
    private ButtonEx buttonEx4;
    private ButtonEx buttonEx2;
    private ButtonEx buttonEx1;
    private PanelEx pnlNumb;
    private Timer trmNum;
    private LabelEx labelEx1;
    private LabelEx labelEx2;
    /// <summary>
    /// Holds the confirmed amount; it is set to 0 when the box is blank.
    /// </summary>
    public Decimal Result = 0M;
    private IContainer components = (IContainer) null;

    public FrmChangePrice(Decimal choicePrice)
    {
      this.InitializeComponent();
      this.txtResult.Focus();
      this.txtResult.Text = Utils.ToStringEx((object) choicePrice);
    }

    private void FrmNumKeys_Load(object sender, EventArgs e)
    {
      this.lblTitle.Text = "宴席价";
      this.RegNumKey();
      this.pnlNumb.Focus();
      this.txtResult.Focus();
    }

    /// <summary>
    /// btnEnter is skipped because InitializeComponent already wires it to btnEnter_Click, and a
    /// second handler would run the confirmation twice per click.
    /// </summary>
    private void RegNumKey()
    {
      foreach (Control control in this.pnlNumKey.Controls)
      {
        if (control is ButtonEx && control != this.btnEnter)
          control.Click += new EventHandler(this.NumKey_Click);
      }
    }

    /// <summary>
    /// Tags other than the three commands, such as "7", "00" or ".", are sent as keystrokes, so
    /// "00" types two zeros and each character is still filtered by txtResult_KeyPress.
    /// </summary>
    private void NumKey_Click(object sender, EventArgs e)
    {
      string str = Utils.ToStringEx(((Control) sender).Tag);
      switch (str)
      {
        case "cancel":
          this.Close();
          this.DialogResult = DialogResult.No;
          break;
        case "del":
          SendKeys.Send("{BACKSPACE}");
          break;
        case "enter":
          this.btnEnter_Click(sender, e);
          break;
        default:
          SendKeys.Send(str);
          break;
      }
    }

    private void btnEnter_Click(object sender, EventArgs e)
    {
      // For example, the text "12.5" gives a Result of 12.5.
      if (!string.IsNullOrWhiteSpace(this.txtResult.Text))
        this.Result = Utils.TryDecimal((object) this.txtResult.Text);
      else
        this.Result = 0M;
      DialogResult dialogResult = MessageBoxEx.ShowQuestion("确定要把宴席价改为" + this.Result.ToString() + "元吗？", "餐天下管理系统");
      // Only Cancel aborts, and the form stays open for editing; any other answer accepts the
      // value.
      if (dialogResult == DialogResult.Cancel)
        return;
      this.DialogResult = DialogResult.Yes;
      this.Close();
    }

    private void trmNum_Tick(object sender, EventArgs e)
    {
      if (this.txtResult.Focus())
        return;
      this.txtResult.Focus();
    }

    private void txtResult_KeyDown(object sender, KeyEventArgs e)
    {
      // Return runs the same confirmation as the enter button.
      if (e.KeyCode != Keys.Return)
        return;
      this.btnEnter_Click(sender, (EventArgs) e);
    }

    private void txtResult_KeyPress(object sender, KeyPressEventArgs e)
    {
      int num = (int) e.KeyChar;
      // Lets through '.', the digits 0 to 9 and backspace (8), and suppresses any other character.
      if (num != 46 && (num < 48 || num > 57) && num != 8)
        e.Handled = true;
      // Allows one decimal point: after "3.5", a further '.' is dropped.
      if (num == 46 && this.txtResult.Text.IndexOf(".") > -1)
        e.Handled = true;
      this.OnKeyPress(e);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this.pnlNumKey = new PanelEx(this.components);
      this.pnlNumb = new PanelEx(this.components);
      this.labelEx2 = new LabelEx(this.components);
      this.labelEx1 = new LabelEx(this.components);
      this.txtResult = new TextBoxEx(this.components);
      this.buttonEx11 = new ButtonEx(this.components);
      this.buttonEx15 = new ButtonEx(this.components);
      this.buttonEx9 = new ButtonEx(this.components);
      this.buttonEx6 = new ButtonEx(this.components);
      this.buttonEx3 = new ButtonEx(this.components);
      this.buttonEx8 = new ButtonEx(this.components);
      this.buttonEx12 = new ButtonEx(this.components);
      this.btnEnter = new ButtonEx(this.components);
      this.btnCancel = new ButtonEx(this.components);
      this.buttonEx10 = new ButtonEx(this.components);
      this.buttonEx7 = new ButtonEx(this.components);
      this.buttonEx5 = new ButtonEx(this.components);
      this.buttonEx4 = new ButtonEx(this.components);
      this.buttonEx2 = new ButtonEx(this.components);
      this.buttonEx1 = new ButtonEx(this.components);
      this.trmNum = new Timer(this.components);
      this.pnlTitle.SuspendLayout();
      this.pnlNumKey.SuspendLayout();
      this.pnlNumb.SuspendLayout();
      this.buttonEx11.BeginInit();
      this.buttonEx15.BeginInit();
      this.buttonEx9.BeginInit();
      this.buttonEx6.BeginInit();
      this.buttonEx3.BeginInit();
      this.buttonEx8.BeginInit();
      this.buttonEx12.BeginInit();
      this.btnEnter.BeginInit();
      this.btnCancel.BeginInit();
      this.buttonEx10.BeginInit();
      this.buttonEx7.BeginInit();
      this.buttonEx5.BeginInit();
      this.buttonEx4.BeginInit();
      this.buttonEx2.BeginInit();
      this.buttonEx1.BeginInit();
      this.SuspendLayout();
      this.pnlTitle.Size = new Size(378, 47);
      this.pnlTitle.TabIndex = 1;
      this.btnClose.Location = new Point(342, 0);
      this.btnClose.TabIndex = 83;
      this.lblTitle.Size = new Size(90, 25);
      this.lblTitle.Text = "FrmBase";
      this.pnlNumKey.BackColor = Color.White;
      this.pnlNumKey.BorderColor = Color.FromArgb(165, 172, 181);
      this.pnlNumKey.BorderStyle = BorderStyle.FixedSingle;
      this.pnlNumKey.BorderType = DockStyle.None;
      this.pnlNumKey.Controls.Add((Control) this.pnlNumb);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx11);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx15);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx9);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx6);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx3);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx8);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx12);
      this.pnlNumKey.Controls.Add((Control) this.btnEnter);
      this.pnlNumKey.Controls.Add((Control) this.btnCancel);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx10);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx7);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx5);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx4);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx2);
      this.pnlNumKey.Controls.Add((Control) this.buttonEx1);
      this.pnlNumKey.Dock = DockStyle.Fill;
      this.pnlNumKey.Location = new Point(2, 49);
      this.pnlNumKey.Name = "pnlNumKey";
      this.pnlNumKey.Size = new Size(378, 442);
      this.pnlNumKey.TabIndex = 69;
      this.pnlNumb.BorderColor = Color.FromArgb(253, 221, 178);
      this.pnlNumb.BorderType = DockStyle.Fill;
      this.pnlNumb.Controls.Add((Control) this.labelEx2);
      this.pnlNumb.Controls.Add((Control) this.labelEx1);
      this.pnlNumb.Controls.Add((Control) this.txtResult);
      this.pnlNumb.Location = new Point(19, 3);
      this.pnlNumb.Name = "pnlNumb";
      this.pnlNumb.Size = new Size(336, 101);
      this.pnlNumb.TabIndex = 99;
      this.labelEx2.AutoSize = true;
      this.labelEx2.BackColor = Color.Transparent;
      this.labelEx2.BorderColor = Color.FromArgb(165, 172, 181);
      this.labelEx2.BorderType = DockStyle.None;
      this.labelEx2.Font = new Font("微软雅黑", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.labelEx2.ForeColor = Color.Black;
      this.labelEx2.Location = new Point(15, 22);
      this.labelEx2.Name = "labelEx2";
      this.labelEx2.Size = new Size(58, 21);
      this.labelEx2.TabIndex = 2;
      this.labelEx2.Text = "金额：";
      this.labelEx1.AutoSize = true;
      this.labelEx1.BackColor = Color.Transparent;
      this.labelEx1.BorderColor = Color.FromArgb(165, 172, 181);
      this.labelEx1.BorderType = DockStyle.None;
      this.labelEx1.ForeColor = Color.Red;
      this.labelEx1.Location = new Point(44, 56);
      this.labelEx1.Name = "labelEx1";
      this.labelEx1.Size = new Size(281, 36);
      this.labelEx1.TabIndex = 1;
      this.labelEx1.Text = "(请 注 意，如 果 此 宴 席 单 据 的 出 品 数 量\r\n为 宴 席 数 请 输 入 宴 席 的 总 价，\r\n而 不 是 每 桌 的 单 价)";
      this.txtResult.BackColor = SystemColors.Window;
      this.txtResult.EnterToTab = true;
      this.txtResult.Font = new Font("宋体", 15.75f, FontStyle.Bold, GraphicsUnit.Point, (byte) 134);
      this.txtResult.Location = new Point(79, 18);
      this.txtResult.Multiline = true;
      this.txtResult.Name = "txtResult";
      this.txtResult.Size = new Size(246, 31);
      this.txtResult.TabIndex = 0;
      this.txtResult.TextAlign = HorizontalAlignment.Right;
      this.txtResult.KeyDown += new KeyEventHandler(this.txtResult_KeyDown);
      this.txtResult.KeyPress += new KeyPressEventHandler(this.txtResult_KeyPress);
      this.buttonEx11.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx11.BorderType = DockStyle.Fill;
      this.buttonEx11.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx11.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx11.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx11.ButtonText = "<-";
      this.buttonEx11.buttonValue = (string) null;
      this.buttonEx11.CornerRadius = 8;
      this.buttonEx11.ForeColor = Color.Black;
      this.buttonEx11.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx11.Grp = 2;
      this.buttonEx11.Location = new Point(278, 110);
      this.buttonEx11.Name = "buttonEx11";
      this.buttonEx11.Size = new Size(75, 75);
      this.buttonEx11.TabIndex = 98;
      this.buttonEx11.TabStop = false;
      this.buttonEx11.Tag = (object) "del";
      this.buttonEx11.Text = "6";
      this.buttonEx11.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx11.UseVisualStyleBackColor = true;
      this.buttonEx15.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx15.BorderType = DockStyle.Fill;
      this.buttonEx15.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx15.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx15.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx15.ButtonText = "00";
      this.buttonEx15.buttonValue = (string) null;
      this.buttonEx15.CornerRadius = 8;
      this.buttonEx15.ForeColor = Color.Black;
      this.buttonEx15.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx15.Grp = 2;
      this.buttonEx15.Location = new Point(191, 350);
      this.buttonEx15.Name = "buttonEx15";
      this.buttonEx15.Size = new Size(75, 75);
      this.buttonEx15.TabIndex = 97;
      this.buttonEx15.TabStop = false;
      this.buttonEx15.Tag = (object) "00";
      this.buttonEx15.Text = ".";
      this.buttonEx15.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx15.UseVisualStyleBackColor = true;
      this.buttonEx9.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx9.BorderType = DockStyle.Fill;
      this.buttonEx9.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx9.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx9.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx9.ButtonText = "3";
      this.buttonEx9.buttonValue = (string) null;
      this.buttonEx9.CornerRadius = 8;
      this.buttonEx9.ForeColor = Color.Black;
      this.buttonEx9.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx9.Grp = 2;
      this.buttonEx9.Location = new Point(191, 270);
      this.buttonEx9.Name = "buttonEx9";
      this.buttonEx9.Size = new Size(75, 75);
      this.buttonEx9.TabIndex = 94;
      this.buttonEx9.TabStop = false;
      this.buttonEx9.Tag = (object) "3";
      this.buttonEx9.Text = "3";
      this.buttonEx9.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx9.UseVisualStyleBackColor = true;
      this.buttonEx6.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx6.BorderType = DockStyle.Fill;
      this.buttonEx6.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx6.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx6.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx6.ButtonText = "6";
      this.buttonEx6.buttonValue = (string) null;
      this.buttonEx6.CornerRadius = 8;
      this.buttonEx6.ForeColor = Color.Black;
      this.buttonEx6.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx6.Grp = 2;
      this.buttonEx6.Location = new Point(191, 190);
      this.buttonEx6.Name = "buttonEx6";
      this.buttonEx6.Size = new Size(75, 75);
      this.buttonEx6.TabIndex = 90;
      this.buttonEx6.TabStop = false;
      this.buttonEx6.Tag = (object) "6";
      this.buttonEx6.Text = "6";
      this.buttonEx6.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx6.UseVisualStyleBackColor = true;
      this.buttonEx3.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx3.BorderType = DockStyle.Fill;
      this.buttonEx3.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx3.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx3.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx3.ButtonText = "9";
      this.buttonEx3.buttonValue = (string) null;
      this.buttonEx3.CornerRadius = 8;
      this.buttonEx3.ForeColor = Color.Black;
      this.buttonEx3.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx3.Grp = 2;
      this.buttonEx3.Location = new Point(191, 110);
      this.buttonEx3.Name = "buttonEx3";
      this.buttonEx3.Size = new Size(75, 75);
      this.buttonEx3.TabIndex = 86;
      this.buttonEx3.TabStop = false;
      this.buttonEx3.Tag = (object) "9";
      this.buttonEx3.Text = "9";
      this.buttonEx3.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx3.UseVisualStyleBackColor = true;
      this.buttonEx8.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx8.BorderType = DockStyle.Fill;
      this.buttonEx8.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx8.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx8.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx8.ButtonText = "2";
      this.buttonEx8.buttonValue = (string) null;
      this.buttonEx8.CornerRadius = 8;
      this.buttonEx8.ForeColor = Color.Black;
      this.buttonEx8.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx8.Grp = 2;
      this.buttonEx8.Location = new Point(104, 270);
      this.buttonEx8.Name = "buttonEx8";
      this.buttonEx8.Size = new Size(75, 75);
      this.buttonEx8.TabIndex = 93;
      this.buttonEx8.TabStop = false;
      this.buttonEx8.Tag = (object) "2";
      this.buttonEx8.Text = "2";
      this.buttonEx8.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx8.UseVisualStyleBackColor = true;
      this.buttonEx12.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx12.BorderType = DockStyle.Fill;
      this.buttonEx12.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx12.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx12.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx12.ButtonText = ".";
      this.buttonEx12.buttonValue = (string) null;
      this.buttonEx12.CornerRadius = 8;
      this.buttonEx12.ForeColor = Color.Black;
      this.buttonEx12.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx12.Grp = 2;
      this.buttonEx12.Location = new Point(104, 350);
      this.buttonEx12.Name = "buttonEx12";
      this.buttonEx12.Size = new Size(75, 75);
      this.buttonEx12.TabIndex = 96;
      this.buttonEx12.TabStop = false;
      this.buttonEx12.Tag = (object) ".";
      this.buttonEx12.Text = "←";
      this.buttonEx12.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx12.UseVisualStyleBackColor = true;
      this.btnEnter.BorderColor = Color.FromArgb(78, 78, 78);
      this.btnEnter.BorderType = DockStyle.None;
      this.btnEnter.BtnStyle = ButtonEx.ButtonStyle.Skin;
      this.btnEnter.ButtonGotColor = Color.FromArgb(104, 164, 245);
      this.btnEnter.ButtonLostColor = Color.FromArgb(60, 125, 214);
      this.btnEnter.ButtonText = "确 定";
      this.btnEnter.buttonValue = (string) null;
      this.btnEnter.CornerRadius = 8;
      this.btnEnter.ForeColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue);
      this.btnEnter.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.btnEnter.Grp = 2;
      this.btnEnter.Location = new Point(278, 271);
      this.btnEnter.Name = "btnEnter";
      this.btnEnter.Size = new Size(75, 154);
      this.btnEnter.TabIndex = 87;
      this.btnEnter.TabStop = false;
      this.btnEnter.Tag = (object) "enter";
      this.btnEnter.Text = "开台";
      this.btnEnter.TextAlign = ContentAlignment.MiddleCenter;
      this.btnEnter.UseVisualStyleBackColor = true;
      this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
      this.btnCancel.BorderColor = Color.FromArgb(78, 78, 78);
      this.btnCancel.BorderType = DockStyle.None;
      this.btnCancel.BtnStyle = ButtonEx.ButtonStyle.Manage;
      this.btnCancel.ButtonGotColor = Color.FromArgb(246, 188, 121);
      this.btnCancel.ButtonLostColor = Color.FromArgb(236, 162, 81);
      this.btnCancel.ButtonText = "取 消";
      this.btnCancel.buttonValue = (string) null;
      this.btnCancel.CornerRadius = 8;
      this.btnCancel.ForeColor = Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue);
      this.btnCancel.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.btnCancel.Grp = 2;
      this.btnCancel.Location = new Point(278, 190);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(75, 75);
      this.btnCancel.TabIndex = 91;
      this.btnCancel.TabStop = false;
      this.btnCancel.Tag = (object) "cancel";
      this.btnCancel.Text = "取消";
      this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
      this.btnCancel.UseVisualStyleBackColor = true;
      this.buttonEx10.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx10.BorderType = DockStyle.Fill;
      this.buttonEx10.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx10.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx10.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx10.ButtonText = "0";
      this.buttonEx10.buttonValue = (string) null;
      this.buttonEx10.CornerRadius = 8;
      this.buttonEx10.ForeColor = Color.Black;
      this.buttonEx10.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx10.Grp = 2;
      this.buttonEx10.Location = new Point(17, 350);
      this.buttonEx10.Name = "buttonEx10";
      this.buttonEx10.Size = new Size(75, 75);
      this.buttonEx10.TabIndex = 95;
      this.buttonEx10.TabStop = false;
      this.buttonEx10.Tag = (object) "0";
      this.buttonEx10.Text = "0";
      this.buttonEx10.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx10.UseVisualStyleBackColor = true;
      this.buttonEx7.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx7.BorderType = DockStyle.Fill;
      this.buttonEx7.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx7.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx7.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx7.ButtonText = "1";
      this.buttonEx7.buttonValue = (string) null;
      this.buttonEx7.CornerRadius = 8;
      this.buttonEx7.ForeColor = Color.Black;
      this.buttonEx7.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx7.Grp = 2;
      this.buttonEx7.Location = new Point(17, 270);
      this.buttonEx7.Name = "buttonEx7";
      this.buttonEx7.Size = new Size(75, 75);
      this.buttonEx7.TabIndex = 92;
      this.buttonEx7.TabStop = false;
      this.buttonEx7.Tag = (object) "1";
      this.buttonEx7.Text = "1";
      this.buttonEx7.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx7.UseVisualStyleBackColor = true;
      this.buttonEx5.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx5.BorderType = DockStyle.Fill;
      this.buttonEx5.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx5.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx5.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx5.ButtonText = "5";
      this.buttonEx5.buttonValue = (string) null;
      this.buttonEx5.CornerRadius = 8;
      this.buttonEx5.ForeColor = Color.Black;
      this.buttonEx5.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx5.Grp = 2;
      this.buttonEx5.Location = new Point(104, 190);
      this.buttonEx5.Name = "buttonEx5";
      this.buttonEx5.Size = new Size(75, 75);
      this.buttonEx5.TabIndex = 89;
      this.buttonEx5.TabStop = false;
      this.buttonEx5.Tag = (object) "5";
      this.buttonEx5.Text = "5";
      this.buttonEx5.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx5.UseVisualStyleBackColor = true;
      this.buttonEx4.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx4.BorderType = DockStyle.Fill;
      this.buttonEx4.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx4.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx4.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx4.ButtonText = "4";
      this.buttonEx4.buttonValue = (string) null;
      this.buttonEx4.CornerRadius = 8;
      this.buttonEx4.ForeColor = Color.Black;
      this.buttonEx4.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx4.Grp = 2;
      this.buttonEx4.Location = new Point(17, 190);
      this.buttonEx4.Name = "buttonEx4";
      this.buttonEx4.Size = new Size(75, 75);
      this.buttonEx4.TabIndex = 88;
      this.buttonEx4.TabStop = false;
      this.buttonEx4.Tag = (object) "4";
      this.buttonEx4.Text = "4";
      this.buttonEx4.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx4.UseVisualStyleBackColor = true;
      this.buttonEx2.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx2.BorderType = DockStyle.Fill;
      this.buttonEx2.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx2.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx2.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx2.ButtonText = "8";
      this.buttonEx2.buttonValue = (string) null;
      this.buttonEx2.CornerRadius = 8;
      this.buttonEx2.ForeColor = Color.Black;
      this.buttonEx2.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx2.Grp = 2;
      this.buttonEx2.Location = new Point(104, 110);
      this.buttonEx2.Name = "buttonEx2";
      this.buttonEx2.Size = new Size(75, 75);
      this.buttonEx2.TabIndex = 85;
      this.buttonEx2.TabStop = false;
      this.buttonEx2.Tag = (object) "8";
      this.buttonEx2.Text = "8";
      this.buttonEx2.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx2.UseVisualStyleBackColor = true;
      this.buttonEx1.BorderColor = Color.FromArgb(220, 218, 218);
      this.buttonEx1.BorderType = DockStyle.Fill;
      this.buttonEx1.BtnStyle = ButtonEx.ButtonStyle.Normal;
      this.buttonEx1.ButtonGotColor = Color.FromArgb(245, 245, 245);
      this.buttonEx1.ButtonLostColor = Color.FromArgb(233, 233, 233);
      this.buttonEx1.ButtonText = "7";
      this.buttonEx1.buttonValue = (string) null;
      this.buttonEx1.CornerRadius = 8;
      this.buttonEx1.ForeColor = Color.Black;
      this.buttonEx1.ForeFont = new Font("微软雅黑", 14.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
      this.buttonEx1.Grp = 2;
      this.buttonEx1.Location = new Point(17, 110);
      this.buttonEx1.Name = "buttonEx1";
      this.buttonEx1.Size = new Size(75, 75);
      this.buttonEx1.TabIndex = 84;
      this.buttonEx1.TabStop = false;
      this.buttonEx1.Tag = (object) "7";
      this.buttonEx1.Text = "7";
      this.buttonEx1.TextAlign = ContentAlignment.MiddleCenter;
      this.buttonEx1.UseVisualStyleBackColor = true;
      this.trmNum.Enabled = true;
      this.trmNum.Interval = 500;
      this.trmNum.Tick += new EventHandler(this.trmNum_Tick);
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(382, 493);
      this.Controls.Add((Control) this.pnlNumKey);
      this.Name = "FrmChangePrice";
      this.Text = "FrmNumKeys";
      this.Load += new EventHandler(this.FrmNumKeys_Load);
      this.Controls.SetChildIndex((Control) this.pnlTitle, 0);
      this.Controls.SetChildIndex((Control) this.pnlNumKey, 0);
      this.pnlTitle.ResumeLayout(false);
      this.pnlTitle.PerformLayout();
      this.pnlNumKey.ResumeLayout(false);
      this.pnlNumb.ResumeLayout(false);
      this.pnlNumb.PerformLayout();
      this.buttonEx11.EndInit();
      this.buttonEx15.EndInit();
      this.buttonEx9.EndInit();
      this.buttonEx6.EndInit();
      this.buttonEx3.EndInit();
      this.buttonEx8.EndInit();
      this.buttonEx12.EndInit();
      this.btnEnter.EndInit();
      this.btnCancel.EndInit();
      this.buttonEx10.EndInit();
      this.buttonEx7.EndInit();
      this.buttonEx5.EndInit();
      this.buttonEx4.EndInit();
      this.buttonEx2.EndInit();
      this.buttonEx1.EndInit();
      this.ResumeLayout(false);
    }
  }
}
