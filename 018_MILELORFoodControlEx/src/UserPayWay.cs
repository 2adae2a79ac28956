/*
 * Shows one selectable payment way as a card: a hotkey label fills the card and a name label is
 * docked right, over a background image chosen by Checked. Setting CardName, KeyCode, Checked or
 * CardSize pushes the value straight into the labels, the image or the size. Clicks on either
 * label are forwarded so that they raise the card's own Click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Food.ControlEx.Properties;

namespace MILELOR.Food.ControlEx
{
    public class UserPayWay:UserControl
    {
      #region 构造函数

      /// <summary>
      /// 应用程序构造函数
      /// </summary>
      public UserPayWay() {
        InitializeComponent();
      }

      #endregion

      #region 属性
      [Browsable(true),
      Description("名称")]
      private string _cardName;
      public string CardName
      {
          get { return _cardName; }
          // The name label gets half the card's width at the moment the name is set, and that
          // width is not recomputed if the card is resized later.
          set { _cardName = value; SetCardName(); }
      }
      [Browsable(true),
      Description("卡类型编码")]
      private string _cardNo;

      /// <summary>
      /// This value is only stored; nothing in the card displays or uses it.
      /// </summary>
      public string CardNo
      {
          get { return _cardNo; }
          set { _cardNo = value; }
      }
      [Browsable(true),
      Description("快捷键")]
      private string _keyCode;
      public string KeyCode
      {
          get { return _keyCode; }
          set { _keyCode = value; SetKeyCode(); }
      }

      private void SetKeyCode() {
        lblKey.Text = _keyCode;
      }

      private void SetCardName() {
        lblCardName.Text =  _cardName;
        lblCardName.Width =this.Width/2;
      }
      [Browsable(true),
      Description("选择")]
      private bool _Checked;

      /// <summary>
      /// Checking the card shows the selected image with a white name and hides the hotkey.
      /// Unchecking restores the plain image, a green name and the visible hotkey.
      /// </summary>
      public bool Checked
      {
          get { return _Checked; }
          set { _Checked = value; SetChecked(); }
      }

      private Size _cardSize;

      /// <summary>
      /// 信用卡大小
      /// </summary>
      [Browsable(true),
      Description("大小")]
      public Size CardSize
      {
          get { return _cardSize; }
          set { _cardSize = value; SetCardSize(); }
      }

      #endregion

      #region 事件

      /// <summary>
      /// Load applies the image that matches Checked.
      /// </summary>
      private void UBankCard_Load(object sender, EventArgs e)
      {
          // Reapplies the image for the current Checked value at load, stretched to fill the card.
          // Label colours and hotkey visibility come only from SetChecked.
          this.BackgroundImage = _Checked ? Resources.card2 : Resources.card;
          this.BackgroundImageLayout = ImageLayout.Stretch;
      }

     

      /// <summary>
      /// 设置卡大小
      /// </summary>
      private void SetCardSize()
      {
          this.Height = _cardSize.Height;
          this.Width = _cardSize.Width;

      }

      /// <summary>
      /// 设置卡的选中属性
      /// </summary>
      private void SetChecked()
      {
          if (_Checked)
          {
              this.BackgroundImage = Resources.card2;
              lblCardName.ForeColor = Color.White;
            lblKey.Visible = false;
          }
          else
          {
              this.BackgroundImage = Resources.card;
              lblCardName.ForeColor = Color.FromArgb(81,200,106);
            lblKey.Visible = true;
          }

      }
        #endregion

        /// <summary>
        /// Label clicks land here and call the base OnClick, so subscribers to the card's Click
        /// also see clicks on either label.
        /// </summary>
        private void OnClick(object sender, EventArgs e) {
          base.OnClick(e);
        }


        protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null)) {
          components.Dispose();
        }
        base.Dispose(disposing);
      }

      #region 组件设计器生成的代码

      private System.Windows.Forms.Label lblKey;
      private System.Windows.Forms.Label lblCardName;
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// 设计器支持所需的方法 - 不要使用代码编辑器修改
      /// 此方法的内容。
      /// </summary>
      private void InitializeComponent()
      {
        this.lblKey = new System.Windows.Forms.Label();
        this.lblCardName = new System.Windows.Forms.Label();
        this.SuspendLayout();
        
        this.lblKey.BackColor = System.Drawing.Color.Transparent;
        this.lblKey.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblKey.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.lblKey.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(188)))), ((int)(((byte)(199)))));
        this.lblKey.Location = new System.Drawing.Point(0, 0);
        this.lblKey.Name = "lblKey";
        this.lblKey.Size = new System.Drawing.Size(45, 64);
        this.lblKey.TabIndex = 0;
        this.lblKey.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lblKey.Click += new EventHandler(OnClick);
        //
        // lblCardName
        //
        this.lblCardName.BackColor = System.Drawing.Color.Transparent;
        this.lblCardName.Dock = System.Windows.Forms.DockStyle.Right;
        this.lblCardName.Font = new System.Drawing.Font("微软雅黑", 12F);
        this.lblCardName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(188)))), ((int)(((byte)(199)))));
        this.lblCardName.Location = new System.Drawing.Point(45, 0);
        this.lblCardName.Name = "lblCardName";
        this.lblCardName.Size = new System.Drawing.Size(89, 64);
        this.lblCardName.TabIndex = 1;
        this.lblCardName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lblCardName.Click += new EventHandler(OnClick);
        // 
        // UserPayWay
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.WhiteSmoke;
        this.Controls.Add(this.lblKey);
        this.Controls.Add(this.lblCardName);
        this.Name = "UserPayWay";
        this.Size = new System.Drawing.Size(134, 64);
        this.Load += new System.EventHandler(this.UBankCard_Load);
        this.ResumeLayout(false);

      }

     

      #endregion 

    }
}
