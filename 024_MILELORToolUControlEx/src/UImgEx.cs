/*
 * Shows a stretched barcode background image in a PictureBox and keeps its placement in step with
 * a ProbarImg model. Assigning ProItem pushes the model's X, Y, Width and Height onto the control.
 * Resizing copies the control's size back into the model, and releasing the mouse copies its
 * location back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Tools.Model;
using MILELOR.Tools.UControlEx.Properties;
namespace MILELOR.Tool.UControlEx
{
    public class UImgEx : PictureBox
    {
        private string _Text;
        private ProbarImg _proItem = null;
        private IContainer components = null;
        public UImgEx()
        {
            ProItem = new ProbarImg();
            BackgroundImage = Resources.barcode;
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Reads and writes only _Text; the base control's Text is left untouched.
        /// </summary>
        public string Text
        {
            get
            {
                return _Text;
            }
            set { _Text = value; }
        }
        public ProbarImg ProItem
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

        /// <summary>
        /// A null model is replaced first, so the size copy below always has a target.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (ProItem == null)
            {
                ProItem = new ProbarImg();
            }
            ProItem.Width = Width;
            ProItem.Height = Height;
            base.OnResize(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ProItem.X = Location.X;
            ProItem.Y = Location.Y;

            base.OnMouseUp(e);
        }

        /// <summary>
        /// A null ProItem is replaced by a new ProbarImg, whose setter calls this method again with
        /// a non-null model. Setting Size may raise OnResize, which writes the same size back into
        /// the model.
        /// </summary>
        private void SetProItem()
        {
            if (ProItem == null)
            {
                ProItem = new ProbarImg();
            }
            Location = new Point(ProItem.X, ProItem.Y);
            Size = new Size(ProItem.Width, ProItem.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Editor

        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion
    }
}
