/*
 * Shows a text label bound to a ProItemName model. Assigning ProItem applies the model's font and
 * text, and applies its position only when Title is blank. Releasing the mouse copies the
 * control's location back into the model, and resizing switches AutoSize off.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Tools.Model;
namespace MILELOR.Tool.UControlEx
{
    public class ULableEx : Label
    {
        private ProItemName _proItem = null;
        private ProParent _proParent = null;
        private IContainer components = null;
        public ULableEx()
        {
            ProItem = new ProItemName();
        }

        public ProItemName ProItem
        {
            get
            {
                return _proItem;
            }
            set
            {
                _proItem = value;
                SetProItem();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            if (ProItem == null)
            {
                ProItem = new ProItemName();
            }
            this.AutoSize = false;
            base.OnResize(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ProItem.X = Location.X;
            ProItem.Y = Location.Y;

            base.OnMouseUp(e);
        }

        /// <summary>
        /// When Title has content, Text is Title, a colon and DBFiled; for example, Title "Name"
        /// and DBFiled "code" give "Name:code". Otherwise Text is DBFiled alone. Any exception,
        /// such as one from a null ProItem, is shown in a message box instead of propagating.
        /// </summary>
        private void SetProItem()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(ProItem.Title))
                    Location = new Point(ProItem.X, ProItem.Y);
                this.Font = ProItem.font;
                this.Text = !string.IsNullOrWhiteSpace(ProItem.Title) ? ProItem.Title + ":" + ProItem.DBFiled : ProItem.DBFiled;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The parent's coordinates are copied into ProItem before parent values at or below zero
        /// are raised to 1, so ProItem keeps the values from before that change.
        /// </summary>
        private void SetProParent()
        {
            ProItem.X = _proParent.X;
            ProItem.Y = _proParent.Y;

            if (_proParent.X <= 0)
                _proParent.X = 1;
            if (_proParent.Y <= 0)
                _proParent.Y = 1;

            SetProItem();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
